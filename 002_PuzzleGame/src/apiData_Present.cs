/*
 * apiData_Present holds one ID per entry, and CAPIData_Present wraps those entries in a list.
 */
using System.Collections.Generic;

#region apiData_Present

// プレゼント 一覧
public class apiData_Present
{
	// プレゼントID
	public int give_present_id;
};

#endregion // apiData_Present

public class CAPIData_Present
{
	// プレゼントリスト
	public List<apiData_Present> list;
}
