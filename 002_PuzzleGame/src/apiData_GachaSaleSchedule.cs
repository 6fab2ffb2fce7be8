using MiniJSON;

/// <summary>
/// 期間限定ガチャスケジュールAPIレスポンス
/// </summary>
public class apiData_GachaSaleSchedule
{
	// ガチャID
	public int gacha_id;
	// 表示開始日
	public string start_date;
	// 表示終了日
	public string end_date;
}
