/// <summary>
/// What an achievement of the actualresults master counts (its type).
/// </summary>
public enum eActualResults
{
	STAGE_CLEAR = 1,	//!< クリアしたステージ数
	RANK,				//!< ランク
	FURNITURE_GET,		//!< 持っている家具の数
	ROOM_FURNITURE,		//!< 部屋に置いた家具の数
	FRIEND_REQUEST,		//!< フレンド申請
	FRIEND_ROOM,		//!< 訪問したフレンド(valueIdがユーザーID)
}

/// <summary>
/// Unlocks the achievements (実績) of the actualresults master that the player has reached. The
/// screens call CheckUnlock every frame until it answers true.
/// </summary>
public class ActualResultsManager
{
	private static ActualResultsManager instance_ = null;
	public static ActualResultsManager Instance
	{
		get
		{
			if (instance_ == null)
			{
				instance_ = new ActualResultsManager();
			}
			return instance_;
		}
	}

	/// <summary>
	/// The friend whose room is being visited, for FRIEND_ROOM.
	/// </summary>
	public int FriendId = 0;

	private CactualresultsList master_ = null;
	private int checkKind_ = 0;		//!< 解除を送った種類(0:なし)

	public void Init()
	{
		master_ = JsonLoad.Load<CactualresultsList>("actualresults", JsonLoad.NO_SAVE_TAG);
		checkKind_ = 0;
	}

	/// <summary>
	/// Sends the unlocks of kind the player has reached, then answers true once they are done.
	/// Without sign-in there is nothing to unlock.
	/// </summary>
	public bool CheckUnlock(eActualResults kind)
	{
		if (AchievementManager.GetInstance().IsReporting)
		{
			return false;
		}
		if (checkKind_ == (int)kind)
		{
			checkKind_ = 0;
			return true;
		}
		if (!AchievementManager.IsLogin() || master_ == null || master_.list == null)
		{
			return true;
		}

		int value = GetValue(kind);
		foreach (Cactualresults data in master_.list)
		{
			if (data.type != (int)kind)
			{
				continue;
			}
			bool reached = (kind == eActualResults.FRIEND_ROOM) ? (data.valueId == value) : (data.valueId <= value);
			if (reached)
			{
				AchievementManager.GetInstance().Unlock(data.achievementId.ToString());
			}
		}
		checkKind_ = (int)kind;
		return false;
	}

	private int GetValue(eActualResults kind)
	{
		switch (kind)
		{
		case eActualResults.STAGE_CLEAR:
			return UserInfo.ClearStageNum;
		case eActualResults.RANK:
			return UserInfo.Rank;
		case eActualResults.FURNITURE_GET:
			return UserInfo.Furniture.Length;
		case eActualResults.ROOM_FURNITURE:
			return System.Array.FindAll(UserInfo.Furniture, x => x.IsSet).Length;
		case eActualResults.FRIEND_ROOM:
			return FriendId;
		default:
			return 1;
		}
	}
}
