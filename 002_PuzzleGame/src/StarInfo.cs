/*
 * Tracks a world's normal and special star counts together with the counts from before the last
 * update. It uses that pair to detect which decoration thresholds were crossed by the latest
 * change. The decoration filter reads the current world, type and event from UserInfo rather than
 * from this object's own fields. Crossed ids that are missing from UserInfo.FurnitureTypeList
 * count as new furniture.
 */
using UnityEngine;
using System.Collections.Generic;

public class StarInfo
{
    private int num_;
    private int prevNum_;
    private int spNum_;
    private int prevSpNum_;
    private int worldId_;
    private WorldInfo.eWorldType worldType_;
    private int eventId_;

    public StarInfo(int num, int prevNum, int exNum, int prevExNum, int worldId, WorldInfo.eWorldType type, int eventId)
    {
        SetParameter(num, prevNum, exNum, prevExNum, worldId, type, eventId);
    }

    public int Num
    {
        get { return num_; }
    }

    public int SpNum
    {
        get { return spNum_; }
    }

    public int WorldId
    {
        get { return worldId_; }
    }

    public WorldInfo.eWorldType WorldType
    {
        get { return worldType_; }
    }

    public int EventId
    {
        get { return eventId_; }
    }

    private void SetParameter(int num, int prevNum, int exNum, int prevExNum, int worldId, WorldInfo.eWorldType type, int eventId)
    {
        num_ = num;
        prevNum_ = prevNum;
        worldId_ = worldId;
        worldType_ = type;
        eventId_ = eventId;
        spNum_ = exNum;
        prevSpNum_ = prevExNum;
    }

    public void SetStar(int num, int prevNum, int exNum, int prevExNum)
    {
        prevNum_ = prevNum;
        num_ = num;
        spNum_ = exNum;
        prevSpNum_ = prevExNum;
    }

	/// <summary>
	/// Shifts the current counts into the previous slots before storing the new ones. Call it once
	/// per change, because a second call with the same values makes previous equal current, and no
	/// threshold then counts as crossed.
	/// </summary>
	public void UpdateStar(int num, int exNum)
	{
		prevNum_ = num_;
		num_ = num;

		prevSpNum_ = spNum_;
		spNum_ = exNum;
	}

    /// <summary>
    /// A threshold counts only if it was crossed by the last change: previous &lt; threshold &lt;=
    /// current. Each threshold greater than zero must be crossed, so with both set, both must cross
    /// in the same update. Example: unlockNum 10 with prev 8 and num 12 gives true; prev 10 gives
    /// false. If both thresholds are 0 or less, noFlag stays true and the result is false.
    /// </summary>
    public bool IsUnlockNow(int unlockNum, int unlockSpNum)
    {
        bool ret = true;
        bool noFlag = true;
        if (unlockNum > 0)
        {
            ret &= ((prevNum_ < unlockNum) && unlockNum <= num_);
            noFlag = false;
        }
        if (unlockSpNum > 0)
        {
            ret &= (prevSpNum_ < unlockSpNum && unlockSpNum <= spNum_);
            noFlag = false;
        }

		return ret && !noFlag;
    }

    /// <summary>
    /// Collects the keys of decorations in the current play world whose unlockLevel and
    /// unlockSpStar thresholds were just crossed, according to IsUnlockNow.
    /// </summary>
    private List<int> GetUnlockFurnitureIdList()
    {
        Dictionary<int, DecorationData> datas;
        datas = DecorationDataList.Instance.getDecorationDataList_();

        List<int> unlockFurnitureId = new List<int>();

        int unlockNum = 0;
        int unlockSpNum = 0;
        foreach (KeyValuePair<int, DecorationData> pair in datas)
        {
            if (pair.Value.world != UserInfo.PlayWorld) continue;
            if (pair.Value.w_type != UserInfo.PlayWorldType) continue;
            if (pair.Value.w_event != UserInfo.PlayEvent) continue;

            unlockNum = pair.Value.unlockLevel;
            unlockSpNum = pair.Value.unlockSpStar;

            if (IsUnlockNow(unlockNum, unlockSpNum) == true)
            {
                unlockFurnitureId.Add(pair.Key);
            }
        }

        return unlockFurnitureId;
    }

    public bool IsNewFurniture()
    {
        List<int> unlockDatas = GetUnlockFurnitureIdList();

        for (int i = 0; i < unlockDatas.Count; ++i)
        {
            if (SearchNewFurniture(unlockDatas[i]) == true)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Returns true when the id is absent from UserInfo.FurnitureTypeList, meaning the player does
    /// not have it yet.
    /// </summary>
    private bool SearchNewFurniture(int fId)
    {
        for (int i = 0; i < UserInfo.FurnitureTypeList.Count; ++i)
        {
            if (UserInfo.FurnitureTypeList[i] == fId)
            {
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// Same filter as IsNewFurniture, but returns every new id in unlock-list order instead of
    /// stopping at the first one.
    /// </summary>
    public List<int> GetNewFurnitureIdList()
    {
        List<int> loadFurnitureIdList = GetUnlockFurnitureIdList();
        List<int> searchFurnitureIdList = new List<int>();
        
        for (int i = 0; i < loadFurnitureIdList.Count; ++i)
        {
            if (SearchNewFurniture(loadFurnitureIdList[i]))
            {
                searchFurnitureIdList.Add(loadFurnitureIdList[i]);
            }
        }

        return searchFurnitureIdList;
    }
}
