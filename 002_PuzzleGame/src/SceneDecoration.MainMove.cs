/*
 * Drives the home scene's camera and the UI that follows it. Each frame, decorationMainMove
 * pinch-zooms or drag-pans the background camera and clamps it to the background, and zoomProc
 * does the same for the zoom buttons. Both then re-project the collision markers, window icons and
 * furniture cursor in a fixed order. Badge, banner and tool visibility are rebuilt from network
 * responses, gated by UserInfo.UnlockToolRank and a tutorial flag, and written into
 * windowIconList_, which is indexed by HomeWindowIcon.eWindowIcon. Button messages are filtered,
 * sounded and routed to sub-managers; phase changes switch multi-touch and the ticket cockpit
 * buttons; walking characters are depth-sorted by height on screen.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;

//----------------------------------------------------------------
// シーン      :   ホーム (= シティ)
// 用途        :   シーン進行の流れを明記されたクラスです
//----------------------------------------------------------------

/// <summary>
/// ホームシーン進行本体
/// </summary>
public partial class SceneDecoration : ManageObject
{
    /// <summary>
    /// ホームの移動関数
    /// </summary>
    private void decorationMainMove()
    {
        // CAMERA converts screen points to world space for the pinch math, while CAMERA_BG is the
        // camera whose orthographic size and position this method changes.
        Camera mainCamera = getChildObject((int)eObject.CAMERA).GetComponent<Camera>();
        Camera camera2D = getChildObject((int)eObject.CAMERA_BG).GetComponent<Camera>();

        // With no touch, both mode flags are cleared so the next gesture starts fresh, and the
        // camera keeps its position because nothing is written.
        if (InputManager.Phase() == InputManager.ePhase.NoTouch)
        {
            isMainMove_ = false;
            isMainScale_ = false;
            return;
        }

        // Once a second finger appears, scale mode stays on until every finger lifts, so dropping
        // to one finger mid-pinch returns early at the check below instead of jumping into a drag.
        if (Input.touchCount == 2)
        {
            isMainScale_ = true;
        }

        // 背景のカメラ
        Camera camera3D = getChildObject((int)eObject.DECORATION_CAMERA).GetComponent<Camera>();

        // In scale mode sPos keeps the current position and is only re-clamped below, because a
        // new size changes the allowed pan range.
        Vector3 sPos = camera2D.transform.localPosition;

        if (isMainScale_)
        {
            if (Input.touchCount < 2)
            {
                return;
            }

            // 最初の二点座標取得
            Touch t0 = Input.GetTouch(0);
            Touch t1 = Input.GetTouch(1);

            if (mainCamera != null)
            {
                // v0 and v1 are where the two fingers are now, and v2 and v3 are where they were
                // one frame earlier, found by subtracting each touch's deltaPosition.
                Vector3 v0, v1;
                Vector3 v2, v3;

                // 現在の座標
                v0 = mainCamera.ScreenToWorldPoint(t0.position);
                v1 = mainCamera.ScreenToWorldPoint(t1.position);

                // 1フレーム前の座標
                v2 = mainCamera.ScreenToWorldPoint(t0.position - t0.deltaPosition);
                v3 = mainCamera.ScreenToWorldPoint(t1.position - t1.deltaPosition);

                // 2点の距離の差
                float dis1 = Vector3.Distance(v0, v1);
                float dis2 = Vector3.Distance(v2, v3);

                float speedTmp = 3f;
                // Spreading the fingers makes dis1 larger than dis2, so amount is positive and the
                // size shrinks, which zooms in; for example 1.2 against 1.0 gives amount 0.6 and
                // turns size 2.0 into 1.4.
                float amount = (dis1 - dis2) * speedTmp;

                if (camera2D)
                {
                    // ズーム値取得
                    var zoom = camera2D.orthographicSize - amount;

                    // 最大値・最小値
                    Vector3 lang = getCameraLimitScale(camera2D);
                    // The upper bound is the smaller of the two ratios from getCameraLimitScale,
                    // so the view never grows past the background in either axis, and 0.5 is the
                    // closest zoom allowed.
                    zoom = Mathf.Clamp(zoom, 0.5f, Mathf.Min(lang.x, lang.y));

                    camera2D.orthographicSize = zoom;
                    // The decoration camera gets the same size so both layers stay aligned.
                    camera3D.orthographicSize = zoom;

                    // Above a size of 1.1 the window icons may show (if the home icon option is
                    // on), along with the reset button in the Main phase.
                    bool quarter = zoom > 1.1f;
                    bool isActive = (quarter) && (UserInfo.Option.IsHomeIcon);

                    // ズーム値判定
                    foreach (var icon in windowIconList_)
                    {
                        if (icon == null)
                        {
                            continue;
                        }
                        // Each icon's zoom visibility is still ANDed with its own unlock condition
                        // inside SetActive_HomeWindowIcon_Zoom.
                        SetActive_HomeWindowIcon_Zoom(icon.IconType, isActive);
                    }

                    getChildObject(ChildNumber.eChild.CAMERA_RESET).SetActive( quarter && phase_ == ePhase.Main );
                    // The contest button additionally needs a running contest event and a tool
                    // rank of at least 4.
                    getChildObject(ChildNumber.eChild.EVENT_CONTEST_Button).SetActive( quarter && EventListMng.IsEnableEventContest() && UserInfo.UnlockToolRank >= 4 );
                }
            }
        }
        else
        {
            // The offset is measured from beginPos and added to cameraMove_, so the position is
            // recomputed from the drag start each frame rather than accumulated; moving the finger
            // right makes dis.x negative and moves the camera left.
            var dis = (Vector3)(beginPos - InputManager.Position());
            
            // The reference width is the height scaled to 9:16, and the integer division happens
            // first; a 1920-pixel-high screen gives 120*9 = 1080, so a 270-pixel drag becomes 0.25
            // and then 160 units on x.
            float xx = Screen.height / 16 * 9;
            dis = new Vector3(dis.x / xx, dis.y / Screen.height);
            sPos = cameraMove_ + new Vector3(640*dis.x, 1136*dis.y);
        }
        
        // 親の原点（原点でなくてはいけない）
        var ov = getChildObject(ChildNumber.eChild.WINDOW_ORIGIN).transform.localPosition;  

        // 移動量制限
        Vector3 limitPos = getCameraLimitPos(camera2D);
        // The camera is clamped to a box centred on WINDOW_ORIGIN's local position, whose
        // half-size comes from getCameraLimitPos and shrinks as the orthographic size grows.
        sPos.x = Mathf.Clamp(sPos.x, -limitPos.x + ov.x, limitPos.x + ov.x);
        sPos.y = Mathf.Clamp(sPos.y, -limitPos.y + ov.y, limitPos.y + ov.y);
        
        camera2D.transform.localPosition = sPos;

        // These run after the camera moves, so every projection uses the new position and size.
        updateHomeCollision();
        updateWindowIcon();

        updateCursor();
    }
    
    /// <summary>
    /// 表示されるUI系の位置調整
    /// </summary>
    private void updateHomeCollision()
    {
        // Objects placed in the background camera's world are projected to the screen and back
        // through the main camera, so the overlays sit over what the background shows.
        Camera mainCamera = getChildObject((int)eObject.CAMERA).GetComponent<Camera>();
        Camera camera = getChildObject((int)eObject.CAMERA_BG).GetComponent<Camera>();

        // The collision root is scaled by the inverse of the zoom; size 2 gives 0.5 and size 0.5
        // gives 2, following how large things appear on screen.
        float mul = 1f/camera.orthographicSize;
        getChildObject(ChildNumber.eChild.COLLISION_SCALE).transform.localScale = new Vector3(mul, mul);
        // Each tool collision is moved onto its WORLD_ marker's screen position, so taps land on
        // the tool wherever panning and zoom put it.
        getChildObject(ChildNumber.eChild.COLLISION_TOOL_UP_LEFT).transform.position = mainCamera.ScreenToWorldPoint(camera.WorldToScreenPoint(getChildObject(ChildNumber.eChild.WORLD_TOOL_UP_LEFT).transform.position)); 
        getChildObject(ChildNumber.eChild.COLLISION_TOOL_DOWN_LEFT).transform.position = mainCamera.ScreenToWorldPoint(camera.WorldToScreenPoint(getChildObject(ChildNumber.eChild.WORLD_TOOL_DOWN_LEFT).transform.position)); 
        getChildObject(ChildNumber.eChild.COLLISION_TOOL_DOWN_RIGHT).transform.position = mainCamera.ScreenToWorldPoint(camera.WorldToScreenPoint(getChildObject(ChildNumber.eChild.WORLD_TOOL_DOWN_RIGHT).transform.position)); 
        getChildObject(ChildNumber.eChild.COLLISION_TOOL_UP_RIGHT).transform.position = mainCamera.ScreenToWorldPoint(camera.WorldToScreenPoint(getChildObject(ChildNumber.eChild.WORLD_TOOL_UP_RIGHT).transform.position)); 
        // The banner collision follows the banner object itself rather than a separate marker.
        getChildObject(ChildNumber.eChild.COLLISION_BANNER).transform.position = mainCamera.ScreenToWorldPoint(camera.WorldToScreenPoint(bannerObject_.bannerObject.transform.position));
        
    }
    
    /// <summary>
    /// マウスカーソルの設定
    /// </summary>
    private void updateCursor()
    {
        // A furnitureId of 0 means nothing is held, so the cursor is left untouched.
        if (selectInfo_.furnitureId == 0)
        {
            return;
        }
      
        Camera mainCamera = getChildObject((int)eObject.CAMERA).GetComponent<Camera>();
        Camera camera = getChildObject((int)eObject.CAMERA_BG).GetComponent<Camera>();

        var col = selectInfo_.gameObject.GetComponent<FurnitureObjectData>().getCollisionObject();
        
        // The cursor is centred on the held furniture's collision object, using the same
        // background-to-main projection as the collisions.
        getChildObject(ChildNumber.eChild.CURSOR).transform.position           = mainCamera.ScreenToWorldPoint(camera.WorldToScreenPoint(col.position));

        float sizeX = selectInfo_.gameObject.GetComponent<UIWidget>().localSize.x;
        float sizeY = selectInfo_.gameObject.GetComponent<UIWidget>().localSize.y;

        // The cursor scale is based on the longer side of the furniture widget.
        float longSize = sizeX;
        if(sizeY > longSize)
        {
            longSize = sizeY;    
        }

        float mothSize = 240.0f;
        // A 360x200 widget gives 360/240 = 1.5, and at size 1.25 this becomes 1.2; anything under
        // 0.9 is raised to 0.9 so small furniture keeps a usable cursor.
        float scale = (float)longSize / (float)mothSize;
        scale /= camera.orthographicSize;

        if(scale < 0.9f)
        {
            scale = 0.9f;
        }

        getChildObject(ChildNumber.eChild.CURSOR_BG).transform.localScale = Vector3.one * scale;

        // The rotate, OK, move and remove buttons sit above, right, below and left at
        // CURSOR_BTN_POS_OFFSET times the scale, so they spread out with the cursor frame.
        getChildObject(ChildNumber.eChild.CURSOR_ROT).transform.parent.localPosition       = new Vector3(0, CURSOR_BTN_POS_OFFSET) * scale;
        getChildObject(ChildNumber.eChild.CURSOR_OK).transform.parent.localPosition         = new Vector3(CURSOR_BTN_POS_OFFSET, 0) * scale;
        getChildObject(ChildNumber.eChild.CURSOR_MOVE).transform.parent.localPosition       = new Vector3(0, -CURSOR_BTN_POS_OFFSET) * scale;
        getChildObject(ChildNumber.eChild.CURSOR_REMOVE).transform.parent.localPosition     = new Vector3(-CURSOR_BTN_POS_OFFSET, 0) * scale;

        bool contest = EventListMng.IsEnableEventContest();
        // The contest point display and its base are shown only while a contest event is running.
        getChildObject(ChildNumber.eChild.EVENT_HOUSE_ADD_Base).SetActive(contest);
        getChildObject(ChildNumber.eChild.EVENT_HOUSE_ADD).SetActive(contest);

        if (contest)
        {
            int addPoint = 0;
            DecorationData decoData = DecorationDataList.Instance.getDecorationData(selectInfo_.furnitureId);
            if (decoData != null)
            {
                // Furniture without DecorationData shows +0.
                addPoint = decoData.GetContestScore();
            }

            SetAddPointUI_Cursor(addPoint);
        }
    }

    /// <summary>
    /// カメラの拡大限界地点
    /// </summary>
    /// <param name="cam">Cam.</param>
    private Vector3 getCameraLimitScale(Camera cam)
    {
        // activeHeight/pixelHeight*pixelWidth is the visible width in UI units at size 1; for a
        // 1080x1920 screen with activeHeight 1136 that is 639, so x is how many times the view
        // could widen before matching BG_WIDTH.
        UIRoot root = getGameObject().GetComponent<UIRoot>();

        return new Vector3(BG_WIDTH / (((float)root.activeHeight/(float)cam.pixelHeight) * cam.pixelWidth) , BG_HEIGHT / (float)root.activeHeight);
    }

    /// <summary>
    /// 移動限界の取得
    /// </summary>
    private Vector3 getCameraLimitPos(Camera cam)
    {
        // Each limit is half of what is left after subtracting the visible extent at the current
        // size; at size 1.5 the 639-unit width above covers 958.5, so the x limit is (BG_WIDTH -
        // 958.5)/2.
        UIRoot root = getGameObject().GetComponent<UIRoot>();

        return new Vector3((BG_WIDTH - ((((float)root.activeHeight/(float)cam.pixelHeight) * cam.pixelWidth)*cam.orthographicSize))/2, (BG_HEIGHT - root.activeHeight*cam.orthographicSize)/2);
    }

    /// <summary>
    /// ズーム時のUIや制限の調整
    /// </summary>
    private void zoomProc(bool plus)
    {
        // This is the button version of the pinch zoom: one step of ZOOM_OFFSET, where plus
        // shrinks the size and so zooms in.
        Camera camera2D = getChildObject((int)eObject.CAMERA_BG).GetComponent<Camera>();
        Camera camera3D = getChildObject((int)eObject.DECORATION_CAMERA).GetComponent<Camera>();

        // ズーム値取得
        var zoom = camera2D.orthographicSize;
        if(plus)
        {
            zoom -= ZOOM_OFFSET;
        }
        else
        {
            zoom += ZOOM_OFFSET;
        }

        // 最大値・最小値
        Vector3 lang = getCameraLimitScale(camera2D);
        // カメラを交互に処理するとスケールがずれるため同一化させる
        zoom = Mathf.Clamp(zoom, 0.5f, Mathf.Min(lang.x, lang.y));

        camera2D.orthographicSize = zoom;
        camera3D.orthographicSize = zoom;

        // The thresholds match decorationMainMove, so button and pinch zoom show the same UI at a
        // given size.
        bool quarter = zoom > 1.1f;
        bool isActive = (quarter) && (UserInfo.Option.IsHomeIcon);

        // ズーム値判定
        foreach (var icon in windowIconList_)
        {
            if (icon == null)
            {
                continue;
            }
            SetActive_HomeWindowIcon_Zoom(icon.IconType, isActive);
        }

        getChildObject(ChildNumber.eChild.CAMERA_RESET).SetActive( quarter && phase_ == ePhase.Main);
        getChildObject(ChildNumber.eChild.EVENT_CONTEST_Button).SetActive( quarter && EventListMng.IsEnableEventContest() && UserInfo.UnlockToolRank >= 4  );

        // The position is re-clamped because the new size changes the allowed range, and a zoom
        // out near an edge would otherwise show past the background.
        var ov = getChildObject(ChildNumber.eChild.WINDOW_ORIGIN).transform.localPosition;  

        var sPos = camera2D.transform.localPosition;

        Vector3 limitPos = getCameraLimitPos(camera2D);
        sPos.x = Mathf.Clamp(sPos.x, -limitPos.x + ov.x, limitPos.x + ov.x);
        sPos.y = Mathf.Clamp(sPos.y, -limitPos.y + ov.y, limitPos.y + ov.y);
        
        camera2D.transform.localPosition = sPos;

        // These run in the same order as after a pinch, so overlays and cursor follow the new
        // size.
        updateHomeCollision();
        updateWindowIcon();
        updateCursor();
    }

    /// <summary>
    /// 道具の配置変更
    /// </summary>
    private void toolInit()
    {
        // Rank above 0 unlocks the first group, above 1 the gacha group, the PICKEL_Gacha_01
        // tutorial the post and pickel group, and above 3 the banner group; each button, its
        // collision and its window icons use the same flag.
        bool active = UserInfo.UnlockToolRank > 0;
        getChildObject(ChildNumber.eChild.EVENT_BOOK_Button).SetActive(active);
        getChildObject(ChildNumber.eChild.COLLISION_EVENT_BOOK).SetActive(active);
        windowIconList_[6].setActive(active, active);

        active = UserInfo.UnlockToolRank > 1;
        getChildObject(ChildNumber.eChild.GACHA_BUTTON).SetActive(active);
        getChildObject(ChildNumber.eChild.COLLISION_GACHA).SetActive(active);
        windowIconList_[5].setActive(active, active);

        active = TutorialManager.IsSee(eTutorialLabel.PICKEL_Gacha_01);
        getChildObject(ChildNumber.eChild.POST_BUTTON).SetActive(active);
        getChildObject(ChildNumber.eChild.COLLISION_POST).SetActive(active);
        getChildObject(ChildNumber.eChild.PICKEL_BUTTON).SetActive(active);
        getChildObject(ChildNumber.eChild.COLLISION_PICKEL).SetActive(active);
        windowIconList_[2].setActive(active, active);
        windowIconList_[4].setActive(active, active);
        // Beyond setActive, this icon's sub display is also tied to the tutorial flag.
        windowIconList_[2].IsSubActive = active;

        active = UserInfo.UnlockToolRank > 3;
        // Banner buttons also need a banner to exist, and the pickup button checks its own pickup
        // banner.
        getChildObject(ChildNumber.eChild.BANNER_BUTTON).SetActive(active && isExistBanner());
        getChildObject(ChildNumber.eChild.COLLISION_BANNER).SetActive(active && isExistBanner());
		getChildObject(ChildNumber.eChild.BANNER_pickup_BUTTON).SetActive(active && isExistBanner_pickup());
        windowIconList_[0].setActive(active, active);
        windowIconList_[8].setActive(active, active);
        windowIconList_[3].setActive(active, active);
    }

    /// <summary>
    /// ズーム判定時 画面直す位置を有効/無効化
    /// </summary>
    private void SetActive_HomeWindowIcon_Zoom(HomeWindowIcon.eWindowIcon eIcon, bool bActive)
    {
        // Zoom visibility is ANDed with the same unlock conditions used in toolInit, so zooming
        // out cannot reveal a locked icon; icons not listed keep the value passed in.
        switch (eIcon)
        {
            case HomeWindowIcon.eWindowIcon.Tell:
                bActive &= (UserInfo.UnlockToolRank > 0);
                break;
            case HomeWindowIcon.eWindowIcon.Gacha:
                bActive &= (UserInfo.UnlockToolRank > 1);
                break;
            case HomeWindowIcon.eWindowIcon.Post:
            case HomeWindowIcon.eWindowIcon.Blacksmith:
                bActive &= (TutorialManager.IsSee(eTutorialLabel.PICKEL_Gacha_01));
                break;
            case HomeWindowIcon.eWindowIcon.Door:
            case HomeWindowIcon.eWindowIcon.TV:
            case HomeWindowIcon.eWindowIcon.Kids:
                bActive &= (UserInfo.UnlockToolRank > 3);
                break;
        }

        // The enum value is used directly as the list index, so windowIconList_ order must match
        // HomeWindowIcon.eWindowIcon.
        windowIconList_[(int)eIcon].setActive_Zoom(bActive);
    }

    /// <summary>
    /// 新着情報の反映
    /// </summary>
    private void updateNewBadgeInfo()
    {
        // あらかじめ前回表示したときのチェックフラグを見て、
        // 有効化判定を行う。
        if (SystemRoot.Network_Ctrl_.paramReceiveInfoGetNewBadge.badge.list == null)
        {
            return;
        }

        // There are nine slots, one per icon, and server icon_id values are 1-based; icon_id 1
        // fills slot 0, while 0 or anything above 9 is skipped.
        bool[] isActive = new bool[9];

        apiData_Badge[] badgeList = SystemRoot.Network_Ctrl_.paramReceiveInfoGetNewBadge.badge.list.ToArray();
        int index = 0;
        for (int i = 0; i < badgeList.Length; ++i)
        {
            index = badgeList[i].icon_id - 1;
            if (index < 0 || index >= 9)
            {
                continue;
            }

            // The post slot is skipped here because SetInfoBadge sets it from the news count.
            if (index == (int)HomeWindowIcon.eWindowIcon.Post)
            {
                continue;
            }

            // Icons not active for display keep false, so a badge is never raised on a hidden
            // icon.
            if (!windowIconList_ [index].IsActive)
            {
                // 表示判定でアクティブ値が無効の場合は見ない
                continue;
            }

            // A badge shows while the server entry is unchecked (is_check 0 or less) and the home
            // icon option is on.
            isActive [index] = (badgeList [i].is_check <= 0) && UserInfo.Option.IsHomeIcon;
        }

        // Slots 3 and 7 are then overwritten from local sources whatever the server list said: 3
        // from the movie badge state and 7 from Home_Badge_Num[1].
        isActive [3] = GameCommon.MovieBadgeActive ();
        isActive [7] = 0 < GameCommon.Home_Badge_Num[1];
        
        for(int i = 0; i < isActive.Length; i++)
        {
            // This second pass clears badges on icons that are still locked, using the same rank
            // and tutorial gates as toolInit.
            switch((HomeWindowIcon.eWindowIcon)i)
            {
                // continue skips the assignment at the end of the loop, so the post icon's sub
                // display is left for SetInfoBadge.
                case HomeWindowIcon.eWindowIcon.Post:
                {
                    // ポストのみ自動更新をする
                    continue;
                }
                case HomeWindowIcon.eWindowIcon.Tell:
                {
                    // ホーム画面直し解放判定
                    if( UserInfo.UnlockToolRank < 1 )
                    {
                        isActive[i] = false;
                    }
                    break;
                }
                case HomeWindowIcon.eWindowIcon.Gacha:
                {
                    // ホーム画面直し解放判定
                    if( UserInfo.UnlockToolRank < 2 )
                    {
                        isActive[i] = false;
                    }
                    break;
                }
                case HomeWindowIcon.eWindowIcon.Blacksmith:
                {
                    // ホーム画面直し解放判定
                    if( !TutorialManager.IsSee(eTutorialLabel.PICKEL_Gacha_01))
                    {
                        isActive[i] = false;
                    }
                    break;
                }
                case HomeWindowIcon.eWindowIcon.TV:
                {
                    // ホーム画面直し解放判定
                    if( windowIconList_[i] == null )
                    {
                        // A missing TV icon skips both the animation and the assignment.
                        continue;
                    }

                    if( UserInfo.UnlockToolRank < 4 )
                    {
                        isActive[i] = false;
                    }

                    // The TV furniture plays its animation while its badge is on and is reset to
                    // rest otherwise.
                    if ( null != windowIconList_[i].getFurnitureObjectData() )
                    {
                        if ( isActive[i])
                        {
                            windowIconList_[i].getFurnitureObjectData().playAnim( false );
                        } else
                        {
                            windowIconList_[i].getFurnitureObjectData().resetAnim();
                        }
                    }
                    break;
                }
                case HomeWindowIcon.eWindowIcon.Door:
                case HomeWindowIcon.eWindowIcon.Kids:
                {
                    // ホーム画面直し解放判定
                    if( UserInfo.UnlockToolRank < 4 )
                    {
                        isActive[i] = false;
                    }
                    break;
                }
            }

            // Every slot that reaches here overwrites the icon's sub display, turning stale badges
            // off as well as on.
            windowIconList_[i].IsSubActive = isActive[i];
        }

        // The post badge is applied last, after the other icons.
        SetInfoBadge();
    }

    /// <summary>
    /// ホームボタンバッチ有効判定
    /// </summary>
    private void setEnableNewBadgeInfoAll(bool value)
    {
        // Every icon, the post included, gets the same value.
        for (int i = 0; i < windowIconList_.Count; ++i)
        {
            windowIconList_ [i].IsSubActive = value;
        }
    }

    /// <summary>
    /// お知らせ(ポスト)バッジの反映: the post badge and the post icon's notice show while unread
    /// news remain (GetHomeBadgeNum counts them).
    /// </summary>
    private void SetInfoBadge()
    {
        bool bActive = 0 < GameCommon.Home_Badge_Num[(int)GameCommon.eHomeBadgeKind.Info];
        getChildObject((int)eObject.HOME_POST_BADGE).SetActive(bActive);
        // The icon notice also respects the home icon option, while the HOME_POST_BADGE object
        // does not.
        windowIconList_[(int)HomeWindowIcon.eWindowIcon.Post].IsSubActive = bActive && UserInfo.Option.IsHomeIcon;
    }

    /// <summary>
    /// ホームのバッジ数: unread news from the last info/newCount answer, the furniture the gold
    /// allows and the gacha draws the points allow.
    /// </summary>
    private void GetHomeBadgeNum()
    {
        List<apiData_Info> infoList = SystemRoot.Network_Ctrl_.paramReceiveInfoGetNewBadge.info.list;
        // Only entries with isNew above 0 are counted, and a missing list counts as 0.
        GameCommon.Home_Badge_Num[(int)GameCommon.eHomeBadgeKind.Info] = (infoList == null) ? 0 : infoList.FindAll(x => 0 < x.isNew).Count;

        // The furniture and gacha counts are recalculated before they are read for the labels.
        UserInfo.FunitureBadgeCalc();
        UserInfo.GachaBadgeCalc();
        setBadgeNum(eObject.FUNITURE_BADGE_ROOT, funitureBadgeLabel_, funitureBadgeLabelPlus_, UserInfo.Home_Funiture_Badge_Num);
        setBadgeNum(eObject.GACHA_BADGE_ROOT, gachaBadgeLabel_, gachaBadgeLabelPlus_, UserInfo.Home_Gacha_Badge_Num);
    }

    // The badge shows at most 99; the plus sign appears above that.
    private void setBadgeNum(eObject badgeRoot, UILabel numLabel, UILabel plusLabel, int num)
    {
        // A count of 0 or less hides the whole badge; 150 shows "99" with the plus sign, and 42
        // shows "42" without it.
        getChildObject((int)badgeRoot).SetActive(0 < num);
        numLabel.text = "" + Mathf.Clamp(num, 0, 99);
        plusLabel.gameObject.SetActive(99 < num);
    }

    /// <summary>
    /// コラボアイコン: one icon for each running event that has a furniture collabo page, made from
    /// the collabo icon template. It follows that event's furniture already in the room; furniture
    /// placed later is bound in createFurnitureObjectSub.
    /// </summary>
    private void initCollaboIcon()
    {
        // Only running events with a non-empty furniture collabo URL get an icon.
        List<EventInfo> eventList = EventListMng.NowEventList.FindAll(p => !string.IsNullOrEmpty(p.URL_FurnitureCollabo));
        collaboIconList_ = new HomeWindowIcon[eventList.Count];
        for (int i = 0; i < eventList.Count; i++)
        {
            // Each icon is a copy of the HOME_COLLABO_ICON template added under the DEPTH_COUNT_UP
            // child, and is activated because the template itself may be inactive.
            GameObject iconObj = NGUITools.AddChild(getChildObject(DEPTH_COUNT_UP), getChildObject((int)eObject.HOME_COLLABO_ICON));
            iconObj.SetActive(true);
            collaboIconList_[i] = new HomeWindowIcon(iconObj, eventList[i].EventID);
        }

        // Inactive furniture is included (the true argument), so hidden pieces are still bound to
        // their icon.
        foreach (FurnitureObjectData foData in getChildObject((int)INDEX_LIST.FURNITURE_ROOT).GetComponentsInChildren<FurnitureObjectData>(true))
        {
            DecorationData decoData = DecorationDataList.Instance.getDecorationData(foData.FurnitureID);
            // Furniture without DecorationData is skipped; otherwise the first collabo icon whose
            // CollaboID the furniture matches is chosen.
            HomeWindowIcon icon = (decoData == null) ? null : Array.Find(collaboIconList_, x => decoData.IsCollabo(x.CollaboID));
            if (icon != null)
            {
                icon.setPositionObject(foData.gameObject);
            }
        }
    }

    /// <summary>
    /// コンテスト: the points the held furniture adds, shown at the cursor.
    /// </summary>
    private void SetAddPointUI_Cursor(int addPoint)
    {
        // A score of 25 shows as "+25".
        getChildObject(ChildNumber.eChild.EVENT_HOUSE_ADD).GetComponent<UILabel>().text = "+" + addPoint;
    }

    /// <summary>
    /// バナー情報の反映
    /// </summary>
    private void updateBannerInfo()
    {
		// Nothing changes when there is no banner.
		if (!isExistBanner ()) {
			return;
		}

		// The pickup is hidden first, so it shows only if a non-zero view_type entry turns it back
		// on below.
		bannerObject_pickup_.gameObject.SetActive (false);

        apiData_Banner[] bannerInfos = SystemRoot.Network_Ctrl_.paramReceiveHomeBanner.banner.list.ToArray();
        List<BannerInfo> bannerInfoList = new List<BannerInfo>();
        BannerInfo tmpInfo = null;
        for (int i = 0; i < bannerInfos.Length; i++)
        {
            tmpInfo = new BannerInfo();
            tmpInfo.BannerType = (BannerInfo.eBannerType)bannerInfos[i].type;
            // The texture URL is the response's base url with each entry's image appended.
            tmpInfo.TextureURL = SystemRoot.Network_Ctrl_.paramReceiveHomeBanner.banner.url + bannerInfos[i].image;
            tmpInfo.MainID = bannerInfos[i].param;
            tmpInfo.WebviewURL = bannerInfos[i].url;

			// view_type 0 entries join the rotating banner; any other entry goes to the pickup
			// slot, which stays hidden below rank 4.
			if (bannerInfos [i].view_type == 0) {
				bannerInfoList.Add (tmpInfo);
			} else {
				bool isBanner = true;
				if( UserInfo.UnlockToolRank < 4 )
				{
					isBanner = false;
				}

				bannerObject_pickup_.gameObject.SetActive( isBanner );
				bannerObject_pickup_.SetBannerInfo( tmpInfo );
			}
        }
        // The rotating banner gets the full list at once, replacing what it had.
        bannerObject_.BannerInfoList = bannerInfoList.ToArray();
    }

    /// <summary>
    /// 指定したタイプのボタンボタンIDを返す
    /// </summary>
    private int getBannerButtonID(int type)
    {
        // Types 1 to 3 map to fixed button IDs, and any other type returns 0.
        switch (type)
        {
            case 1: return 12003; // コンテスト
            case 2: return 12001; // ブログ
            case 3: return 12010; // ガチャ
            default: return 0;
        }
    }

    /// <summary>
    /// アプリポーズ管理用
    /// </summary>
    /// <param name="pause">true : ポーズに入った / false : ポースから解除された</param>
    public override void onApplicationPause(bool pause)
    {
        // The pause state is passed to each non-null main character animation.
        if (mainCharaAnim_ != null)
        {
            for (int i = 0; i < mainCharaAnim_.Length; ++i)
            {
                if (mainCharaAnim_[i] != null)
                {
                    mainCharaAnim_[i].appPause(pause);
                }
            }
        }
    }

    /// <summary>
    /// 解放処理
    /// </summary> 
    public override void release()
    {
        if (bannerObject_ != null)
        {
            // Banner textures are released before base.release runs.
            bannerObject_.releaseBannerTexture();
        }

        furnitureMenuRemove();

        // 家具情報のコピー品
        if (netFurnitureList_ != null)
        {
            // Dropping the copied furniture list lets it be collected.
            netFurnitureList_ = null;
        }

        base.release();
    }

	/// <summary>
	/// 再生
	/// </summary>
	/// <param name="seId">Se identifier.</param>
	private void playSE(SoundManager.eSe seId)
	{
		// Effects are played at full volume.
		SystemRoot.SoundManagerScript.SePlay (seId, 1f);
	}

    /// <summary>
    /// 待機中だけ効果音を流す
    /// </summary>
	private void playButtonSound()
	{
		// 何かのUIが出ているときは無音
		if (phase_ == ePhase.Etc)
		{
			return;
		}

		// Buttons fall into four sound groups (input, cancel, tap and door); a button listed in
		// none of them is silent.
		switch (buttonId_)
		{
			// 左
			case eButtonIdHome.FURNITURE:
			case eButtonIdHome.PICKEL:
			case eButtonIdHome.GACHA:
			case eButtonIdHome.ETC:

			// 右
			case eButtonIdHome.BOOK:
			case eButtonIdHome.BANNER:
			case eButtonIdHome.POST:
			case eButtonIdHome.KIDS_BOOK:
			case eButtonIdHome.TV:
			case eButtonIdHome.EVENT_BOOK:

			// 中央
			case eButtonIdHome.FURNITURESCORE_REWARD:
			case eButtonIdHome.DECO_GIFT:
			// カメラタッチ会話
			case eButtonIdHome.DECO_CLAP:


			// ワールド切り替え
			case eButtonIdHome.WORLD_SELECT:
			
			// カーソルの決定ボタン
			case eButtonIdHome.CURSOR_OK:
				// Every case from FURNITURE through CURSOR_OK falls through to this one input
				// sound.
				playSE(SoundManager.eSe.BUTTON_INPUT);

				break;
			case eButtonIdHome.WORLD_SELECT_BACK:
			case eButtonIdHome.CURSOR_REMOVE:
				playSE(SoundManager.eSe.BUTTON_CANCEL);

				break;
			case eButtonIdHome.WORLD_SELECT_TUFFY_BTN:
			case eButtonIdHome.WORLD_SELECT_NORMAL:
			case eButtonIdHome.WORLD_SELECT_EVENT:
			case eButtonIdHome.CURSOR_ROT:
			case eButtonIdHome.CURSOR_MOVE:
			case eButtonIdHome.SCALE_PLUS:
			case eButtonIdHome.SCALE_MINUS:                      
				playSE(SoundManager.eSe.TAP_SE);

				break;
			case eButtonIdHome.COMMUNITY:
			case eButtonIdHome.EVENT_CONTEST_WEBVIEW:
			case eButtonIdHome.EVENT_CONTEST_REWARD:
				playSE(SoundManager.eSe.DOOR_OPEN);

				break;
		}
	}
	
	/// <summary>
	/// The order is: rank filter, friend window capture, recording buttonId_, forwarding to the
	/// community and mission managers, sound, local actions, forwarding to mngObj_, then
	/// phase-specific handling.
	/// </summary>
	public override void receiveButtonMessage(int sceneId, int buttonId, int subId)
	{
		// 表示されているボタン判定
		if (UserInfo.UnlockToolRank < 4)
		{
			// Below rank 4 these three buttons are dropped entirely, with no sound, no forwarding
			// and no change to buttonId_.
			switch ((eButtonIdHome)buttonId)
			{
				// ランク判定で有効にならないボタン
				case eButtonIdHome.KIDS_BOOK:
				case eButtonIdHome.TV:
				case eButtonIdHome.COMMUNITY:
					return;
			}
		}


		// ひだまり交換会中の拍手は別口で入れる
		if( null != friendWindow_ && false == friendWindow_.IsEnd() )
		{
			// While the friend window is open, every button is consumed here; only in
			// ClapList_Wait is it passed to the clap handler.
			eMainPhase mPhase = (eMainPhase)subPhase_;
            
            if( mPhase == eMainPhase.ClapList_Wait )
            {
                FriendWindow.eReaction reaction = friendWindow_.receiveButtonMessage_clap(sceneId, buttonId, subId);

                if( reaction == FriendWindow.eReaction.SendMessage_OtherFriend )
                {
                    // The OTHER_CLAP flag is set only when the clap reaction is a message to
                    // another friend.
                    Common.Flag.Set( (int)eFlagOption.OTHER_CLAP );
                }
            }
			return;
		}

		// buttonId_ must be set before playButtonSound, which reads it.
		buttonId_ = (eButtonIdHome)buttonId;

		if( comMngObj_ != null ){
            comMngObj_.receiveButtonMessage( sceneId, buttonId , subId );
        }

        if (missionPanel_ != null)
        {
            missionPanel_.receiveButtonMessage(sceneId, buttonId, subId);
        }
		
		// ボタン属性如何では効果音を鳴らす（決定とか）
		playButtonSound();

		switch ( buttonId_ ){
        case eButtonIdHome.COMMUNITY:
            doorAnimation();
            break;
        case eButtonIdHome.BANNER:
            // Tapping the banner restarts its timer.
            bannerObject_.resetTimer();
            break;
        case eButtonIdHome.SCALE_PLUS:
            zoomProc(true);
            break;
        case eButtonIdHome.SCALE_MINUS:
            zoomProc(false);
            break;
        case eButtonIdHome.COLLABO_ICON:
            // The collabo icon's sub ID is kept as the selected collabo.
            selectCollaboId_ = subId;
            break;
		case eButtonIdHome.EVENT_CONTEST_WEBVIEW:
			// This only raises a request flag, which is handled outside this method.
			reqEventContestWebView = true;
			break;
		}

		if( mngObj_ != null ){
			mngObj_.receiveButtonMessage( sceneId, buttonId, subId );
		}

        switch (phase_)
        {
            case ePhase.Book:
                switch (buttonId_)
                {
                    case eButtonIdHome.WORLD_SELECT:
                        // In the Book phase a world select button switches the book world, and the
                        // object index is checked afterwards.
                        book_push_world_select(subId);
                        checkBookObjectIndex();
                        break;
                    default:
                        break;
                }
                break;
        }

	}
	/// <summary>
	/// ドアのアニメーション
	/// </summary>
	private void doorAnimation()
	{
		// The door furniture's animation is played with playAnim(false).
		windowIconList_[(int)HomeWindowIcon.eWindowIcon.Door].getFurnitureObjectData().playAnim (false);
	}
	/// <summary>
	/// 選択された家具を配置対象として生成する
	/// </summary>
	public void receiveFurnitureId( int id) 
    {
        // An id the user does not own is ignored.
        UserFurniture furnitureInfo = UserInfo.GetFurniture(id);
        if (furnitureInfo == null)
        {
            return;
        }

        // uniqueId is recorded before setTile, which may handle the id as a tile and end the call.
        selectInfo_.uniqueId = id;

        // When setTile returns true the furniture was taken as a tile and no object is created.
        if (decoBase_.setTile(furnitureInfo.FurnitureID, false)) {
                            return;
        }

        // An index other than -1 means a piece is already held, and setObj handles it before the
        // new one is created.
        int index = selectInfo_.index + selectInfo_.adjustIndex;
        if (index != -1) {
            setObj ();
        }

        // createFurnitureObjectSub returns -1 on failure, which leaves the selection unchanged
        // apart from uniqueId.
        int newIndex = createFurnitureObjectSub(furnitureInfo.UniqueID, furnitureInfo.FurnitureID);
        if (newIndex == -1) {
            return;
        }

        
        DecorationData decoData = DecorationDataList.Instance.getDecorationData(furnitureInfo.FurnitureID);
        {
            selectInfo_.index = newIndex;
            selectInfo_.adjustIndex = 0;
            // Category 8 takes its object from the list entry's AcceObj slot, and other categories
            // from baseOnObj.
            bool isFloorAcce = decoData.category == 8;
            var list = decoBase_.getList(selectInfo_.type);

            // 選択中オブジェクトを戻す
            if (selectInfo_.gameObject != null)
            {
                // The previously selected sprite's tint is reset to white.
                selectInfo_.gameObject.GetComponent<UISprite>().color = Color.white;
            }
            if (isFloorAcce == false)
            {
                selectInfo_.uniqueId = list[newIndex].baseOnObj.uniqueId;
                selectInfo_.furnitureId = list[newIndex].baseOnObj.id;
                selectInfo_.gameObject = list[newIndex].baseOnObj.gObj;
                selectInfo_.rotation = list[newIndex].baseOnObj.rot;
                selectInfo_.startRot = list[newIndex].baseOnObj.rot;
                selectInfo_.startIndex = newIndex;
            }
            else
            {
                selectInfo_.uniqueId = list[newIndex].AcceObj.uniqueId;
                selectInfo_.furnitureId = list[newIndex].AcceObj.id;
                selectInfo_.gameObject = list[newIndex].AcceObj.gObj;
                selectInfo_.rotation = list[newIndex].AcceObj.rot;
                selectInfo_.startRot = list[newIndex].AcceObj.rot;
                selectInfo_.startIndex = newIndex;
            }

            // Resetting beginPos makes the next drag measure from the current touch.
            beginPos = InputManager.Position();

            index = selectInfo_.index + selectInfo_.adjustIndex;


            selectInfo_.createAnimation = true;

            // 回転なければ矢印は出さない
            getChildObject(ChildNumber.eChild.CURSOR_ROT).transform.parent.gameObject.SetActive(decoData.rot_type > 0);
            switch ((DecorationData.eCategory)decoData.category)
            {
                case DecorationData.eCategory.BookShelf:
                case DecorationData.eCategory.PC:
                case DecorationData.eCategory.TV:
                case DecorationData.eCategory.Door:
                    // For these categories the remove button shows only when IndelibleCount is
                    // above 1; all other categories always show it.
                    getChildObject(ChildNumber.eChild.CURSOR_REMOVE).transform.parent.gameObject.SetActive(decoBase_.IndelibleCount(decoData.category) > 1);
                    break;
                default:
                    getChildObject(ChildNumber.eChild.CURSOR_REMOVE).transform.parent.gameObject.SetActive(true);
                    break;
            }

            // Remove stays disabled until the HOUCEHOLD_SetFurniture_01 tutorial has been seen.
            getChildObject(ChildNumber.eChild.CURSOR_REMOVE).GetComponent<UIButton>().isEnabled = TutorialManager.IsSee(eTutorialLabel.HOUCEHOLD_SetFurniture_01);
                
            // The piece is taken out of its grid list, moved under its layer's panel at unit
            // scale, and given depth 5000 so it draws above what is placed.
            decoBase_.removeObject (selectInfo_.type, index,isFloorAcce);

            selectInfo_.gameObject.transform.parent = decoBase_.getParentPanel(selectInfo_.type);
            selectInfo_.gameObject.transform.localScale = Vector3.one;

            selectInfo_.gameObject.GetComponent<FurnitureObjectData>().setDepth(5000);

            selectInfo_.startIndex = index;
            selectInfo_.startType = selectInfo_.type;
            selectInfo_.isFloorAcce = selectInfo_.gameObject.GetComponent<FurnitureObjectData>().IsAcce;
                
            // The placement animation plays, then the mass manager and colours are set up and
            // onObjIndex_ is cleared to -1.
            selectInfo_.gameObject.GetComponent<FurnitureObjectData>().playSetAnim( true );

            createMasManage();
            updateColor(false);
            onObjIndex_ = -1;
        }
	}

    private void checkBadge()
    {
        // Works in two stages: with init set, it marks the current phase's badge as checked;
        // without it, it waits for the network to finish and rebuilds all badges.
        if(bCheckBadgeInit)
        {
            int nIconID = -1;
            switch (phase_)
            {
                case ePhase.Community:
                    nIconID = 0;
                    break;
                case ePhase.Book:
                    nIconID = kidsWorld_ ? 8 : 1;
                    break;
                case ePhase.Post:
                    nIconID = 2;
                    break;
                case ePhase.Movie:
                    nIconID = 3;
                    break;
                case ePhase.Pickel:
                    nIconID = 4;
                    break;
                case ePhase.Gacha:
                    nIconID = 5;
                    break;
                case ePhase.Furniture:
                    nIconID = 6;
                    break;
                case ePhase.Etc:
                    nIconID = 7;
                    break;
            }
            // Phases map to 0-based slots and are shifted to the 1-based icon_id; Gacha is slot 5
            // and looks up icon_id 6, and an unlisted phase looks up 0.
            ++nIconID;

            var badgeList = SystemRoot.Network_Ctrl_.paramReceiveInfoGetNewBadge.badge.list;
            if(badgeList != null)
            {
                var badge = badgeList.Find(x => x.icon_id == nIconID);

                switch (phase_)
                {
                    case ePhase.Movie:
                        GameCommon.MovieInfo mInfo = GameCommon.NowMovieInfo();
                        if (mInfo != null)
                        {
                            // For the movie, the badge is found by the current movie's
                            // attention_id instead of by icon, and the movie is marked checked
                            // locally.
                            badge = badgeList.Find(x => x.attention_id == mInfo.id);
                            mInfo.isCheck = 1;
                        }
                        break;
                }

                if (badge != null)
                {
                    if (badge.is_check == 0)
                    {
                        badge.is_check = 1;
                        // The badge is marked checked locally and reported, and clearing init
                        // sends the next call to the refresh stage.
                        SystemRoot.Network_Ctrl_.InfoCheckBadge(badge.attention_id);
                        bCheckBadgeInit = false;
                    }
                }
            }
            if(bCheckBadgeInit)
            {
                // If nothing was reported, checking ends here.
                bCheckBadge = false;
            }
        }
        else
        {
            if (!SystemRoot.Network_Ctrl_.NetworkConnect_END())
            {
                return;
            }

            updateNewBadgeInfo();

            // After the refresh, init is set and checking stops until bCheckBadge is raised again.
            bCheckBadgeInit = true;
            bCheckBadge = false;
        }
    }

    /// <summary>
    /// 家の中遷移関数群
    /// </summary>
	private void ChangePhase( ePhase eNextPhase )
	{
        // フェーズが違った時のみ判定関数群を走らせる
        if (phase_ != eNextPhase)
        {
            // マルチタッチ処理
            switch(eNextPhase)
            {
                // Multi-touch is on only in Main and off for the phases listed; other phases leave
                // it as it was.
                case ePhase.Main:
                {
                    InputManager.SetEnableMultiTouch(true);
                    break;
                }
                case ePhase.Etc:
                case ePhase.Book:
                case ePhase.Event:
                case ePhase.Questionnaire:
                {
                    InputManager.SetEnableMultiTouch(false);
                    break;
                }
            }

            // ズーム時のリセットボタンの出現判定
            Camera camera2D = getChildObject((int)eObject.CAMERA_BG).GetComponent<Camera>();
            // The reset button shows only in Main while zoomed above 1.1, the same threshold used
            // by the zoom code.
            getChildObject(ChildNumber.eChild.CAMERA_RESET).
            SetActive( camera2D.orthographicSize > 1.1f && eNextPhase == ePhase.Main );
            
            phase__ = eNextPhase;
        }
	}

    /// <summary>
    /// フェーズの切り替え
    /// </summary>
	private void ChangeSubPhase( int iNextSubPhase )
	{
        if (subPhase_ != iNextSubPhase)
        {
            // By default the cockpit button is visible but disabled and the gacha button hidden;
            // other Main subphases keep the previous TicketButtonActive_.
            bool isCockpitActive = true;
            bool isCockpitEnable = false;
            bool isGachaCockpitActive = false;

            switch (phase_)
            {
                // チケットの有効/無効判定表示部---------------------------------------
                // チケットボタンの表示/非表示用
                case ePhase.Main:
                {
                    switch((eMainPhase)iNextSubPhase)
                    {
                        case eMainPhase.Loop:
                        case eMainPhase.Swipe:
						case eMainPhase.TicketList_Wait:
                            // The ticket button needs at least one gacha ticket and the
                            // HOME_AllRelease_01 tutorial.
                            TicketButtonActive_ = (TicketListMng.GetTicketCount(TicketInfo.eTicket.Gacha) > 0) && TutorialManager.IsSee(eTutorialLabel.HOME_AllRelease_01);
                            isCockpitEnable     = true;
                            isGachaCockpitActive = true;
                            break;
                    }
                    break;
                }
                case ePhase.Gacha:
                    {
                        // チケットが残っているかつ、チュートリアル後の場合は、チケットボタンを表示する
                        TicketButtonActive_ = (TicketListMng.GetTicketCount(TicketInfo.eTicket.Gacha) > 0) && TutorialManager.IsSee(eTutorialLabel.HOME_AllRelease_01);
                        isCockpitEnable     = true;
                        break;
                    }
                case ePhase.Pickel:
                case ePhase.Community:
                case ePhase.FriendRoom:
                case ePhase.Post:
                case ePhase.Book:
                case ePhase.StageSelect:
                    {
                        // These phases hide the cockpit button whatever TicketButtonActive_ says.
                        isCockpitActive = false;
                        break;
                    }
                // -------------------------------------------------------------------
            }

            // The ticket UI is updated only when its instance exists.
            if(TicketUIManager.GetInst())
            {
                TicketUIManager.GetInst().SetActive_CockpitButton( (TicketButtonActive_ && isCockpitActive) );
                TicketUIManager.GetInst().SetEnable_CockpitButton( isCockpitEnable );
                TicketUIManager.GetInst().SetActiveGachaButton(isGachaCockpitActive);
            }

            subPhase__ = iNextSubPhase;
        }
	}

	/// <summary>
	/// UIを作成する
	/// </summary>
	private void CreateFriendWindow(bool bActive=false)
	{
		// The window is built once; later calls do nothing while friendWindow_ is set, and bActive
		// only applies at creation.
		if( null == friendWindow_ )
		{
			if( null == friendWindowObj_ )
			{
				// The prefab is loaded from Resources and added under the CAMERA child.
				friendWindowObj_ = NGUITools.AddChild( getChildObject((int)eObject.CAMERA) , Resources.Load("Prefabs/decoration/admin_friend_list_test") as GameObject );
			}
			friendWindow_ = friendWindowObj_.GetComponent<FriendWindow>();
			friendWindow_.initialize();
			friendWindowObj_.SetActive(bActive);
		}
	}
    
    /// <summary>
    /// キャラクター更新
    /// </summary>
	private void characterUpdate()
    {
        if (mainCharaAnim_ == null)
        {
            return;
        }

        // Each main character is updated, and a re-sort is requested only if at least one is
        // walking.
        bool isSortRequest = false;
        for (int i = 0; i < mainCharaAnim_.Length; ++i)
        {
            mainCharaAnim_[i].update();

            isSortRequest |= mainCharaAnim_[i].IsWalking();
        }

        // 歩いているときのみ再ソート
        if (!isSortRequest) {
            return;
        }

        // Ｙ座標で見て奥なら大きく
        Tuple<int, float>[] slist = new Tuple<int, float>[CharaAnimation.MAIN_CHARA_SUB_COUNT + CharaAnimation.MAIN_CHARA_MAX]; // (index, Position.y)
        // Main characters fill the first MAIN_CHARA_MAX slots and sub characters the rest; a
        // missing sub character sorts at y = 0.
        for (int i = 0; i < CharaAnimation.MAIN_CHARA_MAX; ++i)
        {
            slist[i] = new Tuple<int, float>(i, mainCharaAnim_[i].CharPos.y);
        }
        for (int i = 0; i < CharaAnimation.MAIN_CHARA_SUB_COUNT; ++i)
        {
            float posY = 0f;
            if (subCharaAnim_[i] != null) {
                posY = subCharaAnim_[i].CharPos.y;
            }
            slist[i + CharaAnimation.MAIN_CHARA_MAX] = new Tuple<int, float>(i + CharaAnimation.MAIN_CHARA_MAX, posY);
        }

        // The sort is descending on y, so the highest character gets depth 0; y values 300, 100
        // and -50 get 0, 1 and 2, which draws lower characters in front.
        Array.Sort(slist, CharaPosYSort_Descending);
        for (int i = 0; i < slist.Length; ++i)
        {
            int index = slist[i].Item1;
            if (index < CharaAnimation.MAIN_CHARA_MAX) {
                mainCharaAnim_[index].AdjustDepth = i;  
            } else {
                // Sub slots that are empty get no depth.
                if (subCharaAnim_[index - CharaAnimation.MAIN_CHARA_MAX] != null) {
                    subCharaAnim_[index - CharaAnimation.MAIN_CHARA_MAX].AdjustDepth = i;  
                }
            }
        }
    }
    
    /// <summary>
    /// ポジションソート
    /// </summary>
    /// <returns>The pos y sort_ descending.</returns>
    /// <param name="tupA">Tup a.</param>
    /// <param name="tupB">Tup b.</param>
    private int CharaPosYSort_Descending(Tuple<int, float> tupA, Tuple<int, float> tupB) {
        // ポジションで新しい順に降順ソートしたい
        return tupB.Item2.CompareTo(tupA.Item2);
    }

    /// <summary>
    /// キャラクター更新 (サブ側だけを納めてます。理由はわからず)
    /// </summary>
    private void subCharacterUpdate()
    {
        if (subCharaAnim_ == null)
        {
            return;
        }
        
        // SetFurniture_Anywhere is called on each non-null sub character.
        for (int i = 0; i < CharaAnimation.MAIN_CHARA_SUB_COUNT; ++i)
        {
            if (subCharaAnim_[i] != null) {
                subCharaAnim_[i].SetFurniture_Anywhere();
            }
        }
    }

    /// <summary>
    /// ボーナスの取得告知板制御
    /// </summary>
    private void bonusChecker()
    {
        // チュートリアル突入中、エントリー完了直後は絶対にやらん
        if (((int)eMainPhase.Loop) == subPhase_ &&
            UserInfo.UnlockToolRank >= 4 && 
            !TutorialManager.IsExecAny() && 
            !Common.Flag.Get((int)eFlagOption.JUST_ENTRY) && 
            !Common.Flag.Get((int)eFlagOption.TUTORIAL))
        {
            // The bonus flow starts only in the Main loop subphase at rank 4 or above, outside any
            // tutorial or fresh entry, when either a login bonus or an event bonus list is
            // present.
            if(UserInfo.LoginBonus.IsCheck || UserInfo_Event.LoginBonusList_Event != null)
            {
                subPhase_ = (int)eMainPhase.LoginBonus_AssetDL_Init;
                // The banner timer is stopped when the flow switches to the login bonus download
                // phase.
                bannerObject_.stopTimer();
            }
        }
    }
}
