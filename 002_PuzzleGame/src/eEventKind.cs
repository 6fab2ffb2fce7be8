/// <summary>
/// イベントの種類(サーバーの event_kind、EventMainUI のルート配列の並び)
/// </summary>
public enum eEventKind
{
	None = 0,
	Ranking,				// ランキング
	GiftExchange,			// プレゼント交換
	StageEvent,				// ステージイベント
	LimitedFurniture,		// 期間限定家具
	Campaign,				// キャンペーン
	FurnitureContest,		// 家具コンテスト
	GroupRanking,			// グループランキング
	TeamRanking,			// チームランキング
	GiftExchangeRanking,	// プレゼント交換ランキング
	WeeklyChallenge,		// 一撃(ウィークリー)
	CompanyRanking,			// 会社ランキング
	PointExchange,			// ポイント交換
}
