/// <summary>
/// Home tools by the tool rank (UserInfo.UnlockToolRank) above which they are open: the call box
/// above eNavigation, the forge above eForge, everything above eActionMove.
/// </summary>
public enum eUnlicToolRank
{
	eNavigation = 0,
	eForge = 1,
	eActionMove = 3,
}
