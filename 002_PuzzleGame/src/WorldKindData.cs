/*
 * Identifies a world by id, type and event id. IsMatch is true only when all three equal the given
 * values, and OutPutDebug does nothing.
 */
using UnityEngine;

public class WorldKindData
{
	public WorldKindData() {}
	public WorldKindData(int iWorldID, WorldInfo.eWorldType iWorldType, int iEventID)
	{
		worldId = iWorldID;
		worldType = iWorldType;
		eventId = iEventID;
	}
	public bool IsMatch(int iWorldID, WorldInfo.eWorldType iWorldType, int iEventID)
	{
		if(iWorldID == worldId
		&& iWorldType == worldType
		&& iEventID == eventId)
		{
			return true;
		}
		return false;
	}

	public void OutPutDebug()
	{}


	public int worldId;
	public WorldInfo.eWorldType worldType;
	public int eventId;
}
