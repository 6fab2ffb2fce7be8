#region CAPIData_SystemStart

/// <summary>
/// システムコンフィグ情報
/// </summary>
public class CAPIData_SystemStart
{
	// URL関連
	public string url_kiyaku;
	/// <summary>
	/// Like url_kiyaku, each URL below is a plain string with no parsing or checks; a value the
	/// response omits stays null.
	/// </summary>
	public string url_shikin;
	public string url_tokutei;
	public string url_contact;
	public string url_assets;
	public string url_master_json;
	public string url_help;
	public string url_credit;
	public string url_copyright;
	public string url_movie;

	// UIパーツのON/OFF制御
	public int svr_sw;
};

#endregion // CAPIData_SystemStart
