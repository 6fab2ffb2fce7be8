/// <summary>
/// EventInfo.IsOpen の期間種別
/// </summary>
public static class STEP_TYPE_EVENT
{
	public const int LOBBY = 1;		// 配信終了日まで
}
