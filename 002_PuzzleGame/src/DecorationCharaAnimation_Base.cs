/*
 * Picks a piece of room furniture for a decoration character and plays that character's sprite
 * animation on it or beside it. initialize stores the animation, its sprite and the room data.
 * TrySetAnimation then visits candidate floor cells in a random stride order, trying wall
 * furniture next to each cell, the floor furniture on it, and furniture stacked on that, and stops
 * at the first success. A success either moves the character onto a named action-position child of
 * the furniture, or onto an empty neighbouring floor cell facing the furniture. It then builds a
 * sprite name prefix from the per-character tables and plays the animation. charaCategory_ and
 * charaType_ index every table, and the positioning methods share the depth state (charaDepth_,
 * adjustDepth_, isOnFurniture_) with setDepth.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class DecorationCharaAnimation_Base
{
    /// <summary>
    /// Added to the number parsed from an action-position name when that name has no "C" marker, so
    /// the character draws above the furniture sprite.
    /// </summary>
    public const int DEPTH_ADD_CHARA = 3;

    #region 変数宣言
    // アニメーションに関するデータ
    private static readonly string[][] ANIMATION_SPRITE_BASE_NAMELIST = new string[][]
    {
        new string[] {
            "de_ch_t",
            "de_ch_j",
        },
        new string[] {
            "de_ch_spike",
            "de_ch_butch",
            "de_ch_one",
            "de_ch_little",
            "de_ch_tuffy",
            "de_ch_tyke",
            "de_ch_bot",
            "de_ch_toodles",
            "de_ch_napoleon",
        },
    };

    /// <summary>
    /// The outer index is (int)charaCategory_ and the inner index is charaType_, the same pair used
    /// by the sprite-name and action-object tables, so the three tables need matching row lengths.
    /// Every entry is 7, so every character animates at 7 frames per second.
    /// </summary>
    private static readonly int[][] ACTION_FPSLIST = new int[][]
    {
        new int[] {
            7,
            7,
        },
        new int[] {
            7,
            7,
            7,
            7,
            7,
            7,
            7,
            7,
            7,
        },
    };

    /// <summary>
    /// Each entry is matched by Common.GetChildObject_Contains against the furniture's children to
    /// find where this character stands. The last underscore-separated part of the matched child's
    /// name encodes a depth offset.
    /// </summary>
    private static readonly string[][] ACTION_OBJECT_NAMELIST = new string[][]
    {
        new string[] {
            "furniture_pos_tom",
            "furniture_pos_jerry",
        },
        new string[] {
            "furniture_pos_spike",
            "furniture_pos_butch",
            "furniture_pos_one",
            "furniture_pos_little",
            "furniture_pos_tuffy",
            "furniture_pos_tyke",
            "furniture_pos_bot",
            "furniture_pos_toodles",
            "furniture_pos_napoleopn",
        },
    };
    #endregion

    #region 外部参照用
    /// <summary>
    /// A negative value lets any furniture be chosen. A value of 0 or more restricts the search to
    /// the furniture with that UniqueID.
    /// </summary>
    protected int targetUniqueId_ = -1;
    #endregion

    #region アクセサ
    // 各プロパティ
    protected string ANIMATION_SPRITE_BASE_NAME { get { return ANIMATION_SPRITE_BASE_NAMELIST[(int)charaCategory_][charaType_]; } }
    /// <summary>
    /// All three accessors index with (charaCategory_, charaType_), so an out-of-range type throws
    /// IndexOutOfRangeException on first use.
    /// </summary>
    protected int ACTION_FPS { get { return ACTION_FPSLIST[(int)charaCategory_][charaType_]; } }
    protected string ACTION_OBJECT_NAME { get { return ACTION_OBJECT_NAMELIST[(int)charaCategory_][charaType_]; } }

    private int adjustDepth_;
    /// <summary>
    /// A new value is applied at once only while the character stands on the floor, because
    /// setDepth ignores adjustDepth_ on furniture. Example: with charaDepth_ 40 on the floor,
    /// setting 2 gives a sprite depth of 42.
    /// </summary>
    public int AdjustDepth
    {
        get { return adjustDepth_; }

        set
        {
            // Assigning the current value again does nothing, so setDepth is not re-run
            // needlessly.
            if (adjustDepth_ != value)
            {
                adjustDepth_ = value;
                if (!isOnFurniture_)
                {
                    setDepth();
                }
            }
        }
    }

    /// <summary>
    /// Returns Vector3.zero before initialize has set charaObj_, otherwise the local position.
    /// </summary>
    public Vector3 CharPos
    {
        get
        {
            if (charaObj_ == null)
            {
                return Vector3.zero;
            }
            return charaObj_.transform.localPosition;
        }
    }
    #endregion

    #region 参照用
    /// <summary>
    /// initialize sets charaType_ but not charaCategory_, which keeps the enum's zero value until
    /// it is assigned.
    /// </summary>
    protected GameCommon.eCharaCategory charaCategory_;
    protected int charaType_;
    protected DecorationObjectData.DecoBase decoBase_;
    protected GameObject charaObj_;
    protected UISpriteAnimation anim_;
    protected UISprite sprite_;
    #endregion

    #region 内部参照用
    /// <summary>
    /// Set to LeftBottom by initialize. The indirect path falls back to it when the furniture type
    /// is neither floor nor wall.
    /// </summary>
    protected eDirection dir_;
    protected int charaDepth_;
    /// <summary>
    /// True after moveFurnitureActionPos places the character on furniture, false after
    /// SetCharaDepth_BasedMass places it on a floor cell. setDepth and AdjustDepth read it to
    /// decide whether adjustDepth_ counts.
    /// </summary>
    protected bool isOnFurniture_;
    #endregion

    /// <summary>
    /// Right directions flip the sprite horizontally in GetFlip. The Up directions select the "01"
    /// sprite part only when back sprites are enabled.
    /// </summary>
    protected enum eDirection
    {
        RightUp = 0,
        RightBottom,

        LeftBottom,
        LeftUp,
    }

    /// <summary>
    /// Last value passed to appPause. It starts false, so a first call with false does nothing.
    /// </summary>
    private bool pause_;

    #region 外部用関数
    #region 初期化処理
    /// <summary>
    /// 初期化処理
    /// </summary>
    /// <param name="anim"></param>
    /// <param name="dBase"></param>
    /// <param name="charaType"></param>
    public virtual void initialize(UISpriteAnimation anim, DecorationObjectData.DecoBase dBase, int charaType)
    {
        // Must run before any other method, since they all dereference anim_, sprite_, charaObj_
        // or decoBase_. The UISprite is taken from the same GameObject as the animation.
        anim_ = anim;
        sprite_ = anim.GetComponent<UISprite>();
        decoBase_ = dBase;
        charaObj_ = anim_.gameObject;
        charaType_ = charaType;
        dir_ = eDirection.LeftBottom;
    }
    #endregion
    #endregion

    #region アニメーション位置調整
    /// <summary>
    /// On the floor the depth is charaDepth_ + adjustDepth_. On furniture only charaDepth_ is used,
    /// so the action position's depth is kept exactly.
    /// </summary>
    protected void setDepth()
    {
        if (!isOnFurniture_)
        {
            sprite_.depth = charaDepth_ + adjustDepth_;
        }
        else
        {
            sprite_.depth = charaDepth_;
        }
    }
    #endregion

    #region 対象地点アニメーション設定
    #region TrySetAnimation
    /// <summary>
    /// Returns true as soon as any candidate takes an action. It returns false if every index in
    /// iSearchIndexList is invalid, empty or rejected.
    /// </summary>
    protected bool TrySetAnimation(int[] iSearchIndexList)
    {
        int iLength = iSearchIndexList.Length;
        int iOffset = Common.GetRandomCoprime(iLength, 0);
        int iRandomIndex = UnityEngine.Random.Range(0, iLength);
        int iSetIndex = 0;
        FurnitureObjectData scrFurnitureObject = null;
        FurnitureObjectData scrChildObject = null;
        // Shared by every sub-search of this call, so each furniture piece is tried at most once
        // even when it is reachable from several cells or walls.
        List<int> iCheckUniqueIDList = new List<int>();
        for (int i = 0; i < iLength; i++)
        {
            // The index is stepped before use, so the first cell visited is start+offset. Example:
            // length 5, offset 2, start 3 visits positions 0, 2, 4, 1, 3. When the offset is
            // coprime with the length, each position comes up exactly once.
            iRandomIndex = (iRandomIndex + iOffset) % iLength;
            iSetIndex = iSearchIndexList[iRandomIndex];
            if (!decoBase_.checkIndex(DecorationObjectData.DecoBase.BaseType.Floor, iSetIndex))
            {
                continue;
            }
            #region 壁掛け座標判定
            // Walls are tried before the floor emptiness check, so wall furniture beside an empty
            // floor cell can still be chosen.
            if (TrySetAnimation_WallRandom(iSetIndex, iCheckUniqueIDList))
            {
                return true;
            }
            #endregion

            if (decoBase_.IsEmpty(iSetIndex, DecorationObjectData.DecoBase.BaseType.Floor))
            {
                continue;
            }

            scrFurnitureObject = decoBase_.floorList[iSetIndex].baseOnObj.FoData;

            // 床家具起点
            if (TrySetAnimation_FloorIndex(iSetIndex, scrFurnitureObject, iCheckUniqueIDList, false))
            {
                return true;
            }

            #region 床家具に家具が乗ってるか
            // Stacked furniture is searched in its own random stride order. The loop index passed
            // as iNowIndex is ignored because bChildIndex is true.
            if ((null != scrFurnitureObject) && (scrFurnitureObject.OnObjectDataList != null))
            {
                int iOnLength = scrFurnitureObject.OnObjectDataList.Length;
                int iOnOffset = Common.GetRandomCoprime(iOnLength, 0);
                int iOnRandomIndex = UnityEngine.Random.Range(0, iOnLength);
                for (int j = 0; j < iOnLength; j++)
                {
                    iOnRandomIndex = (iOnRandomIndex + iOnOffset) % iOnLength;
                    scrChildObject = scrFurnitureObject.OnObjectDataList[iOnRandomIndex].FoData;
                    // 子家具起点
                    if (TrySetAnimation_FloorIndex(iOnRandomIndex, scrChildObject, iCheckUniqueIDList, true))
                    {
                        return true;
                    }
                }
            }
            #endregion
        }

        return false;
    }
    #endregion

    #region TrySetAnimation_FloorIndex
    /// <summary>
    /// The checks run in order: null furniture, missing decoration data, already checked, then not
    /// the target. Furniture without decoration data returns false before its ID is recorded.
    /// </summary>
    protected bool TrySetAnimation_FloorIndex(int iNowIndex, FurnitureObjectData scrFurnitureObject, List<int> iCheckUniqueIDList, bool bChildIndex)
    {
        if (null == scrFurnitureObject)
        {
            return false;
        }

        DecorationData scrDecoData = DecorationDataList.Instance.getDecorationData(scrFurnitureObject.FurnitureID);
        if (scrDecoData == null)
        {
            return false;
        }

        if (iCheckUniqueIDList.Contains(scrFurnitureObject.UniqueID))
        {
            return false;
        }
        // The ID is recorded before the target filter, so a non-target piece is not examined again
        // in this call.
        iCheckUniqueIDList.Add(scrFurnitureObject.UniqueID);

        if (targetUniqueId_ >= 0 && targetUniqueId_ != scrFurnitureObject.UniqueID)
        {
            return false;
        }

        int iFloorIndex = 0;
        if (bChildIndex)
        {
            // Stacked furniture does not occupy the searched cell directly, so its own floor index
            // is derived from its parts and the room's Z size.
            iFloorIndex = scrFurnitureObject.GetDecoPartsIndex(decoBase_.roomSizeZ);
        }
        else
        {
            iFloorIndex = iNowIndex;
        }

        // アニメーション
        if (!TrySetAnimation_Furniture(iFloorIndex, scrDecoData, scrFurnitureObject))
        {
            return false;
        }

        return true;
    }
    #endregion

    #region TrySetAnimation_WallRandom

    /// <summary>
    /// ランダムで壁を設定
    /// </summary>
    /// <param name="iFloorIndex"></param>
    /// <param name="iCheckUniqueIDList"></param>
    /// <returns></returns>
    protected bool TrySetAnimation_WallRandom(int iFloorIndex, List<int> iCheckUniqueIDList)
    {
        // Random.Range(0, 2) returns 0 or 1, so each wall is tried first half of the time. The
        // other wall is tried only if the first one fails.
        bool isLeftRandom = UnityEngine.Random.Range(0, 2) > 0 ? true : false;

        if (isLeftRandom)
        {
            //左壁
            if (TrySetAnimation_Wall(iFloorIndex, iCheckUniqueIDList, DecorationObjectData.DecoBase.eWallType.LeftBack))
            {
                return true;
            }

            //右壁
            return TrySetAnimation_Wall(iFloorIndex, iCheckUniqueIDList, DecorationObjectData.DecoBase.eWallType.RightBack);
        }
        else
        {
            //右壁
            if (TrySetAnimation_Wall(iFloorIndex, iCheckUniqueIDList, DecorationObjectData.DecoBase.eWallType.RightBack))
            {
                return true;
            }
            //左壁
            return TrySetAnimation_Wall(iFloorIndex, iCheckUniqueIDList, DecorationObjectData.DecoBase.eWallType.LeftBack);
        }
    }


    /// <summary>
    /// Walks a window of roomSizeY * 3 wall slots starting at GetStartWallIndex, stepping by a
    /// random offset modulo the window. Example: roomSizeY 4 gives length 12; with start 8 and
    /// offset 5 it visits 13, 18, 11 and so on.
    /// </summary>
    protected bool TrySetAnimation_Wall(int iFloorIndex, List<int> iCheckUniqueIDList, DecorationObjectData.DecoBase.eWallType eWallType)
    {
        DecorationObjectData.DecoBase.BaseType eBaseType = DecorationObjectData.DecoBase.BaseType.MAX;

        //対象地点にある場合
        if (!decoBase_.IsWallSide(iFloorIndex, eWallType))
        {
            return false;
        }

        //どちらの壁に設定するか
        switch (eWallType)
        {
            case DecorationObjectData.DecoBase.eWallType.LeftBack:
                eBaseType = DecorationObjectData.DecoBase.BaseType.LeftWall;
                break;
            case DecorationObjectData.DecoBase.eWallType.RightBack:
                eBaseType = DecorationObjectData.DecoBase.BaseType.RightWall;
                break;
            default:
                return false;
        }

        //検索開始地点はどこか
        int iStartWallIndex = GetStartWallIndex(iFloorIndex, eBaseType);
        int iSearchIndex = iStartWallIndex;

        int iLength = decoBase_.roomSizeY * 3;
        int iOffset = Common.GetRandomCoprime(iLength, 0);

        FurnitureObjectData wallFurnitureObject = null;
        DecorationData wallDecoData = null;


        for (int i = 0; i < iLength; i++)
        {
            // Subtracting the start makes the step relative to the window, and adding it back
            // keeps every visited index inside [start, start + iLength).
            iSearchIndex = (iSearchIndex - iStartWallIndex + iOffset) % iLength + iStartWallIndex;
            if (!decoBase_.checkIndex(eBaseType, iSearchIndex) || decoBase_.IsEmpty(iSearchIndex, eBaseType))
            {
                continue;
            }

            wallFurnitureObject = decoBase_.GetFurnitureObjectData(iSearchIndex, eBaseType);

            if (null == wallFurnitureObject)
            {
                continue;
            }

            if (iCheckUniqueIDList.Contains(wallFurnitureObject.UniqueID))
            {
                continue;
            }

            iCheckUniqueIDList.Add(wallFurnitureObject.UniqueID);

            // On the wall path, the first non-target piece ends this wall's search with false
            // instead of being skipped.
            if (targetUniqueId_ >= 0 && targetUniqueId_ != wallFurnitureObject.UniqueID)
            {
                return false;
            }

            // A missing decoration entry skips the piece, but its ID stays recorded from above.
            wallDecoData = DecorationDataList.Instance.getDecorationData(wallFurnitureObject.FurnitureID);
            if (wallDecoData == null)
            {
                continue;
            }

            // The floor cell index is passed on, not the wall index. The indirect path searches
            // around it and SetActionFurniture records it.
            if (TrySetAnimation_Furniture(iFloorIndex, wallDecoData, wallFurnitureObject))
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Returns the first wall slot for the given floor cell, or -1 for any type other than the two
    /// walls. Left wall example: roomSizeZ 5, roomSizeY 4, floor 12 gives 4 * ((12 - 5) / 5) = 4
    /// with integer division. Right wall example: floor 12 gives 48.
    /// </summary>
    protected int GetStartWallIndex(int iFloorIndex, DecorationObjectData.DecoBase.BaseType eBaseType)
    {
        int iStartWallIndex = -1;
        switch (eBaseType)
        {
            case DecorationObjectData.DecoBase.BaseType.LeftWall:
                iStartWallIndex = decoBase_.roomSizeY * ((iFloorIndex - decoBase_.roomSizeZ) / decoBase_.roomSizeZ);
                break;
            case DecorationObjectData.DecoBase.BaseType.RightWall:
                iStartWallIndex = decoBase_.roomSizeY * iFloorIndex;
                break;
        }
        return iStartWallIndex;
    }
    #endregion

    #region TrySetAnimation_Furniture
    /// <summary>
    /// Fails when the furniture defines no action for this character or is already in use.
    /// Otherwise it chooses the indirect path (stand beside the furniture) or the direct path
    /// (stand on its action position). In this class only the direct path calls SetActionFurniture.
    /// </summary>
    protected bool TrySetAnimation_Furniture(int iFloorIndex, DecorationData scrDecoData, FurnitureObjectData scrFurnitureObject)
    {
        // アクションに関する設定があるか判定
        if (!scrDecoData.IsExistCharaAction(charaCategory_, charaType_))
        {
            return false;
        }

        if (decoBase_.IsAnyoneAction_Furniture(scrFurnitureObject, iFloorIndex, charaCategory_, charaType_))
        {
            return false;
        }

        // どんなアクションか
        DecorationData.eActionCategory eActionCategory = (DecorationData.eActionCategory)scrDecoData.GetActionCategory(charaCategory_, charaType_);

        // 間接アクションか
        if (scrDecoData.IsIndirectAction(charaCategory_, charaType_))
        {
            // IndAPは家具のアクションポイントに直接移動できない場合があるので、最大四方向に移動できるように
            if (!TrySetAnimation_Indirect(iFloorIndex, scrFurnitureObject, (int)eActionCategory))
            {
                return false;
            }
        }
        else
        {
            // 家具のアクションを設定
            if (!changeAnimation_Furniture(scrFurnitureObject, (int)eActionCategory))
            {
                return false;
            }

            // 家具の使用状況を設定
            SetActionFurniture(scrFurnitureObject, iFloorIndex);
        }
        return true;
    }
    #endregion

    #region TrySetAnimation_Indirect
    /// <summary>
    /// Virtual overload that finds an empty floor cell around the furniture, then defers to the
    /// overload below, which rejects an invalid result.
    /// </summary>
    protected virtual bool TrySetAnimation_Indirect(int iFurnitureIndex, FurnitureObjectData scrFurnitureObject, int iActionCategory)
    {
        // 間接アクションを行うポイントを探す
        int iMoveIndex = decoBase_.FindAroundEmptyFloorIndex(iFurnitureIndex, scrFurnitureObject.Type);

        return TrySetAnimation_Indirect(iMoveIndex, iFurnitureIndex, scrFurnitureObject, iActionCategory);
    }

    /// <summary>
    /// The character is moved and its depth reset before the facing checks. An invalid
    /// iFurnitureIndex for floor furniture therefore returns false after the move has already
    /// happened.
    /// </summary>
    protected bool TrySetAnimation_Indirect(int iMoveIndex, int iFurnitureIndex, FurnitureObjectData scrFurnitureObject, int iActionCategory)
    {
        // 間接アクションを行うポイント
        if (!decoBase_.checkIndex(DecorationObjectData.DecoBase.BaseType.Floor, iMoveIndex))
        {
            return false;
        }

        // 位置設定
        charaObj_.transform.localPosition = decoBase_.floorList[iMoveIndex].gObj.transform.localPosition;

        // 深度
        SetCharaDepth_BasedMass(iMoveIndex);

        // 向き
        eDirection eDir = dir_;
        // Floor furniture is faced via getRotation from the new position. Right and left wall
        // furniture use fixed up directions. Any other type keeps dir_.
        switch (scrFurnitureObject.Type)
        {
            case DecorationObjectData.DecoBase.BaseType.Floor:
                if (!decoBase_.checkIndex(DecorationObjectData.DecoBase.BaseType.Floor, iFurnitureIndex))
                {
                    return false;
                }
                eDir = getRotation(decoBase_.floorList[iFurnitureIndex].gObj.transform.localPosition);
                break;
            case DecorationObjectData.DecoBase.BaseType.RightWall:
                eDir = eDirection.RightUp;
                break;
            case DecorationObjectData.DecoBase.BaseType.LeftWall:
                eDir = eDirection.LeftUp;
                break;
        }

        // アニメーション
        changeAnimation_Indirect(eDir, iActionCategory);

        return true;
    }

    /// <summary>
    /// Always loops and restarts from the first frame. GetDirectionPartSpriteName is called without
    /// bEnableBack, so the part is always "00" here.
    /// </summary>
    protected virtual void changeAnimation_Indirect(eDirection eDir, int iActionCategory)
    {
        UIBasicSprite.Flip eFlip = GetFlip(eDir);

        // アニメーション再生
        changeAnimation(GetAnimationSpriteID_ActionCategory(iActionCategory), GetDirectionPartSpriteName(eDir), eFlip, true, true, GetAnimationVoice(iActionCategory), GetAnimationSE(iActionCategory));
    }
    #endregion

    #region changeAnimation_Furniture
    /// <summary>
    /// Fails without changing the animation if the furniture has no action-position child for this
    /// character.
    /// </summary>
    protected virtual bool changeAnimation_Furniture(FurnitureObjectData scrFurnitureObject, int iActionCategory)
    {
        // 家具のアクションポイントに移動
        if (!moveFurnitureActionPos(scrFurnitureObject))
        {
            return false;
        }

        // 向き
        UIBasicSprite.Flip eFlip = GetFlip(scrFurnitureObject);

        // アニメーション再生
        changeAnimation(GetAnimationSpriteID_ActionCategory(iActionCategory), GetDirectionPartSpriteName(scrFurnitureObject), eFlip, true, true, GetAnimationVoice(iActionCategory), GetAnimationSE(iActionCategory));

        return true;
    }
    #endregion

    #region 指定名アニメーション設定
    #region anim名取得
    /// <summary>
    /// アニメーション名作成
    /// </summary>
    /// <param name="strSpriteId"></param>
    /// <param name="strFlipId"></param>
    /// <returns></returns>
    private string GetAnimationSpriteName(string strSpriteId, string strFlipId)
    {
        // Example: a base of "de_ch_j" with sprite id "011" and part "00" gives the prefix
        // "de_ch_j011_00".
        return ANIMATION_SPRITE_BASE_NAME + strSpriteId + "_" + strFlipId;
    }

    /// <summary>
    /// The five listed categories map to fixed sprite numbers. Any other category uses its own enum
    /// value padded to three digits, e.g. 4 becomes "004".
    /// </summary>
    protected virtual string GetAnimationSpriteID_ActionCategory(int iActionCategory)
    {
        switch ((DecorationData.eActionCategory)iActionCategory)
        {
            case DecorationData.eActionCategory.Bathing:
                return 13.ToString("000");
            case DecorationData.eActionCategory.Eat:
                return 11.ToString("000");
            case DecorationData.eActionCategory.Sit:
                return 26.ToString("000");
            case DecorationData.eActionCategory.Sleep:
                return 9.ToString("000");
            case DecorationData.eActionCategory.View:
                return 1.ToString("000");
        }
        return iActionCategory.ToString("000");
    }

    /// <summary>
    /// The base class returns NONE, so changeAnimation plays no voice unless this method is
    /// overridden.
    /// </summary>
    protected virtual SoundManager.eVoice GetAnimationVoice(int iActionCategory)
    {
        return SoundManager.eVoice.NONE;
    }

    /// <summary>
    /// The base class returns NONE, so changeAnimation plays no sound effect unless this method is
    /// overridden.
    /// </summary>
    protected virtual SoundManager.eSe GetAnimationSE(int iActionCategory)
    {
        return SoundManager.eSe.NONE;
    }
    #endregion

    #region changeAnimation
    /// <summary>
    /// アニメーションを変更
    /// </summary>
    /// <param name="spriteId"></param>
    /// <param name="flipId"></param>
    /// <param name="flip"></param>
    /// <param name="loop"></param>
    /// <param name="beginning"></param>
    protected void changeAnimation(string spriteId, string flipId, UIBasicSprite.Flip flip, bool loop, bool beginning, SoundManager.eVoice voice, SoundManager.eSe se)
    {
        // The prefix, flip, loop and frame rate are all set before Play so that the first played
        // frame already uses the new sprite set.
        anim_.namePrefix = GetAnimationSpriteName(spriteId, flipId);
        sprite_.flip = flip;
        anim_.loop = loop;
        anim_.framesPerSecond = ACTION_FPS;
        if(voice != SoundManager.eVoice.NONE)
        {
            // ボイス
            SystemRoot.SoundManagerScript.VoicePlay(voice);
        }
        if(se != SoundManager.eSe.NONE)
        {
            // SE
            SystemRoot.SoundManagerScript.SePlay(se, 1f);
        }

        // Resetting before Play restarts at frame one. Without it, a new prefix could begin
        // mid-sequence.
        if (beginning)
        {
            anim_.ResetToBeginning();
        }

        anim_.Play();

    }
    #endregion
    #endregion

    #region アニメーション情報取得
    #region eDirection
    #region 角度取得
    /// <summary>
    /// 移動方向を参照し、向きを取得
    /// </summary>
    /// <param name="toPos"></param>
    /// <returns></returns>
    protected eDirection getRotation(Vector3 toPos)
    {
        // The direction is measured from the character's current local position, so the character
        // must be moved first. A zero x counts as left and a zero y counts as bottom: e.g. dir (0,
        // 0) gives LeftBottom.
        Vector3 dir = toPos - charaObj_.transform.localPosition;

        if (dir.x > 0)
        {
            if (dir.y > 0)
            {
                // 右上方向
                return eDirection.RightUp;
            }
            else
            {
                // 右下方向
                return eDirection.RightBottom;
            }
        }
        //dir.x <= 0
        if (dir.y > 0)
        {
            // 左上方向
            return eDirection.LeftUp;
        }
        else
        {
            // 左下方向
            return eDirection.LeftBottom;
        }
    }
    #endregion
    #endregion
    
    #region スプライト名文字列
    /// <summary>
    /// With bEnableBack false the result is always "00". Otherwise the Up directions give "01".
    /// </summary>
    protected string GetDirectionPartSpriteName(eDirection eDir, bool bEnableBack = false)
    {
        if (false == bEnableBack)
        {
            return "00";
        }
        switch (eDir)
        {
            case eDirection.RightUp:
            case eDirection.LeftUp:
                return "01";
        }
        return "00";
    }

    /// <summary>
    /// Wall furniture always gives "00". Floor furniture gives "01" only for ReverseVH and
    /// ReverseV, and any other Rot value falls to "00".
    /// </summary>
    protected string GetDirectionPartSpriteName(FurnitureObjectData scrFurnitureObject)
    {
        switch(scrFurnitureObject.Type)
        {
            case DecorationObjectData.DecoBase.BaseType.LeftWall:
            case DecorationObjectData.DecoBase.BaseType.RightWall:
                return "00";
        }

        switch ((FurnitureObjectData.eRotType)scrFurnitureObject.Rot)
        {
            case FurnitureObjectData.eRotType.ReverseVH:
            case FurnitureObjectData.eRotType.ReverseV:
                return "01";

            case FurnitureObjectData.eRotType.Normal:
            case FurnitureObjectData.eRotType.ReverseH:
            default:
                return "00";
        }
    }
    #endregion
    #endregion

    #region アニメーション反転
    #region flip
    /// <summary>
    /// Right-facing directions flip horizontally and the rest draw unflipped.
    /// </summary>
    protected UIBasicSprite.Flip GetFlip(eDirection eDir)
    {
        switch (eDir)
        {
            case eDirection.RightUp:
            case eDirection.RightBottom:
                return UIBasicSprite.Flip.Horizontally;
            case eDirection.LeftBottom:
            case eDirection.LeftUp:
            default:
                return UIBasicSprite.Flip.Nothing;
        }
    }

    /// <summary>
    /// Left wall furniture flips and right wall furniture does not. Floor furniture flips for
    /// Normal and ReverseV, and any unknown Rot draws unflipped.
    /// </summary>
    protected UIBasicSprite.Flip GetFlip(FurnitureObjectData scrFurnitureObject)
    {
        switch (scrFurnitureObject.Type)
        {
            case DecorationObjectData.DecoBase.BaseType.LeftWall:
                return UIBasicSprite.Flip.Horizontally;
            case DecorationObjectData.DecoBase.BaseType.RightWall:
                return UIBasicSprite.Flip.Nothing;
        }

        switch ((FurnitureObjectData.eRotType)scrFurnitureObject.Rot)
        {
            case FurnitureObjectData.eRotType.Normal:
            case FurnitureObjectData.eRotType.ReverseV:
                return UIBasicSprite.Flip.Horizontally;
            case FurnitureObjectData.eRotType.ReverseVH:
            case FurnitureObjectData.eRotType.ReverseH:
            default:
                return UIBasicSprite.Flip.Nothing;
        }
    }
    #endregion
    #endregion

    /// <summary>
    /// Empty in this class; it does nothing unless overridden.
    /// </summary>
    public virtual void posInit()
    {
    }

    #region 家具アクションポジションへ移動
    /// <summary>
    /// Places the character at the furniture's action-position child and sets its depth from the
    /// child's name. It returns false when the furniture is null or has no matching child.
    /// </summary>
    protected virtual bool moveFurnitureActionPos(FurnitureObjectData actionTarget)
    {
        if (null == actionTarget)
        {
            return false;
        }

        GameObject actionPos = Common.GetChildObject_Contains(actionTarget.gameObject, ACTION_OBJECT_NAME);

        if (actionPos != null)
        {
            // アクションポジションを家具の移動に合わせて、反対側にも表示してあるキャラのアクションポジションも合わせて動かす
            bool isReverseRot = false;
            // Right wall furniture and floor furniture rotated ReverseH or ReverseV use the
            // mirrored position.
            switch (actionTarget.Type)
            {
                case DecorationObjectData.DecoBase.BaseType.RightWall:
                    isReverseRot = true;
                    break;
                default:
                    // 床家具
                    switch ((FurnitureObjectData.eRotType)actionTarget.Rot)
                    {
                        case FurnitureObjectData.eRotType.ReverseH:
                        case FurnitureObjectData.eRotType.ReverseV:
                            isReverseRot = true;
                            break;
                    }
                    break;
            }

            if (isReverseRot)
            {
                // -x子として存在してるので、 -x はプラスにする
                Vector3 pos = actionPos.transform.localPosition;
                // The child's local x is negated only long enough to read its world position, then
                // restored. The character lands at the mirror of the child across the furniture's
                // origin while the child itself is left unchanged.
                pos.x = -pos.x;
                actionPos.transform.localPosition = pos;
                charaObj_.transform.position = actionPos.transform.position;
                pos.x = -pos.x;
                actionPos.transform.localPosition = pos;

            }
            else
            {
                charaObj_.transform.position = actionPos.transform.position;
            }

            // アクションポジションに何層目かのデータが入ってるので、それを取得する
            // altasに構成しているDepth
            isOnFurniture_ = true;
            // The name's last "_" part holds the depth offset. Example: a suffix "3" gives 3 +
            // DEPTH_ADD_CHARA = 6. A suffix like "2C" marks a cover position and gives 2 +
            // DEPTH_COVER_ADD + 1. If the text does not parse, int.TryParse leaves iNumber at 0.
            int iNumber = 0;
            bool isCover = false;
            string[] strNameList = actionPos.name.Split('_');
            string strNumber = strNameList[strNameList.Length - 1];
            if (strNumber.Contains("C"))
            {
                isCover = true;
                strNumber = strNumber.Replace("C", string.Empty);
            }
            int.TryParse(strNumber, out iNumber);

            if (isCover)
            {
                iNumber += FurnitureObjectData.DEPTH_COVER_ADD+1;
            }
            else
            {
                iNumber += DEPTH_ADD_CHARA;
            }

            // 家具のDepthを取得して、キャラのDepthをアクションポジションの深度+iNumberにする
            charaDepth_ = actionTarget.gameObject.GetComponent<UISprite>().depth + iNumber;
            // isOnFurniture_ is already true here, so adjustDepth_ is not added and the depth is
            // the furniture's depth plus iNumber.
            setDepth();
            return true;
        }
        return false;
    }
    #endregion

    #region キャラのDepthを座標基趣に設定
    /// <summary>
    /// 床タイルの深度を参照にキャラの深度を設定する
    /// </summary>
    /// <param name="iFloorIndex"></param>
    protected void SetCharaDepth_BasedMass(int iFloorIndex)
    {
        // Example: a floor cell at depth 50 gives charaDepth_ 39, plus adjustDepth_ when setDepth
        // runs.
        isOnFurniture_ = false;
        charaDepth_ = decoBase_.floorList[iFloorIndex].depth - 11;
        setDepth();
    }
    #endregion
    #endregion

    #region アクション設定
    #region 家具アクション設定
    /// <summary>
    /// Forwards this character's category and type, the furniture and the floor cell to the room
    /// data.
    /// </summary>
    protected void SetActionFurniture(FurnitureObjectData scrFurnitureObject, int iFloorIndex)
    {
        decoBase_.SetActionFurniture(charaCategory_, charaType_, scrFurnitureObject, iFloorIndex);
    }
    #endregion
    #endregion

    #region ポーズ
    /// <summary>
    /// ポーズ処理
    /// </summary>
    /// <param name="pause"></param>
    public void appPause(bool pause)
    {
        // Repeated calls with the same value return early, so pause and resume are never applied
        // twice.
        if (pause_ == pause)
        {
            //同じ値ならやらない
            return;
        }

        // Resuming calls Play_ on the object's SpriteAnimation component, not anim_.Play, so the
        // animation does not go through changeAnimation's setup again.
        if (pause)
        {
            //Pause設定
            anim_.Pause();
        }
        else
        {
            //アニメーション再開
            anim_.GetComponent<SpriteAnimation>().Play_();
        }

        pause_ = pause;
    }
    #endregion
}
