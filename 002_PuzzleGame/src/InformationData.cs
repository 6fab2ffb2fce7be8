/*
 * Plain data for one entry of the information screen, with tabType choosing the INFO, PRESENT or
 * FRIEND tab. Every field starts at 0, false or the empty string until it is filled from outside,
 * and tabType 0 is NONE.
 */
using UnityEngine;

public class InformationData
{
	public enum eTabType
	{
		NONE = 0,
		INFO,
		PRESENT,
		FRIEND,
		MAX
	}
	
	
	public int				id = 0;
	public eTabType			tabType = 0;
	public bool				isNew = false;
	public int				type = 0;
	public string			Time = string.Empty;
	public int				requestFriendId = 0;
	public string			spriteName = string.Empty;
	public string			atlasName = string.Empty;
	public string			msg = string.Empty;
	public string			dialogUrl = string.Empty;
	public string			url = string.Empty;
	public int				presentId = 0;
	public int				presentNum = 0;
	public int				presentType = 0;
	public int				presentDataId = 0;
	public int				worldId = 0;
	public WorldInfo.eWorldType				worldType = 0;
	public int				eventId = 0;
	public string			fbFriendId = string.Empty;
	public string			fbName = string.Empty;
}
