/// <summary>
/// Read-only record of event furniture: its furniture id, a priority and a collaboration flag, all
/// set once in the constructor.
/// </summary>
public class EventFurnitureInfo
{
	private int furnitureID_;
	private int priority_;
	private bool collabo_;

	public int furnitureId
	{
		get { return furnitureID_; }
	}
	public int priority
	{
		get { return priority_; }
	}
	public bool collabo
	{
		get { return collabo_; }
	}

	public EventFurnitureInfo(int iFurnitureID, int iPriority, bool bCollabo)
	{
		furnitureID_ = iFurnitureID;
		priority_ = iPriority;
		collabo_ = bCollabo;
	}
}
