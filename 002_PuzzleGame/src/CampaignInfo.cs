/// <summary>
/// Holds a campaign rate tied to one world type, world, stage and world event, and tests whether a
/// given location matches it. The main constructor divides the integer rate by 100 unless bRate is
/// false, so 150 becomes 1.5 and with bRate false stays 150. The single-argument constructor sets
/// type None and every id to NONRATE_ (-1), so it matches only queries that pass those same values.
/// </summary>
public class CampaignInfo
{
	public static readonly int NONRATE_ = -1;

	public WorldInfo.eWorldType WorldType
	{
		get { return WorldType_; }
	}
	public int WorldID
	{
		get { return WorldID_; }
	}
	public int StageID
	{
		get { return StageID_; }
	}
	public int WorldEventID
	{
		get { return WorldEventID_; }
	}
	public float Rate
	{
		get { return Rate_; }
	}

	private WorldInfo.eWorldType WorldType_;
	private int WorldID_;
	private int StageID_;
	private int WorldEventID_;
	private float Rate_;

	public CampaignInfo(WorldInfo.eWorldType worldType, int worldId, int stageId, int worldEventId, int rate, bool bRate = true)
	{
		WorldType_ = worldType;
		WorldID_ = worldId;
		StageID_ = stageId;
		WorldEventID_ = worldEventId;
		if( bRate )
		{
			Rate_ = (float)rate / 100.0f;
		}
		else
		{
			Rate_ = (float)rate;
		}
	}

	public CampaignInfo( int rate )
	{
		WorldType_ = WorldInfo.eWorldType.None;
		WorldID_ = NONRATE_;
		StageID_ = NONRATE_;
		WorldEventID_ = NONRATE_;
		Rate_ = (float)rate / 100.0f;
	}

	public bool IsMatch(WorldInfo.eWorldType worldType, int worldId, int stageId, int worldEventId)
	{
		return ( ( worldType == WorldType ) && ( worldId == WorldID ) && ( stageId == StageID ) && ( WorldEventID == worldEventId ) );
	}


	/// <summary>
	/// Leaves the stage out of the comparison, so one entry matches every stage of its world and
	/// event.
	/// </summary>
	public bool IsMatch_World(WorldInfo.eWorldType worldType, int worldId, int worldEventId)
	{
		return ((worldType == WorldType) && (worldId == WorldID) && (WorldEventID == worldEventId));
	}
}
