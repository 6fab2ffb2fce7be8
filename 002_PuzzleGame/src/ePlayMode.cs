/// <summary>
/// How the current stage is played, from the world type (UserInfo.PlayMode).
/// </summary>
public enum ePlayMode
{
	None = 0,
	Normal,
	Kids,
	Weekly,
	Event,
}
