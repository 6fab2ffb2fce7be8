/// <summary>
/// Counts of the decoration room's characters: the main ones (Tom, Jerry) and the visiting ones.
/// </summary>
public static class CharaAnimation
{
	public const int MAIN_CHARA_MAX			= 2;	// GameCommon.sc_strMainCharaObjNameList
	public const int MAIN_CHARA_SUB_COUNT	= 9;	// GameCommon.sc_strSubCharaObjNameList
}
