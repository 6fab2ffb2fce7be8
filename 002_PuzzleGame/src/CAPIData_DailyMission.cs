using System.Collections.Generic;
/// <summary>
/// デイリーミッション
/// </summary>
public class CAPIData_DMission
{
	public string date = null;
	public List< apiData_DMission > list = null;
}

public class apiData_DMission
{
	/// <summary>
	/// 表示タイプ
	/// </summary>
	public enum eDisplay
	{
		None,	// 何も表示しない
		Active_Truthful, // 活性 真
		Active_Fake, // 活性 偽
	}
	/// <summary>
	/// ミッションタイプ
	/// </summary>
	public eDisplay GetShowType()
	{
		return (eDisplay)show_type;
	}

	public int		dmission_tbl_id;	// ミッションマスタID
	public long		dmission_id;		// HW可変ミッションID
	public int		count;				// 必要回数
	public int		achievement_count_ui;	// ユーザー進捗表示用値
	public int		achievement_max_ui;		// ユーザー進捗表示用値の最大値
	public int		is_achieve;			// 進捗の1=完了、0=未完了
	public int		show_type;				// ミッションタイプ通常
	
}
