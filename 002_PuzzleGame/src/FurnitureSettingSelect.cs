/*
 * Runs the furniture catalog screen as a per-frame state machine in one of six modes: placing
 * owned furniture, crafting, selling, a construction list, and event variants of crafting and the
 * construction list. update() steps through these phases in order: a catalog request (craft modes
 * only), building the furniture list, asset loading, the tips screen, the book opening animation,
 * and then the mode's own select loop. receiveButtonMessage stores one pending buttonId_ and
 * furnitureTouch sets mapIndex_ from raycasts; each mode's DECISION subphase reads both and then
 * clears buttonId_. Changing the category, page or sort moves to the CATEGORY, GROUP or SORT
 * phase, which replays the page flip and rebuilds the previews before ChangePhaseReturnMode
 * returns to the mode. Previews are placed on the decoBase_ grid that Setup supplies and are
 * tracked in furntureSelectList_, keyed by grid slot.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/*==========================================================================*/
/*!
 *  @brief     家具設置選択シーンUI
 */
/*==========================================================================*/
public class FurnitureSettingSelect : ManageObject
{
	/// <summary>
	/// Holds an ePhase value as an int. initialize sets it to NET_INIT, and ChangePhase is the
	/// normal way to change it, because ChangePhase also resets subPhase_.
	/// </summary>
	private int phase_;
	/// <summary>
	/// Read through whichever sub-enum belongs to the current phase (eSettingPhase, eCreatePhase,
	/// eSellPhase, eConPhase, eCategoryPhase, eGroupPhase or eSortPhase), so the same number means
	/// a different step in each phase.
	/// </summary>
	private int subPhase_ = -1;
	/// <summary>
	/// Pending button id, or -1 when none. receiveButtonMessage ignores new buttons while this is
	/// set, and each mode's DECISION subphase clears it at its end, so at most one button is
	/// handled per decision cycle.
	/// </summary>
	private int buttonId_ = -1;
	/// <summary>
	/// Category in button-id form (CATEGORY_ID_MIN plus an index). DECISION sets it from
	/// GetButtonIdByCategoryId, so it is -1 when the pending button is not a category button.
	/// </summary>
	private int categoryId_ = Furniture.FurnitureCategory.CATEGORY_ID_MIN;
	/// <summary>
	/// Index into furntureGroupList_ of the page whose furniture is currently on screen.
	/// </summary>
	private int groupId_ = 0;
	/// <summary>
	/// Number of page tabs built by the last CreateGroupObject call. SellUpdate compares it before
	/// and after a rebuild to see whether pages disappeared.
	/// </summary>
	private int groupCount_ = 0;
	/// <summary>
	/// An eType value stored as an int; Setup sets it, and most branches in this class depend on
	/// it.
	/// </summary>
	private int modeType_ = 0;
	/// <summary>
	/// Key into furntureSelectList_ of the selected preview, or -1 for none. The select subphases
	/// go to DECISION whenever it differs from prevMapIndex_, and DECISION copies it across once
	/// the new selection has been applied.
	/// </summary>
	private int mapIndex_ = -1;
	private int prevMapIndex_ = -1;
	/// <summary>
	/// furnitureInfoIndex of the selected entry, which is also its slot in furntureInfoCache_.
	/// furnitureTouch copies it from furntureSelectList_ when a preview is tapped.
	/// </summary>
	private int objectId_ = -1;
	private int prevObjectId_ = -1;
	/// <summary>
	/// Category number: the remainder of the category button id divided by CATEGORY_ID_MIN. It
	/// names the highlighted tab and the category saved to UserInfo.Catalog.
	/// </summary>
	private int categorySelectId_;
	private int prevCategorySelectId_ = -1;
	/// <summary>
	/// Index of the highlighted page tab in groupObjectUseCache_. It is saved as the page in
	/// UserInfo.Catalog.
	/// </summary>
	private int groupSelectId_;
	private int prevGroupSelectId_ = -1;
	/// <summary>
	/// Row 0-16 of the sort dialog. DECISION moves to SORT_SELECT when sortSelectId_ differs from
	/// prevSortSelectId_, and CreateGroupSort uses it to choose the comparer.
	/// </summary>
	private int prevSortSelectId_;
	private int sortSelectId_;
	/// <summary>
	/// True while a drag or pinch is in progress. SelectInfoPosUpdate only moves the overlays while
	/// either one is set, and an Ended touch clears both.
	/// </summary>
	private bool isMove_ = false;
	private bool isScale_ = false;
	/// <summary>
	/// Screen position where the current drag started, and the room camera's local position at that
	/// moment. touch() pans the camera relative to this pair.
	/// </summary>
	private Vector2 tapBeginPos_ = Vector2.zero;
	private Vector3 moveObjPos_ = Vector3.zero;
	/// <summary>
	/// Half the width and half the height of the material panel background sprite, measured once in
	/// SetRangeData for CheckMaterialInfoPos.
	/// </summary>
	private float mat_w_ = 0.0f;
	private float mat_h_ = 0.0f;
	/// <summary>
	/// Half the width and half the height of the book background sprite. CheckMovePos keeps the
	/// room camera inside that rectangle.
	/// </summary>
	private float book_w_ = 0.0f;
	private float book_h_ = 0.0f;
	/// <summary>
	/// World positions of the fade screen's left and right border objects, used as horizontal
	/// limits for the material panel.
	/// </summary>
	private Vector3 leftSide_ = Vector3.zero;
	private Vector3 rightSide_ = Vector3.zero;
	/// <summary>
	/// Background size used for the zoom limit when SetRangeData cannot find the decoration_bg
	/// widget; otherwise SetRangeData overwrites both values.
	/// </summary>
	private float bg_width_ = 1980f;
	private float bg_height_ = 3500f;
	/// <summary>
	/// Number of page-flip plays still due. It is set to ANIM_LOOP_COUNT (2) before each transition
	/// and decremented on each play, so the flip runs twice.
	/// </summary>
	private int animLoopCount_;
	/// <summary>
	/// True while a scroll arrow is held. Arrow messages toggle it; PressUpdate clears it once no
	/// fingers touch the screen, and any other accepted button clears it as well.
	/// </summary>
	private bool isPress_ = false;
	/// <summary>
	/// Which arrow button (group or category, left or right) ScrollViewButton should scroll for; -1
	/// means none.
	/// </summary>
	private int scrollButtonId_ = -1;
	private GameObject atlasObj_ = null;
	/// <summary>
	/// Set when a touch begins on the tap collider. furnitureTouch resolves a selection when that
	/// touch is released, and clears the flag when the touch turns into a drag so the release does
	/// not also select.
	/// </summary>
	private bool isTouching = false;
	/// <summary>
	/// Last local positions of the category and group scroll views, stored into UserInfo.Catalog so
	/// the next visit can restore them.
	/// </summary>
	private Vector3 categoryScrollViewPos_ = Vector3.zero;
	private Vector3 groupScrollViewPos_ = Vector3.zero;
	private UIScrollView categoryScrollView_ = null;
	private UIScrollView groupScrollView_ = null;

	/// <summary>
	/// Set to YES or NO by the sell dialog buttons. The sell subphases read it and put it back to
	/// NONE.
	/// </summary>
	private eDialogType dialogResult_;
	private ObjectScoreBonus scoreBonus_;
	private ObjectMissionAchieve missionAchieve_;
	private Purchase.ExpandPurchaseSelect expandPurchase_;
	private UILabel furntureCount_;
	/// <summary>
	/// Becomes true when the crafting storage-limit dialog is answered NO, and is exposed through
	/// IsGoSell.
	/// </summary>
	private bool isSell_;
	private int eventId_;
	private ScoreBonusDialog ScoreBonusDialog_;
	/// <summary>
	/// Set after selling leaves no pages at all. The next SELL SELECT frame then presses the first
	/// active category through receiveButtonMessage and resets the category scroll position.
	/// </summary>
	private bool IsReset_;
	private FurnitureDetail FurnitureDetail_;
	private FurnitureDetail_Contest FurnitureDetailContest_;
	/// <summary>
	/// Whether a furniture contest event is enabled, read once at the end of initialize. It gates
	/// the contest parameter panel and its tab.
	/// </summary>
	private bool isOpenContest_;
	private Animator bookBgAnim_;
	/// <summary>
	/// Zoom overshoot state: SetZoomOffset records how far the orthographic size went past a limit
	/// and raises scaleOffset, and ZoomUpdate eases the size back and clears the flag.
	/// </summary>
	private float scaleMinDist_;
	private float scaleMaxDist_;
	private bool scaleOffset;
	/// <summary>
	/// The single common dialog currently shown. Both CreateCommonDialog overloads destroy the
	/// previous one first, so only one exists at a time.
	/// </summary>
	private CommonDialog Dialog_;

	// 配置形状ごとの床の位置。
	private int[,] posFloorMapIndex_ = new int[,]
	{
		{183, 111, 39, 189, 117, 45},
		{186, 114, 42, -1, -1, -1},
		{171, 177, 79, -1, -1, -1},
		{175, 51, 57, -1, -1, -1},
		{174, 54, -1, -1, -1, -1},
	};
	// 配置形状ごとの左壁の位置。
	private int[,] poslWallMapIndex_ = new int[,]
	{
		{176, 104, 32, 170, 98, 26},
		{173, 101, 29, -1, -1, -1},
		{164, 158, 40, -1, -1, -1},
		{136, 44, 39, -1, -1, -1},
		{161, 41, -1, -1, -1, -1},
	};
	/// <summary>
	/// Grid cell to slot index tables, filled in initialize. For floors, cell [i,j] holds
	/// i*MAP_Y+j. For left walls it holds MAP_Y*(i+1)-1-j, which mirrors each row, so [0,0] holds
	/// 11.
	/// </summary>
	private int[,] floorIndex_ = new int[MAP_X, MAP_Y];
	private int[,] leftWallIndex_ = new int[MAP_X, MAP_Y];

	/// <summary>
	/// Default order is descending. The enum is cast to FurnitureSort.eOrder in CreateGroupSort, so
	/// the numeric values of both enums have to match.
	/// </summary>
	private eSortOrder sortOrderId_ = eSortOrder.DES;
	private eSortOrder prevSortOrderId_ = eSortOrder.DES;
	/// <summary>
	/// Counts for the open sell dialog: how many can be sold and the amount chosen with the two
	/// drums.
	/// </summary>
	private DialogData dialogData_ = new DialogData();
	/// <summary>
	/// Holds the score bonus before and after a craft. It is filled at NET_INIT and SCOREBONUS_INIT
	/// and compared through IsUpdate.
	/// </summary>
	private ScoreBonusDialogData ScoreBonusData_ = new ScoreBonusDialogData();
	/// <summary>
	/// One entry per category tab, rebuilt by SetActiveCategory. GetFirstCategoryID and
	/// GetAfterSellGroupID read which categories are active and how many pages each has.
	/// </summary>
	private List<CategoryInfo> ActiveCategoryFlagList_ = new List<CategoryInfo>();
	/// <summary>
	/// Copy of mapIndex_ taken when a craft request is sent, so the network and result subphases
	/// still act on that furniture if the selection changes in the meantime. CHANGE_MENU sets it
	/// back to -1.
	/// </summary>
	private int CreateMapIndex_ = -1;

	//  dram roll.
	private class DramRollData
	{
		/// <summary>
		/// Drum for one digit of the sell count: view is the scroll view that moves, and wrap is
		/// the UIWrapContent under it that recycles the digit labels.
		/// </summary>
		public UIScrollView view;
		public UIWrapContent wrap;

		public DramRollData()
		{
		}
	}
	/// <summary>
	/// Drum caches for the ones digit and the tens digit of the sell count, wired up in initialize
	/// and reset by DramReset.
	/// </summary>
	private DramRollData dramCache01 = new DramRollData();
	private DramRollData dramCache10 = new DramRollData();

	/// <summary>
	/// Maps a slot index in decoBase_'s floor or left-wall list to the preview placed there.
	/// CreateFurnitureObject clears and refills it, ReleaseDecoObject walks its keys to destroy the
	/// previews, and most selection code looks up mapIndex_ in it.
	/// </summary>
	private Dictionary<int, MapIndexInfo> furntureSelectList_ = new Dictionary<int, MapIndexInfo>();
	/// <summary>
	/// Every furniture entry for the current mode, after the INIT filter. furntureCategoryList_ is
	/// the sorted subset for one category, and furntureGroupList_ splits that subset into pages.
	/// </summary>
	private List<Furniture.FurnitureData> furnitureList_ = new List<Furniture.FurnitureData>();
	private List<Furniture.FurnitureData> furntureCategoryList_ = new List<Furniture.FurnitureData>();
	private List<Furniture.FurnitureGroupData> furntureGroupList_ = new List<Furniture.FurnitureGroupData>();
	/// <summary>
	/// Pool of page tab objects. groupObjectUseCache_ lists, in page order, the tabs currently
	/// shown; ReleaseGroupObject empties it before CreateGroupObject fills it again.
	/// </summary>
	private List<GameObject> groupObjectCache_ = new List<GameObject>();
	private List<GameObject> groupObjectUseCache_ = new List<GameObject>();
	/// <summary>
	/// Pool of FURNITURE_INFO_NUM (6) info panels, indexed by MapIndexInfo.furnitureInfoIndex.
	/// CreateFurntureInfoObject guarantees the size, and SwitchFurnitureInfoActive indexes the
	/// first six without a check.
	/// </summary>
	private List<GameObject> furntureInfoCache_ = new List<GameObject>();
	/// <summary>
	/// Per-slot record linking the furniture data, the info panel index, the preview's
	/// FurnitureObjectData and the rotation currently shown, which can differ from the slot's
	/// stored rotation until a reset.
	/// </summary>
	private class MapIndexInfo
	{
		public Furniture.FurnitureData furnitureData;
		public int furnitureInfoIndex;
		public FurnitureObjectData objData;
		/// <summary>
		/// 0-3 rotation step shown on the preview. SwitchFurnitureRotation advances it and restores
		/// it from the slot on reset.
		/// </summary>
		public int rot;

		public MapIndexInfo()
		{
			rot = 0;
			objData = null;
			furnitureInfoIndex = -1;
			furnitureData = null;
		}
	}
	/// <summary>
	/// Room grid passed to Setup, where previews are placed and removed. homeDecoBase_ is only read
	/// by IsSettingFurniture to ask whether the home room has space for a piece.
	/// </summary>
	private DecorationObjectData.DecoBase decoBase_ = null;
	private DecorationObjectData.DecoBase homeDecoBase_ = null;	// デコレーション内部家具。
	/// <summary>
	/// camera_ is the UI camera used for UI raycasts and overlay coordinates. cameraObj_ draws the
	/// room and is panned and zoomed; cameraBg_ copies the zoom.
	/// </summary>
	private Camera camera_ = null;
	private Camera cameraObj_ = null;
	private Camera cameraBg_ = null;


	//チュートリアル用にオブジェクト名を取得する
	private static readonly string FURNITURE_ITEM_NAME = "furniture_item_";
	/// <summary>
	/// Collider names matched in furnitureTouch to tell cursor buttons, dialog backgrounds and the
	/// pan/zoom tap area apart from furniture hits.
	/// </summary>
	private static readonly string CURSOR_DEC_BUT = "f_set_cursor_decision";
	private static readonly string CURSOR_ROT_BUT = "f_set_cursor_rot";
	private static readonly string CURSOR_CANCEL_BUT = "f_set_cursor_cancel";
	private static readonly string MOVE_SCALE_TAP_COL = "f_set_tap_point";
	private static readonly string CURSOR_BOX_COL = "f_set_but_col";
	public static readonly string COVER_TAB_COL = "f_set_tab_cover";
	public static readonly string COVER_TAB_COL02 = "f_set_tab_cover_02";
	private static readonly string DIALOG_BOX = "f_set_sell_dialog_box";
	private static readonly string DIALOG_SORT_BOX = "f_set_sell_sort_black_box";
	private static readonly string DIALOG_YES_BUT = "f_set_sell_dialog_yesbutton";
	private static readonly string DIALOG_NO_BUT = "f_set_sell_dialog_nobutton";
	private static readonly string DIALOG_BOX_CLOSE = "dialog_box_base";
	private static readonly string SCOREBONUS_BOX = "option_black_box";
	private static readonly string STAMINA_BACK_BOX = "black_box";
	/// <summary>
	/// Multiplier applied to the change in pinch distance before it is subtracted from the camera's
	/// orthographic size.
	/// </summary>
	private static readonly int ZOOM_SCALE_OFFSET = 3;
	private static readonly float CAMERA_SIZE = 1.5f;
	/// <summary>
	/// Limits on the orthographic size. SCALE_UP_MAX (0.8) is the smallest size, meaning the
	/// closest zoom, and is also the minimum cursor scale. SCALE_DOWN_MAX (3) is where ZoomUpdate
	/// stops easing back.
	/// </summary>
	private static readonly float SCALE_DOWN_MAX = 3f;
	private static readonly float SCALE_UP_MAX = 0.8f;
	/// <summary>
	/// World-space y limits that CheckMaterialInfoPos keeps the material panel between.
	/// </summary>
	private static readonly float MAT_BG_TOP_RANGE_MAX = 0.83f;
	private static readonly float MAT_BG_BOTTOM_RANGE_MAX = -0.34f;
	/// <summary>
	/// Scroll step per second passed to ScrollViewButton; it is multiplied by Time.deltaTime.
	/// </summary>
	private static readonly int SCROLL_BUT_SPEED = 8;
	/// <summary>
	/// Number of info panels kept in the pool, which caps how many previews on a page get a panel.
	/// </summary>
	private static readonly int FURNITURE_INFO_NUM = 6;
	public static readonly Color NOT_FURNITURE_COLOR = new Color(0.3f, 0.3f, 0.3f);
	public static readonly Color NOT_MATERIAL_COLOR = new Color(0.99f, 0.12f, 0.09f);
	/// <summary>
	/// Room grid size, 18 by 12, giving 216 cells per surface. Slot index = x*MAP_Y + y.
	/// </summary>
	private static readonly int MAP_X = 18;
	private static readonly int MAP_Y = 12;
	/// <summary>
	/// Local distance of the rotate, decide and cancel buttons from the cursor centre before
	/// scaling.
	/// </summary>
	private static readonly int CIRCLE_ICON_SIZE = 75;
	/// <summary>
	/// Multipliers that shrink the cursor scale: 0.3 for floor and wall items, 0.7 for everything
	/// else.
	/// </summary>
	private static readonly float CIRCLE_HOSEI = 0.7f;
	private static readonly float CIRCLE_HOSEI_WF = 0.3f;
	/// <summary>
	/// Slots above this index get their name label shifted left by NAME_POS_OFFSET_X; slots at or
	/// below it are shifted right.
	/// </summary>
	private static readonly int NAME_POS_OFFSET_INDEX = 108;
	private static readonly float NAME_POS_OFFSET_X = 30f;
	/// <summary>
	/// Width of the range of page tab button ids that starts at eButtonId.GROUP, so ids 14000 to
	/// 14999 count as page presses.
	/// </summary>
	private static readonly int GROUP_NUM = 1000;
	private static readonly int ANIM_LOOP_COUNT = 2;
	/// <summary>
	/// Divisor in ZoomUpdate: each frame restores one tenth of the recorded overshoot.
	/// </summary>
	private static readonly int SPEED = 10;

	// 子オブジェクト名一覧
	private string[] objectArray = new string[]{
		"f_set_group_scrollview",	// GROUP_SCROLLVIEW
		"f_set_category_scrollview",// CATEGORY_SCROLLVIEW
		"camera_obj",				// CAMERA_OBJ
		"camera_ui",				// CAMERA_UI
		"book_bg",					// BOOK_BG
		"book_event_husen",			// BOOK_EVENT_TAG
		"book_anm_a",				// BOOK_ANIME
		"f_set_dm_floor_parts",		// FLOOR_BASE
		"f_set_dm_lw_parts",		// LEFT_WALL_BASE
		"f_set_dm_rw_parts",		// RIGHT_WALL_BASE
		"f_set_floor_panel",		// FLOOR_PANEL
		"f_set_left_wall_panel",	// LEFT_WALL_PANEL
		"category_text",			// CATEGORY_TEXT
		"f_set_cursor_top",			// CURSOR
		"f_set_cursor_bg",			// CURSOR_BG
		"f_set_cursor_decision",	// CURSOR_DECISION_BUT
		"f_set_cursor_rot",			// CURSOR_ROT_BUT
		"f_set_cursor_cancel",		// CURSOR_CANCEL_BUT
		"f_com_category_but_",		// CATEGORY_ORG
		"f_set_group_l",			// GROUP_LEFT_BUT
		"f_set_group_r",			// GROUP_RIGHT_BUT
		"f_set_sell_dialog_panel",	// SELL_DIALOG
		"f_set_sell_dialog_gold_count_txt",	// SELL_DIALOG_GOLD
		"f_set_sell_furniture_sprite",		// SELL_DIALOG_ITEM
		"f_set_sell_num_text",				// SELL_DIALOG_ITEM_NUM
		"f_set_sell_count_text",			// SELL_DIALOG_SET_NUM
		"drams_scrollview_0001",			// SELL_DIALOG_DRAM_01
		"drams_scrollview_0010",			// SELL_DIALOG_DRAM_10
		"f_set_sell_dilalog_normal",		// SELL_DIALOG_RARITY_N
		"f_set_sell_dilalog_hinormal",		// SELL_DIALOG_RARITY_HN
		"f_set_sell_dilalog_rea",			// SELL_DIALOG_RARITY_R
		"f_set_sell_dilalog_srea",			// SELL_DIALOG_RARITY_SR
		"f_set_sell_final_dialog_panel",	// DIALOG_CONFIRMATION
		"f_set_sell_dialog_yesbutton",		// DIALOG_SELL_BUT
		"f_set_sell_sort_panel",			// DIALOG_SORT
		"f_set_sort_ber1",					// DIALOG_SORT_BUT_1
		"f_set_sort_ber2",					// DIALOG_SORT_BUT_2
		"f_set_sort_ber3",					// DIALOG_SORT_BUT_3
		"f_set_sort_ber4",					// DIALOG_SORT_BUT_4
		"f_set_sort_ber5",					// DIALOG_SORT_BUT_5
		"f_set_sort_ber6",					// DIALOG_SORT_BUT_6
		"f_set_sort_ber7",					// DIALOG_SORT_BUT_7
		"f_set_sort_ber8",					// DIALOG_SORT_BUT_8
		"f_set_sort_ber9",					// DIALOG_SORT_BUT_9
		"f_set_sort_ber10",					// DIALOG_SORT_BUT_10
		"f_set_sort_ber11",					// DIALOG_SORT_BUT_11
		"f_set_sort_ber12",					// DIALOG_SORT_BUT_12
		"f_set_sort_ber13",					// DIALOG_SORT_BUT_13
		"f_set_sort_ber14",					// DIALOG_SORT_BUT_14
		"f_set_sort_ber15",					// DIALOG_SORT_BUT_15
		"f_set_sort_ber16",					// DIALOG_SORT_BUT_16
		"f_set_sort_ber17",					// DIALOG_SORT_BUT_17
		"f_set_box_button1_txt",	// SORT_BUT_TEXT_1
		"f_set_box_button2_txt",	// SORT_BUT_TEXT_2
		"f_set_box_button3_txt",	// SORT_BUT_TEXT_3
		"f_set_box_button4_txt",	// SORT_BUT_TEXT_4
		"f_set_box_button5_txt",	// SORT_BUT_TEXT_5
		"f_set_box_button6_txt",	// SORT_BUT_TEXT_6
		"f_set_box_button7_txt",	// SORT_BUT_TEXT_7
		"f_set_box_button8_txt",	// SORT_BUT_TEXT_8
		"f_set_box_button9_txt",	// SORT_BUT_TEXT_9
		"f_set_box_button10_txt",	// SORT_BUT_TEXT_10
		"f_set_box_button11_txt",	// SORT_BUT_TEXT_11
		"f_set_box_button12_txt",	// SORT_BUT_TEXT_12
		"f_set_box_button13_txt",	// SORT_BUT_TEXT_13
		"f_set_box_button14_txt",	// SORT_BUT_TEXT_14
		"f_set_box_button15_txt",	// SORT_BUT_TEXT_15
		"f_set_box_button16_txt",	// SORT_BUT_TEXT_16
		"f_set_box_button17_txt",	// SORT_BUT_TEXT_17
		"box_button2_up_txt",		// SORT_ORDER_BUT_ASC
		"box_button2_dw_txt",		// SORT_ORDER_BUT_DES
		"f_item_material_top",		// FURNITURE_MAT_TOP
		"f_item_material_top_02",	// FURNITURE_PARAM_TOP
		"furniture_item_org",	// FURNITURE_ORG
		"furniture_group_org",		// PAGE_OBJ
		"f_set_group_obj_temp",		// PAGE_OBJ_TEMP
		"f_set_furniture_item_temp",// FURNITURE_INFO_TEMP
		"f_set_bottom_ui_panel",	// BOTTOM_MENU
		"f_set_count_txt",			// COUNT_TEXT
		"dialog_panel",				// CLOSE_DIALOG
		"dialog_close_box_txt",		// CLOSE_DIALOG_TEXT
		"dialog_btn_cls",				// CLOSE_DIALOG_BUT
		"scorebonus_btn",			// SCOREBONUS_BUT
		"option_p",					// SCOREBONUS
		"option_h",					// EXPANDPURCHASE
		"f_set_sell_select_dialog_box_txt",		// SELL_DIALOG_TEXT_1
		"f_set_sell_select_dialog_box2_txt",	// SELL_DIALOG_TEXT_2
		"f_set_sell_dialog_box_txt",	// SELL_DIALOG_CON_TEXT
		"cancel_button_txt",	// DIALOG_SORT_CLOSE_TEXT
		"f_set_sell_dialog_nobutton_txt",				// DIALOG_SELL_NO_BUT_TEXT
		"f_set_sell_dialog_yesbutton_txt",				// DIALOG_SELL_YES_BUT_TEXT
		"finalindorsement_nobutton_txt",				// DIALOG_SELL_NO_CON_BUT_TEXT
		"finalindorsement_yesbutton_txt",				// DIALOG_SELL_YES_CON_BUT_TEXT
		"scorebonus_btn_txt",		// SCOREBONUS_BUT_TEXT
		"f_set_tab_cover",				// FURNITURE_SETTING_TAB_COVER
		"f_item_mat_tab_btn02",	// FURNITURE_ITEM_MAT_TAB_PARAM
		"f_set_tab_cover_02",		// FURNITURE_SETTING_TAB_COVER02
		"f_item_mat_org",			// ITEM_MAT_ORG
		"f_com_material_sutage_btn",	// GOTOSTAGE_MATERIAL
	};

	/*==========================================================================*/
	/*!
	 *  @brief 売却画面への遷移要求
	 */
	/*==========================================================================*/
	public bool IsGoSell
	{
		// Only the crafting LIMIT_DIALOG_WAIT subphase sets this, when the dialog answers NO, and
		// nothing in this class clears it.
		get
		{
			return isSell_;
		}
	}

	/*==========================================================================*/
	/*!
	 *  @brief 更新処理
	 *  @return 無し
	 */
	/*==========================================================================*/	
	public override void update()
	{

		// Both scroll views are switched off again every frame while any tutorial runs, so the
		// player cannot drag the tabs during one.
		categoryScrollView_.enabled = !TutorialManager.IsExecAny();
		groupScrollView_.enabled = !TutorialManager.IsExecAny();
		// フェーズ処理
		switch( (ePhase)phase_ )
		{
		case ePhase.INVALID:
			break;
		case ePhase.NET_INIT:
			// Craft modes first request the catalog from the server and wait in NET_WAIT; every
			// other mode goes straight to INIT.
			NewFlagUnsetNetInit();
			break;
		case ePhase.NET_WAIT:
			if( SystemRoot.Network_Ctrl_.NetworkConnect_END() ){
				ChangePhase( ePhase.INIT );
			}
			break;
		case ePhase.INIT:
			// SETTING and SELL keep only entries matching FurnitureNumOrder, CREATE keeps those
			// matching FurnitureNotEvent, and the puzzle and event modes keep the whole list.
			// SetActiveCategory must follow, because SetupCategory later reads the active-category
			// list it builds.
			furnitureList_ = Furniture.FurnitureDataMaker.Instance.CreateFurnitureData(modeType_, eventId_);
			switch( (eType)modeType_ )
			{
			case eType.SETTING:
			case eType.SELL:
				furnitureList_ = furnitureList_.FindAll( Furniture.FurnitureDataMaker.FurnitureNumOrder );
				break;
			case eType.CREATE:
				furnitureList_ = furnitureList_.FindAll( Furniture.FurnitureDataMaker.FurnitureNotEvent );
				break;
			}
			SetActiveCategory();

			DecorationDataList.Instance.checkSetCount();

			ChangePhase( ePhase.ASSET_LOAD_INIT );
			break;

		case ePhase.ASSET_LOAD_INIT:
			// 必要なアセットをロード。
			AssetLoadInit();

			ChangePhase( ePhase.ASSET_LOAD_WAIT );
			break;
		case ePhase.ASSET_LOAD_WAIT:
			// アセットをロード終了待機。
			if( SystemRoot.AssetManagerScript.IsRequestEndAll() == false ){
				break;
			}
			// ロード演出
			if( SystemRoot.TipsScript.IsLoadEnd() == false ){
				break;
			}
			// フェードイン終了で停止
			SystemRoot.TipsScript.StopTips();
			ChangePhase( ePhase.TIPS_STOP );
			break;

		case ePhase.TIPS_STOP:
			// Tipsの停止完了。

			if( SystemRoot.TipsScript.IsEnd == false ){
				break;
			}

			ChangePhase( ePhase.ENTER );
			break;
		case ePhase.ENTER:
			// Hides the loading object and starts the book cover animation. BookEnterWait keeps
			// returning true until that animation finishes.
			SystemRoot.SetLoadingObjectActive( false );
			BookEnter();
			ChangePhase( ePhase.ENTER_WAIT );
			break;
		case ePhase.ENTER_WAIT:
			if( BookEnterWait() ){
				break;
			}
			ChangePhase( ePhase.PAGE_ENTER );
			break;
		case ePhase.PAGE_ENTER:
			// アニメ再生
			AnimPlay( (int)eObjects.BOOK_ANIME, true, true );
			PlaySEBookOpen();
			animLoopCount_ -= 1;
			ChangePhase( ePhase.PAGE_ENTER_WAIT );
			break;
		case ePhase.PAGE_ENTER_WAIT:
			if( IsPlayingAnim( (int)eObjects.BOOK_ANIME, false ) ){
				break;
			}
			if( animLoopCount_ > 0 ){
				ChangePhase( ePhase.PAGE_ENTER );
			}
			else
			{
				SetupPage();
				break;
			}
			break;
		case ePhase.SETTING:
			// Touch handling runs before the mode update so that a preview tapped this frame sets
			// mapIndex_ before DECISION compares it. The overlays and zoom easing are updated
			// afterwards.
			furnitureTouch();

			SettingUpdate();
			SelectInfoPosUpdate();
			ZoomUpdate();
			break;
		case ePhase.CREATE:
			furnitureTouch();

			CreateUpdate();
			SelectInfoPosUpdate();
			ZoomUpdate();
			break;
		case ePhase.SELL:
			furnitureTouch();

			SellUpdate();
			SelectInfoPosUpdate();
			ZoomUpdate();
			break;
		case ePhase.CON:
			furnitureTouch();

			ConUpdate();
			SelectInfoPosUpdate();
			ZoomUpdate();
			break;
		case ePhase.CATEGORY:
			CategoryUpdate();
			// CATEGORY, GROUP and SORT each end in their END subphase, and then control returns to
			// the SELECT subphase of the phase that belongs to modeType_.
			if( subPhase_ == (int)eCategoryPhase.END )
			{
				ChangePhaseReturnMode();
			}
			break;
		case ePhase.GROUP:
			GroupUpdate();
			if( subPhase_ == (int)eGroupPhase.END )
			{
				ChangePhaseReturnMode();
			}
			break;
		case ePhase.SORT:
			SortUpdate();
			if( subPhase_ == (int)eSortPhase.END )
			{
				ChangePhaseReturnMode();
			}
			break;
		}
	}

	/*==========================================================================*/
	/*!
	 *  @brief ボタンメッセージ受信
	 *  @param[in] sceneId:シーン番号 
	 *  @param[in] buttonId:ボタン番号 
	 *  @param[in] subId:SubId番号 
	 *  @return 無し
	 */
	/*==========================================================================*/	
	public override void receiveButtonMessage(int sceneId, int buttonId, int subId)
	{
		// ボタン処理受付フラグ
		bool receiveButton = true;

		// Input gate. Buttons are only accepted in the mode's SELECT subphase, and in SELL also
		// while the sell dialog or its confirmation is waiting for an answer.
		switch((eType)modeType_)
		{
		case eType.SETTING:
			if (subPhase_ != (int)eSettingPhase.SELECT)
			{
				receiveButton = false;
			}
			break;
		case eType.CREATE:
		case eType.CREATE_EVENT:
			if (subPhase_ != (int)eCreatePhase.SELECT)
			{
				receiveButton = false;
			}
			break;
		case eType.SELL:
			switch((eSellPhase)subPhase_)
			{
			case eSellPhase.SELL_DIALOG_WAIT:
			case eSellPhase.DIALOG_CONFIRMATION_WAIT:
			case eSellPhase.SELECT:
				break;
			default:
				receiveButton = false;
				break;
			}
			break;
		case eType.PUZZLE:
		case eType.PUZZLE_EVENT:
			// 通常の受付
			if (subPhase_ != (int)eConPhase.SELECT)
			{
				receiveButton = false;
			}
			break;
		}

		if (receiveButton == false)
		{
			return;
		}

		switch( (eButtonId)buttonId )
		{
		case eButtonId.RETURN:
			// Sets isClose_ immediately and writes eSettingPhase.END's number into subPhase_
			// whatever the mode.
			isClose_ = true;
			subPhase_ = (int)eSettingPhase.END;
			break;
		case eButtonId.DIALOG_CLOSE:
			break;


		case eButtonId.GROUP_LEFT:
		case eButtonId.GROUP_RIGHT:
		case eButtonId.CATEGORY_LEFT:
		case eButtonId.CATEGORY_RIGHT:

			// Each arrow message toggles isPress_, so a press message followed by a release
			// message turns scrolling on and then off. A message from a different arrow while one
			// is held first clears the flag, so the switch still starts scrolling. Arrows return
			// here and never take buttonId_.
			if( isPress_ && scrollButtonId_ > -1  && scrollButtonId_ != buttonId )
			{
				isPress_ = false;
			}
			isPress_ = !isPress_;
			scrollButtonId_ = buttonId;

			if( isPress_ )
			{
				PlaySETap();
			}
			
			return;
		}

		// Any other accepted button stops arrow scrolling.
		isPress_ = false;

		// 入力処理の都合上、処理できないときは即終了。
		if (buttonId_ > -1)
		{
			return;
		}

		buttonId_ = buttonId;

		//スコアボーナス
		if (scoreBonus_ != null)
		{
			if (scoreBonus_.IsVisible())
			{
				scoreBonus_.receiveButtonMessage(sceneId, buttonId, subId);
			}
		}

		//拡張購入
		if (expandPurchase_ != null)
		{
			if (expandPurchase_.IsVisible())
			{
				expandPurchase_.receiveButtonMessage(sceneId, buttonId, subId);
			}
		}

		switch( (eButtonId)buttonId )
		{
		case eButtonId.SCALE_PLUS:
			InfoPosUpdate();
			break;
		case eButtonId.SCALE_MINUS:
			InfoPosUpdate();
			break;
		// スコアボーナス
		case eButtonId.SCOREBONUS:
			// Opens the score bonus window; outside the puzzle modes the cockpit panel depth is
			// set to 29.
			scoreBonus_.SetActive(true);
			if (!IsPuzzle())
			{
				SystemRoot.SceneManagerScript.CockpitManager.SetPanelDepth(29);
			}
			break;
		case eButtonId.SCOREBONUS_CLOSE:

			if (!IsPuzzle())
			{
				SystemRoot.SceneManagerScript.CockpitManager.ResetPanel();
			}
			break;


		case eButtonId.DIALOG_YES:
		case eButtonId.DIALOG_CON_YES:
			// YES and NO write dialogResult_ and free buttonId_ at once, because the sell
			// subphases read dialogResult_ and later presses must still get through.
			dialogResult_ = eDialogType.YES;
			PlaySEInput();
			buttonId_ = -1;
			break;
		case eButtonId.DIALOG_NO:
		case eButtonId.DIALOG_CON_NO:
			dialogResult_ = eDialogType.NO;
			PlaySECancel();
			buttonId_ = -1;
			break;
		case eButtonId.DIALOG_SORT_01:
		case eButtonId.DIALOG_SORT_02:
		case eButtonId.DIALOG_SORT_03:
		case eButtonId.DIALOG_SORT_04:
		case eButtonId.DIALOG_SORT_05:
		case eButtonId.DIALOG_SORT_06:
		case eButtonId.DIALOG_SORT_07:
		case eButtonId.DIALOG_SORT_08:
		case eButtonId.DIALOG_SORT_09:
		case eButtonId.DIALOG_SORT_10:
		case eButtonId.DIALOG_SORT_11:
		case eButtonId.DIALOG_SORT_12:
		case eButtonId.DIALOG_SORT_13:
		case eButtonId.DIALOG_SORT_14:
		case eButtonId.DIALOG_SORT_15:
		case eButtonId.DIALOG_SORT_16:
		case eButtonId.DIALOG_SORT_17:
			prevSortSelectId_ = sortSelectId_;
			// The row comes from the id's offset from DIALOG_SORT_START, e.g. 13305 % 13300 = 5.
			// SwitchDialogSort(id, true) also opens the dialog, so the final
			// SwitchDialogSort(false) is what closes it. The order resets to descending, and
			// DECISION sees the changed sortSelectId_ and rebuilds.
			sortSelectId_ = buttonId % (int)eButtonId.DIALOG_SORT_START;
			SwitchDialogSort(prevSortSelectId_, false);
			SwitchDialogSort(sortSelectId_, true);
			SwitchDialogSort(false);

			sortOrderId_ = prevSortOrderId_ = eSortOrder.DES;
			SwitchSortOrderButton(sortOrderId_);
			PlaySEInput();
			break;
		case eButtonId.DIALOG_SORT_CANCEL:
			SwitchDialogSort(false);
			PlaySECancel();
			buttonId_ = -1;
			break;

		case eButtonId.SORT_ASC_DES_ORDER:
			prevSortOrderId_ = sortOrderId_;
			// Flips between ascending and descending; a NONE order becomes ascending.
			sortOrderId_ = ( prevSortOrderId_ == eSortOrder.ASC ) ?
				eSortOrder.DES : eSortOrder.ASC;
			SwitchSortOrderButton(sortOrderId_);
			PlaySEInput();
			break;

		case eButtonId.SORT:
			// Opens the sort dialog with the current row highlighted. buttonId_ is freed so the
			// row buttons inside can be accepted.
			SwitchDialogSort(sortSelectId_, true);
			buttonId_ = -1;
			PlaySEInput();
			break;
		}

		if (GetButtonIdByCategoryId() > -1)
		{
			PlaySEInput();
			prevCategorySelectId_ = categorySelectId_;
			// The new category number is the remainder of the button id by CATEGORY_ID_MIN. The
			// highlight moves from the old tab to the new one, and the scroll position is saved
			// for UserInfo.Catalog.
			categorySelectId_ = GetButtonIdByCategoryId() % Furniture.FurnitureCategory.CATEGORY_ID_MIN;
			SelectObjectEnable( (int)eSelectType.CATEGORY, prevCategorySelectId_, false );
			SelectObjectEnable( (int)eSelectType.CATEGORY, categorySelectId_, true );
			categoryScrollViewPos_ =
				getChildObject( (int)eObjects.CATEGORY_SCROLLVIEW ).GetComponent<UIScrollView>().
					transform.localPosition;
		}
		if (GetButtonIdByGroupId(groupId_) > -1)
		{
			PlaySEInput();
			prevGroupSelectId_ = groupSelectId_;
			// The page number is the button id minus GROUP, e.g. 14003 gives page 3. DECISION
			// later copies it into groupId_.
			groupSelectId_ = GetButtonIdByGroupId(groupId_);
			groupScrollViewPos_ =
				getChildObject( (int)eObjects.GROUP_SCROLLVIEW ).GetComponent<UIScrollView>().
					transform.localPosition;
		}
	}

	/*==========================================================================*/
	/*!
	 *  @brief 終了確認
	 */
	/*==========================================================================*/	
	public override bool isEnd()
	{
		return base.isEnd();
	}

	/*==========================================================================*/
	/*!
	 *  @brief 家具ボタンの選択状態を取得
	 *  @return 無し
	 */
	/*==========================================================================*/	
	public int GetButtonId()
	{
		return buttonId_;
	}
	public int GetButtonIdByCategoryId()
	{
		// Returns the pending button id when it lies in [CATEGORY_ID_MIN, CATEGORY_TYPE21],
		// otherwise -1. DECISION uses this to spot a category press.
		int result = -1;
		int max = (int)Furniture.eButtonIdCategory.CATEGORY_TYPE21;

		if (GetButtonId() < 0)
		{
			return result;
		}

		if (GetButtonId() >= Furniture.FurnitureCategory.CATEGORY_ID_MIN && GetButtonId() <= max)
		{
			result = GetButtonId();
		}
		return result;
	}
	private int GetButtonIdByGroupId(int id)
	{
		// Returns the pending id's offset from eButtonId.GROUP when it lies in [GROUP, GROUP +
		// GROUP_NUM), e.g. 14002 gives 2; any other id gives -1.
		int result = -1;
		if (GetButtonId() >= (int)eButtonId.GROUP && GetButtonId() < (int)eButtonId.GROUP + GROUP_NUM)
		{
			int selectGroupId = GetButtonId() % (int)eButtonId.GROUP;
			if (result == selectGroupId)
			{
				return result;
			}
			result = GetButtonId() % (int)eButtonId.GROUP;
		}
		return result;
	}
	private string GetCategoryIdByText(int id)
	{
		// Builds all 21 localized category names on every call and returns the one at id. An id
		// outside 0-20 gives an empty string.
		string[] text = new string[]
		{
			Message.Instance.getMessage("catalogcategory", 0),
			Message.Instance.getMessage("catalogcategory", 1),
			Message.Instance.getMessage("catalogcategory", 2),
			Message.Instance.getMessage("catalogcategory", 3),
			Message.Instance.getMessage("catalogcategory", 4),
			Message.Instance.getMessage("catalogcategory", 5),
			Message.Instance.getMessage("catalogcategory", 6),
			Message.Instance.getMessage("catalogcategory", 7),
			Message.Instance.getMessage("catalogcategory", 8),
			Message.Instance.getMessage("catalogcategory", 9),
			Message.Instance.getMessage("catalogcategory", 10),
			Message.Instance.getMessage("catalogcategory", 11),
			Message.Instance.getMessage("catalogcategory", 12),
			Message.Instance.getMessage("catalogcategory", 13),
			Message.Instance.getMessage("catalogcategory", 14),
			Message.Instance.getMessage("catalogcategory", 15),
			Message.Instance.getMessage("catalogcategory", 16),
			Message.Instance.getMessage("catalogcategory", 17),
			Message.Instance.getMessage("catalogcategory", 18),
			Message.Instance.getMessage("catalogcategory", 19),
			Message.Instance.getMessage("catalogcategory", 20) };

		if (id < 0 || id >= text.Length)
		{
			return string.Empty;
		}
		return text[id];
	}

	/*==========================================================================*/
	/*!
	 *  @brief 指定したカテゴリで回転ボタンの有無
	 *  @param[in] categoryId:カテゴリID
	 *  @return 回転ボタンが有効ならtrue
	 */
	/*==========================================================================*/	
	public bool IsRotEnable(int categoryId)
	{
		// Takes a category in button-id form. Categories TYPE6, TYPE7, TYPE15, TYPE16 and TYPE17
		// have no rotate button; all others do.
		switch( (Furniture.eButtonIdCategory)categoryId )
		{
		case Furniture.eButtonIdCategory.CATEGORY_TYPE15:
		case Furniture.eButtonIdCategory.CATEGORY_TYPE16:
		case Furniture.eButtonIdCategory.CATEGORY_TYPE17:
		case Furniture.eButtonIdCategory.CATEGORY_TYPE6:
		case Furniture.eButtonIdCategory.CATEGORY_TYPE7:
			return false;
		}
		return true;
	}
	/*==========================================================================*/
	/*!
	 *  @brief 家具有効状態の取得
	 *  @return 無し
	 */
	/*==========================================================================*/	
	public bool IsDecisionEnable(int index)
	{
		bool decisionEnable = false;
		// False when nothing occupies the slot or the piece is already set (isSetting); otherwise
		// the decide button is enabled.
		if (furntureSelectList_.ContainsKey(index) == false)
		{
			return false;
		}

		if (furntureSelectList_[index].furnitureData.isSetting)
		{
			return decisionEnable;
		}

		decisionEnable = true;

		return decisionEnable;
	}


	/*==========================================================================*/
	/*!
	 *  @brief 床壁ボタンの判定
	 *  @return 無し
	 */
	/*==========================================================================*/	
	public bool IsCategoryFloorOrWallButtonId(int categoryId)
	{
		// Compares against the button-id forms of CATEGORY_TYPE16 and CATEGORY_TYPE17.
		int floor = (int)Furniture.eButtonIdCategory.CATEGORY_TYPE16;
		int wall = (int)Furniture.eButtonIdCategory.CATEGORY_TYPE17;

		if (categoryId == floor || categoryId == wall)
		{
			return true;
		}
		return false;
	}
	/*==========================================================================*/
	/*!
	 *  @brief カテゴリの床壁ボタンの判定
	 *  @return 無し
	 */
	/*==========================================================================*/	
	public bool IsCategoryFloorOrWall(int categoryId)
	{
		// Compares against the literal values 16 and 17, not the enum's button-id values, so it
		// suits category numbers stored in that form.
		int floor = 16;
		int wall = 17;

		if (categoryId == floor || categoryId == wall)
		{
			return true;
		}
		return false;
	}
	/*==========================================================================*/
	/*!
	 *  @brief カテゴリの判定
	 *  @return 無し
	 */
	/*==========================================================================*/	
	public bool IsCategory(int categoryId)
	{
		// True for ids from CATEGORY_ID_MIN through CATEGORY_TYPE21 inclusive.
		if (categoryId >= Furniture.FurnitureCategory.CATEGORY_ID_MIN && categoryId <= (int)Furniture.eButtonIdCategory.CATEGORY_TYPE21)
		{
			return true;
		}
		return false;
	}

	/*==========================================================================*/
	/*!
	 *  @brief パラメーター設定（家具データ）
	 *  @param[in] index: インデックス番号 
	 *  @param[in] obj: 設定先のオブジェクト 
	 *  @param[in] data: 参照データ 
	 *  @return なし
	 */
	/*==========================================================================*/
	private void SetParameter( int index, GameObject obj, Furniture.FurnitureData data )
	{
		GameObject child = null;
		Transform childTr = null;
		// Lock overlay shows data.isLock, with a label made of the star count and a message. In
		// SETTING mode it is hidden regardless.
		childTr = obj.transform.FindChild( "lock_sprite" );
		if( childTr )
		{
			child = childTr.gameObject;
			if( child != null )
			{
				child.SetActive( data.isLock );

				if( childTr.FindChild( "lock_text" ) )
				{
					UILabel titleLabel = childTr.FindChild("lock_text").GetComponent<UILabel>();
					titleLabel.text = string.Empty+data.starNum+Message.Instance.getMessage("decoration",130);
				}

				// 設置モードではロック表示しない。
				if (modeType_ == (int)eType.SETTING)
				{
					child.SetActive(false);
				}
			}
		}
		// The shortage overlay starts hidden and is shown only in the craft modes, when IsCost
		// fails or IsCheckDecorationMaterial returns -1.
		childTr = obj.transform.FindChild( "noselect_sprite" );
		if( childTr )
		{
			child = childTr.gameObject;
			if( child != null )
			{

				if( childTr.FindChild( "lock_text" ) )
				{
					UILabel titleLabel = childTr.FindChild("lock_text").GetComponent<UILabel>();
					titleLabel.text = Message.Instance.getMessage("decoration",131);
				}
				child.SetActive(false);
				// 素材が足りない表示
				if( Furniture.FurnitureDataMaker.Instance.IsCost( data.furnitureId ) == false ||
					Furniture.FurnitureDataMaker.Instance.IsCheckDecorationMaterial( data.furnitureId ) == -1 )
				{
					child.SetActive(modeType_ == (int)eType.CREATE || modeType_ == (int)eType.CREATE_EVENT);
				}
										
			}
		}
		// The bottom labels read "num(" and "setCount)", e.g. 3 owned and 1 set gives "3(" and
		// "1)".
		Transform bottom = obj.transform.FindChild( "bottom" );
		if( bottom )
		{
			childTr = bottom.transform.FindChild( "num_text" );
			if( childTr )
			{
				UILabel titleLabel = childTr.GetComponent<UILabel>();
				if( titleLabel != null )
				{
					titleLabel.text = string.Empty + data.num + "(";
				}
			}
			childTr = bottom.transform.FindChild( "count_text" );
			if( childTr )
			{
				UILabel titleLabel = childTr.GetComponent<UILabel>();
				if( titleLabel != null )
				{
					titleLabel.text = string.Empty + data.setCount + ")";
				}
			}
		}
		Transform top = obj.transform.FindChild( "top" );
		if( top )
		{
			childTr = top.transform.FindChild( "de_catarog_kagu_name_box" );
			if( childTr )
			{
				childTr = childTr.transform.FindChild( "kagu_name_txt" );
				if( childTr )
				{
					UILabel titleLabel = childTr.GetComponent<UILabel>();
					if( titleLabel != null )
					{
						titleLabel.text = string.Empty + data.name;
					}
				}
			}

			// With a contest event enabled, the label shows the piece's contest score (0 without
			// decoration data) through the event's formatting; without one the whole point box is
			// hidden.
			childTr = top.transform.FindChild( "contest_kagu_point" );
			if( childTr )
			{
				EventInfo.FurnitureContest evFurnitureContest = EventListMng.GetEnableEventContest();
				if( evFurnitureContest != null )
				{
					int score = 0;
					DecorationData decoData = DecorationDataList.Instance.getDecorationData(data.furnitureId);
					if( decoData != null ){
						score = decoData.GetContestScore();
					}

					childTr = childTr.transform.FindChild("contest_kagu_point_anm");
					if( childTr )
					{
						childTr = childTr.transform.FindChild("contest_kagu_point_label");
						if( childTr ){
							UILabel label = childTr.GetComponent<UILabel>();
							evFurnitureContest.SetUILabelAddPoint(label,score);
						}
					}
				}
				else
				{
					childTr.gameObject.SetActive(false);
				}
			}
		}
		
		// 希少度。
		// 希少タイプのクリア。
		RareTypeClear(obj);
		// Clears all three rarity marks before enabling the one for data.rarityId.
		RareTypeEnable(obj, data.rarityId, true);

		// NEWラベル
		SwitchNew(obj, data.isNew && (modeType_ == (int)eType.CREATE || modeType_ == (int)eType.CREATE_EVENT));

		//売却ラベル
		SwitchSellGold(obj, data.sellPrice, modeType_ == (int)eType.SELL);
	}

	/*==========================================================================*/
	/*!
	 *  @brief パラメーター設定（家具グループデータ）
	 *  @param[in] index: インデックス番号 
	 *  @param[in] obj: 設定先のオブジェクト 
	 *  @param[in] data: 参照データ 
	 *  @return なし
	 */
	/*==========================================================================*/
	private void SetParameter( int index, GameObject obj, Furniture.FurnitureGroupData data )
	{
		int from = 0;
		int into = 0;
		if( data != null && data.furnitureData != null && data.furnitureData.Count > 0 )
		{
			// Page labels show the item numbers on that page, assuming two items per page: index 0
			// gives "1～2", index 3 gives "7～8". A page without furniture shows "0～0".
			from = index * 2 + 1;
			into = from + 1;
		}
		obj.name = "furniture_group_"+index;
		UILabel titleLabel = obj.transform.FindChild( "text" ).GetComponent<UILabel>();
		if( titleLabel != null )
		{
			titleLabel.text = from+"～"+into;
			titleLabel.color = new Color(0.99f, 0.47f, 0f);
			// Tabs are laid out left to right at label-width spacing. The button id is GROUP plus
			// the group id, which GetButtonIdByGroupId turns back into the page number.
			obj.transform.localPosition = new Vector3( titleLabel.width * index, 0, 0 );
		}

		ButtonMessage buttonMessage = obj.GetComponent<ButtonMessage>();
		if( buttonMessage != null )
		{
			buttonMessage.buttonId = (int)eButtonId.GROUP + data.groupId;
			buttonMessage.subId = index;
		}
	}
	private void SetParameter( int index, GameObject obj, Furniture.FurnitureMaterialData data )
	{
		// Fills a material row: the icon sprite from the material's atlas, "/need" and the amount
		// owned. Both numbers turn red when short; the owned count is yellow when enough.
		obj.name = "f_item_mat_"+index;
		Transform childTr = obj.transform.FindChild("sprite");
		if( childTr )
		{
			UISprite sprite = childTr.GetComponent<UISprite>();
			sprite.atlas = Common.GetMaterialAtlas(data.worldId, data.type, data.eventId );
			sprite.spriteName = data.imageName;
		}
		childTr = obj.transform.FindChild("org_text");
		if( childTr )
		{
			UILabel label = childTr.GetComponent<UILabel>();
			if( label != null )
			{
				label.color = Color.white;
				label.text = "/" + data.needNum;
				if( data.possessionNum < data.needNum )
				{
					label.color = NOT_MATERIAL_COLOR;
				}
			}
		}
		childTr = obj.transform.FindChild("text");
		if( childTr )
		{
			UILabel label = childTr.GetComponent<UILabel>();
			if( label != null )
			{
				label.color = Color.white;
				label.text =  string.Empty + data.possessionNum;
				if( data.possessionNum < data.needNum )
				{
					label.color = NOT_MATERIAL_COLOR;
				}
				else
				{
					label.color = new Color(0.95f, 0.99f, 0.02f);
				}
			}
		}
		// 希少度。
		// 希少タイプのクリア。
		BaseRarityClear(obj);
		BaseRarityEnable(obj, data.rarityId, true);
	}

	/*==========================================================================*/
	/*!
	 *  @brief 素材情報の希少タイプのクリア。
	 *  @param[in] obj: 対象のコンテナオブジェクト。
	 *  @return なし
	 */
	/*==========================================================================*/
	private void BaseRarityClear( GameObject obj )
	{
		// 希少タイプのクリア。
		BaseRarityEnable(obj, 0, false);
		BaseRarityEnable(obj, 1, false);
		BaseRarityEnable(obj, 2, false);
		BaseRarityEnable(obj, 3, false);
	}
	/*==========================================================================*/
	/*!
	 *  @brief 素材情報の希少タイプ切り替え。
	 *  @param[in] obj: 対象のコンテナオブジェクト。
	 *  @param[in] rarityId: 希少度。
	 *  @param[in] enable: 無効、有効
	 *  @return なし
	 */
	/*==========================================================================*/
	private void BaseRarityEnable( GameObject obj, int rarityId, bool enable )
	{
		// Four rarity labels for material rows, indexed directly by rarityId. An index out of
		// range or a missing rarity_label child leaves everything unchanged.
		string[] labelName = new string[]{
				"rarity_nomal",
				"rarity_hinomal",
				"rarity_ra",
				"rarity_hira",
		};

		Transform childTr = obj.transform.FindChild( "rarity_label" );
		if( childTr == null ){
			return;
		}

		if( rarityId < 0 || rarityId >= labelName.Length ){
			return;
		}


		Transform targetRarityTr = null;
		targetRarityTr = childTr.FindChild(labelName[rarityId]);
		if( targetRarityTr ){
			targetRarityTr.gameObject.SetActive(enable);
		}
	}

	/*==========================================================================*/
	/*!
	 *  @brief 家具情報の切り替え確認
	 *  @param[in] enable: 無効、有効 
	 *  @return なし
	 */
	/*==========================================================================*/	
	private void SwitchFurnitureInfoActive( bool enable )
	{
		// Assumes at least FURNITURE_INFO_NUM panels exist, which CreateFurntureInfoObject ensures
		// in initialize.
		for( int i=0; i<FURNITURE_INFO_NUM; i++ )
		{
			furntureInfoCache_[i].SetActive( enable );
		}
	}
	/*==========================================================================*/
	/*!
	 *  @brief 家具状態の回転
	 *  @param[in] mapIndex: 選択している家具のマップインデックス 
	 *  @param[in] reset: 選択状態のリセット、終了時に使用 
	 *  @return なし
	 */
	/*==========================================================================*/	
	private void SwitchFurnitureRotation( int mapIndex, bool reset = false )
	{
		// No entry at the slot means no preview, so there is nothing to rotate.
		if( furntureSelectList_.ContainsKey(mapIndex) == false )
		{
			return;
		}
		DecorationObjectData.DecoBase.BaseType decoBaseType = DecorationObjectData.DecoBase.BaseType.MAX;
		// settingType 0 means floor; any other value is treated as the left wall.
		int selectMenuType = furntureSelectList_[mapIndex].furnitureData.settingType;
		decoBaseType = (selectMenuType == 0) ?
			DecorationObjectData.DecoBase.BaseType.Floor :
			DecorationObjectData.DecoBase.BaseType.LeftWall;

		DecorationObjectData.DecoParts[] list = decoBase_.getList( decoBaseType );
		if( list == null )
		{
			return;
		}
		if( mapIndex < 0 || mapIndex >= list.Length )
		{
			return;
		}
		if( list[mapIndex].baseOnObj == null )
		{
			return;
		}
		if( list[mapIndex].baseOnObj.gObj == null )
		{
			return;
		}
		UISprite sprite = list[mapIndex].baseOnObj.gObj.GetComponent<UISprite>();
		if( sprite == null )
		{
			return;
		}
		FurnitureObjectData objectData = list[mapIndex].baseOnObj.gObj.GetComponent<FurnitureObjectData>();
		if( objectData == null )
		{
			return;
		}
		DecorationObjectData.DecoBase.BaseType baseType = objectData.Type;

		DecorationData data = DecorationDataList.Instance.getDecorationData(objectData.FurnitureID);

		// rot_type 0 cannot rotate. Types 1 and 3 toggle between two steps; types 2 and 4 cycle
		// through four, e.g. step 3 becomes (3+1)%4 = 0. With reset the slot's stored rotation is
		// restored instead.
		switch(data.rot_type)
		{
		case 0:
			return;
		case 1:
		case 3:
			furntureSelectList_[mapIndex].rot = ( reset == true ) ?
				list[mapIndex].rot : (furntureSelectList_[mapIndex].rot + 1) % 2;
			break;
		case 2:
		case 4:
			furntureSelectList_[mapIndex].rot = ( reset == true ) ?
				list[mapIndex].rot : (furntureSelectList_[mapIndex].rot + 1) % 4;
			break;
		}
		// Applies the rotation to the preview, then moves the info panel, the material panel and
		// the cursor. The last two follow mapIndex_, not the slot passed in.
		decoBase_.rotationSetting( baseType, objectData.gameObject, data, furntureSelectList_[mapIndex].rot );
		objectData.setRot( furntureSelectList_[mapIndex].rot );

		int no = furntureSelectList_[mapIndex].furnitureInfoIndex;
		GameObject obj3 = (no < furntureInfoCache_.Count) ? furntureInfoCache_[no] : null;
		SetFurnitureInfoPos( obj3, mapIndex, furntureSelectList_[mapIndex].furnitureData );
		SetMaterialInfoPos( mapIndex_ );
		CursorPos( mapIndex_ );
	}
	/*==========================================================================*/
	/*!
	 *  @brief 家具タイル状態の切り替え
	 *  @param[in] enable: 無効、有効 
	 *  @return なし
	 */
	/*==========================================================================*/	
	private void SwitchTileActive( bool enable )
	{
		// Hides the tiles through panel alpha, so the tile objects stay active.
		getChildObject( (int)eObjects.FLOOR_PANEL ).transform.GetComponent<UIPanel>().alpha = enable ? 1.0f : 0.0f;
		getChildObject( (int)eObjects.LEFT_WALL_PANEL ).transform.GetComponent<UIPanel>().alpha = enable ? 1.0f : 0.0f;
	}
	/*==========================================================================*/
	/*!
	 *  @brief パラメーター設定（家具）の座標算出
	 *  @param[in] idx: インデックス番号 
	 *  @param[in] id: 家具ID 
	 *  @param[in] dbt: 床か壁か 
	 *  @return 座標
	 */
	/*==========================================================================*/
	private Vector3 CalcFurniturePos( int idx, int id, DecorationObjectData.DecoBase.BaseType dbt )
	{
		// Floor previews sit exactly on the slot. Wall previews add furnitureAdjustPosition (true
		// for the left wall, false for the right). Any other base type gives Vector3.zero.
		DecorationObjectData.DecoParts dp = null;
		DecorationData data = DecorationDataList.Instance.getDecorationData(id);
		Vector3 pos = Vector3.zero;
		switch( dbt )
		{
		case DecorationObjectData.DecoBase.BaseType.Floor:
			dp = decoBase_.floorList[ idx ];
			pos = dp.gObj.transform.localPosition;
			break;
		case DecorationObjectData.DecoBase.BaseType.LeftWall:
			dp = decoBase_.leftWallList[ idx ];
			pos = dp.gObj.transform.localPosition + decoBase_.furnitureAdjustPosition( true, data );
			break;
		case DecorationObjectData.DecoBase.BaseType.RightWall:
			dp = decoBase_.rightWallList[ idx ];
			pos = dp.gObj.transform.localPosition + decoBase_.furnitureAdjustPosition( false, data );
			break;
		}
		return pos;
	}

	/*==========================================================================*/
	/*!
	 *  @brief 家具生成のサブ処理
	 *	@param[in] mapIndex:					納める配列の位置。
	 *	@param[in] decoBaseType:				床か壁か。
	 *	@param[in] fData:						設置する家具の情報。
	 *	@param[in] mapIndexInfo:				着目中の家具一覧の情報の格納先。
	 *	@return 生成した家具。
	 */
	/*==========================================================================*/
	private GameObject CreateFurnitureSub(
			int mapIndex,
			DecorationObjectData.DecoBase.BaseType decoBaseType,
			Furniture.FurnitureData fData,
			MapIndexInfo mapIndexInfo
		)
	{
		// Stops with null when the slot is out of range, there is no data, the slot has no object,
		// or decoBase_.checkPos rejects the slot.
		DecorationObjectData.DecoParts[] list = decoBase_.getList( decoBaseType );
		if( mapIndex < 0 || mapIndex >= list.Length )
		{
			return null;
		}
		if( fData == null )
		{
			return null;
		}

		GameObject col = list[ mapIndex ].gObj;
		GameObject floorObj = getChildObject((int)eObjects.FLOOR_BASE);
		GameObject leftWallObj = getChildObject((int)eObjects.LEFT_WALL_BASE);
		GameObject parentObj = (decoBaseType == DecorationObjectData.DecoBase.BaseType.Floor) ?
			floorObj : leftWallObj;
		if( col == null )
		{
			return null;
		}
		if( decoBase_.checkPos( decoBaseType, mapIndex, col.transform.localPosition, 0 ) != true )
		{
			return null;
		}
		// 家具の生成。
		DecorationData dData = DecorationDataList.Instance.getDecorationData( fData.furnitureId );
		GameObject ret = null;
		// Loads the prefab and adds it as a child of the slot object; a missing prefab returns
		// null.
		GameObject prefab = GetFurniturePrefab(dData, fData.categoryId);
		if( prefab )
		{
			ret = NGUITools.AddChild( col, prefab );
		}
		else
		{
			return null;// 対象がないようなら作成に失敗しているので終了。
		}
		FurnitureObjectData obj = ret.GetComponent<FurnitureObjectData>();
		if( obj == null )
		{
			obj = ret.AddComponent<FurnitureObjectData>();
		}
		// The preview is registered in the grid through setObject. When that fails it is
		// destroyed, so nothing half-placed remains.
		obj.setParam( mapIndex, decoBaseType, list[ mapIndex ].rot, fData.furnitureId, fData.uniqueId );
		if( decoBase_.setObject( ret, decoBaseType, mapIndex, fData.furnitureId,0,0 ) != true )
		{
			Destroy( ret );
			return null;
		}
		if( mapIndexInfo != null ){
			mapIndexInfo.objData = obj;
			mapIndexInfo.rot = list[ mapIndex ].rot;
		}

		// 家具のレイヤーの変更
		foreach(Transform child in ret.transform.GetComponentsInChildren<Transform>(true))
		{
			// Every child moves to layer 10, the same for all previews.
			child.gameObject.layer = 10;
		}

		Vector3 pos = CalcFurniturePos( mapIndex, fData.furnitureId, decoBaseType );
		// The stored offset is relative to the slot, so a floor preview gets zero and a wall
		// preview gets only the adjustment from CalcFurniturePos.
		ret.transform.localPosition = pos - list[ mapIndex ].gObj.transform.localPosition;
		ret.transform.localScale = col.transform.localScale;
		UISprite sprite = ret.GetComponent<UISprite>();
		sprite.spriteName = GetSpriteName( dData, fData.categoryId );
		{
			sprite.color = Color.white;
			if( modeType_ == (int)eType.SETTING )
			{
				// 所持していることが前提なのね。
				if( fData.num == 0 )
				{
					// In SETTING mode a piece with none owned (num 0) is tinted grey, children
					// included.
					SetFurnitureColor( sprite, NOT_FURNITURE_COLOR );
				}
			}
		}

		// 着目家具を一つ前面に。
		obj.setDepth( col.GetComponent<UISprite>().depth + list.Length );
		// The name is the surface object's name, "_", and the three-digit slot, e.g. slot 42 gives
		// a "_042" suffix. furnitureTouch parses this suffix back into the slot index, so the
		// format must not change.
		ret.name = parentObj.name + "_" + mapIndex.ToString( "000" );
		ret.SetActive( true );
		// 放置している家具のオブジェクト参照を更新。
		if( list[ mapIndex ].baseOnObj != null ){
			list[ mapIndex ].baseOnObj.gObj = ret;
		}

		TweenScale ts = ret.GetComponent<TweenScale>();
		// Restarts the pop-in TweenScale unless it is already running.
		if( ts && !ts.isActiveAndEnabled ){
			ts.ResetToBeginning();
			ts.PlayForward();
		}
		return ret;
	}
	/*==========================================================================*/
	/*!
	 *  @brief 家具生成（家具データ）
	 *  @param[in] dataList: 設置する家具の情報のリスト 
	 *  @return なし
	 */
	/*==========================================================================*/
	private void CreateFurnitureObject( List<Furniture.FurnitureData> dataList )
	{
		if( dataList == null )
		{
			return;
		}
		// 床と壁で占有する分。
		int[][,] indexArray = new int[][,]{
				floorIndex_,
				leftWallIndex_,
			};
		
		// 初期化。
		if( furntureSelectList_ != null )
		{
			// The dictionary is emptied before rebuilding, so ReleaseDecoObject must already have
			// destroyed the previews its old keys pointed to (SetupUIObuject keeps that order).
			furntureSelectList_.Clear();
		}
		// 設置をなめて番号確認。
		DecorationObjectData.DecoBase.BaseType decoBaseType = DecorationObjectData.DecoBase.BaseType.MAX;
		for( int i=0; i< dataList.Count; i++ )
		{
			// 内部家具は家具ごとの設置分類で入り乱れているので、設置分類で選択させてみる。
			int settingTypeIndex = dataList[i].settingType;
			decoBaseType = ( settingTypeIndex == 0 ) ?
				DecorationObjectData.DecoBase.BaseType.Floor :
				DecorationObjectData.DecoBase.BaseType.LeftWall;

			// Length of a 2D array counts every cell (216 here), so this stops only when an item's
			// position goes past the whole grid.
			if( i >= indexArray[settingTypeIndex].Length )
			{
				// 土地ない。終了。
				break;
			}
			// The slot comes from the page's layout (dispType) and the item's position in the
			// page.
			int idx = GetPositionMapIndex( dataList[i], furntureGroupList_[groupId_].dispType, i );
			if( idx < 0){
				continue;
			}

			// 家具の生成。
			// 床、壁自体が存在するかをチェックして、存在すれば生成する。
			bool isSetup = false;
			if( IsCategoryFloorOrWallButtonId(dataList[i].categoryId) )
			{
				// Floor and wall category items use fixed slots: the floor item goes to
				// floorIndex_[17,11] = 215 and the wall item to slot 0. Both use info panel 0.
				idx = (dataList[i].categoryId == (int)Furniture.eButtonIdCategory.CATEGORY_TYPE16) ?
					floorIndex_[ (MAP_X-1), (MAP_Y-1) ]:
					0;
				// The entry and its data are stored before the object is created, so a failed
				// placement still leaves an entry with objData unset.
				furntureSelectList_[idx] = new MapIndexInfo();
				GameObject obj = CreateFurnitureSub( idx, decoBaseType, dataList[i], furntureSelectList_[idx] );
				isSetup = ( obj != null );
				furntureSelectList_[idx].furnitureData = dataList[i];
				furntureSelectList_[idx].furnitureInfoIndex = 0;
			}
			else
			{
				furntureSelectList_[idx] = new MapIndexInfo();
				GameObject obj = CreateFurnitureSub( idx, decoBaseType, dataList[i], furntureSelectList_[idx] );
				isSetup = ( obj != null );
				furntureSelectList_[idx].furnitureData = dataList[i];
				furntureSelectList_[idx].furnitureInfoIndex = i;
			}
			// 設置できないのであれば飛ばす。
			if( isSetup != true )
			{
				continue;
			}

			// 家具の情報のリスト化。床、壁に対して関連情報を生成。
			GameObject obj2 = null;
			// The info panel with the same position as the item is moved beside the original
			// template, placed and filled. Toggling it off and on makes it refresh.
			obj2 = ( i >= furntureInfoCache_.Count ) ? null : furntureInfoCache_[i];
			if( obj2 ){
				obj2.transform.parent = getChildObject((int)eObjects.FURNITURE_ORG).transform.parent;
				obj2.transform.localPosition = new Vector3( 0, 0, 0 );
				obj2.transform.localScale = Vector3.one;
				SetFurnitureInfoPos( obj2, idx, dataList[i] );
				SetParameter( i, obj2, dataList[i] );
				obj2.SetActive(false);
				obj2.SetActive(true);
			}
		}
	}
	
	/*==========================================================================*/
	/*!
	 *  @brief グループオブジェクトの生成（家具グループデータ）
	 *  @param[in] dataList: 家具グループデータのあるリスト 
	 *  @return 家具グループデータの合計数
	 */
	/*==========================================================================*/
	private int CreateGroupObject( List<Furniture.FurnitureGroupData> dataList )
	{
		int max = 0;

		if( dataList == null )
		{
			return max;
		}
		max = dataList.Count;

		GameObject go = null;
		Transform moveY = getChildObject( (int)eObjects.GROUP_SCROLLVIEW ).transform;
		for( int i=0; i<max; i++ )
		{
			// Reuses pooled tabs and creates new ones from the PAGE_OBJ template only when the
			// pool runs short. Every tab used is appended to groupObjectUseCache_, so
			// ReleaseGroupObject must run first or the list keeps stale tabs.
			if( i >= groupObjectCache_.Count ){
				go = GameObject.Instantiate( getChildObject((int)eObjects.PAGE_OBJ) );
				go.SetActive( true );
				go.transform.parent = moveY;
				go.transform.localPosition = Vector3.zero;
				go.transform.localScale = Vector3.one;
				groupObjectCache_.Add( go );
			}else{
				go = groupObjectCache_[i];
			}
			groupObjectUseCache_.Add( go );
			go.transform.parent = getChildObject((int)eObjects.GROUP_SCROLLVIEW).transform;
			SetParameter( i, go, dataList[i] );
			go.SetActive(false);
			go.SetActive(true);
		}
		return max;
	}

	/*==========================================================================*/
	/*!
	 *  @brief UIオブジェクトのセットアップ
	 *  @param[in] groupIndex:家具グループの要素番号 
	 *  @return 無し
	 */
	/*==========================================================================*/
	private void SetupUIObuject( int groupIndex )
	{
		// Full page rebuild: return the tabs, destroy the previews, hide the info panels and drop
		// material atlases before unloading unused assets, then rebuild the tabs and, if
		// groupIndex is a valid page, its previews.
		ReleaseGroupObject();
		ReleaseDecoObject();

		SwitchFurnitureInfoActive( false );
		ReleaseMatAtlas();
		Resources.UnloadUnusedAssets();
		// カテゴリの下のサイドバーの生成。
		groupCount_ = CreateGroupObject( furntureGroupList_ );
		// 家具の生成最小グループ数以上の場合。生成した家具グループサイドバーの家具数分の家具を生成。
		if( furntureGroupList_ != null &&
			furntureGroupList_.Count > 0 &&
			furntureGroupList_.Count > groupIndex &&
			furntureGroupList_[groupIndex].furnitureData != null )
		{
			CreateFurnitureObject( furntureGroupList_[groupIndex].furnitureData );
		}

		SwitchTileActive( true );
	}
	/*==========================================================================*/
	/*!
	 *  @brief カテゴリグループの生成
	 *  @param[in] categoryType: 家具カテゴリのタイプ 
	 *  @return 成功:true 、失敗:false
	 */
	/*==========================================================================*/
	private bool CreateGroupCategory( int categoryType )
	{
		if( furnitureList_ == null ){
			return false;
		}
		List<Furniture.FurnitureData> childs = furnitureList_;
		if( IsCategory( categoryType ) )
		{
			// The FindAll predicate reads FindId and IsEventIncluding from the FurnitureDataMaker
			// instance, so both are set just before it runs. Only the craft modes leave event
			// furniture out.
			Furniture.FurnitureDataMaker.Instance.IsEventIncluding = false;
			if( ( modeType_ != (int)eType.CREATE) && (modeType_ != (int)eType.CREATE_EVENT) )
			{
				Furniture.FurnitureDataMaker.Instance.IsEventIncluding = true;
			}
			Furniture.FurnitureDataMaker.Instance.FindId = categoryType;
			childs = furnitureList_.FindAll( Furniture.FurnitureDataMaker.Instance.IsCategoryId );
		}
		else
		{
			// カテゴリ外の処理したかったらここ。
			furntureGroupList_.Clear();
			return false;
		}

		furntureCategoryList_ = childs;
		CreateGroupSort();
		return true;
	}
	/*==========================================================================*/
	/*!
	 *  @brief カテゴリグループの生成 ソート後
	 *  @return 成功:true 、失敗:false
	 */
	/*==========================================================================*/
	private bool CreateGroupSort()
	{

		// Picks a comparer by sort row. Row 0 sorts by newness and row 1 by event. Rows 2-11 sort
		// by town world with FindId = row - 1 (row 5 gives 4). Rows 12-13 sort by event quest with
		// FindId = row - 11 (row 13 gives 2). Rows 14, 15 and 16 sort by creation, rarity and
		// size. Any other row leaves the order unchanged.
		FurnitureSort.Order = (FurnitureSort.eOrder)sortOrderId_;
		switch( sortSelectId_ )
		{
		case 0:
			furntureCategoryList_.Sort( FurnitureSort.NewOrder );
			break;

		case 1:
			furntureCategoryList_.Sort( FurnitureSort.EventOrder );
			break;
		case 2:
		case 3:
		case 4:
		case 5:
		case 6:
		case 7:
		case 8:
		case 9:
		case 10:
		case 11:
		// ここからイベント。
		case 12:
		case 13:
			FurnitureSort.FindId = sortSelectId_ - 1;
			FurnitureSort.Event = 0;
			if( sortSelectId_ == 12 || sortSelectId_ == 13 ){
				FurnitureSort.FindId -= 10;
				FurnitureSort.Type = 2;// EVENT_QUEST
			}else{// TOWN_WORLD
				FurnitureSort.Type = 1;
			}
			furntureCategoryList_.Sort( FurnitureSort.WorldIdOrder );
			break;
		case 14:
			furntureCategoryList_.Sort( FurnitureSort.FurnitureCreateOrder );
			break;
		case 15:
			furntureCategoryList_.Sort( FurnitureSort.RarityOrder );
			break;
		case 16:
			furntureCategoryList_.Sort( FurnitureSort.SizeOrder );
			break;
		}
		// The sorted list is then split into pages.
		furntureGroupList_ = Furniture.FurnitureDataMaker.Instance.CreateFurnitureGroup( furntureCategoryList_ );
		return true;
	}
	/*==========================================================================*/
	/*!
	 *  @brief 家具情報Objの生成
	 *  @return 無し
	 */
	/*==========================================================================*/
	private void CreateFurntureInfoObject()
	{
		// Adopts the panels already under the template object first, then instantiates copies of
		// FURNITURE_ORG named furniture_item_info_<i> until there are FURNITURE_INFO_NUM.
		Transform obj = getChildObject((int)eObjects.FURNITURE_INFO_TEMP).transform;
		for( int i=0; i < obj.childCount; i++ )
		{
			furntureInfoCache_.Add( obj.GetChild(i).gameObject );
		}

		for( int i=0; i<FURNITURE_INFO_NUM; i++ )
		{
			if( i >= furntureInfoCache_.Count ){
				GameObject info = GameObject.Instantiate( getChildObject((int)eObjects.FURNITURE_ORG) );
				info.transform.parent = obj;
				info.transform.localPosition = Vector3.zero;
				info.transform.localScale = Vector3.one;
				info.SetActive( true );
				info.name = FURNITURE_ITEM_NAME + "info_"+i;
				furntureInfoCache_.Add( info );
			}
		}
	}
	/*==========================================================================*/
	/*!
	 *  @brief 家具素材情報の表示タブ切り替え
	 *  @param[in] id: 切り替えのID 
	 *  @return なし
	 */
	/*==========================================================================*/
	private void ChangeTab_MaterialInfo( int id )
	{	
		Transform tf = getChildObject( (int)eObjects.FURNITURE_MAT_TOP ).transform;
		if( tf == null ){
			return;
		}
	}
	/*==========================================================================*/
	/*!
	 *  @brief 家具素材情報の表示切り替え
	 *  @param[in] id: 切り替えのID 
	 *  @param[in] enable: 表示状態 
	 *  @return なし
	 */
	/*==========================================================================*/
	private void MaterialInfoEnable( int id, bool enable )
	{
		// A negative id or an empty slot does nothing, and a locked piece never opens the panel,
		// although it can still be closed.
		if( id < 0 ){
			return;
		}
		if( furntureSelectList_.ContainsKey(mapIndex_) == false ){
			return;
		}
		// ロック中なら閉じる。
		if( enable == true && furntureSelectList_[mapIndex_].furnitureData.isLock == true ){
			return;
		}

		Transform tf = getChildObject((int)eObjects.FURNITURE_MAT_TOP).transform;
		if( tf == null )
		{
			return ;
		}
		tf.gameObject.SetActive( enable );
		getChildObject( (int)eObjects.FURNITURE_SETTING_TAB_COVER ).SetActive( enable );

		// When opening, the contest tab shows only during a contest and the go-to-stage button is
		// hidden; CreateUpdate's DECISION decides afterwards whether to show it.
		if( enable )
		{
			getChildObject( (int)eObjects.FURNITURE_ITEM_MAT_TAB_PARAM ).SetActive( isOpenContest_ );
		}
		if( enable )
		{
			getChildObject( (int)eObjects.GOTOSTAGE_MATERIAL ).SetActive( false );
		}
		// 家具を開いた時。
		if( FurnitureDetail_ == null ){
			// The FurnitureDetail component is looked up once and kept, then given the selected
			// furniture id.
			FurnitureDetail_ = tf.gameObject.GetComponent<FurnitureDetail>();
		}
		if( FurnitureDetail_ != null ){
			FurnitureDetail_.SetFurnitureID( furntureSelectList_[mapIndex_].furnitureData.furnitureId, true );
		}

		SetMaterialInfoPos( mapIndex_ );
	}
	/*==========================================================================*/
	/*!
	 *  @brief コンテストパラメーター情報の表示切り替え
	 *  @param[in] id: 切り替えのID 
	 *  @param[in] enable: 表示状態 
	 *  @return なし
	 */
	/*==========================================================================*/
	private void ContestParameterInfoEnable( int id, bool enable )
	{
		// Same pattern as MaterialInfoEnable for the contest panel, but it does nothing outside a
		// contest and does not check the lock.
		if( isOpenContest_ == false )
		{
			return;
		}
		if( id < 0 ){
			return;
		}
		if( furntureSelectList_.ContainsKey(mapIndex_) == false ){
			return;
		}

		Transform tf = getChildObject((int)eObjects.FURNITURE_PARAM_TOP).transform;
		if( tf == null )
		{
			return ;
		}
		tf.gameObject.SetActive( enable );
		getChildObject( (int)eObjects.FURNITURE_SETTING_TAB_COVER02 ).SetActive( enable );
		// 家具を開いた時。
		if( FurnitureDetailContest_ == null ){
			FurnitureDetailContest_ = tf.gameObject.GetComponent<FurnitureDetail_Contest>();
		}
		if( FurnitureDetailContest_ != null ){
			FurnitureDetailContest_.SetParameter( furntureSelectList_[mapIndex_].furnitureData.furnitureId );
		}
		SetContestParameterInfoPos( mapIndex_ );
	}
	/*==========================================================================*/
	/*!
	 *  @brief 家具カテゴリ選択時、グループ選択時に選択状態を実装 
	 *  @param[in] type: eSelectType 
	 *  @param[in] id: 選択したボタンのID 
	 *  @param[in] enable: 有効・無効 
	 *  @return なし
	 */
	/*==========================================================================*/
	private void SelectObjectEnable( int type, int id, bool enable )
	{
		if( id < 0 ){
			return;
		}
		// FURNITURE selection has no visual here. A category finds its tab by the name initialize
		// gave it and toggles sprite_on; a page recolours its label blue when selected and orange
		// when not.
		if( type == (int)eSelectType.FURNITURE )
		{

		}
		else if( type == (int)eSelectType.CATEGORY ) // カテゴリ
		{
			int obj = (int)eObjects.CATEGORY_SCROLLVIEW;
			Transform tf = getChildObject(obj).transform.FindChild( "f_com_category_but_" + id );
			if( tf == null )
				return;
			if( tf.FindChild( "sprite_on" ) == null )
				return;
			
			GameObject selectTab = tf.FindChild( "sprite_on" ).gameObject;
			selectTab.SetActive( enable );
		}
		else if( type == (int)eSelectType.GROUP ) // グループ
		{
			int index = id;
			if( groupObjectUseCache_.Count <= index ){
				return;
			}
			Transform tf = groupObjectUseCache_[index].transform.FindChild( "text" );
			if( tf != null )
			{
				UILabel label = tf.GetComponent<UILabel>();
				if( label != null )
				{
					if( enable )
					{
						label.color = new Color(0.019f, 0.79f, 0.99f);
					}
					else
					{
						label.color = new Color(0.99f, 0.47f, 0f);
					}
				}
			}
		}
	}
	
	/*==========================================================================*/
	/*!
	 *  @brief 家具選択の初期化処理を行う
	 *  @return	なし
	 */
	/*==========================================================================*/
	private void FurnitureSelectReset()
	{
		SelectObjectEnable( (int)eSelectType.FURNITURE, objectId_, false );
		objectId_ = -1;
		prevObjectId_ = objectId_;
	}
	/*==========================================================================*/
	/*!
	 *  @brief カテゴリー選択の初期化処理を行う
	 *  @return	なし
	 */
	/*==========================================================================*/
	private void CategorySelectReset()
	{
		// Removes both category highlights, enables the rotate button again and clears the
		// category title.
		SelectObjectEnable( (int)eSelectType.CATEGORY, prevCategorySelectId_, false );
		SelectObjectEnable( (int)eSelectType.CATEGORY, categorySelectId_, false );

		// 回転ボタンを有効状態に。
		getChildObject( (int)eObjects.CURSOR_ROT_BUT ).GetComponent<UIButton>().isEnabled = true;

		UILabel titleLabel = getChildObject( (int)eObjects.CATEGORY_TEXT ).GetComponent<UILabel>();
		if( titleLabel != null ){
			titleLabel.text = string.Empty;
		}
	}

	private void ChangeSelectCategory()
	{
		// グループ選択のリセット。
		groupId_ = 0;
		prevGroupSelectId_ = -1;
		groupSelectId_ = 0;

		UILabel titleLabel = getChildObject( (int)eObjects.CATEGORY_TEXT ).GetComponent<UILabel>();
		if( titleLabel != null ){
			titleLabel.text = GetCategoryIdByText(categorySelectId_).Replace("\r\n", string.Empty);
		}
	}
	private void ChangeSelectGroup()
	{
		// The rebuild sits between the two highlight calls because SetupUIObuject refills
		// groupObjectUseCache_, which the second call indexes.
		SelectObjectEnable( (int)eSelectType.GROUP, prevGroupSelectId_, false );
		{
			SetupUIObuject(groupId_);
		}
		SelectObjectEnable( (int)eSelectType.GROUP, groupSelectId_, true );
	}

	private void ChangePhase( ePhase phase, int subPhase = 0 )
	{
		phase_ = (int)phase;
		subPhase_ = subPhase;
	}
	private void ChangePhaseReturnMode()
	{
		ePhase nextPhase = ePhase.SETTING;
		int nextSubPhase = (int)eSettingPhase.INIT;
		switch ((eType)modeType_)
		{
		case eType.SETTING:
			nextSubPhase = (int)eSettingPhase.SELECT;
			nextPhase = ePhase.SETTING;
			break;
		case eType.CREATE:
		case eType.CREATE_EVENT:
			nextSubPhase = (int)eCreatePhase.SELECT;
			nextPhase = ePhase.CREATE;
			break;
		case eType.SELL:
			nextSubPhase = (int)eSellPhase.SELECT;
			nextPhase = ePhase.SELL;
			break;
		case eType.PUZZLE:
		case eType.PUZZLE_EVENT:
			nextSubPhase = (int)eConPhase.SELECT;
			nextPhase = ePhase.CON;
			break;
		}

		ChangePhase(nextPhase, nextSubPhase);
	}

	/*==========================================================================*/
	/*!
	 *  @brief 設定のアップデート処理
	 *  @return 無し
	 */
	/*==========================================================================*/
	private void SettingUpdate()
	{
		switch( (eSettingPhase)subPhase_ )
		{
		case eSettingPhase.INIT:
			getGameObject().SetActive( true );
			subPhase_ = (int)eSettingPhase.SELECT;
			break;
		case eSettingPhase.SELECT:
			// While an arrow is held the view scrolls and other buttons are thrown away. Otherwise
			// a pending button or a new selection moves to DECISION on the next frame.
			if( isPress_ == false ){
				ScrollViewButton( SCROLL_BUT_SPEED );
				scrollButtonId_ = -1;
			}
			if( isPress_ == true ){
				ScrollViewButton( SCROLL_BUT_SPEED );
				buttonId_ = -1;
			}else if( buttonId_ != -1 || mapIndex_ != prevMapIndex_ ){
				subPhase_ = (int)eSettingPhase.DECISION;
			}
			break;
		case eSettingPhase.DECISION:
			int buttonGroupId = -1;
			// Priority order: a new selection, then a category press, a page press, the set
			// button, cancel, rotate, a changed sort row and a changed sort order. Only the first
			// that matches is handled, and buttonId_ is cleared at the end whichever matched.
			subPhase_ = (int)eSettingPhase.SELECT;
			categoryId_ = GetButtonIdByCategoryId();
			buttonGroupId = GetButtonIdByGroupId( groupId_ );
			if( mapIndex_ != prevMapIndex_ )
			{
				// The previously selected preview gets its stored rotation back before the cursor
				// moves to the new one.
				SwitchFurnitureRotation( prevMapIndex_,	true );
				CursorEnable( mapIndex_, true );
				ContestParameterInfoEnable( prevObjectId_, false );
				ContestParameterInfoEnable( objectId_, true );
				// The decide button is enabled only for a piece that is not already set.
				bool decisionEnable = IsDecisionEnable(mapIndex_);
				getChildObject( (int)eObjects.CURSOR_DECISION_BUT ).GetComponent<UIButton>().isEnabled = decisionEnable;
				prevMapIndex_ = mapIndex_;
			}else if(categoryId_ != -1)			// カテゴリ選択による入力。
			{
				subPhase_ = (int)eSettingPhase.CATEGORY_SORT;
			}
			else if( buttonGroupId > -1 )		// グループ選択による入力
			{
				// 選択のグループを代入。
				groupId_ = buttonGroupId;
				subPhase_ = (int)eSettingPhase.GROUP_SELECT;
			}
			else if( buttonId_ == (int)eButtonId.SETTING )
			{
				//設置
				if (furntureSelectList_.ContainsKey(mapIndex_))
				{
					// The room cap message (184) takes precedence over the can't-place message
					// (156), and either one keeps the screen in SELECT.
					if (IsRoomFurnitureMax() == true)
					{
						CreateCommonDialog(Message.Instance.getMessage("decoration", 184));
						subPhase_ = (int)eSettingPhase.SELECT;
					}
					else if (IsSettingFurniture(mapIndex_) == false)
					{
						CreateCommonDialog(Message.Instance.getMessage("decoration", 156));
						subPhase_ = (int)eSettingPhase.SELECT;
					}
					else
					{
						// An id below 1 means nothing was registered. Otherwise the category,
						// page, scroll positions and sort are saved so the catalog reopens where
						// it was, the id is sent to the scene, and the screen closes.
						int id = Furniture.FurnitureDataMaker.Instance.UpdateSettingCount(furntureSelectList_[mapIndex_].furnitureData.furnitureId);
						if(id < 1)
						{
							subPhase_ = (int)eSettingPhase.SELECT;
						}
						else
						{
							// 情報を更新して次のメニューヘ
							UserInfo.Catalog.settingData.category = categorySelectId_;
							UserInfo.Catalog.settingData.page = groupSelectId_;
							UserInfo.Catalog.settingData.category_posX = categoryScrollViewPos_.x;
							UserInfo.Catalog.settingData.page_posX = groupScrollViewPos_.x;
							UserInfo.Catalog.settingData.sort = sortSelectId_;
							UserInfo.Catalog.settingData.order = (int)sortOrderId_;

							sendMessage((object)SceneManager.eSendMessage.SetFurnitureId, id);
							subPhase_ = (int)eSettingPhase.END;
						}
					}
				}
			}
			else if( buttonId_ == (int)eButtonId.CANCEL )
			{
				CancelButton();
			}
			else if( buttonId_ == (int)eButtonId.ROT )
			{
				SwitchFurnitureRotation( mapIndex_, false );
			}
			else if( sortSelectId_ != prevSortSelectId_ )
			{
				prevSortSelectId_ = sortSelectId_;
				subPhase_ = (int)eSettingPhase.SORT_SELECT;
			}
			else if( sortOrderId_ != prevSortOrderId_ )
			{
				prevSortOrderId_ = sortOrderId_;
				subPhase_ = (int)eSettingPhase.SORT_SELECT;
			}
			buttonId_ = -1;
			break;

		case eSettingPhase.CATEGORY_SORT:
			ChangePhase( ePhase.CATEGORY );
			break;
		case eSettingPhase.GROUP_SELECT:
			ChangePhase( ePhase.GROUP );
			break;
		case eSettingPhase.SORT_SELECT:
			ChangePhase( ePhase.SORT );
			break;

		case eSettingPhase.END:
			isClose_ = true;
			break;
		}

		PressUpdate();

	}
	/*==========================================================================*/
	/*!
	 *  @brief 作成のアップデート処理
	 *  @return 無し
	 */
	/*==========================================================================*/
	private void CreateUpdate()
	{

		switch( (eCreatePhase)subPhase_ )
		{
		case eCreatePhase.INIT:
			getGameObject().SetActive( true );
			subPhase_ = (int)eCreatePhase.SELECT;
			break;
		case eCreatePhase.SELECT:
			if( isPress_ == false ){
				ScrollViewButton( SCROLL_BUT_SPEED );
				scrollButtonId_ = -1;
			}
			if( isPress_ == true ){
				ScrollViewButton( SCROLL_BUT_SPEED );
				buttonId_ = -1;
			}else if( buttonId_ != -1 || mapIndex_ != prevMapIndex_ ){
				subPhase_ = (int)eCreatePhase.DECISION;
			}
			// A finished storage purchase refreshes the count label, and the purchase flag is
			// reset so this happens once.
			if( expandPurchase_ != null ){
				if( expandPurchase_.IsPurchase() ){
					UpdateFurnitureNum();
					expandPurchase_.Reset();
				}
			}
			break;
		case eCreatePhase.DECISION:
			int buttonGroupId = -1;
			subPhase_ = (int)eCreatePhase.SELECT;
			categoryId_ = GetButtonIdByCategoryId();
			buttonGroupId = GetButtonIdByGroupId( groupId_ );
			if( mapIndex_ != prevMapIndex_ )
			{
				SwitchFurnitureRotation( prevMapIndex_,	true );
				CursorEnable( prevMapIndex_, false );
				CursorEnable( mapIndex_, true );
				MaterialInfoEnable( prevObjectId_, false );
				MaterialInfoEnable( objectId_, true );
				if( furntureSelectList_.ContainsKey(mapIndex_) )
				{
					// Crafting is allowed when IsCheckDecorationMaterial is above 0 and the cost
					// check passes. A floor or wall item that is already owned (FurnitureCount >
					// 0) is never allowed.
					bool decisionEnable = Furniture.FurnitureDataMaker.Instance.IsCheckDecorationMaterial( furntureSelectList_[mapIndex_].furnitureData.furnitureId ) > 0
						&& Furniture.FurnitureDataMaker.Instance.IsCost( furntureSelectList_[mapIndex_].furnitureData.furnitureId );


					decisionEnable =
							IsCategoryFloorOrWallButtonId( furntureSelectList_[mapIndex_].furnitureData.categoryId ) &&
							Furniture.FurnitureDataMaker.Instance.FurnitureCount(furntureSelectList_[mapIndex_].furnitureData.furnitureId) > 0
								? false
								: decisionEnable;

					getChildObject( (int)eObjects.CURSOR_DECISION_BUT ).GetComponent<UIButton>().isEnabled = decisionEnable;
					
					// 素材が足りなければ入手ステージボタンを表示。
					getChildObject((int)eObjects.GOTOSTAGE_MATERIAL).SetActive(
							(Furniture.FurnitureDataMaker.Instance.IsCheckDecorationMaterial( furntureSelectList_[mapIndex_].furnitureData.furnitureId ) <= 0)
							);
				}
				prevMapIndex_ = mapIndex_;
			}
			else if(categoryId_ != -1)			// カテゴリ選択による入力。
			{
				subPhase_ = (int)eCreatePhase.CATEGORY_SORT;
			}
			else if( buttonGroupId > -1 )		// グループ選択による入力
			{
				// 選択のグループを代入。
				groupId_ = buttonGroupId;
				subPhase_ = (int)eCreatePhase.GROUP_SELECT;
			}
			else if( buttonId_ == (int)eButtonId.CREATE )
			{
				//作成
				if(Furniture.FurnitureDataMaker.Instance.IsFurnitureAllNumAdd() == false )
				{
					// Storage full: a dialog with two options and close. Its answer is handled in
					// LIMIT_DIALOG_WAIT. A per-item limit only shows message 37 and stays in
					// SELECT.
					CreateCommonDialog(Message.Instance.getMessage("common", 30), Message.Instance.getMessage("common", 29), Message.Instance.getMessage("common", 19) );
					subPhase_ = (int)eCreatePhase.LIMIT_DIALOG_WAIT;
				}else if(Furniture.FurnitureDataMaker.Instance.IsFurnitureNumAdd( furntureSelectList_[mapIndex_].furnitureData.furnitureId ) == false ){
					CreateCommonDialog(Message.Instance.getMessage("common",37) );
				}else{
					subPhase_ = (int)eCreatePhase.NET_INIT;
				}
			}
			else if( buttonId_ == (int)eButtonId.CANCEL )
			{
				CancelButton();
			}
			else if( buttonId_ == (int)eButtonId.ROT )
			{
				SwitchFurnitureRotation( mapIndex_, false );
			}
			else if( sortSelectId_ != prevSortSelectId_ )
			{
				prevSortSelectId_ = sortSelectId_;
				subPhase_ = (int)eCreatePhase.SORT_SELECT;
			}
			else if( sortOrderId_ != prevSortOrderId_ )
			{
				prevSortOrderId_ = sortOrderId_;
				subPhase_ = (int)eCreatePhase.SORT_SELECT;
			}
			buttonId_ = -1;
			break;

		case eCreatePhase.LIMIT_DIALOG_WAIT:
			// OK opens the storage purchase window and CLOSE returns to SELECT. NO sets isSell_
			// and leaves the subphase unchanged, so with Dialog_ released this case does nothing
			// on later frames and only IsGoSell reports the choice.
			if( Dialog_ != null ){
				if( Dialog_.Result != CommonDialog.eResult.NON ){
					switch( Dialog_.Result ){
					case CommonDialog.eResult.NO:
						isSell_ = true;
						break;
					case CommonDialog.eResult.OK:
						expandPurchase_.SetVisible(Purchase.eType.FURNITURE, true);
						subPhase_ = (int)eCreatePhase.SELECT;
						break;
					case CommonDialog.eResult.CLOSE:
						subPhase_ = (int)eCreatePhase.SELECT;
						break;
					}
					Dialog_.Destroy();
					Dialog_ = null;
				}
			}
			break;
		case eCreatePhase.NET_INIT:
			{
				// イベント内で発生するチュートリアルを実施中ならここで止める
				if( TutorialManager.IsExecAny() == true)
				{
					// An event tutorial holds the craft request here until it ends.
					break;
				}


				// The slot is copied so the following subphases still refer to this furniture. For
				// normal worlds the score bonus is recorded first as Prev, to compare after the
				// craft.
				CreateMapIndex_ = mapIndex_;
				// 通信送出。
				if( furntureSelectList_.ContainsKey(CreateMapIndex_) == true ){
					if( furntureSelectList_[CreateMapIndex_].furnitureData.w_type == WorldInfo.eWorldType.Normal){
						ScoreBonusData_.SetData(
									ScoreBonusDialogData.eValueKind.Prev,
									furntureSelectList_[CreateMapIndex_].furnitureData.worldId,
									furntureSelectList_[CreateMapIndex_].furnitureData.w_type,
									furntureSelectList_[CreateMapIndex_].furnitureData.w_event
								);
					}
					SystemRoot.Network_Ctrl_.FurnitureCreate( furntureSelectList_[CreateMapIndex_].furnitureData.furnitureId );
				}
				subPhase_ = (int)eCreatePhase.NET_WAIT;
			}
			break;	
		// 通信受信待ち
		case eCreatePhase.NET_WAIT:
			// OK continues below. ERR goes to ErrorDialog, which only handles the event time-over
			// code, stays put in that case, and otherwise lets the flow continue below. Any other
			// status keeps waiting.
			if( SystemRoot.Network_Ctrl_.Status == ENetworkStatus.OK ){
			}else if( SystemRoot.Network_Ctrl_.Status == ENetworkStatus.ERR ){
				if( ErrorDialog() )
				{
					break;
				}
			}else{
				break;
			}
			// Records the new furniture type for the player and recomputes the furniture badge.
			UserInfo.AddFurnitureType( furntureSelectList_[CreateMapIndex_].furnitureData.furnitureId );
			UserInfo.FunitureBadgeCalc();
			subPhase_ = (int)eCreatePhase.NET_EVENT_INIT;
			break;

		//通信:イベント
		case eCreatePhase.NET_EVENT_INIT:
			SystemRoot.Network_Ctrl_.GetTokenCountList();
			subPhase_ = (int)eCreatePhase.NET_EVENT_WAIT;
			break;

		// 通信受信待ち
		case eCreatePhase.NET_EVENT_WAIT:
			if( SystemRoot.Network_Ctrl_.NetworkConnect_END() )
			{
				//家具系イベント
				if ( eventId_ > 0)
				{
					// For event furniture, an analytics event is sent through AdjustManager only
					// while the token count for that event is 0.
					EventInfo ev = EventListMng.GetEventInfo(eventId_,true);
					if (ev != null)
					{
						string eventToken = ev.GetAdjustEventToken();
						int tokneCnt = EventCountManager.getInstance().GetTokneCnt(eventToken, ev.EventID); 
						if (tokneCnt == 0)
						{
							AdjustManager.Instance.SetEvent(eventToken, ev.EventID, true);
						}
					}
				}
				subPhase_ = (int)eCreatePhase.ANALYTICS_WAIT;
			}
			break;

		//イベント送信終了待ち
		case eCreatePhase.ANALYTICS_WAIT:
			// The flow runs ANALYTICS_WAIT, ACTUAL_RESULTS, NET_MA_WAIT and then SCOREBONUS_INIT,
			// which is not the numeric order of the enum.
			if(AdjustManager.Instance.IsEnd())
			{
				subPhase_ = (int)eCreatePhase.ACTUAL_RESULTS;
			}
			break;
		case eCreatePhase.ACTUAL_RESULTS:
			// Waits until the furniture-get achievement check reports unlocked, then shows the
			// mission achieve window and waits for it to end.
			if(!ActualResultsManager.Instance.CheckUnlock(eActualResults.FURNITURE_GET))
			{
				break;
			}
			missionAchieve_.SetActive(true);
			subPhase_ = (int)eCreatePhase.NET_MA_WAIT;
			break;
		case eCreatePhase.NET_MA_WAIT:
			if( MissionAchieveProc() == false){
				break;
			}
			missionAchieve_.SetActive(false);
			subPhase_ = (int)eCreatePhase.SCOREBONUS_INIT;
			break;

		case eCreatePhase.SCOREBONUS_INIT:
			// Normal worlds compute the bonus again as Now. The bonus dialog prefab is created
			// only when Now is strictly higher than Prev.
			if ( furntureSelectList_.ContainsKey(CreateMapIndex_) == true )
			{
				if( furntureSelectList_[CreateMapIndex_].furnitureData.w_type == WorldInfo.eWorldType.Normal){
					UserInfo.ResetScoreBonus();
					ScoreBonusData_.SetData(
									ScoreBonusDialogData.eValueKind.Now,
									furntureSelectList_[CreateMapIndex_].furnitureData.worldId,
									furntureSelectList_[CreateMapIndex_].furnitureData.w_type,
									furntureSelectList_[CreateMapIndex_].furnitureData.w_event
								);
					if (ScoreBonusData_.IsUpdate() == true)
					{
						GameObject ScoreBonusObj = NGUITools.AddChild( getGameObject(), Common.resourceLoad( "Prefabs/decoration/score_bonus_dialog" ) );
						if (null != ScoreBonusObj)
						{
							ScoreBonusDialog_ = ScoreBonusObj.GetComponent<ScoreBonusDialog>();
						}
						if (null != ScoreBonusDialog_)
						{

							ScoreBonusDialog_.SetStatus(ScoreBonusData_);
						}
					}
				}
			}
			subPhase_ = (int)eCreatePhase.SCOREBONUS_WAIT;
			break;

		case eCreatePhase.SCOREBONUS_WAIT:
			// Without a bonus dialog the flow goes straight on; with one it waits for the dialog
			// to end and then kills it.
			if (null == ScoreBonusDialog_)
			{
				subPhase_ = (int)eCreatePhase.CHANGE_MENU;
			}
			else if (ScoreBonusDialog_.IsEnd() == true)
			{
				ScoreBonusDialog_.Kill(false);
				subPhase_ = (int)eCreatePhase.CHANGE_MENU;
			}
			break;


		case eCreatePhase.CHANGE_MENU:
			if ( furntureSelectList_.ContainsKey(CreateMapIndex_) == true )
			{
				// The owned count goes up locally. A piece that IsSettingFurniture rejects is
				// counted as extra: message 186, refreshed panel and back to SELECT without
				// closing.
				furntureSelectList_[CreateMapIndex_].furnitureData.num ++;
				{
					// 内部家具として存在しないものは、イベント家具扱い。
					if( IsSettingFurniture(CreateMapIndex_) == false )
					{
						DecorationData extraData = DecorationDataList.Instance.getDecorationData( furntureSelectList_[CreateMapIndex_].furnitureData.furnitureId );
						if( extraData != null ){
							extraData.count += 1;
						}
						CreateCommonDialog( Message.Instance.getMessage("decoration",186) );
						int no = furntureSelectList_[CreateMapIndex_].furnitureInfoIndex;
						GameObject obj3 = ( no < furntureInfoCache_.Count ) ? furntureInfoCache_[no] : null;
						SetParameter( no, obj3, furntureSelectList_[CreateMapIndex_].furnitureData );
						UpdateFurnitureNum();
						CancelButton();
						updateCatalogCreateData();
						subPhase_ = (int)eCreatePhase.SELECT;
					}else{
						// For a placeable piece UpdateDecoration registers it. An id above 0 is
						// sent to the scene and the screen closes.
						int id = Furniture.FurnitureDataMaker.Instance.UpdateDecoration(furntureSelectList_[CreateMapIndex_].furnitureData.furnitureId);
						if( id > 0 )
						{
							updateCatalogCreateData();
							sendMessage( (object)SceneManager.eSendMessage.SetFurnitureId, id );
							UpdateFurnitureNum();
							subPhase_ = (int)eCreatePhase.END;
						}
						else
						{
							// When registration fails and the room is full, message 185 is shown
							// and the panel refreshed. Either way the flow returns to SELECT.
							if (IsRoomFurnitureMax() == true)
							{
								CreateCommonDialog(Message.Instance.getMessage("decoration", 185));
		
								int no = furntureSelectList_[CreateMapIndex_].furnitureInfoIndex;
								GameObject obj3 = (no < furntureInfoCache_.Count) ? furntureInfoCache_[no] : null;
								SetParameter(no, obj3, furntureSelectList_[CreateMapIndex_].furnitureData);
								UpdateFurnitureNum();
								CancelButton();
								updateCatalogCreateData();
							}
							subPhase_ = (int)eCreatePhase.SELECT;
						}
					}
				}
				CreateMapIndex_ = -1;
			}
			break;
		case eCreatePhase.CATEGORY_SORT:
			ChangePhase( ePhase.CATEGORY );
			break;
		case eCreatePhase.GROUP_SELECT:
			ChangePhase( ePhase.GROUP );
			break;
		case eCreatePhase.SORT_SELECT:
			ChangePhase( ePhase.SORT );
			break;
		case eCreatePhase.END:
			isClose_ = true;

			break;
		}

		PressUpdate();
	}
	/*==========================================================================*/
	/*!
	 *  @brief 売却のアップデート処理
	 *  @return 無し
	 */
	/*==========================================================================*/
	private void SellUpdate()
	{
		switch( (eSellPhase)subPhase_ )
		{
		case eSellPhase.INIT:
			getGameObject().SetActive( true );
			subPhase_ = (int)eSellPhase.SELECT;
			break;
		case eSellPhase.SELECT:
			if( IsReset_ )
			{
				IsReset_ = false;
				// After a sale removed every page, this presses the first active category's button
				// programmatically, so the usual category path rebuilds the page.
				receiveButtonMessage(-1, categoryIdTable[GetFirstCategoryID() ], -1);
				categoryScrollView_.ResetPosition();
			}
			if( isPress_ == false ){
				ScrollViewButton( SCROLL_BUT_SPEED );
				scrollButtonId_ = -1;
			}
			if( isPress_ == true ){
				ScrollViewButton( SCROLL_BUT_SPEED );
				buttonId_ = -1;
			}else if( buttonId_ != -1 || mapIndex_ != prevMapIndex_ ){
				subPhase_ = (int)eSellPhase.DECISION;
			}
			break;
		case eSellPhase.DECISION:
			int buttonGroupId = -1;
			subPhase_ = (int)eSellPhase.SELECT;
			categoryId_ = GetButtonIdByCategoryId();
			buttonGroupId = GetButtonIdByGroupId( groupId_ );
			if( mapIndex_ != prevMapIndex_ )
			{
				SwitchFurnitureRotation( prevMapIndex_,	true );
				CursorEnable( mapIndex_, true );
				bool decisionEnable = IsDecisionEnable(mapIndex_);
				getChildObject( (int)eObjects.CURSOR_DECISION_BUT ).GetComponent<UIButton>().isEnabled = decisionEnable;
				prevMapIndex_ = mapIndex_;
			}
			else if(categoryId_ != -1)			// カテゴリ選択による入力。
			{
				subPhase_ = (int)eSellPhase.CATEGORY_SORT;
			}
			else if( buttonGroupId > -1 )		// グループ選択による入力
			{
				// 選択のグループを代入。
				groupId_ = buttonGroupId;
				subPhase_ = (int)eSellPhase.GROUP_SELECT;
			}
			else if( buttonId_ == (int)eButtonId.SELL )
			{
				//売却実行へ
				subPhase_ = (int)eSellPhase.SELL_DIALOG_INIT;
			}
			else if( buttonId_ == (int)eButtonId.CANCEL )
			{
				CancelButton();
			}
			else if( buttonId_ == (int)eButtonId.ROT )
			{
				SwitchFurnitureRotation( mapIndex_, false );
			}
			else if( sortSelectId_ != prevSortSelectId_ )
			{
				prevSortSelectId_ = sortSelectId_;
				subPhase_ = (int)eSellPhase.SORT_SELECT;
			}
			else if( sortOrderId_ != prevSortOrderId_ )
			{
				prevSortOrderId_ = sortOrderId_;
				subPhase_ = (int)eSellPhase.SORT_SELECT;
			}
			buttonId_ = -1;
			break;

		case eSellPhase.CATEGORY_SORT:
			ChangePhase( ePhase.CATEGORY );
			break;
		case eSellPhase.GROUP_SELECT:
			ChangePhase( ePhase.GROUP );
			break;
		case eSellPhase.SORT_SELECT:
			ChangePhase( ePhase.SORT );
			break;

		//売却ダイアログの初期化
		case eSellPhase.SELL_DIALOG_INIT:
			// Without a selection the sell dialog is not opened and SELECT resumes.
			if(furntureSelectList_.ContainsKey(mapIndex_))
			{
				SwitchDialogSell( furntureSelectList_[mapIndex_].furnitureData, true );
			}
			else
			{
				subPhase_ = (int)eSellPhase.SELECT;
				break;
			}
			subPhase_ = (int)eSellPhase.SELL_DIALOG_WAIT;
			break;

		//売却ダイアログの応答待ち
		case eSellPhase.SELL_DIALOG_WAIT:
			// YES opens the confirmation; NO closes the sell dialog and resets both drums. The
			// result is consumed either way.
			if( dialogResult_ != eDialogType.NONE )
			{
				if( dialogResult_ == eDialogType.YES )
				{
					subPhase_ = (int)eSellPhase.DIALOG_CONFIRMATION_INIT;
				}
				else
				{
					SwitchDialogSell( furntureSelectList_[mapIndex_].furnitureData, false );
					DramReset();
					subPhase_ = (int)eSellPhase.SELECT;
				}
				dialogResult_ = eDialogType.NONE;
			}
			break;
		case eSellPhase.DIALOG_CONFIRMATION_INIT:
			SwitchDialogConfirmation( true );
			subPhase_ = (int)eSellPhase.DIALOG_CONFIRMATION_WAIT;
			break;

		case eSellPhase.DIALOG_CONFIRMATION_WAIT:
			// A confirmed YES closes both dialogs and sends the sale. NO closes only the
			// confirmation and goes back to waiting on the still-open sell dialog.
			if( dialogResult_ != eDialogType.NONE )
			{
				SwitchDialogConfirmation( false );
				if( dialogResult_ == eDialogType.YES ){
					//通信売却
					SwitchDialogSell( furntureSelectList_[mapIndex_].furnitureData, false );
					DramReset();
					subPhase_ = (int)eSellPhase.NET_INIT;
				}else{
					// 売却ダイアログに戻る。
					subPhase_ = (int)eSellPhase.SELL_DIALOG_WAIT;
				}
				dialogResult_ = eDialogType.NONE;
			}
			break;

		// Sends the furniture id, the count chosen on the drums and the unit sell price.
		case eSellPhase.NET_INIT:
			//通信売却
			SystemRoot.Network_Ctrl_.FurnitureSell(
						furntureSelectList_[mapIndex_].furnitureData.furnitureId,
						dialogData_.sellNum,
						furntureSelectList_[mapIndex_].furnitureData.sellPrice
					);
			subPhase_ = (int)eSellPhase.NET_WAIT;
			break;
		case eSellPhase.NET_WAIT:
			// SELL_UPDATE follows whatever the network code; the sell sound plays only for OK.
			if( SystemRoot.Network_Ctrl_.NetworkConnect_END() )
			{
				subPhase_ = (int)eSellPhase.SELL_UPDATE;
				if( SystemRoot.Network_Ctrl_.Code == ENetworkCode.OK ){
					PlaySESell();
				}
			}
			break;

		case eSellPhase.SELL_UPDATE:
			// A result above -1 means the local data was updated: the panel and the total count
			// are refreshed.
			if( Furniture.FurnitureDataMaker.Instance.UpdateSellFurniture( furntureSelectList_[mapIndex_].furnitureData, dialogData_.sellNum ) > -1 )
			{
				int no = furntureSelectList_[mapIndex_].furnitureInfoIndex;
				GameObject obj3 = ( no < furntureInfoCache_.Count ) ? furntureInfoCache_[no] : null;
				SetParameter( no, obj3, furntureSelectList_[mapIndex_].furnitureData );
				UpdateFurnitureNum();

				// 個数が0の時は。
				if( furntureSelectList_[mapIndex_].furnitureData.num <= 0 )
				{
					// カテゴリ枠を作り直す。「(売却前の数量 > 0) && (売却後の数量 <=0 )」
					int beforeCount = groupCount_;
					furnitureList_ = Furniture.FurnitureDataMaker.Instance.CreateFurnitureData( modeType_, eventId_);
					furnitureList_ = furnitureList_.FindAll( Furniture.FurnitureDataMaker.FurnitureNumOrder );
					CreateGroupCategory( categorySelectId_ + Furniture.FurnitureCategory.CATEGORY_ID_MIN );
					if( groupId_ >= furntureGroupList_.Count ){
						groupId_ = furntureGroupList_.Count-1;
					}
					SetupUIObuject(groupId_);
					// グループ枠が減った場合
					if( beforeCount > groupCount_ ) {
						// If pages disappeared and the highlighted tab is gone, the last page
						// becomes selected, e.g. 4 pages dropping to 3 with page 3 selected gives
						// page 2. More than 5 pages scroll slightly; otherwise the view resets.
						if( groupSelectId_ >= groupCount_ ){
							prevGroupSelectId_ = groupCount_-1;
							groupSelectId_ = groupCount_-1;
							UIScrollView scrollView = getChildObject( (int)eObjects.GROUP_SCROLLVIEW ).GetComponent<UIScrollView>();
							if( scrollView ){
								if( groupCount_ > 5 ){
									scrollView.Scroll( 0.05f ); 
								}else{
									scrollView.ResetPosition();
								}
							}
						}
					}
					SelectObjectEnable( (int)eSelectType.GROUP, groupSelectId_, true );
				}

				// The sell screen state is saved so reopening returns to this category, page and
				// sort.
				CancelButton();
				UserInfo.Catalog.sellData.category = categorySelectId_;
				UserInfo.Catalog.sellData.page = groupSelectId_;
				UserInfo.Catalog.sellData.category_posX = categoryScrollViewPos_.x;
				UserInfo.Catalog.sellData.page_posX = groupScrollViewPos_.x;
				UserInfo.Catalog.sellData.sort = sortSelectId_;
				UserInfo.Catalog.sellData.order = (int)sortOrderId_;
			}

			// No pages left in this category: the selection and page state are reset, active
			// categories recomputed, and IsReset_ makes the next SELECT frame move to the first
			// active category.
			if (groupId_ < 0)
			{
				groupId_ = 0;
				mapIndex_ = -1;
				prevGroupSelectId_ = -1;
				groupSelectId_ = 0;
				prevCategorySelectId_ = -1;
				SetActiveCategory();
				IsReset_ = true;
				subPhase_ = (int)eSellPhase.SELECT;
			}
			else
			{
				subPhase_ = (int)eSellPhase.SELECT;
			}
			break;

		case eSellPhase.END:
			isClose_ = true;
			break;
		}

		PressUpdate();
	}

	/*==========================================================================*/
	/*!
	 *  @brief 建設中一覧のアップデート処理
	 *  @return 無し
	 */
	/*==========================================================================*/
	private void ConUpdate()
	{

		switch( (eConPhase)subPhase_ )
		{
		case eConPhase.INIT:
			getGameObject().SetActive( true );
			subPhase_ = (int)eConPhase.SELECT;
			break;
		case eConPhase.SELECT:
			if( isPress_ == false ){
				ScrollViewButton( SCROLL_BUT_SPEED );
				scrollButtonId_ = -1;
			}
			if( isPress_ == true ){
				ScrollViewButton( SCROLL_BUT_SPEED );
				buttonId_ = -1;
			}else if( buttonId_ != -1 || mapIndex_ != prevMapIndex_ ){
				subPhase_ = (int)eConPhase.DECISION;
			}
			break;
		// Same decision order as the other modes, without an action button. Selecting a piece only
		// opens its material panel.
		case eConPhase.DECISION:
			int buttonGroupId = -1;
			subPhase_ = (int)eConPhase.SELECT;
			categoryId_ = GetButtonIdByCategoryId();
			buttonGroupId = GetButtonIdByGroupId( groupId_ );
			if( mapIndex_ != prevMapIndex_ )
			{
				SwitchFurnitureRotation( prevMapIndex_,	true );
				CursorEnable( mapIndex_, true );
				MaterialInfoEnable( prevObjectId_, false );
				MaterialInfoEnable( objectId_, true );
				bool decisionEnable = IsDecisionEnable(mapIndex_);
				getChildObject( (int)eObjects.CURSOR_DECISION_BUT ).GetComponent<UIButton>().isEnabled = decisionEnable;
				prevMapIndex_ = mapIndex_;
			}
			else if(categoryId_ != -1)			// カテゴリ選択による入力。
			{
				subPhase_ = (int)eConPhase.CATEGORY_SORT;
			}
			else if( buttonGroupId > -1 )		// グループ選択による入力
			{
				// 選択のグループを代入。
				groupId_ = buttonGroupId;
				subPhase_ = (int)eConPhase.GROUP_SELECT;
			}
			else if( buttonId_ == (int)eButtonId.CANCEL )
			{
				CancelButton();
			}
			else if( buttonId_ == (int)eButtonId.ROT )
			{
				SwitchFurnitureRotation( mapIndex_, false );
			}
			else if( sortSelectId_ != prevSortSelectId_ )
			{
				prevSortSelectId_ = sortSelectId_;
				subPhase_ = (int)eConPhase.SORT_SELECT;
			}
			else if( sortOrderId_ != prevSortOrderId_ )
			{
				prevSortOrderId_ = sortOrderId_;
				subPhase_ = (int)eConPhase.SORT_SELECT;
			}
			buttonId_ = -1;
			break;
		case eConPhase.CATEGORY_SORT:
			ChangePhase( ePhase.CATEGORY );
			break;
		case eConPhase.GROUP_SELECT:
			ChangePhase( ePhase.GROUP );
			break;
		case eConPhase.SORT_SELECT:
			ChangePhase( ePhase.SORT );
			break;
		case eConPhase.END:
			isClose_ = true;

			break;
		}

		PressUpdate();
	}

	/*==========================================================================*/
	/*!
	 *  @brief カテゴリのアップデート処理
	 *  @return 無し
	 */
	/*==========================================================================*/
	private void CategoryUpdate()
	{

		switch( (eCategoryPhase)subPhase_ )
		{
		case eCategoryPhase.INIT:
			// Closes the material panel in the craft and puzzle modes and the contest panel in
			// SETTING, then clears the tiles, cursor, previews and selection before the page flip.
			if( IsCreate() || IsPuzzle() ){
				MaterialInfoEnable( objectId_, false );
			}
			if( modeType_ == (int)eType.SETTING ){
				ContestParameterInfoEnable( objectId_, false );
			}

			SwitchFurnitureInfoActive( false );
			SwitchTileActive( false );
			CursorEnable( mapIndex_, false );
			ReleaseDecoObject();
			FurnitureSelectReset();

			animLoopCount_ = ANIM_LOOP_COUNT;
			subPhase_ = (int)eCategoryPhase.BOOK_ANIME_INIT;
			break;
		case eCategoryPhase.BOOK_ANIME_INIT:
			AnimPlay( (int)eObjects.BOOK_ANIME, true, true );
			PlaySEBookOpen();
			animLoopCount_ -= 1;
			subPhase_ = (int)eCategoryPhase.BOOK_ANIME_WAIT;
			break;
		case eCategoryPhase.BOOK_ANIME_WAIT:
			if( IsPlayingAnim( (int)eObjects.BOOK_ANIME, false ) ){
				break;
			}
			if( animLoopCount_ > 0 ){
				subPhase_ = (int)eCategoryPhase.BOOK_ANIME_INIT;
			}
			else
			{
				subPhase_ = (int)eCategoryPhase.CHANGE;
				break;
			}
			break;
		case eCategoryPhase.CHANGE:
			// 選択したカテゴリをメインのカテゴリにして家具グループを生成。
			ChangeSelectCategory();
			// categoryId_ comes from the DECISION that sent the flow here. The pages are rebuilt
			// for it and the first page is shown, because ChangeSelectCategory reset groupId_.
			CreateGroupCategory( categoryId_ );
			{
				SetupUIObuject(groupId_);
			}
			getChildObject( (int)eObjects.GROUP_SCROLLVIEW ).GetComponent<UIScrollView>().ResetPosition();
			GroupButtonReset();
			SelectObjectEnable( (int)eSelectType.GROUP, groupSelectId_, true );
			// Clearing both indexes stops the mode's SELECT from treating the old slot as a new
			// selection.
			mapIndex_ = -1;
			prevMapIndex_ = mapIndex_;

			// 処理の終わりの合図。
			subPhase_ = (int)eCategoryPhase.END;
			break;
		case eCategoryPhase.END:
			break;
		}
	}

	/*==========================================================================*/
	/*!
	 *  @brief 家具の存在するカテゴリだけカテゴリメニューを表示状態に切り替える
	 *  @return	なし
	 */
	/*==========================================================================*/
	private void SetActiveCategory()
	{
		GameObject obj = null;
		// Hides tabs of categories with no furniture and packs the visible ones left to right. The
		// spacing is the first tab's sprite_off width plus 4, or 118 when there are no tabs.
		int childCount = getChildObject( (int)eObjects.CATEGORY_SCROLLVIEW ).transform.childCount;
		int setIndex = 0;
		int moveValue = 118;
		bool isChange = false;
		if( childCount > 0)
		{
			obj = getChildObject( (int)eObjects.CATEGORY_SCROLLVIEW ).transform.GetChild(0).gameObject;
			moveValue = obj.transform.FindChild( "sprite_off" ).GetComponent<UISprite>().width + 4;
		}
		List<Furniture.FurnitureData> furnitureData = null;
		CategoryInfo info = null;
		ActiveCategoryFlagList_.Clear();
		for( int i = 0; i < childCount; i++ )
		{
			if( i >= categoryIdTable.Length )
			{
				continue;
			}
			// FindId must be set before FindAll, because the IsCategoryId predicate reads it.
			obj = getChildObject( (int)eObjects.CATEGORY_SCROLLVIEW ).transform.GetChild(i).gameObject;
			Furniture.FurnitureDataMaker.Instance.FindId = categoryIdTable[i];
			furnitureData = furnitureList_.FindAll( Furniture.FurnitureDataMaker.Instance.IsCategoryId );
			isChange = ( furnitureData.Count > 0 );
			obj.SetActive( isChange );

			info = new CategoryInfo();
			// Tabs beyond categoryIdTable are skipped and get no CategoryInfo entry.
			info.categoryId = categoryIdTable[i] % Furniture.FurnitureCategory.CATEGORY_ID_MIN;
			info.isActive = isChange;
			ActiveCategoryFlagList_.Add( info );
			if( isChange )
			{
				obj.transform.localPosition = Vector3.right * setIndex * moveValue;
				setIndex++;
				// 1ページに置ける家具の数。
				int x = 2;
				// Floor and wall categories have one item per page, others two. groupId_max is the
				// last page index: 5 items at two per page gives (5-1)/2 = 2.
				switch( (Furniture.eButtonIdCategory)info.categoryId )
				{
				case Furniture.eButtonIdCategory.CATEGORY_TYPE16:
				case Furniture.eButtonIdCategory.CATEGORY_TYPE17:
					x = 1;
					break;
				default:
					x = 2;
					break;
				}
				info.groupId_max = (furnitureData.Count - 1)/x;
			}
		}
	}

	/*==========================================================================*/
	/*!
	 *  @brief グループのアップデート処理
	 *  @return 無し
	 */
	/*==========================================================================*/
	private void GroupUpdate()
	{

		switch( (eGroupPhase)subPhase_ )
		{
		case eGroupPhase.INIT:
			MaterialInfoEnable( objectId_, false );
			ContestParameterInfoEnable( objectId_, false );

			SwitchFurnitureInfoActive( false );
			CursorEnable( mapIndex_, false );
			// Tiles are shown and then hidden straight away, so they stay hidden while the pages
			// flip.
			SwitchTileActive( true );
			ReleaseDecoObject();

			animLoopCount_ = ANIM_LOOP_COUNT;
			SwitchTileActive( false );
			subPhase_ = (int)eGroupPhase.BOOK_ANIME_INIT;
			break;
		case eGroupPhase.BOOK_ANIME_INIT:
			AnimPlay( (int)eObjects.BOOK_ANIME, true, true );
			PlaySEBookOpen();
			animLoopCount_ -= 1;
			subPhase_ = (int)eGroupPhase.BOOK_ANIME_WAIT;
			break;
		case eGroupPhase.BOOK_ANIME_WAIT:
			if( IsPlayingAnim( (int)eObjects.BOOK_ANIME, false ) ){
				break;
			}
			if( animLoopCount_ > 0 ){
				subPhase_ = (int)eGroupPhase.BOOK_ANIME_INIT;
			}
			else
			{
				// After the flip the tiles return, the chosen page is rebuilt and highlighted, and
				// the selection is cleared.
				SwitchTileActive( true );
				// 選択したグループをメインのグループにして...
				ChangeSelectGroup();
				// 家具選択の初期化
				FurnitureSelectReset();
				mapIndex_ = -1;
				prevMapIndex_ = mapIndex_;

				subPhase_ = (int)eGroupPhase.END;
				break;
			}
			break;
		case eGroupPhase.END:
			break;
		}
	}
	/*==========================================================================*/
	/*!
	 *  @brief ソートのアップデート処理
	 *  @return 無し
	 */
	/*==========================================================================*/
	private void SortUpdate()
	{

		switch( (eSortPhase)subPhase_ )
		{
		case eSortPhase.INIT:
			MaterialInfoEnable( objectId_, false );
			ContestParameterInfoEnable( objectId_, false );

			SwitchFurnitureInfoActive( false );
			// 一度選択した家具をクリアにしない事で再選択時に初期化を防ぐ
			CursorEnable( mapIndex_, false );
			ReleaseDecoObject();

			animLoopCount_ = ANIM_LOOP_COUNT;
			SwitchTileActive( false );
			subPhase_ = (int)eSortPhase.BOOK_ANIME_INIT;
			break;
		case eSortPhase.BOOK_ANIME_INIT:
			AnimPlay( (int)eObjects.BOOK_ANIME, true, true );
			PlaySEBookOpen();
			animLoopCount_ -= 1;
			subPhase_ = (int)eSortPhase.BOOK_ANIME_WAIT;
			break;
		case eSortPhase.BOOK_ANIME_WAIT:
			if( IsPlayingAnim( (int)eObjects.BOOK_ANIME, false ) ){
				break;
			}
			if( animLoopCount_ > 0 ){
				subPhase_ = (int)eSortPhase.BOOK_ANIME_INIT;
			}
			else
			{
				SwitchTileActive( true );	// タイルを表示状態に。

				// A new sort starts on the first page. CreateGroupSort re-sorts the current
				// category list without filtering it again.
				groupId_ = 0; // リセット
				prevGroupSelectId_ = -1; // リセット
				groupSelectId_ = 0; // リセット
				CreateGroupSort();
				{
					SetupUIObuject(groupId_);
				}
				getChildObject( (int)eObjects.GROUP_SCROLLVIEW ).GetComponent<UIScrollView>().ResetPosition();
				SelectObjectEnable( (int)eSelectType.GROUP, groupSelectId_, true );

				// 家具選択の初期化
				FurnitureSelectReset();
				mapIndex_ = -1;
				prevMapIndex_ = mapIndex_;
				subPhase_ = (int)eSortPhase.END;
				break;
			}
			break;
		case eSortPhase.END:
			break;
		}
	}

	/*==========================================================================*/
	/*!
	 *  @brief 押しているかの状態になっているかどうかを切り替える
	 *  @return なし
	 */
	/*==========================================================================*/
	private void PressUpdate()
	{
		// Releasing every finger ends arrow scrolling even when no release message arrives.
		if( Input.touchCount < 1 ){
			isPress_ = false;
		}
	}

	/*==========================================================================*/
	/*!
	 *  @brief 本の背景演出の開始
	 *  @return なし
	 */
	/*==========================================================================*/
	private void BookEnter()
	{
		getChildObject( (int)eObjects.BOOK_EVENT_TAG ).SetActive( false );

		string[] bookName = new string[]{
				"de_catarog_book_anm_b_000", "de_catarog_book_anm_b_001", "de_catarog_book_anm_b_002",
				"de_catarog_book_anm_b_001",
				"de_catarog_book_anm_b_001",
				"de_catarog_book_anm_b_001",
			};
		// The opening sprite is chosen by mode, falling back to the first entry.
		string sprName = bookName[0];
		if( modeType_ < sprName.Length ){
			sprName = bookName[modeType_];
		}
		getChildObject( (int)eObjects.BOOK_BG ).GetComponent<UISprite>().spriteName = sprName;
		bookBgAnim_ = getChildObject( (int)eObjects.BOOK_BG ).GetComponent<Animator>();
		// Starts the animator at 75% of its current state, so the cover animation plays only its
		// last quarter.
		if( bookBgAnim_ ){
			AnimatorTransitionInfo info = bookBgAnim_.GetAnimatorTransitionInfo(0);
			bookBgAnim_.Play( info.nameHash, 0, 0.75f );
		}
		getChildObject( (int)eObjects.BOOK_BG ).SetActive( true );
	}
	/*==========================================================================*/
	/*!
	 *  @brief 本の背景演出の待機状態
	 *  @return false: 表示、true: 待機。
	 */
	/*==========================================================================*/
	private bool BookEnterWait()
	{
		if( bookBgAnim_ ){
			// Returns true while the cover animation is still playing. Once it ends, the static
			// book sprite for the mode is set and two page flips are queued.
			if( bookBgAnim_.GetCurrentAnimatorStateInfo(0).normalizedTime < 1.0f ){
				return true;
			}
		}

		string[] bookName = new string[]{
				"de_catarog_book0000", "de_catarog_book0001", "de_catarog_book0002",
				"de_catarog_book0001",
				"de_catarog_book0001",
				"de_catarog_book0001",
			};
		string sprName = bookName[0];
		if( modeType_ < sprName.Length ){
			sprName = bookName[modeType_];
		}
		getChildObject( (int)eObjects.BOOK_BG ).GetComponent<UISprite>().spriteName = sprName;
		getChildObject( (int)eObjects.BOOK_BG ).GetComponent<UISprite>().MarkAsChanged();

		animLoopCount_ = ANIM_LOOP_COUNT;
		return false;
	}

	/*==========================================================================*/
	/*!
	 *  @brief ページのセットアップ
	 *  @return 無し
	 */
	/*==========================================================================*/
	private void SetupPage()
	{

		// イベントだったらイベントマークを表示
		getChildObject( (int)eObjects.BOOK_EVENT_TAG ).SetActive(IsEvent());

		//SetupCategory、SetupGroupによって処理が変わる為先行して処理を実行
		SetupSort();

		// SetupGroup reads the category chosen by SetupCategory, so the order of these two calls
		// matters.
		SetupCategory();
		SetupGroup();

		SwitchTileActive(true);
		{
			SetupUIObuject(groupId_);
		}

		GroupButtonReset();
		// Restores the saved page scroll only when the saved page is past the first.
		switch( (eType)modeType_ )
		{
		case eType.SETTING:
			if( UserInfo.Catalog.settingData.page > 0 )
				SetScrollViewPosX( (int)eObjects.GROUP_SCROLLVIEW, (float)UserInfo.Catalog.settingData.page_posX );
			break;
		case eType.CREATE:
			if( UserInfo.Catalog.createData.page > 0 )
				SetScrollViewPosX( (int)eObjects.GROUP_SCROLLVIEW, (float)UserInfo.Catalog.createData.page_posX );
			break;
		case eType.SELL:
			if( UserInfo.Catalog.sellData.page > 0 )
				SetScrollViewPosX( (int)eObjects.GROUP_SCROLLVIEW, (float)UserInfo.Catalog.sellData.page_posX );
			break;
		case eType.PUZZLE:
		case eType.CREATE_EVENT:
		case eType.PUZZLE_EVENT:
			break;
		}

		SelectObjectEnable( (int)eSelectType.GROUP, groupSelectId_, true );

		// Switching the phase here is what ends PAGE_ENTER_WAIT. The craft mode also asks for its
		// tutorial dialog if it has not been seen.
		switch( (eType)modeType_ )
		{
		case eType.SETTING:
			ChangePhase(ePhase.SETTING);
			break;
		case eType.CREATE:
		case eType.CREATE_EVENT:
			ChangePhase(ePhase.CREATE);
			if(TutorialManager.IsSee(eTutorialLabel.HOUCEHOLD_Order_01) == false)
			{
				TutorialManager.SetReqDialog(eTutorialLabel.HOUCEHOLD_Order_01, false, false, true);
			}
			break;
		case eType.SELL:
			ChangePhase(ePhase.SELL);
			break;
		case eType.PUZZLE:
		case eType.PUZZLE_EVENT:
			ChangePhase(ePhase.CON);
			break;
		}
	}

	/*==========================================================================*/
	/*!
	 *  @brief 家具情報位置アップデート
	 *  @return 無し
	 */
	/*==========================================================================*/
	private void SelectInfoPosUpdate()
	{
		// Only runs while the view is being dragged or pinched, when the previews move under the
		// overlays.
		if( isMove_ == false && isScale_ == false ){
			return;
		}

		int index = -1;
		GameObject obj = null;
		DecorationObjectData.DecoParts[] list = null;
		if( groupId_ >= furntureGroupList_.Count || groupId_ < 0 )
		{
			return;
		}
		List<Furniture.FurnitureData> furnitureData = furntureGroupList_[groupId_].furnitureData;
		for( int i=0; i<furnitureData.Count; i++ )
		{
			// Expects an info panel for every item on the page; the panel must exist, because
			// activeInHierarchy is read on it.
			obj = ( i >= furntureInfoCache_.Count ) ? null : furntureInfoCache_[i];
			if( obj.activeInHierarchy )
			{
				list = decoBase_.getList( (DecorationObjectData.DecoBase.BaseType)furnitureData[i].settingType );
				if( list == null ){
					continue;
				}

				// 逆引き
				foreach( KeyValuePair<int, MapIndexInfo> pair in furntureSelectList_ ){
					if( pair.Value.furnitureInfoIndex == i ){
						index = pair.Key;
						break;
					}
				}
				SetFurnitureInfoPos( obj, index, furnitureData[i] );
			}
		}
		// The material panel and cursor follow only while the selected slot exists.
		if( furntureSelectList_.ContainsKey( mapIndex_ ) == true ){
			SetMaterialInfoPos( mapIndex_ );
			CursorPos( mapIndex_ );
		}
	}
	/*==========================================================================*/
	/*!
	 *  @brief 家具情報位置アップデート
	 *  @return 無し
	 */
	/*==========================================================================*/
	private void InfoPosUpdate()
	{
		// Same repositioning as SelectInfoPosUpdate, run once after a scale button and regardless
		// of drag state. It does not move the cursor or the material panel.
		int index = -1;
		GameObject obj = null;
		DecorationObjectData.DecoParts[] list = null;
		if( groupId_ >= furntureGroupList_.Count )
		{
			return;
		}
		List<Furniture.FurnitureData> furnitureData = furntureGroupList_[groupId_].furnitureData;
		for( int i=0; i<furnitureData.Count; i++ )
		{
			obj = ( i >= furntureInfoCache_.Count ) ? null : furntureInfoCache_[i];
			if( obj.activeInHierarchy )
			{
				list = decoBase_.getList( (DecorationObjectData.DecoBase.BaseType)furnitureData[i].settingType );
				if( list == null ){
					continue;
				}

				// 逆引き
				foreach( KeyValuePair<int, MapIndexInfo> pair in furntureSelectList_ ){
					if( pair.Value.furnitureInfoIndex == i ){
						index = pair.Key;
						break;
					}
				}
				SetFurnitureInfoPos( obj, index, furnitureData[i] );
			}
		}
	}
	/*==========================================================================*/
	/*!
	 *  @brief 位置に関する情報の生成。
	 *  @param[in] data: 配置を決める家具の情報。
	 *  @param[in] dispType: 配置形状。
	 *  @param[in] index: この土地の番号。
	 *  @return 部屋の配置に関するインデックス。
	 */
	/*==========================================================================*/
	private int GetPositionMapIndex(Furniture.FurnitureData data, int dispType, int index)
	{
		DecorationObjectData.DecoBase.BaseType baseType = (DecorationObjectData.DecoBase.BaseType)data.settingType;

		// Chooses the floor or left-wall layout table by settingType.
		int[,] tmpArray = (baseType == 0) ? posFloorMapIndex_ : poslWallMapIndex_;
		int[,] tmpArray2 = (baseType == 0) ? floorIndex_ : leftWallIndex_;
		// An unknown layout row or an item past the row's six columns gives -1, which
		// CreateFurnitureObject skips.
		if( dispType >= tmpArray.GetLength(0) )
		{
			return -1;
		}
		if( index >= tmpArray.GetLength(1) )
		{
			return -1;
		}
		int result = tmpArray[dispType, index];

		// 左壁は左右反転しているので。
		int x = result / MAP_Y;
		// The table value is split into grid cell x = value / 12 and y = value % 12. Left walls
		// mirror y to 11 - y. E.g. floor 183 gives cell (15,3), and wall 176 gives (14,8),
		// mirrored to (14,3).
		int y = result % MAP_Y;
		y = ( baseType == DecorationObjectData.DecoBase.BaseType.LeftWall ) ?
			( MAP_Y-1 - y ) : y;

		// The larger footprint side decides how far the anchor moves diagonally. Layouts 0-3 move
		// sizes 3, 4, 6 and 7 by one cell; layout 4 moves sizes 3-5 by one and 6-7 by two.
		int size = ( data.sizeX > data.sizeY ) ? data.sizeX : data.sizeY;
		int modifyX = 0;
		int modifyY = 0;

		switch( dispType )
		{
		case 0:
		case 1:
		case 2:
		case 3:
			switch( size )
			{
			case 0:
			case 1:
			case 2:
			case 5:
				modifyX = 0;
				modifyY = 0;
				break;
			case 3:
			case 4:
			case 6:
			case 7:
				modifyX = 1;
				modifyY = 1;
				break;
			}
			break;
		case 4:
			switch( size )
			{
			case 0:
			case 1:
			case 2:
				modifyX = 0;
				modifyY = 0;
				break;
			case 3:
			case 4:
			case 5:
				modifyX = 1;
				modifyY = 1;
				break;
			case 6:
			case 7:
				modifyX = 2;
				modifyY = 2;
				break;
			}
			break;
		}

		// On left walls x moves the other way. Example: wall cell (14,3) with size 3 becomes
		// (13,4), giving leftWallIndex_[13,4] = 12*14-1-4 = 163. Floor 183 with size 3 gives
		// floorIndex_[16,4] = 196.
		modifyX = ( baseType == DecorationObjectData.DecoBase.BaseType.LeftWall ) ? -modifyX : modifyX;
		result = tmpArray2[ (x + modifyX), (y + modifyY) ];
		return result;
	}
	private GameObject GetFurniturePrefab(DecorationData decoData, int categoryId)
	{
		// Floor category prefabs append "f" and the tileId padded to three digits, wall ones "l"
		// (tileId 7 gives "f007"); other categories use the bare furniture name. The asset comes
		// from the "decoration" bundle.
		string prefabName = "decoration/prefabs/";
		switch( (Furniture.eButtonIdCategory)categoryId )
		{
		case Furniture.eButtonIdCategory.CATEGORY_TYPE16:
			prefabName += decoData.furniture_name+"f"+((int)decoData.tileId).ToString("000");
			break;
		case Furniture.eButtonIdCategory.CATEGORY_TYPE17:
			prefabName += decoData.furniture_name+"l"+((int)decoData.tileId).ToString("000");
			break;
		default:
			prefabName += decoData.furniture_name;
			break;
		}
		return Common.resourceLoad_Asset( "decoration", prefabName );
	}

	private string GetSpriteName(DecorationData decoData, int categoryId)
	{
		// Builds the same name as GetFurniturePrefab, so the sprite and the prefab always agree.
		string str = string.Empty;
		switch( (Furniture.eButtonIdCategory)categoryId )
		{
		case Furniture.eButtonIdCategory.CATEGORY_TYPE16:
			str = decoData.furniture_name+"f"+((int)decoData.tileId).ToString("000");
			break;
		case Furniture.eButtonIdCategory.CATEGORY_TYPE17:
			str = decoData.furniture_name+"l"+((int)decoData.tileId).ToString("000");
			break;
		default:
			str = decoData.furniture_name;
			break;
		}
		return str;
	}

	/*==========================================================================*/
	/*!
	 *  @brief 文字列設定
	 *  @return なし
	 */
	/*==========================================================================*/
	private void SetupText()
	{
		// Sets localized labels on the material panel, the sell dialogs, the sort order buttons
		// and the dialog buttons.
		Transform tf = getChildObject( (int)eObjects.FURNITURE_MAT_TOP ).transform.FindChild( "text" );
		UILabel label = null;
		if( tf )
		{
			label = tf.GetComponent<UILabel>();
			if( label )
			{
				label.text = Message.Instance.getMessage("decoration", 135);
			}
		}
		label = getChildObject( (int)eObjects.SELL_DIALOG_TEXT_1 ).GetComponent<UILabel>();
		if( label )
		{
			label.text = Message.Instance.getMessage("decoration", 132);
		}
		label = getChildObject( (int)eObjects.SELL_DIALOG_TEXT_2 ).GetComponent<UILabel>();
		if( label )
		{
			label.text = Message.Instance.getMessage("decoration", 133);
		}
		label = getChildObject( (int)eObjects.SELL_DIALOG_CON_TEXT ).GetComponent<UILabel>();
		if( label )
		{
			label.text = Message.Instance.getMessage("decoration", 134);
		}

		SetupTextSort();

		label = getChildObject( (int)eObjects.SORT_ORDER_BUT_ASC ).GetComponent<UILabel>();
		if( label )
		{
			label.text = Message.Instance.getMessage("decoration", 127);
		}
		label = getChildObject( (int)eObjects.SORT_ORDER_BUT_DES ).GetComponent<UILabel>();
		if( label )
		{
			label.text = Message.Instance.getMessage("decoration", 128);
		}
		label = getChildObject( (int)eObjects.DIALOG_SORT_CLOSE_TEXT ).GetComponent<UILabel>();
		if( label )
		{
			label.text = Message.Instance.getMessage("common", 4);
		}
		label = getChildObject( (int)eObjects.DIALOG_SELL_NO_BUT_TEXT ).GetComponent<UILabel>();
		if( label )
		{
			label.text = Message.Instance.getMessage("common", 3);
		}
		label = getChildObject( (int)eObjects.DIALOG_SELL_YES_BUT_TEXT ).GetComponent<UILabel>();
		if( label )
		{
			label.text = Message.Instance.getMessage("common", 2);
		}
		label = getChildObject( (int)eObjects.DIALOG_SELL_NO_CON_BUT_TEXT ).GetComponent<UILabel>();
		if( label )
		{
			label.text = Message.Instance.getMessage("common", 3);
		}
		label = getChildObject( (int)eObjects.DIALOG_SELL_YES_CON_BUT_TEXT ).GetComponent<UILabel>();
		if( label )
		{
			label.text = Message.Instance.getMessage("common", 2);
		}
		label = getChildObject( (int)eObjects.SCOREBONUS_BUT_TEXT ).GetComponent<UILabel>();
		if( label )
		{
			label.text = Message.Instance.getMessage("decoration", 146);
		}
	}
	/*==========================================================================*/
	/*!
	 *  @brief ソートボタンの文字列設定
	 *  @return なし
	 */
	/*==========================================================================*/
	private void SetupTextSort()
	{
		Transform tf = null;
		UILabel label = null;
		for( int i=0; i<17; i++ )
		{
			// Sort row i gets button id DIALOG_SORT_START + i. Its row label and its
			// selected-label counterpart both show message 110 + i.
			ButtonMessage.Attach( getChildObject( (int)eObjects.DIALOG_SORT_BUT_START + i ), (int)eButtonId.DIALOG_SORT_START + i );
			tf = getChildObject( (int)eObjects.DIALOG_SORT_BUT_START + i ).transform.FindChild( "sort_txt" );
			if( !tf ){
				continue;
			}
			label = tf.GetComponent<UILabel>();
			if( !label ){
				continue;
			}
			label.text = Message.Instance.getMessage("decoration", 110 + i);

			label = getChildObject( (int)eObjects.SORT_BUT_TEXT_START + i ).GetComponent<UILabel>();
			if( !label ){
				continue;
			}
			label.text = Message.Instance.getMessage("decoration", 110 + i);
		}
	}

	/*==========================================================================*/
	/*!
	 *  @brief 希少タイプのクリア。
	 *  @param[in] obj: 対象のコンテナオブジェクト。
	 *  @return なし
	 */
	/*==========================================================================*/
	private void RareTypeClear( GameObject obj )
	{
		// 希少タイプのクリア。
		RareTypeEnable(obj, 0, false);
		RareTypeEnable(obj, 1, false);
		RareTypeEnable(obj, 2, false);
	}
	/*==========================================================================*/
	/*!
	 *  @brief 希少タイプ切り替え。
	 *  @param[in] obj: 対象のコンテナオブジェクト。
	 *  @param[in] type: 希少タイプ。
	 *  @param[in] enable: trueで有効。falseで無効。
	 *  @return なし
	 */
	/*==========================================================================*/
	private void RareTypeEnable( GameObject obj, int type, bool enable )
	{
		// Three rarity labels for item panels, unlike the four used for material rows. An index
		// out of range leaves everything unchanged.
		string[] labelName = new string[]{
				"rarity_nomal",
				"rarity_ra",
				"rarity_hira",
		};

		if( !obj ){
			return;
		}

		if( type < 0 || type >= labelName.Length ){
			return;
		}

		if( !obj.transform.FindChild( "bottom" ) ){
			return;
		}
		if( !obj.transform.FindChild( "bottom" ).FindChild( "rarity_label" ) ){
			return;
		}
		Transform childTr = obj.transform.FindChild( "bottom" ).FindChild( "rarity_label" );
		childTr = childTr.FindChild(labelName[type]);
		if( !childTr ){
			return;
		}
		childTr.gameObject.SetActive(enable);
	}
	/*==========================================================================*/
	/*!
	 *  @brief 希少度の有無を変更。
	 *  @param[in] obj: 対象のコンテナオブジェクト。
	 *  @param[in] type: 希少タイプ。
	 *  @param[in] enable: trueで有効。falseで無効。
	 *  @return なし
	 */
	/*==========================================================================*/
	private void SwitchRareType( GameObject obj, int type, bool enable )
	{
		// Leaves exactly one rarity mark in the requested state.
		RareTypeClear(obj);
		RareTypeEnable(obj, type, enable);
	}
	/*==========================================================================*/
	/*!
	 *  @brief 新着フラグの切り替え
	 *  @param[in] obj: 対象のコンテナオブジェクト
	 *  @param[in] enable: 有効、無効
	 *  @return なし
	 */
	/*==========================================================================*/
	private void SwitchNew( GameObject obj, bool enable )
	{
		if( !obj ){
			return;
		}
		if( !obj.transform.FindChild( "top" ) ){
			return;
		}
		if( !obj.transform.FindChild( "top" ).FindChild( "new" ) ){
			return;
		}

		Transform labelNew = obj.transform.FindChild( "top" ).FindChild( "new" );
		labelNew.gameObject.SetActive(enable);
	}

	/*==========================================================================*/
	/*!
	 *  @brief 売却金額ラベルの切り替え
	 *  @param[in] obj: 対象のコンテナオブジェクト
	 *  @param[in] gold: 売却金額
	 *  @param[in] enable: 有効、無効
	 *  @return なし
	 */
	/*==========================================================================*/
	private void SwitchSellGold( GameObject obj, int gold, bool enable )
	{
		if( !obj ){
			return;
		}
		if( !obj.transform.FindChild( "bottom" ) ){
			return;
		}
		if( !obj.transform.FindChild( "bottom" ).FindChild( "sell_gold_box" ) ){
			return;
		}
		Transform sellBox = obj.transform.FindChild( "bottom" ).FindChild( "sell_gold_box" );
		if(sellBox.FindChild( "sell_gold_box_txt" ))
		{
			UILabel textLabel = sellBox.FindChild( "sell_gold_box_txt" ).GetComponent<UILabel>();
			// "N0" adds group separators to the price, e.g. 12500 prints as "12,500" under a
			// culture that uses commas. The text is updated even when the box is hidden.
			textLabel.text = string.Empty + gold.ToString("N0");
		}
		sellBox.gameObject.SetActive(enable);
	}
	/*==========================================================================*/
	/*!
	 *  @brief 売却ダイアログの設定を行う
	 *  @param[in] data: 売却家具情報、enable:表示状態の切り替え
	 *  @return なし
	 */
	/*==========================================================================*/
	private void SwitchDialogSell( Furniture.FurnitureData data, bool enable )
	{
		// The dialog is shown or hidden first, so missing decoration data still toggles its
		// visibility.
		getChildObject( (int)eObjects.SELL_DIALOG ).SetActive( enable );
		DecorationData decoData = DecorationDataList.Instance.getDecorationData( data.furnitureId );
		if( decoData == null ){
			return;
		}

		UITexture itemIconTex = getChildObject( (int)eObjects.SELL_DIALOG_ITEM ).GetComponent<UITexture>();
		// The icon texture is loaded on open and dropped on close.
		if( enable )
		{
			decoData.SetIconTexture( itemIconTex );
		}
		else
		{
			itemIconTex.mainTexture = null;
		}

		UILabel itemNumLabel = getChildObject( (int)eObjects.SELL_DIALOG_ITEM_NUM ).GetComponent<UILabel>();
		if( itemNumLabel == null ){
			return;
		}
		itemNumLabel.text = string.Empty + data.num + "(";
		itemNumLabel = getChildObject( (int)eObjects.SELL_DIALOG_SET_NUM ).GetComponent<UILabel>();
		if( itemNumLabel == null ){
			return;
		}
		itemNumLabel.text = string.Empty + data.setCount + ")";

		// 売却用の数値データの初期化
		if( enable ){
			// Clear sets sellNum to 0, so the sell button stays disabled until a drum moves. The
			// digit limits split the remaining count, e.g. 37 gives ones 7 and tens 3.
			dialogData_.Clear();
			dialogData_.num = data.remNum;
			dialogData_.limitNum1 = data.remNum % 10;
			dialogData_.limitNum10 = data.remNum / 10;
		}

		UpdateSellNum();

		// 売却アイテムの希少性から使用するオブジェクトを制御したい。
		eObjects[] rareTypeEObject = new eObjects[]{
			eObjects.SELL_DIALOG_RARITY_N,
			eObjects.SELL_DIALOG_RARITY_R,
			eObjects.SELL_DIALOG_RARITY_SR,
		};
		// Only N, R and SR have marks here, indexed by rarityId; any other rarity shows none.
		for( int i=0; i<rareTypeEObject.Length; i++ )
		{
			getChildObject( (int)rareTypeEObject[i] ).SetActive( false );
		}
		if( data.rarityId > -1 && data.rarityId < rareTypeEObject.Length )
		{
			getChildObject( (int)rareTypeEObject[data.rarityId] ).SetActive( true );
		}
		
		UILabel itemPriceLabel = getChildObject( (int)eObjects.SELL_DIALOG_GOLD ).GetComponent<UILabel>();
		if( itemPriceLabel )
		{
			itemPriceLabel.text = string.Empty + (data.sellPrice * dialogData_.sellNum).ToString("N0");
		}
	}
	/*==========================================================================*/
	/*!
	 *  @brief 売却確認ダイアログの設定を行う
	 *  @param[in] enable: 表示状態
	 *  @return なし
	 */
	/*==========================================================================*/
	private void SwitchDialogConfirmation( bool enable )
	{
		getChildObject( (int)eObjects.DIALOG_CONFIRMATION ).SetActive( enable );
	}
	
	/*==========================================================================*/
	/*!
	 *  @brief ソートボタンの選択状態のクリア
	 *  @return なし
	 */
	/*==========================================================================*/	
	private void DialogSortButtonSelectClear()
	{
		for( int i=0; i<17; i++ )
		{
			SwitchDialogSort(i, false);
		}
	}
	private void SwitchDialogSort( int id, bool enable )
	{
		// This overload also opens or closes the sort dialog itself, which is why callers close
		// the dialog after it.
		SwitchDialogSort(enable);
		if( id < 0 || id > 16)
		{
			return;
		}
		// Rows live at object index 35 + id (DIALOG_SORT_BUT_START). Ids outside 0-16 only toggle
		// the dialog.
		Transform bg = getChildObject(35+id).transform.FindChild("ber_on");
		if( !bg ){
			return;
		}
		bg.gameObject.SetActive(enable);

		SwitchSortButtonText( id, enable );
	}
	private void SwitchDialogSort( bool enable )
	{
		getChildObject( (int)eObjects.DIALOG_SORT ).SetActive( enable );
	}
	private void EnableSortButton( int id, bool enable )
	{
		if( id < 0 || id > 16)
		{
			return;
		}
		UIButton sortButton = getChildObject(35+id).GetComponent<UIButton>();
		if( !sortButton ){
			return;
		}
		sortButton.isEnabled = enable;
	}

	private void SwitchSortOrderButton( eSortOrder orderId )
	{
		getChildObject( (int)eObjects.SORT_ORDER_BUT_ASC ).SetActive(
			( eSortOrder.ASC == orderId ) );
		getChildObject( (int)eObjects.SORT_ORDER_BUT_DES ).SetActive(
			( eSortOrder.DES == orderId ) );
	}

	private void SortButtonTextClear()
	{
		// Objects 52-68 are the seventeen selected-sort labels (SORT_BUT_TEXT_1 to 17).
		for( int i=52; i<69; i++ )
		{
			getChildObject(i).SetActive(false);
		}
	}
	private void SwitchSortButtonText( int id, bool enable )
	{
		// Moves the row number to its label's object index; rows outside 0-16 are ignored.
		id += 52;
		if( id < 52 || id > 68)
		{
			return;
		}
		getChildObject(id).SetActive(enable);
	}

	/*==========================================================================*/
	/*!
	 *  @brief 売却数量の切り替え
	 *  @return なし
	 */
	/*==========================================================================*/
	private void UpdateSellNum()
	{
		UIButton sellButton = getChildObject( (int)eObjects.DIALOG_SELL_BUT ).GetComponent<UIButton>();
		if( sellButton )
		{
			// Selling is enabled only when 0 < sellNum <= num. The price label here is a plain
			// number without separators.
			sellButton.isEnabled = (dialogData_.sellNum > 0 && dialogData_.num >= dialogData_.sellNum ) ? true : false;
		}
		UILabel priceLabel = getChildObject( (int)eObjects.SELL_DIALOG_GOLD ).GetComponent<UILabel>();
		int price = 0;
		if( priceLabel )
		{
			if(furntureSelectList_.ContainsKey(mapIndex_))
			{
				price = furntureSelectList_[mapIndex_].furnitureData.sellPrice;
			}
			priceLabel.text = string.Empty + (price * dialogData_.sellNum );
		}
	}

	/*==========================================================================*/
	/*!
	 *  @brief 家具情報の更新
	 *  @param[in] obj: 表示対象のオブジェクト 
	 *  @param[in] mapIndex: 切り替えのID 
	 *  @param[in] data: 家具データ 
	 *  @return なし
	 */
	/*==========================================================================*/
	private void SetFurnitureInfoPos( GameObject obj, int mapIndex, Furniture.FurnitureData data )
	{
		// Places the lock and shortage overlays on the preview centre, the bottom block at the
		// preview's bottom anchor and the top block at its top anchor, all converted to UI space.
		Transform tf = obj.transform.FindChild("lock_sprite");
		if( tf )
		{
			tf.position = CalcPos( ePosType.CENTER, mapIndex, (DecorationObjectData.DecoBase.BaseType)data.settingType );
		}
		tf = obj.transform.FindChild("noselect_sprite");
		if( tf )
		{
			tf.position = CalcPos( ePosType.CENTER, mapIndex, (DecorationObjectData.DecoBase.BaseType)data.settingType );
		}
		tf = obj.transform.FindChild("bottom");
		if( tf )
		{
			tf.position = CalcPos( ePosType.BOTTOM, mapIndex, (DecorationObjectData.DecoBase.BaseType)data.settingType );
		}
		tf = obj.transform.FindChild("top");
		if( tf )
		{
			tf.position = CalcPos( ePosType.TOP, mapIndex, (DecorationObjectData.DecoBase.BaseType)data.settingType );
			TopOffsetPos( tf, mapIndex );
		}
	}

	private void TopOffsetPos( Transform tf, int mapIndex )
	{
		// Floor-placed items that are not in a floor or wall category have their name label moved
		// 30 local units sideways: left for slots above 108, right for the rest. It needs an entry
		// at mapIndex.
		if( !IsCategoryFloorOrWall( furntureSelectList_[mapIndex].furnitureData.categoryId )
			 && furntureSelectList_[mapIndex].furnitureData.settingType != 1 )
		{
			if( mapIndex > NAME_POS_OFFSET_INDEX )
			{
				tf.position = tf.TransformPoint( new Vector3(-NAME_POS_OFFSET_X, 0 ) );
			}
			else{
				tf.position = tf.TransformPoint( new Vector3(+NAME_POS_OFFSET_X, 0 ) );
			}
		}
	}
	/*==========================================================================*/
	/*!
	 *  @brief 家具情報ポジション取得
	 *  @param[in] type: 切り替え先 
	 *  @param[in] mapIndex: 家具が設置されているマップ 
	 *  @param[in] baseType: 土地か壁か 
	 *  @return なし
	 */
	/*==========================================================================*/
	private Vector3 GetFurnitureInfoPos( ePosType type, int mapIndex, DecorationObjectData.DecoBase.BaseType baseType )
	{
		// Any missing link (list, slot range, occupant, registered object or top anchor) gives
		// Vector3.zero.
		DecorationObjectData.DecoParts[] list = decoBase_.getList( baseType );
		if( list == null ){
			return Vector3.zero;
		}
		if( mapIndex < 0 || mapIndex >= list.Length ){
			return Vector3.zero;
		}
		if( list[mapIndex].baseOnObj == null ){
			return Vector3.zero;
		}
		if( !list[mapIndex].baseOnObj.gObj ){
			return Vector3.zero;
		}
 		
		FurnitureObjectData func = furntureSelectList_.ContainsKey( mapIndex ) ?
			furntureSelectList_[mapIndex].objData : null;
		if( !func ){
			return Vector3.zero;
		}
		if( !func.getTopInfoObject() ){
			return Vector3.zero;
		}

		Vector3 pos = Vector3.zero;
		switch( type )
		{
		case ePosType.CENTER:
			pos = func.getCollisionObject().position;
			break;
		// BOTTOM and TOP take their height from the preview's anchor objects but their x from the
		// collision centre, so labels line up with the middle of the piece.
		case ePosType.BOTTOM:
			pos = func.getBottomInfoObject().position;
			pos.x = func.getCollisionObject().position.x;
			break;
		case ePosType.TOP:
			pos = func.getTopInfoObject().position;
			pos.x = func.getCollisionObject().position.x;
			break;
		}

		return pos;
	}
	/*==========================================================================*/
	/*!
	 *  @brief 家具情報のポジション更新のサブ処理
	 *  @param[in] type: 切り替え先 
	 *  @param[in] mapIndex: 家具が設置されているマップ 
	 *  @param[in] baseType: 土地か壁か 
	 *  @return なし
	 */
	/*==========================================================================*/
	private Vector3 CalcPos( ePosType type, int mapIndex, DecorationObjectData.DecoBase.BaseType baseType )
	{
		// A negative slot or an unknown surface gives Vector3.zero.
		if( mapIndex < 0 ){
			return Vector3.zero;
		}
		DecorationObjectData.DecoParts[] list = decoBase_.getList( baseType );
		if( list == null ){
			return Vector3.zero;
		}
		
		Transform obj = null;
		if( list[mapIndex].baseOnObj != null ){
			obj = list[ mapIndex ].baseOnObj.gObj.transform;
		}else{
			obj = list[ mapIndex ].gObj.transform;
		}
		if( obj == null ){
			return Vector3.zero;
		}

		Vector3 pos = Vector3.zero;
		// The point is projected to the screen with the room camera and back with the UI camera,
		// so the overlays follow the room while it is panned and zoomed.
		pos = camera_.ScreenToWorldPoint( cameraObj_.WorldToScreenPoint(
					GetFurnitureInfoPos(type, mapIndex, baseType) )
				);

		return pos;
	}

	// 左右ボタン押下中のスクロール
	private void ScrollViewButton( int speed )
	{
		GameObject obj = null;
		switch( (eButtonId)scrollButtonId_ )
		{
		case eButtonId.GROUP_LEFT:
		case eButtonId.GROUP_RIGHT:
			obj = getChildObject( (int)eObjects.GROUP_SCROLLVIEW );
			break;
		case eButtonId.CATEGORY_LEFT:
		case eButtonId.CATEGORY_RIGHT:
			obj = getChildObject( (int)eObjects.CATEGORY_SCROLLVIEW );
			break;
		default:
			return;
		}

		// Left arrows scroll in the negative direction.
		switch( (eButtonId)scrollButtonId_ )
		{
		case eButtonId.GROUP_LEFT:
		case eButtonId.CATEGORY_LEFT:
			speed = -speed;
			break;
		}

		if( !obj ){
			return;
		}

		UIScrollView view = obj.GetComponent<UIScrollView>();
		if( !view ){
			return;
		}
		
		// Views whose content fits need no scrolling.
		if( !view.shouldMoveHorizontally ){
			return;
		}

		// While held, dragging is off and the view moves speed × deltaTime per frame, e.g. 8 ×
		// 0.016 ≈ 0.13. Releasing restores momentum dragging.
		if( isPress_ ){
			view.dragEffect = UIScrollView.DragEffect.None;
			view.Scroll( speed * Time.deltaTime );
		}else{
			view.dragEffect = UIScrollView.DragEffect.MomentumAndSpring;
		}
	}
	/*==========================================================================*/
	/*!
	 *  @brief 家具の調整をキャンセル
	 *  @return なし
	 */
	/*==========================================================================*/
	private void CancelButton()
	{
		// Restores the preview's stored rotation, closes both panels and the cursor, and clears
		// the selection so SELECT does not start a new decision.
		SwitchFurnitureRotation(mapIndex_, true);
		MaterialInfoEnable( objectId_, false );
		ContestParameterInfoEnable( objectId_, false );
		CursorEnable(mapIndex_, false);
		prevMapIndex_=mapIndex_ = -1;
	}
	/*==========================================================================*/
	/*!
	 *  @brief 家具グループのスクロールが末端かどうかをチェック
	 *  @return なし
	 */
	/*==========================================================================*/
	private void GroupButtonReset()
	{
		// Resets the page view to its start and saves that position, then disables the arrows and
		// scrolling until the check below.
		UIScrollView scrollView = getChildObject( (int)eObjects.GROUP_SCROLLVIEW ).GetComponent<UIScrollView>();
		if( scrollView ){
			// 少しでもスクロールできることにしていないと使いどころが無くなってしまう。
			if( scrollView ){
				scrollView.enabled = true;
			}
			scrollView.ResetPosition();
			groupScrollViewPos_ = scrollView.transform.localPosition;
		}
		UIButton left = getChildObject( (int)eObjects.GROUP_LEFT_BUT ).GetComponent<UIButton>();
		UIButton right = getChildObject( (int)eObjects.GROUP_RIGHT_BUT ).GetComponent<UIButton>();
		if( left && right ){
			left.isEnabled = right.isEnabled = false;
			if( scrollView ){
				scrollView.enabled = false;
			}
		}

		// 右端のオブジェクトを検索
		GameObject moveX = null;
		float limit = 0;

		// Finds the tab furthest to the right by local x.
		foreach( GameObject obj in groupObjectUseCache_ ){
			if( limit < obj.transform.localPosition.x ){
				moveX = obj;
				limit = obj.transform.localPosition.x;
			}
		}

		// 右端の家具グループが表示範囲外ならスクロール可能にする
		UIPanel panel = scrollView.panel;
		if( panel && moveX && groupObjectUseCache_.Count > 0)
		{
			// Arrows and scrolling are enabled only when the rightmost tab lies beyond a point
			// half the panel width to the right of the screen root, i.e. when not every tab fits.
			Vector3 focusPoint = getGameObject().transform.TransformPoint( new Vector3( panel.GetViewSize().x/2, 0 ) );
			bool enabled = moveX.transform.position.x > focusPoint.x;
			if( left && right ){
				left.isEnabled = right.isEnabled = enabled;
				if( scrollView ){
					scrollView.enabled = enabled;
				}
			}
		}
	}
	/*==========================================================================*/
	/*!
	 *  @brief スクロールビューの位置を設定
	 *  @return なし
	 */
	/*==========================================================================*/
	private void SetScrollViewPos( int objId, Vector3 pos )
	{
		if( !getChildObject( objId ) ){
			return;
		}
		UIScrollView view = getChildObject( objId ).GetComponent<UIScrollView>();
		if( !view ){
			return;
		}
		UIPanel panel = view.panel;
		if( !panel ){
			return;
		}

		// Moving the scroll view and setting the clip offset to the negated x keeps the clipped
		// area in place, as NGUI scroll views expect.
		view.transform.localPosition = pos;
		pos.x = -pos.x;
		panel.clipOffset = new Vector3(
				pos.x,
				panel.clipOffset.y,
				0
			);
	}
	/*==========================================================================*/
	/*!
	 *  @brief スクロールビューのX位置を設定
	 *  @return なし
	 */
	/*==========================================================================*/
	private void SetScrollViewPosX( int objId, float x )
	{
		if( !getChildObject( objId ) ){
			return;
		}
		UIScrollView view = getChildObject( objId ).GetComponent<UIScrollView>();
		if( !view ){
			return;
		}

		SetScrollViewPos( objId, new Vector3(x, view.transform.localPosition.y, view.transform.localPosition.z) );
	}
	/*==========================================================================*/
	/*!
	 *  @brief スクロールビューの位置を取得
	 *  @return 位置
	 */
	/*==========================================================================*/
	private Vector3 GetScrollViewPos( int objId )
	{
		if( !getChildObject( objId ) ){
			return Vector3.zero;
		}
		UIScrollView view = getChildObject( objId ).GetComponent<UIScrollView>();
		if( !view ){
			return Vector3.zero;
		}

		return view.transform.localPosition;
	}
	
	/*==========================================================================*/
	/*!
	 *  @brief 家具素材情報の位置設定
	 *  @param[in] mapIndex: 切り替え先のマップ
	 *  @return なし
	 */
	/*==========================================================================*/
	private void SetMaterialInfoPos( int mapIndex )
	{
		Transform tf = getChildObject((int)eObjects.FURNITURE_MAT_TOP).transform;
		// Floor items put the material panel at the upper left and wall items at the lower right,
		// using fixed local positions.
		if( furntureSelectList_[mapIndex].furnitureData.settingType == 0 )
		{
			// 位置移動。
			tf.localPosition = new Vector3( -138.9f, 315f );
		}
		else
		{
			// 位置移動。
			tf.localPosition = new Vector3( 136.95f, -51.8f );
		}
	}
	/*==========================================================================*/
	/*!
	 *  @brief コンテストパラメーター情報の位置設定
	 *  @param[in] mapIndex: 切り替え先のマップ
	 *  @return なし
	 */
	/*==========================================================================*/
	private void SetContestParameterInfoPos( int mapIndex )
	{
		// Uses the same two fixed positions as SetMaterialInfoPos.
		Transform tf = getChildObject((int)eObjects.FURNITURE_PARAM_TOP).transform;
		if( furntureSelectList_[mapIndex].furnitureData.settingType == 0 )
		{
			// 位置移動。
			tf.localPosition = new Vector3( -138.9f, 315f );
		}
		else
		{
			// 位置移動。
			tf.localPosition = new Vector3( 136.95f, -51.8f );
		}
	}
	/*==========================================================================*/
	/*!
	 *  @brief 家具素材情報の表示範囲補正
	 *  @param[in] tf: 素材情報の親
	 *  @return なし
	 */
	/*==========================================================================*/
	private bool CheckMaterialInfoPos( Transform tf )
	{
		// 親座標の基準範囲。
		if( tf == null ){
			return false;
		}
		// Moves the panel's parent back inside leftSide_ and rightSide_. E.g. a left edge 0.1 past
		// leftSide_ gives leftMinDist -0.1, which moves the parent 0.1 to the right.
		Transform checkTf = tf.FindChild( "bg_type_1" ).FindChild( "f_item_mat_bg" );
		Vector3 leftTemp = checkTf.TransformPoint( new Vector3( -mat_w_, 0, 0 ) );
		Vector3 rightTemp =checkTf.TransformPoint( new Vector3( mat_w_, 0, 0 ) );
		float leftMinDist = leftTemp.x - leftSide_.x;
		float rightMinDist = rightSide_.x - rightTemp.x;
		Vector3 moveTmp = tf.parent.position;
		moveTmp = ( leftMinDist < 0 ) ? new Vector3( moveTmp.x- leftMinDist, moveTmp.y, moveTmp.z ) : moveTmp;
		moveTmp = ( rightMinDist < 0 ) ? new Vector3( moveTmp.x+ rightMinDist, moveTmp.y, moveTmp.z ) : moveTmp;
		tf.parent.position = moveTmp;

		// The same correction vertically, against MAT_BG_TOP_RANGE_MAX and
		// MAT_BG_BOTTOM_RANGE_MAX.
		Vector3 topTmp = checkTf.TransformPoint( new Vector3( 0, mat_h_, 0 ) );
		Vector3 bottomTmp = checkTf.TransformPoint( new Vector3( 0, -mat_h_, 0 ) );
		float topMinDist = MAT_BG_TOP_RANGE_MAX - topTmp.y;
		float bottomMinDist = bottomTmp.y - MAT_BG_BOTTOM_RANGE_MAX;
		moveTmp = tf.parent.position;
		moveTmp = ( topMinDist < 0 ) ? new Vector3( moveTmp.x, moveTmp.y + topMinDist, moveTmp.z ) : moveTmp;
		moveTmp = ( bottomMinDist < 0 ) ? new Vector3( moveTmp.x, moveTmp.y - bottomMinDist, moveTmp.z ) : moveTmp;
		tf.parent.position = moveTmp;
		return true;
	}

	/*==========================================================================*/
	/*!
	 *  @brief 指定の家具にカーソルを有効状態にする。
	 *  @param[in] mapIndex: 場所
	 *  @param[in] enable: 切り替え
	 *  @return なし
	 */
	/*==========================================================================*/
	private void CursorEnable( int mapIndex, bool enable )
	{
		//受付可能なモードか？
		GameObject cursorObj = getChildObject((int)eObjects.CURSOR);
		if( cursorObj == null )
		{
			return;
		}
		// The cursor is hidden first, so every early return below leaves it hidden.
		cursorObj.SetActive(false);
		if( furntureSelectList_.ContainsKey(mapIndex) == false ){
			return;
		}
		// Locked pieces get no cursor in SETTING and in the craft modes. SELL and the puzzle modes
		// allow one, and any other mode gets none.
		if( modeType_ == (int)eType.SETTING )
		{
			// ロック中は制限。
			if( furntureSelectList_[mapIndex].furnitureData.isLock == true ){
				return;
			}
		}
		else if( modeType_ == (int)eType.CREATE || modeType_ == (int)eType.CREATE_EVENT )
		{
			// ロック中は制限。
			if( furntureSelectList_[mapIndex].furnitureData.isLock == true ){
				return;
			}
		}
		else if( modeType_ == (int)eType.SELL )
		{
			//切替可能
		}
		else if( IsPuzzle() )
		{
			//切替可能
		}
		else{
			return;
		}

		cursorObj.SetActive(enable);
		// SELL has no rotate button and the puzzle modes have no decide button. Rotation is
		// enabled per category through IsRotEnable.
		getChildObject( (int)eObjects.CURSOR_ROT_BUT ).SetActive( !(modeType_ == (int)eType.SELL) );//common
		getChildObject( (int)eObjects.CURSOR_DECISION_BUT ).SetActive( !IsPuzzle() );

		// 回転ボタンのデフォルト状態。
		UIButton rotButton = getChildObject( (int)eObjects.CURSOR_ROT_BUT ).GetComponent<UIButton>();
		if( rotButton ){
			rotButton.isEnabled = IsRotEnable(furntureSelectList_[mapIndex].furnitureData.categoryId);
		}

		// The position comes from the slot passed in; the scale from mapIndex_.
		CursorPos( mapIndex );
		UpdateCursorScale();
	}

	/*==========================================================================*/
	/*!
	 *  @brief 家具ガイドの位置
	 *  @param[in] mapIndex: 切り替え先のマップ
	 *  @return なし
	 */
	/*==========================================================================*/
	private void CursorPos( int mapIndex )
	{
		if( furntureSelectList_.ContainsKey(mapIndex) == false ){
			return;
		}
		Transform cursorObj = getChildObject( (int)eObjects.CURSOR ).transform;
		if( cursorObj == null ){
			return;
		}
		// Places the cursor on the preview centre in UI space.
		cursorObj.position = CalcPos( ePosType.CENTER, mapIndex, (DecorationObjectData.DecoBase.BaseType)furntureSelectList_[mapIndex].furnitureData.settingType );
	}

	/*==========================================================================*/
	/*!
	 *  @brief カーソルのスケールの運用
	 *  @return なし
	 */
	/*==========================================================================*/
	private void UpdateCursorScale()
	{
		if( furntureSelectList_.ContainsKey(mapIndex_) == false ){
			return;
		}
		if( null == furntureSelectList_[mapIndex_].objData ){
			return;
		}

		// The larger side of the preview widget is measured against the cursor background.
		float lengthX = furntureSelectList_[mapIndex_].objData.transform.GetComponent<UIWidget>().localSize.x;
		float lengthY = furntureSelectList_[mapIndex_].objData.transform.GetComponent<UIWidget>().localSize.y;
		if( lengthY > lengthX )
		{
			lengthX = lengthY;
		}

		// ボタンアクションのサイズ
		float initSize = getChildObject( (int)eObjects.CURSOR_BG ).GetComponent<UIWidget>().localSize.x;
		// ボタンアクションの倍率を算出
		float scale = ( lengthX / initSize );

		//壁床と他で補正倍率を変える
		float hosei = IsCategoryFloorOrWallButtonId(furntureSelectList_[mapIndex_].furnitureData.categoryId) ? CIRCLE_HOSEI_WF : CIRCLE_HOSEI ;
		// Dividing by the orthographic size keeps the cursor matched to the preview at every zoom.
		// E.g. 300 / 150 = 2, and 2 / 1.5 × 0.7 ≈ 0.93; results below 0.8 are raised to 0.8.
		scale = ( scale / cameraObj_.orthographicSize )*hosei;

		// 最低表示サイズの確保。
		if( scale < SCALE_UP_MAX ){
			scale = SCALE_UP_MAX;
		}

		// ボタンのスケールを変更。
		getChildObject( (int)eObjects.CURSOR_BG ).transform.localScale = Vector3.one * scale;
		// The rotate button sits above the centre, decide to the right and cancel to the left, 75
		// units times the scale away.
		getChildObject( (int)eObjects.CURSOR_ROT_BUT ).transform.localPosition = new Vector3(0, CIRCLE_ICON_SIZE) * scale;
		getChildObject( (int)eObjects.CURSOR_DECISION_BUT ).transform.localPosition = new Vector3(CIRCLE_ICON_SIZE, 0) * scale;
		getChildObject( (int)eObjects.CURSOR_CANCEL_BUT ).transform.localPosition = new Vector3(-CIRCLE_ICON_SIZE, 0) * scale;
	}
	/*==========================================================================*/
	/*!
	 *  @brief セットアップ
	 *  @return	なし
	 */
	/*==========================================================================*/	
	public void Setup( int modeType, DecorationObjectData.DecoBase decoBase, int eventId, DecorationObjectData.DecoBase homeDecoBase = null)
	{
		// Must run before update reaches the furniture phases, which read decoBase_ and modeType_.
		// Puzzle modes switch off the UI camera and show the bottom menu.
		decoBase_ = decoBase;

		homeDecoBase_ = homeDecoBase;
		modeType_ = modeType;
		eventId_ = eventId;

		if( IsPuzzle() ){
			camera_ = getChildObject( (int)eObjects.CAMERA_UI ).GetComponent<Camera>();
			camera_.enabled = false;
			getChildObject( (int)eObjects.BOTTOM_MENU ).SetActive( true );
		}
	}

	/*==========================================================================*/
	/*!
	 *  @brief	初期化
	 *  @return	なし
	 */
	/*==========================================================================*/
	public override void initialize()
	{
		// Resolves objectArray by name, so each eObjects value must stay equal to its entry's
		// position in that array.
		setChildObjectList( objectArray );

		// 演出始めるまで表示しない。
		getChildObject( (int)eObjects.BOOK_BG ).transform.localPosition = Vector3.down * 5000;
		// The book starts far below the screen and inactive until BookEnter shows it.
		getChildObject( (int)eObjects.BOOK_BG ).SetActive( false );
		// 大本の家具設置座標からの変更で強制的に表示状態にしないようにした。
		getChildObject( (int)eObjects.FURNITURE_ORG ).SetActive( false );
		// セクション GUIルート の表示状態を有効にする
		getGameObject().SetActive( true );

		// 背景カメラを取得
		GameObject obj = GameObject.Find( "DecorationRoot/Camera/camera_bg" );
		// The background camera is optional; zoom code only copies the size to it when it exists.
		if( obj ){
			cameraBg_ = obj.GetComponent<Camera>();
		}
		

		//表示したいタイミングでやりなおす
		if( IsPuzzle() == false )
		{
			getChildObject( (int)eObjects.BOTTOM_MENU ).SetActive( false );
		}

		// カメラの参照
		camera_ = getChildObject( (int)eObjects.CAMERA_UI ).GetComponent<Camera>();
		// Both cameras come from child objects, and most positioning code uses them without a null
		// check.
		cameraObj_ = getChildObject( (int)eObjects.CAMERA_OBJ ).GetComponent<Camera>();

		// 家具の情報の生成。
		CreateFurntureInfoObject();
		// グループオブジェクトのキャッシュ化。
		for(int i=0; i<getChildObject( (int)eObjects.PAGE_OBJ_TEMP ).transform.childCount; i++ )
		{
			groupObjectCache_.Add( getChildObject( (int)eObjects.PAGE_OBJ_TEMP ).transform.GetChild(i).gameObject );
		}

		// 初期化。
		int num = 0;
		// Fills floorIndex_ row by row and leftWallIndex_ with each row mirrored, e.g. i=1, j=0
		// gives 12 for the floor and 23 for the left wall.
		for( int i = 0; i < MAP_X; i++ ){
			for( int j = 0; j < MAP_Y; j++ ){
				floorIndex_[i, j] = num;
				leftWallIndex_[i, j] = MAP_Y * ( i + 1 ) - 1 - j;
				num++;
			}
		}

		// Tiles stay hidden until the first page has been built.
		SwitchTileActive( false );

		// ズームをデフォルトに。
		DefaultCameraZoomSize();

		// 床、壁との相対位置を算出。壁は初回のみ。
		SetRangeData();

		// カテゴリ名のデフォルト
		UILabel titleLabel = getChildObject( (int)eObjects.CATEGORY_TEXT ).GetComponent<UILabel>();
		if( titleLabel ){
			titleLabel.text = GetCategoryIdByText(categorySelectId_).Replace("\r\n", string.Empty);
		}

		DebugEnable( false );

		// ソートボタンのデフォルト
		SortButtonTextClear();
		// Shows only the current sort row and label, and leaves the sort dialog closed.
		DialogSortButtonSelectClear();
		SwitchSortButtonText( sortSelectId_, true );
		SwitchDialogSort( sortSelectId_, true );
		SwitchDialogSort( false );

		// 上下の桁ごとの値。
		UICenterOnChild centerOnChild = getChildObject( (int)eObjects.SELL_DIALOG_DRAM_01 ).transform.GetChild(0).GetComponent<UICenterOnChild>();
		// Centring a drum on a label calls onDram01 or onDram10, which rewrite one digit of the
		// sell count.
		if( centerOnChild )
		{
			centerOnChild.onCenter = onDram01;
		}
		centerOnChild = getChildObject( (int)eObjects.SELL_DIALOG_DRAM_10 ).transform.GetChild(0).GetComponent<UICenterOnChild>();
		if( centerOnChild )
		{
			centerOnChild.onCenter = onDram10;
		}

		// 一の位の管理。
		dramCache01.view = getChildObject( (int)eObjects.SELL_DIALOG_DRAM_01 ).GetComponent<UIScrollView>();
		// 十の位の管理。
		dramCache10.view = getChildObject( (int)eObjects.SELL_DIALOG_DRAM_10 ).GetComponent<UIScrollView>();

		// スクロールの管理。
		dramCache01.wrap = getChildObject( (int)eObjects.SELL_DIALOG_DRAM_01 ).transform.GetChild(0).GetComponent<UIWrapContent>();
		// 十の位の管理
		dramCache10.wrap = getChildObject( (int)eObjects.SELL_DIALOG_DRAM_10 ).transform.GetChild(0).GetComponent<UIWrapContent>();


		// 家具カテゴリ-
		GameObject temp = null;
		// Each category tab gets its button id from categoryIdTable and is named after its
		// category number, the name SelectObjectEnable looks for.
		int cnt = getChildObject( (int)eObjects.CATEGORY_SCROLLVIEW ).transform.childCount;
		for( int i = 0; i < cnt; i++ )
		{
			if( i >= categoryIdTable.Length )
			{
				continue;
			}
			temp = getChildObject( (int)eObjects.CATEGORY_SCROLLVIEW ).transform.GetChild(i).gameObject;
			ButtonMessage.Attach( temp, categoryIdTable[i] );
			temp.name = "f_com_category_but_"+( categoryIdTable[i] % Furniture.FurnitureCategory.CATEGORY_ID_MIN ); //カテゴリーX
			// category
			titleLabel = temp.transform.FindChild( "text" ).GetComponent<UILabel>();
			if( titleLabel )
			{
				titleLabel.text = GetCategoryIdByText(categoryIdTable[i]%  Furniture.FurnitureCategory.CATEGORY_ID_MIN);
			}
		}

		// Caches the count label, wires the close and score bonus buttons and shows the starting
		// count.
		furntureCount_ = getChildObject( (int)eObjects.COUNT_TEXT ).GetComponent<UILabel>();
		// 全画面ダイアログ
		ButtonMessage.Attach( getChildObject( (int)eObjects.CLOSE_DIALOG_BUT ), (int)eButtonId.DIALOG_CLOSE );
		UpdateFurnitureNum();
		ButtonMessage.Attach( getChildObject( (int)eObjects.SCOREBONUS_BUT ), (int)eButtonId.SCOREBONUS );

		// 文字列設定
		SetupText();

		// The score bonus and purchase windows are handled by their own objects. Button ids are
		// offset so receiveButtonMessage can forward them.
		scoreBonus_ = new ObjectScoreBonus();
		scoreBonus_.offsetButtonId = (int)eButtonId.SCOREBONUS_OFFSET;
		scoreBonus_.setupObject( define.eManages.DECO_SCOREBONUS, getChildObject((int)eObjects.SCOREBONUS) );

		// ミッション達成の初期化。
		MissionAchieveInitialize();
		
		expandPurchase_ = new Purchase.ExpandPurchaseSelect();
		expandPurchase_.OffsetButtonId = (int)eButtonId.EXPANDPURCHASE_OFFSET;
		expandPurchase_.setupObject( define.eManages.DECO_EXPAND_WINDOW, getChildObject((int)eObjects.EXPANDPURCHASE) );

		// Event modes disable sort rows 1-13 (buttons DIALOG_SORT_02 to 14), the world-based
		// sorts.
		for( int i = 0; i < 17; i++ )
		{
			switch( (int)eButtonId.DIALOG_SORT_01 + i )
			{
			case (int)eButtonId.DIALOG_SORT_02:
			case (int)eButtonId.DIALOG_SORT_03:
			case (int)eButtonId.DIALOG_SORT_04:
			case (int)eButtonId.DIALOG_SORT_05:
			case (int)eButtonId.DIALOG_SORT_06:
			case (int)eButtonId.DIALOG_SORT_07:
			case (int)eButtonId.DIALOG_SORT_08:
			case (int)eButtonId.DIALOG_SORT_09:
			case (int)eButtonId.DIALOG_SORT_10:
			case (int)eButtonId.DIALOG_SORT_11:
			case (int)eButtonId.DIALOG_SORT_12:
			case (int)eButtonId.DIALOG_SORT_13:
			case (int)eButtonId.DIALOG_SORT_14:
				EnableSortButton(i, !IsEvent());
				break;
			}
		}

		// Cached because update enables and disables these every frame.
		categoryScrollView_ =
			getChildObject( (int)eObjects.CATEGORY_SCROLLVIEW ).GetComponent<UIScrollView>();

		groupScrollView_ =
			getChildObject( (int)eObjects.GROUP_SCROLLVIEW ).GetComponent<UIScrollView>();

		ButtonMessage.Attach(getChildObject((int)eObjects.GOTOSTAGE_MATERIAL), (int)Furniture.eButtonIdCom.GO_FURNITURESTAGE );

		// From here each update call drives the phase machine, starting with the catalog request
		// step.
		phase_ = (int)ePhase.NET_INIT;


		isOpenContest_ = EventListMng.IsEnableEventContest();
	}

	/*==========================================================================*/
	/*!
	 *  @brief リリース
	 *  @return	なし
	 */
	/*==========================================================================*/
	public override void release()
	{
		// Closes every panel, the cursor and the previews, and restores momentum dragging on both
		// views.
		ScoreBonusData_ = null;
		ScoreBonusDialog_ = null;

		CategorySelectReset();
		MaterialInfoEnable( prevObjectId_, false );
		MaterialInfoEnable( objectId_, false );
		ContestParameterInfoEnable( prevObjectId_, false );
		ContestParameterInfoEnable( objectId_, false );
		UIScrollView scrollView = getChildObject( (int)eObjects.CATEGORY_SCROLLVIEW ).GetComponent<UIScrollView>();
		if( scrollView ){
			scrollView.dragEffect = UIScrollView.DragEffect.MomentumAndSpring;
		}
		scrollView = getChildObject( (int)eObjects.GROUP_SCROLLVIEW ).GetComponent<UIScrollView>();
		if( scrollView ){
			scrollView.dragEffect = UIScrollView.DragEffect.MomentumAndSpring;
		}
		
		CursorEnable( mapIndex_, false );
		getChildObject( (int)eObjects.BOOK_ANIME ).SetActive( false );
		ReleaseGroupObject();
		ReleaseDecoObject();

		// 家具の情報。
		for( int i=0; i < furntureInfoCache_.Count; i++ )
		{
			// Pooled info panels go back under their template parent.
			furntureInfoCache_[i].transform.parent = getChildObject( (int)eObjects.FURNITURE_INFO_TEMP ).transform;
			furntureInfoCache_[i].transform.localPosition = Vector3.zero;
		}

		groupCount_ = 0;
		isPress_ = false;
		scrollButtonId_ = -1;
		// ズームの回復
		DefaultCameraZoomSize();

		// デバグONは基本無しで。
		DebugEnable( false );

		// Resets state and the camera, clears the new-furniture set, removes the helper windows
		// and releases the material atlases before unloading.
		if( atlasObj_ )
		{
			Destroy( atlasObj_ );
		}
		UserInfo.UnsetNewFurniture.Clear();

		// スコアボーナスオブジェクトのリリース
		if (scoreBonus_ != null)
		{
			scoreBonus_.RemoveManage();
			scoreBonus_ = null;
		}

		// ミッション達成オブジェクトのリリース
		if (missionAchieve_ != null)
		{
			missionAchieve_.RemoveManage();
			missionAchieve_ = null;
		}

		if (expandPurchase_ != null)
		{
			expandPurchase_.RemoveManage();
			expandPurchase_ = null;
		}

		ReleaseMatAtlas();

		// A collect, a wait for finalizers and a second collect, followed by UnloadUnusedAssets,
		// so memory held only by this screen can be released.
		System.GC.Collect();
		System.GC.WaitForPendingFinalizers();
		System.GC.Collect();
		Resources.UnloadUnusedAssets();

		base.release();
	}

	/*==========================================================================*/
	/*!
	 *  @brief 素材情報にあるアトラスの開放
	 *  @return	なし
	 */
	/*==========================================================================*/
	private void ReleaseMatAtlas()
	{
		// Clears the atlas on every "sprite" child of the material panel, hidden ones included, so
		// UnloadUnusedAssets can free those atlases.
		Transform[] childTfs = getChildObject( (int)eObjects.FURNITURE_MAT_TOP ).GetComponentsInChildren<Transform>(true);
		for( int i = 0 ; i < childTfs.Length; i ++ ){
			if( childTfs[i].gameObject.name.Equals( "sprite" ) )
			{
				UISprite sprite = childTfs[i].gameObject.GetComponent<UISprite>();
				if( sprite ){
					sprite.atlas = null;
				}
			}
		}
	}

	/*==========================================================================*/
	/*!
	 *  @brief 作成した家具を既存のリストから取り外す
	 *  @return 無し
	 */
	/*==========================================================================*/
	private void ReleaseDecoObject()
	{
		GameObject obj = null;
		// Keys do not record their surface, so each key is checked against both the floor and the
		// left-wall list and any occupant is removed and destroyed. The dictionary itself is
		// cleared later by CreateFurnitureObject.
		foreach( KeyValuePair<int, MapIndexInfo> pair in furntureSelectList_ )
		{
			// 床
			if( pair.Key < decoBase_.floorList.Length &&
				decoBase_.floorList[pair.Key].baseOnObj != null ){
				obj = decoBase_.floorList[pair.Key].baseOnObj.gObj;
				decoBase_.removeObject( DecorationObjectData.DecoBase.BaseType.Floor, pair.Key, false );
				Destroy( obj );
			}
			// 左壁
			if( pair.Key < decoBase_.leftWallList.Length &&
				decoBase_.leftWallList[pair.Key].baseOnObj != null ){
				obj = decoBase_.leftWallList[pair.Key].baseOnObj.gObj;
				decoBase_.removeObject( DecorationObjectData.DecoBase.BaseType.LeftWall, pair.Key, false );
				Destroy( obj );
			}
		}
	}

	/*==========================================================================*/
	/*!
	 *  @brief 使用中のグループオブジェクトをキャッシュに戻す
	 *  @return	なし
	 */
	/*==========================================================================*/
	private void ReleaseGroupObject()
	{
		Transform temp = null;
		// Returns every tab in use to the template parent and empties the in-use list; the tabs
		// stay in groupObjectCache_ for reuse.
		for( int i=0; i < groupObjectUseCache_.Count; i++ )
		{
			temp = groupObjectUseCache_[i].transform;
			temp.parent = getChildObject( (int)eObjects.PAGE_OBJ_TEMP ).transform;
			temp.localPosition = Vector3.zero;
		}
		groupObjectUseCache_.Clear();
	}

	/*==========================================================================*/
	/*!
	 *  @brief Dialog背景との重複を確認。
	 *  @param[in] rh: 確認対象。
	 *  @return TRUE:重複。
	 */
	/*==========================================================================*/
	private bool isHitBackBox( RaycastHit rh ){
		// True when the ray hit a dialog or window background, which should block touches on the
		// room behind it.
		if(	rh.collider.name.Equals(DIALOG_BOX) ||
			rh.collider.name.Equals(DIALOG_SORT_BOX) ||
			rh.collider.name.Equals(SCOREBONUS_BOX) ||
			rh.collider.name.Equals(STAMINA_BACK_BOX) ||
			rh.collider.name.Equals(DIALOG_BOX_CLOSE)
		)
		{
			return true;
		}
		return false;
	}

	/*==========================================================================*/
	/*!
	 *  @brief 家具のタッチ処理
	 *  @return TRUE:UIで処理終了、FALSE:それ以外。
	 */
	/*==========================================================================*/
	private bool furnitureTouch()
	{
		// Ignores touches while a button is pending or the score bonus dialog exists. The return
		// value is true only when a UI element took the touch.
		if( buttonId_ != -1 ){
			return false;
		}
		if( null != ScoreBonusDialog_)
		{
			// スコアダイアログの間は操作を受け付けない
			return false;
		}

		Vector2 pos = InputManager.Position();
		// Released touch: decide what the tap meant.
		if( isTouching )
		{
			if( InputManager.Phase() == InputManager.ePhase.Ended
					|| InputManager.Phase() == InputManager.ePhase.NoTouch
				)
			{
				isTouching = false;
				int no = -1;
				DecorationObjectData.DecoBase.BaseType touchBaseType = DecorationObjectData.DecoBase.BaseType.MAX;
				// First pass with the UI camera: dialog backgrounds and yes/no buttons end the
				// tap, and cursor buttons only play a sound because the button message does the
				// action.
				RaycastHit[] rephs = InputManager.touchPosRayHits( camera_ );
				bool isBackGround = false;
				for( int i=0; i<rephs.Length; i++ )
				{
					// ダイアログの背景への反射を認めると領域が無駄にひろがる。
					if( isHitBackBox(rephs[i]) || // Dialog背景との重複を確認。
						rephs[i].collider.name.Equals( DIALOG_YES_BUT ) ||
						rephs[i].collider.name.Equals( DIALOG_NO_BUT ) 
					)
					{
						isBackGround = true;
						break;
					}
					else if(	rephs[i].collider.name.Equals( CURSOR_DEC_BUT ) ||
								rephs[i].collider.name.Equals( CURSOR_ROT_BUT ) ||
								rephs[i].collider.name.Equals( CURSOR_CANCEL_BUT ) ||
								rephs[i].collider.name.Equals( CURSOR_BOX_COL )
					)
					{
						isBackGround = true;
						//キャンセル系はキャンセルSE
						if(rephs[i].collider.name.Equals(CURSOR_CANCEL_BUT))
						{
							PlaySECancel();
						}
						else
						{
							PlaySEInput();
						}
						break;
					}
				}
				if( isBackGround ){
					// 手前のUIを押している時は処理しない。
					return true;
				}
				
				// Second pass with the room camera looks for a preview's furniture_col collider.
				rephs = InputManager.touchPosRayHits( cameraObj_ );
				for( int i=0; i<rephs.Length; i++ )
				{
					if( rephs[i].collider.name.Equals( "furniture_col" ) )
					{
						FurnitureObjectData func = rephs[i].collider.transform.parent.GetComponent<FurnitureObjectData>();
						if( func == null ){
							break;
						}
						int floorLayer = ((int)func.Type==0)? (int)eObjects.FLOOR_BASE : (int)eObjects.LEFT_WALL_BASE;
						// The slot is read from the preview's name after the surface prefix and
						// "_", e.g. a "_042" suffix gives 42. The slot's current occupant name is
						// then parsed the same way.
						if( int.TryParse( rephs[i].collider.transform.parent.name.Remove(
								0, getChildObject( floorLayer ).name.Length + 1
							), out no ) == true )
						{
							DecorationObjectData.DecoParts[] list = ((int)func.Type==0)? decoBase_.floorList: decoBase_.leftWallList;
							if( list[no].baseOnObj != null ){
								GameObject obj = list[no].baseOnObj.gObj;
								// During a tutorial only pieces marked IsDecideOK can be selected.
								if(TutorialManager.IsExecAny()  && !func.IsDecideOK())
								{
									break;
								}

								if( int.TryParse( obj.name.Remove( 0, getChildObject( floorLayer ).name.Length ).Remove(0,1), out no ) == true )
								{
									// Shifts the selection; the select subphase sees the change
									// and runs DECISION.
									prevMapIndex_ = mapIndex_;
									mapIndex_ = no;
									prevObjectId_ = (prevMapIndex_ > -1) ?
										furntureSelectList_[prevMapIndex_].furnitureInfoIndex : prevObjectId_;
									objectId_ = (mapIndex_ > -1) ?
										furntureSelectList_[mapIndex_].furnitureInfoIndex : objectId_;
									touchBaseType = func.Type;
									PlaySETap();

									//家具見ている所を認識する
									func.DecideLookingButton();
								}
							}
						}
					}
				}
				if(TutorialManager.IsExecAny())
				{
					return false;
				}
				// 家具以外を押してる？
				if( touchBaseType == DecorationObjectData.DecoBase.BaseType.MAX )
				{
					// A tap off the furniture on the pan/zoom area (not on a tab cover) starts a
					// drag anchor and cancels the selection.
					rephs = InputManager.touchPosRayHits( camera_ );
					bool slideEnable = true;
					for( int i=0; i<rephs.Length; i++ ){
						if( rephs[i].collider.name.Equals( COVER_TAB_COL ) ||
								rephs[i].collider.name.Equals( COVER_TAB_COL02 )
							){
							slideEnable = false;
							break;
						}
					}
					if( slideEnable )
					{
						for( int i=0; i<rephs.Length; i++ )
						{
							if( rephs[i].collider.name.Equals( MOVE_SCALE_TAP_COL ) )
							{
								tapBeginPos_ = pos;
								if( cameraObj_ )
								{
									moveObjPos_ = cameraObj_.transform.localPosition;
								}

								CancelButton();
								break;
							}
						}
					}
				}
			}

			//家具の方にチュートリアル反応ゾーンがあれば移動禁止
			if(TutorialManager.IsExecAny())
			{
				return false;
			}

			// Moving more than 10 px or adding a finger turns the touch into a drag unless it is
			// over a dialog background. The selection is closed and isTouching cleared so the
			// release does not select.
			if( pos != Vector2.zero && Vector2.Distance(tapBeginPos_, pos) > 10f
					|| InputManager.isMultiTouch()
				)
			{
				RaycastHit[] rephs = InputManager.touchPosRayHits( camera_ );
				for( int i=0; i<rephs.Length; i++ ){
					if( isHitBackBox(rephs[i]) // Dialog背景との重複を確認。
					){
						// 裏側にあるUIなのでここでは家具を移動させるべきではない。
						return true;
					}
				}
				tapBeginPos_ = pos;
				if( cameraObj_ ){
					moveObjPos_ = cameraObj_.transform.localPosition;
				}
				SwitchFurnitureRotation( mapIndex_, true );
				MaterialInfoEnable( objectId_, false );
				ContestParameterInfoEnable( objectId_, false );
				CursorEnable( mapIndex_, false );
				isMove_ = true;
				isTouching = false;
			}
		}
		else
		{
			// A new touch counts only when it starts on the pan/zoom area. The selection is
			// cleared then only if neither the sell dialog nor the cursor is visible.
			if( InputManager.Phase() == InputManager.ePhase.Began )
			{
				RaycastHit[] rephs = InputManager.touchPosRayHits( camera_ );
				for( int i=0; i<rephs.Length; i++ )
				{
					if( rephs[i].collider.name.Equals( MOVE_SCALE_TAP_COL ) )
					{
						tapBeginPos_ = pos;
						isTouching = true;
						
						if( getChildObject((int)eObjects.SELL_DIALOG).activeInHierarchy == false &&
							getChildObject((int)eObjects.CURSOR).activeInHierarchy == false ){
							prevMapIndex_ = mapIndex_ = -1;
						}

						break;
					}
				}
			}
			// Any release ends the drag and pinch flags.
			if( InputManager.Phase() == InputManager.ePhase.Ended )
			{
				isMove_ = false;
				isScale_ = false;
			}
		}
		return false;
	}
	/*==========================================================================*/
	/*!
	 *  @brief カメラの移動可能範囲への補正
	 *  @return	false:カメラが無い、true:補正済み
	 */
	/*==========================================================================*/
	private bool CheckMovePos()
	{
		bool result = false;

		if( !cameraObj_ ){
			return result;
		}

		result = true;

		// Pushes the room camera back inside the book background horizontally, then vertically, by
		// the distance it went past each edge.
		float leftSide = getChildObject( (int)eObjects.BOOK_BG ).transform.TransformPoint(new Vector3(-book_w_,0,0)).x;
		float rightSide = getChildObject( (int)eObjects.BOOK_BG ).transform.TransformPoint(new Vector3(book_w_,0,0)).x;

		Vector3 temp = cameraObj_.transform.position;

		float leftBackup = temp.x - leftSide;
		float rightBackup = rightSide - temp.x;

		temp = ( leftBackup < 0 ) ? new Vector3(temp.x - leftBackup, temp.y, temp.z ) : temp;
		temp = ( rightBackup < 0 ) ? new Vector3(temp.x + rightBackup, temp.y, temp.z ) : temp;
		cameraObj_.transform.position = temp;

		float sideSide = getChildObject( (int)eObjects.BOOK_BG ).transform.TransformPoint(new Vector3(0,-book_h_,0)).y;
		float sideSide2 = getChildObject( (int)eObjects.BOOK_BG ).transform.TransformPoint(new Vector3(0,book_h_,0)).y;
		temp = cameraObj_.transform.position;
		float sideBackup = temp.y - sideSide;
		float sideBackup2 = sideSide2 - temp.y;
		temp = ( sideBackup < 0 ) ? new Vector3(temp.x, temp.y - sideBackup, temp.z ) : temp;
		temp = ( sideBackup2 < 0 ) ? new Vector3(temp.x, temp.y + sideBackup2, temp.z ) : temp;
		cameraObj_.transform.position = temp;

		return result;
	}
	
	/*==========================================================================*/
	/*!
	 *  @brief タッチした移動量に合わせてカメラを移動、拡縮させる
	 *  @return	なし
	 */
	/*==========================================================================*/	
	private void touch()
	{
		// Only acts in the main phases, with no tutorial running, in the mode's SELECT subphase
		// and while a drag is active.
		if( phase_ < (int)ePhase.SETTING )
		{
			return;
		}
		// イベント内で発生するチュートリアルを実施中ならここで止める
		if( TutorialManager.IsExecAny() == true)
		{
			return;
		}

		if(
				(
					!(
						(modeType_ == (int)eType.SETTING && subPhase_ == (int)eSettingPhase.SELECT) ||
						(modeType_ == (int)eType.CREATE && subPhase_ == (int)eCreatePhase.SELECT) ||
						(modeType_ == (int)eType.CREATE_EVENT && subPhase_ == (int)eCreatePhase.SELECT) ||
						(modeType_ == (int)eType.SELL && subPhase_ == (int)eSellPhase.SELECT) ||
						(modeType_ == (int)eType.PUZZLE && subPhase_ == (int)eConPhase.SELECT) ||
						(modeType_ == (int)eType.PUZZLE_EVENT && subPhase_ == (int)eConPhase.SELECT)
					)
				)
			)
		{
			return;
		}

		if( isMove_ == false )
		{
			return;
		}
		if( isScale_ == false && Input.touchCount == 1 )
		{
			// One finger pans. The x delta is divided by Screen.height/16*9 (integer division
			// first, so 1920 gives 1080) and the y delta by the height. The camera moves from its
			// anchor by (640·dx, 1136·dy) times the orthographic size.
			Vector3 delta = ( Vector3 )( tapBeginPos_ - InputManager.Position() );
			float lenY = Screen.height / 16 * 9;			// フリック開始地点の高さに対する割合
			delta = new Vector3(delta.x/lenY, delta.y/Screen.height);
			if( cameraObj_ )
			{
				float size = cameraObj_.orthographicSize;
				cameraObj_.transform.localPosition = moveObjPos_ + new Vector3(640*delta.x, 1136*delta.y) * size;
				CheckMovePos();
			}
		}
		else if( Input.touchCount == 2 )
		{
			isScale_ = true;

			Touch t1 = Input.GetTouch( 0 );
			Touch t2 = Input.GetTouch( 1 );

			if( camera_ )
			{
				Vector3 t1PosW = camera_.ScreenToWorldPoint( t1.position );
				Vector3 t2PosW = camera_.ScreenToWorldPoint( t2.position );
				Vector3 t1OldPos = camera_.ScreenToWorldPoint( t1.position - t1.deltaPosition );
				Vector3 t2OldPos = camera_.ScreenToWorldPoint( t2.position - t2.deltaPosition );

				float dist = Vector3.Distance( t1PosW, t2PosW );
				float oldDist = Vector3.Distance( t1OldPos, t2OldPos );
				float scaleUp = ( dist - oldDist ) * ZOOM_SCALE_OFFSET;
				if( cameraObj_ )
				{
					float size = cameraObj_.orthographicSize - scaleUp;
					Vector3 limitMax = GetCameraLimitScale();
					// The size is kept between 0.8 and the smaller background ratio; with the
					// defaults 1980/640 ≈ 3.09 and 3500/1136 ≈ 3.08, so about 3.08.
					size = Mathf.Clamp( size, SCALE_UP_MAX, Mathf.Min(limitMax.x,limitMax.y) );
					cameraObj_.orthographicSize = size;
					if( cameraBg_ )
					{
						cameraBg_.orthographicSize = size;
					}
					UpdateCursorScale();
				}
			}

		}
	}
	
	/*==========================================================================*/
	/*!
	 *  @brief 端点の算出。
	 *  @return なし。
	 */
	/*==========================================================================*/
	private void SetRangeData()
	{
		// Reads the screen edge markers, then the material panel and book half sizes, and the
		// background widget size when it exists. A missing piece ends the setup early.
		GameObject borderObj = GameObject.Find("SystemRoot/Camera/fade_screen/left_side");
		GameObject borderObj2 = GameObject.Find("SystemRoot/Camera/fade_screen/right_side");
		leftSide_ = borderObj.transform.position;
		rightSide_ = borderObj2.transform.position;

		Transform obj = getChildObject( (int)eObjects.FURNITURE_MAT_TOP ).transform;
		if( obj == null )
		{
			return ;
		}
		Transform checkTf = obj.FindChild( "bg_type_1" ).FindChild( "f_item_mat_bg" );
		if( checkTf == null )
		{
			return ;
		}
		UISprite spr = checkTf.GetComponent<UISprite>();
		if( spr == null)
		{
			return ;
		}
		// (x+w/2), (x-w/2), (y-h/2), (y+h/2)
		mat_w_ = spr.width/2;
		mat_h_ = spr.height/2;

		obj = getChildObject( (int)eObjects.BOOK_BG ).transform;
		spr = obj.GetComponent<UISprite>();
		if( spr == null)
		{
			return ;
		}
		book_w_ = spr.width/2;
		book_h_ = spr.height/2;

		GameObject bgManager = GameObject.Find("DecorationRoot/Camera/bg_panel/decoration_bg");
		if( bgManager )
		{
			bg_width_ = bgManager.GetComponent<UIWidget>().localSize.x;
			bg_height_ = bgManager.GetComponent<UIWidget>().localSize.y;
		}
	}
	
	// 背景サイズから求めたズームの上限。
	private Vector3 GetCameraLimitScale()
	{
		// Per-axis ratio of the background size to 640 and 1136, used as the largest orthographic
		// size.
		return new Vector3(
				bg_width_ / 640f,
				bg_height_ / 1136f
			);
	}
	/*==========================================================================*/
	/*!
	 *  @brief ズームをデフォルトに戻す
	 *  @return	なし
	 */
	/*==========================================================================*/	
	private void DefaultCameraZoomSize()
	{
		// Both cameras return to size 1.5 and the origin.
		if( cameraObj_ ){
			cameraObj_.orthographicSize = CAMERA_SIZE;
			cameraObj_.transform.localPosition = Vector3.zero;
		}
		if( cameraBg_ ){
			cameraBg_.orthographicSize = CAMERA_SIZE;
			cameraBg_.transform.localPosition = Vector3.zero;
		}
	}
	/*==========================================================================*/
	/*!
	 *  @brief カメラのズーム制限オーバー時の補正　セット
	 *  @return	なし
	 */
	/*==========================================================================*/	
	private void SetZoomOffset()
	{
		// Records how far the size is below 0.8 or above 3 and raises scaleOffset. E.g. 0.6 stores
		// 0.2 in scaleMaxDist_. No new overshoot is recorded while one is still being eased.
		float offset = cameraObj_.orthographicSize;
		if(offset < SCALE_UP_MAX && scaleOffset == false)
		{
			scaleMaxDist_ = scaleMinDist_ = 0;
			scaleMaxDist_ = SCALE_UP_MAX - offset;
			scaleOffset = true;
		}
		if(offset > SCALE_DOWN_MAX && scaleOffset == false)
		{
			scaleMaxDist_ = scaleMinDist_ = 0;
			scaleMinDist_ = offset - SCALE_DOWN_MAX;
			scaleOffset = true;
		}
	}
	/*==========================================================================*/
	/*!
	 *  @brief カメラのズーム制限オーバー時の補正　更新
	 *  @return	なし
	 */
	/*==========================================================================*/
	private void ZoomUpdate()
	{
		if(scaleOffset == false)
		{
			return;
		}
		// Each frame moves one tenth of the recorded overshoot back, e.g. 0.02 per frame from 0.6.
		// When the size crosses the limit it snaps to it and the easing stops, after about ten
		// frames.
		float dist = 0;
		dist = (scaleMinDist_ > 0) ? scaleMinDist_ / SPEED : dist;
		dist = (scaleMaxDist_ > 0) ? -scaleMaxDist_ / SPEED : dist;

		float offset = 0;
		if( cameraObj_ )
		{
			offset = cameraObj_.orthographicSize;
		}
		offset -= dist;
		if(scaleMinDist_ > 0 && offset < SCALE_DOWN_MAX)
		{
			offset = SCALE_DOWN_MAX;
			scaleOffset = false;
		}
		else if(scaleMaxDist_ > 0 && offset > SCALE_UP_MAX)
		{
			offset = SCALE_UP_MAX;
			scaleOffset = false;
		}
		if( cameraObj_ )
		{
			cameraObj_.orthographicSize = offset;
		}
		if( cameraBg_ )
		{
			cameraBg_.orthographicSize = offset;
		}
	}

	// setup group: ページ（sidebar）分の準備
	private void SetupGroup()
	{
		switch( (eType)modeType_ )
		{
		case eType.SETTING:
			// SETTING limits the saved page to the category's last page, the craft mode restores
			// its saved page directly, and SELL restores its page only when the category is the
			// same as at the last sale.
			groupSelectId_ = UserInfo.Catalog.settingData.page;
			groupSelectId_ = GetAfterSellGroupID(categorySelectId_, groupSelectId_);
			groupId_ = groupSelectId_;
			break;
		case eType.CREATE:
			// 作成。
			groupSelectId_ = groupId_ = UserInfo.Catalog.createData.page;
			break;
		case eType.SELL:
			groupSelectId_ = groupId_ = UserInfo.Catalog.sellData.page;
			if( categorySelectId_ != UserInfo.Catalog.sellData.category )
			{
				groupSelectId_ = 0;
				groupId_ = 0;
				categoryId_ = categorySelectId_ + Furniture.FurnitureCategory.CATEGORY_ID_MIN;
			}
			break;
		default:
			break;
		}

		// Event modes always highlight the first page.
		if(IsEvent() == true)
		{
			groupSelectId_ = 0;
		}

		// When groupId_ reaches either bound, the first page is used and the mode's saved page and
		// scroll are cleared.
		if( groupId_ >= (int)eButtonId.GROUP + groupCount_ )
		{
			groupId_ = 0;
			groupSelectId_ = 0;
			switch( (eType)modeType_ )
			{
			case eType.SETTING:
				UserInfo.Catalog.settingData.page = 0;
				UserInfo.Catalog.settingData.page_posX = 0;
				break;
			case eType.CREATE:
				// 作成。
				UserInfo.Catalog.createData.page = 0;
				UserInfo.Catalog.createData.page_posX = 0;
				break;
			case eType.SELL:
				UserInfo.Catalog.sellData.page = 0;
				UserInfo.Catalog.sellData.page_posX = 0;
				break;
			}
		}

		if( groupId_ >= (int)eButtonId.GROUP+GROUP_NUM )
		{
			groupId_ = 0;
			groupSelectId_ = 0;
			switch( (eType)modeType_ )
			{
			case eType.SETTING:
				UserInfo.Catalog.settingData.page = 0;
				UserInfo.Catalog.settingData.page_posX = 0;
				break;
			case eType.CREATE:
				// 作成。
				UserInfo.Catalog.createData.page = 0;
				UserInfo.Catalog.createData.page_posX = 0;
				break;
			case eType.SELL:
				UserInfo.Catalog.sellData.page = 0;
				UserInfo.Catalog.sellData.page_posX = 0;
				break;
			}
		}
	}

	private void SetupSort()
	{
		// Restores the saved sort row and order per mode; the event and puzzle modes keep the
		// current ones.
		prevSortSelectId_ = sortSelectId_;
		prevSortOrderId_ = sortOrderId_;
		switch((eType)modeType_)
		{
		case eType.SETTING:
			sortSelectId_ = UserInfo.Catalog.settingData.sort;
			sortOrderId_ = (eSortOrder)UserInfo.Catalog.settingData.order;
			break;
		case eType.CREATE:
			sortSelectId_ = UserInfo.Catalog.createData.sort;
			sortOrderId_ = (eSortOrder)UserInfo.Catalog.createData.order;
			break;
		case eType.SELL:
			sortSelectId_ = UserInfo.Catalog.sellData.sort;
			sortOrderId_ = (eSortOrder)UserInfo.Catalog.sellData.order;
			break;
		}
		SwitchSortButtonText( sortSelectId_, true );
		SwitchSortButtonText( prevSortSelectId_, false );
		SwitchSortOrderButton( sortOrderId_ );
		
		// Updates the dialog highlight; the last call closes the dialog that SwitchDialogSort(id,
		// true) opened.
		SwitchDialogSort( prevSortSelectId_, false );
		SwitchDialogSort( sortSelectId_, true );
		SwitchDialogSort( false );

		// Making prev equal to the current values stops DECISION from starting a re-sort straight
		// after setup.
		prevSortOrderId_ = sortOrderId_;
		prevSortSelectId_ = sortSelectId_;
	}

	private void SetupCategory()
	{
		switch( (eType)modeType_ )
		{
		case eType.SETTING:
			// SETTING and SELL fall back to the first active category when the saved one has no
			// furniture now, and then start at its first page.
			categoryId_ = UserInfo.Catalog.settingData.category + Furniture.FurnitureCategory.CATEGORY_ID_MIN;
			categorySelectId_ = UserInfo.Catalog.settingData.category;
			int oldId = categorySelectId_;
			categorySelectId_ = GetFirstCategoryID(categorySelectId_);

			if(categorySelectId_ != oldId)
			{
				groupSelectId_ = 0;
				categoryId_ = categorySelectId_ + Furniture.FurnitureCategory.CATEGORY_ID_MIN;
			}
			else
			{
				groupSelectId_ = GetAfterSellGroupID(categorySelectId_, groupSelectId_);
			}
			break;
		case eType.CREATE:
			// 作成。
			categoryId_ = UserInfo.Catalog.createData.category + Furniture.FurnitureCategory.CATEGORY_ID_MIN;
			categorySelectId_ = UserInfo.Catalog.createData.category;
			break;
		case eType.CREATE_EVENT:
		case eType.PUZZLE_EVENT:
			// Event modes always open on the first active category.
			categorySelectId_ = GetFirstCategoryID();
			categoryId_ = categorySelectId_ + Furniture.FurnitureCategory.CATEGORY_ID_MIN;
			break;
		case eType.SELL:
			// 売却。
			categoryId_ = UserInfo.Catalog.sellData.category + Furniture.FurnitureCategory.CATEGORY_ID_MIN;
			categorySelectId_ = UserInfo.Catalog.sellData.category;
			int oldSell = categorySelectId_;
			categorySelectId_ = GetFirstCategoryID(categorySelectId_);

			if(categorySelectId_ != oldSell)
			{
				groupSelectId_ = 0;
				groupId_ = 0;
				categoryId_ = categorySelectId_ + Furniture.FurnitureCategory.CATEGORY_ID_MIN;
			}
			else
			{
				groupSelectId_ = GetAfterSellGroupID(categorySelectId_, groupSelectId_);
				groupId_ = groupSelectId_;
			}
			break;
		}
		// A category past CATEGORY_TYPE21 falls back to 0 and the mode's saved category is
		// cleared.
		if( categoryId_ > (int)Furniture.eButtonIdCategory.CATEGORY_TYPE21 )
		{
			categoryId_ = 0;
			categorySelectId_ = 0;

			switch( (eType)modeType_ )
			{
			case eType.SETTING:
				UserInfo.Catalog.settingData.category = 0;
				UserInfo.Catalog.settingData.category_posX = 0;
				break;
			case eType.CREATE:
				// 作成。
				UserInfo.Catalog.createData.category = 0;
				UserInfo.Catalog.createData.category_posX = 0;
				break;
			case eType.SELL:
				// 売却。
				UserInfo.Catalog.sellData.category = 0;
				UserInfo.Catalog.sellData.category_posX = 0;
				break;
			}
		}

		UILabel titleLabel = getChildObject( (int)eObjects.CATEGORY_TEXT ).GetComponent<UILabel>();
		if( titleLabel ){
			titleLabel.text = GetCategoryIdByText(categorySelectId_).Replace("\r\n", string.Empty);
		}
		
		// カテゴリを元に家具グループの作成。
		CreateGroupCategory( categoryId_ );

		// スクロール位置のリセット。
		getChildObject( (int)eObjects.CATEGORY_SCROLLVIEW ).GetComponent<UIScrollView>().ResetPosition();

		// Records the reset scroll position, then restores the saved one when the saved category
		// is past the first.
		categoryScrollViewPos_ = getChildObject( (int)eObjects.CATEGORY_SCROLLVIEW ).GetComponent<UIScrollView>().transform.localPosition;

		switch( (eType)modeType_ )
		{
		case eType.SETTING:
			if( UserInfo.Catalog.settingData.category > 0 )
			{
				SetScrollViewPosX( (int)eObjects.CATEGORY_SCROLLVIEW, (float)UserInfo.Catalog.settingData.category_posX );
			}
			break;
		case eType.CREATE:
			if( UserInfo.Catalog.createData.category > 0 )
			{
				SetScrollViewPosX( (int)eObjects.CATEGORY_SCROLLVIEW, (float)UserInfo.Catalog.createData.category_posX );
			}
			break;
		case eType.SELL:
			if( UserInfo.Catalog.sellData.category > 0 )
			{
				SetScrollViewPosX( (int)eObjects.CATEGORY_SCROLLVIEW, (float)UserInfo.Catalog.sellData.category_posX );
			}
			break;
		}
		SelectObjectEnable( (int)eSelectType.CATEGORY, categorySelectId_, true );

		// On the first visit all three saved states get the same category and scroll position;
		// isSetup then stays true.
		if( UserInfo.Catalog.isSetup == false ){
			UserInfo.Catalog.settingData.category = categorySelectId_;
			UserInfo.Catalog.createData.category = categorySelectId_;
			UserInfo.Catalog.sellData.category = categorySelectId_;
			
			Vector3 trans = GetScrollViewPos( (int)eObjects.CATEGORY_SCROLLVIEW );
			groupScrollViewPos_ = trans;
			categoryScrollViewPos_ = trans;
			UserInfo.Catalog.createData.category_posX = trans.x;
			UserInfo.Catalog.settingData.category_posX = trans.x;
			UserInfo.Catalog.sellData.category_posX = trans.x;
		}
		// 初回設定済み。
		UserInfo.Catalog.isSetup = true;
	}

	private int GetFirstCategoryID( int categorySelectId = 0 )
	{
		// Returns the requested category when it is active, otherwise the first active one, e.g.
		// active [3,5] with 4 requested gives 3. With none active it returns categoryIdTable[0].
		int first = categoryIdTable[0];
		bool isFirst = false;
		bool isEnd = false;
		for( int i = 0; i < ActiveCategoryFlagList_.Count; i++ )
		{
			if( ActiveCategoryFlagList_[i].isActive )
			{
				if( ActiveCategoryFlagList_[i].categoryId == categorySelectId )
				{
					isEnd = true;
					break;
				}
				if( isFirst == false )
				{
					first = ActiveCategoryFlagList_[i].categoryId;
					isFirst = true;
				}
			}
		}
		if( isEnd )
		{
			return categorySelectId;
		}
		return first;
	}

	private int GetAfterSellGroupID( int categorySelectId, int groupSelectId )
	{
		// Limits a saved page to the category's last page, e.g. page 4 with groupId_max 2 gives 2.
		// Inactive categories leave the page unchanged.
		int id = groupSelectId;
		for( int i = 0; i < ActiveCategoryFlagList_.Count; i++ )
		{
			if( ActiveCategoryFlagList_[i].isActive && ActiveCategoryFlagList_[i].categoryId == categorySelectId )
			{
				if( groupSelectId > ActiveCategoryFlagList_[i].groupId_max )
				{
					id = ActiveCategoryFlagList_[i].groupId_max;
				}
				break;
			}
		}
		return id;
	}

	private void UpdateFurnitureNum()
	{
		// Fills the count message with the current furniture total and UserInfo.FurnitureMaxNum.
		string cntStr = string.Format( Message.Instance.getMessage("decoration", 129), Furniture.FurnitureDataMaker.Instance.CalcFurnitureNum(), UserInfo.FurnitureMaxNum );
		if( furntureCount_ )
		{
			furntureCount_.text = cntStr;
		}
	}

	private void DramReset()
	{
		// Puts both drums back on 0.
		ResetDram( dramCache01 );
		ResetDram( dramCache10 );
	}

	private void ResetDram( DramRollData obj )
	{
		// Moves the drum to its start and matches the clip offset, then renames and places each
		// label at -itemSize × i showing digit i, before NGUI re-wraps the labels.
		obj.view.transform.localPosition =
			new Vector3( obj.view.transform.localPosition.x, 0 );
		obj.view.panel.clipOffset =
			new Vector3( obj.view.panel.clipOffset.x, 0 );
		
		Transform tf = obj.wrap.transform;
		UIWrapContent wrap = tf.GetComponent<UIWrapContent>();
		int max = wrap.itemSize;
		for( int i=0; i<tf.childCount; i++ )
		{
			tf.GetChild(i).name = "count_" + i;
			tf.GetChild(i).localPosition = new Vector3( tf.GetChild(i).localPosition.x, -max*i );

			tf.GetChild(i).GetComponent<UILabel>().text = string.Empty+i;
		}
		obj.wrap.SortBasedOnScrollMovement();
		obj.wrap.WrapContent();
	}

	private void onDram01( GameObject obj )
	{
		if( !obj ){
			return;
		}
		
		UILabel label = obj.GetComponent<UILabel>();
		if( label )
		{
			int val = 0;
			// Replaces the ones digit of the sell count with the centred label's digit, e.g. 37
			// with 4 becomes 34, then updates the button and price.
			if( int.TryParse( label.text, out val ) )
			{
				// 一の位を置き換える。
				dialogData_.sellNum -= dialogData_.sellNum % 10;
				dialogData_.sellNum += val;
				UpdateSellNum();
			}
		}
	}
	private void onDram10( GameObject obj )
	{
		if( !obj ){
			return;
		}
		
		UILabel label = obj.GetComponent<UILabel>();
		if( label )
		{
			int val = 0;
			// Replaces the tens digit and keeps the ones digit, e.g. 37 with 1 becomes 17.
			if( int.TryParse( label.text, out val ) )
			{
				// 十の位を置き換える。
				dialogData_.sellNum = val * 10 + dialogData_.sellNum % 10;
				UpdateSellNum();
			}
		}
	}

	private void DebugEnable( bool enable )
	{
		UILabel debugLabel = null;
		// The debug label stays in the scene; disabling it shrinks it to 10×10, hides its panel
		// and clears its text.
		GameObject obj = GameObject.Find( "DecorationRoot/Camera/debugPanel/debug_text" );
		if( obj ){
			debugLabel = obj.GetComponent<UILabel>();
		}
		if( debugLabel ){
			debugLabel.width = ( enable ) ? 513 : 10;
			debugLabel.height = ( enable ) ? 313 : 10;
			debugLabel.transform.parent.GetComponent<UIPanel>().alpha = ( enable ) ? 1.0f : 0.0f;
			debugLabel.text = string.Empty;
		}
	}
	private string GetDebugText()
	{
		// Returns the debug label's text, or an empty string when the label is missing.
		UILabel debugLabel = null;
		GameObject obj = GameObject.Find( "DecorationRoot/Camera/debugPanel/debug_text" );
		if( obj ){
			debugLabel = obj.GetComponent<UILabel>();
		}
		if( debugLabel ){
			return debugLabel.text;
		}
		return string.Empty;
	}
	private void SetDebugText( string text )
	{
		// Writes to the debug label only when it exists.
		UILabel debugLabel = null;
		GameObject obj = GameObject.Find( "DecorationRoot/Camera/debugPanel/debug_text" );
		if( obj ){
			debugLabel = obj.GetComponent<UILabel>();
		}
		if( debugLabel ){
			debugLabel.text = text;
		}
	}

	private void updateCatalogCreateData()
	{
		// Event modes keep their state out of the saved craft catalog data.
		if( IsEvent() == false )
		{
			UserInfo.Catalog.createData.category = categorySelectId_;
			UserInfo.Catalog.createData.page = groupSelectId_;
			UserInfo.Catalog.createData.category_posX = categoryScrollViewPos_.x;
			UserInfo.Catalog.createData.page_posX = groupScrollViewPos_.x;
			UserInfo.Catalog.createData.sort = sortSelectId_;
			UserInfo.Catalog.createData.order = (int)sortOrderId_;
		}
	}

	// 部屋の家具数が上限に達している。
	bool IsRoomFurnitureMax()
	{
		// Only counts when the room is full and a valid piece is selected, and floor or wall items
		// never count against the cap.
		if(UserInfo.IsRoomFurnitureMax() == true)
		{
			if (furntureSelectList_.ContainsKey(mapIndex_) == false)
			{
				return false;
			}
			int furnitureId = furntureSelectList_[mapIndex_].furnitureData.furnitureId;
			if (furnitureId < 1)
			{
				return false;
			}

			DecorationData decoData = DecorationDataList.Instance.getDecorationData(furnitureId);

			return (decoData.IsWallOrFloor == false);
		}

		return false;
	}


	bool ErrorDialog()
	{
		// Handles only the event time-over code: a message, cancel and a return to SELECT. The
		// true return keeps NET_WAIT from continuing.
		switch( SystemRoot.Network_Ctrl_.Code )
		{
		case ENetworkCode.eErrorId_EventTimeOver:
			CreateCommonDialog(Message.Instance.getMessage("eventui", 14));
			CancelButton();

			subPhase_ = (int)eCreatePhase.SELECT;
			return true;
		}
		return false;
	}


	bool IsPuzzle()
	{
		// True for PUZZLE and PUZZLE_EVENT.
		switch((eType)modeType_)
		{
			case eType.PUZZLE:
			case eType.PUZZLE_EVENT:
				return true;
		}
		return false;
	}
	bool IsEvent()
	{
		// True for CREATE_EVENT and PUZZLE_EVENT.
		switch((eType)modeType_)
		{
		case eType.CREATE_EVENT:
		case eType.PUZZLE_EVENT:
			return true;
		}
		return false;
	}
	bool IsCreate()
	{
		// True for CREATE and CREATE_EVENT.
		switch((eType)modeType_)
		{
		case eType.CREATE:
		case eType.CREATE_EVENT:
			return true;
		}
		return false;
	}

	/*==========================================================================*/
	/*!
	 *  @brief	必要素材が足りるかどうか
	 *  @return	bool true は足りる
	 */
	/*==========================================================================*/	
	public bool IsEnoughMaterial()
	{
		// With nothing selected the answer is true. It is false only when the material check
		// returns a negative value.
		if(null == furntureSelectList_)
		{
			return true;
		}
		if(false == furntureSelectList_.ContainsKey(mapIndex_))
		{
			return true;
		}
		if(null == furntureSelectList_[mapIndex_].furnitureData)
		{
			return true;
		}

		if( Furniture.FurnitureDataMaker.Instance.IsCheckDecorationMaterial( furntureSelectList_[mapIndex_].furnitureData.furnitureId ) < 0)
		{
			return false;	
		}
		return true;
	}

	/*==========================================================================*/
	/*!
	 *  @brief	選択中の家具のワールド種別情報を取得
	 *  @return	ワールド種別情報、選択が無ければnull
	 */
	/*==========================================================================*/	
	public WorldKindData GetWorldKindData_SelectFurniture()
	{
		// Null when nothing is selected or the entry has no data.
		if(null == furntureSelectList_)
		{
			return null;
		}
		if(false == furntureSelectList_.ContainsKey(mapIndex_))
		{
			return null;
		}
		if(null == furntureSelectList_[mapIndex_].furnitureData)
		{
			return null;
		}
		return Furniture.FurnitureDataMaker.Instance.GetWorldKindData( furntureSelectList_[mapIndex_].furnitureData.furnitureId );
	}
	
	// カテゴリボタンのID一覧
	int[] categoryIdTable = new int[]
	{
		11001,11002,11003,11004,11005,11006,11007,11008,11009,11010,
		11011,11012,11013,11014,11015,11018,11019,11020,11021,11016,
		11017
	};

	private void NewFlagUnsetNetInit()
	{
		// Only the craft modes ask the server for the catalog before INIT.
		switch( (eType)modeType_ )
		{
		case eType.CREATE:
		case eType.CREATE_EVENT:
			SystemRoot.Network_Ctrl_.FurnitureCatalog();
			ChangePhase( ePhase.NET_WAIT );
			break;

		default:
			ChangePhase(ePhase.INIT);
			break;
		}
	}

	private void MissionAchieveInitialize()
	{
		// The mission achieve window is created hidden under this screen; ACTUAL_RESULTS shows it.
		missionAchieve_ = new ObjectMissionAchieve();
		missionAchieve_.setupObject( define.eManages.DECO_MISSION_ACHIEVE,getGameObject());
	}

	private bool MissionAchieveProc()
	{
		// Without a window the step counts as finished.
		if( missionAchieve_ == null ){
			return true;
		}
		bool result = missionAchieve_.isEnd();
		return result;
	}

	private bool IsSettingFurniture( int mapIndex )
	{
		// 設置対象家具
		int furnitureId = furntureSelectList_[mapIndex].furnitureData.furnitureId;
		// Invalid ids and a missing home room give false. Floor and wall category items always
		// give true.
		if(furnitureId <1){
			return false;
		}

		if(homeDecoBase_ == null){
			return false;
		}
		DecorationData data = DecorationDataList.Instance.getDecorationData( furnitureId );
		DecorationObjectData.DecoBase.BaseType baseType =
			DecorationObjectData.DecoBase.BaseType.MAX;
		// カテゴリで判定
		if( IsCategoryFloorOrWall( data.category ) ){
			return true;
		}
		// NO で判定
		int selectMenuType = furntureSelectList_[mapIndex].furnitureData.settingType;
		baseType = ( selectMenuType == 0 ) ?
			DecorationObjectData.DecoBase.BaseType.Floor :
			DecorationObjectData.DecoBase.BaseType.LeftWall;
		// The base type computed above is overwritten by the out parameter; only whether
		// searchSetIndex returns -1 matters.
		return ( homeDecoBase_.searchSetIndex( data, out baseType ) == -1 ) ? false : true;
	}

	private void SetFurnitureColor( UISprite sprite, Color color )
	{
		// 子のスプライトも含めて色を変える
		sprite.color = color;
		// Tints the sprite and its direct children only.
		foreach( Transform child in sprite.gameObject.transform ){
			UISprite subChild = child.GetComponent<UISprite>();
			if( subChild ){
				subChild.color = color;
			}
		}
	}

	private void CreateCommonDialog( string param1, string param2, string mes )
	{
		// Replaces any open dialog with a two-choice dialog plus close. Every child takes the
		// screen's layer so the same camera draws it.
		if(Dialog_ != null)
		{
			Dialog_.Destroy();
		}

		GameObject tmp = NGUITools.AddChild( getGameObject(), Resources.Load( "Prefabs/common_dialog/common_dialog" ) as GameObject );
		foreach(Transform child in tmp.GetComponentsInChildren<Transform>(true))
		{
			child.gameObject.layer = getGameObject().layer;
		}
		Dialog_ = tmp.GetComponent<CommonDialog>();

		Dialog_.Init(string.Empty, mes
				, param1, param2
				, Message.Instance.getMessage("common", 4), true );
		Dialog_.Type = CommonDialog.eType.TWO_SELECT_AND_CLOSE;
	}

	private void CreateCommonDialog( string mes )
	{
		// Replaces any open dialog with a dialog that only closes.
		if(Dialog_ != null)
		{
			Dialog_.Destroy();
		}
		Dialog_ = GameCommon.CreateCommonDialogClose(string.Empty, mes, getGameObject(), true, getGameObject().layer);
	}

	private void AssetLoadInit()
	{
		// 家具に応じてロードするアセットが変わります。
		assetLoadList_ = new List<string>();
		// Requests the shared "decoration" bundle when it is not loaded, plus each piece's assets
		// for this mode, and starts loading only when the list is not empty.
		string eName = "decoration";
		if( SystemRoot.AssetManagerScript.IsAssetLoaded( eName ) == false ) {
			assetLoadList_.Add( eName );
		}
		List<string> addNames = new List<string>();
		for( int i=0; i<furnitureList_.Count; i++ ){
			addNames = furnitureList_[i].GetAssetName((eType)modeType_);
			
			for(int j=0; j<addNames.Count; j++){
				AssetManager.AddAssetNameToList( addNames[j], assetLoadList_ );
			}
		}

		if( assetLoadList_.Count > 0 ){
			SystemRoot.AssetManagerScript.AssetBandleDataLoad( assetLoadList_.ToArray(), true, true );
		}
	}
	//家具設置ＳＥ
	private void PlaySEInput()
	{
		// Each Play helper plays one sound effect at volume 1.0.
		SystemRoot.SoundManagerScript.SePlay(SoundManager.eSe.BUTTON_INPUT, 1.0f);
	}
	//家具キャンセルＳＥ
	private void PlaySECancel()
	{
		SystemRoot.SoundManagerScript.SePlay(SoundManager.eSe.BUTTON_CANCEL, 1.0f);
	}
	//ダイアログ、ソート画面のオープンＳＥ
	private void PlaySEWindowOpen()
	{
		SystemRoot.SoundManagerScript.SePlay(SoundManager.eSe.WINDOW_OPEN, 1.0f);
	}
	//本オープンＳＥ
	private void PlaySEBookOpen()
	{
		SystemRoot.SoundManagerScript.SePlay(SoundManager.eSe.BOOK_OPEN, 1.0f);
	}
	//家具をタップＳＥ
	private void PlaySETap()
	{
		SystemRoot.SoundManagerScript.SePlay(SoundManager.eSe.TAP_SE, 1.0f);
	}
	//売却ＳＥ
	private void PlaySESell()
	{
		SystemRoot.SoundManagerScript.SePlay(SoundManager.eSe.SELL, 1.0f);
	}
	/*==========================================================================*/
	/*!
	 *  @brief アニメの再生
	 *  @return	なし
	 */
	/*==========================================================================*/	
	private bool AnimPlay( int objectId, bool reset, bool active )
	{
		// Returns false when the object or its sprite animation is missing. Otherwise it sets the
		// object active, optionally rewinds, and plays.
		GameObject obj = getChildObject( objectId );
		if( obj == null ){
			return false;
		}
		UISpriteAnimation anim = obj.GetComponent<UISpriteAnimation>();
		if( anim == null ){
			return false;
		}

		obj.SetActive( active );
		if( reset )
		{
			anim.ResetToBeginning();
		}
		anim.Play();

		return true;
	}
	/*==========================================================================*/
	/*!
	 *  @brief アニメの再生中確認
	 *  @return	true：再生中。
	 */
	/*==========================================================================*/	
	private bool IsPlayingAnim( int objectId, bool endActive )
	{
		// While the animation plays this returns true. Once it stops, the object is set to
		// endActive, so passing false hides the book animation.
		GameObject obj = getChildObject( objectId );
		if( obj == null ){
			return false;
		}
		UISpriteAnimation anim = obj.GetComponent<UISpriteAnimation>();
		if( anim == null ){
			return false;
		}
		if( anim.isPlaying ){
			return true;
		}
		getChildObject( objectId ).SetActive( endActive );

		return false;
	}

	// ロードするアセット名のリスト
	private List<string> assetLoadList_ = new List<string>();

	// 売却ダイアログの数値
	private class DialogData
	{
		/// <summary>
		/// limitNum1 and limitNum10 hold the digits of the count available; num is that count and
		/// sellNum the amount chosen.
		/// </summary>
		public int limitNum1;
		public int limitNum10;
		public int num;
		public int sellNum;

		public DialogData()
		{
			limitNum1 = 0;
			limitNum10 = 0;
			num = 0;
			sellNum = 0;
		}

		/// <summary>
		/// Resets all four values to 0, which also disables selling until a drum moves.
		/// </summary>
		public void Clear()
		{
			limitNum1 = 0;
			limitNum10 = 0;
			num = 0;
			sellNum = 0;
		}
	}

	// スコアボーナスダイアログのデータ
	public class ScoreBonusDialogData
	{
		/// <summary>
		/// Index 0 of each array holds the values before a craft and index 1 the values after,
		/// following eValueKind.
		/// </summary>
		public string strWorldName;
		public int[] iFurnitureNumList = new int[2];
		public float[] fScoreBonusList = new float[2];

		public ScoreBonusDialogData()
		{
		}

		/// <summary>
		/// Resets the cached bonus, then stores the world's furniture type count and bonus
		/// multiplier in the given slot. The world name is taken from the last world matching id,
		/// type and event.
		/// </summary>
		public void SetData( eValueKind eKind, int iWorldId, WorldInfo.eWorldType iWorldType, int iEventId )
		{
			UserInfo.ResetScoreBonus();
			iFurnitureNumList[(int)eKind] = UserInfo.CalcFurnitureTypeWorld( iWorldId, iWorldType, iEventId );
			fScoreBonusList[(int)eKind] = UserInfo.CalcScoreBonusMagnification( iWorldId, iWorldType, iEventId );
			List<WorldInfo> worldList = UserInfo.WorldList;
			for( int i = 0; i < worldList.Count; i++ )
			{
				if( iWorldId != worldList[i].WorldID )
				{
					continue;
				}
				if( iWorldType != worldList[i].Type )
				{
					continue;
				}
				if( iEventId != worldList[i].EventID )
				{
					continue;
				}
				strWorldName = worldList[i].WorldName;
			}
		}

		/// <summary>
		/// True only when the bonus after the craft is strictly greater than before.
		/// </summary>
		public bool IsUpdate()
		{
			return fScoreBonusList[(int)eValueKind.Now] > fScoreBonusList[(int)eValueKind.Prev];
		}

		public enum eValueKind
		{
			Prev = 0,
			Now = 1,
			EnumMax = 2,
		}
	}

	// カテゴリの表示情報
	private class CategoryInfo
	{
		/// <summary>
		/// Category number, last page index and whether the category has any furniture, as built by
		/// SetActiveCategory.
		/// </summary>
		public int categoryId;
		public int groupId_max;
		public bool isActive = true;

		public CategoryInfo()
		{
		}
	}

	private enum eButtonId
	{
		SCALE_PLUS = 3000,
		SCALE_MINUS = 3001,
		SELECT_ID_MAX = 10000,
		/// <summary>
		/// SETTING, CREATE and SELL share 13000, so one decide button means set, craft or sell
		/// depending on the mode.
		/// </summary>
		SETTING = 13000,
		CREATE = 13000,
		SELL = 13000,
		CANCEL = 13001,
		ROT = 13002,
		GROUP_LEFT = 13050,
		GROUP_RIGHT = 13051,
		CATEGORY_LEFT = 13052,
		CATEGORY_RIGHT = 13053,
		SORT = 13054,
		SORT_ASC_DES_ORDER = 13055,
		RETURN = 13056,
		DIALOG_CLOSE = 13057,
		SCOREBONUS = 13058,
		DIALOG_YES = 13200,
		DIALOG_NO = 13201,
		DIALOG_CON_YES = 13202,
		DIALOG_CON_NO = 13203,
		/// <summary>
		/// Sort rows run 13300 to 13316; DIALOG_SORT_START equals the first row, so the row number
		/// is the id's offset from it.
		/// </summary>
		DIALOG_SORT_01 = 13300,
		DIALOG_SORT_02 = 13301,
		DIALOG_SORT_03 = 13302,
		DIALOG_SORT_04 = 13303,
		DIALOG_SORT_05 = 13304,
		DIALOG_SORT_06 = 13305,
		DIALOG_SORT_07 = 13306,
		DIALOG_SORT_08 = 13307,
		DIALOG_SORT_09 = 13308,
		DIALOG_SORT_10 = 13309,
		DIALOG_SORT_11 = 13310,
		DIALOG_SORT_12 = 13311,
		DIALOG_SORT_13 = 13312,
		DIALOG_SORT_14 = 13313,
		DIALOG_SORT_15 = 13314,
		DIALOG_SORT_16 = 13315,
		DIALOG_SORT_17 = 13316,
		DIALOG_SORT_CANCEL = 13399,
		DIALOG_SORT_START = 13300,
		DIALOG_SORT_END = 13316,
		SCOREBONUS_OFFSET = 13500,
		SCOREBONUS_CLOSE = 13501,
		EXPANDPURCHASE_OFFSET = 13510,
		/// <summary>
		/// Base of the page tab ids, which run up to GROUP + GROUP_NUM.
		/// </summary>
		GROUP = 14000,
	}

	private enum eCategoryPhase
	{
		INIT = 0,
		BOOK_ANIME_INIT = 1,
		BOOK_ANIME_WAIT = 2,
		CHANGE = 3,
		END = 4,
	}

	private enum eConPhase
	{
		INIT = 0,
		SELECT = 1,
		DECISION = 2,
		CATEGORY_SORT = 3,
		GROUP_SELECT = 4,
		SORT_SELECT = 5,
		END = 6,
	}

	/// <summary>
	/// The craft flow runs ANALYTICS_WAIT, ACTUAL_RESULTS, NET_MA_WAIT and then SCOREBONUS_INIT, so
	/// step order is not numeric order.
	/// </summary>
	private enum eCreatePhase
	{
		INIT = 0,
		SELECT = 1,
		DECISION = 2,
		LIMIT_DIALOG_WAIT = 3,
		NET_INIT = 4,
		NET_WAIT = 5,
		NET_EVENT_INIT = 6,
		NET_EVENT_WAIT = 7,
		ANALYTICS_WAIT = 8,
		NET_MA_WAIT = 9,
		ACTUAL_RESULTS = 10,
		SCOREBONUS_INIT = 11,
		SCOREBONUS_WAIT = 12,
		CHANGE_MENU = 13,
		CATEGORY_SORT = 14,
		GROUP_SELECT = 15,
		SORT_SELECT = 16,
		END = 17,
	}

	private enum eDialogType
	{
		NONE = 0,
		YES = 1,
		NO = 2,
	}

	private enum eGroupPhase
	{
		INIT = 0,
		BOOK_ANIME_INIT = 1,
		BOOK_ANIME_WAIT = 2,
		END = 3,
	}

	/// <summary>
	/// Each value must equal the position of its name in objectArray, because setChildObjectList
	/// resolves child objects in that order.
	/// </summary>
	private enum eObjects
	{
		GROUP_SCROLLVIEW = 0,
		CATEGORY_SCROLLVIEW = 1,
		CAMERA_OBJ = 2,
		CAMERA_UI = 3,
		BOOK_BG = 4,
		BOOK_EVENT_TAG = 5,
		BOOK_ANIME = 6,
		FLOOR_BASE = 7,
		LEFT_WALL_BASE = 8,
		RIGHT_WALL_BASE = 9,
		FLOOR_PANEL = 10,
		LEFT_WALL_PANEL = 11,
		CATEGORY_TEXT = 12,
		CURSOR = 13,
		CURSOR_BG = 14,
		CURSOR_DECISION_BUT = 15,
		CURSOR_ROT_BUT = 16,
		CURSOR_CANCEL_BUT = 17,
		CATEGORY_ORG = 18,
		GROUP_LEFT_BUT = 19,
		GROUP_RIGHT_BUT = 20,
		SELL_DIALOG = 21,
		SELL_DIALOG_GOLD = 22,
		SELL_DIALOG_ITEM = 23,
		SELL_DIALOG_ITEM_NUM = 24,
		SELL_DIALOG_SET_NUM = 25,
		SELL_DIALOG_DRAM_01 = 26,
		SELL_DIALOG_DRAM_10 = 27,
		SELL_DIALOG_RARITY_N = 28,
		SELL_DIALOG_RARITY_HN = 29,
		SELL_DIALOG_RARITY_R = 30,
		SELL_DIALOG_RARITY_SR = 31,
		DIALOG_CONFIRMATION = 32,
		DIALOG_SELL_BUT = 33,
		DIALOG_SORT = 34,
		DIALOG_SORT_BUT_1 = 35,
		DIALOG_SORT_BUT_2 = 36,
		DIALOG_SORT_BUT_3 = 37,
		DIALOG_SORT_BUT_4 = 38,
		DIALOG_SORT_BUT_5 = 39,
		DIALOG_SORT_BUT_6 = 40,
		DIALOG_SORT_BUT_7 = 41,
		DIALOG_SORT_BUT_8 = 42,
		DIALOG_SORT_BUT_9 = 43,
		DIALOG_SORT_BUT_10 = 44,
		DIALOG_SORT_BUT_11 = 45,
		DIALOG_SORT_BUT_12 = 46,
		DIALOG_SORT_BUT_13 = 47,
		DIALOG_SORT_BUT_14 = 48,
		DIALOG_SORT_BUT_15 = 49,
		DIALOG_SORT_BUT_16 = 50,
		DIALOG_SORT_BUT_17 = 51,
		SORT_BUT_TEXT_1 = 52,
		SORT_BUT_TEXT_2 = 53,
		SORT_BUT_TEXT_3 = 54,
		SORT_BUT_TEXT_4 = 55,
		SORT_BUT_TEXT_5 = 56,
		SORT_BUT_TEXT_6 = 57,
		SORT_BUT_TEXT_7 = 58,
		SORT_BUT_TEXT_8 = 59,
		SORT_BUT_TEXT_9 = 60,
		SORT_BUT_TEXT_10 = 61,
		SORT_BUT_TEXT_11 = 62,
		SORT_BUT_TEXT_12 = 63,
		SORT_BUT_TEXT_13 = 64,
		SORT_BUT_TEXT_14 = 65,
		SORT_BUT_TEXT_15 = 66,
		SORT_BUT_TEXT_16 = 67,
		SORT_BUT_TEXT_17 = 68,
		SORT_ORDER_BUT_ASC = 69,
		SORT_ORDER_BUT_DES = 70,
		FURNITURE_MAT_TOP = 71,
		FURNITURE_PARAM_TOP = 72,
		FURNITURE_ORG = 73,
		PAGE_OBJ = 74,
		PAGE_OBJ_TEMP = 75,
		FURNITURE_INFO_TEMP = 76,
		BOTTOM_MENU = 77,
		COUNT_TEXT = 78,
		CLOSE_DIALOG = 79,
		CLOSE_DIALOG_TEXT = 80,
		CLOSE_DIALOG_BUT = 81,
		SCOREBONUS_BUT = 82,
		SCOREBONUS = 83,
		EXPANDPURCHASE = 84,
		SELL_DIALOG_TEXT_1 = 85,
		SELL_DIALOG_TEXT_2 = 86,
		SELL_DIALOG_CON_TEXT = 87,
		DIALOG_SORT_CLOSE_TEXT = 88,
		DIALOG_SELL_NO_BUT_TEXT = 89,
		DIALOG_SELL_YES_BUT_TEXT = 90,
		DIALOG_SELL_NO_CON_BUT_TEXT = 91,
		DIALOG_SELL_YES_CON_BUT_TEXT = 92,
		SCOREBONUS_BUT_TEXT = 93,
		FURNITURE_SETTING_TAB_COVER = 94,
		FURNITURE_ITEM_MAT_TAB_PARAM = 95,
		FURNITURE_SETTING_TAB_COVER02 = 96,
		ITEM_MAT_ORG = 97,
		GOTOSTAGE_MATERIAL = 98,
		END = 97,
		/// <summary>
		/// Row and label start values match the literal 35 and 52 used by the sort helpers.
		/// </summary>
		DIALOG_SORT_BUT_START = 35,
		DIALOG_SORT_BUT_END = 51,
		SORT_BUT_TEXT_START = 52,
		SORT_BUT_TEXT_END = 68,
	}

	/// <summary>
	/// NET_INIT runs first despite its number. touch() relies on the main phases being SETTING (11)
	/// and above.
	/// </summary>
	private enum ePhase
	{
		INVALID = 0,
		INIT = 1,
		ASSET_LOAD_INIT = 2,
		ASSET_LOAD_WAIT = 3,
		TIPS_STOP = 4,
		NET_INIT = 5,
		NET_WAIT = 6,
		ENTER = 7,
		ENTER_WAIT = 8,
		PAGE_ENTER = 9,
		PAGE_ENTER_WAIT = 10,
		SETTING = 11,
		CREATE = 12,
		SELL = 13,
		CON = 14,
		CATEGORY = 15,
		GROUP = 16,
		SORT = 17,
		END = 18,
	}

	private enum ePosType
	{
		CENTER = 0,
		BOTTOM = 1,
		TOP = 2,
	}

	private enum eSelectType
	{
		FURNITURE = 0,
		CATEGORY = 1,
		GROUP = 2,
	}

	private enum eSellPhase
	{
		INIT = 0,
		SELECT = 1,
		DECISION = 2,
		CATEGORY_SORT = 3,
		GROUP_SELECT = 4,
		SORT_SELECT = 5,
		SELL_DIALOG_INIT = 6,
		SELL_DIALOG_WAIT = 7,
		DIALOG_CONFIRMATION_INIT = 8,
		DIALOG_CONFIRMATION_WAIT = 9,
		SELL_UPDATE = 10,
		NET_INIT = 11,
		NET_WAIT = 12,
		END = 13,
	}

	private enum eSettingPhase
	{
		INIT = 0,
		SELECT = 1,
		DECISION = 2,
		CATEGORY_SORT = 3,
		GROUP_SELECT = 4,
		SORT_SELECT = 5,
		END = 6,
	}

	/// <summary>
	/// Cast to FurnitureSort.eOrder when sorting, so these numbers must line up with that enum.
	/// </summary>
	private enum eSortOrder
	{
		NONE = 0,
		ASC = 1,
		DES = 2,
	}

	private enum eSortPhase
	{
		INIT = 0,
		BOOK_ANIME_INIT = 1,
		BOOK_ANIME_WAIT = 2,
		END = 3,
	}

	/// <summary>
	/// Also indexes the per-mode book sprite arrays in BookEnter and BookEnterWait.
	/// </summary>
	public enum eType
	{
		SETTING = 0,
		CREATE = 1,
		SELL = 2,
		PUZZLE = 3,
		CREATE_EVENT = 4,
		PUZZLE_EVENT = 5,
	}
}
