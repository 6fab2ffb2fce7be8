/*
 * Holds one world's id, localized name, type, event id, unlock flag, image URL and per-world
 * reward values. The name is looked up through Message at construction, so Message.Instance must
 * be ready before a WorldInfo is built. The IsNew flag is kept in PlayerPrefs under an encoded key
 * derived from type and id, so it persists across sessions. Kids and None worlds never report or
 * store it.
 */
using UnityEngine;
using System;

public class WorldInfo
{
    public enum eWorldType
    {
        None = 0,
        Normal,
        Kids,
        Event,
		WeeklyChallange
    };

    // ステージの遊び方. ノーマルワールドは通常だけ
    public enum ePlayStage
    {
        Normal = 0,
        TimeChallenge,
        InfiniteMode,
    };

    int		WorldId_;       // ワールドID
    int     WorldNameId_;
    eWorldType  Type_;          // ノーマル or キッズ
    int     EventId_;
    bool    isUnlock_;
    string  WorldName_;

    // デコレーションのイメージ
    string FurnitureImageURL_;

	/// <summary>
	/// 1ステージをクリアしたら増える素材アイテムの増加通数.2014/12/18.
	/// </summary>
	int AddMaterial_ = 0;

	/// <summary>
	/// 1ブロックの経験値量倍率.2014/12/26.
	/// </summary>
	int ExpRate_ = 0;

	/// <summary>
	/// addmat and exprate are stored by setParam and returned by AddMaterial and ExpRate.
	/// </summary>
	public WorldInfo(int id, int nameId, int type, int eventId, bool unlock, string url, int addmat, int exprate, int play_stamina)
	{
        setParam(id, nameId, (eWorldType)type, eventId, unlock, addmat, exprate, play_stamina);

        FurnitureImageURL_ = url;
	}

    /// <summary>
    /// The shorter constructors use addmat 0, exprate 0 and play_stamina 1, and leave the image URL
    /// null.
    /// </summary>
    public WorldInfo(int id, int nameId, int type, int eventId, bool unlock)
    {
        setParam(id, nameId, (eWorldType)type, eventId, unlock, 0, 0, 1);
    }

    public WorldInfo(int id, int nameId, eWorldType type, int eventId, bool unlock)
    {
        setParam(id, nameId, type, eventId, unlock, 0, 0, 1);
    }

    public int WorldID
    {
        get { return WorldId_; }
    }

    public string WorldName
    {
        // A locked world shows the shared message with id 0 instead of its own name.
        get { return isUnlock_ ? WorldName_ : LockBookName(); }
    }

    public eWorldType Type
    {
        get { return Type_; }
    }

    public int EventID
    {
        get { return EventId_; }
    }

    public bool IsUnlock
    {
        get { return isUnlock_; }
        set { isUnlock_ = value;}
    }

    public string ImgURL
    {
        get { return FurnitureImageURL_; }
    }

	/// <summary>
	/// ゲッタ. 1ステージをクリアしたら増える素材アイテムの増加通数を返す.
	/// </summary>
	/// <returns>1ステージをクリアしたら増える素材アイテムの増加通数.</returns>
	public int AddMaterial
	{
		get { return AddMaterial_; }
	}

	/// <summary>
	/// ゲッタ. 1ブロックの経験値量倍率.
	/// </summary>
	/// <returns>ゲッタ. 1ブロックの経験値量倍率.</returns>
	public int ExpRate
	{
		get { return ExpRate_; }
	}

    public bool IsNew
    {
        get
        {
            if (Type_ == eWorldType.Kids || Type_ == eWorldType.None) return false;

            // Any stored value greater than zero counts as new; a missing key reads as 0, which
            // means not new.
            return (PlayerPrefs.GetInt(getKey_IsNew(), 0) > 0);
        }
        set
        {
            if (Type_ == eWorldType.Kids || Type_ == eWorldType.None) return;

            // Setting false deletes the key instead of writing 0, and the getter treats both the
            // same way.
            if (value == true)
            {
                PlayerPrefs.SetInt(getKey_IsNew(), 1);
            }
            else
            {
                PlayerPrefs.DeleteKey(getKey_IsNew());
            }
        }
    }

    public int PlayStamina { get; private set; }

    void setParam(int id, int nameId, eWorldType type, int eventId, bool unlock, int addmat, int exprate, int play_stamina)
    {
        WorldId_ = id;
        WorldNameId_ = nameId;
        WorldName_ = Message.Instance.getMessage("world", WorldNameId_);
        Type_ = type;
        EventId_ = eventId;
        isUnlock_ = unlock;
        AddMaterial_ = addmat;
        ExpRate_ = exprate;
        PlayStamina = play_stamina;
    }

    string LockBookName()
    {
        return Message.Instance.getMessage("world", 0);
    }

    /// <summary>
    /// Builds a type prefix plus "WORLD_" and the id padded to four digits, then encodes it. For
    /// example, a Normal world with id 12 gives "NWORLD_0012" before encoding. WeeklyChallange has
    /// no prefix and gets the bare "WORLD_" form.
    /// </summary>
    string getKey_IsNew()
    {
        var key = string.Empty;

        switch (Type_)
        {
            case eWorldType.Normal: key = "N"; break;
            case eWorldType.Event:  key = "E"; break;
        }

        key += "WORLD_" + WorldId_.ToString("D4");

        return Network_Cmn.StringToEncString(key, 137);
    }
}
