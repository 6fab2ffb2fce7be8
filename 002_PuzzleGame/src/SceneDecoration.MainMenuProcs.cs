/*
 * Runs the per-frame sub-steps of the home decoration scene's main menu. It covers room taps and
 * drags, banner swipes, the friend and clap windows, request dialogs, the daily mission panel, and
 * the movie, Pickel and Information side trips. The two fields phase_ and subPhase_ are shared by
 * every handler and form one state machine. Each handler reads subPhase_ as its own enum, does one
 * step per frame, and moves subPhase_ forward. When its side trip ends it hands control back to
 * ePhase.Main at eMainPhase.Init. Only one common dialog at a time is kept in Dialog_, and each
 * Create call destroys the previous one first.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public partial class SceneDecoration : ManageObject
{

    #region MainPhaseProcessing
    /// <summary>
    /// Creates the friend window on first use, when either reference is missing. It then shows the
    /// window in ClapList view and moves to ClapList_Wait, so later frames only poll the window.
    /// </summary>
    private void MainPhase_ClapList_Init()
    {
        if (null == friendWindow_ || null == friendWindowObj_)
        {
            // The next two lines use friendWindowObj_ and friendWindow_ without a check, so this
            // call has to leave both of them set.
            this.CreateFriendWindow(true);
        }

        friendWindowObj_.SetActive(true);
        friendWindow_.SetPhase(FriendWindow.eViewType.ClapList);

        // Init runs for a single frame. All waiting happens in MainPhase_ClapList_Wait.
        subPhase_ = (int)eMainPhase.ClapList_Wait;
    }

    /// <summary>
    /// Polled every frame until it returns to Loop. That happens either when the window reports
    /// IsEnd or when friendWindow_ is null.
    /// </summary>
    private void MainPhase_ClapList_Wait()
    {
        // A missing window counts as already closed, so this phase cannot wait forever on a window
        // that does not exist.
        bool isClose = (null == friendWindow_);
        if ((false == isClose) && friendWindow_.IsEnd())
        {
            // Hides the window and refreshes the applause notice under HOME_GOODNOTIFY. The notice
            // shows only if a newer Clapped time is recorded than the one last seen.
            friendWindowObj_.SetActive(false);

            // フレンドウィンドウ終了時の戻り先
            getChildObject(GameObjectPath.HOME_GOODNOTIFY).SetActive(UserInfo.IsNewLatestTime(UserInfo.eLatestTimeKind.Clapped));
            isClose = true;
        }

        if (isClose)
        {
            subPhase_ = (int)eMainPhase.Loop;
        }
    }
    /// <summary>
    /// Does nothing while the ticket list is open. Once it closes, the button that closed it picks
    /// the next step.
    /// </summary>
    private void MainPhase_TicketList_Wait()
    {
        if (false == TicketUIManager.GetInst().IsOpenTicketList())
        {
            // GotoGacha leaves the main phase for the Gacha phase. Any other button just resumes
            // the main Loop.
            if (TicketUIManager.GetInst().GetClickedButton() == TicketUIManager.eButtonKind.GotoGacha)
            {
                //ガチャへ飛ぶ
				phase_ = ePhase.Gacha;
                // Resetting subPhase_ to 0 makes the Gacha phase start from its first step, not
                // from a stale main sub-phase value.
                subPhase_ = 0;

                //チケットリストから飛べるのはここだけなので、ここが呼ばれたらガチャショップ表示OK
                Common.enableShopOpen = true;
            }
            else
            {
                // Any other way of closing the ticket list returns to the idle main loop.
                subPhase_ = (int)eMainPhase.Loop;
            }
        }
    }

    /// <summary>
    /// Tells a tap on the room apart from a drag. A press that Began on the main room collider sets
    /// isTouching and records beginPos. If the finger lifts while isTouching is still set, the
    /// touch is a tap and the room is raycast. If the finger moves more than 10 units first, or a
    /// second finger lands, it becomes a camera drag through isMainMove_. A press on the banner
    /// carousel starts a swipe instead.
    /// </summary>
    private void mainTouch()
    {
        // While a shop, tutorial or help screen is active, every touch is ignored, including a
        // release. isTouching keeps its value until these clear.
        if (Common.isShopOpen) { return; }

        if( TutorialManager.IsExecAny() ){ return; }
        if (HelpManager.getInst().IsExec()) { return; }

        // isTouching is true only between a press on the room and either its release or its change
        // into a drag.
        if (isTouching)
        {
            // A release, or no touch at all, while still armed is treated as a tap on the room.
            if (InputManager.Phase() == InputManager.ePhase.Ended ||
                InputManager.Phase() == InputManager.ePhase.NoTouch)
            {
                isTouching = false;

                // RaycastAll with a 1000-unit range returns every collider along the ray, not just
                // the nearest. Floor panels, wall panels and furniture behind one another are
                // therefore all seen.
                GameObject obj = getChildObject(GameObjectPath.TOUCH_CAMERA);
                Camera cam = obj.GetComponent<Camera>();
                Vector2 pos = InputManager.Position();
                Ray ray = cam.ScreenPointToRay(pos);

                RaycastHit[] hits;
                hits = Physics.RaycastAll(ray.origin, ray.direction, 1000.0f);

                // An index of -1 with BaseType.MAX means no floor or wall panel was hit. These
                // values go on to spFurniture unchanged in that case.
                Int32 sIdx = -1;
                DecorationObjectData.DecoBase.BaseType sBaseType = DecorationObjectData.DecoBase.BaseType.MAX;
                List<FurnitureObjectData> farr = new List<FurnitureObjectData>();

                for (Int32 i = 0; i < hits.Length; i++)
                {
                    // The panel index is parsed from the parent's name after dropping as many
                    // leading characters as the floor root's name has. Example: root "floor" (5
                    // chars) and parent "floor12" give "12", which parses to 12.
                    if (hits[i].collider.name.Equals(FLOOR_COLLISION_NAME))
                    {
                        if (Int32.TryParse(hits[i].collider.transform.parent.name.Remove(0, getChildObject(GameObjectPath.DECORATION_FLOOR).name.Length), out sIdx))
                        {
                            sBaseType = DecorationObjectData.DecoBase.BaseType.Floor;
                        }
                    }
                    // Wall hits use the same name-stripping rule as floor hits. When several
                    // panels are hit, the last matching entry in the hits array sets sIdx and
                    // sBaseType.
                    if (hits[i].collider.name.Equals(LEFTWALL_COLLISION_NAME))
                    {
                        if (Int32.TryParse(hits[i].collider.transform.parent.name.Remove(0, getChildObject(GameObjectPath.DECORATION_LEFT_WALL).name.Length), out sIdx))
                        {
                            sBaseType = DecorationObjectData.DecoBase.BaseType.LeftWall;
                        }

                    }
                    if (hits[i].collider.name.Equals(RIGHTWALL_COLLISION_NAME))
                    {
                        if (Int32.TryParse(hits[i].collider.transform.parent.name.Remove(0, getChildObject(GameObjectPath.DECORATION_RIGHT_WALL).name.Length), out sIdx))
                        {
                            sBaseType = DecorationObjectData.DecoBase.BaseType.RightWall;
                        }
                    }
                    // Every furniture hit is collected here. Which piece counts as tapped is
                    // decided after the loop.
                    if (hits[i].collider.name.Equals(FURNITURE_COLLISION_NAME))
                    {
                        FurnitureObjectData fTMP = hits[i].collider.transform.parent.GetComponent<FurnitureObjectData>();
                        if (fTMP != null)
                        {
                            farr.Add(fTMP);
                        }
                    }
                }

                // A second ray is cast from the main camera at the touch point. If any collider
                // under the finger carries a ButtonMessage, the tap belongs to the UI and the room
                // tap is dropped.
                hits = InputManager.touchPosRayHits(getChildObject(GameObjectPath.MAIN_CAMERA).GetComponent<Camera>());
                bool isButtonMessage = false;
                for (Int32 i = 0; i < hits.Length; i++)
                {
                    if (hits[i].collider.GetComponent<ButtonMessage>() != null)
                        isButtonMessage = true;

                }
                if (!isButtonMessage)
                {
                    FurnitureObjectData sFurnitureObjectData = null;
                    if (farr.Count > 0)
                    {
                        // When furniture is stacked along the ray, decoBase_ picks the one piece
                        // to act on. With no furniture hit, sFurnitureObjectData stays null.
                        sFurnitureObjectData = decoBase_.getFurnitureObjectDataForThisSide(farr.ToArray());
                    }

                    // 通常家具クリックとみなしてSPファーニチャーチェックを行う
                    spFurniture(sIdx, sBaseType, sFurnitureObjectData);
                }

                // Returning here skips the drag check below on the release frame.
                return;
            }

            // The drag threshold is strictly more than 10 units. Example: a press at (100,100)
            // that moves to (110,100) is exactly 10 and still a tap candidate. At (111,100) it
            // becomes a drag. A second finger becomes a drag at once.
            if (Vector2.Distance(beginPos, InputManager.Position()) > 10.0f || InputManager.isMultiTouch())
            {
                // Restarts beginPos and saves the touch camera's local position as the starting
                // point for the camera drag that isMainMove_ turns on.
                beginPos = InputManager.Position();
                cameraMove_ = getChildObject(GameObjectPath.TOUCH_CAMERA).transform.localPosition;

                isMainMove_ = true;

                isTouching = false;
            }
        }
        else
        {
            // A tap or a swipe can only be armed on the Began frame. A finger that slides onto the
            // room later arms nothing.
            if (InputManager.Phase() == InputManager.ePhase.Began)
            {
                RaycastHit[] hits;
                hits = InputManager.touchPosRayHits(getChildObject(GameObjectPath.MAIN_CAMERA).GetComponent<Camera>());

                for (Int32 i = 0; i < hits.Length; i++)
                {
                    // Hitting the main room collider arms a tap. The loop keeps going, so a
                    // carousel hit later in the same array can still override it.
                    if (hits[i].collider.name.Equals(DECORATION_MAIN_COLLISION_NAME))
                    {
                        isTouching = true;
                        beginPos = InputManager.Position();
                    }

                    // A swipe needs more than one banner. With zero or one banner, the carousel
                    // collider is handled like any other collider and never starts a swipe.
                    if (bannerObject_.BannerInfoList != null && bannerObject_.BannerInfoList.Length > 1 &&
                        hits[i].collider.name.Equals(getChildObject(GameObjectPath.TOUCH_KYARUSEL_BASE).name))
                    {

                        // If the banner is not in its wait phase, the touch is swallowed but no
                        // swipe starts.
                        if (bannerObject_.isWaitPhase())
                        {

                            subPhase_ = (int)eMainPhase.Swipe;

                            //Bannerのキャロゼルの自動繰り返し処理を止める
                            bannerObject_.stopTimer();

                            //サワイプ始点を取る
                            InputManager.Swipe.start();
                        }

                        // Clearing isTouching and breaking gives a carousel touch priority over a
                        // room tap, even when the room collider came earlier in the hits array.
                        isTouching = false;

                        break;
                    }
                }
            }
        }
    }

    //欲しい家具に置いたかどうかのチェック
    private bool spFurniture(Int32 idx, DecorationObjectData.DecoBase.BaseType dbt, FurnitureObjectData foData)
    {
        // Returns true for any of the five special categories, whether or not the tapped piece is
        // the one bound to the icon. Returns false for ordinary furniture, for category 0 or
        // below, and when there is no furniture. A null foData leaves dData null, so the next
        // check fails and the result is false.
        DecorationData dData = null;

        if (null != foData)
        {
            dData = DecorationDataList.Instance.getDecorationData(foData.FurnitureID);
        }

        // Rollセットになっている家具はSPファーニチャーの処理を呼ばないよう注意
        if (dData != null && foData != null && 0 < dData.category)
        {
            bool rtnVal = true;

            // Each special category is compared with a fixed windowIconList_ slot: Door 0,
            // BookShelf 1, TV 3, PC 7, Kids 8. On a match, the tap acts as if that home button
            // were pressed, with -1 for the other receiveButtonMessage arguments.
            switch ((DecorationData.eCategory)dData.category)
            {
                case DecorationData.eCategory.Door:
                    if (foData.Equals(windowIconList_[0].getFurnitureObjectData()))
                        receiveButtonMessage(-1, (int)eButtonIdHome.COMMUNITY, -1);
                    break;
                case DecorationData.eCategory.BookShelf:
                    if (foData.Equals(windowIconList_[1].getFurnitureObjectData()))
                        receiveButtonMessage(-1, (int)eButtonIdHome.BOOK, -1);
                    break;
                case DecorationData.eCategory.PC:
                    if (foData.Equals(windowIconList_[7].getFurnitureObjectData()))
                        receiveButtonMessage(-1, (int)eButtonIdHome.ETC, -1);
                    break;
                case DecorationData.eCategory.TV:
                    if (foData.Equals(windowIconList_[3].getFurnitureObjectData()))
                        receiveButtonMessage(-1, (int)eButtonIdHome.TV, -1);
                    break;
                case DecorationData.eCategory.Kids:
                    if (foData.Equals(windowIconList_[8].getFurnitureObjectData()))
                        receiveButtonMessage(-1, (int)eButtonIdHome.KIDS_BOOK, -1);
                    break;

                default:
                    // 通常ファーニチャー処理
                    rtnVal = false;
                    // Any other positive category sends a main character walking to the furniture.
                    // idx is the tapped floor panel, used to choose which side to approach from.
                    ForceMoveMainCharacter_Furniture(foData, dData, idx);
                    break;
            }

            return rtnVal;
        }

        return false;
    }
    /// <summary>
    /// メインキャラクターを家具まで移動させる
    /// </summary>
    private void ForceMoveMainCharacter_Furniture(FurnitureObjectData scrFurnitureObject, DecorationData scrDecoration, int iSpecifyIndex = -1)
    {

        // Furniture without a main-character action is ignored with no sound, unlike the failure
        // cases below, which play the cancel sound.
        if (!scrDecoration.IsExistMainCharaAction())
        {
            return;
        }

        int iStartIndex;
        // The character starts from the furniture vertex nearest the tapped panel only when all
        // three hold: the furniture is on the floor, the tapped index is a valid floor index, and
        // it is not placed on another object. This lets the character approach from the side the
        // player touched. Otherwise it starts from the furniture's own floor index, found from its
        // parts index.
        if (scrFurnitureObject.Type == DecorationObjectData.DecoBase.BaseType.Floor
         && decoBase_.checkIndex(DecorationObjectData.DecoBase.BaseType.Floor, iSpecifyIndex)
         && !scrFurnitureObject.isOnObject)
        {
            iStartIndex = scrFurnitureObject.GetNearestVertexIndex(iSpecifyIndex, decoBase_.roomSizeZ);
        }
        else
        {

            // 家具の位置を取得する
            int iPartsIndex = scrFurnitureObject.GetDecoPartsIndex(decoBase_.roomSizeZ);

            // 家具に対応した足場インデックスに変換する
            iStartIndex = decoBase_.ConvertToFloorIndex(iPartsIndex, scrFurnitureObject.Type);
        }

        // 移動の目標地点を決めるため、周囲の空き足場を求める
        int iTargetIndex = decoBase_.FindAroundEmptyFloorIndex(iStartIndex, scrFurnitureObject.Type);

        // メインキャラクターと目標地点の足場に他のキャラクターがいないか確認する
        if (decoBase_.IsAnyoneAction_Furniture(scrFurnitureObject, iTargetIndex, GameCommon.eCharaCategory.Main, 0)
         || decoBase_.IsAnyoneAction_Furniture(scrFurnitureObject, iTargetIndex, GameCommon.eCharaCategory.Main, 1))
        {
            // If main character slot 0 or 1 is already busy with this furniture or target spot,
            // the order is refused with the cancel sound.
            PlaySE_ForceMove(false);
            return;
        }

        // A negative target means FindAroundEmptyFloorIndex found no free floor around the
        // furniture.
        if (iTargetIndex >= 0)
        {
            // The furniture's UniqueID travels on to SetWalkToIndex along with the target floor
            // index.
            ForceMoveMainCharacter(iTargetIndex, scrDecoration, scrFurnitureObject.UniqueID);
        }
        else
        {
            PlaySE_ForceMove(false);
        }
    }



    /// <summary>
    /// メインキャラクターを指定した足場まで移動させる
    /// </summary>
    private void ForceMoveMainCharacter(int iIndex, DecorationData scrDecoData = null, int iTargetUniqueId = -1)
    {
        // Hands out walk orders in turn, starting at nextAnimeMainChara_. The first character that
        // accepts gets the order, and the pointer moves to the one after it. Example: with
        // MAIN_CHARA_NUM 2 and next 1, it tries 1 then 0. If 1 accepts, next becomes 0. If nobody
        // accepts, or mainCharaAnim_ is null, the cancel sound plays.
        if (null != mainCharaAnim_)
        {
            for (int i = 0; i < DefineCommon.MAIN_CHARA_NUM; ++i)
            {
                // 次に動かすキャラクターのインデックスを算出
                int iCurIndex = (i + nextAnimeMainChara_) % DefineCommon.MAIN_CHARA_NUM;

                if (mainCharaAnim_[iCurIndex].SetWalkToIndex(iIndex, iTargetUniqueId))
                {
                    // 次回動かすキャラクターのインデックスを設定
                    nextAnimeMainChara_ = (iCurIndex + 1) % DefineCommon.MAIN_CHARA_NUM;

                    // 命令成功時の演出
                    PlaySE_ForceMove(true);
                    return;
                }
            }
        }

        // 命令失敗時の演出
        PlaySE_ForceMove(false);
    }

    private void PlaySE_ForceMove(bool bSuccess)
    {
        // Success plays the tap sound and failure plays the button-cancel sound. This is the only
        // feedback for a walk order.
        SoundManager.eSe se = bSuccess ? SoundManager.eSe.TAP_SE : SoundManager.eSe.BUTTON_CANCEL;
        SystemRoot.SoundManagerScript.SePlay(se);
    }

    /// <summary>
    /// Returns true when no swipe is being tracked, or when a swipe just resolved to left or right
    /// and moved the banner. Returns false while the swipe is still in progress, or when it ended
    /// with no direction. The direction is mirrored: a Right swipe calls bannerObject_.left().
    /// </summary>
    bool homeSwipeCheck()
    {
        if (!InputManager.Swipe.IsChecking)
        {
            return true;
        }

        if (InputManager.Swipe.update())
        {
            switch (InputManager.Swipe.State)
            {
                case InputManager.CSwipe.eState.Right:
                    bannerObject_.left();
                    return true;
                case InputManager.CSwipe.eState.Left:
                    bannerObject_.right();
                    return true;
            }
        }

        return false;
    }

    bool forceFurniture()
    {
        // Acts only when FORCE_MOVE_FURNITURE_REQUEST is set. It turns off the home icons and
        // enters the Furniture phase at sub-phase 0. It does not clear the flag; true tells the
        // caller the phase has changed.
        if (Common.Flag.Get((int)Common.FlagKind.FORCE_MOVE_FURNITURE_REQUEST) == false)
        {
            return false;
        }

        setEnableHomeWindowIcon(false);

        phase_     = ePhase.Furniture;
        subPhase_  = 0;

        return true;
    }

    void friendDialogInit()
    {
        // The request dialogs are put off while a tutorial runs, while any BUDDY, POPULARITY or
        // CLAP flag is set, or while a login-bonus check is pending. The request flags are left as
        // they are, so a later call can still show them.
        if ( TutorialManager.IsExecAny() )
        {
            return;
        }
        if (Common.Flag.Get((int)Common.FlagKind.BUDDY))
        {
            return;
        }
        if (Common.Flag.Get((int)Common.FlagKind.POPULARITY))
        {
            return;
        }
        if (Common.Flag.Get((int)Common.FlagKind.CLAP))
        {
            return;
        }
        if (UserInfo.LoginBonus.IsCheck)
        {
            return;
        }

        // Any one of the three request flags starts the dialog chain at Init and switches the main
        // loop to FriendDialogWait.
        if (Common.Flag.Get((int)Common.FlagKind.BUDDY_REQUEST) ||
            Common.Flag.Get((int)Common.FlagKind.POPULARITY_REQUEST) ||
            Common.Flag.Get((int)Common.FlagKind.CLAP_REQUEST))
        {
            friendDialogPhase_ = eFriendDialogPhase.Init;
            subPhase_ = (int)eMainPhase.FriendDialogWait;
        }

        return;
    }

    bool friendDialogProc()
    {
        // Shows up to three dialogs in turn: buddy request, popularity request, then clap request.
        // Each later step first waits through friendDialogLoop for the previous dialog to be
        // answered. Each dialog appears only if its flag is set, and the flag is cleared so it
        // shows once. Example: with only CLAP_REQUEST set, Init and Applause show nothing,
        // Approval opens the two-choice dialog, and Request waits for the answer before End.
        // Returns true only at End.
        bool rtnVal = false;
        switch (friendDialogPhase_)
        {
        // 応援要請
        case eFriendDialogPhase.Init:
            if (Common.Flag.Get((int)Common.FlagKind.BUDDY_REQUEST))
            {
                // The buddy request dialog is close-only, so its only result is CLOSE.
                this.CreateCommonDialog(Message.Instance.getMessage("decoration", 159), null);
                GameCommon.ResizeDialog(this.Dialog_, GameCommon.eDialogSizeType.Default);
                Common.Flag.Remove((int)Common.FlagKind.BUDDY_REQUEST);
            }
            friendDialogPhase_ = eFriendDialogPhase.Applause;
            break;
        // 人気者要請
        case eFriendDialogPhase.Applause:
            if (friendDialogLoop())
            {
                break ;
            }
            if (Common.Flag.Get((int)Common.FlagKind.POPULARITY_REQUEST))
            {
                this.CreateCommonDialog(Message.Instance.getMessage("decoration", 160), null);
                GameCommon.ResizeDialog(this.Dialog_, GameCommon.eDialogSizeType.Default);
                Common.Flag.Remove((int)Common.FlagKind.POPULARITY_REQUEST);
            }
            friendDialogPhase_ = eFriendDialogPhase.Approval;
            break;
            // 拍手要請
        case eFriendDialogPhase.Approval:
            if (friendDialogLoop())
            {
                break ;
            }
            if (Common.Flag.Get((int)Common.FlagKind.CLAP_REQUEST))
            {
                // Unlike the first two, the clap request dialog offers two choices. OK leads
                // friendDialogLoop to change to the Friend scene.
                this.CreateCommonDialog(Message.Instance.getMessage("common", 38), Message.Instance.getMessage("common", 4),
                                        Message.Instance.getMessage("decoration", 161));

                Common.Flag.Remove((int)Common.FlagKind.CLAP_REQUEST);
            }
            friendDialogPhase_ = eFriendDialogPhase.Request;
            break;
        // 友達申請
        case eFriendDialogPhase.Request:
            if (friendDialogLoop())
            {
                break ;
            }
            friendDialogPhase_ = eFriendDialogPhase.End;
            break;
        case eFriendDialogPhase.End:
            // 終了
            rtnVal = true;
            break;
        }

        return rtnVal;
    }

    bool friendDialogLoop()
    {
        // Returns true while the dialog is still unanswered. Any result other than OK, NO or CLOSE
        // counts as still open. Once it is answered, the dialog is destroyed, Dialog_ is cleared,
        // and false is returned so the caller moves on. With no dialog it returns false at once.
        if( this.Dialog_ == null )
        {
            return false;
        }
        bool isOK = false;
        switch( this.Dialog_.Result )
        {
        case CommonDialog.eResult.OK:
            isOK = true;
            break;
        case CommonDialog.eResult.NO:
        case CommonDialog.eResult.CLOSE:
            break;
        default:
            return true;
        }
        this.Dialog_.Destroy();
        this.Dialog_ = null;

        if (isOK)
        {
            // Only OK goes on to the Friend scene. NO and CLOSE just dismiss the dialog.
            sceneChange(define.eScenes.Friend);
        }

        return false;
    }


    /// <summary>共通ダイアログ (閉じるのみ). Only one common dialog is kept at a time.</summary>
    void CreateCommonDialog(string mes, GameObject parent = null)
    {
        // Destroys any dialog already open, so Dialog_ always refers to the only one. The parent
        // defaults to the scene root, and the dialog is created on the parent's layer so the same
        // camera renders it.
        if (this.Dialog_ != null) this.Dialog_.Destroy();
        if (parent == null) parent = getGameObject();
        this.Dialog_ = GameCommon.CreateCommonDialogClose(string.Empty, mes, parent, true, parent.layer);
    }

    /// <summary>共通ダイアログ (param1 / param2 の二択)</summary>
    void CreateCommonDialog(string param1, string param2, string mes)
    {
        // The two-choice variant always parents to the scene root. param1 and param2 are passed
        // after the message as the two choices.
        if (this.Dialog_ != null) this.Dialog_.Destroy();
        this.Dialog_ = GameCommon.CreateCommonDialog(string.Empty, mes, param1, param2, getGameObject(), true, getGameObject().layer);
    }

    //ログインボーナスミッション
    void dailyMissionInitialize()
    {
        // Runs only while a login-bonus check is pending. It replaces any existing panel with a
        // fresh child loaded from "Prefabs/option" and opens its DAILY view.
        if (!UserInfo.LoginBonus.IsCheck) { return; }

        if (null != missionPanel_)
        {
            missionPanel_.RemoveManage();
            missionPanel_ = null;
        }

        missionPanel_        = new ObjectMissionPanel();
        missionPanel_.UnloadEnable = true;

        missionPanel_.setupObject(define.eManages.DECO_MISSION_PANEL, NGUITools.AddChild(this.getGameObject(),
                                 (GameObject)Resources.Load("Prefabs/option") as GameObject));

        missionPanel_.SetActive(ObjectMissionPanel.eType.DAILY, true);

        // Clearing IsCheck makes the panel open once per login bonus. It also unblocks
        // friendDialogInit, which holds back while IsCheck is set.
        UserInfo.LoginBonus.IsCheck = false;
    }

    bool dailyMissionLoop()
    {
        // Returns true while the panel is open. Returns false when there is none, or once it ends,
        // after releasing it.
        if (null == missionPanel_) { return false; }
        if (!missionPanel_.isEnd()) { return true; }

        missionPanel_.RemoveManage();
        missionPanel_ = null;

        return false;
    }

    void movieProc()
    {
        // Runs the movie flow: choose a movie, download it, log the view to the server, grow the
        // TV circle effect, then fade white into the Movie scene. The home scene stays hidden
        // until the Movie scene is left. Then it either returns to Main or, if MovieWebURL is set,
        // fades in and offers a web page.
        switch ((eMoviePhase)subPhase_)
        {
            case eMoviePhase.MovieSelectInit: MovieSelectInit(); break;       //ムービー一覧を表示
            case eMoviePhase.MovieSelectWait: MovieSelectWait(); break;
            case eMoviePhase.MovieDLInit: MovieDLInitialize(); break;  //ムービーのDL中
            case eMoviePhase.MovieDLWait: MovieDLProc(); break;
            case eMoviePhase.NetMovieLogInit:
                // The log request is sent only once. NetMovieLogWait then polls until the network
                // call finishes.
                SystemRoot.Network_Ctrl_.UserLogMovie(GameCommon.MovieFileName());
                subPhase_ = (int)eMoviePhase.NetMovieLogWait; break;
            case eMoviePhase.NetMovieLogWait:
                if (!SystemRoot.Network_Ctrl_.NetworkConnect_END())
                {
                    break;
                }
                subPhase_ = (int)eMoviePhase.TvCircleEffectInit; break;
            case eMoviePhase.TvCircleEffectInit:
                playSE(SoundManager.eSe.MAGIC_SE);
                subPhase_ = (int)eMoviePhase.TvCircleEffectWait;
                setEnableHomeWindowIcon(false);

                getChildObject(GameObjectPath.DETAIL_MARKS).SetActive(false);

                // テレビエフェクト表示
                playTvCircleEffect();
                break;
            case eMoviePhase.TvCircleEffectWait:
                // Waits until the effect's scale tween passes 1.5 on x before starting the fade.
                if (tvCircleEffect_.gameObject.transform.localScale.x < 1.5f)
                {
                    break;
                }
                subPhase_ = (int)eMoviePhase.TvCircleEffectFadeInit;
                break;
            case eMoviePhase.TvCircleEffectFadeInit:
                // The white fade into the Movie scene begins here. The next step waits for the
                // fade to finish before hiding anything.
                sceneChange(define.eScenes.Movie, true, FadeScreen.eType.WHITE);
                subPhase_ = (int)eMoviePhase.TvCircleEffectFadeWait;
                break;
            case eMoviePhase.TvCircleEffectFadeWait:
                if (SystemRoot.FadeScript.isFade)
                {
                    break;
                }

                // Once the fade has finished, the touch camera and the scene root are turned off
                // so only the Movie scene draws. buttonId_ is cleared so no home button press
                // carries over.
                getChildObject(GameObjectPath.TOUCH_CAMERA).GetComponent<Camera>().enabled = false;
                getGameObject().SetActive(false);
                tvCircleEffect_.setEnable(false);

                subPhase_ = (int)eMoviePhase.Init;
                buttonId_ = SceneDecoration.eButtonIdHome.None;
                break;
            case eMoviePhase.Init:
                // The effect is destroyed only after the scene manager's fade has finished.
                if (SystemRoot.SceneManagerScript.isFade())
                {
                    break;
                }

                tvCircleEffect_.Destroy();
                tvCircleEffect_ = null;

                subPhase_ = (int)eMoviePhase.Loop;
                break;
            case eMoviePhase.Loop:
                // Stays in Loop while the current scene is still Movie. On the first frame it is
                // not, the cockpit, touch camera and scene root come back on.
                define.eScenes sceneID_ = (define.eScenes)sendMessage(SceneManager.eSendMessage.GetCurrent);
                if ((define.eScenes.Movie) == sceneID_)
                {
                    break;
                }
                SystemRoot.SceneManagerScript.CockpitManager.setActive(true);

                getChildObject(GameObjectPath.TOUCH_CAMERA).GetComponent<Camera>().enabled = true;
                getGameObject().SetActive(true);

                // With no web URL, the flow goes straight back to Main Init. Otherwise it fades in
                // from black, then asks through a dialog whether to open the page.
                if (string.IsNullOrEmpty(GameCommon.MovieWebURL()))
                {
                    phase_ = ePhase.Main;
                    subPhase_ = (int)eMainPhase.Init;
                }
                else
                {
                    SystemRoot.SceneManagerScript.FadeIn(FadeScreen.eType.BLACK);
                    subPhase_ = (int)eMoviePhase.FadeInWait;
                }
                break;
            case eMoviePhase.FadeInWait:
                if (SystemRoot.SceneManagerScript.isFade())
                {
                    break;
                }

                subPhase_ = (int)eMoviePhase.DialogInit;
                break;
            case eMoviePhase.DialogInit:
                movieDialogInit();
                subPhase_ = (int)eMoviePhase.DialogWait;
                break;
            case eMoviePhase.DialogWait:
                movieDialogProc();
                break;
            case eMoviePhase.WebViewWait:
                // When the web view ends, the shop is allowed again, the camera and home are
                // reset, and the flow returns to Main. Only then is the wrapper killed and
                // dropped.
                if (webviewWrapper_.IsEnd())
                {
                    Common.enableShopOpen = true;
                    cameraPositionInit();
                    homeInitialize();

                    phase_ = SceneDecoration.ePhase.Main;
                    subPhase_ = (int)eMainPhase.Init;

                    webviewWrapper_.Kill(true);
                    webviewWrapper_ = null;
                }
                break;
            // A download error first opens a message dialog. Closing it sends the player home.
            case eMoviePhase.DLDialogErrorInit: movieDLDialogInit(); subPhase_ = (int)eMoviePhase.DLDialogErrorWait; break;
            case eMoviePhase.DLDialogErrorWait: movieDLDialogProc(); break;          
        }
    }

    //ムービーが１つ以上あったらムービー一覧を表示する
    void MovieSelectInit()
    {
        // With more than one movie, the selection list opens and movieId_ resets to 0. With
        // exactly one movie that has a positive id, the list is skipped and its download starts. A
        // null list, an empty list or an id of 0 or below returns home.
        GameCommon.MovieInfo[] info = GameCommon.MovieFileInfo;

        if (info != null)
        {
            //ムービーが複数あったら、ムービー一覧を表示
            if (info.Length > 1)
            {
                movieId_ = 0;
                NGUITools.AddChild(getGameObject(), Common.resourceLoad("Prefabs/Movie"));
                subPhase_ = (int)eMoviePhase.MovieSelectWait;
                return;
            }
            else if (info.Length == 1)
            {
                //ムービーが１個の場合はムービー一覧を表示せずにそのままムービー再生へ
                if (info[0] != null && info[0].id > 0)
                {
                    GameCommon.MovieID = info[0].id;
                    subPhase_ = (int)eMoviePhase.MovieDLInit;
                    // bCheckBadge is set whenever a movie is picked for download, both here and in
                    // MovieSelectWait.
                    bCheckBadge = true;
                    return;
                }
            }
        }

        //ムービーがない場合はホームに戻る
        cameraPositionInit();
        homeInitialize();

        phase_ = SceneDecoration.ePhase.Main;
        subPhase_ = (int)eMainPhase.Init;
    }

    void MovieSelectWait()
    {
        // If the selection list no longer exists, the first movie is used when its id is positive.
        // Otherwise the flow returns home.
        if (null == MovieSelect.GetInst())
        {
            GameCommon.MovieInfo[] info = GameCommon.MovieFileInfo;
            if (info[0].id > 0)
            {
                GameCommon.MovieID = info[0].id;
                subPhase_ = (int)eMoviePhase.MovieDLInit;
                bCheckBadge = true;
                return;
            }

            //ムービーがない場合はホームに戻る
            cameraPositionInit();
            homeInitialize();

            phase_ = SceneDecoration.ePhase.Main;
            subPhase_ = (int)eMainPhase.Init;
            return;
        }

        // When the list ends, Close or any unknown button returns home. View downloads the chosen
        // id only if GetMovieInfo finds it, and otherwise also returns home.
        if (MovieSelect.GetInst().IsEnd())
        {
            switch (MovieSelect.GetInst().GetButtonKind())
            {
                //閉じるが押されたらシーンを元に戻す
                case MovieSelect.eButtonKind.Close:
                default:
                    cameraPositionInit();
                    homeInitialize();

                    phase_ = SceneDecoration.ePhase.Main;
                    subPhase_ = (int)eMainPhase.Init;

                    break;

                //ムービー再生が押されたら、
                case MovieSelect.eButtonKind.View:
                    movieId_ = MovieSelect.GetInst().GetMovieID();
                    GameCommon.MovieInfo info = GameCommon.GetMovieInfo(movieId_);
                    if (info != null)
                    {
                        GameCommon.MovieID = movieId_;
                        subPhase_ = (int)eMoviePhase.MovieDLInit;
                        bCheckBadge = true;
                        break;
                    }

                    //ムービーがない場合はホームに戻る
                    cameraPositionInit();
                    homeInitialize();

                    phase_ = SceneDecoration.ePhase.Main;
                    subPhase_ = (int)eMainPhase.Init;
                    break;
            }

            // The list is killed only after its button kind and movie ID have been read from it.
            MovieSelect.GetInst().Kill();
        }
    }

    /// <summary>
    /// Places the circle effect over the TV icon. The icon's world position is projected to the
    /// screen through the touch camera, then turned back into world space through the main camera.
    /// The effect is a child of the main camera, so it lines up with the icon as drawn by the touch
    /// camera.
    /// </summary>
    void playTvCircleEffect()
    {
        //ネタテレビエフェクト表示
        Camera mainCam    = getChildObject(GameObjectPath.MAIN_CAMERA).GetComponent<Camera>();
        Camera controlCam = getChildObject(GameObjectPath.TOUCH_CAMERA).GetComponent<Camera>();

        int index = (int)HomeWindowIcon.eWindowIcon.TV;
        GameObject obj = Resources.Load("Prefabs/decoration/tv_dir_ef_circle_root") as GameObject;
        tvCircleEffect_ = new CircleEffectAnim(NGUITools.AddChild(getChildObject(GameObjectPath.MAIN_CAMERA), obj));
        tvCircleEffect_.setEnable(true);
        tvCircleEffect_.gameObject.transform.position = mainCam.ScreenToWorldPoint(controlCam.WorldToScreenPoint(windowIconList_[index].getCollisionObject().position));
        // Replaying the TweenScale starts the growth that TvCircleEffectWait watches for scale
        // 1.5.
        tvCircleEffect_.PlayAnimationBegin();
        tweenReplay(tvCircleEffect_.gameObject.GetComponent<TweenScale>());
    }

    //movie系---------------------------------------------
    //ムービーデータのダウンロード初期化
    void MovieDLInitialize()
    {
        // Starts the download and reads the result at once. OK means the movie is already
        // available, so it goes straight to logging. NONE means the download is in progress, so
        // the tips bar and cancel button appear. ERROR goes to Loop, which returns home because
        // the scene is not Movie.
        MovieDownloadManager.Instance.Start();
        MovieDownloadManager.eResult result = MovieDownloadManager.Instance.Result;

        movieDLWait_ = 0f;
        movieDLcancel_ = false;
        // The cancel button is found once by its hierarchy path and cached. The click handler is
        // added only on that first lookup, so later downloads do not add it twice.
        if(!movieDLCancelBut_)
        {
            string butName = "SystemRoot/Camera/Tips/asset_load_cancel/asset_load_cancel_btn/asset_load_cancel_btn_tex";
            movieDLCancelBut_ = GameObject.Find(butName).GetComponent<UIButton>();

            if(movieDLCancelBut_)EventDelegate.Add(movieDLCancelBut_.onClick, delegate(){movieCancelBut();});
        }

        switch (result)
        {
            case MovieDownloadManager.eResult.OK:
                subPhase_ = (int)eMoviePhase.NetMovieLogInit;
                break;
            case MovieDownloadManager.eResult.NONE:
                subPhase_ = (int)eMoviePhase.MovieDLWait;
                SystemRoot.TipsScript.StartTips(true, barLength);
                movieButEnable(true);
                break;
            case MovieDownloadManager.eResult.ERROR:
                subPhase_ = (int)eMoviePhase.Loop;
                break;
        }
    }

    //ムービーデータのダウンロード中
    void MovieDLProc()
    {
        // The result is read before Stop is called, so a cancel shows up as STOP on a later frame.
        MovieDownloadManager.eResult result = MovieDownloadManager.Instance.Result;

        if (movieDLcancel_)
        {
            MovieDownloadManager.Instance.Stop();
            movieButEnable(false);
        }

        // Progress from 0 to 1 is scaled to barLength. Example: barLength 100 and progress 0.42
        // give a count of 42. Once the bar is full, movieDLWait_ adds up the seconds it has stayed
        // full.
        SystemRoot.TipsScript.LoadCnt = (int)(MovieDownloadManager.Instance.Progress * barLength);
        if (SystemRoot.TipsScript.LoadCnt >= barLength)
        {
            movieDLWait_ += Time.deltaTime;
        }

        switch (result)
        {
            case MovieDownloadManager.eResult.OK:
                // On OK, the flow waits until the bar is full or the tips report load end. It then
                // waits until the bar has stayed full for movieDLWaitTime before logging, so the
                // full bar stays visible for that long.
                if (SystemRoot.TipsScript.LoadCnt < barLength && !SystemRoot.TipsScript.IsLoadEnd())
                {
                    break;
                }
                if (movieDLWait_ < movieDLWaitTime)
                {
                    break;
                }
                SystemRoot.TipsScript.StopTips();
                movieButEnable(false);
                subPhase_ = (int)eMoviePhase.NetMovieLogInit;
                break;
            // A user cancel (STOP) or a general ERROR goes to Loop. DL_ERROR and FILE_ERROR show
            // an error dialog first.
            case MovieDownloadManager.eResult.STOP:
            case MovieDownloadManager.eResult.ERROR:
                SystemRoot.TipsScript.StopTips();
                movieButEnable(false);
                subPhase_ = (int)eMoviePhase.Loop;
                break;
            case MovieDownloadManager.eResult.DL_ERROR:
            case MovieDownloadManager.eResult.FILE_ERROR:
                SystemRoot.TipsScript.StopTips();
                movieButEnable(false);
                subPhase_ = (int)eMoviePhase.DLDialogErrorInit;
                break;
        }
    }

    //ロード停止等ボタン有効
    void movieButEnable(bool enable)
    {
        // The cancel button's grandparent holds the whole cancel UI, so it is shown or hidden as
        // one. Nothing happens if the button was never found.
        if (movieDLCancelBut_)
        {
            movieDLCancelBut_.transform.parent.parent.gameObject.SetActive(enable);
        }
    }

    //ムービーのDL停止ボタン
    void movieCancelBut()
    {
        // This only sets a flag. MovieDLProc stops the download on its next frame.
        movieDLcancel_ = true;
    }

    void movieDialogInit()
    {
        // Asks the two-choice question about opening the movie's web page. TWO_SELECT makes
        // movieDialogProc receive OK or NO.
        CreateCommonDialog(Message.Instance.getMessage("common", 2), Message.Instance.getMessage("common", 3), Message.Instance.getMessage("decoration", 182));
        this.Dialog_.Type = CommonDialog.eType.TWO_SELECT;
    }

    void movieDialogProc()
    {
        // NON means no answer yet, so nothing happens. OK opens the web view and turns off the
        // shop and the help button. NO returns home. Any answered result destroys the dialog.
        switch (Dialog_.Result)
        {
            case CommonDialog.eResult.OK:
                GameObject obj = NGUITools.AddChild(getGameObject(), (GameObject)Resources.Load("Prefabs/webviewObject") as GameObject);
                webviewWrapper_ = obj.GetComponent<WebviewWrapper>();
                webviewWrapper_.SetInit(string.Empty, GameCommon.MovieWebURL(), true);
                Common.enableShopOpen = false;

                HalpButton_Question.SetEnable(false);

                subPhase_ = (int)eMoviePhase.WebViewWait;
                break;

            case CommonDialog.eResult.NO:
                cameraPositionInit();
                homeInitialize();

                phase_ = SceneDecoration.ePhase.Main;
                subPhase_ = (int)eMainPhase.Init;
                break;
        }

        if (Dialog_.Result != CommonDialog.eResult.NON)
        {
            Dialog_.Destroy();
            Dialog_ = null;
        }
    }

    void movieDLDialogInit()
    {
        // The message is picked from the error kind. Any other result leaves it as an empty
        // string.
        MovieDownloadManager.eResult result = MovieDownloadManager.Instance.Result;
        System.String mes = System.String.Empty;
        switch (result)
        {
            case MovieDownloadManager.eResult.DL_ERROR:
                mes = Message.Instance.getMessage("decoration", 187);
                break;
            case MovieDownloadManager.eResult.FILE_ERROR:
                mes = Message.Instance.getMessage("decoration", 188);
                break;
        }

        CreateCommonDialog( mes, null );       
    }

    void movieDLDialogProc()
    {
        // Any answer closes the dialog, allows the shop again and returns home to Main Init.
        if (Dialog_.Result != CommonDialog.eResult.NON)
        {
            Dialog_.Destroy();
            Dialog_ = null;

			Common.enableShopOpen = true;

			cameraPositionInit();
            homeInitialize();

            phase_ = SceneDecoration.ePhase.Main;
            subPhase_ = (int)eMainPhase.Init;
        }
    }

    //------------------

    void pickelProc()
    {
        // Leaves home for the PickelManage scene in Combine mode. Once the fade-out ends it hides
        // the home objects and cameras, then waits until that scene is left. Back home it reloads
        // decoration assets if needed, refreshes the info count and home status from the server,
        // and returns to Main.
        switch ((ePickelPhase)subPhase_)
        {
            case ePickelPhase.Init:
                // The managed object is released before the scene change, so it does not carry
                // into the Pickel scene.
                if (null != mngObj_)
                {
                    mngObj_.RemoveManage();
                    mngObj_ = null;
                }

                ScenePickelManage.InitMode = ScenePickelManage.eMode.Combine;
                sceneChange(define.eScenes.PickelManage, true);

                getChildObject(GameObjectPath.DETAIL_MARKS).SetActive(false);
                
                subPhase_ = (int)ePickelPhase.SceneChangeWait;
                break;

            case ePickelPhase.SceneChangeWait:
                if (SystemRoot.SceneManagerScript.isFade())
                {
                    break;
                }
                // Home objects are hidden only after the fade covers the screen, so the player
                // never sees them vanish.
                SetCharaRootActive(false);

                getChildObject(GameObjectPath.FURNITURE_BASE    ).SetActive(false);
                getChildObject(GameObjectPath.BUTTON_ROOT       ).SetActive(false);
                getChildObject(GameObjectPath.TOUCH_KYARUSEL_BASE).SetActive(false);

                getChildObject(GameObjectPath.UI_ROOT_UNDER   ).SetActive(false);
                getChildObject(GameObjectPath.UI_ALL_CONTENTS ).SetActive(false);

                getChildObject(GameObjectPath.MAIN_CAMERA ).GetComponent<Camera>().enabled = false;
                getChildObject(GameObjectPath.TOUCH_CAMERA).GetComponent<Camera>().enabled = false;

                setEnableHomeWindowIcon(false);
                buttonId_ = SceneDecoration.eButtonIdHome.None;
                subPhase_ = (int)ePickelPhase.Loop;
                break;

            case ePickelPhase.Loop:
                // Stays here while PickelManage is still the current scene.
                if ((int)sendMessage(SceneManager.eSendMessage.GetCurrent) == (int)define.eScenes.PickelManage)
                {
                    break;
                }
                subPhase_ = (int)ePickelPhase.AssetInit;
                break;

            case ePickelPhase.AssetInit:
                // When initDecorationAsset returns true, the flow waits for loading. When it
                // returns false, it goes straight to the network steps.
                if (initDecorationAsset())
                {
                    subPhase_ = (int)ePickelPhase.AssetWait;
                }
                else
                {
                    subPhase_ = (int)ePickelPhase.NetInfoInit;
                }
                break;

            case ePickelPhase.AssetWait:
                // Stays until checkAssetLoadError returns true and the tips screen has ended. Only
                // then is the morning home BGM restarted.
                if (!checkAssetLoadError())
                {
                    break;
                }

                if (!SystemRoot.TipsScript.IsEnd)
                {
                    break;
                }

                SystemRoot.SoundManagerScript.BgmPlay(SoundManager.eBgm.HOME_MORNING);
                subPhase_ = (int)ePickelPhase.NetInfoInit;
                break;

            case ePickelPhase.NetInfoInit:
                SystemRoot.Network_Ctrl_.InfoNewCount();
                subPhase_ = (int)ePickelPhase.NetInfoWait;
                break;

            case ePickelPhase.NetInfoWait:
                // Badge numbers are read only after the info-count request has finished.
                if (SystemRoot.Network_Ctrl_.NetworkConnect_END())
                {
                    GetHomeBadgeNum();
                    subPhase_ = (int)ePickelPhase.NetHomeStatusAllInit;
                }
                break;

            case ePickelPhase.NetHomeStatusAllInit:
                SystemRoot.Network_Ctrl_.HomeStatusAll();
                subPhase_ = (int)ePickelPhase.NetHomeStatusAllWait;
                break;

            case ePickelPhase.NetHomeStatusAllWait:
                // Once the home status request finishes, the flow resumes at Main Init.
                if (SystemRoot.Network_Ctrl_.NetworkConnect_END())
                {
                    phase_ = ePhase.Main;
                    subPhase_ = (int)eMainPhase.Init;
                }
                break;
            case ePickelPhase.End:
                break;
        }
    }

    void postProc()
    {
        // Changes to the Information scene. After the fade, it turns off the home cameras and
        // buttons and makes the UI panel transparent. It then waits in Loop until the player
        // leaves that scene.
        switch ((ePostPhase)subPhase_)
        {
            case ePostPhase.Init:
                postInitialize();
                subPhase_ = (int)ePostPhase.FadeWait;
                break;
            case ePostPhase.FadeWait:
                if (SystemRoot.SceneManagerScript.isFade())
                {
                    break;
                }
                getChildObject(GameObjectPath.TOUCH_CAMERA).GetComponent<Camera>().enabled = false;
                getChildObject(GameObjectPath.MAIN_CAMERA).GetComponent<Camera>().enabled = false;

                getChildObject(GameObjectPath.BUTTON_ROOT).SetActive(false);
                UIPanel panel = getChildObject(GameObjectPath.UI_ALL_CONTENTS).GetComponent<UIPanel>();
                if (panel)
                {
                    // Alpha 0 hides the UI contents without deactivating them. postLoopProc sets
                    // it back to 1.
                    panel.alpha = 0.0f;
                }

                subPhase_ = (int)ePostPhase.Loop;
                break;
            case ePostPhase.Loop:
                postLoopProc();
                break;
            case ePostPhase.End:
                break;
        }
    }

    void postInitialize()
    {
        if (mngObj_ != null)
        {
            mngObj_.RemoveManage();
            mngObj_ = null;
        }

        SetCharaRootActive(false);

        getChildObject(GameObjectPath.DETAIL_MARKS).SetActive(false);
        sceneChange(define.eScenes.Information, true);
    }

    void postLoopProc()
    {
        // Keeps waiting while the current scene is Information or Movie, which is reachable from
        // it, and while a fade is still running.
        define.eScenes sceneId = (define.eScenes)sendMessage(SceneManager.eSendMessage.GetCurrent);
        if (sceneId == define.eScenes.Information) { return; }
        if (sceneId == define.eScenes.Movie) { return; }

        if (SystemRoot.SceneManagerScript.isFade()) { return; }
        getChildObject(GameObjectPath.TOUCH_CAMERA).GetComponent<Camera>().enabled = true;
        getChildObject(GameObjectPath.MAIN_CAMERA).GetComponent<Camera>().enabled = true;

        getChildObject(GameObjectPath.BUTTON_ROOT).SetActive(true);
        UIPanel panel = getChildObject(GameObjectPath.UI_ALL_CONTENTS).GetComponent<UIPanel>();
        if (panel)
        {
            panel.alpha = 1.0f;
        }

        // The next phase depends on where the player went. Gacha and StageSelect start their
        // phases at 0. Decoration returns to Main Init unless CheckURL takes over. PickelManage
        // enters the Pickel phase at SceneChangeWait, skipping Init because the scene has already
        // changed. Any other scene leaves the phase as it is, so this runs again on the next
        // frame.
        switch (sceneId)
        {
            case define.eScenes.Gacha:
                phase_    = ePhase.Gacha;
                subPhase_ = 0;
                break;
            case define.eScenes.StageSelect:
                phase_    = ePhase.StageSelect;
                subPhase_ = 0;
                break;
            case define.eScenes.Decoration:
                if(!CheckURL())
                {
                    phase_ = ePhase.Main;
                    subPhase_ = (int)eMainPhase.Init;
                }
                break;
            case define.eScenes.PickelManage:
                phase_    = ePhase.Pickel;
                subPhase_ = (int)ePickelPhase.SceneChangeWait;
                break;
            default:
                break;
        }
    }

    #endregion
}
