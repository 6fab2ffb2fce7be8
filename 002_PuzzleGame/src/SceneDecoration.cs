/*
 * Runs the world-selection "book" screen of the decoration scene as a state machine on subPhase_,
 * which bookProc advances by one step per call. It first fetches world info from the network, then
 * shows a fade or circle effect and fills six reusable WorldBook slots for the current page and
 * tab. After that it loops, handling one swipe or button press per step. Picking a world stores
 * the choice in UserInfo and may start asset loading, with a minimum wait before tips appear. The
 * chosen book then plays its open animation and phase_ moves to StageSelect. A separate kids
 * branch hands selection to a KidsPassword component, and the many fields here are shared state
 * for the rest of the scene.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using UnityEngine;
using Tween = System.Collections.Generic.KeyValuePair<System.Action<float>, System.Func<float>>;

public partial class SceneDecoration : ManageObject
{
    //========================================
    // 定数
    //========================================
       #region const

    private Vector3 prevRayPos = Vector3.zero;
    private readonly string FLOOR_COLLISION_NAME = "dm_fp_col";
    private readonly string LEFTWALL_COLLISION_NAME = "dm_lwp_col";
    private readonly string RIGHTWALL_COLLISION_NAME = "dm_rwp_col";
    private readonly string FURNITURE_COLLISION_NAME = "furniture_col";
    private readonly string DECORATION_MAIN_COLLISION_NAME = "decoration_col";
    private readonly float CURSOR_BTN_POS_OFFSET = 75f;
    private readonly float INIT_CAMERA_ORTHOGRAPHICSIZE = 1.3f;
    private const int MAX_BOOK_OBJECT = 6;
    // 選択状態　なし
    private const int NOT_SELECT_ID = 0;
    private const int NOT_SELECT_INDEX = -1;
    private const float ZOOM_OFFSET = 0.1f;
    public const int DEPTH_COUNT_UP = 36; // 2000台のdepth帯の深いほうから何個ずつ戻すか
    private const int DEPTH_FURNITURE_OFFSET = 2000;

    private int BG_WIDTH = 2000;
    private int BG_HEIGHT = 3200; 

    /// <summary>
    /// Scene object names, grouped by the section comments below: cameras, the decoration room, the
    /// event bar, the world-selection book, the placement cursor and the home menu.
    /// </summary>
    private string[] objectNameList = 
        {
            //------------
            // カメラ
            //------------
            "Camera"
            , "camera_obj"
            , "camera_bg"
            , "camera_cap"
            //------------
            // デコレーション
            //------------
            , "decoration_main"
            , "dm_floor_parts"
            , "dm_lw_parts"
            , "dm_rw_parts"
            , "deco_furniture_mng"
            , "furniture_common_ui_top"
            , "catalog_ui"
            , "deco_home_ui_top"
            , "f_set_dm_floor_parts"
            , "f_set_dm_lw_parts"
            , "f_set_dm_rw_parts"
            , "decoration_col"
            , "deco_bg_tonedown"
            , "dm_floor_panel"
            // イベントバー
            , "f_event_panel"
            , "f_event_bar_00_banner"
            , "f_event_bar_01"
            , "f_event_select_dialog_panel"
            , "f_event_select_scroll"
            , "f_event_select_scroll_Grid"
            , "deco_home_etc_img_banner_eventbar"
            // 本(ワールド選択)
            , "world_select"
            , "world_select_tom"
            , "world_select_jery"
            , "world_book_base"
            , "world_book_list"
            , "world_nomal"
            , "world_event"
            , "ws_back_btn"
            , "world_arrow_L"
            , "world_arrow_R"
            , "world_select_swipe_col"
            , "home_window"
            , "home_window_set"
            , "de_collabo_icon_set"
            , "post_btn_badge"
            //------
            // カーソル
            //------
            , "cursor"
            , "cursor_main_set"
            , "cursor_base"
            , "cm_rot_btn"
            , "cm_decision_btn"
            , "cm_move_btn"
            , "cm_remove_btn"
            , "cursor_sub_set"
            , "deco_main_scale_btn"
            , "dm_scale_plus_btn"
            , "dm_scale_minus_btn"
            , "deco_home_ui_col_panel"
            , "deco_home_pickel_but"
            , "deco_home_gacha_but"
            , "deco_home_furniture_but"
            , "deco_home_etc_but"
            , "deco_home_banner"
            , "deco_home_pickel_col"
            , "deco_home_gacha_col"
            , "deco_home_furniture_col"
            , "deco_home_etc_col"
            , "deco_home_banner_col"
            , "decoration_bg"
            , "f_com_sutage_but"
            // -- コンテスト背面床高さ表示変更 --
            , "contest_kagu_point02_label"
            , "contest_kagu_point02"
            // --
            , "dm_thickness_panel"
            , "dm_thickness_right"
            , "dm_thickness_left"
            , "dm_thickness_parts"
            , "deco_layout"
            , "deco_layout_bar"
            , "contest_title_label"
            , "contest_point_label"
            , "contest_info_btn"
            , "contest_star_icon_texture"
            , "contest_kagu_point01_label"
            , "contest_ui"
            , "dm_mas_mng"
            , "dm_mm_parts"
            , "kids_world_select"
            , "world_select_window"
            , "world_select_window_root"
            , "furniture_btn_badge"
            , "gacha_btn_badge"
            , "deco_home_gacha_timesale_icon"
            , "pickup_img_banner"
            , "pickup_banner"
            , "deco_home_ui_sub"
            , "friend_fr_icon_btn01"
            , "friend_fr_icon_btn02"
            , "friend_fr_icon_btn02_post_icon"
            , "world_select_tuffy_btn"
            , "deco_home_post_new"
            , "deco_home_gacha_limitjem_icon"
            , "tutorial_navi_btn"
        };

    private static readonly float movieDLWaitTime = 1f;
    private static readonly int barLength = 10000;
    private bool bCheckBadgeInit = true;
    /// <summary>
    /// Set to true once the circle-effect fade into the book screen finishes
    /// (BookCircleEffectFadeWait).
    /// </summary>
    private bool bCheckBadge = false;
    #endregion const

    /// <summary>
    /// Fetched from the KIDS_WORLD_SELECT child on first need. Each transition into KidsLoop shown
    /// here passes through kidsBookInitialize, KidsFadeInit or KidsInit first. This matters because
    /// KidsLoop dereferences it without a null check.
    /// </summary>
    private KidsPassword KidsWorld_;
    /// <summary>
    /// Slot index into bookObjectList_, which must be 0 to MAX_BOOK_OBJECT-1. It is read by
    /// checkWorld, playWorldInAnimation and isPlayAnimation, so it must point at the slot of the
    /// chosen book.
    /// </summary>
    private int btnSelectIndex_;
    /// <summary>
    /// True shows the normal world list; false shows event plus weekly-challenge worlds. It picks
    /// the list used for filling slots, paging, arrow visibility and tab sprites.
    /// </summary>
    private bool bookNormalMode_;
    /// <summary>
    /// Sub-phase that NetWait continues to. When it equals BookCircleFadeInit, NetWait first plays
    /// the circle effect. BookCircleEffectFadeWait then jumps to this value, so the fade-in runs
    /// after the effect.
    /// </summary>
    private int bookInitPhase_;

    //デコレーションの流れを管理する
    private SceneDecoration.ePhase prevPhase_ = SceneDecoration.ePhase.End;
    private SceneDecoration.ePhase phase__;
    private int subPhase__;
    /// <summary>
    /// 現在編集中の情報
    /// </summary>
    private DecorationObjectData.DecoBase decoBase_ = null;

    /// <summary>
    /// 選択中のプレハブ
    /// </summary>
    private ManageObject mngObj_ = null;
    private ManageObject comMngObj_ = null;
    /// <summary>
    /// メインの移動が有効かどうかのフラグ
    /// </summary>
    private bool isMainMove_ = false;
    private bool isMainScale_ = false;
    
    /// <summary>
    /// 選択しているプレハブ一覧
    /// </summary>
    SelectInfo selectInfo_;

    /// <summary>
    /// One pending press, written by buttons or by bookSwipeCheck. The Loop phase handles it and
    /// resets it to None in the same step.
    /// </summary>
    private eButtonIdHome buttonId_;

    /// <summary>
    /// ページング処理用
    /// </summary>
    private WorldBook[] bookObjectList_ = null;

    //ワールドbook
    //世界
    private int selectWorldId_;
    /// <summary>
    /// Copied into UserInfo.PlayWorldType by worldSelect; the kids branch sets it to Kids.
    /// </summary>
    private WorldInfo.eWorldType selectWorldType_;
    //イベント
    private int selectEventId_ = 0;

    //アセットの必要な準備が完了するまでの時間
    private int assetWaitTime_ = 0;
    private const int fakeAssetLoadTime = 10;
    private const int fakeAssetLoadDeltaAdjust = 1000;
    /// <summary>
    /// Passed to StartTips as the count when loading outlasts the minimum wait.
    /// </summary>
    private const int fakeAssetLoadCountMax = 10000;


    //アセットのロード工程
    private eFAssetLoadPhase fAssetLoadPhase_;

    //--------------------
    // 家具
    //--------------------
       #region furniture

        //--------------------
        // ボタンタッチ管理系
        //--------------------

        private int updateFurniturePhase_;

        //--------------------
        // タッチ
        //--------------------
        private bool isTouching = false;

        //--------------------
        // リセット
        //--------------------
        private bool isResetEnded = false;

        private eFurniturePhase furnitureAfterLoadPhase_;
        // アセットロードエラーフラグ
        private bool bFurnitureAssetLoadError = false;

        //--------------------
        // 家具の設置用コールバック
        //--------------------
        private System.Action settingFurnitureCallback = null;
        private bool bFurnitureSettingNow = false;

        private SceneDecoration.eFurniturePhase setWaitNextPhase;
        private int stOnObjIndex_;
        private FurnitureObjectData stOnObjFoData_ = null;
        private int onObjIndex_;
        private FurnitureObjectData onObjFoData_ = null;

        //--------
        // 前サブフェーズ退避用
        //--------
        private int prevSubPhase_;
        private int selectEventId_furniture_Log = 0;

        //--------
        // 前サブフェーズ退避用
        //--------
        private int prevSubPhase_event;
        private UIGrid eventGrid_ = null;
        private UIScrollView eventScroll_ = null;
        /// <summary>
        /// One UI state per entry, fixed at three.
        /// </summary>
        private SceneDecoration.eFurnitureEventUIState[] fEventUIStateList_ = new SceneDecoration.eFurnitureEventUIState[3];
       #endregion furniture

       #region book

        //オブジェクト用管理
        private GameObject normalPosObj_ = null;
        private GameObject rayObj_ = null;

        //back,prev用
        private GameObject[] masManageObj_ = null;
       #endregion book

    // フレンド遷移、プレゼント隔離ウィンドウ開く
    private GameObject friendWindowObj_ = null;
    private FriendWindow friendWindow_ = null;

    private List<HomeWindowIcon> windowIconList_;
    private HomeWindowIcon[] collaboIconList_ = null;

    //home_continue_icon処理
    private HomeWindowIcon ContinueIcon_HW_ = null;
    //--------------------
    // 初期位置保存用
    //--------------------
    private Vector2 beginPos;

    //download_movie

    private eFriendDialogPhase friendDialogPhase_ = SceneDecoration.eFriendDialogPhase.Init;
    private int movieId_ = 0;
    private float movieDLWait_ = 0f;
    private UIButton movieDLCancelBut_ = null;
    private bool movieDLcancel_ = false;

     WebviewWrapper webviewWrapper_ = null;

    private DecorationCharaAnimation_Main[] mainCharaAnim_ = null;
    private DecorationCharaAnimation_Sub[] subCharaAnim_ = null;
    private CircleEffectAnim bookCircleEffect_ = null;
    private CircleEffectAnim tvCircleEffect_ = null;
    private ObjectBanner bannerObject_ = null;
    private PickUpBanner bannerObject_pickup_ = null;
    private bool bPushedPickUp_ = false;
    private DecorationObjectData.DecoBase decoBaseCatalog_ = null;
    private bool kidsWorld_ = false;
    private UILabel funitureBadgeLabel_ = null;
    private UILabel funitureBadgeLabelPlus_ = null;
    private UILabel gachaBadgeLabel_ = null;
    private UILabel gachaBadgeLabelPlus_ = null;
    private UserFurniture[] netFurnitureList_ = null;
    private ObjectMissionPanel missionPanel_ = null;
    private WebviewWrapper BannerWebview = null;
    private EventMainUI_SubWindow_Base EventWebview_ = null;
    private ContinueDialog ContinueDialog_ = null;
    private bool ForceMoveBook = false;
    private EventMainUI_SubWindow_Reward_FurnitureScore FurnitureScoreReward_ = null;
    private GameObject eventContestDialog_ = null;
    private GameObject charaRoot_ = null;
    private int nextAnimeMainChara_ = 0;
    private DecoGiftIcon DecoGiftIcon_ = null;
    public int questionnaireId;
    private bool TicketButtonActive_ = false;
    private int selectCollaboId_ = 0;
    private Vector3 cameraMove_;
    private int iEventListIndex = 0;
    private int[] loginBonusEventIdList = null;
    private int eventIsRewardIndex = 0;

    private List<string> m_EventInfoList = new List<string>();
    private bool m_bUrlSchemeMainInit = false;
    private bool m_bUrlSchemeCheck = false;
    private int m_EventInfoIndex = 0;

    //=========================================================
    // デコレーションの流れを管理する。
    //=========================================================

    ///====================
    /// コマンドのまとめ
    ///====================

    #region check_for_debug
    [System.Diagnostics.Conditional("DEBUG_DECORATION")]
    void DebugInitialize()
    {
    }

    /// <summary>
    /// With the Conditional attribute, calls to these methods are dropped at build time unless
    /// DEBUG_DECORATION is defined.
    /// </summary>
    [System.Diagnostics.Conditional("DEBUG_DECORATION")]
    private void debugPhase()
    {
    }

    [System.Diagnostics.Conditional("DEBUG_DECORATION")]
    void decorationMainMove_Debug(
    float dist,
    float prevDist,
    float deltaDist,
    float size
    )
    {
        UILabel debugLabel = null;
        // Looks the label up by its full hierarchy path each call; if the object or its UILabel is
        // absent, nothing is written.
        GameObject textObj = GameObject.Find("DecorationRoot/Camera/debugPanel/debug_text");
        if (textObj)
            debugLabel = textObj.GetComponent<UILabel>();

        if (debugLabel != null)
        {
            debugLabel.text = "dist:" + dist + "\nprevDist:" + prevDist + "\ndeltaDist:" + deltaDist;
            debugLabel.text += "\nsize:" + size;
        }
    }

    /// =======================
    /// DEBUG 描画深度チェック
    /// =======================
    [System.Diagnostics.Conditional("DEBUG_DECORATION")]
    void DebugString_DepthCheckInit()
    {
    }
    [System.Diagnostics.Conditional("DEBUG_DECORATION")]
    private void setDebugString_DepthCheck(int index)
    {
    }

    [System.Diagnostics.Conditional("DEBUG_DECORATION")]
    void DebugRelease()
    {
    }
    #endregion check_for_debug

    //------------------
    // 本(ワールド選択)の流れ
    //------------------
    private void bookProc()
    {
        // Recomputed on every call, so the shop is allowed to open only while the book screen is
        // in its interactive Loop phase, and leaving Loop disables it again.
        Common.enableShopOpen = ((eBookPhase)subPhase_ == eBookPhase.Loop);

        switch ((eBookPhase)subPhase_)
        {
            //------------
            // ネットワーク始め
            //-----------
            case eBookPhase.NetInit:
                // Starts the world-info request; NetWait polls for its completion.
                SystemRoot.Network_Ctrl_.MapWorldInfo(global::WorldInfo.eWorldType.None);
                subPhase_ = (int)eBookPhase.NetWait;
                break;

            //-----------
            //ネットワーク
            //-----------
            case eBookPhase.NetWait:
                //ネットワーク通信が終わったら
                if (SystemRoot.Network_Ctrl_.NetworkConnect_END())
                {
                    //ワールド情報が取得できていたら
                    if (UserInfo.WorldList != null)
                    {
                        // Reset to the first page before the optional force-move calculation, so a
                        // pending force move overrides it.
                        bookListPage = 1;
                        if (Common.Flag.Get((int)CommonFlag.Flag.ForceMoveStageAppeal))
                        {
                            // The flag is cleared before use, so the forced page is applied only
                            // once.
                            Common.Flag.Remove((int)CommonFlag.Flag.ForceMoveStageAppeal);
                            CalcListPage_ForceMove();
                        }

                        // With bookInitPhase_ at BookCircleFadeInit the effect runs first:
                        // BookCircleEffectInit, then Wait, FadeInit and FadeWait, and only then
                        // BookCircleFadeInit.
                        if (bookInitPhase_ == (int)eBookPhase.BookCircleFadeInit)
                        {
                            subPhase_ = (int)eBookPhase.BookCircleEffectInit;
                        }
                        else
                        {
                            subPhase_ = bookInitPhase_;
                        }
                    }
                }
                break;
            case eBookPhase.StageSelectBackFadeInit:
                // Stays in this phase until the scene fade that brought us back has finished, so
                // the view is not built while the screen is still fading.
                if (SystemRoot.SceneManagerScript.isFade() == true)
                {
                    break;
                }
                if (kidsWorld_)
                {
                    kidsBookInitialize();
                    KidsWorld_.On();
                }
                else
                {
                    // The tab is taken from the world type last played, so returning from a stage
                    // reopens the normal or event tab it came from.
                    bookNormalMode_ = UserInfo.PlayWorldType == global::WorldInfo.eWorldType.Normal; //世界.
                    bookInitialize();
                    bookTweenAnimInit();
                }
                SystemRoot.SceneManagerScript.FadeIn(FadeScreen.eType.WHITE);
                // The background camera is off while the book is shown and turned back on by
                // WORLD_SELECT_BACK.
                getChildObject((int)eObject.CAMERA_BG).GetComponent<Camera>().enabled = false;
                subPhase_ = (int)eBookPhase.StageSelectBackFadeWait;
                break;
            case eBookPhase.StageSelectBackFadeWait:
                if (SystemRoot.SceneManagerScript.isFade() == true)
                {
                    break;
                }
                // Normal mode refreshes world info again before entering Loop; the kids view goes
                // straight to KidsLoop.
                subPhase_ = kidsWorld_ == false ? (int)eBookPhase.StageSelectBackNetInit : (int)eBookPhase.KidsLoop;
                break;
            //-----------
            //ネットワーク
            //-----------
            case eBookPhase.StageSelectBackNetInit:
                SystemRoot.Network_Ctrl_.MapWorldInfo(global::WorldInfo.eWorldType.None);
                subPhase_ = (int)eBookPhase.StageSelectBackNetWait;
                break;
            case eBookPhase.StageSelectBackNetWait:
                //ネットワーク通信が終わったら
                if (SystemRoot.Network_Ctrl_.NetworkConnect_END())
                {
                    //ワールド情報がnullだったらまだ終わっていない
                    if (UserInfo.WorldList != null)
                    {
                        // Loop is entered only after the refresh has produced a non-null world
                        // list.
                        subPhase_ = (int)eBookPhase.Loop;
                    }
                }
                break;
            case eBookPhase.BookCircleFadeInit:
                if (kidsWorld_)
                {
                    kidsBookInitialize(true);
                }
                else
                {
                    bookInitialize();
                    bookTweenAnimInit();

                }
                // A 0.5 second white fade-in; BookCircleFadeWait waits on the same FadeScript.
                SystemRoot.FadeScript.FadeIn(0.5f, FadeScreen.eType.WHITE, true);
                getChildObject((int)eObject.CAMERA_BG).GetComponent<Camera>().enabled = false;
                subPhase_ = (int)eBookPhase.BookCircleFadeWait;
                break;
            case eBookPhase.BookCircleFadeWait:
                if (SystemRoot.FadeScript.isFade == true)
                {
                    break;
                }
                subPhase_ = kidsWorld_ == false ? (int)eBookPhase.Loop : (int)eBookPhase.KidsLoop;
                break;

                //-----------
                //通常ループ
                //-----------
            case eBookPhase.Loop:
                    // Re-activated every Loop step, so the book screen stays visible even if
                    // something else hid it.
                    getChildObject((int)eObject.WORLD_SELECT).SetActive(true);
                    //スワイプチェック
                    bookSwipeCheck();
                    //------------
                    // ボタン入力判定
                    //------------
                    if (buttonId_ == eButtonIdHome.None)
                    {
                        // With no press pending the step ends here, before the reset below.
                        break;
                    }
                    switch (buttonId_)
                    {
                        // ワールド選択
                        case eButtonIdHome.WORLD_SELECT:
                            // A locked world opens a small close-only message dialog, and the
                            // screen stays in Loop.
                            if (checkWorld() == false)
                            {
                                CreateCommonDialog(Message.Instance.getMessage("common", 32), null);
                                Dialog_.Type = CommonDialog.eType.CLOSE_ONLY_MINI;
                            }
                            else
                            {
                                worldSelect();
                            }
                            break;
                        case eButtonIdHome.WORLD_SELECT_BACK:
                            //デコレーションに戻る
                            phase_ = SceneDecoration.ePhase.Main;
                            subPhase_ = 0;
                            bookNormalMode_ = true;
                            getChildObject((int)eObject.WORLD_SELECT).SetActive(false);
                            getChildObject((int)eObject.CAMERA_BG).GetComponent<Camera>().enabled = true;
                            break;
                        case SceneDecoration.eButtonIdHome.WORLD_SELECT_NORMAL:
                            // Pressing the tab that is already active does nothing, so the page
                            // and book animations are not restarted.
                            if (bookNormalMode_) { break; }
                            bookListPage = 1;
                            bookNormalMode_ = true;
                            normalBookAnimInit();
                            updateArrow_WorldSelect();
                            updateTabButton();
                            break;
                        case SceneDecoration.eButtonIdHome.WORLD_SELECT_EVENT:
                            if (!bookNormalMode_) { break; }
                            bookListPage = 1;
                            bookNormalMode_ = false;
                            eventBookAnimInit();
                            updateArrow_WorldSelect();
                            updateTabButton();
                            break;
                        case eButtonIdHome.WORLD_SELECT_ARROW_LEFT:
                            // Moves back a page when possible. The slots are refilled either way,
                            // so at the first page the current books replay their animation.
                            pageEvent_WorldSelect(right: false);
                            if (bookNormalMode_)
                            {
                                normalBookAnimInit();
                            }
                            else
                            {
                                eventBookAnimInit();
                            }
                            break;
                        case eButtonIdHome.WORLD_SELECT_ARROW_RIGHT:
                            pageEvent_WorldSelect(right: true);
                            if (bookNormalMode_)
                            {
                                normalBookAnimInit();
                            }
                            else
                            {
                                eventBookAnimInit();
                            }
                            break;
                        case eButtonIdHome.WORLD_SELECT_TUFFY_BTN:
                            // Opens the weekly-challenge rule page. When none exists the screen
                            // stays in Loop; otherwise TuffyHelpWait waits for the web view to
                            // close.
                            bool isTuffyShow = OpenTuffyHelp();
                            // 必要な通信が無いときは何もしない
                            // 戻ったらワールドセレクトのまま
                            if (isTuffyShow)
                                subPhase_ = (int)eBookPhase.TuffyHelpWait;
                            break;

                    }
                    //ボタン処理をしたら初期化
                    buttonId_ = eButtonIdHome.None;
                    break;

                    //-----------
                    // アセットのロード準備
                    //-----------
                    case eBookPhase.AssetLoadInit:
                        //アセットのロードが終わったら次へ
                        if (worldAssetLoadEnd())
                        {
                            if (kidsWorld_)
                            {
                                phase_ = ePhase.StageSelect;
                                subPhase_ = 0;
                            }
                            else
                            {
                                subPhase_ = (int)eBookPhase.BookAnimInit;
                            }
                        }
                        else
                        {
                            assetWaitTime_--;
                            //待ち時間が過ぎたらtipsを出してロードを待つ
                            if (assetWaitTime_ <= 0)
                            {
                                SystemRoot.TipsScript.StartTips(false, fakeAssetLoadCountMax, TipsManager.eTipsKind.Normal);
                                subPhase_ = (int)eBookPhase.AssetLoadWait;
                            }
                        }
                        break;
                    case eBookPhase.AssetLoadWait:
                        if (worldAssetLoadWait() == false)
                        {
                            break;
                        }
                        subPhase_ = (int)eBookPhase.TipsAnimWait;
                        break;
                    case eBookPhase.TipsAnimWait:
                        //tipsアニメーション終了をしたら
                        if (SystemRoot.TipsScript.IsEnd == false)
                        {
                            break;
                        }
                        if (kidsWorld_)
                        {
                            phase_ = ePhase.StageSelect;
                            subPhase_ = 0;
                        }
                        else
                        {
                            subPhase_ = (int)eBookPhase.BookAnimInit;
                        }
                        break;
                        //----------
                        // 本を開く
                        //----------
                    case eBookPhase.BookAnimInit:
                        playWorldInAnimation();
                        subPhase_ = (int)eBookPhase.BookAnimWait;
                        break;
                    case eBookPhase.BookAnimWait:
                        //本が開き終わるまで
                        if(isPlayAnimation())
                        {
                            break;
                        }
                        playSE(SoundManager.eSe.GET_R_ITEM);
                        // prevPhase_ is reset before phase_ changes to StageSelect.
                        prevPhase_ = ePhase.End;
                        phase_ = ePhase.StageSelect;
                        subPhase_ = 0;
                        break;
            
            case eBookPhase.End:
            //終了
            break;

            case eBookPhase.KidsFadeInit:
                // Waits for any running scene fade before building the kids screen; it then fades
                // in from black.
                if (SystemRoot.SceneManagerScript.isFade() == true)
                {
                    break;
                }
                if(KidsWorld_ == null)
                {
                    KidsWorld_ = getChildObject((int)eObject.KIDS_WORLD_SELECT).GetComponent<KidsPassword>();
                }
                kidsBookInitialize();
                SystemRoot.SceneManagerScript.FadeIn(FadeScreen.eType.BLACK);
                subPhase_ = (int)eBookPhase.KidsFadeWait;
                break;
            case eBookPhase.KidsFadeWait:
                if (SystemRoot.SceneManagerScript.isFade() == true)
                {
                    break;
                }
                subPhase_ = (int)eBookPhase.KidsLoop;
                break;
            case eBookPhase.KidsInit:
                if (KidsWorld_ == null)
                {
                    KidsWorld_ = getChildObject((int)eObject.KIDS_WORLD_SELECT).GetComponent<KidsPassword>();
                }
                kidsBookInitialize();
                subPhase_ = (int)eBookPhase.KidsLoop;
                break;
            case eBookPhase.KidsLoop:
                // A positive SelectWorld means the kids screen has chosen a world. The choice goes
                // through worldSelect like a normal book, with no event.
                if (KidsWorld_.SelectWorld > 0)
                {
                    //最後にチョイスした世界ID
                    selectWorldId_ = KidsWorld_.SelectWorld;
                    //キッズ
                    selectWorldType_ = WorldInfo.eWorldType.Kids;
                    //キッズはイベントが無いので0を代入しておく
                    selectEventId_ = 0;
                    //ワールドを選ぶ
                    KidsWorld_.Off();
                    worldSelect();
                }
                else if (KidsWorld_.gameObject.activeSelf == false)
                {
                    kidsWorld_ = false;
                    phase_ = ePhase.Main;
                    subPhase_ = 0;
                }
                break;
            case eBookPhase.BookCircleEffectInit:
                playSE(SoundManager.eSe.MAGIC_SE);
                subPhase_ = (int)eBookPhase.BookCircleEffectWait;
                // Home icons and scale buttons are hidden while the circle expands.
                setEnableHomeWindowIcon(false);
                getChildObject((int)eObject.SCALE_BUTTON_PARENT).SetActive(false);
                playBookCircleEffect();
                break;
            case eBookPhase.BookCircleEffectWait:
                //サークルが指定の大きさになったら
                if (bookCircleEffect_.gameObject.transform.localScale.x >= 1.5f)
                {
                    subPhase_ = (int)eBookPhase.BookCircleEffectFadeInit;
                }
                break;
            case eBookPhase.BookCircleEffectFadeInit:
                subPhase_ = (int)eBookPhase.BookCircleEffectFadeWait;
                // A white fade-out of 0.5 seconds over the expanded circle; the room changes to
                // the book screen behind it.
                SystemRoot.FadeScript.FadeOut(0.5f, FadeScreen.eType.WHITE, true);
                break;
            case eBookPhase.BookCircleEffectFadeWait:
                if (SystemRoot.FadeScript.isFade == true)
                {
                    break;
                }
                // Behind the white screen, the event UI and the effect object are removed and the
                // camera is reset. Then the flow jumps to bookInitPhase_, and any press made
                // during the effect is dropped.
                KillEventMainUI();
                bookCircleEffect_.Destroy();
                bookCircleEffect_ = null;
                cameraPositionInit();
                subPhase_ = bookInitPhase_;
                buttonId_ = eButtonIdHome.None;
                bCheckBadge = true;
                break;
            case eBookPhase.TuffyHelpWait:
                // When CheckURL returns true the web view is closed but the phase stays. On the
                // next call webView is null, IsTuffyHelpFinished is true, and the flow returns to
                // Loop.
                if (CheckURL(bWebview: true))
                {
                    TuffyHelpFinalize();
                }
                else if (IsTuffyHelpFinished())
                {
                    TuffyHelpFinalize();
                    subPhase_ = (int)eBookPhase.Loop;
                }
                break;
        }
    }

    //============================================
    // 本の初期化
    // 本の中身の情報登録
    //============================================
    private void bookInitialize()
    {
        // The template is activated only while the slots are cloned, so the clones start active.
        // It is hidden again afterwards.
        if (bookObjectList_ == null)
        {
            getChildObject((int)eObject.WORLD_SELECT_BOOK_BASE).SetActive(true);
            bookObjectList_ = new WorldBook[MAX_BOOK_OBJECT];
            for (int i = 0; i < bookObjectList_.Length; i++)
            {
                // Each clone goes under WORLD_SELECT_BOOK_LIST and gets its slot index i.
                bookObjectList_[i] = new WorldBook(NGUITools.AddChild(getChildObject((int)eObject.WORLD_SELECT_BOOK_LIST), getChildObject((int)eObject.WORLD_SELECT_BOOK_BASE)), i);
            }
            getChildObject((int)eObject.WORLD_SELECT_BOOK_BASE).SetActive(false);
        }

        getChildObject((int)eObject.WORLD_SELECT_BOOK_LIST).SetActive(true);
        getChildObject((int)eObject.DECORATION_COL).SetActive(false);
        getChildObject((int)eObject.DECORATION_HOME_MENU).SetActive(false);
        getChildObject((int)eObject.WORLD_SELECT).SetActive(true);
        getChildObject((int)eObject.DECO_HOME_MENU_COL_PARENT).SetActive(false);
        //本　イベントボタン
        getChildObject((int)eObject.BTN_WORLD_SELECT_EVENT).SetActive(UserInfo.UnlockToolRank > 3);
        setEnableHomeWindowIcon(false);
        updateTabButton();
        InputManager.Swipe.initialize();
        // A swipe must travel 70 units, inside the swipe collider as seen by the main camera.
        InputManager.Swipe.setDistance(70f);
        InputManager.Swipe.setCollider(getChildObject((int)eObject.WORLD_SELECT_SWIPE_COL).GetComponent<BoxCollider>(), getChildObject((int)eObject.CAMERA).GetComponent<Camera>());

        // Requests the world-select tutorial dialog and registers it as the help entry for this
        // screen.
        TutorialManager.SetReqDialog(eTutorialLabel.WOLDSELECT_01, false, false, true);
        HelpManager.getInst().SetTutorialList(eTutorialLabel.WOLDSELECT_01);
    }
    //
    //
    private void bookTweenAnimInit()
    {
        // The kids screen has no Tom and Jerry tweens or book slots, so nothing is done there.
        if(kidsWorld_)
        {
            return;
        }
        tweenReplay(getChildObject((int)eObject.WORLD_SELECT_TOM_ANIM).GetComponent<TweenPosition>());
        tweenReplay(getChildObject((int)eObject.WORLD_SELECT_JERRY_ANIM).GetComponent<TweenPosition>());
        // Arrows are updated before the slots are filled; both use bookListPage and
        // bookNormalMode_.
        updateArrow_WorldSelect();

        if(bookNormalMode_)
        {
            normalBookAnimInit();
        }
        else
        {
            eventBookAnimInit();
        }
    }

    //
    //ノーマル世界
    //
    private void normalBookAnimInit()
    {
        List<WorldInfo> worldList = UserInfo.NormalWorldList;
        WorldInfo[] aryWorldList = worldList.ToArray();

        for (int j = 0; j < bookObjectList_.Length; j++)
        {
            // 表示数より大きいというのはないためページカウントから実カウントを算出
            int count = ((this.bookListPage - 1) * MAX_BOOK_OBJECT) + j;

            if (count >= aryWorldList.Length)
            {
                bookObjectList_[j].gameObject.SetActive(false);
            }
            else
            {
                bookObjectList_[j].gameObject.SetActive(true);

                //本情報
                bookObjectList_[j].setInfo(aryWorldList[count]);
                bookObjectList_[j].openAnimInit();
                bookObjectList_[j].startAnimInit();
                //オブジェクト毎にインデックスを付けた
                bookObjectList_[j].setButtonMessage(1, j);

                bool bool_ = false;
                if(!bool_)
                {
                    //イベントアップデートアイコンを表示
                    bookObjectList_[j].setEventIcon(0, false);
                }
            }
        }
        //世界にはツッフィーのヘルプボタンは存在しない
        WorldSelectTuffyButtonEnable(false);
        playSE(SoundManager.eSe.BOOK_FALL);
    }

    //
    //イベント
    //
    private void eventBookAnimInit()
    {
        // Order is weekly-event worlds, then weekly challenges, then the other event worlds. The
        // two FindAll calls split EventWorldList, so the total equals EventWorldList plus
        // WeeklyChallengeWorldList.
        List<WorldInfo> worldList = new List<WorldInfo>();
        {
            List<WorldInfo> srcList = UserInfo.EventWorldList;
            worldList.AddRange(srcList.FindAll(p => p.EventID == EventInfo.sc_WeeklyEventID));
            worldList.AddRange(UserInfo.WeeklyChallengeWorldList);
            worldList.AddRange(srcList.FindAll(p => p.EventID != EventInfo.sc_WeeklyEventID));
        }
        WorldInfo[] aryWorldList = worldList.ToArray();

        for (int j = 0; j < bookObjectList_.Length; j++)
        {
            // 表示数より大きいというのはないためページカウントから実カウントを算出
            int count = ((this.bookListPage - 1) * MAX_BOOK_OBJECT) + j;

            // Indices into this merged list, not EventWorldList; the page count in
            // updateArrow_WorldSelect covers the same merged total.
            if (count >= aryWorldList.Length)
            {
                bookObjectList_[j].gameObject.SetActive(false);
            }
            else
            {
                EventInfo info = EventListMng.GetEventInfo(aryWorldList[count].EventID,false);
                // A world whose event info is not found is hidden, leaving an empty slot on that
                // page.
                if(info == null)
                {
                    bookObjectList_[j].gameObject.SetActive(false);
                }
                else
                {
                    bookObjectList_[j].gameObject.SetActive(true);

                    //本情報
                    bookObjectList_[j].setInfo(aryWorldList[count]);
                    bookObjectList_[j].openAnimInit();
                    bookObjectList_[j].startAnimInit();
                    //オブジェクト毎にインデックスを付けた
                    bookObjectList_[j].setButtonMessage(1, j);

                    bool bool_ = false;
                    if(!bool_)
                    {
                        //イベントアップデートアイコンを表示
                        bookObjectList_[j].setEventIcon(0, false);
                    }
                }
            }
        }
        //開催中の週間チャレンジにルールURLがあるかどうか
        bool blnActiveWeeklyChallengeBonus = UserInfo.WeeklyChallengeWorldList
            .Any(p =>
            {
                EventInfo info = EventListMng.GetEventInfo(p.EventID, false);
                return (info != null) && (string.IsNullOrEmpty(info.URL_Rule) == false);
            });
        //ルールURLがあるときだけツッフィーのヘルプボタンを表示する
        WorldSelectTuffyButtonEnable(blnActiveWeeklyChallengeBonus);
        playSE(SoundManager.eSe.BOOK_FALL);
    }

    /// <summary>
    /// タフィーヘルプ: the rule page of the running weekly challenge (the one the Tuffy button is
    /// shown for) in a web view. Returns false when no such page exists.
    /// </summary>
    private bool OpenTuffyHelp()
    {
        // The first weekly challenge with a rule URL wins. Its page opens in a web view created
        // under this object and kept in webView for TuffyHelpWait to poll.
        foreach (WorldInfo world in UserInfo.WeeklyChallengeWorldList)
        {
            EventInfo info = EventListMng.GetEventInfo(world.EventID, false);
            if (info == null || string.IsNullOrEmpty(info.URL_Rule))
            {
                continue;
            }
            webView = NGUITools.AddChild(getGameObject(), Resources.Load("Prefabs/webviewObject") as GameObject).GetComponent<WebviewWrapper>();
            webView.SetInit(string.Empty, info.URL_Rule, false);
            return true;
        }
        return false;
    }

    private bool IsTuffyHelpFinished()
    {
        // A missing web view counts as finished, so TuffyHelpWait can leave even after CheckURL
        // has closed it.
        return webView == null || webView.IsEnd();
    }

    private void TuffyHelpFinalize()
    {
        // Clearing webView makes repeated calls harmless and lets IsTuffyHelpFinished report done.
        if (webView != null)
        {
            webView.Kill(false);
            webView = null;
        }
    }

    private void WorldSelectTuffyButtonEnable(bool f)
    {
        // A missing button is tolerated; the call then changes nothing.
        GameObject button = getChildObject((int)eObject.WORLD_SELECT_TUFFY_BTN);
        if (button != null)
        {
            button.SetActive(f);
        }
    }

    //=======================================
    //
    //=======================================
    private void updateTabButton()
    {
        string normal_key = "sel_groups_normal";
        string event_key = "sel_groups_events";

        // The inactive tab uses the same sprite name with an "_off" suffix.
        if (bookNormalMode_)
        {
            getChildObject((int)eObject.BTN_WORLD_SELECT_NORMAL).GetComponent<UIButton>().normalSprite = normal_key;
            getChildObject((int)eObject.BTN_WORLD_SELECT_EVENT).GetComponent<UIButton>().normalSprite = event_key + "_off";
        }
        else
        {
            getChildObject((int)eObject.BTN_WORLD_SELECT_NORMAL).GetComponent<UIButton>().normalSprite = normal_key + "_off";
            getChildObject((int)eObject.BTN_WORLD_SELECT_EVENT).GetComponent<UIButton>().normalSprite = event_key;
        }
    }

    //============================================
    // ワールド選択
    // 選択したワールドが開放済みかどうか
    //============================================
    private bool checkWorld()
    {
        // Reads the unlock state of the slot at btnSelectIndex_, so that slot must have been
        // filled by setInfo.
        return bookObjectList_[btnSelectIndex_].worldInfo.IsUnlock;
    }

    private void pageEvent_WorldSelect(bool right)
    {
        // 移動先インデックスを計算
        int maxPage = 1;
        int dir = -1;
        if (right)
        {
            WorldInfo[] aryWorldList = bookNormalMode_ ? UserInfo.NormalWorldList.ToArray() : UserInfo.EventWorldList.Concat(UserInfo.WeeklyChallengeWorldList).ToArray();
            // An empty list yields 0 and so one page, avoiding -1.
            int wslLen = aryWorldList.Length == 0 ? 0 : aryWorldList.Length - 1;
            maxPage = (wslLen / MAX_BOOK_OBJECT) + 1;
            dir = 1;
        }
        if (this.bookListPage == maxPage) return;
        this.bookListPage += dir;
        updateArrow_WorldSelect();
    }

    private void updateArrow_WorldSelect()
    {
        WorldInfo[] aryWorldList = bookNormalMode_ ? UserInfo.NormalWorldList.ToArray() : UserInfo.EventWorldList.Concat(UserInfo.WeeklyChallengeWorldList).ToArray();
        int wslLen = aryWorldList.Length == 0 ? 0 : aryWorldList.Length - 1;
        int maxPage = (wslLen / MAX_BOOK_OBJECT) + 1;

        // The left arrow shows only past page 1; the right arrow only before maxPage. For example,
        // with 13 worlds on page 3, left is shown and right is hidden.
        bool isActive = (maxPage <= 1 || this.bookListPage <= 1) ? false : true;
        getChildObject((int)eObject.BTN_WORLD_SELECT_ARROW_LEFT).SetActive(isActive);
        isActive = (maxPage <= 1 || this.bookListPage >= maxPage) ? false : true;
        getChildObject((int)eObject.BTN_WORLD_SELECT_ARROW_RIGHT).SetActive(isActive);
    }

    private void CalcListPage_ForceMove( )
    {
        // If no world matches, the page is 1. The loop does not stop at a match, so the last
        // matching index decides the page.
        int pageNumber = 0;
        if( this.bookNormalMode_ )
        {
            List<WorldInfo> worldList = UserInfo.NormalWorldList;
            for( int i = 0 ; i < worldList.Count ; ++i )
            {
                // Normal worlds match on WorldID and event worlds on EventID, against the same
                // Common.ForceMoveID.
                if( worldList[ i ].WorldID == Common.ForceMoveID )
                {
                    pageNumber = i;
                }
            }
        }
        else
        {
            List<WorldInfo> worldList = UserInfo.EventWorldList;
            for( int i = 0 ; i < worldList.Count ; ++i )
            {
                if( worldList[ i ].EventID == Common.ForceMoveID )
                {
                    pageNumber = i;
                }
            }
        }

        // Index to 1-based page. For example, index 7 gives 7/6+1 = 2.
        this.bookListPage = ( pageNumber / SceneDecoration.MAX_BOOK_OBJECT ) + 1;
    }

    //============================================
    //
    //============================================
    private void playWorldInAnimation()
    {
        //選択した本を開く
        bookObjectList_[btnSelectIndex_].playOpenAnim();
    }

    //============================================
    //
    //============================================
    private bool isPlayAnimation()
    {
        return bookObjectList_[btnSelectIndex_].isPlayOpenAnim();
    }

    #region child_only
    //============================================
    // キッズ初期化
    // こどもワールド
    //============================================
    private void kidsBookInitialize(bool first = false)
    {
        // Hides the same decoration UI as bookInitialize, but shows the kids password screen
        // instead of book slots.
        getChildObject((int)eObject.DECORATION_COL).SetActive(false);
        getChildObject((int)eObject.DECORATION_HOME_MENU).SetActive(false);
        getChildObject((int)eObject.DECO_HOME_MENU_COL_PARENT).SetActive(false);
        setEnableHomeWindowIcon(false);
        if (KidsWorld_ == null)
        {
            KidsWorld_ = getChildObject((int)eObject.KIDS_WORLD_SELECT).GetComponent<KidsPassword>();
        }

        // Marks the kids branch, which later steps read to choose KidsLoop and to skip
        // BookAnimInit.
        kidsWorld_ = true;

        // first is true only on the circle-fade entry; the other kids entries pass false.
        KidsWorld_.KidsWorldSelectStart(first);
    }
    #endregion child_only

    private void bookSwipeCheck()
    {
        // A swipe right asks for the previous page and a swipe left for the next. Each is used
        // only while the matching arrow is visible, so swipes never go past the page bounds.
        if (InputManager.Swipe.update())
        {
            switch (InputManager.Swipe.State)
            {
                case InputManager.CSwipe.eState.Right:
                    if (getChildObject((int)eObject.BTN_WORLD_SELECT_ARROW_LEFT).activeInHierarchy == false) break;
                    buttonId_ = eButtonIdHome.WORLD_SELECT_ARROW_LEFT;
                    break;
                case InputManager.CSwipe.eState.Left:
                    if (getChildObject((int)eObject.BTN_WORLD_SELECT_ARROW_RIGHT).activeInHierarchy == false) break;
                        buttonId_ = eButtonIdHome.WORLD_SELECT_ARROW_RIGHT;
                    break;
            }
        }
    }

    private void worldSelect()
    {
        // The choice is stored in UserInfo for the stage; the asset list is built afterwards.
        UserInfo.PlayWorld = selectWorldId_;
        UserInfo.PlayWorldType = selectWorldType_;
        UserInfo.PlayEvent = selectEventId_;
        //アセットロードの必要なものリストを作成する
        SetNeedAssetNameList_NowPlaying();
        // With no assets to load the flow skips loading: kids go directly to StageSelect and
        // normal books to the open animation.
        if (AssetNameList_NowPlaying_ == null || AssetNameList_NowPlaying_.Length <= 0)
        {
            //ワールド移動へ
            if (kidsWorld_)
            {
                phase_ = ePhase.StageSelect;
                subPhase_ = 0;
            }
            else
            {
                subPhase_ = (int)eBookPhase.BookAnimInit;
            }
        }
        else
        {
            //ロード開始
            SystemRoot.AssetManagerScript.resetRequestLoad(true);
            SystemRoot.AssetManagerScript.AssetBandleDataLoad(AssetNameList_NowPlaying_, false, true);

            //ロードの最低時間設定
            assetWaitTime_ = 15;
            subPhase_ = (int)eBookPhase.AssetLoadInit;
        }
    }

    /// <summary>
    /// Filled by SetNeedAssetNameList_NowPlaying; null or empty means the selected world needs no
    /// loading.
    /// </summary>
    private string[] AssetNameList_NowPlaying_ = null;
    
    #region gadget

    #endregion gadget

    #region step_six
    private bool isFirstSelect_ = false;

    private int selectEventId_furniture = 0;

#endregion step_six

    #region home_contener
    //アニメーション
    private UITweener tween_EventBar = null;
    private UITweener tween_EventBannaer = null;

    //ステージから戻ってくるときに使う変数
    private bool gotoStageSelect_ = false;

    /// <summary>
    /// コレ貯めイベント用変数
    /// </summary>
    private List<EventReward> eventRewardList_;
    private GameObject eventRewardObj_ = null;
    private EventMainUI_SubWindow_GetReward eventRewardScript_ = null;

    #endregion home_contener

    #region adapt_shop_to_menu
    private bool kaguUpdateFlag_ = false;
    //イベント情報ボタンからコンテストページに飛ぶ用
    private bool reqEventContestWebView = false;
    #endregion adapt_shop_to_menu

    private int depthCount_ = 0;
    private List<DecorationObjectData.DecoOnObject> checkList_;
    
    /// <summary>
    /// 1-based page of the book list, used with MAX_BOOK_OBJECT to pick the list range for the
    /// slots.
    /// </summary>
    private int bookListPage;

    private bool bAssetLoadError = false;

    /// <summary>
    /// Set by CreateCommonDialog before its Type is changed, as in the locked-world case.
    /// </summary>
    CommonDialog Dialog_ = null;

    /// <summary>
    /// Rule-page web view opened by OpenTuffyHelp; it is non-null only while that page is open.
    /// </summary>
    private WebviewWrapper webView = null;

    /// <summary>
    /// Tutorial labels for the home screen, fixed at build time.
    /// </summary>
    static readonly eTutorialLabel[] helpList_Home_ = new eTutorialLabel[]
    {
        eTutorialLabel.HOME_OrderFurniture_01,
        eTutorialLabel.HOME_OrderAfter_01,
        eTutorialLabel.HOME_GotoGacha_01,
        eTutorialLabel.HOME_GotoForge_01,
        eTutorialLabel.HOME_AllRelease_01,
        eTutorialLabel.HOME_Option_01,
        eTutorialLabel.HOME_RockSetting_01,
        eTutorialLabel.FRIEND_Clap_01,
        eTutorialLabel.HOME_TouchFurniture_01,
    };

    /// <summary>
    /// Tutorial labels for the furniture screen, fixed at build time.
    /// </summary>
    static readonly eTutorialLabel[] helpList_Furniture_ = new eTutorialLabel[]
    {
        eTutorialLabel.HOME_Houcehold_Enter_01,
        eTutorialLabel.HOUCEHOLD_Set_01,
        eTutorialLabel.HOUCEHOLD_Order_01,
        eTutorialLabel.HOUCEHOLD_SetFurniture_01,
        eTutorialLabel.HOUCEHOLD_Save_01,
        eTutorialLabel.HOUCEHOLD_Material_01,
        eTutorialLabel.HOUCEHOLD_Sale_01,
    };
}
