using System.Collections.Generic;

#region apiData_Tips

/// <summary>
/// Tips API(apiData_Tips)
/// </summary>
public class apiData_Tips
{
	// ID
	public int id;
	// タイトル
	public string title;
	// 文章
	public string message;
};

/// <summary>
/// Tips View API(CAPIData_Tips)
/// </summary>
public class CAPIData_Tips
{
	// アイテム情報
	public System.Collections.Generic.List<apiData_Tips> list;
}

#endregion // apiData_Tips
