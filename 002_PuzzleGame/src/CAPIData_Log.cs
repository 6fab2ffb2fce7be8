#region CAPIData_Log

// ログ API
public class CAPIData_Log
{
	// SNS ID
	public int sns_id;
	// 画面位置指定(見失ったページ)
	public int location_id;
	// ファイル名
	public string file_name;
}

#endregion // CAPIData_Log
