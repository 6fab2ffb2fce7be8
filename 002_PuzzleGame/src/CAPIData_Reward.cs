using System.Collections.Generic;

/// <summary>
/// ゲーム内ミッション関連のAPI
/// </summary>

/// <summary>
/// ミッション一覧
/// </summary>
public class CAPIData_Reward
{
	/// <summary>
	/// ミッションリスト
	/// </summary>
	public List<apiData_Reward> list;
}
