using System.Collections.Generic;
using System.Diagnostics;
using Database;
using UnityEngine;
using Rect = UnityEngine.Rect;

namespace StageSelect
{
public class SceneStageSelect : ManageObject
{
    private string[] ObjectArray = new[]
    {
        "Camera",                            // eObject.CAMERA
        "pickel_select",                     // eObject.PICKEL_SELECT
        "stage_select",                      // eObject.STAGE_SELECT
        "HomeBackButton",                    // eObject.HOME_BACK
        "goButton",                          // eObject.GO
        "HomeBackButton_set",                // eObject.BACK
        "pickelselect_scroll",               // eObject.STAGE_IMAGE_TOP
        "pickelselect_sc_top",               // eObject.STAGE_IMAGE_START
        "pickelselect_sc_box",               // eObject.STAGE_IMAGE_FLOOR
        "pickelselect_m_Label",              // eObject.STAGE_LENGTH
        "pickel_select_bg_U_Button",         // eObject.STAGE_IMAGE_U_BTN
        "pickel_select_bg_D_Button",         // eObject.STAGE_IMAGE_D_BTN
        "scorebonus_btn",                    // eObject.STAGE_SCOREBONUS_BTN
        "stage_select_panel",                // eObject.STAGE_TOP
        "stage_level",                       // eObject.STAGE_LEVEL
        "stage_scroll_bar",                  // eObject.SCROLL_BAR
        "rankboard_root",                    // eObject.RANK_BOARD
        "pickel_select_sozai_cl_00",         // eObject.NORMAL_BLOCK_0
        "pickel_select_sozai_cl_01",         // eObject.NORMAL_BLOCK_1
        "pickel_select_sozai_cl_02",         // eObject.NORMAL_BLOCK_2
        "pickel_select_sozai_cl_03",         // eObject.NORMAL_BLOCK_3
        "pickel_select_sozai_cl_04",         // eObject.NORMAL_BLOCK_4
        "stage_select_kagu_big_tex",         // eObject.SAMPLE_TEXTURE
        "stageselect_set_box_Button",        // eObject.SAMPLE_OPEN
        "stageselect_set_box",               // eObject.UNDER_PANEL_TOP
        "pickel_window_top",                 // eObject.PICKEL_WINDOW_TOP
        "pickel_detail_window_root",         // eObject.PICKEL_DETAIL_TOP
        "omakaseButton",                     // eObject.PICKEL_AUTO_BUTTON
        "omakaseButton2",                    // eObject.PICKEL_AUTO_TOKKO_BUTTON
        "jump_root",                         // eObject.JUMP_ROOT
        "jump_close",                        // eObject.JUMP_CLOSE
        "stageselect_jamp_Button",           // eObject.JUMP_OPEN_BTN
        "jump_btn_1",                        // eObject.JUMP_BTN_1
        "jump_btn_2",                        // eObject.JUMP_BTN_2
        "jump_btn_3",                        // eObject.JUMP_BTN_3
        "jump_btn_4",                        // eObject.JUMP_BTN_4
        "jump_btn_5",                        // eObject.JUMP_BTN_5
        "jump_btn_6",                        // eObject.JUMP_BTN_6
        "jump_btn_7",                        // eObject.JUMP_BTN_7
        "jump_btn_8",                        // eObject.JUMP_BTN_8
        "jump_btn_9",                        // eObject.JUMP_BTN_9
        "jump_btn_10",                       // eObject.JUMP_BTN_10
        "jump_btn_11",                       // eObject.JUMP_BTN_11
        "jump_btn_12",                       // eObject.JUMP_BTN_12
        "jump_btn_13",                       // eObject.JUMP_BTN_13
        "jump_btn_14",                       // eObject.JUMP_BTN_14
        "jump_btn_15",                       // eObject.JUMP_BTN_15
        "life_down_panel",                   // eObject.STAMINA_ANIM_TOP
        "pickel_select_sozai_panel",         // eObject.NORMAL_COLOR_BOARD
        "pickelselect_scroll_bar",           // eObject.PICKEL_STAGE_SCROLL_BAR
        "scorebonus",                        // eObject.SCOREBONUS
        "stage_star_comp_label",             // eObject.WORLDSTAR
        "stage_comp_label",                  // eObject.FURNITURE_COMP
        "stage_comp_m_label",                // eObject.FURNITURE_COMP_TITLE
        "objectivescore_Window",             // eObject.STAR_SCORE_BOARD
        "objectivescore_mask",               // eObject.STAR_SCORE_BOARD_MASK
        "objectivescore_btn",                // eObject.STAR_SCORE_OPEN_BTN
        "objectivescore_Window_cancel_button",// eObject.STAR_SCORE_CLOSE_BTN
        "1star_objectivescore_Label",        // eObject.STAR_1_SCORE_LABEL
        "2star_objectivescore_Label",        // eObject.STAR_2_SCORE_LABEL
        "3star_objectivescore_Label",        // eObject.STAR_3_SCORE_LABEL
        "4star_objectivescore_Label",        // eObject.STAR_4_SCORE_LABEL
        "4star_conditions_label",            // eObject.STAR_4_TITLE_LABEL
        "5star_objectivescore_Label",        // eObject.STAR_5_SCORE_LABEL
        "5star_conditions_label",            // eObject.STAR_5_TITLE_LABEL
        "4star",                             // eObject.STAR_4_TOP
        "5star",                             // eObject.STAR_5_TOP
        "pickel_select_tuffy_btn",           // eObject.TUFFY_HELP_BTN
        "pickel_select_tuffy_panel",         // eObject.TUFFY_HELP_PANEL_TOP
        "pickel_select_tuffy_label",         // eObject.TUFFY_HELP_TEXT
        "continue_msg",                      // eObject.CONTINUE_COUNT
        "PizzleOptionButton",								// eObject.EFFECT_SETTING_BUTTON
        "PizzleOptionButton_Label",					// eObject.EFFECT_SETTING_BUTTON_LABEL
        "puzzle_option_dialbox",						// eObject.EFFECT_SETTING_DIALOG
				"tutorial_collision",								// eObject.TUTORIAL_COLLISION
				"DisplaySwitchButton",               // eObject.SCOREVIEW_BTN
        "DisplaySwitchButton_Label",         // eObject.SCOREVIEW_LABEL
        "stage_select_kagu",						      // eObject.WORLD_FURNITURE_ROOT
				"stage_star",                      // eObject.PICKELSELECT_STAGESTAR_ROOT
        "gacha_banner_texture",	// eObject.EVENT_GACHABANNER_TEX
        "stage_select_gacha_banner",// eObject.EVENT_GACHABANNER_BTN
                "stage_event_point",         // eObject.STAGE_RANKING_POINTRATE
	"life_down_info",         //eObject.LIFE_DOWN_INFO
			"life_down_info_lab",         //eObject.LIFE_DOWN_INFO_LAB
            "pickel_select_capture_btn",        // eObject.PICKEL_SELECT_CAPTURE_BTN
            "event_help_tuffy_btn",
	};

	private List<StageMass> StageMass_;
	private List<StageShortCut> ShortCut_;
	private Camera Camera_;
	private GameObject PickelSelectTop_;
	private GameObject FloorImageOrg_;
	private GameObject TomJerry_;
	private GameObject JumpBoard_;
	private GameObject STAGE_BG_;
	private GameObject CHARA_;
	private UISprite PickelSelectImage_;
	private UIButton HomeBackButton_;
	private UIButton GoButton_;
	private UIButton BackButton_;
	private UIButton StageImageUp_;
	private UIButton StageImageDown_;
	private UIButton JumpButton_;
	private UIButton JumpCloseButton_;
	private UIButton SampleCloseButton_;
	private UIButton SampleOpenButton_;
	private UIButton PickelAutoButton_;
	private UIButton PickelAutoTokkoButton_;
	private UIButton ScoreBonusButton_;
	private UIButton StarScoreOpenButton_;
	private UIButton StarScoreCloseButton_;
	private TweenPosition CharaMove_;
	private TweenPosition JumpBoardMove_;
	private TweenPosition StarScoreBoardMove_;
	private UIScrollView ScrollView_;
	private UIDragScrollView DragScrollView_;
	private UIScrollBar ScrollBar_;
	private UISprite MotifImage_;
	private UILabel GoButtonLabel_;
	private Color GoButtonMainColor_;
	private Color GoButtonEffectColor_;
	private UILabel AutoButtonLabel1_;
	private UILabel AutoButtonLabel2_;
	private Color AutoButtonMainColor_;
	private Color AutoButtonEffectColor_;
	private UILabel RetButtonLabel_;
	private Color RetButtonMainColor_;
	private Color RetButtonEffectColor_;
	private Vector3 WindowStartPos_;
	private Vector3 WindowEndPos_;
	private Vector3 CharaOffset_;
	private int world_;
	private int touchStage_;
	private int touchPickel_;
	private int JumpId_;
	private bool start_;
	private bool ret_;
	private ePhase Phase_;
	private ePhase phaseAfterWebview;
	private eSubPhase subPhase_;
	private PuzzleGame.StageParam StageParam_;
	private List<FloorImage> FloorList_;
	private PickelSelect PicWindw_;
	private PickelDetail PicDetail_;
	private int sel_stage_;
	private StaminaAnimation staminaAnim_;
	private SSCharaAnimation charaAnim_;
	private UIScrollBar StaeImageScrollBar_;
	private ObjectScoreBonus ScoreBonus_;
	private RankBoard m_RankBoard;
	private bool isStageImageLoaded;
	private CommonDialog CautionDialog_;
	private SpStarUI[] SpStarUI_;
	private UILabel[] SpStarScore_;
	private UILabel[] SpStarTitle_;
	private UISprite[] PickelNormalStarSprite_;
	private UISprite[] PickelSpStarSprite_;
	private WorldInfo currentWorldInfo;
	private WebviewWrapper webView;
	private EventInfo nowEventInfo;
	private float JumpMoveDX_;
	private float JumpMoveDY_;
	private bool JumpMoveInit_;
	private float JumpMoveR_;
	private Vector3 JumpMovePos_;
	private float bgWidth_ = 1f;

	private enum eObject
	{
		CAMERA,                       // eObject.CAMERA
		PICKEL_SELECT,                // eObject.PICKEL_SELECT
		STAGE_SELECT,                 // eObject.STAGE_SELECT
		HOME_BACK,                    // eObject.HOME_BACK
		GO,                           // eObject.GO
		BACK,                         // eObject.BACK
		STAGE_IMAGE_TOP,              // eObject.STAGE_IMAGE_TOP
		STAGE_IMAGE_START,            // eObject.STAGE_IMAGE_START
		STAGE_IMAGE_FLOOR,            // eObject.STAGE_IMAGE_FLOOR
		STAGE_LENGTH,                 // eObject.STAGE_LENGTH
		STAGE_IMAGE_U_BTN,            // eObject.STAGE_IMAGE_U_BTN
		STAGE_IMAGE_D_BTN,            // eObject.STAGE_IMAGE_D_BTN
		STAGE_SCOREBONUS_BTN,         // eObject.STAGE_SCOREBONUS_BTN
		STAGE_TOP,                    // eObject.STAGE_TOP
		STAGE_LEVEL,                  // eObject.STAGE_LEVEL
		SCROLL_BAR,                   // eObject.SCROLL_BAR
		RANK_BOARD,                   // eObject.RANK_BOARD
		NORMAL_BLOCK_0,               // eObject.NORMAL_BLOCK_0
		NORMAL_BLOCK_1,               // eObject.NORMAL_BLOCK_1
		NORMAL_BLOCK_2,               // eObject.NORMAL_BLOCK_2
		NORMAL_BLOCK_3,               // eObject.NORMAL_BLOCK_3
		NORMAL_BLOCK_4,               // eObject.NORMAL_BLOCK_4
		SAMPLE_TEXTURE,               // eObject.SAMPLE_TEXTURE
		SAMPLE_OPEN,                  // eObject.SAMPLE_OPEN
		UNDER_PANEL_TOP,              // eObject.UNDER_PANEL_TOP
		PICKEL_WINDOW_TOP,            // eObject.PICKEL_WINDOW_TOP
		PICKEL_DETAIL_TOP,            // eObject.PICKEL_DETAIL_TOP
		PICKEL_AUTO_BUTTON,           // eObject.PICKEL_AUTO_BUTTON
		PICKEL_AUTO_TOKKO_BUTTON,     // eObject.PICKEL_AUTO_TOKKO_BUTTON
		JUMP_ROOT,                    // eObject.JUMP_ROOT
		JUMP_CLOSE,                   // eObject.JUMP_CLOSE
		JUMP_OPEN_BTN,                // eObject.JUMP_OPEN_BTN
		JUMP_BTN_1,                   // eObject.JUMP_BTN_1
		JUMP_BTN_2,                   // eObject.JUMP_BTN_2
		JUMP_BTN_3,                   // eObject.JUMP_BTN_3
		JUMP_BTN_4,                   // eObject.JUMP_BTN_4
		JUMP_BTN_5,                   // eObject.JUMP_BTN_5
		JUMP_BTN_6,                   // eObject.JUMP_BTN_6
		JUMP_BTN_7,                   // eObject.JUMP_BTN_7
		JUMP_BTN_8,                   // eObject.JUMP_BTN_8
		JUMP_BTN_9,                   // eObject.JUMP_BTN_9
		JUMP_BTN_10,                  // eObject.JUMP_BTN_10
		JUMP_BTN_11,                  // eObject.JUMP_BTN_11
		JUMP_BTN_12,                  // eObject.JUMP_BTN_12
		JUMP_BTN_13,                  // eObject.JUMP_BTN_13
		JUMP_BTN_14,                  // eObject.JUMP_BTN_14
		JUMP_BTN_15,                  // eObject.JUMP_BTN_15
		STAMINA_ANIM_TOP,             // eObject.STAMINA_ANIM_TOP
		NORMAL_COLOR_BOARD,           // eObject.NORMAL_COLOR_BOARD
		PICKEL_STAGE_SCROLL_BAR,      // eObject.PICKEL_STAGE_SCROLL_BAR
		SCOREBONUS,										// eObject.SCOREBONUS
		WORLDSTAR,										// eObject.WORLDSTAR
		FURNITURE_COMP,								// eObject.FURNITURE_COMP
		FURNITURE_COMP_TITLE,					// eObject.FURNITURE_COMP_TITLE
		STAR_SCORE_BOARD,							// eObject.STAR_SCORE_BOARD
		STAR_SCORE_BOARD_MASK,				// eObject.STAR_SCORE_BOARD_MASK
		STAR_SCORE_OPEN_BTN,					// eObject.STAR_SCORE_OPEN_BTN
		STAR_SCORE_CLOSE_BTN,					// eObject.STAR_SCORE_CLOSE_BTN
		STAR_1_SCORE_LABEL,						// eObject.STAR_1_SCORE_LABEL
		STAR_2_SCORE_LABEL,						// eObject.STAR_2_SCORE_LABEL
		STAR_3_SCORE_LABEL,						// eObject.STAR_3_SCORE_LABEL
		STAR_4_SCORE_LABEL,						// eObject.STAR_4_SCORE_LABEL
		STAR_4_TITLE_LABEL,						// eObject.STAR_4_TITLE_LABEL
		STAR_5_SCORE_LABEL,						// eObject.STAR_5_SCORE_LABEL
		STAR_5_TITLE_LABEL,						// eObject.STAR_5_TITLE_LABEL
		STAR_4_TOP,       						// eObject.STAR_4_TOP
		STAR_5_TOP,       						// eObject.STAR_5_TOP
		TUFFY_HELP_BTN,								// eObject.TUFFY_HELP_BTN
		TUFFY_HELP_PANEL_TOP,					// eObject.TUFFY_HELP_PANEL_TOP
		TUFFY_HELP_TEXT,							// eObject.TUFFY_HELP_TEXT
		CONTINUE_COUNT,								// eObject.CONTINUE_COUNT
		EFFECT_SETTING_BUTTON,				// eObject.EFFECT_SETTING_BUTTON
		EFFECT_SETTING_BUTTON_LABEL,	// eObject.EFFECT_SETTING_BUTTON_LABEL
		EFFECT_SETTING_DIALOG,				// eObject.EFFECT_SETTING_DIALOG
		TUTORIAL_COLLISION,						// eObject.TUTORIAL_COLLISION
		SCOREVIEW_BTN,                // eObject.SCOREVIEW_BTN
		SCOREVIEW_LABEL,              // eObject.SCOREVIEW_LABEL
		WORLD_FURNITURE_ROOT,         // eObject.WORLD_FURNITURE_ROOT
		PICKELSELECT_STAGESTAR_ROOT,  // eObject.PICKELSELECT_STAGESTAR_ROOT
		EVENT_GACHABANNER_TEX,        // eObject.EVENT_GACHABANNER_TEX
		EVENT_GACHABANNER_BTN,        // eObject.EVENT_GACHABANNER_BTN
		STAGE_RANKING_POINTRATE,      // eObject.STAGE_RANKING_POINTRATE
		LIFE_DOWN_INFO,
		LIFE_DOWN_INFO_LAB,
        PICKEL_SELECT_CAPTURE_BTN,
        EVENT_HELP_TUFFY_BTN,
	}

	private enum ePhase
	{
		ASSET_INIT,
		ASSET_WAIT,

        // 失敗時Tips表示
        GIVEUP_TIPS_INIT,
        GIVEUP_TIPS_WAIT,

		// ステージ画面に移行
		FADE_IN,

		// チュートリアル
		TUTORIAL_INIT,
		TUTORIAL_WAIT,

		//初回起動時アカウント作成
		NAME_ENTRY_INIT,
		NAME_ENTRY_WAIT,

		//名前設定
		NW_USERSETNAME_INIT,
		NW_USERSETNAME_WAIT,

		// チュートリアル2
		TUTORIAL_INIT2,
		TUTORIAL_WAIT2,

		START_ANIM,
		START_ANIM2,

		// ステージ画面
		STAGE_SELECT,

		//世界のキセキ画面
		WORLD_FURNITURE_INIT,
		WORLD_FURNITURE_WAIT,

		STAGE_SELECT_MOVE,
		TUTORIAL2_END_WAIT,

		STAGEIMAGE_WAIT,

		//イベント一覧
		NW_EVENT_LIST_ALL_INIT,
		NW_EVENT_LIST_ALL_WAIT,

		//ピッケル一括リスト
		NW_PICKEL_LIST_ALL_INIT,
		NW_PICKEL_LIST_ALL_WAIT,

		//トライアルピッケル取得
		NW_TRIALPICKEL_LIST_INIT,
		NW_TRIALPICKEL_LIST_WAIT,

		// ピッケル選択
		PICKEL_FADEIN,

		STAGE_IMAGE,
		PICKEL_SEL_IN,
		PICKEL_SELECT,
		PICKEL_SEL_OUT,
		PICKEL_FADEOUT,
		PICKEL_DETAIL,

		// プレイ
		GAME_NW_MAT_INIT,
		GAME_NW_MAT_WAIT,
		GAME_NW_PUZZLESTART_INIT,
		GAME_NW_PUZZLESTART_WAIT,
		GAME_NW_EVENT_COUNT_INIT,
		GAME_NW_EVENT_COUNT_WAIT,
		GAME_NW_ANALYTICS_WAIT,
		GAME_STAMINA_ANIM_INIT,
		GAME_STAMINA_ANIM,
		GAME_START,
		GAME_START_WAIT,


		//-----------------------
		SHORTCUT_OPEN,						// ショートカットを開く
		SHORTCUT_SELECT,					// ショートカット選択
		SHORTCUT_CLOSE,						// ショートカットを閉じる
		SHORTCUT_MOVE,						// ショートカット移動中

		PICKEL_TUFFY_HINT,            // タフィーのヒント
    WEBVIEW_WAIT,                 // WebView待機（ヒント用）

		// 効果と演出設定ダイアログ
		EFFECT_SETTING_INIT,
		EFFECT_SETTING_WAIT,

		//世界のキセキ画面
		STAGE_FURNITURE_INIT,
		STAGE_FURNITURE_WAIT,

		EVENT_END_DIALOG,            // イベント終了ポップアップ            

		SCENE_CHANGE_WAIT,           // シーンチェンジ待ち

		END,
	};

	public enum eStageSelectKind
	{
		NormalAndEvent = 0,
		Kids,
		Weekly
	}

	private enum eSubPhase
	{
		NON,
		RANKBORD_NET_INIT,
		RANKBORD_NET_WAIT,
		CAUTION_WAIT,
	}

	// ボタンID
	private enum eButtonId
	{
		NON = 0,
		BACK = 1,
		START = 2,
		EFFECT_SETTING = 3,
		SCORE_VIEW = 4,
		WORLD_FURNITURE = 5,
		EVENT_GACHABANNER = 6,
		PickelSelect = 1000,  // 1000-1199
		PickelMaterialSort = 1200, // 1200-
		ScoreBonusOffsetID = 7000,//スコアボーナス
		TutorialCollision = 6000,//チュートリアルで当たり判定
	}

	private class SpStarUI
	{
		public string strTitle = string.Empty;
		public int iValue = 0;
		public int iSType = 0;

		public SpStarUI()
		{
			strTitle = string.Empty;
			iValue = 0;
			iSType = 0;
		}
		public SpStarUI(string strTitle,int iValue,int iSType)
		{
			this.strTitle = strTitle;
			this.iValue = iValue;
			this.iSType = iSType;
		}
		public SpStarUI(ExStarCondition condition)
		{
			if (condition == null) return;
			strTitle = condition.MakeTitleString();
			iValue = condition.value1;
			iSType = condition.type;//ExStarConditionType
		}
	}

	public override void initialize()
	{
		 UserPickel.mountAll();
		 UserPickel.mountPickelMasterDataList();

		if (UserInfo.PlayWorld < 1)
		{
			UserInfo.PlayWorld = 1;
		}
		if (UserInfo.PlayStage < 1)
		{
			UserInfo.PlayStage = 1;
		}
		// Uturnによりここに来た時にWorldType.Normalになる可能性があります。
		if (UserInfo.PlayWorldType < WorldInfo.eWorldType.Normal)
		{
			UserInfo.PlayWorldType = WorldInfo.eWorldType.Normal;
		}

    UserInfo.PlayEvent = Mathf.Max(0, UserInfo.PlayEvent);

    nowEventInfo = EventListMng.GetEventInfo(UserInfo.PlayEvent, false);


		setChildObjectList(ObjectArray);


		if (!TutorialManager.IsSee(eTutorialLabel.TUTORIAL_STAGE5_CLEAR))
		{
			getChildObject((int)eObject.TUTORIAL_COLLISION).SetActive(true);
			ButtonMessage.Attach(getChildObject((int)eObject.TUTORIAL_COLLISION), (int)eButtonId.TutorialCollision);
		}
		else
		{
			getChildObject((int)eObject.TUTORIAL_COLLISION).SetActive(false);
		}

		// ワールド名表示
    currentWorldInfo = UserInfo.GetWorldInfo(UserInfo.PlayWorld, UserInfo.PlayWorldType, UserInfo.PlayEvent);
    UILabel worldLabel = getChildObject((int)eObject.UNDER_PANEL_TOP).transform.FindChild("stage_name_label").GetComponent<UILabel>();
    worldLabel.text = currentWorldInfo.WorldName;

		currentWorldInfo.IsNew = false;
		GameCommon.SNS_STAGE_NAME = currentWorldInfo.WorldName;

		switch (UserInfo.PlayWorldType)
		{
			case WorldInfo.eWorldType.Normal:
				WorldDataBase_ = MasterData.World.GetNormal(UserInfo.PlayWorld);
				break;
			case WorldInfo.eWorldType.Kids:
				break;
			case WorldInfo.eWorldType.Event:
				if (UserInfo.PlayEvent > EventInfo.sc_WeeklyEventID)
				{
					WorldDataBase_ = MasterData.World.GetEvent(UserInfo.PlayEvent);
				}
				else
				{
					WorldDataBase_ = MasterData.World.GetWeekly(UserInfo.PlayWorld);
				}
				break;
			case WorldInfo.eWorldType.WeeklyChallange://ウィークリーチャレンジ
				WorldDataBase_ = MasterData.World.GetWeeklyChallange(UserInfo.PlayWorld);
				break;
		}

		Camera_ = getChildObject((int)eObject.CAMERA).GetComponent<Camera>();

		int stage_max = 0;

		if (UserInfo.PlayMode == ePlayMode.Kids)
		{
			StageSelectKind_ = eStageSelectKind.Kids;
		}
		else if (UserInfo.PlayMode == ePlayMode.Weekly)
		{
			StageSelectKind_ = eStageSelectKind.Weekly;
		}
		else
		{
			StageSelectKind_ = eStageSelectKind.NormalAndEvent;
		}


		string AssetName = M_WorldMasterManager.GetAssetName(UserInfo.PlayWorld, UserInfo.PlayWorldType, UserInfo.PlayEvent);
		string assetPath = M_WorldMasterManager.GetResPath(UserInfo.PlayWorld, UserInfo.PlayWorldType, UserInfo.PlayEvent);

		if (StageSelectKind_ != eStageSelectKind.Weekly)
		{
			getChildObject((int)eObject.PICKEL_SELECT).SetActive(false);
			start_ = false;
			ret_ = false;
			world_ = UserInfo.PlayWorld;
			touchStage_ = -1;
			touchPickel_ = -1;

			if (world_ <= 0)
			{
				world_ = 1;
			}

			GameObject DebugMenu;
			DebugMenu = new GameObject("StageSelectDebug");
			DebugMenu.transform.parent = GameObject.Find("DebugMenu").transform;

			GameObject loadBg = Common.resourceLoad_Asset(AssetName, assetPath + "prefab/stage_select_bg");
			GameObject bg = UnityEngine.Object.Instantiate(loadBg);
			bg.name = "stage_select_bg";
			bg.transform.parent = getChildObject((int)eObject.STAGE_TOP).transform;
			bg.transform.localScale = Vector3.one;
			bg.transform.localPosition = Vector3.zero;
			STAGE_BG_ = bg;

			StageMass_ = new List<StageMass>();
			GameObject parent = STAGE_BG_;
			Transform target = null;
			int iCnt = 1;
			do
			{
				target = parent.transform.Find("stage_select_mas_" + iCnt);
				if (target != null)
				{
					StageMass mass = null;
					if (StageSelectKind_ == eStageSelectKind.Kids)
					{
						mass = new StageMass(target.gameObject, UserInfo.PlayWorld, UserInfo.PlayWorldType, iCnt,UserInfo.PlayEvent, getChildObject((int)eObject.STAGE_LEVEL), 0, false,getChildObject((int)eObject.STAGE_RANKING_POINTRATE),0);
					}
					else
					{
						WorldStage stage = WorldDataBase_.FindStage(iCnt);
						mass = new StageMass(target.gameObject, UserInfo.PlayWorld, UserInfo.PlayWorldType, iCnt, UserInfo.PlayEvent, getChildObject((int)eObject.STAGE_LEVEL), stage.difficulty, stage.IsExStar(), getChildObject((int)eObject.STAGE_RANKING_POINTRATE), stage.rp_ratio / 100f);
					}
					StageMass_.Add(mass);

					if (UserInfo.isStageOpen(UserInfo.PlayWorld, UserInfo.PlayWorldType, iCnt - 1, UserInfo.PlayEvent))
					{
						stage_max = iCnt - 1;
					}
				}
				iCnt++;
			} while (target != null);

			if (UserInfo.UnlockToolRank < 2)
			{
				for (int i = 0; i < stage_max; i++)
				{
					StageMass_[i].SetOpen(false);
				}
				StageMass_[stage_max].SetOpen(true);
			}

			int newOpenStage = UserInfo.NewOpenStage(UserInfo.PlayWorld, UserInfo.PlayWorldType, UserInfo.PlayEvent, -1);
			if ( newOpenStage < 1)
			{
				//まだ一回も開始していない場合
				newOpenStage = Mathf.Min(UserInfo.PlayStage, stage_max + 1);
			}
			UserInfo.PlayStage = newOpenStage;


			ScrollBar_ = getChildObject((int)eObject.SCROLL_BAR).GetComponent<UIScrollBar>();
			ScrollView_ = getChildObject((int)eObject.STAGE_TOP).GetComponent<UIScrollView>();
			ScrollView_.panel.SetRect(ScrollView_.panel.clipOffset.x, ScrollView_.panel.clipOffset.y, ScrollView_.panel.height / Camera_.pixelHeight * Camera_.pixelWidth, ScrollView_.panel.height);
			ScrollView_.ResetPosition();

			DragScrollView_ = getChildObject((int)eObject.STAGE_TOP).GetComponent<UIDragScrollView>();

			GameObject loadChara = Common.resourceLoad("world_data/characters/stage_select_cha");
			GameObject chara = UnityEngine.Object.Instantiate(loadChara);
			chara.transform.parent = STAGE_BG_.transform;
			chara.transform.localScale = Vector3.one;
			chara.transform.localPosition = loadChara.transform.localPosition;
			TomJerry_ = chara;
			CharaOffset_ = TomJerry_.transform.localPosition;

			CharaMove_ = TomJerry_.AddComponent<TweenPosition>();
			CharaMove_.duration = 0.6f;
			CharaMove_.from = SetCharacter(UserInfo.PlayStage);
			CharaMove_.to = CharaMove_.from;
			CHARA_ = TomJerry_;

			{
				charaAnim_ = new SSCharaAnimation(CHARA_);
				charaAnim_.playAnimation(SSCharaAnimation.eAnim.Sleepy);
			}

			StartWait_ = 0;

			float width1 = STAGE_BG_.GetComponent<UISprite>().width;
			float width2 = STAGE_BG_.transform.Find("stage_select_bg_r").GetComponent<UISprite>().width;
			bgWidth_ = width1 + width2;


			ButtonMessage.Attach(getChildObject((int)eObject.SAMPLE_OPEN), (int)eButtonId.WORLD_FURNITURE);

			getChildObject((int)eObject.WORLD_FURNITURE_ROOT).SetActive(false);
			getChildObject((int)eObject.STAGE_SELECT).SetActive(true);
			if (StageSelectKind_ == eStageSelectKind.Kids)
			{
				getChildObject((int)eObject.UNDER_PANEL_TOP).SetActive(false);
			}

	    SystemRoot.SceneManagerScript.StartCoroutine(StartAnimCoroutin());

    }
		else
		{
			UserInfo.PlayStage = UserInfo.PlayWorld;
			getChildObject((int)eObject.STAGE_SELECT).SetActive(false);
			getChildObject((int)eObject.PICKELSELECT_STAGESTAR_ROOT).SetActive(false);
		}

		StaeImageScrollBar_ = getChildObject((int)eObject.PICKEL_STAGE_SCROLL_BAR).GetComponent<UIScrollBar>();
		HomeBackButton_ = getChildObject((int)eObject.HOME_BACK).GetComponent<UIButton>();
		GoButton_ = getChildObject((int)eObject.GO).GetComponent<UIButton>();
		BackButton_ = getChildObject((int)eObject.BACK).GetComponent<UIButton>();
		PickelAutoButton_ = getChildObject((int)eObject.PICKEL_AUTO_BUTTON).GetComponent<UIButton>();
		ScoreBonusButton_ = getChildObject((int)eObject.STAGE_SCOREBONUS_BTN).GetComponent<UIButton>();
		PickelAutoTokkoButton_ = getChildObject((int)eObject.PICKEL_AUTO_TOKKO_BUTTON).GetComponent<UIButton>();

		EventDelegate.Add(HomeBackButton_.onClick, CallHomeBackButton);
		EventDelegate.Add(BackButton_.onClick, CallRetButton);
		EventDelegate.Add(GoButton_.onClick, CallGoButton);
		EventDelegate.Add(PickelAutoButton_.onClick, PickelAutoSetNormal);
		EventDelegate.Add(ScoreBonusButton_.onClick,ScoreBonusButton);
		EventDelegate.Add(PickelAutoTokkoButton_.onClick, PickelAutoSetTokko);

		GoButtonLabel_ = ((GoButton_).transform.Find("goButton_Label")).GetComponent<UILabel>();
		GoButtonMainColor_ = GoButtonLabel_.color;
		GoButtonEffectColor_ = GoButtonLabel_.effectColor;

		AutoButtonLabel1_ = (PickelAutoButton_.transform.Find("omakaseButton_Label1")).GetComponent<UILabel>();
		AutoButtonLabel2_ = (PickelAutoButton_.transform.Find("omakaseButton_Label2")).GetComponent<UILabel>();
		AutoButtonMainColor_ = AutoButtonLabel1_.color;
		AutoButtonEffectColor_ = AutoButtonLabel1_.effectColor;

		RetButtonLabel_ = (BackButton_.transform.Find("Back_Label")).GetComponent<UILabel>();
		RetButtonMainColor_ = RetButtonLabel_.color;
		RetButtonEffectColor_ = RetButtonLabel_.effectColor;

		PickelSelectTop_ = getChildObject((int)eObject.PICKEL_SELECT);
		PickelSelectImage_ = PickelSelectTop_.transform.FindChild("pickel_select_panel").gameObject.transform.Find("pickel_select_bg").gameObject.GetComponent<UISprite>();
		FloorImageOrg_ = getChildObject((int)eObject.STAGE_IMAGE_FLOOR);
		StageImageUp_ = getChildObject((int)eObject.STAGE_IMAGE_U_BTN).GetComponent<UIButton>();
		StageImageDown_ = getChildObject((int)eObject.STAGE_IMAGE_D_BTN).GetComponent<UIButton>();

		FloorImageOrg_.SetActive(false);

		JumpButton_ = getChildObject((int)eObject.JUMP_OPEN_BTN).GetComponent<UIButton>();
		EventDelegate.Add(JumpButton_.onClick, JumpBoaardOpen);

		JumpBoard_ = getChildObject((int)eObject.JUMP_ROOT);
		JumpBoardMove_ = getChildObject((int)eObject.JUMP_ROOT).transform.FindChild("jump_board").GetComponent<TweenPosition>();

		ShortCut_ = new List<StageShortCut>();

		stage_max = 0;
		if (StageSelectKind_ != eStageSelectKind.Kids)
		{
			int loop = Mathf.Clamp(WorldDataBase_.stage.Count, 1, 15);
			for (int i = 0; i < loop; i++)
			{
				ShortCut_.Add(new StageShortCut(getChildObject((int)eObject.JUMP_BTN_1 + i), UserInfo.PlayWorld, UserInfo.PlayWorldType, i + 1, UserInfo.PlayEvent, WorldDataBase_.FindStage(i + 1).difficulty));
				if (UserInfo.isStageOpen(UserInfo.PlayWorld, UserInfo.PlayWorldType, i, UserInfo.PlayEvent))
				{
					stage_max = i;
				}
				ShortCut_[i].clear.SetActive(StageMass_ != null ? StageMass_[i].clear : false);
			}

			if (UserInfo.UnlockToolRank < 2)
			{
				for (int i = 0; i < stage_max; i++)
				{
					ShortCut_[i].SetOpen(false);
				}
				ShortCut_[stage_max].SetOpen(true);
			}

			JumpCloseButton_ = getChildObject((int)eObject.JUMP_CLOSE).GetComponent<UIButton>();
			EventDelegate.Add(JumpCloseButton_.onClick, JumpClose);
		}

		if (StageSelectKind_ == eStageSelectKind.NormalAndEvent || (StageSelectKind_ == eStageSelectKind.Weekly && UserInfo.PlayWorldType == WorldInfo.eWorldType.WeeklyChallange))
		{

			string path = assetPath + "prefab/pz_motif_block";
			GameObject load = Common.resourceLoad_Asset(AssetName, path);
			GameObject stMotif = NGUITools.AddChild(getChildObject((int)eObject.PICKEL_WINDOW_TOP), load);
			MotifImage_ = stMotif.transform.FindChild("base").GetComponent<UISprite>();
			MotifImage_.gameObject.SetActive(false);

		}
		else
		{
			MotifImage_ = null;
		}

		Phase_ = ePhase.ASSET_INIT;
		subPhase_ = eSubPhase.NON;
        
	    staminaAnim_ = new StaminaAnimation(getChildObject((int)eObject.STAMINA_ANIM_TOP));

    Common.enableShopOpen = (UserInfo.PlayWorldType != WorldInfo.eWorldType.Kids);

    var currentEvent = EventListMng.GetEventInfo_WorldID(UserInfo.PlayWorld, UserInfo.PlayEvent);
		switch (StageSelectKind_ )
		{
			case eStageSelectKind.NormalAndEvent:
			case eStageSelectKind.Kids:
				switch (UserInfo.PlayMode)
				{
					case ePlayMode.Event://サンプル画像
						if (currentEvent != null && currentEvent.IsFurnitureEvent())
						{
							SystemRoot.SceneManagerScript.StartCoroutine(loadSampleTexture());
						}
						break;
					default://サンプル画像
						SystemRoot.SceneManagerScript.StartCoroutine(loadSampleTexture());
						break;
				}
				break;
			case eStageSelectKind.Weekly:
				break;
		}
		ScoreBonus_ = new ObjectScoreBonus();
		ScoreBonus_.Type = ObjectScoreBonus.eType.PLAYWORLD;
		ScoreBonus_.offsetButtonId = (int)eButtonId.ScoreBonusOffsetID;
		ScoreBonus_.setupObject(define.eManages.DECO_SCOREBONUS, getChildObject((int)eObject.SCOREBONUS));

		if ( null != ScoreBonusButton_ )
		{
			ScoreBonusButton_.gameObject.SetActive(0 < UserInfo.UnlockToolRank);
		}


		UILabel starLabel = getChildObject((int)eObject.WORLDSTAR).GetComponent<UILabel>();
		StarInfo currentSi = UserInfo.SearchPlayStarInfo();
		if (null != starLabel && currentSi != null)
		{
			starLabel.text = "" + (currentSi.Num + currentSi.SpNum) + "個";
		}

		if (currentEvent == null || currentEvent.IsFurnitureEvent())
		{
			UILabel compLabel = getChildObject((int)eObject.FURNITURE_COMP).GetComponent<UILabel>();
			compLabel.text = "" + UserInfo.PlayWorldFurnitureComplete() + "%";
		}
		else
		{
			getChildObject((int)eObject.FURNITURE_COMP).SetActive(false);
			getChildObject((int)eObject.FURNITURE_COMP_TITLE).SetActive(false);
			getChildObject((int)eObject.SAMPLE_OPEN).SetActive(false);
		}

		SystemRoot.SetLoadingObjectActive(false);

    if (StageSelectKind_ == eStageSelectKind.NormalAndEvent)
    {
		    StarScoreBoardMove_ = getChildObject((int)eObject.STAR_SCORE_BOARD).GetComponent<TweenPosition>();
		    StarScoreBoardMove_.gameObject.SetActive(false);
		    getChildObject((int)eObject.STAR_SCORE_BOARD_MASK).SetActive(false);

		    StarScoreOpenButton_ = getChildObject((int)eObject.STAR_SCORE_OPEN_BTN).GetComponent<UIButton>();
		    StarScoreCloseButton_ = getChildObject((int)eObject.STAR_SCORE_CLOSE_BTN).GetComponent<UIButton>();
		    EventDelegate.Add(StarScoreOpenButton_.onClick, CallStarScoreBoard);
		    EventDelegate.Add(StarScoreCloseButton_.onClick, CallStarScoreBoard);
        
    }
		else
		{
			getChildObject((int)eObject.STAR_SCORE_OPEN_BTN).SetActive(false);
		}


		getChildObject((int)eObject.TUFFY_HELP_PANEL_TOP).SetActive(false);

    if (UserInfo.PlayWorldType != WorldInfo.eWorldType.Kids)
		{
			GameObject tuffyButton = null;
      if ( currentWorldInfo.Type == WorldInfo.eWorldType.WeeklyChallange )
      {
        tuffyButton = getChildObject((int)eObject.PICKEL_SELECT_CAPTURE_BTN);
        tuffyButton.SetActive(true);
        getChildObject((int)eObject.TUFFY_HELP_BTN).SetActive(false);
      }
      else
      {
        tuffyButton = getChildObject((int)eObject.TUFFY_HELP_BTN);
        tuffyButton.SetActive(true);
        getChildObject((int)eObject.PICKEL_SELECT_CAPTURE_BTN).SetActive(false);
      }

			if( tuffyButton != null )
			{
				EventDelegate.Add( tuffyButton.GetComponent<UIButton>().onClick, TuffyHelpOpen );
			}
		}

		getChildObject((int)eObject.HOME_BACK).gameObject.SetActive(0<UserInfo.UnlockToolRank);
    if (StageSelectKind_ == eStageSelectKind.NormalAndEvent)
    {
			getChildObject((int)eObject.UNDER_PANEL_TOP).SetActive(0<UserInfo.UnlockToolRank);
    }

		m_RankBoard = getChildObject((int)eObject.RANK_BOARD).GetComponent<RankBoard>();

		//演出と効果ボタン
		getChildObject((int)eObject.EFFECT_SETTING_BUTTON).SetActive(!(StageSelectKind_ == eStageSelectKind.Kids));

		ButtonMessage.Attach(getChildObject((int)eObject.EFFECT_SETTING_BUTTON), (int)eButtonId.EFFECT_SETTING);
		getChildObject((int)eObject.EFFECT_SETTING_BUTTON_LABEL).GetComponent<UILabel>().text = Message.Instance.getMessage("stage", 3);

		// 演出と効果設定ダイアログ
		EffectDialog_ = getChildObject((int)eObject.EFFECT_SETTING_DIALOG).GetComponent<EffectSettingDialog>();
		getChildObject((int)eObject.EFFECT_SETTING_DIALOG).SetActive(false);

		//表示切替ボタン
		ButtonMessage.Attach(getChildObject((int)eObject.SCOREVIEW_BTN), (int)eButtonId.SCORE_VIEW);

		StageMassViewTypeButton_ = getChildObject((int)eObject.SCOREVIEW_LABEL).GetComponent<UILabel>();
		bool tutorialCheck = TutorialManager.IsSee(eTutorialLabel.HOME_OrderAfter_01);
		switch (UserInfo.PlayMode)
		{
			case ePlayMode.Normal:
      case ePlayMode.Event:
        tutorialCheck &= ( currentEvent == null || currentEvent.IsFurnitureEvent() );
        SetMassViewType(StageMassViewType_);
				break;
			default:
				tutorialCheck = false;
				break;
		}
		getChildObject((int)eObject.SCOREVIEW_BTN).SetActive(tutorialCheck);

		switch (UserInfo.PlayMode)
		{
			case ePlayMode.Kids:
				break;
			default:
				{
					//スキルリストを同期しておく
					UserPickel.mountSkillList();
				}
				break;
		}

    SpStarScore_ = new UILabel[]
		{ 
			getChildObject((int)eObject.STAR_4_SCORE_LABEL).GetComponent<UILabel>(),
			getChildObject((int)eObject.STAR_5_SCORE_LABEL).GetComponent<UILabel>()
		};
		SpStarTitle_ = new UILabel[]
		{ 
			getChildObject((int)eObject.STAR_4_TITLE_LABEL).GetComponent<UILabel>(),
			getChildObject((int)eObject.STAR_5_TITLE_LABEL).GetComponent<UILabel>()
		};

		// スターの種類に応じた文字列
		string[] normalStarPath = new string[]{
			"pickel_select_panel/pickel_select_bg/stage_star/star_box_star1",
			"pickel_select_panel/pickel_select_bg/stage_star/star_box_star2",
			"pickel_select_panel/pickel_select_bg/stage_star/star_box_star3"
		};
		string[] spStarPath = new string[]{
			"pickel_select_panel/pickel_select_bg/stage_star/star_box_star4",
			"pickel_select_panel/pickel_select_bg/stage_star/star_box_star5"
		};
		// 初期化
		this.PickelNormalStarSprite_ = new UISprite[3];
		for (int i = 0; i < this.PickelNormalStarSprite_.Length; i++)
		{
			this.PickelNormalStarSprite_[i] = this.PickelSelectTop_.transform.Find(normalStarPath[i]).GetComponent<UISprite>();
		}
		this.PickelSpStarSprite_ = new UISprite[2];
		for (int i = 0; i < this.PickelSpStarSprite_.Length; i++)
		{
			this.PickelSpStarSprite_[i] = this.PickelSelectTop_.transform.Find(spStarPath[i]).GetComponent<UISprite>();
		}

		//イベントガチャバナー
		EventInfo pEvent = null;
    switch (UserInfo.PlayMode)
    {
      case ePlayMode.Event:
        pEvent = nowEventInfo;
        break;
      default:
        break;
    }
    var hasEvent = (null == pEvent);
    getChildObject((int)eObject.EVENT_GACHABANNER_BTN).SetActive(!hasEvent);
		if(pEvent != null)
		{
			ButtonMessage.Attach(getChildObject((int)eObject.EVENT_GACHABANNER_BTN), (int)eButtonId.EVENT_GACHABANNER);
			pEvent.SetTexture(EventInfo.eTextureKind.Banner_Gacha, getChildObject((int)eObject.EVENT_GACHABANNER_TEX).GetComponent<UITexture>());
		}

    getChildObject((int)eObject.LIFE_DOWN_INFO).SetActive(1 < currentWorldInfo.PlayStamina);
    getChildObject((int)eObject.LIFE_DOWN_INFO_LAB).GetComponent<UILabel>().text = "-" + currentWorldInfo.PlayStamina;

        GameObject eventHelp = getChildObject((int)eObject.EVENT_HELP_TUFFY_BTN);
        if (null != eventHelp)
        {
            if ( UserInfo.PlayMode == ePlayMode.Event && nowEventInfo != null && !string.IsNullOrEmpty(nowEventInfo.URL_Hint))
            {
                eventHelp.SetActive(true);
                EventDelegate.Add(eventHelp.GetComponent<UIButton>().onClick, EventTuffyHelpOpen);
            }
            else
            {
                eventHelp.SetActive(false);
            }
        }
	}

	// 情報イベントのテクスチャ読み込み
  private System.Collections.IEnumerator loadSampleTexture()
  {
		string textureUrl = UserInfo.GetWorldInfo(UserInfo.PlayWorld, UserInfo.PlayWorldType, UserInfo.PlayEvent).ImgURL;

    WWW www = new WWW(textureUrl);
    yield return www;

    if (getChildObject((int)eObject.SAMPLE_TEXTURE))
    {
      UITexture tex = getChildObject((int)eObject.SAMPLE_TEXTURE).GetComponent<UITexture>();
      if (string.IsNullOrEmpty(www.error ))
      {
        tex.mainTexture = www.texture;
      }
    }
  }

	/// <summary>
	/// サーバーから取得したマスターを元にステージのパラメータを生成します。
	/// </summary>
	private void CreateStageParam()
	{
		StageParam_ = new PuzzleGame.StageParam(define.eScenes.StageSelect);
	}

	/// <summary>
	/// ステージイメージを作成します
	/// </summary>
	/// <returns></returns>
	private System.Collections.IEnumerator CreateStageImage()
	{
		Vector3 stImagePos = getChildObject((int)eObject.STAGE_IMAGE_START).transform.localPosition;
		getChildObject((int)eObject.STAGE_IMAGE_START).transform.localPosition = stImagePos;

		FloorList_ = new List<FloorImage>();
		PeriodList stage = StageParam_.StageData;
        yield return SystemRoot.SceneManagerScript.StartCoroutine(LoadPeriodInfo( stage ));
        yield return SystemRoot.SceneManagerScript.StartCoroutine(LoadColorInfo(stage));

		yield return true;

		getChildObject((int)eObject.STAGE_SCOREBONUS_BTN).SetActive(WorldInfo.eWorldType.Normal == UserInfo.PlayWorldType);

		LoadPuzzlePickel();
		GoButtonEnable();

		string mes = string.Format(Message.Instance.getMessage("puzzle", 2), WorldDataBase_.FindStage(UserInfo.PlayStage).continue_count.ToString());
		getChildObject((int)eObject.CONTINUE_COUNT).GetComponent<UILabel>().text = mes;
		getChildObject((int)eObject.STAGE_IMAGE_TOP).GetComponent<UIScrollView>().ResetPosition();
		LoadStarState();
		isStageImageLoaded = true;
	}

	/// <summary>
	/// 待機するかどうか
	/// </summary>
	/// <param name="sw"></param>
	/// <returns>true:読み込む false:待機</returns>
	private bool IsWait(Stopwatch sw)
	{
		if (sw.ElapsedMilliseconds > 100)
		{
			sw.Reset();
			sw.Start();
			return true;
		}
		return false;
	}

  /// <summary>
  /// ステージイメージ画像作成
  /// </summary>
  /// <returns></returns>
  private System.Collections.IEnumerator LoadPeriodInfo( PeriodList stage )
	{
		Stopwatch sw = new Stopwatch();
		sw.Start();

		int totalLength = 0;
		int sprtStart = 0;

		for (int i = 0; i < stage.list.Count; i++)
		{
			int length = 0;
			Period period = stage.list[i];
			for (int j = 0; j < period.list.Count; j++)
			{
				if (period.list[j].fix > 0)
				{
					length += GetFixGroupLength(period.list[j].blockgroup, period.list[j].fix);
				}
				else
				{
					length += GetBlockgroupLength(period.list[j].blockgroup, period.list[j].difficultymin);
				}
				if (IsWait(sw))
				{
					yield return null;
				}
			}
			totalLength += length;

			FloorImage floorData = new FloorImage(i, getChildObject((int)eObject.STAGE_IMAGE_FLOOR), length, totalLength, sprtStart);
			FloorList_.Add(floorData);
			sprtStart += floorData.imageHeight;

			// ボタンイベント設定
			EventDelegate.Add(floorData.btn.onClick, CallPickelSelect);

			if (StageSelectKind_ != eStageSelectKind.Weekly || UserInfo.PlayWorldType == WorldInfo.eWorldType.WeeklyChallange)
			{
				int stefc_motif = stage.list[i].motif;
				MotifList list = MasterData.Motif.Find(stefc_motif);
				floorData.SetMotif(list, MotifImage_.atlas);
			}
			else
			{
				floorData.MotifHidden();
			}
			floorData.RecommendSkillIdList = UserPickel.SearchRecommendSkillIDList(
				UserInfo.PlayMotif,
				floorData.Stefc_motif,
				UserInfo.PlayStage,
				i,
				nowEventInfo,
				WorldDataBase_,
				StageParam_.GetGimmickByPeriod(i));

			if (IsWait(sw))
			{
				yield return null;
			}

		}
		yield break;
	}

  /// <summary>
  /// カラー情報
  /// </summary>
  /// <param name="period"></param>
  /// <returns></returns>
  private System.Collections.IEnumerator LoadColorInfo(PeriodList period)
	{
		Stopwatch sw = new Stopwatch();
		sw.Start();

		for (int i = 0; i < 5; i++)
		{
			getChildObject((int)eObject.NORMAL_BLOCK_0 + i).SetActive(false);
		}

		if (StageSelectKind_ != eStageSelectKind.Weekly)
		{
			int n = 0;
			int bit = 0;

			for (int loop = 0; loop < period.list.Count; loop++)
			{
				Database.ColorInfoSet info = MasterData.Color.Find(period.list[loop].color);
				for (int i = 0; i < info.list.Count; i++)
				{
					GameCommon.eBlockColor colorType = (GameCommon.eBlockColor)info.list[i].color;
					switch (colorType)
					{
						case GameCommon.eBlockColor.RED:
							SetNormalBlockSpriteName(0, ref bit, ref n);
							break;
						case GameCommon.eBlockColor.ORANGE:
							SetNormalBlockSpriteName(1, ref bit, ref n);
							break;
						case GameCommon.eBlockColor.YELLOW:
							SetNormalBlockSpriteName(2, ref bit, ref n);
							break;
						case GameCommon.eBlockColor.GREEN:
							SetNormalBlockSpriteName(3, ref bit, ref n);
							break;
						case GameCommon.eBlockColor.WATER:
							SetNormalBlockSpriteName(4, ref bit, ref n);
							break;
						case GameCommon.eBlockColor.BLUE:
							SetNormalBlockSpriteName(5, ref bit, ref n);
							break;
						case GameCommon.eBlockColor.PURPLE:
							SetNormalBlockSpriteName(6, ref bit, ref n);
							break;
					}
				}
				if (IsWait(sw))
				{
					yield return null;
				}
			}
        }
		else
		{
			//ウィークリーは参照しない
			getChildObject((int)eObject.NORMAL_COLOR_BOARD).SetActive(false);
		}
	}

	/// <summary>
	/// ステージの獲得状況表示
	/// </summary>
	private void LoadStarState()
	{
		int star_num = UserInfo.PossetionNormalStar(UserInfo.PlayWorld, UserInfo.PlayWorldType, (UserInfo.PlayStage - 1), UserInfo.PlayEvent, 0);
		for (int i = 0; i < 3; i++)
		{
			PickelNormalStarSprite_[i].spriteName = (i + 1 <= star_num) ? "stageselect_star_on" : "stageselect_star_off";
		}
		bool[] bSpStar = UserInfo.PossetionSpecialStarArray(UserInfo.PlayWorld, UserInfo.PlayWorldType, (UserInfo.PlayStage - 1), UserInfo.PlayEvent);
		for (int i = 0; i < 2; i++)
		{
			PickelSpStarSprite_[i].spriteName = bSpStar[i] ? "stageselect_star_on" + (i + 2) : "stageselect_star_off";
		}
		//スペシャルスターの獲得状況表示
		LoadExStarState();
	}
	/// <summary>
	/// スペシャルスターの状態
	/// </summary>
	private void LoadExStarState()
	{
		Database.WorldStage wStage = WorldDataBase_.FindStage(UserInfo.PlayStage);
		Database.ExStarCondition[] exStar = MasterData.ExStar.Find(wStage.ex_star);
		SpStarUI_ = new SpStarUI[2];
		for (int i = 0; i < SpStarUI_.Length; i++)
		{
			if (i < exStar.Length)
			{
				SpStarUI_[i] = new SpStarUI(exStar[i]);
			}
			else
			{
				SpStarUI_[i] = new SpStarUI();
			}
		}
		GameObject[] SpTopObj = new GameObject[]{
			getChildObject((int)eObject.STAR_4_TOP),
			getChildObject((int)eObject.STAR_5_TOP),
		};
		int[] eStarBorder = AnotherStarManager.getExStarBorder(wStage);
		for (int i = 0; i < 2; i++)
		{
			int Score = 0;
			if (i < eStarBorder.Length)
			{
				Score = eStarBorder[i];
			}
			SetActiveSpecialStar(this.PickelSelectTop_.transform, this.PickelSpStarSprite_[i], this.SpStarUI_[i], this.SpStarScore_[i], this.SpStarTitle_[i],SpTopObj[i], Score);
		}
	}//LoadExStarState


	private void SetActiveSpecialStar(Transform trTop, UISprite scrStar, SpStarUI scrSpStar, UILabel scrScore,UILabel scrTitle, GameObject goTop, int score)
	{
		bool flg = scrSpStar.iSType > 0;
		if (null != scrStar)
		{
			scrStar.gameObject.SetActive(flg);
		}
		if (goTop)
		{
			goTop.SetActive(flg);
		}
		if (flg)
		{
			if (scrScore)
			{
				scrScore.text = score.ToString();
			}
			if (scrTitle)
			{
				if (!string.IsNullOrEmpty(scrSpStar.strTitle))
				{
					scrTitle.text = string.Format(scrSpStar.strTitle, scrSpStar.iValue);
				}
				else
				{
					scrTitle.text = string.Empty;
				}
			}
		}
	}

  /// <summary>
  /// ブロックグループのサイズ
  /// </summary>
  /// <param name="blockgroup"></param>
  /// <param name="difficulty"></param>
  /// <returns></returns>
  private int GetBlockgroupLength(int blockgroup, int difficulty)
	{
		List<BlockGroupData> bgdataList = null;
		if (blockgroup == 1)
		{
			bgdataList = MasterData.Block.line5.start;
			int i = 0;
			for (; i < bgdataList.Count; ++i)
			{
				if (bgdataList[i].difficulty == difficulty)
				{
					break;
				}
			}
			return bgdataList[i].list[0].square.Count / GameCommon.TOM_BLOCK_COLUMN_MAX;
		}
		else if (blockgroup == 2 || blockgroup == 4)
		{
			bgdataList = MasterData.Block.line5.normal;
			int i = 0;
			for (; i < bgdataList.Count; ++i)
			{
				if (bgdataList[i].difficulty == difficulty)
				{
					break;
				}
			}
			return bgdataList[i].list[0].square.Count / GameCommon.TOM_BLOCK_COLUMN_MAX;
		}
		else if (blockgroup == 3)
		{
			bgdataList = MasterData.Block.line5.goal;
			int i = 0;
			for (; i < bgdataList.Count; ++i)
			{
				if (bgdataList[i].difficulty == difficulty)
				{
					break;
				}
			}
			return bgdataList[i].list[0].square.Count / GameCommon.TOM_BLOCK_COLUMN_MAX;
		}
		return 0;
	}

  private void SetNormalBlockSpriteName(int shift, ref int bit, ref int n)
	{
		if ((bit & (1 << shift)) == 0)
		{
			bit |= 1 << shift;
			getChildObject((int)eObject.NORMAL_BLOCK_0 + n).SetActive(true);
			UISprite sprite = getChildObject((int)eObject.NORMAL_BLOCK_0 + n).GetComponent<UISprite>();
			sprite.spriteName = "pickelselect_sozai_color_0" + shift;

			n++;
		}
	}


  /// <summary>
  /// 不確定配置オブジェクトのサイズ
  /// </summary>
  /// <param name="blockgroup"></param>
  /// <param name="fix"></param>
  /// <returns></returns>
  private int GetFixGroupLength(int blockgroup, int fix)
	{
		List<BlockGroupData> bgdataList = null;
		BlockGroup bgJson = null;
		if (blockgroup == 1)
		{
			bgdataList = MasterData.Block.line5.start;
			for (int i = 0; i < bgdataList.Count; i++)
			{
				bgJson = bgdataList[i].list.Find((BlockGroup x) => { return x.id == fix; });
				if (bgJson != null)
				{
					break;
				}
			}
		}
		else if (blockgroup == 2)
		{
			bgdataList = MasterData.Block.line5.normal;
			for (int i = 0; i < bgdataList.Count; i++)
			{
				bgJson = bgdataList[i].list.Find((BlockGroup x) => { return x.id == fix; });
				if (bgJson != null)
				{
					break;
				}
			}
		}
		else if (blockgroup == 3)
		{
			bgdataList = MasterData.Block.line5.goal;
			for (int i = 0; i < bgdataList.Count; i++)
			{
				bgJson = bgdataList[i].list.Find((BlockGroup x) => { return x.id == fix; });
				if (bgJson != null)
				{
					break;
				}
			}
		}
		else
		{
			return 0;
		}
		return bgJson.square.Count / GameCommon.TOM_BLOCK_COLUMN_MAX;
	}

	public override void update()
	{
		switch (Phase_)
		{
			case ePhase.TUTORIAL_WAIT2:
			case ePhase.STAGE_SELECT:
			case ePhase.TUTORIAL_WAIT:
				//Phase_を変えようとする場合はボタンをロックする
				if (ButtonEscapeManager.GetInst().IsEnableDialog())
				{
					return;
				}
				if (ButtonEscapeManager.GetInst().CreateDialogReq)
				{
					ButtonEscapeManager.GetInst().CreateDialog(getGameObject());

					return;
				}
				break;
			default:
				//Phase_を変えようとする場合はボタンをロックする
				if (ButtonEscapeManager.GetInst().IsEnableDialog())
				{
					ButtonEscapeManager.GetInst().CreateDialog(getGameObject());
					return;
				}
				ButtonEscapeManager.GetInst().CreateDialogReq = false;
				break;
		}

		switch (Phase_)
		{
			case ePhase.GAME_STAMINA_ANIM:
			case ePhase.GAME_START_WAIT:
			case ePhase.START_ANIM:
			case ePhase.START_ANIM2:
			case ePhase.STAGEIMAGE_WAIT:
				ButtonEscapeManager.GetInst().SetIgnoreFrame();
				break;
			default:
				break;
		}

		switch (Phase_)
		{

			case ePhase.ASSET_INIT:
				SystemRoot.SoundManagerScript.BgmAssetbundleLoad(SoundManager.eBgm.WORLD);
				Phase_ = ePhase.ASSET_WAIT;
				break;

			case ePhase.ASSET_WAIT:
				if (!SystemRoot.AssetManagerScript.IsAssetLoaded(SystemRoot.SoundManagerScript.getAssetbundleName(SoundManager.eBgm.WORLD)))
				{
					break;
				}

				SystemRoot.SoundManagerScript.BgmPlay(SoundManager.eBgm.WORLD);
				Phase_ = ePhase.GIVEUP_TIPS_INIT;
				break;

			case ePhase.GIVEUP_TIPS_INIT:
				if (Common.Flag.Get(16/* 直撃/超絶失敗 */))
				{
					//一度失敗しているならばTipsを流してあげる
					Common.Flag.Remove(16/* 直撃/超絶失敗 */);

					{
						TipsManager.eTipsKind kind = TipsManager.eTipsKind.GiveUp;
						//フェード終了後に表示するTipsを選ぶ
						SystemRoot.TipsScript.StartTips(true, Mathf.CeilToInt(GiveUpTipsTime_ * 100), kind);
						Phase_ = ePhase.GIVEUP_TIPS_WAIT;
						GiveUpWaitTime_ = 0f;
					}
				}
				else
				{
					Phase_ = ePhase.FADE_IN;
				}
				break;

			case ePhase.GIVEUP_TIPS_WAIT:
				{
					GiveUpWaitTime_ += Time.deltaTime;

					SystemRoot.TipsScript.LoadCnt = Mathf.CeilToInt(GiveUpWaitTime_ * 100f);//Tips

					if (GiveUpWaitTime_ > GiveUpTipsTime_)
					{
						SystemRoot.TipsScript.StopTips();//遷移先のTipsに入れ替える

						Phase_ = ePhase.FADE_IN;
					}
				}
				break;

			case ePhase.FADE_IN:
				if (!SystemRoot.TipsScript.IsEnd)
				{
					break;
				}
				FadeInProc();

				break;

			case ePhase.TUTORIAL_INIT:
				if (!TutorialManager.IsSee(eTutorialLabel.STAGESELECT_01))
				{
					TutorialManager.SetReqDialog(eTutorialLabel.STAGESELECT_01, false, false, true);
				}
				else if (UserInfo.ClearStageNum >= 7)
				{
					TutorialManager.SetReqDialog(eTutorialLabel.STAGESELECT_CollectStar_01, false, false, true);
				}
				Phase_ = ePhase.TUTORIAL_WAIT;
				break;

			case ePhase.TUTORIAL_WAIT:
				if (!TutorialManager.IsExec())
				{
					if (TutorialManager.IsSee(eTutorialLabel.STAGESELECT_SetNameEntry_01))
					{
						Phase_ = ePhase.TUTORIAL_INIT2;
					}
					else if (!TutorialManager.IsSee(eTutorialLabel.STAGESELECT_EntryNameAfter_01))
					{
						Phase_ = ePhase.NAME_ENTRY_INIT;
					}
					else
					{
						TutorialManager.SetFlag(55, true, true);
						TutorialManager.SendFlag_Server();
						Phase_ = ePhase.TUTORIAL_INIT2;
					}
				}
				break;

			case ePhase.NAME_ENTRY_INIT:
				DragScrollView_.enabled = false;
				GameObject load = (UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("Prefabs/tutorial/name_entryRoot")) as GameObject);
				entryUserName_ = load.GetComponent<EntryUserName>();
				if (entryUserName_)
				{
					SystemRoot.SceneManagerScript.SetActive_Cocpit(false);
					HalpButton_Question.SetEnable(false);
					Phase_ = ePhase.NAME_ENTRY_WAIT;
				}
				break;

			case ePhase.NAME_ENTRY_WAIT:
				if (entryUserName_.IsEnd())
				{
					Phase_ = ePhase.NW_USERSETNAME_INIT;
				}
				break;

			case ePhase.NW_USERSETNAME_INIT:
				Phase_ = ePhase.NW_USERSETNAME_WAIT;
				break;

			case ePhase.NW_USERSETNAME_WAIT:
				if (SystemRoot.Network_Ctrl_.NetworkConnect_END())
				{
					UnityEngine.Object.Destroy(entryUserName_.gameObject);
					Phase_ = ePhase.TUTORIAL_INIT2;
					string category = GoogleAnalyticsManager.EventCategoryStr[0];
					string action = GoogleAnalyticsManager.EventActionStr[0];
					string label = "名前入力";
					GoogleAnalyticsManager.Instance.LogEvent(category, action, label, 1);
					SystemRoot.SceneManagerScript.SetActive_Cocpit(true);
					HalpButton_Question.SetEnable(true);
				}
				break;

			case ePhase.TUTORIAL_INIT2:
				if (SystemRoot.Network_Ctrl_.NetworkConnect_END())
				{
					if (!TutorialManager.IsSee(eTutorialLabel.STAGESELECT_EntryNameAfter_01))
					{
						TutorialManager.SetReqDialog(eTutorialLabel.STAGESELECT_EntryNameAfter_01, false, false, true);
						Phase_ = ePhase.TUTORIAL_WAIT2;
					}
					else
					{
						SetHelpList_Select();
						StageMassButtonEnable(true);
						Phase_ = ePhase.STAGE_SELECT;
					}
				}
				break;

			case ePhase.TUTORIAL_WAIT2:
				if (!TutorialManager.IsExec())
				{
					StageMassButtonEnable(true);
					SetHelpList_Select();
					Phase_ = ePhase.STAGE_SELECT;
				}
				break;

			case ePhase.STAGE_SELECT:
				switch (subPhase_)
				{
					case eSubPhase.NON:
						StageSelectProc();
						break;

					case eSubPhase.RANKBORD_NET_INIT:
						SystemRoot.Network_Ctrl_.FriendRanking(
							world: world_,
							world_type: UserInfo.PlayWorldType,
							stage: sel_stage_,
							eventId: UserInfo.PlayEvent);
						subPhase_ = eSubPhase.RANKBORD_NET_WAIT;
						break;

					case (eSubPhase.RANKBORD_NET_WAIT):
						if (SystemRoot.Network_Ctrl_.NetworkConnect_END())
						{
							subPhase_ = eSubPhase.NON;
							m_RankBoard.SetOpen(UserInfo.PlayWorld, UserInfo.PlayWorldType, sel_stage_, 
								UserInfo.PlayEvent, RankBoard.eType.eStageSelect);
						}
						break;

					case (eSubPhase.CAUTION_WAIT):
						if (!isCautionDialog())
						{
							StageMassButtonEnable(true);
							if (null != CautionDialog_)
							{
								CautionDialog_.Destroy();
							}
							CautionDialog_ = null;
							subPhase_ = eSubPhase.NON;
						}

						break;
				}

				break;

			case ePhase.WORLD_FURNITURE_INIT:
				getChildObject((int)eObject.WORLD_FURNITURE_ROOT).SetActive(true);
				StageSelectFurniture_Manager.GetInst().SetWorld(UserInfo.PlayWorld, UserInfo.PlayWorldType, UserInfo.PlayEvent, 0);
				Phase_ = ePhase.WORLD_FURNITURE_WAIT;
				break;

			case ePhase.WORLD_FURNITURE_WAIT:
				{
				if (StageSelectFurniture_Manager.GetInst().IsEnd())
				{
					getChildObject((int)eObject.WORLD_FURNITURE_ROOT).SetActive(false);
					StageSelectFurniture_Manager.eButtonKind event_id = StageSelectFurniture_Manager.GetInst().GetClickedButtonKind();
					switch (event_id)
					{
						case StageSelectFurniture_Manager.eButtonKind.GoFurniture:
							{
								sceneChange(define.eScenes.Decoration, false, FadeScreen.eType.BLACK);
								//ボタンから遷移
								Common.Flag.Set(18);
							}
							break;
					}

					Phase_ = ePhase.STAGE_SELECT;
				}
				}
				break;


			case ePhase.STAGE_SELECT_MOVE:
				if (!CharacterMoveProc())
				{
					AfterCharaMove();
				}
				break;

			case ePhase.STAGEIMAGE_WAIT:
				if (isStageImageLoaded)
				{
					Phase_ = ePhase.NW_EVENT_LIST_ALL_INIT;
				}
				break;

			case ePhase.NW_EVENT_LIST_ALL_INIT:
				SystemRoot.Network_Ctrl_.EventListAll();
				Phase_ = ePhase.NW_EVENT_LIST_ALL_WAIT;
				break;

			case ePhase.NW_EVENT_LIST_ALL_WAIT:
				if (SystemRoot.Network_Ctrl_.NetworkConnect_END())
				{
					Phase_ = ePhase.NW_PICKEL_LIST_ALL_INIT;
				}
				break;

			case ePhase.NW_PICKEL_LIST_ALL_INIT:
				(HelpManager.getInst()).SetTutorialList(SceneStageSelect.helpList_PickelSelect_);
				if (PicWindw_ == null)
				{
					SystemRoot.Network_Ctrl_.PickelListAll();
				}
				Phase_ = ePhase.NW_PICKEL_LIST_ALL_WAIT;
				break;

			case ePhase.NW_PICKEL_LIST_ALL_WAIT:
				if (SystemRoot.Network_Ctrl_.NetworkConnect_END())
				{
					if (UserInfo.UnlockToolRank >= 2)
					{
						Phase_ = ePhase.NW_TRIALPICKEL_LIST_INIT;
					}
					else
					{
						PickelAutoSetNormal();
						SetPuzzlePickel(true);
						Phase_ = ePhase.GAME_NW_MAT_INIT;
					}
				}
				break;

			case ePhase.NW_TRIALPICKEL_LIST_INIT:
				Phase_ = ePhase.NW_TRIALPICKEL_LIST_WAIT;
				break;

			case ePhase.NW_TRIALPICKEL_LIST_WAIT:
				if (SystemRoot.Network_Ctrl_.NetworkConnect_END())
				{
					PeriodList stage = StageParam_.StageData;
					for (int i = 0; i < stage.list.Count; i++)
					{
						TrialPickel trPickel = EventListMng.GetTrialPickel(
							UserInfo.PlayWorldType,
							StageParam_.CurrentWorldId,
							StageParam_.CurrentStageId, UserInfo.PlayEvent, i);
						if (trPickel != null)
						{
							FloorList_[i].SetPickelBallon(FloorImage.eBallon.Trial);
							UserPickel trialPicel = new UserPickel(0, trPickel.PickelID, trPickel.Level, false);
							FloorList_[i].SetPickel(trialPicel);
						}
					}

					if (PicWindw_ == null)
					{
						GameObject tmpWindow = NGUITools.AddChild(getChildObject((int)eObject.PICKEL_WINDOW_TOP), UnityEngine.Resources.Load("Prefabs/stageselect/pickel_select_window") as GameObject);
						GameObject tmpSort = NGUITools.AddChild(getChildObject((int)eObject.PICKEL_WINDOW_TOP), UnityEngine.Resources.Load("Prefabs/stageselect/pickel_select_sort_panel") as GameObject);
						PicWindw_ = new PickelSelect(tmpWindow, 1000, false, "stage_sel");
						PicWindw_.setSortDialog(tmpSort);
						InputManager.Swipe.initialize();
						InputManager.Swipe.setDistance(70f);
						InputManager.Swipe.setCollider(PicWindw_.getSwipeCollider(), getChildObject((int)eObject.CAMERA).GetComponent<Camera>());
					}

					SystemRoot.SetLoadingObjectActive(false);
					Phase_ = ePhase.PICKEL_FADEIN;
				}
				break;

			case ePhase.PICKEL_FADEIN:
				PickelFadeinProc();
				break;

			case ePhase.STAGE_IMAGE:
#if true
				if (!TutorialManager.IsSee(eTutorialLabel.PICKEL_Select_01))
				{
					TutorialManager.SetReqDialog(eTutorialLabel.PICKEL_Select_01, false, false, true);
				}
				else if (UserInfo.ClearStageNum >= 9 && !TutorialManager.IsSee(eTutorialLabel.STAGESELECT_ToGetScore_01))
				{
					TutorialManager.SetReqDialog(eTutorialLabel.STAGESELECT_ToGetScore_01, false, false, true);
				}
				else if (!TutorialManager.IsSee(eTutorialLabel.STAGESELECT_VeryHardStage_01) && WorldDataBase_.FindStage(UserInfo.PlayStage).difficulty == 5)
				{
					TutorialManager.SetReqDialog(eTutorialLabel.STAGESELECT_VeryHardStage_01, false, false, true);
				}
				else if (StageSelectKind_ == eStageSelectKind.Weekly && UserInfo.PlayWorldType != WorldInfo.eWorldType.WeeklyChallange)
				{
					TutorialManager.SetReqDialog(eTutorialLabel.STAGESELECT_Weekly_01, false, false, true);
				}
#endif
				StageImageProc();
				break;

			case ePhase.PICKEL_SEL_IN:
				getChildObject((int)eObject.STAGE_IMAGE_U_BTN).SetActive(false);
				getChildObject((int)eObject.STAGE_IMAGE_D_BTN).SetActive(false);
				UnderButtonEnable(false);
				Phase_ = ePhase.PICKEL_SELECT;
				break;

			case ePhase.PICKEL_SELECT:
				PickelSelectProc();
				break;

			case ePhase.PICKEL_SEL_OUT:
				getChildObject((int)eObject.STAGE_IMAGE_U_BTN).SetActive(true);
				getChildObject((int)eObject.STAGE_IMAGE_D_BTN).SetActive(true);
				Phase_ = ePhase.STAGE_IMAGE;
				break;

			case ePhase.PICKEL_FADEOUT:
				PickelFadeOutProc();
				break;

			case ePhase.PICKEL_DETAIL:
				PickelDetailLoop();
				break;

			case ePhase.GAME_NW_MAT_INIT:
				SystemRoot.Network_Ctrl_.MaterialListAll();
				Phase_ = ePhase.GAME_NW_MAT_WAIT;
				break;

			case ePhase.GAME_NW_MAT_WAIT:
				if (SystemRoot.Network_Ctrl_.NetworkConnect_END())
				{
					Phase_ = ePhase.GAME_NW_PUZZLESTART_INIT;
				}
				break;

			case ePhase.GAME_NW_PUZZLESTART_INIT:
				SystemRoot.Network_Ctrl_.PuzzleStart();
				Phase_ = ePhase.GAME_NW_PUZZLESTART_WAIT;
				break;

			case ePhase.GAME_NW_PUZZLESTART_WAIT:
				if (SystemRoot.Network_Ctrl_.NetworkConnect_END())
				{
					if (UserInfo.PlayWorldType != WorldInfo.eWorldType.Kids)
					{
						UserInfo.PlayerPrefs_PlayWorld = UserInfo.PlayWorld;
						UserInfo.PlayerPrefs_PlayWorldType = UserInfo.PlayWorldType;
						UserInfo.PlayerPrefs_PlayEvent = UserInfo.PlayEvent;
						UserInfo.PlayerPrefs_PlayStage = UserInfo.PlayStage;
					}

					Phase_ = ePhase.GAME_NW_EVENT_COUNT_INIT;

          Common.enableShopOpen = false;
				}
				else if(SystemRoot.Network_Ctrl_.Status == ENetworkStatus.ERR)//イベントの終了
				{
					switch (SystemRoot.Network_Ctrl_.Code)
					{
						case ENetworkCode.eErrorId_EventTimeOver:
							CreateCommonDialog(Message.Instance.getMessage("eventui", 14));
							Phase_ = ePhase.EVENT_END_DIALOG;
							break;
						default:
							if (getChildObject((int)eObject.STAGE_SELECT).activeSelf)
							{
								StageMassButtonEnable(true);
								Phase_ = PickelSelectTop_.activeSelf ? ePhase.PICKEL_FADEOUT : ePhase.STAGE_SELECT;
							}
							else
							{
								Phase_ = ePhase.STAGE_IMAGE;
							}
							break;
					}
				}
				break;

			case ePhase.GAME_NW_EVENT_COUNT_INIT:
				SystemRoot.Network_Ctrl_.GetTokenCountList();
				Phase_ = ePhase.GAME_NW_EVENT_COUNT_WAIT;
				break;

			case ePhase.GAME_NW_EVENT_COUNT_WAIT:
				if (SystemRoot.Network_Ctrl_.NetworkConnect_END())
				{
					if (StageSelectKind_ != eStageSelectKind.Kids && nowEventInfo != null)
					{
						string AdjustToken = nowEventInfo.GetAdjustEventToken();
						int cnt = EventCountManager.getInstance().GetTokneCnt(AdjustToken, nowEventInfo.EventID);
						if(cnt == 0 )
						{
							AdjustManager.Instance.SetEvent(AdjustToken, nowEventInfo.EventID, true);
						}
					}
					Phase_ = ePhase.GAME_NW_ANALYTICS_WAIT;
				}
				break;

			case ePhase.GAME_NW_ANALYTICS_WAIT:
				if( AdjustManager.Instance.IsEnd() )
				{
					if (UserInfo.PlayWorldType != WorldInfo.eWorldType.Kids)
					{
						Phase_ = ePhase.GAME_STAMINA_ANIM_INIT;
					}
					else
					{
						sceneChange(define.eScenes.Puzzle);
						Phase_ = ePhase.GAME_START;
					}

					SystemRoot.SetLoadingObjectActive(false);
				}
				break;

			case ePhase.GAME_STAMINA_ANIM_INIT:
				staminaAnim_.WindowOpen(UserInfo.Stamina, currentWorldInfo.PlayStamina);
				Phase_ = ePhase.GAME_STAMINA_ANIM;
				break;

			case ePhase.GAME_STAMINA_ANIM:
				if (!staminaAnim_.isAnimationEnd())
				{
					break;
				}

				sceneChange(define.eScenes.Puzzle);
				Phase_ = ePhase.GAME_START;
				break;

			case ePhase.GAME_START:
				UserInfo.LastPlayStage(UserInfo.PlayWorld, UserInfo.PlayWorldType, UserInfo.PlayEvent, UserInfo.PlayStage);
				UserInfo.SavePuzzlePickel();
				Phase_ = ePhase.GAME_START_WAIT;
				break;

			case ePhase.GAME_START_WAIT:
				break;

			case ePhase.SHORTCUT_OPEN:
				ShortcutOpenProc();
				break;

			case ePhase.SHORTCUT_SELECT:
				if (CautionDialog_ == null)
				{
					ShortcutSelectProc();
				}
				else
				{
					if (!CautionDialog_.isOpen())
					{
						CautionDialog_.Destroy();
						CautionDialog_ = null;
					}
				}
				break;

			case ePhase.SHORTCUT_CLOSE:
				ShortcutCloseProc();
				break;

			case ePhase.SHORTCUT_MOVE:
				ShortcutMoveProc();
				break;

			case ePhase.PICKEL_TUFFY_HINT:
				PickelTuffyWait();
				break;

			case ePhase.WEBVIEW_WAIT:
        if (CheckUrl())
        {
          KillWebView();
        }
        else
        {
          WebViewWait();
        }
				break;

			case ePhase.EFFECT_SETTING_INIT:
				getChildObject((int)eObject.EFFECT_SETTING_DIALOG).SetActive(true);
				EffectDialog_.Reset();
				Phase_ = ePhase.EFFECT_SETTING_WAIT;
				break;

			case ePhase.EFFECT_SETTING_WAIT:
				if (EffectDialog_.IsEnd())
				{
					getChildObject((int)eObject.EFFECT_SETTING_DIALOG).SetActive(false);
					EffectDialog_.Reset();
					Phase_ = prevPhase_;
				}
				break;

			case ePhase.STAGE_FURNITURE_INIT:
				getChildObject((int)eObject.WORLD_FURNITURE_ROOT).SetActive(true);
				StageSelectFurniture_Manager.GetInst().SetWorld(UserInfo.PlayWorld, UserInfo.PlayWorldType, UserInfo.PlayEvent, sel_stage_);
				Phase_ = ePhase.STAGE_FURNITURE_WAIT;
				break;

			case ePhase.STAGE_FURNITURE_WAIT:
				{
				if (StageSelectFurniture_Manager.GetInst().IsEnd())
				{
          getChildObject((int)eObject.WORLD_FURNITURE_ROOT).SetActive(false);
					StageSelectFurniture_Manager.eButtonKind event_id = StageSelectFurniture_Manager.GetInst().GetClickedButtonKind();
					switch (event_id)
					{
						case StageSelectFurniture_Manager.eButtonKind.GoFurniture:
							{
								sceneChange(define.eScenes.Decoration, false, FadeScreen.eType.BLACK);
								//ボタンから遷移
								Common.Flag.Set(18);
							}
							break;
					}

					Phase_ = ePhase.STAGE_SELECT;
				}
				}
				break;

			case ePhase.EVENT_END_DIALOG:
				EventDialogWait();
				break;
		}
	}

	private void sceneChange(define.eScenes scene)
	{
		sceneChange(scene, false, FadeScreen.eType.BLACK);
	}

	private void sceneChange(define.eScenes scene, bool add)
	{
		sceneChange(scene, add, FadeScreen.eType.BLACK);
	}


	private void sceneChange(define.eScenes scene, bool add, FadeScreen.eType fadeType)
	{
		sendMessage((add ? SceneManager.eSendMessage.AddScene : SceneManager.eSendMessage.ChangeScene), new System.Object[] { scene, fadeType });

		if (scene == define.eScenes.Puzzle)
		{
			// パズルに移行する際は、パズル結果を無効化する。
			PuzzleGame.PuzzleResultSave.Clear();

			// パズルで裏面を使用するため装飾を殺しておく
			sendMessage(SceneManager.eSendMessage.RequestRemoveScene, define.eScenes.Decoration);
		}
	}

	/// <summary>
	/// ステージ画面に移行
	/// </summary>
	private void FadeInProc()
	{
		SystemRoot.SceneManagerScript.FadeIn(FadeScreen.eType.WHITE);

		// 世界地図
		if (StageSelectKind_ != eStageSelectKind.Weekly)
		{
			StageMassButtonEnable(false);
			Phase_ = ePhase.TUTORIAL_INIT;
		}
		else
		{
			SystemRoot.SetLoadingObjectActive(true);
			StageImageInit();
			Phase_ = ePhase.STAGEIMAGE_WAIT;
		}
	}
	private float StartWait_ = 0;

	private void StartAnim()
	{
		if (!SystemRoot.SceneManagerScript.isFade())
		{
			StartWait_ += Time.deltaTime;
			if (StartWait_ >= 1.0f)
			{
				StartWait_ = 0;
				charaAnim_.playAnimation(SSCharaAnimation.eAnim.Surprised);
				Phase_ = ePhase.START_ANIM2;
			}
		}
	}

	private System.Collections.IEnumerator StartAnimCoroutin()
	{
		while (SystemRoot.SceneManagerScript.isFade())
		{
			yield return null;
		}
		while (StartWait_ < 1.0f)
		{
			StartWait_ += Time.deltaTime;
			yield return null;
		}

		StartWait_ = 0;
		if (null != charaAnim_)
		{
			charaAnim_.playAnimation(SSCharaAnimation.eAnim.Surprised);
		}
    SystemRoot.SceneManagerScript.StartCoroutine(StartAnimCoroutin2());
	}

  private System.Collections.IEnumerator StartAnimCoroutin2()
  {
    while (StartWait_ < 1.0f && charaAnim_.IsPlay() )
    {
      StartWait_ += Time.deltaTime;
      yield return null;
    }
    if (null != charaAnim_)
    {
      charaAnim_.playAnimation(SSCharaAnimation.eAnim.Wait);
    }
  }

  private void StartAnim2()
	{
		StartWait_ += Time.deltaTime;
		if (StartWait_ >= 1.0f)
		{
			StageMassButtonEnable(true);
			charaAnim_.playAnimation(SSCharaAnimation.eAnim.Wait);
			SetHelpList_Select();
			Phase_ = ePhase.STAGE_SELECT;
		}
	}


	/// <summary>
	/// ステージ選択
	/// </summary>
	private void StageSelectProc()
	{
		DragScrollView_.enabled = !TutorialManager.IsExecAny() && TutorialManager.IsSee(eTutorialLabel.STAGESELECT_EntryNameAfter_01);

		if (!SystemRoot.SceneManagerScript.isFade())
		{
			if (ret_)
			{
				ret_ = false;
				if (Common.Flag.Get(12/* ステージ回数制限のリトライ */))
				{
					//プレイを行う前にパズルから戻って来た
					int backStage = UserInfo.LastPlayStage(UserInfo.PlayWorld, UserInfo.PlayWorldType ,UserInfo.PlayEvent, -1);
					UserInfo.PlayStage = backStage;
					Common.Flag.Remove(12/* ステージ回数制限のリトライ */);
				}
        JsonLoad.RemoveAll("PUZZLE_JSON");
				UserInfo.LastPlayStage(UserInfo.PlayWorld, UserInfo.PlayWorldType ,UserInfo.PlayEvent, UserInfo.PlayStage);
				sceneChange(define.eScenes.Decoration, false, FadeScreen.eType.WHITE);
			}
			else if (Common.Flag.Get(12/* ステージ回数制限のリトライ */))
			{
				Common.Flag.Remove(12/* ステージ回数制限のリトライ */);
			}

			if (DecideTutorialCollision)
			{
				touchStage_ = UserInfo.ClearStageNum + 1;
				charaAnim_.playAnimation(SSCharaAnimation.eAnim.Walk);
				Phase_ = ePhase.STAGE_SELECT_MOVE;
				StageMassButtonEnable(false);
				DecideTutorialCollision = false;
			}

      for (int i=0; i < StageMass_.Count; ++i)
      {
        bool button_on = true;
        switch (StageMass_[i].pushBtn)
        {
          case StageMass.eButtonKind.Stage:
            if (StageMass_[i].clear)
            {
              touchStage_ = i + 1;
              charaAnim_.playAnimation(SSCharaAnimation.eAnim.Walk);
              Phase_ = ePhase.STAGE_SELECT_MOVE;
            }
            else
            {
              OpenCantSelectDialog();
              subPhase_ = eSubPhase.CAUTION_WAIT;
            }
            StageMassButtonEnable(false);
            break;
          case StageMass.eButtonKind.Rank:
            subPhase_ = eSubPhase.RANKBORD_NET_INIT;
            sel_stage_ = i + 1;
            break;
          case StageMass.eButtonKind.Furniture:
            Phase_ = ePhase.STAGE_FURNITURE_INIT;
            sel_stage_ = i + 1;
            break;
          default:
            button_on = false;
            break;
        }
        if (button_on)
        {
          StageMass_[i].pushBtn = StageMass.eButtonKind.EnumMax;
          break;
        }
      }

			if (JumpBoard_.activeSelf)
			{
				Phase_ = ePhase.SHORTCUT_OPEN;
			}

		}
	}

	/// <summary>
	/// キャラクターの移動ち
	/// </summary>
	/// <returns></returns>
	private bool CharacterMoveProc()
	{
		bool ret = true;
		if (touchStage_ != -1)
		{
			if (!CharaMove_.enabled)
			{
				if (Mathf.Abs(touchStage_ - UserInfo.PlayStage) > 3)
				{
					if (!isJumpMove())
					{
						UserInfo.PlayStage = touchStage_;
					}
				}
				else if (touchStage_ < UserInfo.PlayStage)
				{
					MoveCharacter(UserInfo.PlayStage, UserInfo.PlayStage - 1);
					UserInfo.PlayStage -= 1;
					charaAnim_.setAngle_Left();
				}
				else if (UserInfo.PlayStage < touchStage_)
				{
					MoveCharacter(UserInfo.PlayStage, UserInfo.PlayStage + 1);
					UserInfo.PlayStage += 1;
					charaAnim_.setAngle_Right();
				}
				else
				{

					if (UserInfo.PlayWorldType == WorldInfo.eWorldType.Kids || UserInfo.Stamina > 0)
					{
						StageMassButtonEnable(false);

						SystemRoot.SetLoadingObjectActive(true);
						StageImageInit();
						ret = false;

					}
					else
					{
						CreateCommonDialog(
							Message.Instance.getMessage("common", 31),
							Message.Instance.getMessage("common", 4),
							Message.Instance.getMessage("decoration", 109));
						touchStage_ = -1;
						StageMassButtonEnable(true);
					}

					charaAnim_.playAnimation(SSCharaAnimation.eAnim.Wait);
				}
			}
		}

		DialogProc();

		if (touchStage_ != -1)
		{
			CharacterChase();
		}
		return ret;
	}

	private void StageImageInit()
	{
		touchStage_ = -1;
		PickelSelectImage_.alpha = 0.0f;
		PickelSelectTop_.SetActive(true);
		CreateStageParam();
		if (UserInfo.PlayWorldType == WorldInfo.eWorldType.Kids)
		{
			isStageImageLoaded = true;
		}
		else
		{
			isStageImageLoaded = false;
			SystemRoot.SceneManagerScript.StartCoroutine(CreateStageImage());
		}
	}

	/// <summary>
	/// ピッケル画面に移行
	/// </summary>
	private void PickelFadeinProc()
	{
		getChildObject((int)eObject.STAGE_SELECT).SetActive(false);
		PickelSelectImage_.alpha = 1.0f;
		Phase_ = ePhase.STAGE_IMAGE;
	}

	private void PickelFadeOutProc()
	{
		StageMassButtonEnable(true);
		if ((FloorList_ != null))
		{
			for (int i = FloorList_.Count - 1; i >= 0; i--)
			{
				if (FloorList_[i] == null)
				{
					continue;
				}
				FloorList_[i].Destroy();
				FloorList_.Remove(FloorList_[i]);
			}
		}

		PickelSelectImage_.alpha = 0.0f;
		PickelSelectTop_.SetActive(false);

		SetHelpList_Select();
		Phase_ = ePhase.STAGE_SELECT;
	}

	/// <summary>
	/// ステージイメージ
	/// </summary>
	private void StageImageProc()
	{
		bool gameStart = false;

		if (start_)
		{
			start_ = false;
			gameStart = true;
		}

		if (ret_)
		{
			SetPuzzlePickel(false);
			UserInfo.SavePuzzlePickel();
			if (StageSelectKind_ == eStageSelectKind.Weekly)
			{
				UserInfo.LastPlayStage(UserInfo.PlayWorld, UserInfo.PlayWorldType, UserInfo.PlayEvent, UserInfo.PlayStage);
				sceneChange(define.eScenes.Decoration, false, FadeScreen.eType.WHITE);
				Phase_ = ePhase.END;
			}
			else
			{
				ret_ = false;
				getChildObject((int)eObject.STAGE_SELECT).SetActive(true);
				Phase_ = ePhase.PICKEL_FADEOUT;
			}
		}

		if (gameStart)
		{
			SetPuzzlePickel(true);
			if (StageSelectKind_ == eStageSelectKind.Weekly)
			{
				if (UserInfo.Stamina < currentWorldInfo.PlayStamina)
				{
					gameStart = false;
					CreateCommonDialog(
					Message.Instance.getMessage("common", 31),
					Message.Instance.getMessage("common", 4),
					Message.Instance.getMessage("decoration", 109));
				}
				else
				{
					Phase_ = ePhase.GAME_NW_MAT_INIT;
				}
			}
			else
			{
				Phase_ = ePhase.GAME_NW_MAT_INIT;
			}
		}

		DialogProc();
		GoButtonEnable();

		// ディテールボタンが押されたら
		for (int i = 0; i < FloorList_.Count; i++)
		{
			if (FloorList_[i].detail)
			{
				OpenPickelDetail(i);
			}
		}

		StageImageScroll();
	}

	/// <summary>
	/// ピッケル選択
	/// </summary>
	private void PickelSelectProc()
	{
		swipeCheck();

		if (start_)
		{
			start_ = false;
			SetPuzzlePickel(true);
			Phase_ = ePhase.GAME_NW_MAT_INIT;
		}

		if (PicWindw_.SelectData != null)
		{
			bool flag = true;

			for (int i = 0; i < FloorList_.Count; i++)
			{
				if (FloorList_[i].Pickel != null && FloorList_[i].Pickel.UniqueId == PicWindw_.SelectData.UniqueId)
				{
					flag = false;
					break;
				}
			}

			if (flag)
			{
				PicWindw_.Enable = false;
				FloorList_[touchPickel_].SetPickel(PicWindw_.SelectData);
				Phase_ = ePhase.PICKEL_SEL_OUT;
			}
		}

		if (PicWindw_.IsEnd)
		{
			Phase_ = ePhase.PICKEL_SEL_OUT;
		}
	}

	private void swipeCheck()
	{
		if (InputManager.Swipe.update())
		{
			switch (InputManager.Swipe.State)
			{
				case InputManager.CSwipe.eState.Right:
					PicWindw_.pageEvent(false);
					break;
				case InputManager.CSwipe.eState.Left:
					PicWindw_.pageEvent(true);
					break;
				default:
					break;
			}
		}
	}

	/// <summary>
	/// タッチ
	/// </summary>
	/// <returns></returns>
	private bool CheckScreenTouch()
	{
		if (InputManager.isTouch() && InputManager.Phase() == InputManager.ePhase.Ended)
		{
			Vector3 vec = Camera_.ScreenToWorldPoint(InputManager.Position());
			float cutlineMin = -0.75f;
			float cutlineMac = 1.0f;

			if (cutlineMin <= vec.y && vec.y <= cutlineMac)
			{
				return true;
			}
		}
		return false;
	}

  /// <summary>
  /// Homeに戻る
  /// </summary>
  private void CallHomeBackButton()
	{
		if (Phase_ == ePhase.STAGE_SELECT || Phase_ == ePhase.STAGE_IMAGE)
		{
			ret_ = true;
		}
		else
		{
			ClosePickelWindw();
		}
		SystemRoot.SoundManagerScript.SePlay(SoundManager.eSe.BUTTON_CANCEL, 1.0f);
	}

	/// <summary>
	/// ピッケル選択に移行
	/// </summary>
	private void CallPickelSelect()
	{
		if (Phase_ == ePhase.STAGE_IMAGE)
		{
			UIButton btn = UIButton.current;
			int.TryParse(btn.name.Substring(1, 3), out touchPickel_);

			SetPuzzlePickel(false);
			PicWindw_.ClearSelectPickel();
			PicWindw_.setSelectList(UserInfo.GetPuzzlePickel().ToArray());
			FloorImage tmpFloor = FloorList_.Find((FloorImage d) => d.FloorNum == touchPickel_);
			PicWindw_.setRecommendSkillIdList(tmpFloor.RecommendSkillIdList.ToArray());

			PicWindw_.Enable = true;
			Phase_ = ePhase.PICKEL_SEL_IN;
			SystemRoot.SoundManagerScript.SePlay(SoundManager.eSe.BUTTON_INPUT, 1.0f);
		}
	}

	/// <summary>
	/// ピッケルウィンドウを閉じる
	/// </summary>
	private void ClosePickelWindw()
	{
		if (Phase_ == ePhase.PICKEL_SELECT)
		{
			Phase_ = ePhase.PICKEL_SEL_OUT;
		}
	}

	/// <summary>
	/// game start
	/// </summary>
	private void CallGoButton()
	{
		var currentEvent_endDay = 1;
		if (UserInfo.PlayWorldType == WorldInfo.eWorldType.Event)
		{
			if (nowEventInfo != null)
			{
				currentEvent_endDay = nowEventInfo.EndDay.CompareTo(Common.nowServerTime);
			}
			else
			{
				currentEvent_endDay = -1;
			}
		}

		if (currentEvent_endDay < 0)
		{
			CreateCommonDialog(Message.Instance.getMessage("eventui", 14));
			Phase_ = ePhase.EVENT_END_DIALOG;
		}
		else
		{
			start_ = true;
			SystemRoot.SoundManagerScript.SePlay(SoundManager.eSe.BUTTON_INPUT, 1.0f);
		}
	}

	/// <summary>
	/// 戻るボタン
	/// </summary>
	private void CallRetButton()
	{
		if (Phase_ == ePhase.PICKEL_SELECT)
		{
			ClosePickelWindw();
		}
		else
		{
			ret_ = true;
		}
		SystemRoot.SoundManagerScript.SePlay(SoundManager.eSe.BUTTON_CANCEL, 1.0f);
	}

	public override void receiveButtonMessage(int sceneId, int buttonId, int subId)
	{
		switch (buttonId)
		{
			case (int)eButtonId.TutorialCollision://チュートリアル衝突判定
				{
					switch (Phase_)
					{
						case ePhase.STAGE_SELECT:
							DecideTutorialCollision = true;
							break;
					}
					return;
				}
		}

		if (buttonId > (int)eButtonId.ScoreBonusOffsetID)
		{
			ScoreBonus_.receiveButtonMessage(sceneId, buttonId, subId);
		}
		else if (buttonId > (int)eButtonId.PickelMaterialSort)
		{
			PicWindw_.buttonEvent(buttonId, subId);
		}
		else if (buttonId > (int)eButtonId.PickelSelect)
		{
			PicWindw_.buttonEvent(buttonId, subId);
		}

		switch ((eButtonId)buttonId)
		{
			case eButtonId.SCORE_VIEW:
				{
					switch (Phase_)
					{
						case ePhase.STAGE_SELECT:
							switch (subPhase_)
							{
								case eSubPhase.NON:
									{
										SetMassViewType((StageMass.eViewType)(((int)StageMassViewType_) + 1));
									}
									break;
							}
							break;
					}
					break;
				}

			case eButtonId.WORLD_FURNITURE:
				{
					switch (Phase_)
					{
						case ePhase.STAGE_SELECT:
							switch (subPhase_)
							{
								case eSubPhase.NON:
									{
										Phase_ = ePhase.WORLD_FURNITURE_INIT;
										AdjustManager.Instance.StageSelectWorldCreateBtn();
									}
									break;
							}
							break;
					}
				}
				break;

			//演出と効果をカスタマイズボタンをタッチした処理
			case eButtonId.EFFECT_SETTING:
				{
					switch (Phase_)
					{
						case ePhase.STAGE_SELECT:
						case ePhase.STAGE_IMAGE:
							{
								prevPhase_ = Phase_;
								Phase_ = ePhase.EFFECT_SETTING_INIT;
							}
							break;
					}
					break;
				}

			case eButtonId.EVENT_GACHABANNER:
				{
					switch (Phase_)
					{
						case ePhase.STAGE_SELECT:
							switch (subPhase_)
							{
								case eSubPhase.NON:
                  {
                    if (nowEventInfo != null)
                    {
                      Common.ForceMoveID = nowEventInfo.GachaID;
                      Common.Flag.Set(23);
                      sceneChange(define.eScenes.Decoration, false, FadeScreen.eType.BLACK);
                      Phase_ = ePhase.SCENE_CHANGE_WAIT;
											AdjustManager.Instance.StageSelectGoGachaBtn();
										}
                  }
									break;
							}
							break;
					}
					break;
				}
			
		}
	}

  private void SetMassViewType(StageMass.eViewType eType)
  {
    StageMassViewType_ = (StageMass.eViewType)( (int)eType%2);
    for (int i = 0; i < StageMass_.Count; ++i)
    {
      if (StageMass_[i] != null)
      {
        StageMass_[i].SetViewType(StageMassViewType_);
      }
    }
    if (StageMassViewTypeButton_)
    {
      StageMassViewTypeButton_.text = Message.Instance.getMessage("stage", 5 + ((((int)StageMassViewType_)+1)%2));
    }
	}

	public override bool isEnd()
	{
		return base.isEnd();
	}

	public override void onApplicationPause(bool pause)
	{
		if (null != charaAnim_)
		{
			charaAnim_.applicationPause(pause);
		}
	}

	public override void release()
	{
	    UserPickel.removeMountAll();
	    UserPickel.removePickelMasterDataList();
		ScoreBonus_.RemoveManage();
		base.release();
	}

	/// <summary>
	/// ステージ選択ボタンの有効無効
	/// </summary>
	/// <param name="sw"></param>
	private void StageMassButtonEnable(bool sw)
	{
		if ((StageMass_ == null))
		{
			return;
		}

		for (int i = 0; i < StageMass_.Count; ++i)
		{
			if (StageMass_[i] == null)
			{
				continue;
			}
			if (StageMass_[i].btn)
			{
				StageMass_[i].btn.enabled = sw;

			}
			if(TutorialManager.IsSee(eTutorialLabel.HOME_OrderAfter_01))
			{
				if (StageMass_[i].rankBtn)
				{
					StageMass_[i].rankBtn.enabled = sw;
				}
				if (StageMass_[i].furnitureBtn)
				{
					StageMass_[i].furnitureBtn.enabled = sw;
				}

			}
		}
	}

	/// <summary>
	/// キャラクター配置
	/// </summary>
	/// <param name="stage"></param>
	/// <returns></returns>
	private Vector3 SetCharacter(int stage)
	{
		int backStage = UserInfo.LastPlayStage(UserInfo.PlayWorld, UserInfo.PlayWorldType , UserInfo.PlayEvent, -1);
		UserInfo.PlayStage = backStage;

		if (Common.Flag.Get(12/* ステージ回数制限のリトライ */))
		{
			UserInfo.PlayStage = stage;
		}

		Vector3 sc_vec = StageMass_[UserInfo.PlayStage - 1].topObj.transform.localPosition;
		sc_vec = sc_vec + CharaOffset_;
		TomJerry_.transform.localPosition = sc_vec;

		float max_x = StageMass_[StageMass_.Count - 1].topObj.transform.localPosition.x - StageMass_[0].topObj.transform.localPosition.x;
		float pos_x = StageMass_[UserInfo.PlayStage - 1].topObj.transform.localPosition.x - StageMass_[0].topObj.transform.localPosition.x;

		ScrollBar_.value = Mathf.Clamp01(pos_x / max_x);

		return sc_vec;
	}

	/// <summary>
	/// キャラクター移動
	/// </summary>
	/// <param name="current"></param>
	/// <param name="next"></param>
	private void MoveCharacter(int current, int next)
	{
		Vector3 cur_vec = StageMass_[current - 1].topObj.transform.localPosition;
		cur_vec = cur_vec + CharaOffset_;
		CharaMove_.from = cur_vec;
		cur_vec = StageMass_[next - 1].topObj.transform.localPosition;
		cur_vec = cur_vec + CharaOffset_;
		CharaMove_.to = cur_vec;
		CharaMove_.ResetToBeginning();
		CharaMove_.PlayForward();
	}

	/// <summary>
	/// ディテールの作成および開く
	/// </summary>
	/// <param name="no"></param>
	private void OpenPickelDetail(int no)
	{
		if ((null != PicDetail_))
		{
			if (PicDetail_.isOpen())
			{
				return;
			}
		}
		else
		{
			var _load = Resources.Load("Prefabs/stageselect/pickel_detail_window") as GameObject;
			PicDetail_ = NGUITools.AddChild(getChildObject((int)eObject.PICKEL_DETAIL_TOP), _load).GetComponent<PickelDetail>();
		}
		FloorList_[no].detail = false;

		PicDetail_.Init(FloorList_[no].Pickel);
		Phase_ = ePhase.PICKEL_DETAIL;
	}

	private void PickelDetailLoop()
	{
		if ((null == PicDetail_) || (!PicDetail_.isOpen()))
		{
			Phase_ = ePhase.STAGE_IMAGE;
		}
	}

	/// <summary>
	/// ジャンプボード起動
	/// </summary>
	private void JumpBoaardOpen()
	{
		if (Phase_ != ePhase.STAGE_SELECT)
		{
			return;
		}

		JumpBoard_.SetActive(true);
		JumpBoardMove_.PlayForward();

		HomeBackButton_.enabled = false;
		GoButton_.enabled = false;
		BackButton_.enabled = false;
		StageImageUp_.enabled = false;
		StageImageDown_.enabled = false;
		JumpButton_.enabled = false;

		SystemRoot.SoundManagerScript.SePlay(SoundManager.eSe.BUTTON_INPUT, 1.0f);
	}

	/// <summary>
	/// Shortcutを開く
	/// </summary>
	private void ShortcutOpenProc()
	{
		float cur = JumpBoardMove_.gameObject.transform.localPosition.x;

		if ((0 <= cur) && (!JumpBoardMove_.enabled))
		{
			Phase_ = ePhase.SHORTCUT_SELECT;
		}
	}

	/// <summary>
	/// ショートカットクリック
	/// </summary>
	private void ShortcutSelectProc()
	{
		JumpId_ = -1;
		for (int i = 0; i < ShortCut_.Count; i++)
		{
			if (ShortCut_[i].Push)
			{
				ShortCut_[i].Push = false;
				if (ShortCut_[i].clear.activeSelf)
				{
					JumpId_ = i;
				}
				else
				{
					OpenCantSelectDialog();
					// ステージ移動発生OK&閉じるのみ
					CautionDialog_.Type = CommonDialog.eType.CLOSE_ONLY;
				}
				StageMassButtonEnable(false);
			}
		}
		//閉じるボタン
		if ((JumpBoardMove_.enabled) || (0 <= JumpId_))
		{
			if (!JumpBoardMove_.enabled)
			{
				JumpBoardMove_.PlayReverse();
			}
			Phase_ = ePhase.SHORTCUT_CLOSE;
		}
	}

	/// <summary>
	/// ショートカットを閉じる
	/// </summary>
	private void ShortcutCloseProc()
	{
		if (!JumpBoardMove_.enabled)
		{
			HomeBackButton_.enabled = true;
			GoButton_.enabled = true;
			BackButton_.enabled = true;
			StageImageUp_.enabled = true;
			StageImageDown_.enabled = true;
			JumpButton_.enabled = true;

			JumpBoard_.SetActive(false);

			if (0 <= JumpId_)
			{
				charaAnim_.playAnimation(SSCharaAnimation.eAnim.Walk);
				touchStage_ = JumpId_ + 1;
				Phase_ = ePhase.SHORTCUT_MOVE;
			}
			else
			{
				StageMassButtonEnable(true);
				Phase_ = ePhase.STAGE_SELECT;
			}
		}
	}


	/// <summary>
	/// 太子の移動終了後処理
	/// </summary>
	void AfterCharaMove()
	{
		switch (StageSelectKind_)
		{
			case eStageSelectKind.Kids:
				UserInfo.LastPlayStage(UserInfo.PlayWorld, UserInfo.PlayWorldType, UserInfo.PlayEvent, UserInfo.PlayStage);
				SetPuzzlePickel(true);
				Phase_ = ePhase.GAME_NW_MAT_INIT;
				break;
			default:
				if (UserInfo.UnlockToolRank >= 2)
				{
					Phase_ = ePhase.STAGEIMAGE_WAIT;
				}
				else if (TutorialManager.IsSee(eTutorialLabel.TUTORIAL_STAGE5_CLEAR))
				{
					Phase_ = ePhase.STAGEIMAGE_WAIT;
				}
				else
				{
					Phase_ = ePhase.GAME_NW_MAT_INIT;
				}
				break;
		}
	}

	private void ShortcutMoveProc()
	{
		if (!CharacterMoveProc())
		{
			AfterCharaMove();
		}
		CharacterChase();
	}

	/// <summary>
	/// 太子を追いかける
	/// </summary>
	private void CharacterChase()
	{
		GameObject chara = CHARA_;
		UIScrollBar bar = ScrollBar_;

		float ScreenX_Min = Screen.width / 2 - Screen.width / 6;
		float ScreenX_Max = Screen.width / 2 + Screen.width / 6;
		Vector3 ScreenPos = Camera_.WorldToScreenPoint(chara.transform.position);

		// 横幅割合の修正値
		float bgWidth = bgWidth_;
		if (ScreenPos.x < ScreenX_Min)
		{
			float n = (ScreenX_Min - ScreenPos.x) / bgWidth;
			bar.value -= n;
		}
		else if (ScreenPos.x > ScreenX_Max)
		{
			float n = (ScreenPos.x - ScreenX_Max) / bgWidth;
			bar.value += n;
		}
	}

	private void JumpClose()
	{
		JumpBoardMove_.PlayReverse();
		SystemRoot.SoundManagerScript.SePlay(SoundManager.eSe.BUTTON_CANCEL, 1.0f);
	}

	/// <summary>
	/// ピッケル割当
	/// </summary>
	/// <param name="flg"></param>
	private void SetPuzzlePickel(bool flg = true)
	{
		List<UserPickel> t_pickel = UserInfo.GetPuzzlePickel();
		t_pickel.Clear();

		if (UserInfo.PlayWorldType == WorldInfo.eWorldType.Kids)
		{
			UserPickel kidsPickel = new UserPickel(0, 13, 1, false);
			t_pickel.Add(kidsPickel);
		}
		else
		{
			for (int i = 0; i < FloorList_.Count; i++)
			{
				if (FloorList_[i].Pickel == null)
				{
					if (flg)
					{
						UserPickel tmp = UserInfo.Pickel[0];
						t_pickel.Add(tmp);
					}
					else
					{
						t_pickel.Add(null);
					}
				}
				else
				{
					t_pickel.Add(FloorList_[i].Pickel);
				}
			}
		}
	}

	/// <summary>
	/// ピッケル設定のロード
	/// </summary>
	private void LoadPuzzlePickel()
	{
		List<UserPickel> t_pickel = UserInfo.GetPuzzlePickel();

		for (int i = 0; i < t_pickel.Count; i++)
		{
			if (i < FloorList_.Count)
			{
				if (t_pickel[i] != null)
				{
					FloorList_[i].SetPickel(t_pickel[i]);
				}
				else
				{
					FloorList_[i].ResetPickel();
				}
			}
		}
		t_pickel.Clear();
	}

	/// <summary>
	/// ピッケルを自動的に割り当てる
	/// </summary>
	private void PickelAutoSet(int tokkoMag)
	{
		float t = Time.realtimeSinceStartup;


		List<UserPickel> pickelList = null;

		pickelList = UserInfo.getPickel();
		if (pickelList != null)
		{
			pickelList = new List<UserPickel>(pickelList);
		}
		else
		{
			return;
		}

		List<FloorImage> floorList = FloorList_;
		floorList.Sort(delegate(FloorImage a, FloorImage b) { return b.length - a.length; });

		for (int i = 0; i < floorList.Count; i++)
		{
			if (!floorList[i].IsButtonEnabled())
			{
				continue;
			}
			int maxNo = 0;
			float maxEva = 0;
			UserPickel pick;
			float eva;
			for (int j = 0; j < pickelList.Count; j++)
			{
				pick = pickelList[j];

				eva = pick.GetEvaluation(UserInfo.PlayMotif, floorList[i].Stefc_motif, UserInfo.PlayStage, floorList[i].FloorNum, nowEventInfo, WorldDataBase_, StageParam_.GetGimmickByPeriod(floorList[i].FloorNum),tokkoMag);
				if (eva > maxEva)
				{
					maxEva = eva;
					maxNo = j;
				}
			}
			if (maxNo < pickelList.Count)
			{
				floorList[i].SetPickel(pickelList[maxNo]);
				pickelList.RemoveAt(maxNo);
			}
		}

		floorList.Sort(delegate(FloorImage a, FloorImage b) { return a.FloorNum - b.FloorNum; });

		if (UserInfo.UnlockToolRank >= 2)
		{
			SystemRoot.SoundManagerScript.SePlay(SoundManager.eSe.BUTTON_INPUT, 1.0f);
		}

		t = Time.realtimeSinceStartup - t;
	}

	/// <summary>
	/// ピッケルを自動的に割り当てる 通常
	/// </summary>
	private void PickelAutoSetNormal()
	{
		PickelAutoSet(0);
		AdjustManager.Instance.StageSelectPickelAutoNormal();
	}

	/// <summary>
	/// ピッケルを自動的に割り当てる 超絶
	/// </summary>
	private void PickelAutoSetTokko()
	{
		PickelAutoSet(1000);
		AdjustManager.Instance.StageSelectPickelAutoTokko();
	}

	/// <summary>
	/// ゴータンのボタンが押せるかどうか
	/// </summary>
	private void GoButtonEnable()
	{
		bool suc = true;
		for (int i = 0; i < FloorList_.Count; i++)
		{
			if (FloorList_[i].Pickel == null)
			{
				suc = false;
			}
		}


		if (Phase_ == ePhase.STAGE_IMAGE)
		{
			UnderButtonEnable(true);
			GoButton_.isEnabled = suc;
			GoButtonLabel_.color = GoButtonMainColor_ / (suc ? 1 : 2);
			GoButtonLabel_.effectColor = GoButtonEffectColor_ / (suc ? 1 : 2);
		}
	}

	/// <summary>
	/// 下のボタンの有効無効
	/// </summary>
	/// <param name="sw"></param>
	private void UnderButtonEnable(bool sw)
	{
		PickelAutoButton_.isEnabled = sw;
		BackButton_.isEnabled = sw;
		GoButton_.isEnabled = sw;
		PickelAutoTokkoButton_.isEnabled = sw;

		GoButtonLabel_.color = GoButtonMainColor_ / (sw ? 1 : 2);
		GoButtonLabel_.effectColor = GoButtonEffectColor_ / (sw ? 1 : 2);

		AutoButtonLabel1_.color = AutoButtonMainColor_ / (sw ? 1 : 2);
		AutoButtonLabel1_.effectColor = AutoButtonEffectColor_ / (sw ? 1 : 2);
		AutoButtonLabel2_.color = AutoButtonMainColor_ / (sw ? 1 : 2);
		AutoButtonLabel2_.effectColor = AutoButtonEffectColor_ / (sw ? 1 : 2);

		RetButtonLabel_.color = RetButtonMainColor_ / (sw ? 1 : 2);
		RetButtonLabel_.effectColor = RetButtonEffectColor_ / (sw ? 1 : 2);
	}

	/// <summary>
	/// ステージイメージのスクロール
	/// </summary>
	private void StageImageScroll()
	{
		if (TutorialManager.IsExecAny())
		{
			//チュートリアル実行中は動かさない
			return;
		}

		if (InputManager.isTouch())
		{
			Ray ray;
			RaycastHit hit;
			ray = Camera_.ScreenPointToRay(InputManager.Position());
			if (Physics.Raycast(ray.origin, ray.direction, out hit, Mathf.Infinity) &&
				getChildObject((int)eObject.STAGE_IMAGE_U_BTN).name == hit.collider.name)
			{

				StaeImageScrollBar_.value -= Time.deltaTime;
			}
			if (Physics.Raycast(ray.origin, ray.direction, out hit, Mathf.Infinity) &&
				getChildObject((int)eObject.STAGE_IMAGE_D_BTN).name == hit.collider.name)
			{
				StaeImageScrollBar_.value += Time.deltaTime;
			}
		}
		getChildObject((int)eObject.STAGE_IMAGE_U_BTN).SetActive(StaeImageScrollBar_.value > 0.02f);
		getChildObject((int)eObject.STAGE_IMAGE_D_BTN).SetActive(StaeImageScrollBar_.value < 0.98f);
	}




	bool isJumpMove()
	{
		Application.targetFrameRate = 30;

		float speedDiv = 45f;
		if (!JumpMoveInit_)
		{
			JumpMoveInit_ = true;

			float x1 = StageMass_[UserInfo.PlayStage - 1].topObj.transform.localPosition.x;
			float y1 = StageMass_[UserInfo.PlayStage - 1].topObj.transform.localPosition.y;
			float x2 = StageMass_[touchStage_ - 1].topObj.transform.localPosition.x;
			float x = x2 - x1;
			JumpMoveDX_ = x / speedDiv;
			if (JumpMoveDX_ < 0)
			{
				charaAnim_.setAngle_Left();
			}
			else
			{
				charaAnim_.setAngle_Right();
			}
			charaAnim_.playAnimation(SSCharaAnimation.eAnim.Run);

			float y2 = StageMass_[touchStage_ - 1].topObj.transform.localPosition.y;
			float y = y2 - y1;
			JumpMoveDY_ = y / speedDiv;

			JumpMoveR_ = 0;

			JumpMovePos_ = TomJerry_.transform.localPosition;
		}

		JumpMovePos_.x += JumpMoveDX_;
		JumpMovePos_.y += JumpMoveDY_;
		Vector3 pos = JumpMovePos_;
		JumpMoveR_ += 3.14f / speedDiv;
		pos.y += 300f * Mathf.Sin(JumpMoveR_);
		TomJerry_.transform.localPosition = pos;


		float diff = TomJerry_.transform.localPosition.x - StageMass_[touchStage_ - 1].topObj.transform.localPosition.x;
		if (Mathf.Abs(diff) < 100f)
		{
			Application.targetFrameRate = 20;

			JumpMoveInit_ = false;
			TomJerry_.transform.localPosition = StageMass_[touchStage_ - 1].topObj.transform.localPosition;

			charaAnim_.playAnimation(SSCharaAnimation.eAnim.Wait);

			return false;
		}

		return true;
	}


  void ScoreBonusButton()
	{
		ScoreBonus_.SetActive(true);
	}

	/// <summary>
	/// 選択できないステージのダイアログ
	/// </summary>
	void OpenCantSelectDialog()
	{
		if (StageSelectKind_ != eStageSelectKind.Kids)
		{
			string mes = Message.Instance.getMessage("common", 32);
			CreateCommonDialog(mes);
			CautionDialog_.Type = CommonDialog.eType.CLOSE_ONLY;
			StageMassButtonEnable(false);
		}
	}

	private void CreateCommonDialog(string mes)
	{
		if (null != CautionDialog_)
		{
			CautionDialog_.Destroy();
		}
		GameObject dialog = NGUITools.AddChild(getChildObject((int)eObject.CAMERA), UnityEngine.Resources.Load("Prefabs/common_dialog/common_dialog") as GameObject);
		CautionDialog_ = dialog.GetComponent<CommonDialog>();
		CautionDialog_.Init(string.Empty, mes, string.Empty, string.Empty, Message.Instance.getMessage("common", 4));

	}

	private bool isCautionDialog()
	{
		if (null == CautionDialog_)
		{
			return false;
		}
		return (CautionDialog_.isOpen());
	}

	private void CreateCommonDialog(string param1, string param2, string mes)
	{
		if (null != CautionDialog_)
		{
			CautionDialog_.Destroy();
		}
		GameObject dialog = NGUITools.AddChild(getGameObject(), UnityEngine.Resources.Load("Prefabs/common_dialog/common_dialog") as GameObject);

		Transform[] tList = dialog.GetComponentsInChildren<Transform>(true);
		foreach (Transform tr in tList)
		{
			tr.gameObject.layer = getGameObject().layer;
		}

		CautionDialog_ = dialog.GetComponent<CommonDialog>();
		CautionDialog_.Init(string.Empty, mes, param1, param2, Message.Instance.getMessage("common", 4), true);
		CautionDialog_.Type = CommonDialog.eType.TWO_SELECT; // ダイアログの種類

	}

	public bool DialogProc()
	{
		if (null == CautionDialog_)
		{
			return true;
		}

		if (CautionDialog_.Result == CommonDialog.eResult.NON)
		{
			return false;
		}

		switch (CautionDialog_.Result)
		{
			case CommonDialog.eResult.OK:
				SystemRoot.SceneManagerScript.CockpitManager.StaminaOpen();
				break;
		}
		if (StageSelectKind_ != eStageSelectKind.Weekly)
		{
			Phase_ = ePhase.STAGE_SELECT;
		}


		CautionDialog_.Destroy();
		CautionDialog_ = null;
		return true;
	}

	private void CallStarScoreBoard()
	{
		UIButton btn = UIButton.current;
		switch (btn.name)
		{
			case "objectivescore_btn":
				StarScoreBoardMove_.PlayForward();
				StarScoreBoardMove_.gameObject.SetActive( true );
        getChildObject((int)eObject.STAR_SCORE_BOARD_MASK).SetActive(true);
				int scoreBorder = WorldDataBase_.FindStage(UserInfo.PlayStage).scoreBorder;

				UILabel scoreLabel = getChildObject((int)eObject.STAR_1_SCORE_LABEL).GetComponent<UILabel>();
				scoreLabel.text = ((int)(scoreBorder * 0.5f)).ToString();

				scoreLabel = getChildObject((int)eObject.STAR_2_SCORE_LABEL).GetComponent<UILabel>();
				scoreLabel.text = ((int)(scoreBorder * 0.75f)).ToString();

				scoreLabel = getChildObject((int)eObject.STAR_3_SCORE_LABEL).GetComponent<UILabel>();
				scoreLabel.text = ((int)(scoreBorder * 1.0f)).ToString();

				break;

			case "objectivescore_Window_cancel_button":
				StarScoreBoardMove_.PlayReverse();
				getChildObject((int)eObject.STAR_SCORE_BOARD_MASK).SetActive(false);

				break;
		}
	}

	private void TuffyHelpOpen()
	{
		bool alternative=true;
		if (currentWorldInfo.Type == WorldInfo.eWorldType.WeeklyChallange)//ウィークリーチャレンジの場合
		{
			if (nowEventInfo != null && !string.IsNullOrEmpty(nowEventInfo.URL_Rule))
			{
				webView = NGUITools.AddChild(getGameObject(), Resources.Load("Prefabs/webviewObject") as GameObject).GetComponent<WebviewWrapper>();
				webView.SetInit(string.Empty, nowEventInfo.URL_Rule, false);
				Phase_ = ePhase.WEBVIEW_WAIT;
				phaseAfterWebview = ePhase.STAGE_IMAGE;
				alternative = false;
			}
		}

		if(alternative)
		{
			getChildObject((int)eObject.TUFFY_HELP_TEXT).GetComponent<UILabel>().text = Message.Instance.getMessage("pickel_tuffy_help", WorldDataBase_.FindStage(UserInfo.PlayStage).hint_id);
			Phase_ = ePhase.PICKEL_TUFFY_HINT;
		}

		ButtonEscapeTouch.InitButton();
    
	}

	private void PickelTuffyWait()
	{
		GameObject tuffy = getChildObject((int)eObject.TUFFY_HELP_PANEL_TOP);
		if (!tuffy.activeSelf)
		{
			tuffy.SetActive(true);
		}
		else
		{
			bool touch = false;
			if (InputManager.isTouch() && InputManager.Phase() == InputManager.ePhase.Ended)
			{
				touch = true;
			}
			touch |= ButtonEscapeTouch.IsPressed();
			if (touch)
			{
				getChildObject((int)eObject.TUFFY_HELP_PANEL_TOP).SetActive(false);
				Phase_ = ePhase.STAGE_IMAGE;

			}
		}
	}

	/// <summary>
	/// 外部に飛ぶ情報イベント用のヘルプ
	/// </summary>
	private void EventTuffyHelpOpen()
	{
		if (nowEventInfo != null && !string.IsNullOrEmpty(nowEventInfo.URL_Hint))
		{
			webView = NGUITools.AddChild(getGameObject(), Resources.Load("Prefabs/webviewObject") as GameObject).GetComponent<WebviewWrapper>();
			webView.SetInit(string.Empty, nowEventInfo.URL_Hint, false);
			phaseAfterWebview = Phase_;
			Phase_ = ePhase.WEBVIEW_WAIT;
			ButtonEscapeTouch.InitButton();
		}
	}

	private void WebViewWait()
	{
		if (webView == null)
		{
			//nullは許容する
			Phase_ = phaseAfterWebview;
			return;
		}
		if (!webView.IsEnd())
		{
			return;
		}
		KillWebView();
		Phase_ = phaseAfterWebview;
	}

	private void KillWebView()
	{
		if (webView != null)
		{
			webView.Kill(false);
			webView = null;
		}
	}

	//ヘルプの設定
	void SetHelpList_Select()
	{
        switch (UserInfo.PlayWorldType)
        {
            case WorldInfo.eWorldType.Kids:
                HelpManager.getInst().SetTutorialList(helpList_Select_Kids_);
                break;
            default:
                HelpManager.getInst().SetTutorialList(helpList_Select_);
                break;
        }
	}

	/// <summary>
	/// イベント終了時ダイアログ
	/// </summary>
	void EventDialogWait()
	{
		if ((null != CautionDialog_) && (!CautionDialog_.isOpen()))
		{
			if (CautionDialog_.Result == CommonDialog.eResult.CLOSE)
			{
				sceneChange(define.eScenes.Decoration, false, FadeScreen.eType.WHITE);
			}
			CautionDialog_.Destroy();
			CautionDialog_ = null;
		}
	}

  /// <summary>
  /// URLを着ているか
  /// </summary>
  /// <returns></returns>
  private bool CheckUrl()
  {
    if (SystemRoot.UrlSceneChangeStr_ == GameCommon.URL_SCHEME_SCENE_STR[3])
    {
      Common.Flag.Set(23);
      sceneChange(define.eScenes.Decoration, false, FadeScreen.eType.BLACK);
      Phase_ = ePhase.SCENE_CHANGE_WAIT;
      return true;
    }
    return false;
  }

  private StageMass.eViewType StageMassViewType_;
  private UILabel StageMassViewTypeButton_;

  /// <summary>
  /// サーバから取得したマスターを元にしたデータベース
  /// </summary>
  private Database.World WorldDataBase_;
  private Database.WorldStage Stage_;
  private Database.KidsStage KidsStage_;


  eStageSelectKind StageSelectKind_;

	private ePhase prevPhase_ = ePhase.ASSET_INIT;

	private EntryUserName entryUserName_;

	EffectSettingDialog EffectDialog_;

  /// <summary>
  /// 失敗時チップを表示する時間
  /// </summary>
  private static readonly float GiveUpTipsTime_ = 3f;
  private float GiveUpWaitTime_ = 0f;

	private bool DecideTutorialCollision=false;


  /// <summary>
  /// ワールドチュートリアル
  /// </summary>
  /// <returns></returns>
  private static readonly eTutorialLabel[] helpList_Select_ = {
      eTutorialLabel.STAGESELECT_01,
      eTutorialLabel.STAGESELECT_CollectStar_01,
	  eTutorialLabel.STAGESELECT_WorldFurniture_01,
  };

  /// <summary>
  /// ピッケル選択チュートリアル
  /// </summary>
  private static readonly eTutorialLabel[] helpList_PickelSelect_ = {
      eTutorialLabel.PICKEL_Select_01,
      eTutorialLabel.STAGESELECT_ToGetScore_01,
      eTutorialLabel.STAGESELECT_VeryHardStage_01,
      eTutorialLabel.STAGESELECT_Weekly_01,
  };

  /// <summary>
  /// ワールドチュートリアル
  /// </summary>
  /// <returns></returns>
  private static readonly eTutorialLabel[] helpList_Select_Kids_ = {
  };
}
}
