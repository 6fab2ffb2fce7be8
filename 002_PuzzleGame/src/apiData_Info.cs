using Ionic.Zlib;

using MiniJSON;

#region apiData_Info
/// <summary>
/// Information 一覧API
/// </summary>
public class apiData_Info
{
	// お知らせID
	public int id = 0;
	// カテゴリ
	public int tab = 0;
	// 日別
	public string time;
	// 新着有無
	public int isNew = 0;
	// New吹き出し表示数
	public int newCount;
	// アイコンスプライト名
	public string sprite;
	// アイコンアトラス名
	public string atlas;
	// メッセージ
	public string msg;
	// リンク種類
	public int type;
	// リンクパラメータ
	public int prm1;
	// リンクパラメータ
	public int prm2;
	// リンクパラメータ
	public int prm3;
	// リンクパラメータ
	public int prm4;
	// リンクパラメータ
	public string str1;
	// リンクパラメータ
	public string str2;
	// リンクURL
	public string url;
};

#endregion // apiData_Info

#region CAPIData_Info

/// <summary>
/// Information 一覧API
/// </summary>
public class apiData_pageCtrl
{
	// カテゴリ
	public int tab = 0;
	// ソートフラグ
	public int sort_flag = 0;
	// 現在のページ
	public int current = 0;
	// 全件
	public int item = 0;
	// 合計ページ
	public int total = 0;
};

/// <summary>
/// Information 一覧API
/// </summary>
public class CAPIData_Info {
	/// <summary>
	/// Paging for list: current is the page shown, item the entry count across all pages, total the
	/// page count. tab and sort_flag accompany them.
	/// </summary>
	public apiData_pageCtrl page;

	// 一覧
	public System.Collections.Generic.List<apiData_Info> list;
}

#endregion // CAPIData_Info
