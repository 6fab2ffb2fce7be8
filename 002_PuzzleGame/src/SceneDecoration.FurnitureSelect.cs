/*
 * Creates, places, selects, moves, rotates and removes furniture in the room-decoration scene. It
 * keeps three things in step: the grid model in decoBase_, the scene objects, and the UserInfo
 * furniture records. createFurnitureObjectSub and createFurniture build a piece from its prefab
 * and atlas and drop it on a grid cell. The current selection lives in selectInfo_. setSelectData
 * or checkHitFurniture lift a piece and remember its start index, surface and rotation.
 * rotationSelectObject turns it, and setObj puts it down on a cell or on another piece's top slot
 * (onObjFoData_/onObjIndex_), falling back to the start through SetPrevPos. resetSelect clears the
 * selection; cursorRemoveFurniture takes the piece and the items resting on it out of the room.
 */
using UnityEngine;
using System;
using System.Linq;
using System.Collections.Generic;

public partial class SceneDecoration : ManageObject
{
    /// <summary>
    /// Returns the cell index the new piece ended on, or -1 when decoData is null, the object can't
    /// be built, or decoBase_ finds no place. Callers must treat -1 as "nothing placed". Both the
    /// surface (dbt) and the index may differ from what was asked for, because a rejected spot is
    /// replaced by whatever searchSetIndex returns.
    /// </summary>
    int createFurnitureObjectSub(DecorationData decoData, int uId, int idx, int rot, DecorationObjectData.DecoBase.BaseType dbt)
    {
        if (decoData == null)
        {
            return -1;
        }

        GameObject newObj;

        newObj = createFurniture(decoData.id, decoData);

        if (newObj == null)
        {
            return -1;
        }

        // MAX means "no surface given", so the surface comes from the data: type 0 goes to Floor
        // and any other type value goes to LeftWall.
        if (dbt == DecorationObjectData.DecoBase.BaseType.MAX)
        {
            dbt = decoData.type == 0 ? DecorationObjectData.DecoBase.BaseType.Floor : DecorationObjectData.DecoBase.BaseType.LeftWall;
        }

        // When the requested cell or rotation is rejected, searchSetIndex supplies a new index and
        // also overwrites dbt through its out parameter. The piece can therefore land on a
        // different surface than requested.
        if (!decoBase_.checkSetObject(dbt, idx, decoData, rot))
        {
            //指定箇所に置けない場合は置ける場所を取得する
            idx = decoBase_.searchSetIndex(decoData, out dbt);
        }

        // -1 here comes either from the caller or from searchSetIndex failing; in both cases
        // nothing is registered in the grid.
        if (idx == -1)
        {
            return -1;
        }

        DecorationObjectData.DecoParts[] partsList = decoBase_.getList(dbt);

        Vector3 pos = Vector3.zero;

        // getFurniturePos turns the cell index, furniture id and surface into the local position;
        // the piece is then hung under that cell's object in partsList.
        pos = getFurniturePos(idx, decoData.id, dbt);
        newObj.transform.localPosition = pos;
        newObj.transform.parent = partsList[idx].gObj.transform;
        newObj.transform.localScale = Vector3.one;
        newObj.SetActive(true);

        // The grid entry is written first, and FurnitureObjectData then gets the same index,
        // surface, rotation, id and unique id, so the two views of the piece agree.
        decoBase_.setObject(newObj, dbt, idx, decoData.id, rot, uId);

        FurnitureObjectData newFoData = newObj.GetComponent<FurnitureObjectData>();

        newFoData.setParam(idx, dbt, rot, decoData.id, uId);

        // The top collision uses on_size_z at rotation 0 and on_size_x at any other rotation; for
        // example, rot 1 selects on_size_x.
        newFoData.updateOnObjectCollision(DecorationObjectData.DecoBase.FR_ONE_SIZE, rot == 0 ? decoData.on_size_z : decoData.on_size_x);

        // Pieces with IsIndelible get a window icon and raise their category's count. That count
        // is what the remove button and cursorRemoveFurniture check so the last piece of a
        // category can't be removed. Other pieces attach to the first collabo icon whose CollaboID
        // they match, if any.
        if (decoData.IsIndelible)
        {
            //備え付け家具
            setWindowIconFurnitureObject((DecorationData.eCategory)decoData.category, newObj);
            decoBase_.IndelibleCount_Add(decoData.category, 1);
        }
        else if (collaboIconList_ != null)
        {
            for (int i = 0; i < collaboIconList_.Length; i++)
            {
                if (!decoData.IsCollabo(collaboIconList_[i].CollaboID))
                {
                    continue;
                }

                collaboIconList_[i].setPositionObject(newObj);
                break;
            }
        }

        // The selection's surface is left at the surface actually used, which can differ from the
        // argument after searchSetIndex.
        selectInfo_.type = dbt;

        return idx;
    }
    /// <summary>
    /// Returns null when decoData is null or the prefab isn't found. A missing atlas is not an
    /// error: the sprite keeps whatever atlas the prefab already had.
    /// </summary>
    GameObject createFurniture(int fId, DecorationData decoData)
    {
        if (decoData == null)
        {
            return null;
        }

        // The atlas bundle name uses only the text before the first '/'. For example, atlas_name
        // "a/b" gives "deco_atlas_a"; with no '/', the whole name is used.
        String atlasName = "deco_atlas_" + decoData.atlas_name.Split('/')[0];

        GameObject tmpPrefab = Common.resourceLoad_Asset("decoration", "decoration/prefabs/" + decoData.furniture_name) as GameObject;

        if (tmpPrefab == null)
        {
            return null;
        }

        GameObject tmpAtlas = Common.resourceLoad_Asset(atlasName, "decoration/deco_interior/" + decoData.atlas_name) as GameObject;

        // NGUITools.AddChild instantiates the prefab under the furniture root object, so every new
        // piece starts there before it is moved under a cell.
        GameObject objData = NGUITools.AddChild(getChildObject((int)INDEX_LIST.FURNITURE_ROOT), tmpPrefab);
        UISprite sprite = objData.GetComponent<UISprite>();

        if (tmpAtlas != null)
        {
            sprite.atlas = tmpAtlas.GetComponent<UIAtlas>();
        }


        sprite.color = Color.white;
        sprite.spriteName = decoData.furniture_name;
        // MakePixelPerfect must follow the spriteName assignment so the sprite is sized to the new
        // image rather than the prefab's old one.
        sprite.MakePixelPerfect();

        // The component is added only when the prefab lacks it, so later calls can rely on
        // FurnitureObjectData being present on every created piece.
        FurnitureObjectData foData = objData.GetComponent<FurnitureObjectData>();

        if (foData == null)
        {
            foData = objData.AddComponent<FurnitureObjectData>();
        }

        // Registers the top collision for this furniture id; setAnim is then stopped so a freshly
        // created piece shows no placement animation.
        decoBase_.createFurnitureOnObjCol(fId, foData);
        
        //アニメーションのスキップ
        foData.stopSetAnim();

        return objData;
    }

    #region 初期化

    /// <summary>
    /// Lays the room out and chooses the next phase and subPhase_. The first matching case wins:
    /// the one-shot MakeFurnitureMode flag leads to Gacha; arriving from StageSelect without
    /// FromStageToWorld, or with m_bMustWorld set, leads to Book with bookInitPhase_ 2; a kids
    /// world leads to Book with subphase 19; anything else leads to Main with subphase 3.
    /// </summary>
    ePhase FurnitureInit()
    {
        ePhase retPhase = phase_;

        //部屋の家具グレードが変わった場合は再読み込み
        decoBase_.changeRoomGrade(UserInfo.ServerRoomGrade);

        // The saved layout is placed while the grade still equals the server grade, and only then
        // is the room enlarged.
        SettingFurniture(false);

        // The grade is only ever raised here; a local grade at or below the server grade leaves
        // the server grade in effect.
        if (UserInfo.RoomGrade > UserInfo.ServerRoomGrade)
        {
            decoBase_.changeRoomGrade(UserInfo.RoomGrade);
        }

        // sendMessage returns an object that is unboxed as int before the cast to the scene enum.
        define.eScenes bsOld = (define.eScenes)(int)sendMessage(SceneManager.eSendMessage.GetPrevious);

        kidsWorld_ = UserInfo.PlayWorldType == WorldInfo.eWorldType.Kids;

        //どこから置くかモードに入る
        if (Common.Flag.Get((int)Common.eFlag.MakeFurnitureMode))
        {
            retPhase = ePhase.Gacha;
            subPhase_ = 0;

            // The flag is cleared as soon as it is used, so the next init takes one of the other
            // branches.
            Common.Flag.Remove((int)Common.eFlag.MakeFurnitureMode);
        }
        //ステージセレクトからきた場合は本棚問題をやるかどうか
        else if ((bsOld == define.eScenes.StageSelect && !Common.Flag.Get((int)Common.eFlag.FromStageToWorld))
            || GameCommon.m_bMustWorld)
        {
            // m_bMustWorld is also one-shot: it is cleared so the following init doesn't force
            // Book again.
            GameCommon.m_bMustWorld = false;

            retPhase = ePhase.Book;
            subPhase_ = 0;
            bookInitPhase_ = 2;
        }
        //子供の世界だったらドア閉まる
        else if (kidsWorld_)
        {
            retPhase = ePhase.Book;
            subPhase_ = 19;
        }
        //それ以外はふつうに家に戻る
        else
        {
            retPhase = ePhase.Main;
            subPhase_ = 3;
        }

        // Set counts are rechecked and depths and icons rebuilt only after the phase is chosen, so
        // they cover every branch.
        DecorationDataList.Instance.checkSetCount();

        updateFurnitureDepth(true);
        updateWindowIcon();

        return retPhase;
    }

    /// <summary>
    /// Acts only when the previous subphase was MaterialLoop; from any other subphase the call does
    /// nothing.
    /// </summary>
    void furnitureMenuEnable(bool enable)
    {
        eFurniturePhase fur = (eFurniturePhase)prevSubPhase_;
        switch (fur)
        {
            case eFurniturePhase.MaterialLoop:
                getChildObject((int)INDEX_LIST.FURNITURE_CATEGORY_MENU).SetActive(enable);
                break;
        }
    }
    /// <summary>
    /// Releases only comMngObj_ and hides the category menus and the make-furniture button; mngObj_
    /// is left alive, unlike in furnitureMenuRemove.
    /// </summary>
    void furnitureMenuReset()
    {
        if (comMngObj_ != null)
        {
            comMngObj_.RemoveManage();
            comMngObj_ = null;
        }

        getChildObject((int)INDEX_LIST.FURNITURE_CATEGORY_MENU).SetActive(false);
        getChildObject((int)INDEX_LIST.MENU_FURNITURECATEGORY).SetActive(false);

        getChildObject((int)INDEX_LIST.BUTTON_MAKE_FURNITURE).SetActive(false);    
    }

    /// <summary>
    /// Both managers are nulled after RemoveManage, so calling this again is harmless.
    /// </summary>
    void furnitureMenuRemove()
    {
        if (comMngObj_ != null)
        {
            comMngObj_.RemoveManage();
            comMngObj_ = null;
        }

        if (mngObj_ != null)
        {
            mngObj_.RemoveManage();
            mngObj_ = null;
        }
    }

    /// <summary>
    /// Requires both a furniture event (queried with false) and an UnlockToolRank strictly above
    /// eActionMove; a rank equal to eActionMove gives false.
    /// </summary>
    bool isExistFurnitureEvent()
    {
        return (EventListMng.IsExistFurnitureEvent(false) && UserInfo.UnlockToolRank > (int)eUnlicToolRank.eActionMove);
    }

    #endregion

    /// <summary>
    /// Returns true when the map world info or its list is null, or, with both present, when
    /// UserInfo.KidsWorldList is empty; otherwise it returns false.
    /// </summary>
    bool IsNetWorldInfo()
    {
        bool isNet = false;

        if (SystemRoot.Network_Ctrl_.paramReceiveMapWorldInfo.world == null ||
           SystemRoot.Network_Ctrl_.paramReceiveMapWorldInfo.world.list == null)
        {
            isNet = true;
        }

        if(!isNet && UserInfo.KidsWorldList.Count < 1)
        {
            isNet = true;
        }

        return isNet;
    }

    /// <summary>
    /// Switches the room to RoomList[id]. Icons attached to furniture are cleared first, because
    /// the pieces they point at are about to be replaced. id is used as a direct index, so a value
    /// outside RoomList throws.
    /// </summary>
    void onRoomChange(int id)
    {
        for (int i = 0; i < windowIconList_.Count; i++)
        {
            //アイコン表示中の家具を削除
            if (windowIconList_[i].IsFurniture)
            {
                windowIconList_[i].clearPositionObject();
            }
        }

        if (collaboIconList_ != null)
        {
            for (int i = 0; i < collaboIconList_.Length; i++)
            {
                //アイコン表示中の家具を削除
                if (collaboIconList_[i].IsFurniture)
                {
                    collaboIconList_[i].clearPositionObject();
                }
            }
        }

        // The per-category counts are reset before SettingFurniture lays out the new room's
        // pieces.
        decoBase_.IndelibleCount_Reset();
        UserInfo.RoomFurniture = UserInfo.Room.RoomList[id].FurnitureList;
        SettingFurniture(true);
        updateFurnitureDepth(true);

        //home.ini読み込みPhaseにてセーブしたときに保存する事
        CreateSaveData();

        return;
    }


    /// <summary>
    /// The room was extended (SceneManager.eSendMessage.ChangeRoomGrade): the room is laid out at
    /// the new grade, which is kept for the next save.
    /// </summary>
    public void onChangeRoomGrade(int grade)
    {
        // The grade is stored before the layout is applied, so it is kept for the next save even
        // though decoBase_ does the actual resizing.
        UserInfo.RoomGrade = grade;
        decoBase_.changeRoomGrade(grade);
        updateFurnitureDepth(true);
    }

    /// <summary>
    /// Selects foData, which sits on top of another piece, for moving. Any earlier selection is
    /// first dropped back into the grid through setObj. The piece's on-object offset is then
    /// reduced to a grid index that starts from 0, and the piece is lifted and tinted. A floor
    /// raycast records which top slot it currently occupies, so setObj can return it there.
    /// </summary>
    void setSelectData(FurnitureObjectData foData)
    {
        // index + adjustIndex equals -1 only after resetSelect, which sets both fields; any other
        // value means a piece is still held and must be set down first.
        int oldIndex = selectInfo_.index + selectInfo_.adjustIndex;

        //現在の家具を設置し直す
        if (oldIndex != -1)
        {
            //setObjの中で家具情報を移すのでここで一旦リセットする
            setObj();
        }

        selectInfo_.index = 0;
        selectInfo_.adjustIndex = 0;

        Vector2 onSize = DecorationObjectData.DecoBase.FR_ONE_SIZE;

        Vector3 offset = foData.getOnObjectPos();

        // The reduction loop is capped at 1000 passes; it normally ends earlier, on the first pass
        // that changes nothing.
        int dangerCount = 1000;

        // Each pass tries diagonal steps of one cell size and straight steps of two cell sizes,
        // and adds the matching index delta. With roomSizeX = W, the deltas are: ±1, ±W, ±(W−1)
        // for x, and ±(W+1) for y. Example with W = 8 and offset (2.5·sx, 0): the first check
        // gives (1.5·sx, sy) and index 1. No check matches on the next pass, because the
        // comparisons are strict, so the loop stops.
        for (int i = 0; i < dangerCount; i++)
        {
            bool isUpdateX = false;
            bool isUpdateY = false;

            if (offset.x > onSize.x && offset.y < onSize.y)
            {
                offset -= new Vector3(onSize.x, -onSize.y);
                selectInfo_.index++;
                isUpdateX = true;
                isUpdateY = true;
            }

            if (offset.x < -onSize.x && offset.y > onSize.y)
            {
                offset -= new Vector3(-onSize.x, onSize.y);
                selectInfo_.index--;
                isUpdateX = true;
                isUpdateY = true;
            }

            if (offset.x > onSize.x && offset.y > onSize.y)
            {
                offset -= new Vector3(onSize.x, onSize.y);
                selectInfo_.index -= decoBase_.roomSizeX;
                isUpdateX = true;
                isUpdateY = true;
            }

            if (offset.x < -onSize.x && offset.y < -onSize.y)
            {
                offset -= new Vector3(-onSize.x, -onSize.y);
                selectInfo_.index += decoBase_.roomSizeX;
                isUpdateX = true;
                isUpdateY = true;
            }



            if (offset.x > onSize.x * 2f)
            {
                offset -= new Vector3(onSize.x * 2f, 0);
                selectInfo_.index -= (decoBase_.roomSizeX - 1) * 1;
                isUpdateX = true;
            }


            if (offset.x < -onSize.x * 2f)
            {
                offset -= new Vector3(-onSize.x * 2f, 0);
                selectInfo_.index += (decoBase_.roomSizeX - 1) * 1;
                isUpdateX = true;
            }

            if (offset.y > onSize.y * 2f)
            {
                offset -= new Vector3(0f, onSize.y * 2f);
                selectInfo_.index -= (decoBase_.roomSizeX + 1) * 1;
                isUpdateY = true;
            }


            if (offset.y < -onSize.y * 2f)
            {
                offset -= new Vector3(0f, -onSize.y * 2f);
                selectInfo_.index += (decoBase_.roomSizeX + 1) * 1;
                isUpdateY = true;
            }

            if (!isUpdateX && !isUpdateY)
            {
                break;
            }
        }

        // A selection made here always uses the Floor surface, whatever surface the supporting
        // piece is on.
        selectInfo_.type = DecorationObjectData.DecoBase.BaseType.Floor;

        // The previous selection's sprite is returned to opaque white before selectInfo_ is
        // repointed, or it would stay translucent.
        if (selectInfo_.gameObject != null)
        {
            //マテリアルを戻す
            selectInfo_.gameObject.GetComponent<UISprite>().color = Color.white;
        }

        selectInfo_.uniqueId = foData.UniqueID;
        selectInfo_.furnitureId = foData.FurnitureID;
        selectInfo_.gameObject = foData.gameObject;
        selectInfo_.rotation = foData.Rot;
        selectInfo_.startRot = foData.Rot;
        beginPos = InputManager.Position();

        isFirstSelect_ = true;

        // adjustIndex is 0 here, so the start index is just the index found by the loop.
        oldIndex = selectInfo_.index + selectInfo_.adjustIndex;

        // Alpha 0.6 marks the piece being moved; setObj callers, resetSelect and the next
        // selection restore white.
        selectInfo_.gameObject.GetComponent<UISprite>().color = new Color(1f, 1f, 1f, 0.6f);

        DecorationData decoData = DecorationDataList.Instance.getDecorationData(selectInfo_.furnitureId);

        //回転ボタンを表示する場合するのか
        getChildObject((int)INDEX_LIST.BUTTON_ROTATION).transform.parent.gameObject.SetActive((decoData.rot_type > 0));

        // For these five categories, the remove button appears only when more than one of the
        // category is counted; for example, a room with a single Door hides it. Every other
        // category always shows the button.
        switch ((DecorationData.eCategory)decoData.category)
        {
            case DecorationData.eCategory.BookShelf:
            case DecorationData.eCategory.Kids:
            case DecorationData.eCategory.PC:
            case DecorationData.eCategory.TV:
            case DecorationData.eCategory.Door:
                getChildObject((int)INDEX_LIST.BUTTON_REMOVE).transform.parent.gameObject.SetActive((decoBase_.IndelibleCount(decoData.category) > 1));
                break;

            default:
                getChildObject((int)INDEX_LIST.BUTTON_REMOVE).transform.parent.gameObject.SetActive(true);
                break;
        }

        updateCursor();
        getChildObject((int)INDEX_LIST.SET_CURSOR).SetActive(true);
        getChildObject((int)INDEX_LIST.SET_CURSOR_BASE).SetActive(true);
        getChildObject((int)INDEX_LIST.SET_CURSOR_FRAME).SetActive(false);

        // While it is moved, the piece hangs under the surface panel with depth 5000 instead of
        // under a cell.
        selectInfo_.gameObject.transform.parent = decoBase_.getParentPanel(selectInfo_.type);
        selectInfo_.gameObject.transform.localScale = Vector3.one;
        selectInfo_.gameObject.GetComponent<FurnitureObjectData>().setDepth(5000);

        // The start index and surface are what SetPrevPos returns the piece to when setObj can't
        // place it.
        selectInfo_.startIndex = oldIndex;
        selectInfo_.startType = selectInfo_.type;

        createMasManage();
        rayObjectInitialize();

        isTouching = true;

        // The piece's own top-slot data is cleared before the raycast, so it no longer counts as
        // supporting anything while it is lifted.
        foData.resetOnObjectData();

        bool isHit = false;

        // Any hit named furniture_on_pos_col records the supporting piece and its slot. If several
        // are hit, the last one wins. The st copies keep the starting slot for the fallback in
        // setObj.
        RaycastHit[] hit_obj = rayHitObj_Floor();

        if (hit_obj != null)
        {
            for (int i = 0; i < hit_obj.Length; i++)
            {
                if (hit_obj[i].transform.name.Equals("furniture_on_pos_col"))
                {
                    isHit = true;
                    onObjFoData_ = searchFurnitureObjectData(hit_obj[i].transform);
                    onObjIndex_ = onObjFoData_.getOnObjectCollisionIndex(hit_obj[i].transform.gameObject);

                    stOnObjFoData_ = onObjFoData_;
                    stOnObjIndex_ = onObjIndex_;
                }
            }
        }

        moveMasManage(isHit);
    }

    /// <summary>
    /// Handles a tap on cell idx of surface dbt. If the cell holds a piece, that piece becomes the
    /// new selection and is lifted out of the grid, and the method returns false. Otherwise it
    /// returns true only when idx lies inside the current selection's footprint, so the drag
    /// continues. For any other tap it sets isResetEnded and returns false.
    /// </summary>
    bool checkHitFurniture(DecorationObjectData.DecoBase.BaseType dbt, DecorationObjectData.DecoParts partsData, int idx)
    {
        int oldIndex = selectInfo_.index + selectInfo_.adjustIndex;

        int index = -1;

        DecorationData decoData = null;

        //家具指定を行った場合はベースの家具情報がnullになることはないはず
        if (partsData.baseOnObj != null || partsData.AcceObj != null)
        {
            //選択中の家具を設置し直す
            if (oldIndex != -1)
            {
                //setObjの中で家具情報を移すのでここで一旦リセットする
                setObj();
            }

            selectInfo_.index = idx;
            selectInfo_.adjustIndex = 0;
            selectInfo_.type = dbt;

            if (selectInfo_.gameObject != null)
            {
                //マテリアルを戻す
                selectInfo_.gameObject.GetComponent<UISprite>().color = Color.white;
            }

            //アクセを持っている家具を選んだ場合　座布団を動かさなければいけない
            if (!selectInfo_.isFloorAcce)
            {
                //家具が乗ってない場合はベースの家具情報を使う
                if (partsData.baseOnObj != null)
                {
                    selectInfo_.uniqueId = partsData.baseOnObj.uniqueId;
                    selectInfo_.furnitureId = partsData.baseOnObj.id;
                    selectInfo_.gameObject = partsData.baseOnObj.gObj;
                    selectInfo_.rotation = partsData.baseOnObj.rot;
                    selectInfo_.startRot = partsData.baseOnObj.rot;
                }
                //家具が乗っている場合はアクセの家具情報を使う
                else
                {
                    selectInfo_.uniqueId = partsData.AcceObj.uniqueId;
                    selectInfo_.furnitureId = partsData.AcceObj.id;
                    selectInfo_.gameObject = partsData.AcceObj.gObj;
                    selectInfo_.rotation = partsData.AcceObj.rot;
                    selectInfo_.startRot = partsData.AcceObj.rot;
                    //普段は座布団を動かさないがアクセの家具は動かす
                    selectInfo_.isFloorAcce = true;
                }
            }
            else
            {
                //床家具を選んでいる場合はアクセ家具を回収する（直線状に配置順序の乱れを防ぐ）
                if (partsData.AcceObj != null)
                {
                    selectInfo_.uniqueId = partsData.AcceObj.uniqueId;
                    selectInfo_.furnitureId = partsData.AcceObj.id;
                    selectInfo_.gameObject = partsData.AcceObj.gObj;
                    selectInfo_.rotation = partsData.AcceObj.rot;
                    selectInfo_.startRot = partsData.AcceObj.rot;
                }
                else
                {
                    selectInfo_.uniqueId = partsData.baseOnObj.uniqueId;
                    selectInfo_.furnitureId = partsData.baseOnObj.id;
                    selectInfo_.gameObject = partsData.baseOnObj.gObj;
                    selectInfo_.rotation = partsData.baseOnObj.rot;
                    selectInfo_.startRot = partsData.baseOnObj.rot;
                    selectInfo_.isFloorAcce = false;
                }
            }

            //床材質の場合
            if (dbt == DecorationObjectData.DecoBase.BaseType.Floor)
            {
                //家具が置かれている座標と選択された座標が違う場合はずらして回収する。
                if (selectInfo_.isFloorAcce && partsData.acceSubObj != -1)
                {
                    selectInfo_.adjustIndex = partsData.acceSubObj - idx;
                }
                //家具が置かれている座標と選択された座標が違う場合はずらして回収する。
                else if (!selectInfo_.isFloorAcce && partsData.subObj != -1)
                {
                    selectInfo_.adjustIndex = partsData.subObj - idx;
                }

                index = selectInfo_.index + selectInfo_.adjustIndex;
            }
            //床材質ではない場合はFurnitureObjectData情報を使う
            else
            {
                // Wall pieces take their anchor from FurnitureObjectData.Index; without the
                // component, the tap ends the selection.
                FurnitureObjectData selectFoData = selectInfo_.gameObject.GetComponent<FurnitureObjectData>();

                if (selectFoData == null)
                {
                    isResetEnded = true;
                    return false;
                }
                
                index = selectFoData.Index;
            }

            decoData = DecorationDataList.Instance.getDecorationData(selectInfo_.furnitureId);

            if (decoData == null)
            {
                isResetEnded = true;
                return false;
            }

            beginPos = InputManager.Position();

            isFirstSelect_ = true;

            oldIndex = selectInfo_.index + selectInfo_.adjustIndex;

            selectInfo_.gameObject.GetComponent<UISprite>().color = new Color(1f, 1f, 1f, 0.6f);

            //回転ボタンを表示する場合するのか
            getChildObject((int)INDEX_LIST.BUTTON_ROTATION).transform.parent.gameObject.SetActive((decoData.rot_type > 0));

            switch ((DecorationData.eCategory)decoData.category)
            {
                case DecorationData.eCategory.BookShelf:
                case DecorationData.eCategory.Kids:
                case DecorationData.eCategory.PC:
                case DecorationData.eCategory.TV:
                case DecorationData.eCategory.Door:
                    //最後の１つは削除しない
                    getChildObject((int)INDEX_LIST.BUTTON_REMOVE).transform.parent.gameObject.
                        SetActive((decoBase_.IndelibleCount(decoData.category) > 1));
                    break;

                default:
                    getChildObject((int)INDEX_LIST.BUTTON_REMOVE).transform.parent.gameObject.SetActive(true);
                    break;
            }

            getChildObject((int)INDEX_LIST.SET_CURSOR).SetActive(true);
            getChildObject((int)INDEX_LIST.SET_CURSOR_BASE).SetActive(true);
            getChildObject((int)INDEX_LIST.SET_CURSOR_FRAME).SetActive(false);

            // Frees the piece's cells at its anchor, using the accessory layer when isFloorAcce is
            // set, so the grid no longer blocks the move.
            decoBase_.removeObject(dbt, index, selectInfo_.isFloorAcce);

            selectInfo_.gameObject.transform.parent = decoBase_.getParentPanel(selectInfo_.type);
            selectInfo_.gameObject.transform.localScale = Vector3.one;
            selectInfo_.gameObject.GetComponent<FurnitureObjectData>().setDepth(5000);

            //解除したときに壁掛け家具だったら位置を再設定する。これをしないと同一家具が複数持ってしまった時にそのうち判定が切れたまま固まる
            if (selectInfo_.type == DecorationObjectData.DecoBase.BaseType.LeftWall ||
                selectInfo_.type == DecorationObjectData.DecoBase.BaseType.RightWall)
            {
                selectInfo_.gameObject.transform.localPosition = getWallPos();
            }

            // The anchor index, not the tapped cell, is stored as the start, so a failed drop
            // returns the piece to where it really was.
            selectInfo_.startIndex = index;
            selectInfo_.startType = dbt;

            createMasManage();
            rayObjectInitialize();

            updateCursor();

            playSE(SoundManager.eSe.TAP_SE);

            decoData = null;

            // A new selection also returns false; true is kept for taps inside the current
            // footprint.
            return false;
        }

        decoData = DecorationDataList.Instance.getDecorationData(selectInfo_.furnitureId);

        if (decoData != null)
        {
            int dirY = 0;
            int dirX = 0;

            //床材と壁紙はつなぎ合わせ
            switch (selectInfo_.type)
            {
                case DecorationObjectData.DecoBase.BaseType.Floor:
                    dirY = -decoBase_.roomSizeX;
                    dirX = -1;
                    break;
                case DecorationObjectData.DecoBase.BaseType.LeftWall:
                case DecorationObjectData.DecoBase.BaseType.RightWall:
                    dirY = decoBase_.roomSizeY;
                    dirX = 1;
                    break;
            }

            if (decoData != null)
            {
                //選択している家具の座標がどこか３つを検索
                //１つ目　現在選択された場所
                //２つ目　家具の高さ分　分で選択してたか
                //３つ目　家具の長さ分　のずれで選択してた

                int sizeX;
                int sizeY;

                // Odd rotations swap size_x and size_y, so the footprint scanned matches the
                // piece's current orientation.
                if (selectInfo_.rotation % 2 == 0)
                {
                    sizeX = decoData.size_x;
                    sizeY = decoData.size_y;
                }
                else
                {
                    sizeX = decoData.size_y;
                    sizeY = decoData.size_x;
                }

                // Tests every footprint cell oldIndex + dirY·x + dirX·y. Example on the floor with
                // roomSizeX 8, anchor 20 and size 2×2: the cells are 20, 19, 12 and 11. A tap on
                // 12 (x = 1, y = 0) sets index 12 and adjustIndex 8, so the anchor stays at 20.
                for (int x = 0; x < sizeX; x++)
                {
                    for (int y = 0; y < sizeY; y++)
                    {
                        if (idx == (oldIndex + (dirY * (x)) + (dirX * (y))))
                        {
                            //現在の座標を読み込むように変更
                            selectInfo_.index = idx;

                            //選んでいる座標がずれている場合は壁家具も床家具も座標を修正
                            if (selectInfo_.type == DecorationObjectData.DecoBase.BaseType.Floor)
                            {
                                selectInfo_.adjustIndex = -((dirY * (x)) + (dirX * (y)));
                            }
                            else
                            {
                                // On walls the tapped cell becomes the anchor directly, and the
                                // move marker is refreshed without a top-slot hit.
                                selectInfo_.adjustIndex = 0;
                                moveMasManage(false);
                            }

                            decoData = null;

                            return true;
                        }
                    }
                }
            }
        }

        isResetEnded = true;
        return false;
    }

    /// <summary>
    /// rot_type 0 leaves the piece untouched. Types 1 and 3 toggle between 0 and 1; types 2 and 4
    /// cycle 0–3, so rotation 3 becomes 0. Any other rot_type keeps the rotation but still
    /// reapplies the rotation setting and the collision.
    /// </summary>
    void rotationSelectObject()
    {
        DecorationData decoData = DecorationDataList.Instance.getDecorationData(selectInfo_.furnitureId);

        //回転タイプでそれぞれの処理別け ０回転しない　１左右 ２左右と上下 ３左右削る ４上下削る 
        switch (decoData.rot_type)
        {
            case 0:
                //回転しない場合はさらば
                return;

            case 1:
            case 3:
                selectInfo_.rotation = (selectInfo_.rotation + 1) % 2;
                break;
            case 2:
            case 4:
                selectInfo_.rotation = (selectInfo_.rotation + 1) % 4;
                break;
        }

        decoBase_.rotationSetting(selectInfo_.type, selectInfo_.gameObject, decoData, selectInfo_.rotation);

        FurnitureObjectData foData = selectInfo_.gameObject.GetComponent<FurnitureObjectData>();

        if (foData != null)
        {
            foData.setRot(selectInfo_.rotation);
        }

        // The top collision is rebuilt for the new rotation before the move marker is
        // repositioned.
        decoBase_.updateFurnitureOnObjCol(selectInfo_.rotation, foData, decoData);

        //回転した位置に家具レイヤーがあったらずらして設置すると見た目がおかしいので上に置く
        repositionMasManage();
    }

    //条件を引数に追加して解除するときは壁床家具はstartにもどすほうで初期化
    void resetSelect(bool isDestroy = false)
    {
        getChildObject((int)INDEX_LIST.SET_CURSOR).SetActive(false);
        
        selectInfo_.uniqueId = 0;
        selectInfo_.furnitureId = 0;
        selectInfo_.adjustIndex = 0;
        selectInfo_.index = -1;
        selectInfo_.startIndex = -1;
        selectInfo_.rotation = 0;
        selectInfo_.startRot = 0;
        selectInfo_.startType = DecorationObjectData.DecoBase.BaseType.MAX;

        if (selectInfo_.gameObject != null)
        {
            //マテリアルを戻す
            selectInfo_.gameObject.GetComponent<UISprite>().color = Color.white;

            //削除する必要がなければ入らない 再選択すると parentを大元に戻すので消されない
            if (isDestroy)
            {
                DestroyImmediate(selectInfo_.gameObject);   
            }
        }

        selectInfo_.gameObject = null;

        stOnObjIndex_ = -1;
        stOnObjFoData_ = null;
    }

    /// <summary>
    /// Drops the selection at index + adjustIndex, or, when onObjIndex_ is set, onto that slot of
    /// onObjFoData_. If neither works, the piece returns to its start: SetPrevPos when it began on
    /// the grid, otherwise its starting top slot, with SetPrevPos as a further fallback. The
    /// piece's top collisions, depths, tutorial, error dialog and event UI are updated afterwards.
    /// </summary>
    void setObj()
    {
        int idx = selectInfo_.index + selectInfo_.adjustIndex;

        bool isSet = false;
        // isPosHit stays true when the grid index or position check fails, or when no target slot
        // is usable. It becomes false once the position passes but setObject or the top slot still
        // refuses. That choice picks message 158 or 157.
        bool isPosHit = true;

        DecorationObjectData.DecoParts[] partsList = decoBase_.getList(selectInfo_.type);

        FurnitureObjectData foData = selectInfo_.gameObject.GetComponent<FurnitureObjectData>();

        bool isAcce = selectInfo_.gameObject.GetComponent<FurnitureObjectData>().IsAcce;

        //家具の上ではない場合
        if (onObjIndex_ < 0)
        {
            if (decoBase_.checkIndex(selectInfo_.type, idx) &&
                decoBase_.checkPos(selectInfo_.type, idx, selectInfo_.gameObject.transform.localPosition, selectInfo_.furnitureId))
            {
                isPosHit = false;

                if (decoBase_.setObject(selectInfo_.gameObject, selectInfo_.type,
                        idx, selectInfo_.furnitureId, selectInfo_.rotation, selectInfo_.uniqueId))
                {
                    selectInfo_.gameObject.transform.parent = partsList[idx].gObj.transform;
                    selectInfo_.gameObject.transform.localScale = partsList[idx].gObj.transform.localScale;
                    selectInfo_.gameObject.SetActive(true);
                    if (isAcce)
                    {
                        partsList[idx].AcceObj.gObj = selectInfo_.gameObject;
                    }
                    else
                    {
                        partsList[idx].baseOnObj.gObj = selectInfo_.gameObject;
                    }
                    isSet = true;

                    if (foData != null)
                    {
                        foData.setParam(idx, selectInfo_.type, selectInfo_.rotation, selectInfo_.furnitureId, selectInfo_.uniqueId);
                    }

                    //UserInfo側の設置位置情報を変更
                    UserInfo.GetFurniture(foData.UniqueID).ParentID = 0;
                }
            }
        }
        else if (onObjFoData_ != null)
        {
            idx = onObjIndex_;

            // The slot index must be within OnObjectDataList; an out-of-range slot leaves isSet
            // false and isPosHit true.
            if (idx > -1 && idx < onObjFoData_.OnObjectDataList.Length)
            {

                if (onObjFoData_.setOnObjectData(idx, selectInfo_.furnitureId, foData, selectInfo_.rotation, decoBase_,
                    UserInfo.GetFurniture(foData.UniqueID)))
                {
                    isSet = true;
                }
                else
                {
                    isPosHit = false;
                }
            }
        }

        //setできなかった場合は戻す
        if (!isSet)
        {
            if (stOnObjIndex_ < 0)
            {
                SetPrevPos(isAcce, foData);
            }
            else if (stOnObjFoData_ != null)
            {
                idx = stOnObjIndex_;

                if (idx > -1 && idx < stOnObjFoData_.OnObjectDataList.Length)
                {
                    if (stOnObjFoData_.setOnObjectData(idx, selectInfo_.furnitureId, foData, selectInfo_.startRot, decoBase_,
                        UserInfo.GetFurniture(foData.UniqueID)))
                    {
                    }
                    else
                    {
                        SetPrevPos(isAcce, foData);
                    }
                }
                else
                {
                    SetPrevPos(isAcce, foData);
                }
            }
            else
            {
            }
        }

        selectInfo_.gameObject.GetComponent<FurnitureObjectData>().playSetAnim(false);

        removeMasManage();

        //家具の有効無効を切り替える
        if (foData != null)
        {
            foData.setActive_OnPosObject(true);
        }


        updateFurnitureDepth(false);

        // The tutorial request fires unless the drop failed after passing the position check.
        if (isSet || (!isSet && isPosHit))
        {
            if (TutorialManager.IsSee(eTutorialLabel.HOUCEHOLD_Order_01))
            {
                TutorialManager.SetReqDialog(eTutorialLabel.HOUCEHOLD_SetFurniture_01);
            }
        }

        if (!isSet)
        {
            if (isPosHit)
            {
                CreateCommonDialog(Message.Instance.getMessage("decoration", 158), null);
                Dialog_.Type = CommonDialog.eType.CLOSE_ONLY_MINI;
            }
            else
            {
                CreateCommonDialog(Message.Instance.getMessage("decoration", 157), null);
                Dialog_.Type = CommonDialog.eType.CLOSE_ONLY_MINI;
            }

            // A failed drop in the Furniture phase returns to SettingInit and resets the common
            // menu's button so the player can choose again.
            if (phase_ == ePhase.Furniture)
            {
                //購入フェイズに戻るように変更
                subPhase_ = (int)eFurniturePhase.SettingInit;

                gotoStageSelect_ = false;

                if (comMngObj_ != null)
                {
                    ((FurnitureCommonSelect)comMngObj_).ResetButtonID();
                }
            }
        }

        //イベントで必要な家具をつくった時の演出
        EventContest_UpdateUI();

        if (isSet)
        {
            SetExIcon();
        }
    }

    /// <summary>
    /// Gives floor cell idx a depth if it has none (−1), one below the current counter. It then
    /// handles the cell's base piece once: the piece is added to checkList_ and checkRow(idx) runs.
    /// After that, the piece takes DEPTH_FURNITURE_OFFSET + depthCount_ and the counter rises by
    /// DEPTH_COUNT_UP. Example with counter 0: an unset cell gets offset − 1 and its piece gets the
    /// offset.
    /// </summary>
    void setFurnitureDepth(int idx)
    {
        if (decoBase_.floorList[idx].depth == -1)
        {
            decoBase_.floorList[idx].depth = DEPTH_FURNITURE_OFFSET + depthCount_ - 1;
        }

        if (decoBase_.floorList[idx].baseOnObj == null)
        {
            //次の家具へ移行
            return;
        }

        if (alreadyCheck(decoBase_.floorList[idx].baseOnObj))
        {
            return;
        }

        checkList_.Add(decoBase_.floorList[idx].baseOnObj);


        checkRow(idx);

        // The piece's depth is read after checkRow returns, so any counter increases made inside
        // checkRow come before it.
        decoBase_.floorList[idx].baseOnObj.FoData.setDepth(DEPTH_FURNITURE_OFFSET + depthCount_);

        depthCount_ += DEPTH_COUNT_UP;
    }

    /// <summary>
    /// Puts the selection back at startType/startIndex with startRot and restores its parent,
    /// scale, slot reference, index, parameters and top collision. If setObject refuses, nothing
    /// changes and the object stays where it was dropped.
    /// </summary>
    void SetPrevPos(bool isAcce, FurnitureObjectData foData)
    {
        DecorationObjectData.DecoParts[] partsList = decoBase_.getList(selectInfo_.startType);

        //位置移動をしなおす
        if (decoBase_.setObject(selectInfo_.gameObject, selectInfo_.startType,
                selectInfo_.startIndex, selectInfo_.furnitureId, selectInfo_.startRot, selectInfo_.uniqueId))
        {
            selectInfo_.gameObject.transform.localPosition = getFurniturePos(selectInfo_.startIndex, selectInfo_.furnitureId, selectInfo_.startType);
            selectInfo_.gameObject.transform.parent = partsList[selectInfo_.startIndex].gObj.transform;
            selectInfo_.gameObject.transform.localScale = partsList[selectInfo_.startIndex].gObj.transform.localScale;
            selectInfo_.gameObject.SetActive(true);
            if (isAcce)
            {
                partsList[selectInfo_.startIndex].AcceObj.gObj = selectInfo_.gameObject;
            }
            else
            {
                partsList[selectInfo_.startIndex].baseOnObj.gObj = selectInfo_.gameObject;
            }

            selectInfo_.index = selectInfo_.startIndex;

            if (foData != null)
            {
                foData.setParam(selectInfo_.startIndex, selectInfo_.startType, selectInfo_.startRot, selectInfo_.furnitureId, selectInfo_.uniqueId);

                decoBase_.updateFurnitureOnObjCol(selectInfo_.startRot, foData,
                    DecorationDataList.Instance.getDecorationData(selectInfo_.furnitureId));
            }

            //UserInfo側の設置位置情報を変更
            UserInfo.GetFurniture(foData.UniqueID).ParentID = 0;

        }
        else
        {

        }
    }

    /// <summary>
    /// Removes the selection and every record whose ParentID is its uniqueId. The last piece of any
    /// IsIndelible category is never removed. Counts are lowered tentatively, and if any accessory
    /// would be its category's last, every decrement already made is restored and nothing is
    /// removed.
    /// </summary>
    void cursorRemoveFurniture()
    {
        DecorationData data = DecorationDataList.Instance.getDecorationData(selectInfo_.furnitureId);

        if (data.IsIndelible)
        {
            //最後の１つは削除しない
            if (decoBase_.IndelibleCount(data.category) <= 1)
            {
                return;
            }

            decoBase_.IndelibleCount_Add(data.category, -1);
        }

        // acceDecoDataList is kept aligned with acceFurnitures, with null for records that aren't
        // set, so index i refers to the same accessory in both loops.
        UserFurniture[] acceFurnitures = UserInfo.Furniture.Where(x => x.ParentID == selectInfo_.uniqueId).ToArray();
        List<DecorationData> acceDecoDataList = new List<DecorationData>();
        for (int i = 0; i < acceFurnitures.Length; i++)
        {
            UserFurniture uFurniture = UserInfo.GetFurniture(acceFurnitures[i].UniqueID);
            if (uFurniture == null || !uFurniture.IsSet)
            {
                acceDecoDataList.Add(null);
                continue;
            }

            DecorationData acceData = DecorationDataList.Instance.getDecorationData(acceFurnitures[i].FurnitureID);

            if (acceData.IsIndelible)
            {
                //最後の１つは削除しない
                if (decoBase_.IndelibleCount(acceData.category) <= 1)
                {
                    // Rollback example: a selected Door with count 3 drops to 2. An accessory
                    // whose category count is 1 then stops the removal, and the Door count goes
                    // back to 3.
                    if (data.IsIndelible)
                    {
                        decoBase_.IndelibleCount_Add(data.category, 1);
                    }
                    foreach (DecorationData d in acceDecoDataList)
                    {
                        if (d != null && d.IsIndelible)
                        {
                            decoBase_.IndelibleCount_Add(d.category, 1);
                        }
                    }
                    return;
                }

                decoBase_.IndelibleCount_Add(acceData.category, -1);
            }

            acceDecoDataList.Add(acceData);
        }

        // The records are cleared and set_count lowered only after every check has passed, so an
        // early return leaves them untouched.
        selectInfo_.ufData.IsSet = false;
        data.set_count--;

        for (int i = 0; i < acceFurnitures.Length; i++)
        {
            acceFurnitures[i].IsSet = false;
            if (i < acceDecoDataList.Count && acceDecoDataList[i] != null)
            {
                acceDecoDataList[i].set_count--;
            }
        }

        // The selection's object is destroyed here, and the move marker and extra icon are
        // refreshed to match.
        resetSelect(true);
        removeMasManage();

        //イベントで必要な家具をつくった時の演出
        EventContest_UpdateUI();

        SetExIcon();
    }

}
