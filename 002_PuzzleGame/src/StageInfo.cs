/*
 * Value holder for one stage's world id, world type, event id, stage id and unlock flag. The
 * values are set only through the constructors and then exposed as read-only properties.
 */
using UnityEngine;
using System;

public class StageInfo
{
    int WorldId_;
    WorldInfo.eWorldType Type_;
    int EventId_;
    int StageId_;
    bool isUnlock_;

    /// <summary>
    /// The int overload casts type to WorldInfo.eWorldType without range checking, so an unknown
    /// number is stored as-is.
    /// </summary>
    public StageInfo(int id, int type, int eventId, int stageId, bool unlock)
    {
        setParam(id, (WorldInfo.eWorldType)type, eventId, stageId, unlock);

    }

    public StageInfo(int id, WorldInfo.eWorldType type, int eventId, int stageId, bool unlock)
    {
        setParam(id, type, eventId, stageId, unlock);
    }

    public int WorldID
    {
        get { return WorldId_; }
    }

    public WorldInfo.eWorldType Type
    {
        get { return Type_; }
    }

    public int EventID
    {
        get { return EventId_; }
    }

    public int StageID
    {
        get { return StageId_; }
    }

    public bool IsUnlock
    {
        get { return isUnlock_; }
    }

    private void setParam(int id, WorldInfo.eWorldType type, int eventId, int stageId, bool unlock)
    {
        WorldId_ = id;
        Type_ = type;
        EventId_ = eventId;
        StageId_ = stageId;
        isUnlock_ = unlock;
    }
}
