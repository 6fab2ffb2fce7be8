using System.Collections.Generic;

#region CAPIData_UserSNS

/// <summary>
/// SNS情報取得API
/// </summary>
public class apiData_UserSNS
{	
	// SNS唯一の値
	public string sns_id;
	// SNS設定名
	public string sns_name;
}
#endregion // CAPIData_UserSNS

#region CAPIData_UserExtcoop

/// <summary>
/// 連携情報取得API
/// </summary>
public class apiData_UserExtcoop
{	
	// 連携SNSserver管理ID
	public int extcoop_id;
	// SNS唯一の値
	public string sns_id;
	// SNS設定名
	public string sns_name;
	// 結合状態
	public int is_coop;
	/// <summary>
	/// Further SNS entries, each with its own sns_id and sns_name, besides the one on this object.
	/// </summary>
	public List<apiData_UserSNS> list;
}

#endregion // CAPIData_UserExtcoop
