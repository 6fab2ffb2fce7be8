/// <summary>
/// Names of Common.Flag bits used by the home screen; the numbers are those of Common.eFlag.
/// </summary>
public class Flags
{
	public enum eType
	{
		MOVE_TO_GIZYUTU = (int)Common.eFlag.FLAG_PLACEMENT_RANKING_FRONT,
		AUTO_OPEN_BANNER = (int)Common.eFlag.FLAG_PLACEMENT_RANKING_FRONT,
		MOVE_TO_HIDDEN = (int)Common.eFlag.Present,
		TO_STAGE_SELECT = (int)Common.eFlag.FurnitureTutorial,
		NEW_USER = 24,
		BOOK_SE = 26,			// book opens on Common.ForceMoveID's page
		WORLD_MAP_BACK,
		FURNITURE_SET,
		NEW_FURNITURE,
	}
}
