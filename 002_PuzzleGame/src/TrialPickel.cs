/// <summary>
/// Records a trial pickel offered at one world type, world, stage, world event and list, together
/// with the pickel id and level to use there, all set once in the constructor. IsMatch requires all
/// five location values to be equal and ignores PickelID and Level.
/// </summary>
public class TrialPickel
{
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
	public int ListID
	{
		get { return ListID_; }
	}
	public int PickelID
	{
		get { return PickelID_; }
	}
	public int Level
	{
		get { return Level_; }
	}

	private WorldInfo.eWorldType WorldType_;
	private int WorldID_;
	private int StageID_;
	private int WorldEventID_;
	private int ListID_;
	private int PickelID_;
	private int Level_;

	public TrialPickel(WorldInfo.eWorldType worldType, int worldId, int stageId, int worldEventId, int listId, int pickelId, int level)
	{
		WorldType_ = worldType;
		WorldID_ = worldId;
		StageID_ = stageId;
		WorldEventID_ = worldEventId;
		ListID_ = listId;
		PickelID_ = pickelId;
		Level_ = level;
	}

	public bool IsMatch(WorldInfo.eWorldType worldType, int worldId, int stageId, int worldEventId, int listId)
	{
		return ((worldType == WorldType) && (worldId == WorldID) && (stageId == StageID) && (worldEventId == WorldEventID_) && (listId == ListID));
	}
}
