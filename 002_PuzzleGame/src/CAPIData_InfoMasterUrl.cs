/*
 * Nested URL list: CAPIData_InfoMasterUrl holds a news category object, which holds a list of
 * entries that each carry one url string.
 */
using System.Collections.Generic;

#region apiData_InfoMasterUrl

public class apiData_InfoMasterUrl
{
	// お知らせ用URL
	public string url;
};

public class apiData_InfoMasterUrl_Mid
{
	// 中一覧
	public List<apiData_InfoMasterUrl> list;
}

#endregion // apiData_InfoMasterUrl

#region CAPIData_InfoMasterUrl

/// <summary>
/// Information マスターURL取得API
/// </summary>
public class CAPIData_InfoMasterUrl
{
	/// <summary>
	/// NEWSカテゴリ
	/// </summary>
	public apiData_InfoMasterUrl_Mid news;

}

#endregion // CAPIData_InfoMasterUrl
