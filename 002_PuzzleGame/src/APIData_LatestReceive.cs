using MiniJSON;

#region APIData_LatestReceive
/// <summary>
/// Notification時間取得API（応援、プレゼント）
/// </summary>
public class APIData_LatestReceive
{
	// 応援
	public string applause_latest;
	// プレゼント
	public string giftpoint_latest;
};

#endregion // APIData_LatestReceive
