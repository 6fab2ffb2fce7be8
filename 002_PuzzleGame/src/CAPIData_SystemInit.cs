using System.Collections.Generic;
using MiniJSON;

/// <summary>
/// システム初期化API
/// </summary>

/// <summary>
/// [Send] システム初期化に必要なAPIデータ
/// API名：
///  SystemInit
/// ネットワーク：
///  NetWork_Model.NetWork_Ctrl.APISERVER_NONE
/// リクエストメソッド：
///  POST
/// </summary>
public class CAPIData_SendSystemInit
{
	/// <summary>
	/// クライアントアプリケーションのバージョン
	/// </summary>
	public int client_version;
	/// <summary>
	/// OS種別(1:iPhone、2:androidOS)
	/// </summary>
	public int os_type;
	
}

/// <summary>
/// [Recv] システム初期化に必要なAPIデータ  
/// レスポンスで返ってくるデータです。
/// </summary>
public class CAPIData_RecvSystemInit
{
	/// <summary>
	/// サーバーの最新データに達している場合0、それ以外の場合はawake API（再送フラグ＝true）を呼び出す
	/// </summary>
	public int run_level;
	/// <summary>
	/// 0：通信OKサーバー
	/// 1：アクセスNGエラーサーバー
	/// 2：メンテナンス中サーバー
	/// 3：フォースアップデートサーバー
	/// </summary>
	public int access_type;
	/// <summary>
	/// AB_PATH
	/// </summary>
	public string asset_path;
	/// <summary>
	/// API_PATH
	/// </summary>
	public string api_path;
	/// <summary>
	/// クライアントの設定リスト
	/// </summary>
	public List<apiData_SystemClientConfig> config_list;
}

/// <summary>
/// クライアント設定情報
/// </summary>
public class apiData_SystemClientConfig
{
	/// <summary>
	/// ID
	/// </summary>
	public int id;
	/// <summary>
	/// 有効フラグ 
	/// 0:有効 
	/// 1:無効（1の場合は利用OFFの画像を読み込む）
	/// </summary>
	public int sw;
}
