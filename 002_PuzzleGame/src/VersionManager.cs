/// <summary>
/// バージョンに関する記述は基本的にここから行ってください。
/// </summary>
public static class VersionManager
{
	/// <summary>
	/// アプリのバージョン表記 (例: 0.4.1)
	/// </summary>
    public static readonly string AppVersion = "1.13.0";

	/// <summary>
	/// クライアントバージョン
	/// </summary>
    public static readonly int ClientVersion = 18;

	/// <summary>
	/// 完全にビルド番号
	/// </summary>
	public static readonly int VersionCode = 23;

	// GoogleAnalyticsV3の書くタグコード
    public static readonly string GAv3_AndroidTrackingCode = "UA-XXXXXXXX-X";
    /// <summary>
    /// Each platform has its own tracking code, and Other covers platforms that are neither Android
    /// nor iOS.
    /// </summary>
    public static readonly string GAv3_iOSTrackingCode     = "UA-XXXXXXXX-X";
    public static readonly string GAv3_OtherTrackingCode   = "UA-XXXXXXXX-X";

	// 基本的にアプリ毎にGA側で自動的に名前空間が生成されるらしいが
	// 使えるので利用してみる
	public static readonly string GAv3_ProductName     = "TAJ";
}
