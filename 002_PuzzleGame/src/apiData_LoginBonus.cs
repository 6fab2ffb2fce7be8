/// <summary>
/// ログインボーナスのAPIレスポンス
/// </summary>

/// <summary>
/// ログインボーナス
/// </summary>
public class apiData_LoginBonus
{
	// 曜日
	public int day;
	// 種別
	public int type;
	// 報酬アイテム種
	public int item_id;
	// 個数
	public int num;
	// 通算ログイン日数
	public int no;
	// イベントID
	public int event_id;
	// 称号レベル（基本取得しない）
	public int level;
	// 報酬取得済みフラグ
	public bool is_get;
}
