/// <summary>
/// イベント関連の定義
/// </summary>
public static class EventManager
{
	// event/ranking のビュー種別
	public enum eRankingViewType
	{
		CompanyList = 2,	// 会社内(貢献度・ハイスコア)
		CompanyRank = 4,	// 会社の順位
	}
}
