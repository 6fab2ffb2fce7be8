/// <summary>
/// ゲーム内ミッションのAPIレスポンス
/// </summary>

/// <summary>
/// ミッション
/// </summary>
public class apiData_Reward
{
	// アチーブメントID
	public int achievement_id;
	// 実績数
	public int achievement_count;
	// 実績数(UI表示用)
	public int achievement_count_ui;
	// 実績数満タン数
	public int achievement_max_ui;
	// 報酬取得済みフラグ
	public int is_achieve;
	// 表示区分
	public int show_type;
}
