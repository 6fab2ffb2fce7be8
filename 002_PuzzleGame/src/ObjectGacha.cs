/*
 * Runs the lottery-draw screen as a phase machine that update advances once per frame. It fetches
 * the draw list, banners and owned UserPickel data, builds one scrollable page per open draw, and
 * then waits for input. receiveButtonMessage only records the pressed id and list index, and
 * update consumes and clears them. A draw passes through a confirm dialog, an optional ticket
 * prompt and a network request, then reloads the list and replays reveal animations that move
 * lotPickelList_ into resultPickelList_. SelectGachaInfo, gachaNum_ and useStoneType_ carry the
 * choice between phases, and nested classes drive the box contents panel, the exchange shop and
 * the cost UI of each button.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Driven from outside: initialize runs once, update is called every frame until isEnd reports
/// ePhase.End, and release frees textures, the expand window and the button wrappers before handing
/// over to the base class.
/// </summary>
public class ObjectGacha : ManageObject
{
	/// <summary>
	/// Ids attached to UI objects with ButtonMessage.Attach. They come back as ints through
	/// receiveButtonMessage and are cast back here, so every value must stay distinct. The nested
	/// classes attach some of them too: ResetBtn, Banner, GetFreeJem and the ChangeShop ids.
	/// </summary>
	public enum eButtonId
	{
		None,
		Back,
		Continue,
		ContinueSkip,
		OneGacha,
		TenGacha,
		Allocation,
		ArrowLeft,
		ArrowRight,
		DialogBtn_0,
		DialogBtn_1,
		DialogBtn_Back,
		ResultDetail,
		ResultListDetail,
		BoxBack,
		BoxDetail,
		Banner,
		FiveGacha,
		CombineBtn,
		GoPlatinumBtn,
		ResetBtn,
		ChangeShop,
		ChangeShopClose,
		ChangeShopItemDetail,
		ChangeShopBtn,
		ChangeShopOkBtn,
		ChangeShopOKDetail,
		Platinum_R,
		Platinum_HR,
		Ticket_Use,
		Ticket_NotUse,
		Ticket_Back,
		GetFreeJem,
	}

	/// <summary>
	/// Sub-phases of UpdateBoxDialog while the main phase is GachaBox. A reset walks eResetInit,
	/// eResetWait, eListAllInit, eListAllWait, eBannerInit, eBannerWait, eSetUp and eDialogInit.
	/// eErrorWait then returns to eMain once the dialog closes, and eEnd makes UpdateBoxDialog
	/// return true so update goes back to Wait.
	/// </summary>
	private enum eBoxDialogPhase
	{
		eMain,			//メイン処理
		eResetInit,		//リセット処理開始
		eResetWait,		//リセット処理の完了待ち
		eListAllInit,	//ガチャ一覧後処理開始
		eListAllWait,	//ガチャ一覧後処理の完了待ち
		eBannerInit,	//バナー最新化処理開始
		eBannerWait,	//バナー最新化処理の完了待ち
		eSetUp,
		eDialogInit,
		eErrorWait,
		eEnd,
	}

	private const int NONE_PICKEL_ID = -1;
	/// <summary>
	/// Exchange-shop entries are listed, and counted as stock by IsStockChangeItem, only when their
	/// consume_item_id equals this value.
	/// </summary>
	private const int USE_STONE = 5;
	private const int USE_GACHA_POINT = 100;
	/// <summary>
	/// In the repeating box list, scrolling, arrows and row recycling switch on only when more than
	/// this many rows were built.
	/// </summary>
	private const int PICKEL_OBJECT_VIEW_NUM = 10;
	/// <summary>
	/// Draw counts indexed by eGachaNumType: eNone 0, eOne 1, eFive 5, eTen 10. The array is read
	/// only through GetDrawNum, which returns 0 for indexes outside eNone..eMax-1, so eMax must
	/// stay equal to this array's length.
	/// </summary>
	static readonly int[] sc_iGachaDrawNum = {
		0,1,5,10,
	};
	/// <summary>
	/// Handed to HelpManager in initialize as the help topics of this screen.
	/// </summary>
	private static readonly eTutorialLabel[] helpList_ = {
		eTutorialLabel.PICKEL_Gacha_01,
		eTutorialLabel.PICKEL_GachaAfter_01,
		eTutorialLabel.PICKEL_ToodlesRing_01,
	};
	/// <summary>
	/// Indexes into objectNameList, resolved once by setChildObjectList and read through
	/// getChildObject. Several runs are addressed by adding an offset to their first member:
	/// ANIM_B_CIRCLE_0+i, ANIM_A_PICKEL_00+i, DIALOG_EVENT_SKILL_1+i, WINDOW_SKILL_0+i,
	/// WINDOW_SKILLTITLE_0+i and WINDOW_SKILLTITLE_BASE_0+i. Those members must stay consecutive
	/// and in order.
	/// </summary>
	enum eObject
	{
		CAMERA,
		UI_PARENT,
		DIR_PARENT,
		IRONPOT_PARENT,
		IRONPOT_SCROLLVIEW,
		IRONPOT_LIST,
		IRONPOT_BASE,
		TEXT_GACHA_POINT_NUM,
		TEXT_FREE_JEM_NUM,
		TEXT_JEM_NUM,
		BUTTON_0,
		BUTTON_1,
		BUTTON_2,
		BUTTON_BACK_0,
		BUTTON_BACK_1,
		BUTTON_CONTINUE,
		BUTTON_SKIP,
		BUTTON_ARROW_LEFT,
		BUTTON_ARROW_RIGHT,
		DESCRIPTION,
		MSG,
		TEXT_BTN_INBOX,
		BADGE_0,
		BADGE_0_PLUS,
		BADGE_0_NUM,
		BADGE_1,
		BADGE_1_PLUS,
		BADGE_1_NUM,
		BUTTON_0_TONEDOWN,
		BUTTON_1_TONEDOWN,
		EFFECT_IRONPOT,
		EFFECT_IRONPOT_MSK,
		EFFECT_FUTA,
		EFFECT_FIRE,
		GACHA_PAGE_TEN,
		GACHA_PAGE_TEN_OBJBASE,
		ANIM_A,
		ANIM_A_JUM_L,
		ANIM_A_JUM_R,
		ANIM_A_TOM,
		ANIM_A_JERRY,
		ANIM_A_PICKEL_ROOT,
		ANIM_A_PICKEL_00,
		ANIM_A_PICKEL_01,
		ANIM_A_PICKEL_02,
		ANIM_A_PICKEL_03,
		ANIM_A_PICKEL_04,
		ANIM_A_PICKEL_05,
		ANIM_A_PICKEL_06,
		ANIM_A_PICKEL_07,
		ANIM_A_PICKEL_08,
		ANIM_A_PICKEL_09,
		ANIM_A_PICKEL_JUM,
		ANIM_B,
		ANIM_B_CIRCLE_0,
		ANIM_B_CIRCLE_1,
		ANIM_B_CIRCLE_2,
		ANIM_B_CIRCLE_3,
		ANIM_B_CIRCLE_4,
		ANIM_B_PICKEL_A,
		ANIM_B_PICKEL_B,
		ANIM_B_PICKEL_NEW,
		ANIM_BTN,
		ANIM_BTN_VIEW,
		ANIM_WO,
		GET_RARE_MSG,
		GET_MSG,
		GET_PICKEL_DETAIL,
		GET_PICKEL_NAME,
		WINDOW_LV_NUM,
		WINDOW_RARE,
		WINDOW_DIG_NUM,
		WINDOW_SKILL_0,
		WINDOW_SKILL_1,
		WINDOW_SKILL_2,
		WINDOW_SKILL_3,
		WINDOW_SKILLTITLE_0,
		WINDOW_SKILLTITLE_1,
		WINDOW_SKILLTITLE_2,
		WINDOW_SKILLTITLE_3,
		WINDOW_SKILLTITLE_BASE_0,
		WINDOW_SKILLTITLE_BASE_1,
		WINDOW_SKILLTITLE_BASE_2,
		WINDOW_SKILLTITLE_BASE_3,
		GET_PICKEL_INFO_PARENT,
		GET_PICKELLIST_TITLE,
		GET_PICKELLIST_TITLE_S,
		GET_PICKEL_INFO_LIST,
		GET_PICKEL_INFO_BASE,
		RESULT_RING,
		RESULT_RING_NUM,
		DIALOG_NORMAL,
		DIALOG_NORMAL_BTN_0,
		DIALOG_NORMAL_BTN_1,
		DIALOG_NORMAL_TITLE,
		DIALOG_NORMAL_TITLE_S,
		DIALOG_NORMAL_CHANGE_RING,
		DIALOG_NORMAL_CHANGE_RING_LABEL,
		DIALOG_LARGE,
		DIALOG_LARGE_BTN_0,
		DIALOG_LARGE_BTN_1,
		DIALOG_LARGE_BTN_2,
		DIALOG_LARGE_TITLE,
		DIALOG_LARGE_TITLE_S,
		DIALOG_LARGE_CHANGE_RING,
		DIALOG_LARGE_CHANGE_RING_LABEL,
		DIALOG_LARGE_LABEL_00,
		DIALOG_LARGE_LABEL_01_00,
		DIALOG_LARGE_LABEL_01_02,
		DIALOG_TEXT_GACHA_POINT_NUM,
		DIALOG_TEXT_FREE_JEM_NUM,
		DIALOG_TEXT_JEM_NUM,
		DIALOG_NORMAL_BTN_TONEDOWN,
		DIALOG_LARGE_BTN_RIGHT_TONEDOWN,
		DIALOG_LARGE_BTN_LEFT_TONEDOWN,
		DIALOG_FIRST_GACHA_BADGE,
		GACHA_DLOG_01_LABEL_FIRST_INFO_GACHA,
		DIALOG_BG,
		BOX_GACHA_PARENT,
		GACHA_BANNER_MAIN,
		GACHA_BANNER_MAIN_TEX,
		BUTTON_COSTROOT_S_TOP,
		BUTTON_COSTROOT_S_BUTTOM,
		BUTTON_COSTROOT_M_TOP,
		BUTTON_COSTROOT_M_BUTTOM,
		BUTTON_JEMSPRITE_S_TOP,
		BUTTON_JEMSPRITE_S_BUTTOM,
		BUTTON_JEMSPRITE_M_TOP,
		BUTTON_JEMSPRITE_M_BUTTOM,
		BUTTON_JEMNUM_S_TOP,
		BUTTON_JEMNUM_S_BUTTOM,
		BUTTON_JEMNUM_M_TOP,
		BUTTON_JEMNUM_M_BUTTOM,
		BUTTON_LABEL_S,
		BUTTON_LABEL_M,
		BUTTON_COSTROOT_5,
		BUTTON_JEMSPRITE_5,
		BUTTON_JEMNUM_5,
		BUTTON_LABEL_5,
		GACHA_STR1,
		GACHA_STR2,
		GACHA_STR3,
		BADGE_3,
		BADGE_3_PLUS,
		BADGE_3_NUM,
		BUTTON_3_TONEDOWN,
		BUTTON_3,
		GACHA_DIALOG_00_MSG,
		GACHA_DIALOG_01_MSG,
		GACHA_NOMAL_DIALOG_FIRST,
		GACHA_COMBINE_BTN,
		GACHA_GO_PLATINUM_BTN,
		BUTTON_JEMSPRITE_5_BALOON,
		DIALOG_COSPLAY_ICON,
		DIALOG_EVENT_SKILL_1,
		DIALOG_EVENT_SKILL_2,
		DIALOG_EVENT_SKILL_3,
		DIALOG_EVENT_SKILL_4,
		ITEM_CHANGE,
		ITEM_CHANGE_BUTTON,
		ITEM_CHANGE_TITLE,
		ITEM_CHANGE_RING_LABEL,
		ITEM_CHANGE_DIALOG,
		BUTTON_R,
		BUTTON_HR,
		GACHA_STRR,
		GACHA_STRHR,
		BUTTON_R_TONEDOWN,
		BUTTON_HR_TONEDOWN,
		BUTTON_LABEL_R,
		BUTTON_LABEL_HR,
		BUTTON_COSTROOT_R_TOP,
		BUTTON_COSTROOT_HR_TOP,
		BUTTON_COSTROOT_R_BUTTOM,
		BUTTON_COSTROOT_HR_BUTTOM,
		BUTTON_JEMSPRITE_R_TOP,
		BUTTON_JEMSPRITE_HR_TOP,
		BUTTON_JEMSPRITE_R_BUTTOM,
		BUTTON_JEMSPRITE_HR_BUTTOM,
		BUTTON_JEMNUM_R_TOP,
		BUTTON_JEMNUM_HR_TOP,
		BUTTON_JEMNUM_R_BUTTOM,
		BUTTON_JEMNUM_HR_BUTTOM,
		SELECT_SACRIFICE_ROOT,
		TICKET_DIALOG_ROOT,
		TICKET_BUTTON_YES,
		TICKET_BUTTON_NO,
		TICKET_BUTTON_BACK,
		TICKET_TEXT_OWNNUM,
		TICKET_TEXT_EXPLAIN1,
		TICKET_TEXT_EXPLAIN2,
		TICKET_TEXT_YES,
		TICKET_TEXT_NO,
		TICKET_TEXT_BACK,
		TICKET_TWEEN,
		BUTTON_ROOT,
		GET_FREE_JEM,
		FIRST_INFO_GACHA07,
		GACHA_DLOG_01_FIRST_INFO_GACHA07,
		GACHA_DLOG_01_LABEL_FIRST_INFO_GACHA2,
	}

	/// <summary>
	/// Child object names in exactly the eObject order. The enum value is the array index, so
	/// inserting a name without an enum member at the same position shifts every later lookup.
	/// </summary>
	private string[] objectNameList = new string[]
	{"Camera",
	"gacha_ui",
	"gacha_dir",
	"gacha_kama_root",
	"gacha_kama_scrollview",
	"gacha_kama_list",
	"gacha_kama_base",
	"gacha_panel_frame_00_num",
	"gacha_panel_frame_01_num",
	"gacha_panel_frame_02_num",
	"gacha_btn_00",
	"gacha_btn_01",
	"gacha_btn_02",
	"gacha_back_btn",
	"gacha_dir_back_btn",
	"gacha_dir_continue_btn",
	"gacha_dir_skip",
	"gacha_cursor_l",
	"gacha_cursor_r",
	"gacha_msg_00",
	"gacha_btn_02_msg",
	"gacha_btn_02_txt",
	"gacha_btn_badge_00",
	"gacha_btn_badge_00_plus",
	"gacha_btn_badge_00_num",
	"gacha_btn_badge_01",
	"gacha_btn_badge_01_plus",
	"gacha_btn_badge_01_num",
	"gacha_btn_00_tonedown",
	"gacha_btn_01_tonedown",
	"gacha_dir_kama",
	"gacha_dir_kama_msk",
	"gacha_dir_futa",
	"gacha_dir_fire",
	"gacha_page_ten_grid",
	"gacha_page_obj_00",
	"gacha_dir_a_bg",
	"gacha_dir_jum_l",
	"gacha_dir_jum_r",
	"gacha_dir_tom_ptn_00",
	"gacha_dir_jerry",
	"gacha_dir_pickel",
	"gacha_dir_pickel_texture00",
	"gacha_dir_pickel_texture01",
	"gacha_dir_pickel_texture02",
	"gacha_dir_pickel_texture03",
	"gacha_dir_pickel_texture04",
	"gacha_dir_pickel_texture05",
	"gacha_dir_pickel_texture06",
	"gacha_dir_pickel_texture07",
	"gacha_dir_pickel_texture08",
	"gacha_dir_pickel_texture09",
	"gacha_dir_pickel_jum",
	"gacha_dir_b_bg",
	"gacha_dir_ef_circle_root_pt_00",
	"gacha_dir_ef_circle_root_pt_01",
	"gacha_dir_ef_circle_root_pt_02",
	"gacha_dir_ef_circle_root_pt_03",
	"gacha_dir_ef_circle_root_pt_04",
	"gacha_dir_pickel_a",
	"gacha_dir_pickel_b",
	"gacha_dir_pickel_new",
	"gacha_dir_back_btn_anim",
	"gacha_dir_btn",
	"gacha_dir_wo",
	"gacha_dir_rarity_msg",
	"gacha_dir_pickel_msg",
	"gacha_dir_detail",
	"gacha_dir_pk_name",
	"gacha_dir_lv_num",
	"gacha_dir_win_rarity",
	"gacha_dir_win_furi_num",
	"gacha_dir_win_skill_00_txt",
	"gacha_dir_win_skill_01_txt",
	"gacha_dir_win_skill_02_txt",
	"gacha_dir_win_skill_03_txt",
	"gacha_dir_win_skill_00_name",
	"gacha_dir_win_skill_01_name",
	"gacha_dir_win_skill_02_name",
	"gacha_dir_win_skill_03_name",
	"gacha_dir_win_skill_00",
	"gacha_dir_win_skill_01",
	"gacha_dir_win_skill_02",
	"gacha_dir_win_skill_03",
	"gacha_dir_e",
	"gacha_dir_e_pk_list_title",
	"gacha_dir_e_pk_list_title_s",
	"gacha_dir_pickel_button_list",
	"gacha_dir_pickel_button_base",
	"gacha_dir_ticket_get",
	"gacha_dir_ticket_get_label",
	"gacha_dlog_00",
	"gacha_dlog_00_btn_00",
	"gacha_dlog_00_btn_01",
	"gacha_dlog_00_title",
	"gacha_dlog_00_title_s",
	"gacha_dlog_00_item_change_ticket",
	"gacha_dlog_00_item_change_ticket_label",
	"gacha_dlog_01",
	"gacha_dlog_01_btn_00",
	"gacha_dlog_01_btn_01",
	"gacha_dlog_01_btn_02",
	"gacha_dlog_01_title",
	"gacha_dlog_01_title_2",
	"gacha_dlog_01_item_change_ticket",
	"gacha_dlog_01_item_change_ticket_label",
	"gacha_dlog_00_btn_00_txt_00",
	"gacha_dlog_01_btn_00_txt_00",
	"gacha_dlog_01_btn_02_txt_00",
	"gacha_dlog_00_btn_00_txt_01",
	"gacha_dlog_01_btn_00_txt_01",
	"gacha_dlog_01_btn_02_txt_01",
	"gacha_dlog_00_btn_00_tonedown",
	"gacha_dlog_01_btn_00_tonedown",
	"gacha_dlog_01_btn_02_tonedown",
	"gacha_dlog_01_first_info_gacha",
	"gacha_dlog_01_label_first_info_gacha",
	"gacha_dialog_bg",
	"gacha_box",
	"gacha_banner_main_up",
	"gacha_banner_main_up_set",
	"gacha_use_item_00_1",
	"gacha_use_item_00_2",
	"gacha_use_item_01_1",
	"gacha_use_item_01_2",
	"gacha_use_item_texture00",
	"gacha_use_item2_texture00",
	"gacha_use_item_texture01",
	"gacha_use_item2_texture01",
	"gacha_use_item_label00",
	"gacha_use_item2_label00",
	"gacha_use_item_label01",
	"gacha_use_item2_label01",
	"gacha_btn_00_txt",
	"gacha_btn_01_txt",
	"gacha_use_item_03",
	"gacha_use_item_texture02",
	"gacha_use_item_label02",
	"gacha_btn_03_txt",
	"first_info_gacha",
	"first_info_gacha01",
	"first_info_gacha03",
	"gacha_btn_badge_03",
	"gacha_btn_badge_03_plus",
	"gacha_btn_badge_03_num",
	"gacha_btn_03_tonedown",
	"gacha_btn_03",
	"gacha_dlog_00_msg",
	"gacha_dlog_01_msg",
	"gacha_dlog_00_first_info_gacha",
	"gacha_dir_combine_btn",
	"gacha_dir_platinumkama_btn",
	"first_info_gacha03_item_texture",
	"gacha_dir_pickel_cosplay_icon",
	"gacha_dir_win_skill_event0",
	"gacha_dir_win_skill_event1",
	"gacha_dir_win_skill_event2",
	"gacha_dir_win_skill_event3",
	"gacha_item_change",
	"gacha_item_change_btn",
	"gacha_item_change_txt00",
	"gacha_item_change_ticket_label",
	"gacha_item_change_dialog",
	"gacha_btn_04",
	"gacha_btn_05",
	"first_info_gacha04",
	"first_info_gacha05",
	"gacha_btn_04_tonedown",
	"gacha_btn_05_tonedown",
	"gacha_btn_04_txt",
	"gacha_btn_05_txt",
	"gacha_use_item_04_1",
	"gacha_use_item_05_1",
	"gacha_use_item_04_2",
	"gacha_use_item_05_2",
	"gacha_use_item_04_1_texture01",
	"gacha_use_item_05_1_texture01",
	"gacha_use_item_04_2_texture01",
	"gacha_use_item_05_2_texture01",
	"gacha_use_item_04_1_label01",
	"gacha_use_item_05_1_label01",
	"gacha_use_item_04_2_label01",
	"gacha_use_item_05_2_label01",
	"gacha_change_root_root",
	"coupon_dialog",
	"coupon_dlg_ok_btn",
	"coupon_dlg_no_btn",
	"coupon_dlg_close_btn",
	"coupon_dlg_msg_label02",
	"coupon_dlg_msg_label00",
	"coupon_dlg_msg_label01",
	"coupon_dlg_ok_label",
	"coupon_dlg_no_label",
	"coupon_dlg_close_label",
	"coupon_dlg_win",
	"gacha_btn_root",
	"gacha_sizukufree_ad_btn",
	"first_info_gacha07",
	"gacha_dlog_01_first_info_gacha07",
	"gacha_dlog_01_label_first_info_gacha2"
	};

	/// <summary>
	/// Sub-phases of UpdatePhaseChangeShop. ChangeShopPhase_ has no initializer, so it starts at
	/// ShopListInit, the enum's zero value. Closing the shop or finding no stock puts it back
	/// there.
	/// </summary>
	private enum eChangeShopPhase
	{
		ShopListInit,
		ShopListWait,
		AssetWait,
		Wait,
		ItemBuyWait,
		ItemBuyResult,
		ItemBuyError,
		ShopListReset,
	}

	/// <summary>
	/// Main state of update. Start-up runs BoxNetInit through AssetWait, then Init and FadeIn, and
	/// ends in Wait. A draw runs DialogInit, Dialog, optionally UseTicket, one of the three NetInit
	/// phases, GachaNetWait, the Reload phases, GachaInit, GachaEffect and GachaEffect_ButtonWait.
	/// A multi-draw then passes through CheckAchieve and MultiGachaEnd, and every draw returns
	/// through GachaEffectEnd.
	/// </summary>
	enum ePhase
	{
		Init,
		Wait,

		GachaInit,
		GachaEffect,
		GachaEffect_ButtonWait,
		MultiGachaEnd,
		GachaEffectEnd,

		DialogInit,
		Dialog,
		DialogEnd,

		NetPickelInit,
		NetPickelWait,

		NetWorldInfoInit,
		NetWorldInfoWait,

		GachaBox,

		GachaNetInit,
		Gacha_Stone_NetInit,
		Gacha_Platinum_NetInit,
		GachaNetWait,

		BoxNetInit,
		BoxNetWait,

		BannerNetInit,
		BannerNetWait,
		Banner,

		CheckAchieveInit,
		CheckAchieveWait,

		PickelOverDialogInit,
		PickelOverDialogWait,

		ExpandInit,
		ExpandWait,

		FadeInInit,
		FadeInWait,

		AssetInit,
		AssetWait,

		ReloadGachaListAllInit,
		ReloadGachaListAllWait,

		ReloadGachaBannerInit,
		ReloadGachaBannerWait,

		ChangeShop,

		GetFreeJem,

		PlatinumPickelSelectInit,
		PlatinumPickelSelectWait,

		NetPickelInit_AfterPlatinum,
		NetPickelWait_AfterPlatinum,

		UseTicket_Init,
		UseTicket_Wait,

		End
	}

	/// <summary>
	/// Draw kind, cast directly from GachaData.type, so the implicit values matter: None 0, Low 1,
	/// Mid 2, High 3, Low_Mat 4, Platinum 5. setupIronpotList compares type with the literal 2,
	/// which is Mid.
	/// </summary>
	public enum eIronpotRank
	{
		None,
		Low,
		Mid,
		High,
		Low_Mat,
		Platinum,
	}
	/// <summary>
	/// Currency ids. The int value is sent with the draw requests and built into animation sprite
	/// names with ToString("000"), so the values must match both. Ticket is pinned to 6.
	/// </summary>
	public enum eStoneType
	{
		GachaPoint,
		Jem,
		FreeJem,
		Ticket = 6,
	}
	/// <summary>
	/// Number of draws per press. The value indexes both sc_iGachaDrawNum and gachaButtonList_
	/// (slots 1 to 3), and eMax bounds the loops over both.
	/// </summary>
	public enum eGachaNumType
	{
		eNone,
		eOne,
		eFive,
		eTen,
		eMax,
	}
	/// <summary>
	/// Currency mix of a draw as returned by GetGachaCostType. The switches in this class pay
	/// eNijinoshizuku with FreeJem and let eJemPlusNiji use both Jem and FreeJem.
	/// </summary>
	public enum eGachaCostType
	{
		eStone,
		eJem,
		eNijinoshizuku,
		eJemPlusNiji,
		eNone,
	}

	/// <summary>
	/// One slot of a box, built from box data by GachaInfo or used directly by the list panel.
	/// </summary>
	public class BoxPickelInfo
	{
		public UserPickel Info = null;
		public int Num = 0;
		public int Max = 0;

		/// <summary>
		/// A negative id leaves Info null, and null-Info slots are skipped by the list builders and
		/// by GetBoxPickelNum. A level of 0 or less becomes 1.
		/// </summary>
		public BoxPickelInfo(int id,int lv,int num,int max,bool isEvent){
			if(lv <= 0){
				lv = 1;
			}
			if(0 <= id){
				Info = new UserPickel(0,id,lv,isEvent);
			}
			Num = num;
			Max = max;
		}
	}

	public class BoxInfo
	{
		public BoxPickelInfo[] PickelInfoList;
		public BoxInfo(){
		}

		/// <summary>
		/// Sums remaining (Num) and total (Max) over slots that have Info. Example: slots 3/5 and
		/// 0/2 plus one null-Info slot give myRestNum 3 and totalNum 7. PickelInfoList must be set
		/// before this is called.
		/// </summary>
		public void GetBoxPickelNum(out int myRestNum,out int totalNum){
			myRestNum = 0;
			totalNum = 0;
			for(int i=0;i<PickelInfoList.Length;i++){
				if(PickelInfoList[i].Info != null){
					myRestNum += PickelInfoList[i].Num;
					totalNum += PickelInfoList[i].Max;
				}
			}
		}
	}

	/// <summary>
	/// Panel listing the selected draw's box contents. setBoxInfo stores the data, Open rebuilds
	/// the rows from it, updateScrollView runs every frame while the panel is open, and Close
	/// clears the row textures and hides the panel.
	/// </summary>
	private class BoxGachaList
	{
		private enum eObject
		{
			BTN_CLOSE,
			IMG_TITLE,
			SCROLLVIEW,
			REMINING_BASE,
			PICKEL_INFO_LIST,
			PICKEL_INFO_BASE,
			PICKEL_INFO_LIST_RANGE,
			ARROW_PARENT,
			ARROW_TOP,
			ARROW_BOT,
			LABEL_INFO,
			RESET_BTN,
			TONE_DOWN,
		}		
		private string[] objectNameList = new string[]
		{ "option_btn_cls",
			"gacha_box_title",
			"gacha_box_pickle",
			"gb_frame_b_00_base",
			"gb_pickel_button_list",
			"gb_pickel_button_base",
			"gb_pickel_button_list_range",
			"gb_pickel_arrow",
			"gb_pickel_arrow_up",
			"gb_pickel_arrow_dw",
			"gacha_info_label_00",
			"gacha_box_reset",
			"gacha_box_reset_tonedown"
		};
		private eIronpotRank potRank_ = eIronpotRank.Low;

		readonly string GACHA_BOX_TITLE_SPRITE_NAME = "gacha_box_title";


		private GameObject gameObject_;
		private GameObject[] objectList_;

		/// <summary>
		/// Remaining-count labels. They are built beside each row in finite mode, and in repeating
		/// mode only when m_bMustBoxDisp is set.
		/// </summary>
		private List<ReminingObject> reminingList_;
		private List<PickelSelect.PickelObject> pickelObjectList_;
		private BoxInfo boxInfo_;

		private int pageNum_;
		/// <summary>
		/// isInfinity_ selects repeating scroll mode with row recycling; every call from
		/// updateBoxInfo passes true.
		/// </summary>
		private bool isInfinity_;
		private bool isFirstOpen_;
		private Vector3 initPos_;
		private int btnIdDetail_;
		/// <summary>
		/// m_bMustBoxDisp chooses the _00 title sprite, hides the info label and adds
		/// remaining-count labels. In updateBoxInfo only the High kind sets it.
		/// </summary>
		private bool m_bMustBoxDisp;
		private bool m_bReset;

		/// <summary>
		/// Scroll thresholds in list-local y. Once the list's y passes changeTop, the top rows are
		/// recycled downward, and once it falls below changeBot, the bottom rows move up. Both
		/// shift by CHANGE_INTERVAL_Y for each recycled pair of rows.
		/// </summary>
		private float changeTop;
		private float changeBot;
		/// <summary>
		/// For each built row, the PickelInfoList index it currently shows; recycling adds or
		/// subtracts PickelInfoList.Length.
		/// </summary>
		private List<int> scrollIdList_;
		/// <summary>
		/// scrollEndBot_ is set by checkTopObject when it runs out of data and blocks further
		/// checkTopObject work, and a successful checkBotObject clears it. scrollEndTop_ mirrors
		/// this for checkBotObject.
		/// </summary>
		private bool scrollEndTop_;
		private bool scrollEndBot_;
		/// <summary>
		/// Share of the scroll bar taken by one slot, 1/PickelInfoList.Length, which updateArrow
		/// uses as its margin. Example: 20 slots give 0.05.
		/// </summary>
		private float scrollOneItem_;

		/// <summary>
		/// Binds the close button to btnIdBack. The panel starts active but 2000 units above its
		/// scene position, out of view, and Open moves it back to initPos_.
		/// </summary>
		public BoxGachaList(GameObject go,int btnIdDetail,int btnIdBack){

			gameObject_ = go;
			btnIdDetail_ = btnIdDetail;

			objectList_ = Common.GetChildObjectList(gameObject_,objectNameList);

			ButtonMessage.Attach(objectList_[(int)eObject.BTN_CLOSE],btnIdBack);

			pickelObjectList_ = new List<PickelSelect.PickelObject>();
			reminingList_ = new List<ReminingObject>();
			scrollIdList_ = new List<int>();

			initPos_ = gameObject.transform.localPosition;
			gameObject.transform.localPosition = initPos_ + new Vector3(0,2000);

			gameObject.SetActive(true);
		}

		public GameObject gameObject{
			get{
				return gameObject_;
			}
		}

		public PickelSelect.PickelObject getPickelInfoObject(int idx){
			return pickelObjectList_[idx];
		}

		public BoxInfo boxInfo{
			get{
				return boxInfo_;
			}
		}

		/// <summary>
		/// Only stores the data and flags; nothing is rebuilt until Open. bRest enables the reset
		/// button and potRank picks the info label text.
		/// </summary>
		public void setBoxInfo(BoxInfo bInfo, bool infinity, bool bRest, eIronpotRank potRank, bool bMustBoxDisp = false){
			boxInfo_ = bInfo;
			isInfinity_ = infinity;
			isFirstOpen_ = false;
			m_bMustBoxDisp = bMustBoxDisp;
			m_bReset = bRest;
			potRank_ = potRank;

		}

		/// <summary>
		/// Moves the panel into view and sets up the reset button, title and rows. The reset button
		/// is disabled and toned down when the remaining count equals the total, so nothing has
		/// been drawn from the box yet. Example: sums of 10 of 10 disable it, 7 of 10 enable it.
		/// Unlike GetBoxPickelNum, these sums include null-Info slots.
		/// </summary>
		public void Open(){

			gameObject.transform.localPosition = initPos_;
			gameObject_.SetActive(true);

			if(isFirstOpen_){

				return;
			}

			if(m_bReset){
				objectList_[(int)eObject.RESET_BTN].SetActive(true);
				ButtonMessage.Attach(objectList_[(int)eObject.RESET_BTN],(int)eButtonId.ResetBtn);

				//リセットボタン
				int myRestNum = 0;
				int totalNum = 0;
				for(int i=0;i<boxInfo_.PickelInfoList.Length;i++){
					myRestNum += boxInfo_.PickelInfoList[i].Num;
					totalNum += boxInfo_.PickelInfoList[i].Max;
				}

				objectList_[(int)eObject.RESET_BTN].GetComponent<UIButton>().enabled = true;
				objectList_[(int)eObject.TONE_DOWN].SetActive(false);
				if(myRestNum == totalNum)
				{
					objectList_[(int)eObject.RESET_BTN].GetComponent<UIButton>().enabled = false;
					objectList_[(int)eObject.TONE_DOWN].SetActive(true);
				}
			}else{

				objectList_[(int)eObject.RESET_BTN].SetActive(false);
			}
			//ランク表記
			updateTitle();

			initPickelList();
			isFirstOpen_ = false;
			// The rows were just destroyed and recreated, so unused textures can be unloaded now.
			Resources.UnloadUnusedAssets();
		}

		/// <summary>
		/// The title sprite is the base name plus _00 when remaining counts are shown, otherwise
		/// _01 with the info label visible. MakePixelPerfect resizes the sprite to the new image.
		/// </summary>
		private void updateTitle(){
			if(m_bMustBoxDisp){
				objectList_[(int)eObject.IMG_TITLE].GetComponent<UISprite>().spriteName = GACHA_BOX_TITLE_SPRITE_NAME + "_00" ;
				objectList_[(int)eObject.IMG_TITLE].GetComponent<UISprite>().MakePixelPerfect();
				objectList_[(int)eObject.LABEL_INFO].SetActive(false);
			}else{
				objectList_[(int)eObject.IMG_TITLE].GetComponent<UISprite>().spriteName = GACHA_BOX_TITLE_SPRITE_NAME + "_01" ;
				objectList_[(int)eObject.IMG_TITLE].GetComponent<UISprite>().MakePixelPerfect();
				objectList_[(int)eObject.LABEL_INFO].SetActive(true);
			}

			switch(potRank_){
			case eIronpotRank.Low_Mat:
			objectList_[(int)eObject.LABEL_INFO].GetComponent<UILabel>().text = Message.Instance.getMessage("pickelmanage", 21);
				break;
			case eIronpotRank.Platinum:
			objectList_[(int)eObject.LABEL_INFO].GetComponent<UILabel>().text = Message.Instance.getMessage("pickelmanage", 20)+"\n"+Message.Instance.getMessage("pickelmanage", 37);
					break;
			default:
			objectList_[(int)eObject.LABEL_INFO].GetComponent<UILabel>().text = Message.Instance.getMessage("pickelmanage", 20);
				break;
			}
		}

		/// <summary>
		/// Clearing each row's texture first lets UnloadUnusedAssets free the images once the panel
		/// is hidden.
		/// </summary>
		public void Close(){

			//写真テクスチャ解除
			for (int i=0; i<pickelObjectList_.Count; i++) {
				if (pickelObjectList_ [i].pickelTex == null) {
					continue;
				}
				pickelObjectList_ [i].pickelTex.mainTexture = null;
			}
			gameObject_.SetActive(false);
			Resources.UnloadUnusedAssets();
		}

		/// <summary>
		/// Destroys the previous rows while keeping the scroll range widget, then clones the row
		/// and remaining-count templates for every slot with Info. The templates are switched on
		/// only while cloning so the clones start active, and switched off again afterwards.
		/// </summary>
		private void initPickelList(){

			foreach(Transform child in objectList_[(int)eObject.PICKEL_INFO_LIST].transform)
			{
				if(child.gameObject.Equals(objectList_[(int)eObject.PICKEL_INFO_LIST_RANGE]) == true){

					continue;
				}

				child.gameObject.SetActive(false);
				GameObject.Destroy(child.gameObject);
			}
			pickelObjectList_.Clear();
			reminingList_.Clear();
			scrollIdList_.Clear();

			objectList_[(int)eObject.PICKEL_INFO_BASE].SetActive(true);
			objectList_[(int)eObject.REMINING_BASE].SetActive(true);

			// Repeating mode records each row's slot index in scrollIdList_, aligned with
			// pickelObjectList_, so recycling knows what each row shows.
			if(isInfinity_){

				int num = boxInfo_.PickelInfoList.Length/2;
				num += (boxInfo.PickelInfoList.Length % 2 == 1 )? 1:0;

				for(int idx=0; idx<boxInfo_.PickelInfoList.Length ;idx++){

					if(boxInfo_.PickelInfoList[idx].Info == null){
						continue;
					}

					addPickelObjectList(idx, boxInfo_.PickelInfoList[idx]);
					if(m_bMustBoxDisp){
						addReminingObject(idx, boxInfo_.PickelInfoList[idx]);
					}
					scrollIdList_.Add(idx);
				}

			}else{

				for(int idx=0; idx<boxInfo_.PickelInfoList.Length ;idx++){

					if(boxInfo_.PickelInfoList[idx].Info == null){
						continue;
					}
					addPickelObjectList(idx, boxInfo_.PickelInfoList[idx]);
					addReminingObject(idx, boxInfo_.PickelInfoList[idx]);
				}
			}
			
			initScrollView();
			
			objectList_[(int)eObject.PICKEL_INFO_BASE].SetActive(false);
			objectList_[(int)eObject.REMINING_BASE].SetActive(false);
		}

		/// <summary>
		/// Places row idx in a two-column grid: x = -157 + 314*(idx%2) and y = step*(idx/2). The
		/// step is -153 in repeating mode without counts, otherwise -163. Example: idx 5 with step
		/// -163 gives (157, -326). The row's name is the template name without its _base suffix,
		/// plus _idx.
		/// </summary>
		private void addPickelObjectList(int idx, BoxPickelInfo picInfo){

			Vector3 initPos = new Vector3(-157, 0);
			Vector3 idxUnit = new Vector3(314, (isInfinity_ && !m_bMustBoxDisp)? -153:-163 );
			string objName = objectList_[(int)eObject.PICKEL_INFO_BASE].name.Remove(objectList_[(int)eObject.PICKEL_INFO_BASE].name.Length - "_base".Length);

			PickelSelect.PickelObject buffer = new PickelSelect.PickelObject(
				NGUITools.AddChild(objectList_[(int)eObject.PICKEL_INFO_LIST], objectList_[(int)eObject.PICKEL_INFO_BASE])
			);

			buffer.obj.name = objName + "_" + idx;
			buffer.obj.transform.localPosition = initPos + new Vector3( idxUnit.x * (idx%2), idxUnit.y * (idx/2));
			
			// The button subId is the row's position in pickelObjectList_, not the slot index.
			// BoxDetail uses it through selectIndex_ to index pickelObjectList_.
			ButtonMessage.Attach(buffer.obj, btnIdDetail_, pickelObjectList_.Count);
			ButtonMessage.Attach(Common.GetChildObject(buffer.obj, "psw_pb_detail_btn"),btnIdDetail_, pickelObjectList_.Count);
			buffer.data = picInfo.Info;

			// Lets drags that start on a row scroll the list.
			buffer.obj.AddComponent<UIDragScrollView>();

			pickelObjectList_.Add(buffer);
		}

		/// <summary>
		/// Remaining-count label for slot idx. It sits on the same grid as the rows but 80 units
		/// lower, with a fixed -163 step. Example: idx 2 lands at (-157, -243).
		/// </summary>
		private void addReminingObject(int idx, BoxPickelInfo picInfo){

			Vector3 initPos = new Vector3(-157, -80);
			Vector3 idxUnit = new Vector3(314, -163);
			string objName = objectList_[(int)eObject.PICKEL_INFO_BASE].name.Remove(objectList_[(int)eObject.REMINING_BASE].name.Length - "_base".Length);

			GameObject buffer = NGUITools.AddChild(objectList_[(int)eObject.PICKEL_INFO_LIST],objectList_[(int)eObject.REMINING_BASE]);
			buffer.name = objName + "_" + idx;
			buffer.transform.localPosition = initPos + new Vector3( idxUnit.x * (idx%2), idxUnit.y * (idx/2));

			ReminingObject data = new ReminingObject(buffer);

			reminingList_.Add(data);

			data.setText(picInfo.Num,picInfo.Max);
		}

		/// <summary>
		/// Row pitch used by the recycling logic and by the scroll range height.
		/// </summary>
		const float CHANGE_INTERVAL_Y = 153;
		/// <summary>
		/// Returns the list to its top with clip offset 0. In repeating mode, scrolling and arrows
		/// are enabled only with more than PICKEL_OBJECT_VIEW_NUM rows. The range widget is sized
		/// to (Length-1)/2 rows of 153, with the division done in integers. Example: 13 slots give
		/// a height of 6*153 = 918, centred at y -459.
		/// </summary>
		private void initScrollView(){

			UIScrollView scrollView = objectList_[(int)eObject.PICKEL_INFO_LIST].GetComponent<UIScrollView>();
			Vector3 scrollPos = objectList_[(int)eObject.PICKEL_INFO_LIST].transform.localPosition;
			scrollView.ResetPosition();

			changeTop = CHANGE_INTERVAL_Y;
			changeBot = 0;

			objectList_[(int)eObject.PICKEL_INFO_LIST].transform.localPosition = new Vector3(scrollPos.x,0);
			scrollView.panel.clipOffset = new Vector2(0,0);

			if(isInfinity_){

				scrollView.enabled = pickelObjectList_.Count > PICKEL_OBJECT_VIEW_NUM;

				objectList_[(int)eObject.ARROW_PARENT].SetActive(scrollView.enabled);
				objectList_[(int)eObject.PICKEL_INFO_LIST_RANGE].SetActive(true);
				int range = (int)((boxInfo_.PickelInfoList.Length-1) /2 * CHANGE_INTERVAL_Y);
				Vector3 rangePos = objectList_[(int)eObject.PICKEL_INFO_LIST_RANGE].transform.localPosition;
				rangePos.y = -range/2;
				objectList_[(int)eObject.PICKEL_INFO_LIST_RANGE].GetComponent<UIWidget>().height = range;
				objectList_[(int)eObject.PICKEL_INFO_LIST_RANGE].transform.localPosition = rangePos;

				scrollOneItem_ = 1.0f/boxInfo_.PickelInfoList.Length;
				scrollEndTop_ = true;
				scrollEndBot_ = false;

			}else{

				scrollView.enabled = false;
				objectList_[(int)eObject.PICKEL_INFO_LIST_RANGE].SetActive(false);
				objectList_[(int)eObject.ARROW_PARENT].SetActive(false);
			}
		}
		/// <summary>
		/// Called every frame from UpdateBoxDialog. Finite mode pins the list at y 0 so it cannot
		/// be dragged away. Repeating mode with enough rows updates the arrows and runs at most one
		/// recycling direction per frame, trying the top first.
		/// </summary>
		public void updateScrollView(){

			if(!isInfinity_){
				UIScrollView scrollView = objectList_[(int)eObject.PICKEL_INFO_LIST].GetComponent<UIScrollView>();
				Vector3 scrollPos = objectList_[(int)eObject.PICKEL_INFO_LIST].transform.localPosition;
				if(objectList_[(int)eObject.PICKEL_INFO_LIST].transform.localPosition.y != 0){
					objectList_[(int)eObject.PICKEL_INFO_LIST].transform.localPosition = new Vector3(scrollPos.x,0);
					scrollView.panel.clipOffset = new Vector2(0,0);
				}
				return;
			}

			if(pickelObjectList_.Count <= PICKEL_OBJECT_VIEW_NUM)
				return;

			updateArrow();

			float y = objectList_[(int)eObject.PICKEL_INFO_LIST].transform.localPosition.y;

			if(!checkTopObject(y)){
				checkBotObject(y);
			}
		}

		/// <summary>
		/// Moves row idx one pitch below the row two slots earlier in wrap order, which is the same
		/// column one row up. With moveBot false it goes one pitch above the row two slots later.
		/// Example: 12 slots, idx 0, moveBot: checkIdx = (0+10)%12 = 10, and the row goes 153 below
		/// row 10.
		/// </summary>
		private void moveObject(int idx,bool moveBot){

			if(moveBot){
				int checkIdx = (idx + boxInfo_.PickelInfoList.Length - 2)%boxInfo_.PickelInfoList.Length;
				Vector3 newPos = pickelObjectList_[checkIdx].obj.transform.localPosition - new Vector3(0,CHANGE_INTERVAL_Y);
				pickelObjectList_[idx].obj.transform.localPosition = newPos;
			}else{
				int checkIdx = (idx + 2)%boxInfo_.PickelInfoList.Length;
				Vector3 newPos = pickelObjectList_[checkIdx].obj.transform.localPosition + new Vector3(0,CHANGE_INTERVAL_Y);
				pickelObjectList_[idx].obj.transform.localPosition = newPos;
			}
		}

		/// <summary>
		/// Runs when the list has scrolled past changeTop. aboveIdx is the first row of the pair
		/// that left the top: ((changeTop/153)-1)*2-2. Example: changeTop 459 gives pair 2, which
		/// must sit at y -(459-306) = -153 before it is recycled. The thresholds then advance one
		/// pitch and the method calls itself, so a fast scroll handles several pairs in one frame.
		/// </summary>
		private bool checkTopObject(float y){

			if(scrollEndBot_){
				return false;
			}

			if(y > changeTop){
				int aboveIdx = ((int)(changeTop / CHANGE_INTERVAL_Y) - 1) * 2 - 2;

				if(0 <= aboveIdx){

					int tgtIdx = aboveIdx % boxInfo_.PickelInfoList.Length;
					float ojjY = pickelObjectList_[tgtIdx].obj.transform.localPosition.y;
					if((int)ojjY == -(int)(changeTop - 306)){

						// Recycling needs the slot index, after adding Length, to stay within
						// 0..Length-1. Otherwise the end has been reached and scrollEndBot_ stops
						// further top checks.
						if(scrollIdList_[tgtIdx]+boxInfo_.PickelInfoList.Length < 0
						|| scrollIdList_[tgtIdx]+boxInfo_.PickelInfoList.Length >= boxInfo_.PickelInfoList.Length){
							scrollEndBot_ = true;
						}else{
							bool value = !(boxInfo_.PickelInfoList[scrollIdList_[tgtIdx]] == null);
							scrollEndTop_ = false;
							scrollIdList_[tgtIdx]+=boxInfo_.PickelInfoList.Length;

							//１つ目
							pickelObjectList_[tgtIdx].obj.SetActive(value);
							//１つ目は情報を更新
							if(value){
								pickelObjectList_[tgtIdx].data = boxInfo_.PickelInfoList[scrollIdList_[tgtIdx]].Info;
							}

							// The second row of the pair follows. If its new slot index is out of
							// range, it is hidden but still moved, and the bottom end is flagged.
							moveObject(tgtIdx,true);
							tgtIdx++;
							scrollIdList_[tgtIdx]+=boxInfo_.PickelInfoList.Length;
							
							//２つ目
							if(0 <= scrollIdList_[tgtIdx]
							&& scrollIdList_[tgtIdx] < boxInfo_.PickelInfoList.Length){
								value = !(boxInfo_.PickelInfoList[scrollIdList_[tgtIdx]] == null);
								pickelObjectList_[tgtIdx].obj.SetActive(value);
								//情報更新
								if(value){
									pickelObjectList_[tgtIdx].data = boxInfo_.PickelInfoList[scrollIdList_[tgtIdx]].Info;
								}
								moveObject(tgtIdx,true);
							}else{

								//存在してないときは描画しない
								pickelObjectList_[tgtIdx].obj.SetActive(false);
								moveObject(tgtIdx,true);
								scrollEndBot_ = true;
							}
						}
					}
					
				}
				changeTop += CHANGE_INTERVAL_Y;
				changeBot += CHANGE_INTERVAL_Y;
				checkTopObject(y);
				return true;
			}

			return false;
		}

		/// <summary>
		/// Mirror of checkTopObject for scrolling back. When y drops below changeBot, the pair is
		/// moved above and its slot indexes are reduced by Length. The expected position is
		/// -(changeBot + 153*(Length/2 - 2)). Example: 12 slots and changeBot 306 check pair 0 at y
		/// -918.
		/// </summary>
		private bool checkBotObject(float y){

			if(scrollEndTop_){
				return false;
			}

			if(y < changeBot){
				int aboveIdx = ((int)(changeBot / CHANGE_INTERVAL_Y) - 1) * 2 - 2;
				
				if(0 <= aboveIdx){
					
					int tgtIdx = aboveIdx % boxInfo_.PickelInfoList.Length;
					float ojjY = pickelObjectList_[tgtIdx].obj.transform.localPosition.y;
					if((int)ojjY == -(int)(changeBot + CHANGE_INTERVAL_Y * (boxInfo_.PickelInfoList.Length /2 -2))){
						if(scrollIdList_[tgtIdx]-boxInfo_.PickelInfoList.Length < 0
						|| scrollIdList_[tgtIdx]-boxInfo_.PickelInfoList.Length >= boxInfo_.PickelInfoList.Length){
							scrollEndTop_ = true;
						}else{
							bool value = !(boxInfo_.PickelInfoList[scrollIdList_[tgtIdx]] == null);
							scrollEndBot_ = false;
							scrollIdList_[tgtIdx]-=boxInfo_.PickelInfoList.Length;
						
							//１つ目
							pickelObjectList_[tgtIdx].obj.SetActive(value);
							//情報更新
							if(value){
								pickelObjectList_[tgtIdx].data = boxInfo_.PickelInfoList[scrollIdList_[tgtIdx]].Info;
							}
							
							moveObject(tgtIdx,false);
							tgtIdx++;
							scrollIdList_[tgtIdx]-=boxInfo_.PickelInfoList.Length;
							

							
							//２つ目
							if(0 <= scrollIdList_[tgtIdx]
							&& scrollIdList_[tgtIdx] < boxInfo_.PickelInfoList.Length){
								value = !(boxInfo_.PickelInfoList[scrollIdList_[tgtIdx]] == null);

								pickelObjectList_[tgtIdx].obj.SetActive(true);
								//情報更新
								if(value){
									pickelObjectList_[tgtIdx].data = boxInfo_.PickelInfoList[scrollIdList_[tgtIdx]].Info;
								}
								moveObject(tgtIdx,false);
							}else{
								//存在してないときは描画しない
								pickelObjectList_[tgtIdx].obj.SetActive(false);
								moveObject(tgtIdx,false);
								scrollEndTop_ = true;
							}
						}
					}	
				}
				changeTop -= CHANGE_INTERVAL_Y;
				changeBot -= CHANGE_INTERVAL_Y;
				checkBotObject(y);
				return true;
			}
			return false;
		}

	/// <summary>
	/// The top arrow shows while the scroll bar value is above one slot's share, and the bottom
	/// arrow while it is below 1 minus that share. Example with 20 slots: top above 0.05, bottom
	/// below 0.95.
	/// </summary>
	private void updateArrow(){

			UIScrollView scrollView = objectList_[(int)eObject.PICKEL_INFO_LIST].GetComponent<UIScrollView>();
			objectList_[(int)eObject.ARROW_TOP].SetActive(scrollView.verticalScrollBar.value > scrollOneItem_);
			objectList_[(int)eObject.ARROW_BOT].SetActive(scrollView.verticalScrollBar.value < 1 - scrollOneItem_);
		}
	}

	/// <summary>
	/// Purchase window for more storage, created lazily by expandPurchaseInit. While phase_ is
	/// ExpandWait it receives every button message.
	/// </summary>
	Purchase.ExpandPurchaseSelect expandPurchase_;

	/// <summary>
	/// Snapshot of one exchange entry for the confirm window and the detail view. A non-null Tex
	/// shows the texture, and a non-empty ItemSpriteName shows the sprite instead.
	/// </summary>
	public class ItemData
	{
		public int TradeId;
		public int GoodsId;
		public string Name;
		public string RaritySpriteName;
		public string ItemSpriteName;
		public Texture Tex;
		public bool IsPickel;
		public UserPickel PickData;

		public ItemData(){
		}
	}

	/// <summary>
	/// One row of the exchange list, filled from an apiData_ChangeShop entry. Images for UserPickel
	/// and decoration goods load through coroutines, and IsAssetWait reports when one is still
	/// waiting.
	/// </summary>
	private class ChangeShopListItem
	{
		private enum eObject
		{
			ITEM_NAME,
			RARITY,
			ITEM_SPRITE,
			ITEM_TEXTURE,
			DETAIL_BTN,
			RING_COST,
			NUMTIMES_LIMIT,
			LIMIT_TIME,
			CHANGE_BTN,
			CHANGE_TONEDOWN,
		}
		private string[] objectNameList = new string[]
		{"gacha_item_name_label",
			"rarity_n",
			"gacha_item_sprite",
			"gacha_item_texture",
			"gacha_item_list_detail_btn",
			"gacha_item_change_ticket_cost_label",
			"gacha_item_list_numtimes_limit_label",
			"gacha_item_list_time_limit_label",
			"gacha_item_change_btn",
			"gacha_item_change_tonedown"
		};
		private readonly Color RedTextColor = new Color(255.0f,0.0f,0.0f);
		private readonly Color BlackTextColor = new Color(0.0f,0.0f,0.0f);

		private GameObject gameObject_;
		private GameObject[] objectList_;
		private JapaneseTimeSpan JpTs_;
		private ItemData ItemData_;
		private bool isAssetWait_;

		/// <summary>
		/// A null ShopData leaves the row unbound. The detail button is shown only for goods types
		/// 4 and 8, the two types that SetShopData builds as UserPickel. idx is the row's position
		/// among the shown entries and comes back as selectIndex_.
		/// </summary>
		public ChangeShopListItem(GameObject go, apiData_ChangeShop ShopData, JapaneseTimeSpan JpTs, int idx)
		{
			isAssetWait_ = false;

			if(ShopData != null)
			{
				bool IsConsumeButton = ShopData.goods_item_type == 4 || ShopData.goods_item_type == 8;
				gameObject_ = go;
				JpTs_ = JpTs;

				objectList_ = Common.GetChildObjectList(gameObject_,objectNameList);

				ButtonMessage.Attach(objectList_[(int)eObject.DETAIL_BTN],(int)eButtonId.ChangeShopItemDetail,idx);
				objectList_[(int)eObject.DETAIL_BTN].SetActive(IsConsumeButton);

				ButtonMessage.Attach(objectList_[(int)eObject.CHANGE_BTN],(int)eButtonId.ChangeShopBtn,idx);
				SetShopData(ShopData);
			}
		}
		public GameObject gameObject{
			get{
				return gameObject_;
			}
		}

		public ItemData ItemData{
			get{
				return ItemData_;
			}
		}

		public bool IsAssetWait{
			get{
				return isAssetWait_;
			}
		}

		/// <summary>
		/// Picks the row's look by goods_item_type. Types not listed, or type 9 with an unknown
		/// ticket, leave the name and image untouched. Types 4/8 and 5 start coroutines on
		/// SystemRoot.SceneManagerScript, since this class is not a MonoBehaviour. Cost, limit and
		/// end time are filled for every type.
		/// </summary>
		private void SetShopData(apiData_ChangeShop ShopData)
		{
			ItemData_ = new ItemData();
			ItemData_.TradeId = ShopData.trade_id;
			ItemData_.GoodsId = ShopData.goods_id;

			//商品の種類
			switch(ShopData.goods_item_type)
			{
				case 3:
					SetItemData(Message.Instance.getMessage("decoration",12),"item_shizuku",ShopData.get_item_count);
					break;
				case 4:
				case 8:
					UserPickel PickelData = new UserPickel(0,ShopData.goods_item_id,1,false);
					SystemRoot.SceneManagerScript.StartCoroutine(SetPickelData(PickelData,ShopData.get_item_count));
					break;
				case 5:
					DecorationData Data = DecorationDataList.Instance.getDecorationData(ShopData.goods_item_id);
					SystemRoot.SceneManagerScript.StartCoroutine(SetDecorationData(Data,ShopData.get_item_count));
					break;
				case 9:
					TicketInfo info = TicketListMng.GetTicketInfo(ShopData.goods_item_id);
					if( info != null )
					{
						SetItemData(info.strName, "item_coupon", ShopData.get_item_count);
					}
					break;
			}

			SetChangeItemInfo(ShopData);
		}

		/// <summary>
		/// Sprite-only look. The label is Name x Count, for example "Name x 3", the rarity and
		/// texture are hidden, and Tex is cleared.
		/// </summary>
		private void SetItemData(string Name, string ItemSpriteName, int Count)
		{
			string ButtonLabel = Name + " x " + Count.ToString();
			objectList_[(int)eObject.ITEM_NAME].SetActive(true);
			objectList_[(int)eObject.ITEM_NAME].GetComponent<UILabel>().text = ButtonLabel;
			ItemData_.Name = ButtonLabel;

			objectList_[(int)eObject.RARITY].SetActive(false);
			objectList_[(int)eObject.ITEM_TEXTURE].SetActive(false);
			ItemData_.Tex = null;

			objectList_[(int)eObject.ITEM_SPRITE].SetActive(true);
			objectList_[(int)eObject.ITEM_SPRITE].GetComponent<UISprite>().spriteName = ItemSpriteName;
			ItemData_.ItemSpriteName = ItemSpriteName;
		}

		/// <summary>
		/// Texture look with rarity. ItemSpriteName is set to empty, which OpenConfirmWindow reads
		/// as "use the texture". A null Tex leaves the texture object as it was; SetPickelData
		/// passes null and activates the texture itself.
		/// </summary>
		private void SetItemData(string Name,string RaritySpriteName,Texture Tex, int Count, bool IsPickel = false)
		{
			string ButtonLabel = Name + " x " + Count.ToString();
			objectList_[(int)eObject.ITEM_NAME].SetActive(true);
			objectList_[(int)eObject.ITEM_NAME].GetComponent<UILabel>().text = ButtonLabel;
			ItemData_.Name = ButtonLabel;

			objectList_[(int)eObject.RARITY].SetActive(true);
			objectList_[(int)eObject.RARITY].GetComponent<UISprite>().spriteName = RaritySpriteName;
			ItemData_.RaritySpriteName = RaritySpriteName;

			if(Tex != null)
			{
				objectList_[(int)eObject.ITEM_TEXTURE].SetActive(true);
				objectList_[(int)eObject.ITEM_TEXTURE].GetComponent<UITexture>().mainTexture = Tex;
				ItemData_.Tex = Tex;
			}
			objectList_[(int)eObject.ITEM_SPRITE].SetActive(false);
			ItemData_.ItemSpriteName = string.Empty;

			ItemData_.IsPickel = IsPickel;
		}

		/// <summary>
		/// Polls every frame until the decoration's icon exists, then fills the row. isAssetWait_
		/// turns true only after the first failed poll, so an icon that is already loaded does not
		/// mark the row as waiting.
		/// </summary>
		private IEnumerator SetDecorationData(DecorationData Data,int Count)
		{
			while(Data.GetIconTexture() == null)
			{
				isAssetWait_ = true;
				yield return null;
			}
			SetItemData(Data.GetFurnitureName(),Data.GetRarity(),Data.GetIconTexture(),Count);
			isAssetWait_ = false;
		}

		/// <summary>
		/// Fills the labels at once, asks GameCommon for the small image, and after a 0.1 second
		/// delay polls the texture every frame. isAssetWait_ stays false during that delay. Tex and
		/// PickData are stored only once the image has arrived, and the detail views read PickData.
		/// </summary>
		private IEnumerator SetPickelData(UserPickel PickelData,int Count)
		{
			SetItemData(PickelData.Name,PickelData.getRareSpriteName(),null,Count,true);

			objectList_[(int)eObject.ITEM_TEXTURE].SetActive(true);
			GameCommon.ChangePickelImage(objectList_[(int)eObject.ITEM_TEXTURE].GetComponent<UITexture>(), PickelData, AssetManager.ePicType.Small,true);
			yield return new WaitForSeconds(0.1f);
			while(objectList_[(int)eObject.ITEM_TEXTURE].GetComponent<UITexture>().mainTexture == null)
			{
				isAssetWait_ = true;
				yield return null;
			}
			isAssetWait_ = false;
			ItemData_.Tex = objectList_[(int)eObject.ITEM_TEXTURE].GetComponent<UITexture>().mainTexture;
			ItemData_.PickData = PickelData;
			yield return null;
		}

		/// <summary>
		/// The cost label turns red when UserInfo.RingNum is below consume_item_count. The change
		/// button loses its collider and gets the tone-down cover when rings are short or
		/// exchange_count is 0 or less. Example: 40 rings against a cost of 50 disable it. end_date
		/// is parsed with the shown format and falls back to DateTime.MinValue.
		/// </summary>
		private void SetChangeItemInfo(apiData_ChangeShop ShopData)
		{
			int RingCost = ShopData.consume_item_count;
			int ShopLimit = ShopData.exchange_count;

			objectList_[(int)eObject.RING_COST].GetComponent<UILabel>().text = RingCost.ToString();
			bool IsInputMinus = (UserInfo.RingNum < RingCost);
			if(IsInputMinus)
			{
				objectList_[(int)eObject.RING_COST].GetComponent<UILabel>().color = RedTextColor;
			}
			else
			{
				objectList_[(int)eObject.RING_COST].GetComponent<UILabel>().color = BlackTextColor;
			}
			objectList_[(int)eObject.NUMTIMES_LIMIT].GetComponent<UILabel>().text = String.Format(Message.Instance.getMessage("common",64 ),ShopLimit) + Message.Instance.getMessage("common",72);
			bool IsOverShopLimit = (ShopLimit <= 0);
			bool IsActiveButton = !IsInputMinus && !IsOverShopLimit;

			objectList_[(int)eObject.CHANGE_BTN].GetComponent<BoxCollider>().enabled = IsActiveButton;
			objectList_[(int)eObject.CHANGE_BTN].GetComponent<UIButton>().disabledColor = new Color(255.0f,255.0f,255.0f);
			objectList_[(int)eObject.CHANGE_TONEDOWN].SetActive(!IsActiveButton);
			DateTime EndDate = Common.ConvertToDateTime(ShopData.end_date,DateTime.MinValue,"yyyy-MM-dd HH:mm:ss");
			GetLimitText(EndDate);
		}

		/// <summary>
		/// Time left is the end time minus server now. When the best unit is weeks but the days are
		/// not a whole number of weeks per sc_iDaysPerWeek, the largest unit is capped at days;
		/// otherwise any unit may be used. JpTs_ is shared by all rows but is read right after
		/// being set, so each row gets its own text.
		/// </summary>
		private void GetLimitText(DateTime LimitTime)
		{
			TimeSpan Post = LimitTime - Common.nowServerTime;

			if(JapaneseTimeSpan.GetFitTimeUnit(Post,eTimeUnit.EnumMax) == eTimeUnit.Week)
			{
				if((Post.Days % JapaneseTimeSpan.sc_iDaysPerWeek) != 0)
				{
					JpTs_.SetTime_MaxMin(Post,eTimeUnit.Day,eTimeUnit.Second);
				}
				else
				{
					JpTs_.SetTime_MaxMin(Post,eTimeUnit.EnumMax,eTimeUnit.Second);
				}
			}
			else
			{
				JpTs_.SetTime_MaxMin(Post,eTimeUnit.EnumMax,eTimeUnit.Second);
			}

			string timeString = JpTs_.GetTimeAndUnitString();
			objectList_[(int)eObject.LIMIT_TIME].GetComponent<UILabel>().text = String.Format(Message.Instance.getMessage("common",64 ),timeString);
		}
	}

	/// <summary>
	/// Exchange dialog. It builds one ChangeShopListItem per buyable entry, sends buy requests and
	/// shows the confirm window. The first row reuses the bar template object itself, and later
	/// rows are clones of it.
	/// </summary>
	private class ChangeShop
	{
		private enum eObject
		{
			CHANGE_RING_MY_LABEL,
			CHANGE_WIN01,
			CHANGE_WIN00_BTN_CLS,
			CHANGE_ITEM_LIST_PARRENT,
			CHANGE_ITEM_LIST_BAR,
			CHANGE_ITEM_GET_DETAIL_BTN,
			CHANGE_ITEM_GET_NAME,
			CHANGE_ITEM_GET_TEX,
			CHANGE_ITEM_GET_SPRITE,
			CHANGE_ITEM_GET_OK,
			CHANGE_ITEM_GET_RARITY,
			CHANGE_ITEM_GET_LABEL,
		}
		private string[] objectNameList = new string[]
		{
			"gacha_item_change_ticket_my_label",
			"gacha_item_change_win01",
			"gacha_item_change_win00_btn_cls",
			"gacha_item_list_grid",
			"gacha_item_list_bar",
			"gacha_item_get_detail_btn",
			"gacha_item_get_lname_label",
			"gacha_item_get_texture",
			"gacha_item_get_sprite",
			"gacha_item_change_win01_OK_button",
			"gacha_item_win_rarity",
			"gacha_item_change_win01_message_label02"
		};

		private GameObject gameObject_;
		private GameObject[] objectList_;
		private CAPIData_ChangeShop ChangeShopDataList_;
		private List<ChangeShopListItem> ChangeShopList_;
		private JapaneseTimeSpan JpTs_ = new JapaneseTimeSpan();
		private DateTime StartDate;
		private DateTime endDate;

		/// <summary>
		/// Wires the close and OK buttons, hides the confirm window and builds the first list.
		/// </summary>
		public ChangeShop(GameObject go, CParamChangeShop ParamChangeShop)
		{
			gameObject_ = go;
			objectList_ = Common.GetChildObjectList(gameObject_,objectNameList);
			ButtonMessage.Attach(objectList_[(int)eObject.CHANGE_WIN00_BTN_CLS],(int)eButtonId.ChangeShopClose);
			ButtonMessage.Attach(objectList_[(int)eObject.CHANGE_ITEM_GET_OK],(int)eButtonId.ChangeShopOkBtn);
			objectList_[(int)eObject.CHANGE_WIN01].SetActive(false);

			SetChangeShop(ParamChangeShop);
		}
		public GameObject gameObject{
			get{
				return gameObject_;
			}
		}
		public List<ChangeShopListItem> ChangeShopList{
			get{
				return ChangeShopList_;
			}
		}
		/// <summary>
		/// Refreshes the ring count and rebuilds the list; used on first open and again after each
		/// purchase.
		/// </summary>
		public void SetChangeShop(CParamChangeShop ParamChangeShop)
		{
			SetRingCount(UserInfo.RingNum);
			CreateChangeShopList(ParamChangeShop.trade,ParamChangeShop.trade_count);
		}
		private void SetRingCount(int Count)
		{
			objectList_[(int)eObject.CHANGE_RING_MY_LABEL].GetComponent<UILabel>().text = Count.ToString();
		}

		/// <summary>
		/// Sorts the received list in place by ascending sort_no. It then adds a row for each entry
		/// that costs USE_STONE and is inside its start and end period. ListNum counts only the
		/// added rows, so a row's idx matches its position in ChangeShopList_. The grid is
		/// re-enabled so it lays out the new rows.
		/// </summary>
		private void CreateChangeShopList(CAPIData_ChangeShop ChangeShopDataList, CAPIData_ChangeShopTradeCount ChangeShopTradeCount)
		{
			if(ChangeShopList_ == null)
			{
				ChangeShopList_ = new List<ChangeShopListItem>();
			}
			ChangeShopList_.Clear();
			ChangeShopDataList_ = ChangeShopDataList;
			ChangeShopDataList_.list.Sort(
				(apiData_ChangeShop data1, apiData_ChangeShop data2)
				=>{
					return (data1.sort_no - data2.sort_no);
				}
			);
			int ListNum = 0;
			bool IsActiveList = false;

			if(ChangeShopDataList_.list != null)
			{
				foreach (apiData_ChangeShop Data in ChangeShopDataList_.list)
				{
					if(Data != null)
					{
						if(Data.consume_item_id != USE_STONE)
						{
							continue;
						}

						if(Common.IsStartPeriod(Data.start_date) && !Common.IsEndPeriod(Data.end_date))
						{
							CreateListItem(GetCurrentShopData(Data,ChangeShopTradeCount),ListNum);
							IsActiveList = true;
							ListNum++;
						}
					}
				}
			}
			if(IsActiveList)
			{
				objectList_[(int)eObject.CHANGE_ITEM_LIST_PARRENT].GetComponent<UIGrid>().enabled = true;
			}
			objectList_[(int)eObject.CHANGE_ITEM_LIST_PARRENT].SetActive(IsActiveList);
		}

		/// <summary>
		/// The first row takes over the template bar, and every later row is a clone under the list
		/// parent. DeleatListItem keeps that first object.
		/// </summary>
		private void CreateListItem(apiData_ChangeShop ShopData,int idx)
		{
			if(ChangeShopList_.Count <= 0)
			{
				ChangeShopList_.Add(new ChangeShopListItem(objectList_[(int)eObject.CHANGE_ITEM_LIST_BAR],ShopData,JpTs_,idx));
			}
			else
			{
				ChangeShopList_.Add(new ChangeShopListItem(NGUITools.AddChild(objectList_[(int)eObject.CHANGE_ITEM_LIST_PARRENT],objectList_[(int)eObject.CHANGE_ITEM_LIST_BAR]),ShopData,JpTs_,idx));
			}
		}

		/// <summary>
		/// Subtracts the first matching trade record's reduction_point from exchange_count.
		/// Example: 5 allowed and 2 used give 3, and 0 or less disables the row. The received
		/// object is changed in place, so each build needs freshly fetched data, which the
		/// ShopListReset path requests.
		/// </summary>
		private apiData_ChangeShop GetCurrentShopData(apiData_ChangeShop ShopData, CAPIData_ChangeShopTradeCount ChangeShopTradeCount)
		{
			if(ChangeShopTradeCount != null)
			{
				if(ChangeShopTradeCount.list != null)
				{
					foreach (apiData_ChangeShopTradeCount TradeData in ChangeShopTradeCount.list)
					{
						if(ShopData.goods_id == TradeData.goods_id)
						{
							ShopData.exchange_count -= TradeData.reduction_point;
							break;
						}
					}
				}
			}

			return ShopData;
		}

		/// <summary>
		/// Starts the buy request; UpdatePhaseChangeShop polls it in ItemBuyWait.
		/// </summary>
		public void SendChangeItem(int idx)
		{
			int TradeID = ChangeShopList_[idx].ItemData.TradeId;
			int GoodsID = ChangeShopList_[idx].ItemData.GoodsId;

			SystemRoot.Network_Ctrl_.ChangeShopBuy(TradeID,GoodsID);
		}

		/// <summary>
		/// Fills the confirm window from the bought row's ItemData: the texture first, then the
		/// sprite if one was named, so the sprite wins when both exist. The detail button is wired
		/// only for UserPickel goods, and the server's get_message replaces the text when BuyData
		/// is present.
		/// </summary>
		public void OpenConfirmWindow(int idx, CAPIData_ChangeShopBuy BuyData)
		{
			objectList_[(int)eObject.CHANGE_WIN01].SetActive(true);
			objectList_[(int)eObject.CHANGE_ITEM_GET_NAME].GetComponent<UILabel>().text = ChangeShopList_[idx].ItemData.Name;

			if(ChangeShopList_[idx].ItemData.Tex != null)
			{
				objectList_[(int)eObject.CHANGE_ITEM_GET_TEX].SetActive(true);
				objectList_[(int)eObject.CHANGE_ITEM_GET_SPRITE].SetActive(false);
				objectList_[(int)eObject.CHANGE_ITEM_GET_TEX].GetComponent<UITexture>().mainTexture = ChangeShopList_[idx].ItemData.Tex;
			}

			if(ChangeShopList_[idx].ItemData.ItemSpriteName != string.Empty)
			{
				objectList_[(int)eObject.CHANGE_ITEM_GET_TEX].SetActive(false);
				objectList_[(int)eObject.CHANGE_ITEM_GET_SPRITE].SetActive(true);
				objectList_[(int)eObject.CHANGE_ITEM_GET_SPRITE].GetComponent<UISprite>().spriteName = ChangeShopList_[idx].ItemData.ItemSpriteName;
			}

			objectList_[(int)eObject.CHANGE_ITEM_GET_RARITY].GetComponent<UISprite>().spriteName = ChangeShopList_[idx].ItemData.RaritySpriteName;
			objectList_[(int)eObject.CHANGE_ITEM_GET_DETAIL_BTN].SetActive(ChangeShopList_[idx].ItemData.IsPickel);
			if(ChangeShopList_[idx].ItemData.IsPickel)
			{
				ButtonMessage.Attach(objectList_[(int)eObject.CHANGE_ITEM_GET_DETAIL_BTN],(int)eButtonId.ChangeShopOKDetail,idx);
			}

			if(BuyData != null)
			{
				objectList_[(int)eObject.CHANGE_ITEM_GET_LABEL].GetComponent<UILabel>().text = BuyData.get_message;
			}
		}

		public void CloseConfirmWindow()
		{
			objectList_[(int)eObject.CHANGE_WIN01].SetActive(false);
		}

		public void CloseItemChange()
		{
			DeleatListItem();
			gameObject_.SetActive(false);
		}

		/// <summary>
		/// Destroys every row object except the first, which is the template bar reused by the next
		/// build, then empties the list. Example: three rows leave only the template.
		/// </summary>
		public void DeleatListItem()
		{
			//先頭以外の要素を破棄
			int i=0;
			foreach(ChangeShopListItem Item in ChangeShopList_)
			{
				i++;
				if(i <= 1)
				{
					continue;
				}
				GameObject.Destroy(Item.gameObject);
			}
			ChangeShopList_.Clear();
		}

		/// <summary>
		/// True while any row's image coroutine is still polling.
		/// </summary>
		public bool IsWaitAsset()
		{
			foreach(ChangeShopListItem Item in ChangeShopList_)
			{
				if(Item.IsAssetWait)
				{
					return true;
				}
			}
			return false;
		}
	}

	/// <summary>
	/// Wraps the UI pieces of one draw button: cost rows, explanation label, badge, tone-down cover
	/// and two title labels. Parts a button lacks are passed as null, but the top cost row and the
	/// title object must exist.
	/// </summary>
	public class GachaButton
	{
		public enum eCostUI
		{
			Top,
			Buttom,
			EnumMax,
		}

		/// <summary>
		/// Y of the top cost row when it is the only row. The two-row position is read from the
		/// scene at construction into m_fYPos_BothCostUI.
		/// </summary>
		private static readonly float sc_fYPos_TopCostUIOnly = -15f;

		private GameObject m_goButton;
		private UIButton m_scrButton;
		private GameObject m_goTitle;
		private UILabel m_scrTitleLabel;
		private GameObject m_goToneDown;
		private GameObject m_goBadge;
		private GameObject m_goBadgePlus;
		private UILabel m_scrBadgeNum;
		private UILabel m_scrGetLabel;
		private GameObject[] m_goCostList;
		private UISprite[] m_scrCostSpriteList;
		private UILabel[] m_scrCostLabelList;
		private UISprite m_scrBaloonSprite;
		private GameObject goTitleOnedayOnce;
		private UILabel labelTitleOnedayOnce;
		private float m_fYPos_BothCostUI = 4.5f;

		/// <summary>
		/// The title object must have a child named label_first_info_gacha, and an optional one-day
		/// title must have label_first_info_gacha2. goCostObjT is read at once for its y position,
		/// so it cannot be null.
		/// </summary>
		public GachaButton(GameObject goButton, GameObject goTitleLabel, GameObject goToneDown, GameObject goBadge, GameObject goBadgePlus, GameObject goBadgeNum, GameObject goGetLabel,
		                   GameObject goCostObjT, GameObject goCostObjB, GameObject goCostSpriteT, GameObject goCostSpriteB, GameObject goCostLabelT, GameObject goCostLabelB,
		                   GameObject goBaloonSprite, GameObject titleLabelOnedayOnce = null)
		{
			m_goButton = goButton;
			m_scrButton = goButton.GetComponent<UIButton>();
			m_goTitle = goTitleLabel;
			m_scrTitleLabel = goTitleLabel.transform.FindChild("label_first_info_gacha").GetComponent<UILabel>();
			m_goToneDown = goToneDown;
			m_goBadge = goBadge;
			m_goBadgePlus = goBadgePlus;
			if( null != goBadgeNum )
			{
				m_scrBadgeNum = goBadgeNum.GetComponent<UILabel>();
			}
			m_scrGetLabel = goGetLabel.GetComponent<UILabel>();
			m_goCostList = new GameObject[]{ goCostObjT, goCostObjB };
			m_scrCostSpriteList = new UISprite[]{
				goCostSpriteT ? goCostSpriteT.GetComponent<UISprite>() : null,
				goCostSpriteB ? goCostSpriteB.GetComponent<UISprite>() : null
			};
			m_scrCostLabelList = new UILabel[]{
				goCostLabelT ? goCostLabelT.GetComponent<UILabel>() : null,
				goCostLabelB ? goCostLabelB.GetComponent<UILabel>() : null
			};
			if( null != goBaloonSprite )
			{
				m_scrBaloonSprite = goBaloonSprite.GetComponent<UISprite>();
			}
			m_fYPos_BothCostUI = m_goCostList[0].transform.localPosition.y;
			goTitleOnedayOnce = titleLabelOnedayOnce;
			labelTitleOnedayOnce = (goTitleOnedayOnce != null) ? goTitleOnedayOnce.transform.FindChild("label_first_info_gacha2").GetComponent<UILabel>() : null;
		}

		/// <summary>
		/// Builds up to two cost rows for one draw count. eJemPlusNiji always shows Jem and adds
		/// FreeJem only for eOne and eTen. A Jem row shows the first-draw cost when it is positive,
		/// otherwise the per-draw cost times the draw count. Example: a Jem cost of 50 for eTen
		/// shows 500, or 30 if the first cost is 30.
		/// </summary>
		public void SetButtonCostUI(GachaInfo clsGacha, eGachaNumType eNumType)
		{
			eGachaCostType eCostType = clsGacha.GachaData.GetGachaCostType(eNumType);
			List<eStoneType> stoneList = new List<eStoneType>();
			bool bButtomActive = false;
			switch( eCostType )
			{
			case eGachaCostType.eJemPlusNiji:
				stoneList.Add(eStoneType.Jem);
				switch( eNumType )
				{
				case eGachaNumType.eOne:
				case eGachaNumType.eTen:
					bButtomActive = true;
					stoneList.Add(eStoneType.FreeJem);
					break;
				}
				break;
			case eGachaCostType.eJem:
				stoneList.Add(eStoneType.Jem);
				break;
			case eGachaCostType.eNijinoshizuku:
				stoneList.Add(eStoneType.FreeJem);
				break;
			case eGachaCostType.eStone:
				stoneList.Add(eStoneType.GachaPoint);
				break;
			}

			string[] costSpriteNameList = new string[2];
			int[] costList = new int[2];
			int firstCost = clsGacha.GachaData.GetFirstCost(eNumType);
			int drawNum = GetDrawNum(eNumType);
			for( int i = 0; i < stoneList.Count; ++i )
			{
				costSpriteNameList[i] = GetCostSpriteName(stoneList[i]);
				if( stoneList[i] == eStoneType.Jem && firstCost > 0 )
				{
					costList[i] = firstCost;
				}
				else
				{
					costList[i] = clsGacha.GachaData.GetGachaCost_StoneType(stoneList[i]) * drawNum;
				}
			}

			string explainText = string.Empty;
			switch( eNumType )
			{
			case eGachaNumType.eOne:
				if( (eIronpotRank)clsGacha.GachaData.type == eIronpotRank.Low_Mat )
				{
					explainText = Message.Instance.getMessage("pickelmanage", 25);
				}
				else
				{
					explainText = Message.Instance.getMessage("pickelmanage", 22);
				}
				break;
			case eGachaNumType.eFive:
				explainText = Message.Instance.getMessage("pickelmanage", 24);
				break;
			case eGachaNumType.eTen:
				explainText = Message.Instance.getMessage("pickelmanage", 23);
				break;
			}

			// Only the five-draw button passes true, which copies the first cost sprite onto its
			// balloon.
			SetButtonCostUI(bButtomActive, costSpriteNameList, costList, explainText, eGachaNumType.eFive == eNumType);
		}

		/// <summary>
		/// Cost rows for a rarity exchange button, taken from its schedule. A negative jem_cost or
		/// niji_cost leaves that currency out. Example: jem_cost 100 and niji_cost -1 give a single
		/// Jem row at y -15. With no schedule the button is left as it was.
		/// </summary>
		public void SetButtonCostUI_Rarity(GachaInfo clsGacha, UserPickel.eRare eRarity)
		{
			apiData_PlatinumGachaSchedule schedule = clsGacha.GetPlatinumSchedule(eRarity);
			if( schedule == null )
			{
				return;
			}

			List<eStoneType> stoneList = new List<eStoneType>();
			if( schedule.jem_cost >= 0 )
			{
				stoneList.Add(eStoneType.Jem);
			}
			if( schedule.niji_cost >= 0 )
			{
				stoneList.Add(eStoneType.FreeJem);
			}
			bool bButtomActive = stoneList.Count >= 2;

			string[] costSpriteNameList = new string[2];
			int[] costList = new int[2];
			for( int i = 0; i < stoneList.Count; ++i )
			{
				costSpriteNameList[i] = GetCostSpriteName(stoneList[i]);
				switch( stoneList[i] )
				{
				case eStoneType.Jem:
					costList[i] = schedule.jem_cost;
					break;
				case eStoneType.FreeJem:
					costList[i] = schedule.niji_cost;
					break;
				}
			}

			string explainText = Message.Instance.getMessage("pickelmanage", 35);
			SetButtonCostUI(bButtomActive, costSpriteNameList, costList, explainText, false);
		}

		/// <summary>
		/// The top row is always set. The bottom row is shown and filled only if it exists and
		/// bButtomActive is true. The top row moves to the two-row height or to -15.
		/// </summary>
		private void SetButtonCostUI(bool bButtomActive, string[] strCostSpriteNameList, int[] iCostList, string strExplainText, bool bBaloonSprite)
		{
			m_scrGetLabel.text = strExplainText;
			m_scrCostSpriteList[0].spriteName = strCostSpriteNameList[0];
			m_scrCostLabelList[0].text = "×" + iCostList[0];
			if( bBaloonSprite )
			{
				m_scrBaloonSprite.spriteName = strCostSpriteNameList[0];
			}
			if( null != m_goCostList[1] )
			{
				m_goCostList[1].SetActive(bButtomActive);
				if( bButtomActive )
				{
					m_scrCostSpriteList[1].spriteName = strCostSpriteNameList[1];
					m_scrCostLabelList[1].text = "×" + iCostList[1];
				}
			}
			m_goCostList[0].transform.localPosition = new Vector3(
				m_goCostList[0].transform.localPosition.x,
				bButtomActive ? m_fYPos_BothCostUI : sc_fYPos_TopCostUIOnly,
				m_goCostList[0].transform.localPosition.z);
		}

		/// <summary>
		/// The badge counts how many presses the player can afford, summed over each currency the
		/// draw accepts. Example: eOne, 250 Jem, per-draw 30, first cost 20: 250 is above 20, so
		/// 230 remain and the badge is 1 + 230/30 = 8. Limited draws cap it by the remaining tries.
		/// High boxes cap it by whole draws left, so 12 left at 5 per draw cap it at 2.
		/// </summary>
		public void SetBadgeButton(GachaInfo clsGacha, eGachaNumType eNumType)
		{
			eGachaCostType eCostType = clsGacha.GachaData.GetGachaCostType(eNumType);
			List<eStoneType> stoneList = new List<eStoneType>();
			switch( eCostType )
			{
			case eGachaCostType.eJemPlusNiji:
				stoneList.Add(eStoneType.Jem);
				stoneList.Add(eStoneType.FreeJem);
				break;
			case eGachaCostType.eJem:
				stoneList.Add(eStoneType.Jem);
				break;
			case eGachaCostType.eNijinoshizuku:
				stoneList.Add(eStoneType.FreeJem);
				break;
			case eGachaCostType.eStone:
				stoneList.Add(eStoneType.GachaPoint);
				break;
			}

			int badgeNum = 0;
			int firstCost = clsGacha.GachaData.GetFirstCost(eNumType);
			int drawNum = GetDrawNum(eNumType);
			for( int i = 0; i < stoneList.Count; ++i )
			{
				int haveNum = GetMyResourceNum_StoneType(stoneList[i]);
				int costNum = clsGacha.GachaData.GetGachaCost_StoneType(stoneList[i]) * drawNum;
				// The first-cost discount counts as a press only when more than firstCost is
				// owned; owning exactly firstCost does not add it.
				if( stoneList[i] == eStoneType.Jem && firstCost > 0 && haveNum > firstCost )
				{
					haveNum -= firstCost;
					badgeNum++;
				}
				badgeNum += haveNum / costNum;
			}

			int tryCount = clsGacha.GachaData.GetTryCount(eNumType);
			bool bRestTry = true;
			if( tryCount > 0 )
			{
				int restTryCount = clsGacha.GachaData.GetRestTryCount(eNumType);
				badgeNum = Mathf.Min(badgeNum, restTryCount);
				bRestTry = restTryCount > 0;
			}

			bool bRestBox = true;
			if( (int)eIronpotRank.High == clsGacha.GachaData.type )
			{
				int restNum = 0;
				int totalNum = 0;
				clsGacha.BoxData.GetBoxPickelNum(out restNum, out totalNum);
				int restDrawNum = restNum / drawNum;
				badgeNum = Mathf.Min(badgeNum, restDrawNum);
				bRestBox = restDrawNum > 0;
			}

			bool bButtonActive = true;
			bool bButtonEnabled = true;
			bool bLabelActive = true;
			bool bBadgeActive = true;
			string title = clsGacha.GachaData.GetGachaButtonTitle(eNumType);
			// A try count of -1 or less hides the button, the badge and the label.
			if( tryCount <= -1 )
			{
				bButtonActive = false;
				bBadgeActive = false;
				bLabelActive = false;
			}
			else
			{
				if( eNumType == eGachaNumType.eOne )
				{
					bLabelActive = firstCost >= 0;
				}
				else
				{
					bLabelActive = !string.IsNullOrEmpty(title);
				}
				// With no affordable press the badge hides, but the button stays enabled unless
				// the tries or the box contents ran out. A currency shortage is reported later by
				// checkStone.
				if( badgeNum <= 0 )
				{
					bBadgeActive = false;
					if( !bRestBox || !bRestTry )
					{
						bButtonEnabled = false;
					}
				}
			}

			SetBadgeButtonUI(clsGacha, bButtonActive, bButtonEnabled, bLabelActive, bBadgeActive, title, badgeNum);
		}

		/// <summary>
		/// Rarity buttons get no badge here. With a schedule they are enabled and the title label
		/// appears only during its campaign; without one everything hides.
		/// </summary>
		public void SetBadgeButton_Rarity(GachaInfo clsGacha, UserPickel.eRare eRarity)
		{
			apiData_PlatinumGachaSchedule schedule = clsGacha.GetPlatinumSchedule(eRarity);
			if( schedule == null )
			{
				SetBadgeButtonUI(clsGacha, false, false, false, false, string.Empty, 0);
				return;
			}

			bool bCampaign = schedule.IsCampaign();
			string title = Message.Instance.getMessage("pickelmanage", 33);
			SetBadgeButtonUI(clsGacha, true, true, bCampaign, false, title, 0);
		}

		/// <summary>
		/// Two title variants exist. The one-day label shows when JemFirstCostType is Oneday and
		/// the other when it is First, each only if bLabelActive. The badge shows at most 99 and
		/// turns on a plus marker above 99, so 150 shows 99 with the plus.
		/// </summary>
		private void SetBadgeButtonUI(GachaInfo gachaInfo, bool bButtonActive, bool bButtonEnabled, bool bLabelActive, bool bBadgeActive, string strTitle, int iBadgeValue)
		{
			m_goButton.SetActive(bButtonActive);
			if( goTitleOnedayOnce != null )
			{
				goTitleOnedayOnce.SetActive(gachaInfo.GachaData.JemFirstCostType == apiData_Gacha.FirstCostType.Oneday && bLabelActive);
				if( goTitleOnedayOnce.activeSelf && !string.IsNullOrEmpty(strTitle) && labelTitleOnedayOnce != null )
				{
					labelTitleOnedayOnce.text = strTitle;
				}
			}
			m_goTitle.SetActive(gachaInfo.GachaData.JemFirstCostType == apiData_Gacha.FirstCostType.First && bLabelActive);
			if( m_goTitle.activeSelf && !string.IsNullOrEmpty(strTitle) )
			{
				m_scrTitleLabel.text = strTitle;
			}
			if( null != m_goBadge )
			{
				m_goBadge.SetActive(bBadgeActive);
			}
			m_scrButton.enabled = bButtonEnabled;
			m_goToneDown.SetActive(!bButtonEnabled);
			if( bBadgeActive )
			{
				if( null != m_goBadgePlus )
				{
					m_goBadgePlus.SetActive(iBadgeValue > 99);
				}
				if( null != m_scrBadgeNum )
				{
					m_scrBadgeNum.text = "" + Mathf.Clamp(iBadgeValue, 0, 99);
				}
			}
		}

		/// <summary>
		/// Shows or hides the button together with its title, badge and one-day label; used to hide
		/// slots that do not apply to the selected draw.
		/// </summary>
		public void SetActiveButton(bool bActive)
		{
			if( null != m_goButton )
			{
				m_goButton.SetActive(bActive);
			}
			if( null != m_goTitle )
			{
				m_goTitle.SetActive(bActive);
			}
			if( null != m_goBadge )
			{
				m_goBadge.SetActive(bActive);
			}
			if( goTitleOnedayOnce != null )
			{
				goTitleOnedayOnce.SetActive(bActive);
			}
		}

		/// <summary>
		/// Drops every reference, so the wrapper cannot be used afterwards.
		/// </summary>
		public void Release()
		{
			m_goButton = null;
			m_scrButton = null;
			m_goTitle = null;
			m_scrTitleLabel = null;
			m_goToneDown = null;
			m_goBadge = null;
			m_goBadgePlus = null;
			m_scrBadgeNum = null;
			m_scrGetLabel = null;
			m_scrBaloonSprite = null;
			for( int i = 0; i < (int)eCostUI.EnumMax; ++i )
			{
				m_goCostList[i] = null;
				m_scrCostSpriteList[i] = null;
				m_scrCostLabelList[i] = null;
			}
			m_goCostList = null;
			m_scrCostSpriteList = null;
			m_scrCostLabelList = null;
			goTitleOnedayOnce = null;
			labelTitleOnedayOnce = null;
		}
	}

	/// <summary>
	/// One carousel page per open draw: kettle image, title, banner, currency balances, sale timer,
	/// free-currency button and ticket badge, all filled by setParam.
	/// </summary>
	private class IronpotObject
	{
		private enum eObject
		{
			IMG_MAIN,
			IMG_TITLE,
			IMG_TITLE_NOEVENT,
			IMG_TITLE_NEW,
			IMG_TITLE_NOEVEMT_NEW,
			TEXT_TITLE,
			BANNER_PARENT,
			SALE_EFFCT,
			SALE_TEXT,
			GET_FREE_JEM,
			ANIM_FIRE,
			ANIM_SMOKE,
			TITLE_TEXTURE,
			OBJ_STONEROOT,
			OBJ_JEMROOT,
			TEXT_STONE,
			TEXT_FREEJEM,
			TEXT_JEM,
			TEXT_TICKET,
			OBJ_TICKETROOT,
		}
		private string[] objectNameList = new string[]
		{
			"gacha_kama_main",
			"gacha_kama_title",
			"gacha_kama_title_none",
			"gacha_kama_title_new",
			"gacha_kama_title_non_new",
			"gacha_kama_title_txt",
			"gacha_banner_sub",
			"gacha_kama_sale_efc00",
			"gacha_sale_limit_label",
			"gacha_sizukufree_ad_btn",
			"gacha_kama_fire",
			"gacha_kama_smoke",
			"gacha_banner_texture",
			"gacha_item_00",
			"gacha_item_01",
			"gacha_panel_frame_00_num",
			"gacha_panel_frame_01_num",
			"gacha_panel_frame_02_num",
			"gacha_coupon_num_label",
			"gacha_coupon"
		};

		private GameObject gameObject_;
		private GameObject[] objectList_;
		private GachaBanner gachaBanner_;
		/// <summary>
		/// Index of this page's GachaInfo in gachaInfoList_. It is reused after
		/// setupNetworkGachaInfo refills that list, which assumes the refreshed list keeps the same
		/// order.
		/// </summary>
		public int infoIndex;
		private int m_GachaId;

		/// <summary>
		/// Banner presses from this page arrive as eButtonId.Banner.
		/// </summary>
		public IronpotObject(GameObject go){
			gameObject_ = go;
			objectList_ = Common.GetChildObjectList(gameObject_,objectNameList);
			gachaBanner_ = new GachaBanner(objectList_[(int)eObject.BANNER_PARENT],(int)eButtonId.Banner);
		}

		public GameObject gameObject{
			get{
				return gameObject_;
			}
		}

		public GachaBanner Banner{
			get{
				return gachaBanner_;
			}
		}

		public int GachaId{
			get{
				return m_GachaId;
			}
		}

		public eIronpotRank gachaType{
			get;
			private set;
		}

		/// <summary>
		/// The sprite name is gacha_kama_ plus a three-digit number, so 2 gives gacha_kama_002.
		/// </summary>
		public void setImage(int type){
			objectList_[(int)eObject.IMG_MAIN].GetComponent<UISprite>().spriteName = "gacha_kama_" + type.ToString("000");
		}

		/// <summary>
		/// look is 1-based in the data and used 0-based for sprites: look 1 selects gacha_title_000
		/// and gacha_kama_000. The new mark shows while gacha_count is 0. The event title appears
		/// only if the draw id is in the event draw id list.
		/// </summary>
		public void setParam(GachaInfo info){
			m_GachaId = info.GachaData.gacha_id;

			int look = info.GachaData.look - 1;
			objectList_[(int)eObject.IMG_TITLE].GetComponent<UISprite>().spriteName = "gacha_title_" + look.ToString("000");
			objectList_[(int)eObject.IMG_TITLE_NOEVENT].GetComponent<UISprite>().spriteName = "gacha_title_" + look.ToString("000");
			objectList_[(int)eObject.TEXT_TITLE].GetComponent<UILabel>().text = info.Name;
			setNewFlag(info.GachaData.gacha_count == 0);
			setImage(look);

			gachaBanner_.setActive(info.isBanner);
			if(info.isBanner){
				gachaBanner_.setActiveChild(info.isBannerChild);
			}

			EventInfo eventInfo = null;
			int[] eventGachaIdList = EventListMng.GetEventGachaIDList(true);
			for(int i=0; i<eventGachaIdList.Length; i++){
				if(info.GachaData.gacha_id == eventGachaIdList[i]){
					eventInfo = EventListMng.GetEventInfo_GachaID(info.GachaData.gacha_id, false);
				}
			}
			SetEventMode(eventInfo);

			UpdateMoney(info);

			// The sale timer and its effect show only during a sale.
			objectList_[(int)eObject.SALE_TEXT].SetActive(info.IsSale());
			objectList_[(int)eObject.SALE_EFFCT].SetActive(info.IsSale());
			if(info.IsSale()){
				objectList_[(int)eObject.SALE_TEXT].GetComponent<UILabel>().text = info.GetLimitTimeText();
			}

			setGetFreeJem(info);
			SetTicketBadge(info);
		}

		public void setNewFlag(bool isNew){
			objectList_[(int)eObject.IMG_TITLE_NEW].SetActive(isNew);
			objectList_[(int)eObject.IMG_TITLE_NOEVEMT_NEW].SetActive(isNew);
		}

		public void resetAnimationDeltaTime(){
			objectList_[(int)eObject.ANIM_FIRE].GetComponent<SpriteAnimation>().resetDeltaTime();
			objectList_[(int)eObject.ANIM_SMOKE].GetComponent<SpriteAnimation>().resetDeltaTime();
		}

		public void pauseAnimation(){
			objectList_[(int)eObject.ANIM_FIRE].GetComponent<SpriteAnimation>().Pause();
			objectList_[(int)eObject.ANIM_SMOKE].GetComponent<SpriteAnimation>().Pause();
		}

		public void playAnimation(){
			objectList_[(int)eObject.ANIM_FIRE].GetComponent<SpriteAnimation>().Play_();
			objectList_[(int)eObject.ANIM_SMOKE].GetComponent<SpriteAnimation>().Play_();
		}

		/// <summary>
		/// Event draws show the event title with the event's banner texture; other draws show the
		/// plain title.
		/// </summary>
		public void SetEventMode(EventInfo eventInfo){
			bool isEvent = !(null == eventInfo);
			objectList_[(int)eObject.IMG_TITLE].SetActive(isEvent);
			objectList_[(int)eObject.IMG_TITLE_NOEVENT].SetActive(!isEvent);
			if(isEvent){
				eventInfo.SetTexture(EventInfo.eTextureKind.Banner_Gacha, objectList_[(int)eObject.TITLE_TEXTURE].GetComponent<UITexture>());
			}
		}

		/// <summary>
		/// Shows the balances for the currency the draw uses across all draw counts. eJemPlusNiji
		/// shows both Jem and FreeJem; other types show one balance with its icon swapped. Display
		/// values use N0, which adds digit group separators. It also records gachaType, which
		/// SetCenter(eIronpotRank) searches.
		/// </summary>
		public void UpdateMoney(GachaInfo info){
			int num = 0;
			string spriteName = string.Empty;
			switch(info.GachaData.GetGachaCostTypeAll()){
			case eGachaCostType.eJemPlusNiji:
				objectList_[(int)eObject.OBJ_STONEROOT].SetActive(false);
				objectList_[(int)eObject.OBJ_JEMROOT].SetActive(true);
				num = UserInfo.JemNum_Disp;
				objectList_[(int)eObject.TEXT_JEM].GetComponent<UILabel>().text = num.ToString("N0");
				num = UserInfo.FreeJemNum_Disp;
				objectList_[(int)eObject.TEXT_FREEJEM].GetComponent<UILabel>().text = num.ToString("N0");
				break;
			case eGachaCostType.eJem:
				objectList_[(int)eObject.OBJ_STONEROOT].SetActive(true);
				objectList_[(int)eObject.OBJ_JEMROOT].SetActive(false);
				spriteName = "item_jem";
				num = UserInfo.JemNum_Disp;
				objectList_[(int)eObject.OBJ_STONEROOT].transform.FindChild("gacha_panel_stone/gacha_panel_stone_tex").GetComponent<UISprite>().spriteName = spriteName;
				objectList_[(int)eObject.TEXT_STONE].GetComponent<UILabel>().text = num.ToString("N0");
				break;
			case eGachaCostType.eNijinoshizuku:
				objectList_[(int)eObject.OBJ_STONEROOT].SetActive(true);
				objectList_[(int)eObject.OBJ_JEMROOT].SetActive(false);
				spriteName = "item_shizuku";
				num = UserInfo.FreeJemNum_Disp;
				objectList_[(int)eObject.OBJ_STONEROOT].transform.FindChild("gacha_panel_stone/gacha_panel_stone_tex").GetComponent<UISprite>().spriteName = spriteName;
				objectList_[(int)eObject.TEXT_STONE].GetComponent<UILabel>().text = num.ToString("N0");
				break;
			case eGachaCostType.eStone:
				objectList_[(int)eObject.OBJ_STONEROOT].SetActive(true);
				objectList_[(int)eObject.OBJ_JEMROOT].SetActive(false);
				spriteName = "item_stone";
				num = UserInfo.GachaP_Disp;
				objectList_[(int)eObject.OBJ_STONEROOT].transform.FindChild("gacha_panel_stone/gacha_panel_stone_tex").GetComponent<UISprite>().spriteName = spriteName;
				objectList_[(int)eObject.TEXT_STONE].GetComponent<UILabel>().text = num.ToString("N0");
				break;
			}
			gachaType = (eIronpotRank)info.GachaData.type;
		}

		/// <summary>
		/// Releases the banner and destroys the page object at once with DestroyImmediate.
		/// </summary>
		public void Destroy(){
			gachaBanner_.release();
			if(objectList_ != null){
				for(int i=0; i<objectList_.Length; i++){
					objectList_[i] = null;
				}
				objectList_ = null;
			}
			if(gameObject_ != null){
				GameObject.DestroyImmediate(gameObject_);
				gameObject_ = null;
			}
		}

		/// <summary>
		/// The free-currency button follows Common.Flag 25, except that it is hidden when a single
		/// draw costs stones.
		/// </summary>
		private void setGetFreeJem(GachaInfo info){
			bool isActive = Common.Flag.Get(25);
			switch(info.GachaData.GetGachaCostType(eGachaNumType.eOne)){
			case eGachaCostType.eJem:
			case eGachaCostType.eNijinoshizuku:
			case eGachaCostType.eJemPlusNiji:
				break;
			case eGachaCostType.eStone:
				isActive = false;
				break;
			}
			GameObject btn = objectList_[(int)eObject.GET_FREE_JEM];
			btn.SetActive(isActive);
			if(isActive){
				ButtonMessage.Attach(btn, (int)eButtonId.GetFreeJem);
			}
		}

		/// <summary>
		/// The ticket badge shows the owned ticket count when the draw accepts any ticket.
		/// </summary>
		private void SetTicketBadge(GachaInfo info){
			if(info.GachaData.IsEnableUseTicketAny()){
				objectList_[(int)eObject.OBJ_TICKETROOT].SetActive(true);
				objectList_[(int)eObject.TEXT_TICKET].GetComponent<UILabel>().text = info.GachaData.GetTicketInfo().iNum.ToString("N0");
			}else{
				objectList_[(int)eObject.OBJ_TICKETROOT].SetActive(false);
			}
		}
	}

	/// <summary>
	/// Remaining/total label pair for one box slot.
	/// </summary>
	private class ReminingObject
	{
		private enum eObject
		{
			TEXT_REMINING,
			TEXT_NUM,
			TEXT_MAX,
		}
		private string[] objectNameList = new string[]
		{
			"gacha_box_frame_b_txt_00",
			"gacha_box_frame_b_num_00",
			"gacha_box_frame_b_num_01"
		};

		private GameObject gameObject_;
		private GameObject[] objectList_;

		public ReminingObject(GameObject go){
			gameObject_ = go;
			objectList_ = Common.GetChildObjectList(gameObject_,objectNameList);
		}

		public GameObject gameObject{
			get{
				return gameObject_;
			}
		}

		/// <summary>
		/// The remaining count is red at 0 and yellow otherwise. A max of -1 leaves the total label
		/// unchanged.
		/// </summary>
		public void setText(int num,int max){
			objectList_[(int)eObject.TEXT_NUM].GetComponent<UILabel>().text = "" + num;
			if(num == 0){
				objectList_[(int)eObject.TEXT_NUM].GetComponent<UILabel>().color = Color.red;
			}else{
				objectList_[(int)eObject.TEXT_NUM].GetComponent<UILabel>().color = Color.yellow;
			}
			if(max != -1){
				objectList_[(int)eObject.TEXT_MAX].GetComponent<UILabel>().text = "" + max;
			}
		}
	}

	public class SacrificePickel
	{
		/// <summary>
		/// Id pair copied from the selector's chosen UserPickel entries, so the draw request and
		/// the sacrifice images still have them after the selector is killed.
		/// </summary>
		public SacrificePickel(int pickelId, uint uniqueId){
			this.pickelId = pickelId;
			this.uniqueId = uniqueId;
		}

		public int pickelId{
			get;
			private set;
		}

		public uint uniqueId{
			get;
			private set;
		}
	}

	/// <summary>
	/// EventID values of the current events, compared against draw ids by IsTutorialOpenEvent.
	/// </summary>
	private List<int> m_EventIdList = new List<int>();
	private bool m_IsEnableEventGacha;

	/// <summary>
	/// Storage-full texts for the over-possession dialog; after a draw, GachaNetWait swaps in
	/// different messages.
	/// </summary>
	private string m_OverMessage = string.Empty;
	private string m_OverMessage_Material = string.Empty;
	/// <summary>
	/// Slot 0 is null, slots 1 to 3 serve eOne, eFive and eTen, and slots 4 and 5 serve the rare
	/// and high-rare exchange buttons.
	/// </summary>
	private GachaButton[]	gachaButtonList_		= null;
	/// <summary>
	/// Sacrifice selection panel of a Platinum draw. While it exists and is not finished, it
	/// receives all button messages. It is killed when the draw is paid for or when the selector is
	/// backed out of.
	/// </summary>
	private Gacha_PickelSelect platinumPickelSelect_ = null;
	private List<SacrificePickel> sacrificePickelList_ = new List<SacrificePickel>();
	/// <summary>
	/// Rarity picked by the Platinum_R or Platinum_HR button; used for the cost lookup, the
	/// exchange request and the sacrifice animation.
	/// </summary>
	private UserPickel.eRare selectedPlatinumRarity = UserPickel.eRare.eRare;

	/// <summary>
	/// Set when the result screen is left with the platinum button, so GachaEffectEnd centres on a
	/// Platinum page instead of the drawn one.
	/// </summary>
	private bool isGoToPlatinum_;
	
	/// <summary>
	/// Seconds since a single reveal started; after WAIT_PICKELEFFECT_TIME the mission dialog
	/// opens.
	/// </summary>
	private float waitEffectTime_ = 0;
	
	private eChangeShopPhase ChangeShopPhase_;
	private ChangeShop ChangeShop_ = null;
	private DateTime StartDate;
	private DateTime endDate;

	private ePhase phase_;
	private eButtonId buttonId_;
	private List<IronpotObject> ironpotList_;
	private List<GameObject> pagetenList_;
	private BoxGachaList boxGachaList_;
	private CircleEffectAnim[] circleEffects_;
	private CommonDialog Dialog_;
	/// <summary>
	/// Only the first setupIronpotList call centres the carousel on the chosen page; rebuilds after
	/// a draw leave centring to SetCenter.
	/// </summary>
	private bool firstInitialize_ = true;
	/// <summary>
	/// Cockpit ticket button state, saved at GachaInit and restored at GachaEffectEnd.
	/// </summary>
	private bool isTicketButtonEnableLog_ = true;

	/// <summary>
	/// Whether this draw spends a ticket; it is cleared at DialogInit and set in UseTicket_Wait.
	/// afterTicketPhase_ holds the network phase to enter once the ticket prompt is answered.
	/// </summary>
	private bool useTicket_ = false;
	private ePhase afterTicketPhase_;
	private eBoxDialogPhase	m_BoxSubPhase	= eBoxDialogPhase.eMain;
	/// <summary>
	/// SelectGachaInfo follows the centred page. DrawGachaInfo is copied from it when a draw
	/// succeeds and drives the animation and result screens, which run after the list has been
	/// refreshed.
	/// </summary>
	private GachaInfo SelectGachaInfo;
	private GachaInfo DrawGachaInfo;
	private JapaneseTimeSpan JpTs_ = new JapaneseTimeSpan();
	
	public ObjectGacha()
	{}

	/// <summary>
	/// Loads master data, resolves the child objects, wires the buttons, and builds the helpers and
	/// button wrappers. It sets phase_ to BoxNetInit so the first update starts the network
	/// fetches.
	/// </summary>
	public override void initialize()
	{
		UserPickel.mountAll();
		UserPickel.mountPickelMasterDataList();
		setChildObjectList(objectNameList);

		SystemRoot.SetLoadingObjectActive(false);
		getChildObject((int)eObject.UI_PARENT).SetActive(true);
		getChildObject((int)eObject.DIR_PARENT).SetActive(false);
		getChildObject((int)eObject.BADGE_0).SetActive(false);
		getChildObject((int)eObject.BADGE_1).SetActive(false);
		getChildObject((int)eObject.DESCRIPTION).SetActive(false);
		getChildObject((int)eObject.MSG).SetActive(false);
		getChildObject((int)eObject.BUTTON_2).SetActive(false);
		getChildObject((int)eObject.IRONPOT_BASE).SetActive(false);

		SetButtonMessage();

		// One effect per consecutive circle object. playAnimB enables the one at rarity - 1, so
		// rarities 1 to 5 are expected.
		circleEffects_ = new CircleEffectAnim[5];
		for(int i=0;i<circleEffects_.Length;++i){
			circleEffects_[i] = new CircleEffectAnim(getChildObject((int)eObject.ANIM_B_CIRCLE_0+i));
		}

		boxGachaList_ = new BoxGachaList(getChildObject((int)eObject.BOX_GACHA_PARENT),(int)eButtonId.BoxDetail,(int)eButtonId.BoxBack);

		ironpotIndex_ = 0;
		//	使用中のスタミナ（ガチャ用ポイント）と宝石の表示
		getChildObject((int)eObject.TEXT_GACHA_POINT_NUM).GetComponent<UILabel>().text = "" + UserInfo.GachaP_Disp;
		getChildObject((int)eObject.TEXT_FREE_JEM_NUM).GetComponent<UILabel>().text = "" + UserInfo.FreeJemNum_Disp;
		getChildObject((int)eObject.TEXT_JEM_NUM).GetComponent<UILabel>().text = "" + UserInfo.JemNum_Disp;
		// Baselines for updateJemText, which refreshes labels and buttons when either balance
		// changes.
		jemNum_log = UserInfo.JemNum;
		freeJemNum_log = UserInfo.FreeJemNum;
		SetRingLabel(UserInfo.RingNum);

		phase_ = ePhase.BoxNetInit;

		buttonId_ = eButtonId.None;
		useStoneType_ = eStoneType.GachaPoint;
		gachaNum_ = 0;
		lotPickelList_ = new List<UserPickel>();
		resultPickelList_ = new List<UserPickel>();
		isPickelPossessionOver_ = false;
		isPickelMaterialPossessionOver_ = false;
		m_OverMessage = Message.Instance.getMessage("pickelmanage", 18);
		m_OverMessage_Material = Message.Instance.getMessage("pickelmanage", 30);
		HelpManager.getInst().SetTutorialList(helpList_);

		getChildObject((int)eObject.GET_PICKEL_INFO_BASE).SetActive(false);
		resultPickelObjectList_ = new List<PickelSelect.PickelObject>();

		// GachaIndex : ボタン構成情報
		gachaButtonList_ = new GachaButton[]
		{
			null/*GachaIndex : 0*/
			
			/*GachaIndex : 1　1回ガチャ*/
			,new GachaButton(	 getChildObject((int)eObject.BUTTON_0)
			                    ,getChildObject((int)eObject.GACHA_STR1)
			                    ,getChildObject((int)eObject.BUTTON_0_TONEDOWN)			// ボタン無効／ぼかしUIルート
			                    ,getChildObject((int)eObject.BADGE_0)					// ボタンバッジUIルート
			                    ,getChildObject((int)eObject.BADGE_0_PLUS)				// ボタンバッジUI
			                    ,getChildObject((int)eObject.BADGE_0_NUM)				// ボタンバッジUI　数表示
			                    ,getChildObject((int)eObject.BUTTON_LABEL_S)
			                    ,getChildObject((int)eObject.BUTTON_COSTROOT_S_TOP)		// 上部ボタンコストUI
			                    ,getChildObject((int)eObject.BUTTON_COSTROOT_S_BUTTOM)	// 下部ボタンコストUI
			                    ,getChildObject((int)eObject.BUTTON_JEMSPRITE_S_TOP)
			                    ,getChildObject((int)eObject.BUTTON_JEMSPRITE_S_BUTTOM)
			                    ,getChildObject((int)eObject.BUTTON_JEMNUM_S_TOP)
			                    ,getChildObject((int)eObject.BUTTON_JEMNUM_S_BUTTOM)
				                ,null
				                ,getChildObject((int)eObject.FIRST_INFO_GACHA07))
			/*GachaIndex : 2　5回ガチャ*/
			,new GachaButton(	 getChildObject((int)eObject.BUTTON_3)
			                  , getChildObject((int)eObject.GACHA_STR3)
			                  , getChildObject((int)eObject.BUTTON_3_TONEDOWN)
			                  , getChildObject((int)eObject.BADGE_3)
			                  , getChildObject((int)eObject.BADGE_3_PLUS)
			                  , getChildObject((int)eObject.BADGE_3_NUM)
			                  , getChildObject((int)eObject.BUTTON_LABEL_5)
			                  , getChildObject((int)eObject.BUTTON_COSTROOT_5)
			                  , null
			                  , getChildObject((int)eObject.BUTTON_JEMSPRITE_5)
			                  , null
			                  , getChildObject((int)eObject.BUTTON_JEMNUM_5)
			                  , null
			                  , getChildObject((int)eObject.BUTTON_JEMSPRITE_5_BALOON)
			                  , null)
			/*GachaIndex : 3　10回ガチャ*/
			,new GachaButton(	 getChildObject((int)eObject.BUTTON_1)
			                    ,getChildObject((int)eObject.GACHA_STR2)
			                    ,getChildObject((int)eObject.BUTTON_1_TONEDOWN)
			                    ,getChildObject((int)eObject.BADGE_1)
			                    ,getChildObject((int)eObject.BADGE_1_PLUS)
			                    ,getChildObject((int)eObject.BADGE_1_NUM)
			                    ,getChildObject((int)eObject.BUTTON_LABEL_M)
			                    ,getChildObject((int)eObject.BUTTON_COSTROOT_M_TOP)
			                    ,getChildObject((int)eObject.BUTTON_COSTROOT_M_BUTTOM)
			                    ,getChildObject((int)eObject.BUTTON_JEMSPRITE_M_TOP)
			                    ,getChildObject((int)eObject.BUTTON_JEMSPRITE_M_BUTTOM)
			                    ,getChildObject((int)eObject.BUTTON_JEMNUM_M_TOP)
			                    ,getChildObject((int)eObject.BUTTON_JEMNUM_M_BUTTOM)
				                ,null
				                ,null)
			/*GachaIndex : 4　レア交換ガチャ*/
			,new GachaButton(	 getChildObject((int)eObject.BUTTON_R)
			                    ,getChildObject((int)eObject.GACHA_STRR)
			                    ,getChildObject((int)eObject.BUTTON_R_TONEDOWN)			// ボタン無効／ぼかしUIルート
			                    ,null
			                    ,null
			                    ,null
			                    ,getChildObject((int)eObject.BUTTON_LABEL_R)
			                    ,getChildObject((int)eObject.BUTTON_COSTROOT_R_TOP)
			                    ,getChildObject((int)eObject.BUTTON_COSTROOT_R_BUTTOM)
			                    ,getChildObject((int)eObject.BUTTON_JEMSPRITE_R_TOP)
			                    ,getChildObject((int)eObject.BUTTON_JEMSPRITE_R_BUTTOM)
			                    ,getChildObject((int)eObject.BUTTON_JEMNUM_R_TOP)
			                    ,getChildObject((int)eObject.BUTTON_JEMNUM_R_BUTTOM)
				                ,null
				                ,null)
			/*GachaIndex : 5　超レア交換ガチャ*/
			,new GachaButton(	 getChildObject((int)eObject.BUTTON_HR)
			                    ,getChildObject((int)eObject.GACHA_STRHR)
			                    ,getChildObject((int)eObject.BUTTON_HR_TONEDOWN)		// ボタン無効／ぼかしUIルート
			                    ,null
			                    ,null
			                    ,null
			                    ,getChildObject((int)eObject.BUTTON_LABEL_HR)
			                    ,getChildObject((int)eObject.BUTTON_COSTROOT_HR_TOP)
			                    ,getChildObject((int)eObject.BUTTON_COSTROOT_HR_BUTTOM)
			                    ,getChildObject((int)eObject.BUTTON_JEMSPRITE_HR_TOP)
			                    ,getChildObject((int)eObject.BUTTON_JEMSPRITE_HR_BUTTOM)
			                    ,getChildObject((int)eObject.BUTTON_JEMNUM_HR_TOP)
			                    ,getChildObject((int)eObject.BUTTON_JEMNUM_HR_BUTTOM)
				                ,null
				                ,null)
		};

		m_IsEnableEventGacha = true;
		// Players with UnlockToolRank below 4 do not see draws whose id is in the current event
		// list.
		if( UserInfo.UnlockToolRank < 4 ) {
			m_IsEnableEventGacha = false;
		}

		// イベントGachaIDリスト作る
		m_EventIdList.Clear();
		EventInfo[] a_eventInfo = EventListMng.NowEventList.ToArray();
		for(int i=0; i<a_eventInfo.Length; i++) {
			m_EventIdList.Add( a_eventInfo[i].EventID );
		}
		getChildObject((int)eObject.ITEM_CHANGE).SetActive(false);
		firstInitialize_ = true;

		// The bool cast on the Unity object is false when the manager is missing or destroyed.
		if( (bool)TicketUIManager.GetInst() )
		{
			TicketUIManager.GetInst().SetActive_CockpitButton(TicketListMng.GetTicketCount(TicketInfo.eTicket.Gacha) > 0 && TutorialManager.IsSee(eTutorialLabel.HOME_AllRelease_01));
			TicketUIManager.GetInst().SetActiveGachaButton(false);
		}

		// チケットダイアログの文言
		getChildObject((int)eObject.TICKET_TEXT_EXPLAIN1).GetComponent<UILabel>().text = Message.Instance.getMessage("pickelmanage", 39);
		getChildObject((int)eObject.TICKET_TEXT_EXPLAIN2).GetComponent<UILabel>().text = Message.Instance.getMessage("pickelmanage", 40);
		getChildObject((int)eObject.TICKET_TEXT_YES).GetComponent<UILabel>().text = Message.Instance.getMessage("pickelmanage", 41);
		getChildObject((int)eObject.TICKET_TEXT_NO).GetComponent<UILabel>().text = Message.Instance.getMessage("pickelmanage", 42);
		getChildObject((int)eObject.TICKET_TEXT_BACK).GetComponent<UILabel>().text = Message.Instance.getMessage("common", 5 );

	}
	/// <summary>
	/// Returns false only when event draws are disabled and gacha_id equals one of the collected
	/// EventID values; otherwise the draw may be shown.
	/// </summary>
	private bool IsTutorialOpenEvent( int gacha_id )
	{
		bool bTutoriaCheck = true;
		if( !m_IsEnableEventGacha )
		{
			for(int i=0; i<m_EventIdList.Count; i++ )
			{
				if( m_EventIdList[i] == gacha_id )
				{
					bTutoriaCheck = false;
					break;
				}
			}
		}
		return bTutoriaCheck;
	}


	/// <summary>
	/// Balances and banner textures are refreshed every frame before the phase runs.
	/// </summary>
	public override void update()
	{

		updateJemText();
		updateBannerTexture();

		switch(phase_)
		{
		case ePhase.BoxNetInit://ガチャリストの取得
			SystemRoot.Network_Ctrl_.GachaListAll();
			phase_ = ePhase.BoxNetWait;
			break;
		case ePhase.BoxNetWait:
			if(SystemRoot.Network_Ctrl_.NetworkConnect_END() == true)
			{
				// setupNetworkGachaInfo reads the reply stored on Network_Ctrl_, so it runs only
				// after the request has finished.
				setupNetworkGachaInfo();
				phase_ = ePhase.BannerNetInit;
			}
			break;
		case ePhase.BannerNetInit://バナーの取得
			SystemRoot.Network_Ctrl_.BannerGachaList();
			phase_ = ePhase.BannerNetWait;
			break;
		case ePhase.BannerNetWait:
			if(SystemRoot.Network_Ctrl_.NetworkConnect_END() == true)
			{
				setupNetworkBannerInfo();

				// The UserPickel list and world info are fetched only while Common.bPickelLoad is
				// unset; later visits go straight to asset loading.
				if(Common.bPickelLoad){

					phase_ = ePhase.AssetInit;
				}else{

					phase_ = ePhase.NetPickelInit;
				}

			}
			break;
		case ePhase.NetPickelInit:
			
			SystemRoot.Network_Ctrl_.PickelListAll();
			phase_ = ePhase.NetPickelWait;
			break;

		case ePhase.NetPickelWait:
			
			if(SystemRoot.Network_Ctrl_.NetworkConnect_END() == true)
			{

				phase_ = ePhase.NetWorldInfoInit;
				Common.bPickelLoad = true;
				// Material storage is checked only when main storage is not full, so at most one
				// dialog kind is prepared.
				isPickelPossessionOver_ = (UserInfo.PickelNum >= UserInfo.PickelMaxNum);
				if(!isPickelPossessionOver_){
					isPickelMaterialPossessionOver_ = (UserInfo.PickelMaterialNum >= UserInfo.PickelMaterialMaxNum);
				}
			}
			break;

		case ePhase.NetWorldInfoInit:

			SystemRoot.Network_Ctrl_.MapWorldInfo(WorldInfo.eWorldType.Normal);
			phase_ = ePhase.NetWorldInfoWait;
			break;

		case ePhase.NetWorldInfoWait:
			if(SystemRoot.Network_Ctrl_.NetworkConnect_END() == true)
			{
				phase_ = ePhase.AssetInit;
			}
			break;
		case ePhase.AssetInit:
			// Clears decoration and world assets and loads the draw music before the screen is
			// built.
			SystemRoot.AssetManagerScript.ClearAsset(AssetManager.eAssetType.Decoration);
			SystemRoot.AssetManagerScript.ClearAsset(AssetManager.eAssetType.World);
			SystemRoot.SoundManagerScript.BgmAssetbundleLoad(SoundManager.eBgm.GACHA);
			phase_ = ePhase.AssetWait;
			break;
		case ePhase.AssetWait:
			if(SystemRoot.AssetManagerScript.IsRequestEndAll())
			{
				SystemRoot.SoundManagerScript.BgmPlay(SoundManager.eBgm.GACHA);
				phase_ = ePhase.Init;
			}
			break;
		case ePhase.Init:

			startInitialize();
			resetAnimationDelta();

			// During the first tutorial the kettle carousel cannot be scrolled. After it, a later
			// tutorial is requested once HOME_AllRelease_01 has been seen.
			if(!TutorialManager.IsSee(eTutorialLabel.PICKEL_Gacha_01))
			{
				TutorialManager.SetReqDialog(eTutorialLabel.PICKEL_Gacha_01);
				getChildObject((int)eObject.IRONPOT_SCROLLVIEW).GetComponent<UIScrollView>().enabled = false;
			}
			else if(TutorialManager.IsSee(eTutorialLabel.HOME_AllRelease_01))
			{
				TutorialManager.SetReqDialog(eTutorialLabel.PICKEL_ToodlesRing_01);
			}

			phase_ = ePhase.FadeInInit;
			break;

		case ePhase.FadeInInit:
			SystemRoot.SceneManagerScript.FadeIn(FadeScreen.eType.BLACK);
			phase_ = ePhase.FadeInWait;
			break;

		case ePhase.FadeInWait:
			
			if(SystemRoot.SceneManagerScript.isFade())
				break;

			phase_ = ePhase.Wait;
			break;
		// Presses made while a tutorial runs are discarded. Full storage forces the
		// over-possession dialog before any press is handled, including after a draw.
		case ePhase.Wait:
			if(TutorialManager.IsExec())
			{
				buttonId_ = eButtonId.None;
				break;
			}
			if(isPickelPossessionOver_ || isPickelMaterialPossessionOver_)
			{
				phase_ = ePhase.PickelOverDialogInit;
				break;
			}

			if(buttonId_ == eButtonId.None)
				break;

			switch(buttonId_)
			{
			case eButtonId.Back:
				changeScene(define.eScenes.Decoration);
				phase_ = ePhase.End;
				break;

			// checkEndDate shows an expiry dialog and keeps Wait; otherwise the draw count is
			// stored for the confirm dialog.
			case eButtonId.OneGacha:
				if(checkEndDate()){
					break;
				}
				gachaNum_ = GetDrawNum(eGachaNumType.eOne);
				phase_ = ePhase.DialogInit;
				break;
				
			case eButtonId.TenGacha:
				if(checkEndDate()){
					break;
				}
				gachaNum_ = GetDrawNum(eGachaNumType.eTen);
				phase_ = ePhase.DialogInit;
				break;
				
			case eButtonId.FiveGacha:
				if(checkEndDate()){
					break;
				}
				gachaNum_ = GetDrawNum(eGachaNumType.eFive);
				phase_ = ePhase.DialogInit;
				break;

			// Exchange draws count as one draw and open the sacrifice selector before the confirm
			// dialog.
			case eButtonId.Platinum_R:
				if(checkEndDate()){
					break;
				}
				gachaNum_ = GetDrawNum(eGachaNumType.eOne);
				selectedPlatinumRarity = UserPickel.eRare.eRare;
				phase_ = ePhase.PlatinumPickelSelectInit;
				break;

			case eButtonId.Platinum_HR:
				if(checkEndDate()){
					break;
				}
				gachaNum_ = GetDrawNum(eGachaNumType.eOne);
				selectedPlatinumRarity = UserPickel.eRare.eHiRare;
				phase_ = ePhase.PlatinumPickelSelectInit;
				break;

			// The box panel takes over, and UpdateBoxDialog returns to Wait after BoxBack.
			case eButtonId.Allocation:
				openBoxGachaList();
				phase_ = ePhase.GachaBox;
				m_BoxSubPhase	= eBoxDialogPhase.eMain;
				break;

			// The arrows step the carousel without leaving Wait.
			case eButtonId.ArrowLeft:
				setNextIronpot(false);
				break;
				
			case eButtonId.ArrowRight:
				setNextIronpot(true);
				break;

			case eButtonId.Banner:
				openBanner();
				phase_ = ePhase.Banner;
				break;
			case eButtonId.ChangeShop:
				phase_ = ePhase.ChangeShop;
				break;
			case eButtonId.GetFreeJem:
				phase_ = ePhase.GetFreeJem;
				break;
			}
			// Every handled or ignored press is cleared so it acts only once.
			buttonId_ = eButtonId.None;
			break;

		case ePhase.GachaBox:
			if(UpdateBoxDialog())
			{
				phase_ = ePhase.Wait;
			}
			break;

		// Locks the shop, help and ticket buttons, swaps the selection UI for the direction UI,
		// and takes the first result into the reveal. The carousel pages are destroyed and
		// ironpotList_ is set to null, so the per-frame helpers skip them until GachaEffect
		// rebuilds them.
		case ePhase.GachaInit:

			Common.enableShopOpen = false;
			HalpButton_Question.SetEnable(false);

			if( (bool)TicketUIManager.GetInst() )
			{				
				isTicketButtonEnableLog_ = TicketUIManager.GetInst().IsEnable_CockpitButton();
				TicketUIManager.GetInst().SetEnable_CockpitButton(false);
				TicketUIManager.GetInst().SetActiveGachaButton(false);
			}

			getChildObject((int)eObject.UI_PARENT).SetActive(false);
			getChildObject((int)eObject.DIR_PARENT).SetActive(true);

			getChildObject((int)eObject.DIALOG_NORMAL).SetActive(false);
			getChildObject((int)eObject.DIALOG_LARGE).SetActive(false);
			getChildObject((int)eObject.DIALOG_BG).SetActive(false);
			
			gachaAnimPhase_ = GachaAnimPhase.A_Init;

			effectInitialize();
			// Updates the label of the spent currency.
			usePoints();

			getChildObject((int)eObject.ANIM_B).SetActive(false);

			foreach(Transform child in getChildObject((int)eObject.IRONPOT_LIST).transform)
			{
				GameObject.Destroy(child.gameObject);
			}
			ironpotList_ = null;

			phase_ = ePhase.GachaEffect;
			break;
		// Waits until the first reveal finishes, then rebuilds the draw data, banners and pages
		// behind the direction UI.
		case ePhase.GachaEffect:
			if(gachaAnimProc())
				break;

			setupNetworkGachaInfo();
			setupNetworkBannerInfo();

			startInitialize();
			
			phase_ = ePhase.GachaEffect_ButtonWait;
			break;
		// Continue reveals the next queued result. ContinueSkip first moves all of them into the
		// results, so the list shows at once. When none remain, the result list, back and combine
		// buttons appear and CheckAchieveInit runs.
		case ePhase.GachaEffect_ButtonWait:
			
			if(gachaAnimProc()) break;

			if(buttonId_ == eButtonId.None)
				break;

			isGoToPlatinum_ = false;

			switch(buttonId_){
			case eButtonId.Back:
			case eButtonId.GoPlatinumBtn:
				releaseAnimTexture();

				getChildObject((int)eObject.DIR_PARENT).SetActive(false);
				getChildObject((int)eObject.UI_PARENT).SetActive(true);

				phase_ = ePhase.GachaEffectEnd;
				isGoToPlatinum_ = (buttonId_ == eButtonId.GoPlatinumBtn);
				break;

			case eButtonId.CombineBtn:
				ScenePickelManage.InitMode = ScenePickelManage.eMode.Combine;
				changeScene(define.eScenes.PickelManage);
				phase_ = ePhase.End;
				AdjustManager.Instance.GachaGoPickelBtn();
				break;
			case eButtonId.Continue:
			case eButtonId.ContinueSkip:

				if(buttonId_ == eButtonId.ContinueSkip){
					multiAnimationSkip();
				}

				if(lotPickelList_.Count > 0){

					gachaAnimPhase_ = GachaAnimPhase.B_Continue;
					
				}else{

					getChildObject((int)eObject.GET_PICKEL_INFO_PARENT).SetActive(true);
					getChildObject((int)eObject.ANIM_B).SetActive(false);
					getChildObject((int)eObject.BUTTON_CONTINUE).SetActive(false);
					getChildObject((int)eObject.BUTTON_BACK_1).SetActive(true);

					getChildObject((int)eObject.GACHA_COMBINE_BTN).SetActive(TutorialManager.IsSee(eTutorialLabel.PICKEL_Strong_01));
					bool bExistCampaign = false;
					// The platinum shortcut appears only after the PICKEL_Strong_01 tutorial, when
					// the drawn kind is not Platinum and some draw has a platinum schedule.
					if( TutorialManager.IsSee( eTutorialLabel.PICKEL_Strong_01 ) && DrawGachaInfo.GachaData.type != (int)eIronpotRank.Platinum )
					{
						for( int i=0; i<gachaInfoList_.Count; i++ )
						{
							if( gachaInfoList_[i].IsExistPlatinumSchedule() )
							{
								bExistCampaign = true;
								break;
							}
						}
						getChildObject((int)eObject.GACHA_GO_PLATINUM_BTN).SetActive( bExistCampaign );
					}
					releaseAnimTexture();

					updateGetPickelInfoList();
					phase_ = ePhase.CheckAchieveInit;
				}
				break;

			case eButtonId.ResultDetail:
				detailOpen(getPickelData_);
				break;
				
			}

			buttonId_ = eButtonId.None;
			break;

		// Result list screen: back or the platinum shortcut returns to selection, a row opens its
		// detail through selectIndex_, and combine switches to the management scene.
		case ePhase.MultiGachaEnd:

			if(buttonId_ == eButtonId.None)
				break;

			isGoToPlatinum_ = false;

			switch(buttonId_){

			case eButtonId.GoPlatinumBtn:
			case eButtonId.Back:
				getChildObject((int)eObject.GET_PICKEL_INFO_PARENT).SetActive(false);
				getChildObject((int)eObject.DIR_PARENT).SetActive(false);
				getChildObject((int)eObject.UI_PARENT).SetActive(true);

				releaseResultPickelTexture();

				phase_ = ePhase.GachaEffectEnd;
				isGoToPlatinum_ = (buttonId_ == eButtonId.GoPlatinumBtn);
				break;

			case eButtonId.ResultListDetail:
				detailOpen(resultPickelObjectList_[selectIndex_].data);
				break;
				
			case eButtonId.CombineBtn:
				ScenePickelManage.InitMode = ScenePickelManage.eMode.Combine;
				changeScene(define.eScenes.PickelManage);
				phase_ = ePhase.End;
				break;
			}

			buttonId_ = eButtonId.None;
			break;

		// Restores the locked buttons, clears the results, and refreshes buttons and balances. It
		// then centres the carousel on a Platinum page, the drawn page or a Mid page.
		case ePhase.GachaEffectEnd:

			Common.enableShopOpen = true;
			HalpButton_Question.SetEnable(true);
			if( (bool)TicketUIManager.GetInst() )
			{
				TicketUIManager.GetInst().SetEnable_CockpitButton(isTicketButtonEnableLog_);
				TicketUIManager.GetInst().SetActiveGachaButton(false);
			}
			
			resultPickelList_.Clear();

			updateGachaButton();
			updateText();

			if(!TutorialManager.IsSee(eTutorialLabel.HOME_GotoForge_01))
			{
				TutorialManager.SetReqDialog(eTutorialLabel.PICKEL_GachaAfter_01);
			}

			if(isGoToPlatinum_) SetCenter(eIronpotRank.Platinum);
			else
				if(DrawGachaInfo != null) SetCenter(DrawGachaInfo.GachaData.gacha_id);
				else SetCenter(eIronpotRank.Mid);

			isGoToPlatinum_ = false;

			// After an exchange draw, the UserPickel list is fetched again, since the sacrificed
			// entries left storage.
			eIronpotRank ptype = (eIronpotRank)DrawGachaInfo.GachaData.type;
			switch( ptype )
			{
			case eIronpotRank.Platinum:
				phase_ = ePhase.NetPickelInit_AfterPlatinum;
				break;
			default:
				phase_ = ePhase.Wait;
				break;
			}
			break;

		case ePhase.DialogInit:

			playSE(SoundManager.eSe.WINDOW_OPEN);
			dialogInit();
			// Each new confirm dialog starts without a ticket; the ticket prompt sets it again.
			useTicket_ = false;
			phase_ = ePhase.Dialog;
			break;

		case ePhase.Dialog:
			// OKが押されたときは所持宝石不足のダイアログから呼ばれるので
			// ガチャを引く前に消しておく必要がある。
			if( Dialog_ != null && Dialog_.Result == CommonDialog.eResult.OK )
			{
				// The scene manager opens the shop. phase_ stays Dialog, so the confirm dialog is
				// still there afterwards.
				sendMessage(SceneManager.eSendMessage.ShopOpen);
				Dialog_.Destroy();
				Dialog_ = null;
				break;
			}

			if(buttonId_ == eButtonId.None)
				break;
				
			switch(buttonId_){
			// DialogBtn_0 is the main pay button of both dialogs. For eJemPlusNiji it pays with
			// FreeJem, while DialogBtn_1, the large dialog's BTN_2, pays with Jem.
			case eButtonId.DialogBtn_0:
				if(checkEndDate()){
					break;
				}
				if(SelectGachaInfo.GachaData.GetGachaCostType(getGachaType()) == eGachaCostType.eJemPlusNiji){
					useStoneType_ = eStoneType.FreeJem;

				}else if(SelectGachaInfo.GachaData.GetGachaCostType(getGachaType()) == eGachaCostType.eJem){

					useStoneType_ = eStoneType.Jem;

				}else if(SelectGachaInfo.GachaData.GetGachaCostType(getGachaType()) == eGachaCostType.eNijinoshizuku){

					useStoneType_ = eStoneType.FreeJem;

				}else{
					useStoneType_ = eStoneType.GachaPoint;
				}

				// checkStone opens a shortage dialog and returns false when the balance is short;
				// phase_ then stays Dialog.
				if(checkStone(useStoneType_)){
					switch((eIronpotRank)SelectGachaInfo.GachaData.type){
					case eIronpotRank.Low_Mat:
						phase_ = ePhase.Gacha_Stone_NetInit;
						break;
					case eIronpotRank.Platinum:
						// Once the selector is gone (a second confirm after backing out of the
						// ticket prompt), the tools copied at the first confirm are sent.
						if( null != platinumPickelSelect_ ){
							sacrificePickelList_.Clear();
							{
								IList<UserPickel> list = platinumPickelSelect_.GetSelectedPickelList();
								for(int i=0; i<list.Count; i++){ sacrificePickelList_.Add(new SacrificePickel(list[i].PickelId, list[i].UniqueId)); }
							}
							platinumPickelSelect_.Kill(); platinumPickelSelect_ = null;
						}
						phase_ = ePhase.Gacha_Platinum_NetInit;
						break;
					default:
						phase_ = ePhase.GachaNetInit;
						break;
					}
				}
				break;

			case eButtonId.DialogBtn_1:
				if(checkEndDate()){
					break;
				}
				// Second pay button: Jem only, through the exchange request or the normal request.
				useStoneType_ = eStoneType.Jem;

				if(checkStone(useStoneType_)){
					if((eIronpotRank)SelectGachaInfo.GachaData.type == eIronpotRank.Platinum){
						if( null != platinumPickelSelect_ ){
							sacrificePickelList_.Clear();
							{
								IList<UserPickel> list = platinumPickelSelect_.GetSelectedPickelList();
								for(int i=0; i<list.Count; i++){ sacrificePickelList_.Add(new SacrificePickel(list[i].PickelId, list[i].UniqueId)); }
							}
							platinumPickelSelect_.Kill(); platinumPickelSelect_ = null;
						}
						phase_ = ePhase.Gacha_Platinum_NetInit;
					}else{
						phase_ = ePhase.GachaNetInit;
					}
				}
				break;
			case eButtonId.DialogBtn_Back:

				phase_ = ePhase.DialogEnd;
				break;
				
			}

			// ダイアログが出ていたら抜ける
			if( null!=Dialog_ && Dialog_.isOpen() )
			{
				buttonId_ = eButtonId.None;
				break;
			}

			// The ticket prompt is inserted after the currency check has passed. The chosen
			// network phase is saved and the confirm dialogs are hidden. Back presses do not reach
			// it.
			if( buttonId_ != eButtonId.DialogBtn_Back && SelectGachaInfo.GachaData.IsEnableUseTicketAny() )
			{
				afterTicketPhase_ = phase_;
				phase_ = ePhase.UseTicket_Init;

				getChildObject((int)eObject.DIALOG_NORMAL).SetActive(false);
				getChildObject((int)eObject.DIALOG_LARGE).SetActive(false);
				getChildObject((int)eObject.DIALOG_BG).SetActive(false);
			}

			buttonId_ = eButtonId.None;
			break;

		// Backing out of the confirm dialog returns to the sacrifice selector when one exists,
		// otherwise to Wait.
		case ePhase.DialogEnd:

			getChildObject((int)eObject.DIALOG_NORMAL).SetActive(false);
			getChildObject((int)eObject.DIALOG_LARGE).SetActive(false);
			getChildObject((int)eObject.DIALOG_BG).SetActive(false);

			if( null != platinumPickelSelect_ ){
				platinumPickelSelect_.SetBackControl_Init();
				phase_ = ePhase.PlatinumPickelSelectInit;
			}else{
				phase_ = ePhase.Wait;
			}
			break;

		// The request waits while any tutorial runs, then sends gachaNum_, the draw id, the
		// currency as an int and the ticket flag.
		case ePhase.GachaNetInit:

			if(!TutorialManager.IsExecAny())
			{
				SystemRoot.Network_Ctrl_.GachaDraw(gachaNum_,
				                                   SelectGachaInfo.GachaData.gacha_id,
				                                   (int)useStoneType_,
				                                   useTicket_);

				phase_ = ePhase.GachaNetWait;
			}
			break;
			
		case ePhase.Gacha_Stone_NetInit:

			if(!TutorialManager.IsExecAny())
			{
				// Stone-kind draws pay in GachaPoint.
				useStoneType_ = eStoneType.GachaPoint;
				SystemRoot.Network_Ctrl_.GachaDrawStone(gachaNum_,
				                                   SelectGachaInfo.GachaData.gacha_id,
				                                   useTicket_);

				phase_ = ePhase.GachaNetWait;
			}

			break;

		case ePhase.Gacha_Platinum_NetInit:

			if(!TutorialManager.IsExecAny())
			{
				SystemRoot.Network_Ctrl_.GachaDrawPickelExchange(
				                                   SelectGachaInfo.GachaData.gacha_id,
				                                   (int)useStoneType_,
				                                   selectedPlatinumRarity,
				                                   sacrificePickelList_,
				                                   useTicket_);
				
				phase_ = ePhase.GachaNetWait;
			}
			break;
			
		// On success the drawn info is fixed and storage is projected: the current count plus the
		// number drawn above the maximum sets the over flag. Example: 95 owned, max 100 and 10
		// drawn give 105 and set it, and Wait shows the dialog once the animation is over. On
		// error, known codes open a dialog and return to Dialog, and other codes keep this phase.
		case ePhase.GachaNetWait:
			
			if(SystemRoot.Network_Ctrl_.Status == ENetworkStatus.OK)
			{
				DrawGachaInfo = SelectGachaInfo;
				if((eIronpotRank)DrawGachaInfo.GachaData.type == eIronpotRank.Low_Mat)
				{
					isPickelPossessionOver_ = false;
					isPickelMaterialPossessionOver_ = (UserInfo.PickelMaterialNum + gachaNum_) > UserInfo.PickelMaterialMaxNum;
					m_OverMessage_Material = Message.Instance.getMessage("pickelmanage", 29);
				}
				else
				{
					isPickelMaterialPossessionOver_ = false;
					isPickelPossessionOver_ = (UserInfo.PickelNum + gachaNum_) > UserInfo.PickelMaxNum;
					m_OverMessage = Message.Instance.getMessage("pickelmanage", 7);
				}

				// Queues the server's results for the reveal.
				pickelLottery();

				phase_ = ePhase.ReloadGachaListAllInit;
			}
			else if(SystemRoot.Network_Ctrl_.Status == ENetworkStatus.ERR)
			{
				if(createNetErrorDialog())
				{
					phase_ = ePhase.Dialog;
				}
			}
			break;

		// The draw changed counts and box contents, so the list is fetched again before the
		// animation.
		case ePhase.ReloadGachaListAllInit://ガチャリストの取得
			SystemRoot.Network_Ctrl_.GachaListAll();
			phase_ = ePhase.ReloadGachaListAllWait;
			break;
		case ePhase.ReloadGachaListAllWait:
			if(SystemRoot.Network_Ctrl_.NetworkConnect_END() == true)
			{
				setupNetworkGachaInfo();
				phase_ = ePhase.ReloadGachaBannerInit;
			}
			break;
		case ePhase.ReloadGachaBannerInit://バナーの取得
			SystemRoot.Network_Ctrl_.BannerGachaList();
			phase_ = ePhase.ReloadGachaBannerWait;
			break;
		case ePhase.ReloadGachaBannerWait:
			if(SystemRoot.Network_Ctrl_.NetworkConnect_END() == true)
			{
				// Box info is taken from the refreshed SelectGachaInfo; the banners are applied
				// later in GachaEffect.
				updateBoxInfo();
				phase_ = ePhase.GachaInit;
			}
			break;

		// The large banner closes on the next touch release.
		case ePhase.Banner:
			if(InputManager.Phase() != InputManager.ePhase.Ended)
				break;

			getChildObject((int)eObject.GACHA_BANNER_MAIN).SetActive(false);
			phase_ = ePhase.Wait;
			break;
			
		case ePhase.CheckAchieveInit:

			missionAchieve_ = new ObjectMissionAchieve();
			missionAchieve_.setupObject(define.eManages.DECO_MISSION_ACHIEVE,getGameObject());
			missionAchieve_.SetActive(true);
			
			phase_ = ePhase.CheckAchieveWait;
			break;
			
		// After the mission result closes, the result buttons are enabled and the result list
		// takes input.
		case ePhase.CheckAchieveWait:

			if(!missionAchieve_.isEnd())
				break;
			
			missionAchieve_.RequestRemove();
			missionAchieve_ = null;

			UIButton uiBtn = null;
			uiBtn = getChildObject((int)eObject.BUTTON_BACK_1).GetComponent<UIButton>();
			if( null != uiBtn )
			{
				uiBtn.isEnabled = true;
			}
			uiBtn = getChildObject((int)eObject.GACHA_COMBINE_BTN).GetComponent<UIButton>();
			if( null != uiBtn )
			{
				uiBtn.isEnabled = true;
			}
			uiBtn = getChildObject((int)eObject.GACHA_GO_PLATINUM_BTN).GetComponent<UIButton>();
			if( null != uiBtn )
			{
				uiBtn.isEnabled = true;
			}

			phase_ = ePhase.MultiGachaEnd;
			break;
			
		case ePhase.PickelOverDialogInit:
			
			createPickelOverDialog();
			phase_ = ePhase.PickelOverDialogWait;
			
			break;

		// BTN_0 opens the storage purchase. OK and BTN_1 both lead to the sell mode, and NO and
		// BTN_2 to combine, so either dialog layout reaches the same actions. CLOSE clears both
		// flags so Wait does not reopen the dialog.
		case ePhase.PickelOverDialogWait:

			switch(Dialog_.Result){
				
			case CommonDialog.eResult.BTN_0://拡張に進む
				
				expandPurchaseInit();
				phase_ = ePhase.ExpandInit;
				break;
				
			case CommonDialog.eResult.OK:
			case CommonDialog.eResult.BTN_1://売却
				
				ScenePickelManage.InitMode = ScenePickelManage.eMode.Sell;
				changeScene(define.eScenes.PickelManage);
				phase_ = ePhase.End;
				
				break;
				
			case CommonDialog.eResult.NO:
			case CommonDialog.eResult.BTN_2://合成

				ScenePickelManage.InitMode = ScenePickelManage.eMode.Combine;
				changeScene(define.eScenes.PickelManage);
				phase_ = ePhase.End;
				
				break;
				
			case CommonDialog.eResult.CLOSE://やめる
				
				isPickelPossessionOver_ = false;
				isPickelMaterialPossessionOver_ = false;
				Dialog_.Close();
				phase_ = ePhase.Wait;
				break;
				
			}
			break;
			
		case ePhase.ExpandInit:
			expandPurchase_.SetVisible(Purchase.eType.PIKEL,true);
			phase_ = ePhase.ExpandWait;
			break;
			
		case ePhase.ExpandWait:

			if(expandPurchase_.IsVisible())
				break;

			// Only a purchase clears the flags; otherwise Wait reopens the dialog on the next
			// frame.
			if(expandPurchase_.IsPurchase()){
				isPickelPossessionOver_ = false;
				isPickelMaterialPossessionOver_ = false;
				Dialog_.Close();
			}

			phase_ = ePhase.Wait;
			break;

		case ePhase.ChangeShop:
			UpdatePhaseChangeShop();
			break;

	case ePhase.GetFreeJem:
			UpdateGetFreeJem();
			break;
		// Creates the selector from its prefab only when none exists, so returning from the
		// confirm dialog keeps the earlier choice.
		case ePhase.PlatinumPickelSelectInit:
			if( null == platinumPickelSelect_ )
			{
				GameObject obj = NGUITools.AddChild(getChildObject((int)eObject.SELECT_SACRIFICE_ROOT),Resources.Load("Prefabs/gacha/gacha_change_root") as GameObject);
				platinumPickelSelect_ = obj.GetComponent<Gacha_PickelSelect>();
				platinumPickelSelect_.Init(
					getChildObject((int)eObject.CAMERA).GetComponent<Camera>(),
					SelectGachaInfo,
					selectedPlatinumRarity
				);
			}
			phase_ = ePhase.PlatinumPickelSelectWait;
			break;
		// Decide goes to the confirm dialog with the selector still alive; Back destroys it and
		// clears the rarity.
		case ePhase.PlatinumPickelSelectWait:
			if( platinumPickelSelect_.IsEnd() ){
				switch( platinumPickelSelect_.GetClickedButton() ){
				case Gacha_PickelSelect.eButtonKind.Decide:
					phase_ = ePhase.DialogInit;
					break;
				case Gacha_PickelSelect.eButtonKind.Back:
					platinumPickelSelect_.Kill();
					platinumPickelSelect_ = null;
					selectedPlatinumRarity = UserPickel.eRare.eNone;
					phase_ = ePhase.Wait;
					break;
				}
			}
			break;
		case ePhase.NetPickelInit_AfterPlatinum:
			SystemRoot.Network_Ctrl_.PickelListAll();
			phase_ = ePhase.NetPickelWait_AfterPlatinum;
			break;
		case ePhase.NetPickelWait_AfterPlatinum:
			if(SystemRoot.Network_Ctrl_.NetworkConnect_END() == true)
			{
				phase_ = ePhase.Wait;
				isPickelPossessionOver_ = (UserInfo.PickelNum >= UserInfo.PickelMaxNum);
				if(!isPickelPossessionOver_){
					isPickelMaterialPossessionOver_ = (UserInfo.PickelMaterialNum >= UserInfo.PickelMaterialMaxNum);
				}
			}
			break;

		// Shows the ticket prompt. UseTicket_Wait then continues to afterTicketPhase_ with or
		// without a ticket, or goes back to DialogInit.
		case ePhase.UseTicket_Init:
			{
				SetTicketDialog();
				phase_ = ePhase.UseTicket_Wait;
			}
			break;
		case ePhase.UseTicket_Wait:
			if( buttonId_ != eButtonId.None )
			{
				switch(buttonId_)
				{
				case eButtonId.Ticket_Use:		// 使う
					useTicket_ = true;
					phase_ = afterTicketPhase_;
					break;

				case eButtonId.Ticket_NotUse:	// 使わず
					useTicket_ = false;
					phase_ = afterTicketPhase_;
					break;

				case eButtonId.Ticket_Back:		// 戻る
					useTicket_ = false;
					phase_ = ePhase.DialogInit;	// ガチャを引くダイアログに戻す
					break;
				}
				buttonId_=eButtonId.None;
				CloseTicketDialog();
			}
			break;
		}
	}

	/// <summary>
	/// Created once. Its panel depth is one above the over-possession dialog so it draws on top,
	/// which means Dialog_ must exist when this runs.
	/// </summary>
	private void expandPurchaseInit()
	{
		if(expandPurchase_ == null)
		{
			expandPurchase_ = new Purchase.ExpandPurchaseSelect();
			GameObject go = NGUITools.AddChild(getGameObject(),Common.resourceLoad("Prefabs/option/option_h_panel"));
			go.name = "option_h";
			go.GetComponent<UIPanel>().depth = Dialog_.GetComponent<UIPanel>().depth + 1;
			expandPurchase_.setupObject(define.eManages.DECO_EXPAND_WINDOW,getGameObject());
		}
	}
	
	/// <summary>
	/// Builds the pages and the selection first, because box info and buttons read SelectGachaInfo.
	/// </summary>
	private void startInitialize(){
		
		setupIronpotList();
		updateBoxInfo();
		//ボタン情報を更新
		updateGachaButton();
		updateGachaButton();
	}
	
	/// <summary>
	/// Restarts the fire and smoke timing of every page; does nothing before the pages exist.
	/// </summary>
	private void resetAnimationDelta(){
		
		if(ironpotList_ == null) return;
		
		for(int i=0; i<ironpotList_.Count; i++){
			ironpotList_[i].resetAnimationDeltaTime();
		}
	}
	
	/// <summary>
	/// Full main storage gets three choices plus close; full material storage gets two plus close.
	/// </summary>
	private void createPickelOverDialog(){
		
		if(isPickelPossessionOver_){
			
			CreateCommonDialog(m_OverMessage, true);
			Dialog_.Type = CommonDialog.eType.THREE_SELECT_AND_CLOSE;
			Dialog_.btn0Text = Message.Instance.getMessage("common", 30);
			Dialog_.btn1Text = Message.Instance.getMessage("common", 29);
			Dialog_.btn2Text = Message.Instance.getMessage("common", 35);
			
		}else{
			
			CreateCommonDialog(m_OverMessage_Material, true);
			Dialog_.Type = CommonDialog.eType.TWO_SELECT_AND_CLOSE;
			Dialog_.btn0Text = Message.Instance.getMessage("common", 29);
			Dialog_.btn1Text = Message.Instance.getMessage("common", 35);
			
		}
		
		//選択肢によって（拡張を除く）閉じる場合があるのでautoCloseはfalse
		Dialog_.AutoClose = false;
		
	}

	/// <summary>
	/// Returns true when the selected draw has ended, with an expiry dialog already shown.
	/// </summary>
	private bool checkEndDate()
	{
		if(SelectGachaInfo.isEndDate())
		{
			CreateCommonDialog(Message.Instance.getMessage("eventui",14),true);
			Dialog_.Type = CommonDialog.eType.CLOSE_ONLY_MINI;
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// Compares the balance with the cost and opens a shortage dialog when it is short. A Jem
	/// shortage normally offers a two-button dialog whose OK leads to the shop through the Dialog
	/// phase; when purchases are stopped it only informs. The cost uses the useStoneType_ field,
	/// which both callers also pass. Example: 40 Jem against a cost of 50 returns false.
	/// </summary>
	private bool checkStone(eStoneType stoneType)
	{
		int costNum = 0;
		int myStone = 0;
		string message = string.Empty;
		CommonDialog.eType dialogType = CommonDialog.eType.CLOSE_ONLY_MINI;
		ETapjoyKind TapjoyKind = ETapjoyKind.eNONE;

		switch(stoneType){
			case eStoneType.GachaPoint:
				myStone = UserInfo.GachaP;
				message = Message.Instance.getMessage("common", 34);
				break;
			case eStoneType.Jem:
				myStone = UserInfo.JemNum;
			if ( GameCommon.IsPurchaseStop )
			{
				message = Message.Instance.getMessage("common", 110);
			}
			else
			{
				message = Message.Instance.getMessage("common", 9);
				dialogType = CommonDialog.eType.TWO_SELECT;
				
			}
				TapjoyKind = ETapjoyKind.eNOT_ENOUGH_JEM;
				break;
			case eStoneType.FreeJem:
				myStone = UserInfo.FreeJemNum;
				message = Message.Instance.getMessage("common", 8);
				TapjoyKind = ETapjoyKind.eNOT_ENOUGH_FREE_JEM;
				break;
		}

		eIronpotRank ptype = (eIronpotRank)SelectGachaInfo.GachaData.type;
		switch( ptype )
		{
		case eIronpotRank.Platinum:
			costNum = SelectGachaInfo.GetCost_Rarity( useStoneType_, selectedPlatinumRarity );
			break;
		default:
			costNum = SelectGachaInfo.GetCost_NumType( useStoneType_, getGachaType() );
			break;
		}

		if(myStone < costNum)
		{
			switch ( dialogType )
			{
			case CommonDialog.eType.CLOSE_ONLY_MINI:
				CreateCommonDialog(message, true);
				Dialog_.Type = dialogType;

				if ( TapjoyKind != ETapjoyKind.eNONE )
				{
					Dialog_.SetTapjoy( TapjoyKind );
				}
				return false;
			case CommonDialog.eType.TWO_SELECT:
				CreateCommonDialog(Message.Instance.getMessage("common", 2), Message.Instance.getMessage("common", 3), message, true);
				Dialog_.Type = dialogType;
				if ( TapjoyKind != ETapjoyKind.eNONE )
				{
					Dialog_.SetTapjoy( TapjoyKind );
				}
				return false;
			}
		}
		return true;
	}
	
	/// <summary>
	/// Replaces any open dialog with a fresh prefab instance. Every child, inactive ones included,
	/// is moved to this screen's layer so the same camera renders it.
	/// </summary>
	private void CreateCommonDialog(string mes, bool animSkip = true)
	{
		if(Dialog_ != null)
		{
			Dialog_.Destroy();
		}
		
		GameObject dialog = NGUITools.AddChild(getGameObject(), Resources.Load("Prefabs/common_dialog/common_dialog") as GameObject);
		foreach (Transform n in dialog.GetComponentsInChildren<Transform>(true))
		{
			n.gameObject.layer = getGameObject().layer;
		}
		Dialog_ = dialog.GetComponent<CommonDialog>();
		Dialog_.anmSkip = animSkip;
		Dialog_.Init();
		Dialog_.mainText = mes;
		Dialog_.closeBtnText = Message.Instance.getMessage("common", 4);
	}
	
	/// <summary>
	/// Same as above, but with OK and NO labels instead of a close label.
	/// </summary>
	private void CreateCommonDialog(string okBtn, string noBtn, string mes, bool animSkip = true)
	{
		if(Dialog_ != null)
		{
			Dialog_.Destroy();
		}
		
		GameObject dialog = NGUITools.AddChild(getGameObject(), Resources.Load("Prefabs/common_dialog/common_dialog") as GameObject);
		foreach (Transform n in dialog.GetComponentsInChildren<Transform>(true))
		{
			n.gameObject.layer = getGameObject().layer;
		}
		Dialog_ = dialog.GetComponent<CommonDialog>();
		Dialog_.anmSkip = animSkip;
		Dialog_.Init();
		Dialog_.mainText = mes;
		Dialog_.okBtnText = okBtn;
		Dialog_.noBtnText = noBtn;
	}

	/// <summary>
	/// ネットワークから受け取ったガチャ情報を格納する
	/// </summary>
	private void setupNetworkGachaInfo(){

		// Rebuilds gachaInfoList_ from the last received draw data, one entry per draw that yields
		// an info.
		if(gachaInfoList_ == null){
			gachaInfoList_ = new List<GachaInfo>();
		}else{
			gachaInfoList_.Clear();
		}

		CParamGacha paramGacha = SystemRoot.Network_Ctrl_.paramReceiveGacha;
		
		//ガチャ情報を更新
		for(int mstIdx=0; mstIdx<paramGacha.gacha.list.Count; mstIdx++){
			
			// Cost types are initialised before any GachaInfo reads them.
			paramGacha.gacha.list[mstIdx].InitCostType();
			
			GachaInfo info = null;
			
			switch((ObjectGacha.eIronpotRank)paramGacha.gacha.list[mstIdx].type){
				
			case ObjectGacha.eIronpotRank.Low:
				info = new GachaInfo(paramGacha.gacha.list[mstIdx],JpTs_);
				break;
				
			case ObjectGacha.eIronpotRank.Mid:
			case ObjectGacha.eIronpotRank.High:
			case ObjectGacha.eIronpotRank.Low_Mat:
				// Box-type draws without a box_id, and exchange draws without a rarity schedule,
				// stay null. A null info is not added to the list.
				if(paramGacha.gacha.list[mstIdx].box_id > 0){
					
					info = new GachaInfo(paramGacha.gacha.list[mstIdx],
					                     paramGacha.boxMst.list,
					                     paramGacha.boxDraw.list,
					                     GetSaleSchedule(paramGacha, paramGacha.gacha.list[mstIdx]),
					                     JpTs_
					);
				}
				break;
				
			case ObjectGacha.eIronpotRank.Platinum:
				if(paramGacha.gacha.list[mstIdx].box_id > 0 && paramGacha.gachaRearitySchedule != null){
					
					info = new GachaInfo(paramGacha.gacha.list[mstIdx],
						                 paramGacha.boxMst.list,
						                 paramGacha.boxDraw.list,
						                 GetSaleSchedule(paramGacha, paramGacha.gacha.list[mstIdx]),
						                 JpTs_,
					                     paramGacha.gachaRearitySchedule.list
					);
				}
				break;
			}

			if(info != null){
				gachaInfoList_.Add(info);
			}
			
		}
	}

	/// <summary>
	/// Sale schedules whose gacha_id matches; an empty array when there are none or the list is
	/// missing.
	/// </summary>
	private apiData_GachaSaleSchedule[] GetSaleSchedule(CParamGacha netGachaInfo, apiData_Gacha GachaData)
	{
		List<apiData_GachaSaleSchedule> Tmp = new List<apiData_GachaSaleSchedule>();
		if(netGachaInfo.gachaSchedule.list != null)
		{
			foreach(apiData_GachaSaleSchedule Dat in netGachaInfo.gachaSchedule.list)
			{
				if(Dat.gacha_id == GachaData.gacha_id)
				{
					Tmp.Add(Dat);
				}
			}
		}
		return Tmp.ToArray();
	}

	/// <summary>
	/// バナー情報の更新
	/// </summary>
	private void setupNetworkBannerInfo()
	{
		// Banner pos is 1-based in the data, so pos 1 fills slot 0. Each URL is banner.url
		// followed by the image name. Textures load for every draw marked as having a banner.
		if(gachaInfoList_ == null){
			return;
		}

		CAPIData_Banner banner = SystemRoot.Network_Ctrl_.paramReceiveGachaBanner.banner;

		if(banner == null){
			return;
		}
		
		if(banner.list == null){
			return;
		}
		//ガチャ情報を更新
		for(int idx=0; idx<gachaInfoList_.Count; idx++){

			for(int bIdx=0; bIdx<banner.list.Count; bIdx++){

				if(gachaInfoList_[idx].GachaData.gacha_id != banner.list[bIdx].id)
					continue;

				gachaInfoList_[idx].setBannerUrl(banner.list[bIdx].pos-1, banner.url + banner.list[bIdx].image);
			}

			if(gachaInfoList_[idx].isBanner){
				gachaInfoList_[idx].LoadTexture();
			}
		}
	}
	
	/// <summary>
	/// Builds one page and one page marker per open, visible draw and chooses the starting page.
	/// </summary>
	private void setupIronpotList(){
		Vector3 initPos = getChildObject((int)eObject.IRONPOT_BASE).transform.localPosition;

		int gachaId = -1;
		// The target draw id comes from the URL scene parameter, otherwise from
		// Common.ForceMoveID, and each source is consumed. A ForceMoveID of 0 is consumed without
		// choosing a target.
		if(SystemRoot.UrlSceneChangeStrParam1_ != "")
		{
			gachaId = int.Parse(SystemRoot.UrlSceneChangeStrParam1_);
			SystemRoot.UrlSceneChangeStrParam1_ = "";
		}
		else if (Common.ForceMoveID > -1)
		{
			if(Common.ForceMoveID > 0)
			{
				gachaId = Common.ForceMoveID;
			}
			Common.ForceMoveID = -1;
		}

		// Default start: the position among visible pages of the first Mid draw (type 2), or 0
		// when there is none. Example: visible kinds Low, Low_Mat, Mid give 2. A matching target
		// id overrides it below.
		int toodlesIdx = 0;
		int openPotCount = 0;
		for ( int i = 0; i < gachaInfoList_.Count; ++i )
		{
			if ( !gachaInfoList_[ i ].isOpenGacha() || !IsTutorialOpenEvent( gachaInfoList_[ i ].GachaData.gacha_id ) )
				continue;
			if ( 2 == gachaInfoList_[ i ].GachaData.type )
			{
				toodlesIdx = openPotCount;
				break;
			}
			openPotCount++;
		}
		ironpotList_ = new List<IronpotObject>();
		pagetenList_ = new List<GameObject>();
		GameObject pageObj = null;
		for(int i=0; i<gachaInfoList_.Count; ++i){
			if(gachaInfoList_[i].isOpenGacha() && IsTutorialOpenEvent( gachaInfoList_[i].GachaData.gacha_id )){

				IronpotObject buffer = new IronpotObject( NGUITools.AddChild(getChildObject((int)eObject.IRONPOT_LIST),
		                                       getChildObject((int)eObject.IRONPOT_BASE)) );
				buffer.gameObject.SetActive(true);
				buffer.gameObject.transform.localPosition = new Vector3(initPos.x + i, initPos.y);
				buffer.setParam(gachaInfoList_[i]);
				buffer.Banner.clearTexture();
				buffer.infoIndex = i;
				
				ironpotList_.Add(buffer);

				if(gachaId != -1 && gachaId == gachaInfoList_[i].GachaData.gacha_id){

					toodlesIdx = ironpotList_.Count - 1;
				}

				// The first marker reuses the template and later ones are clones; leftover
				// children from earlier builds are destroyed below.
				if(pagetenList_.Count > 0){
					pageObj = NGUITools.AddChild(getChildObject((int)eObject.GACHA_PAGE_TEN),
					                    getChildObject((int)eObject.GACHA_PAGE_TEN_OBJBASE));
				}else{
					pageObj = getChildObject((int)eObject.GACHA_PAGE_TEN_OBJBASE);
				}
				
				pagetenList_.Add(pageObj);
			}
		}

		foreach(Transform child in getChildObject((int)eObject.GACHA_PAGE_TEN).transform)
		{
			if(pagetenList_.Contains(child.gameObject))
			{
				continue;
			}
			GameObject.Destroy(child.gameObject);
		}

		getChildObject((int)eObject.GACHA_PAGE_TEN).GetComponent<UIGrid>().enabled = true;

		UIWrapContent wrapContent = getChildObject((int)eObject.IRONPOT_LIST).GetComponent<UIWrapContent>();
		if(wrapContent == null){
			
			wrapContent = getChildObject((int)eObject.IRONPOT_LIST).AddComponent<UIWrapContent>();
		}
		// Page spacing used by the wrap content.
		wrapContent.itemSize = 860;
		
		getChildObject((int)eObject.IRONPOT_LIST).GetComponent<UICenterOnChild>().onCenter
		= new UICenterOnChild.OnCenterCallback(onIronpotScrollEnd);

		// Centring happens only on the first build, and only once the first tutorial has been
		// seen.
		if ( 0 <= toodlesIdx && toodlesIdx < ironpotList_.Count && TutorialManager.IsSee( eTutorialLabel.PICKEL_Gacha_01 ) )
		{
			wrapContent.SortBasedOnScrollMovement();
		
			if ( firstInitialize_ ){
				getChildObject( (int)eObject.IRONPOT_LIST ).GetComponent<UICenterOnChild>().CenterOn( ironpotList_[ toodlesIdx ].gameObject.transform );
				SelectGachaInfo = gachaInfoList_[ ironpotList_[ toodlesIdx ].infoIndex ];
			}
		}

		// UpdateScrollIronPotEnd then selects from ironpotIndex_, which onIronpotScrollEnd keeps
		// in step with the centred page.
		SelectGachaInfo = gachaInfoList_[ ironpotList_[toodlesIdx].infoIndex ];
		UpdateScrollIronPotEnd();
		
		firstInitialize_ = false;
	}
	/// <summary>
	/// Centres on the first page with this draw id; does nothing before the first tutorial is seen.
	/// </summary>
	private void SetCenter(int iGachaID)
	{
		if ( TutorialManager.IsSee( eTutorialLabel.PICKEL_Gacha_01 ) )
		{
			for(int i=0; i<ironpotList_.Count; i++)
			{
				if( iGachaID == ironpotList_[i].GachaId )
				{
					getChildObject((int)eObject.IRONPOT_LIST).GetComponent<UICenterOnChild>().CenterOn(ironpotList_[i].gameObject.transform);
					break;
				}
			}
		}
	}
	/// <summary>
	/// Centres on the first page whose kind matches, using the kind that UpdateMoney recorded.
	/// </summary>
	private void SetCenter(eIronpotRank ePotRank)
	{
		if ( TutorialManager.IsSee( eTutorialLabel.PICKEL_Gacha_01 ) )
		{
			for(int i=0; i<ironpotList_.Count; i++)
			{
				if( ePotRank == ironpotList_[i].gachaType )
				{
					getChildObject((int)eObject.IRONPOT_LIST).GetComponent<UICenterOnChild>().CenterOn(ironpotList_[i].gameObject.transform);
					break;
				}
			}
		}
	}
	/// <summary>
	/// Steps the page index with wrap-around: with 4 pages, left from 0 goes to 3, and right from 3
	/// goes to 0.
	/// </summary>
	private void setNextIronpot(bool right){

		UICenterOnChild IronpotList = getChildObject((int)eObject.IRONPOT_LIST).GetComponent<UICenterOnChild>();
		
		if(right){
			
			ironpotIndex_ = (ironpotIndex_ + 1)%(ironpotList_.Count);
			IronpotList.CenterOn(ironpotList_[ironpotIndex_].gameObject.transform);
			
		}else{
			
			ironpotIndex_ = (ironpotIndex_ - 1) < 0 ? (ironpotList_.Count - 1) : ironpotIndex_ - 1;
			IronpotList.CenterOn(ironpotList_[ironpotIndex_].gameObject.transform);
			
		}

		UpdateScrollIronPotEnd();
	}
	
	/// <summary>
	/// Ignores objects that are not pages, and recentring on the current page.
	/// </summary>
	private void onIronpotScrollEnd(GameObject obj){
		
		int changeIdx = -1;
		for(int idx=0; idx < ironpotList_.Count; idx++){

			if(!ironpotList_[idx].gameObject.Equals(obj))
				continue;
			
			changeIdx = idx;
			break;
		}

		if(changeIdx == -1 || ironpotIndex_ == changeIdx)
			return;
		
		ironpotIndex_ = changeIdx;
		UpdateScrollIronPotEnd();
	}

	/// <summary>
	/// Refreshes everything that depends on the selected draw. The button root is switched off
	/// during the refresh and switched on again afterwards.
	/// </summary>
	private void UpdateScrollIronPotEnd()
	{
		getChildObject((int)eObject.BUTTON_ROOT).SetActive(false);

		SelectGachaInfo = gachaInfoList_[ironpotList_[ironpotIndex_].infoIndex];
		UpdateSelectIronpotUI();
		updateBoxInfo();
		updateGachaButton();
		SetRingitle();

		getChildObject((int)eObject.BUTTON_ROOT).SetActive(true);
	}
	/// <summary>
	/// Marks the selected page's marker with page_ten_01 and all others with page_ten_00.
	/// </summary>
	private void UpdateSelectIronpotUI()
	{
		foreach(GameObject go in pagetenList_)
		{
			go.GetComponent<UISprite>().spriteName = "page_ten_00";
		}
		pagetenList_[ironpotIndex_].GetComponent<UISprite>().spriteName = "page_ten_01";
	}
	
	/// <summary>
	/// Every kind uses repeating mode and takes the reset flag from reset_flg == 1; only High also
	/// shows remaining counts. A None kind leaves the box list unchanged.
	/// </summary>
	private void updateBoxInfo(){
		eIronpotRank type = (eIronpotRank)SelectGachaInfo.GachaData.type;
		switch(type){
		case eIronpotRank.Low:
			boxGachaList_.setBoxInfo(SelectGachaInfo.BoxData,true,( SelectGachaInfo.GachaData.reset_flg==1 ),type);
			break;
			
		case eIronpotRank.Mid:
			boxGachaList_.setBoxInfo(SelectGachaInfo.BoxData,true,( SelectGachaInfo.GachaData.reset_flg==1 ),type);
			break;
			
		case eIronpotRank.High:
			boxGachaList_.setBoxInfo(SelectGachaInfo.BoxData,true,( SelectGachaInfo.GachaData.reset_flg==1 ),type,true);
			break;

			case eIronpotRank.Low_Mat:
			boxGachaList_.setBoxInfo(SelectGachaInfo.BoxData,true,( SelectGachaInfo.GachaData.reset_flg==1 ),type);
				break;

			case eIronpotRank.Platinum:
			boxGachaList_.setBoxInfo( SelectGachaInfo.BoxData, true, ( SelectGachaInfo.GachaData.reset_flg==1 ), type );
			break;
		}
	}
	
	/// <summary>
	/// Plays the open sound and rebuilds the panel from the last setBoxInfo data.
	/// </summary>
	private void openBoxGachaList(){

		playSE(SoundManager.eSe.WINDOW_OPEN);
		boxGachaList_.Open();
	}

	/// <summary>
	/// Runs the box panel and returns true once it has been closed.
	/// </summary>
	private bool UpdateBoxDialog()
	{
		bool isEnd = false;
		switch(m_BoxSubPhase)
		{
		case eBoxDialogPhase.eMain:
			boxGachaList_.updateScrollView();
			if(buttonId_ == eButtonId.None)
				break;

			switch(buttonId_){
			case eButtonId.BoxBack:
				boxGachaList_.Close();
				m_BoxSubPhase = eBoxDialogPhase.eEnd;
				break;
			case eButtonId.BoxDetail:
				detailOpen(boxGachaList_.getPickelInfoObject(selectIndex_).data);
				break;
			case eButtonId.ResetBtn:
				m_BoxSubPhase = eBoxDialogPhase.eResetInit;
				break;
			}
			buttonId_ = eButtonId.None;
			break;

		// A reset asks the server to refill the box. On success the list and banners are fetched
		// again, the panel reopens with fresh data, and a confirmation dialog appears.
		case eBoxDialogPhase.eResetInit:
			NormalLoadingManager.getInstance().SetActive();
			SystemRoot.Network_Ctrl_.GachaReset(SelectGachaInfo.GachaData.gacha_id);
			m_BoxSubPhase = eBoxDialogPhase.eResetWait;
			break;

		case eBoxDialogPhase.eResetWait:
			if(SystemRoot.Network_Ctrl_.Status == ENetworkStatus.OK)
			{
				m_BoxSubPhase = eBoxDialogPhase.eListAllInit;
			}
			else if(SystemRoot.Network_Ctrl_.Status == ENetworkStatus.ERR)
			{
				NormalLoadingManager.getInstance().Close();
				createNetErrorDialog();
				m_BoxSubPhase = eBoxDialogPhase.eErrorWait;
			}
			break;

		case eBoxDialogPhase.eListAllInit:
			SystemRoot.Network_Ctrl_.GachaListAll();
			m_BoxSubPhase = eBoxDialogPhase.eListAllWait;
			break;

		case eBoxDialogPhase.eListAllWait:
			if(SystemRoot.Network_Ctrl_.NetworkConnect_END())
			{
				setupNetworkGachaInfo();
				// The selection is re-read from the rebuilt list through the page's stored index.
				SelectGachaInfo = gachaInfoList_[ironpotList_[ironpotIndex_].infoIndex];
				m_BoxSubPhase = eBoxDialogPhase.eBannerInit;
			}
			break;

		case eBoxDialogPhase.eBannerInit:
			SystemRoot.Network_Ctrl_.BannerGachaList();
			m_BoxSubPhase = eBoxDialogPhase.eBannerWait;
			break;

		case eBoxDialogPhase.eBannerWait:
			if(SystemRoot.Network_Ctrl_.NetworkConnect_END())
			{
				setupNetworkBannerInfo();
				updateGachaButton();
				m_BoxSubPhase = eBoxDialogPhase.eSetUp;
			}
			break;

		case eBoxDialogPhase.eSetUp:
			updateBoxInfo();
			boxGachaList_.Open();
			NormalLoadingManager.getInstance().Close();
			m_BoxSubPhase = eBoxDialogPhase.eDialogInit;
			break;

		case eBoxDialogPhase.eDialogInit:
			CreateCommonDialog(Message.Instance.getMessage("common", 69), true);
			Dialog_.Type = CommonDialog.eType.CLOSE_ONLY_MINI;
			m_BoxSubPhase = eBoxDialogPhase.eErrorWait;
			break;

		// Waits for the dialog to close with CLOSE or OK, or moves on at once when no dialog
		// exists.
		case eBoxDialogPhase.eErrorWait:
			if(Dialog_ != null)
			{
				if(Dialog_.Result == CommonDialog.eResult.CLOSE || Dialog_.Result == CommonDialog.eResult.OK)
				{
					m_BoxSubPhase = eBoxDialogPhase.eMain;
				}
			}
			else
			{
				m_BoxSubPhase = eBoxDialogPhase.eMain;
			}
			break;

		case eBoxDialogPhase.eEnd:
			isEnd = true;
			break;
		}
		return isEnd;
	}
	
	/// <summary>
	/// Refreshes the label of the currency just spent; Jem also asks the scene manager to update
	/// user info.
	/// </summary>
	private void usePoints(){
		switch(useStoneType_){

		case eStoneType.GachaPoint:
			getChildObject((int)eObject.TEXT_GACHA_POINT_NUM).GetComponent<UILabel>().text = "" + UserInfo.GachaP_Disp;
			break;
			
		case eStoneType.Jem:
			getChildObject((int)eObject.TEXT_JEM_NUM).GetComponent<UILabel>().text = "" + UserInfo.JemNum_Disp;
			sendMessage(SceneManager.eSendMessage.UpdateUserInfo);
			break;
			
		case eStoneType.FreeJem:
			getChildObject((int)eObject.TEXT_FREE_JEM_NUM).GetComponent<UILabel>().text = "" + UserInfo.FreeJemNum_Disp;
			break;
			
		}
	}
	/// <summary>
	/// Refreshes the buttons for the selected draw. The box-list button, description and message
	/// show only when the draw has box data, and High also shows how many remain.
	/// </summary>
	private void updateGachaButton()
	{
		if(gachaInfoList_ == null) return;

		GachaInfo clsGacha = SelectGachaInfo;

		UpdateButtonUI( clsGacha );
		
		if(clsGacha.BoxData == null){
			getChildObject((int)eObject.BUTTON_2).SetActive(false);
			getChildObject((int)eObject.DESCRIPTION).SetActive(false);
			getChildObject((int)eObject.MSG).SetActive(false);
		}else{
			getChildObject((int)eObject.BUTTON_2).SetActive(true);
			getChildObject((int)eObject.DESCRIPTION).SetActive(true);
			getChildObject((int)eObject.MSG).SetActive(true);

			switch((eIronpotRank)clsGacha.GachaData.type){
			case eIronpotRank.Mid:
				getChildObject((int)eObject.DESCRIPTION).SetActive(false);
				getChildObject((int)eObject.MSG).SetActive(false);
				getChildObject((int)eObject.TEXT_BTN_INBOX).GetComponent<UILabel>().text = Message.Instance.getMessage("pickelmanage", 3);
				break;
				
			case eIronpotRank.High: int num;int max;
				getChildObject((int)eObject.TEXT_BTN_INBOX).GetComponent<UILabel>().text = Message.Instance.getMessage("pickelmanage", 4);
				clsGacha.BoxData.GetBoxPickelNum(out num,out max);
				getChildObject((int)eObject.MSG).GetComponent<UILabel>().text = string.Format(Message.Instance.getMessage("pickelmanage", 5), num);
				break;

			case eIronpotRank.Low_Mat:
				getChildObject((int)eObject.DESCRIPTION).SetActive(false);
				getChildObject((int)eObject.MSG).SetActive(false);
				getChildObject((int)eObject.TEXT_BTN_INBOX).GetComponent<UILabel>().text = Message.Instance.getMessage("pickelmanage", 19);
				break;

			case eIronpotRank.Platinum:
				getChildObject((int)eObject.DESCRIPTION).SetActive(false);
				getChildObject((int)eObject.MSG).SetActive(false);
				getChildObject((int)eObject.TEXT_BTN_INBOX).GetComponent<UILabel>().text = Message.Instance.getMessage("pickelmanage", 36);
				break;

			}
		}

		SetRingLabel(UserInfo.RingNum);
	}

	/// <summary>
	/// Platinum hides the count buttons and sets up a rarity button for each scheduled rarity:
	/// eRare uses slot 4 and eHiRare slot 5. Other kinds set up slots 1 to 3 by draw count and hide
	/// slots 4 and 5.
	/// </summary>
	private void UpdateButtonUI(GachaInfo clsGacha)
	{
		eIronpotRank ePotRank = (eIronpotRank)clsGacha.GachaData.type;
		switch( ePotRank )
		{
		case eIronpotRank.Platinum:
			{
				for( int i = 0; i < (int)eGachaNumType.eMax; ++i )
				{
					if( 0 == i || null == gachaButtonList_[i] )		continue;
					gachaButtonList_[i].SetActiveButton( false );
				}
				if( null != clsGacha.PlatinumScheduleListDic )
				{
					foreach( UserPickel.eRare eRarity in clsGacha.PlatinumScheduleListDic.Keys ) {
						int eBtnType = 0;
						switch( eRarity )
						{
						case UserPickel.eRare.eRare:
							eBtnType = 4;
							break;
						case UserPickel.eRare.eHiRare:
							eBtnType = 5;
							break;
						}
						
						gachaButtonList_[eBtnType].SetButtonCostUI_Rarity(clsGacha, eRarity);
						gachaButtonList_[eBtnType].SetBadgeButton_Rarity(clsGacha, eRarity);
					}
				}
			}
			break;
		default:
			{
				for( int i = 0; i < gachaButtonList_.Length; ++i )
				{
					if( 0 == i || null == gachaButtonList_[ i ] )		continue;
					if( ( int )eGachaNumType.eMax <= i )
					{
						gachaButtonList_[ i ].SetActiveButton( false );
					}
					else
					{
						gachaButtonList_[ i ].SetButtonCostUI( clsGacha, ( eGachaNumType )i );
						gachaButtonList_[ i ].SetBadgeButton( clsGacha, ( eGachaNumType )i );
					}
				}
			}
			break;
		}
	}
	/// <summary>
	/// Balance for a currency; Ticket and unknown values give 0.
	/// </summary>
	private static int GetMyResourceNum_StoneType( eStoneType eStone )
	{
		switch( eStone )
		{
		case eStoneType.Jem:
			return( UserInfo.JemNum );
		case eStoneType.FreeJem:	
			return( UserInfo.FreeJemNum );
		case eStoneType.GachaPoint:
			return( UserInfo.GachaP );
		}
		return( 0 );
	}

	/// <summary>
	/// Icon sprite for a currency; Ticket gives an empty name.
	/// </summary>
	private static string GetCostSpriteName( eStoneType eStone )
	{
		switch( eStone )
		{
		case eStoneType.Jem:
			return( "item_jem" );
		case eStoneType.FreeJem:
			return( "item_shizuku" );
		case eStoneType.GachaPoint:
			return( "item_stone" );
		}
		return( string.Empty );
	}

	/// <summary>
	/// Refreshes the balances on every page from its matching open draw.
	/// </summary>
	private void updateText(){
		
		for(int idx=0; idx < ironpotList_.Count; idx++){

			for(int gIdx=0; gIdx < gachaInfoList_.Count; gIdx++){
				
				if(gachaInfoList_[gIdx].isOpenGacha() && IsTutorialOpenEvent(gachaInfoList_[gIdx].GachaData.gacha_id) )
				{
					if(ironpotList_[idx].GachaId != gachaInfoList_[gIdx].GachaData.gacha_id)
						continue;

					ironpotList_[idx].UpdateMoney( gachaInfoList_[gIdx] );
					break;
				}
			}
		}
	}

	private int jemNum_log;
	private int freeJemNum_log;
	private List<GachaInfo> gachaInfoList_;
	
	/// <summary>
	/// Uses the same three-digit naming for the kettle and lid, and hides the mask.
	/// </summary>
	private void animImageChangeIronpot(int num){
		
		getChildObject((int)eObject.EFFECT_IRONPOT).GetComponent<UISprite>().spriteName = "gacha_kama_" + num.ToString("000");
		getChildObject((int)eObject.EFFECT_IRONPOT_MSK).SetActive(false);
		getChildObject((int)eObject.EFFECT_FUTA).GetComponent<UISprite>().spriteName = "gacha_dir_futa_" + num.ToString("000");
	}
	
	private ObjectMissionAchieve	missionAchieve_ = null;
	
	/// <summary>
	/// Turns the server's draw result into UserPickel entries queued in lotPickelList_, with a
	/// level of 0 or less raised to 1. Each entry is marked new when its id was not seen before,
	/// and the seen list grows as it goes, so a repeat within one draw is new only the first time.
	/// Example: seen {3,7} with results 7, 9, 9 marks only the first 9 as new. The list is saved
	/// only if it grew.
	/// </summary>
	private void pickelLottery(){

		for(int i=0; i<SystemRoot.Network_Ctrl_.gacha_pickel.pickel.list.Count; i++){
			
			int id = SystemRoot.Network_Ctrl_.gacha_pickel.pickel.list[i].own_pickel_id;
			int pickId = SystemRoot.Network_Ctrl_.gacha_pickel.pickel.list[i].pickel_id;
			int lv = SystemRoot.Network_Ctrl_.gacha_pickel.pickel.list[i].first_level;

			if(lv <= 0){
				lv = 1;
			}

			UserPickel buffer = new UserPickel((uint)id, pickId,lv, false);

			lotPickelList_.Add(buffer);
		}

		bool isUpd = false;
		List<int> alreadyGetPickelList = UserInfo.loadAlreadyGetPickelList();
		
		for(int i=0; i<lotPickelList_.Count; i++){
			
			if(alreadyGetPickelList.Contains(lotPickelList_[i].PickelId)){
				lotPickelList_[i].IsNew = false;
			}else{
				isUpd = true;
				lotPickelList_[i].IsNew = true;
				alreadyGetPickelList.Add(lotPickelList_[i].PickelId);
			}
		}
		
		if(isUpd)UserInfo.saveAlreadyGetPickelList(alreadyGetPickelList);
	}
	
	/// <summary>
	/// Opens a dialog for known draw error codes and returns true; other codes open nothing and
	/// return false. A gold shortage is worded according to useStoneType_.
	/// </summary>
	private bool createNetErrorDialog()
	{
		switch(SystemRoot.Network_Ctrl_.Code)
		{
		case ENetworkCode.eErrorId_GachaID_not_Found:
		case ENetworkCode.eErrorId_GachaLotTableID_not_Found:
		case ENetworkCode.eErrorId_GachaTime_Ended:
		case ENetworkCode.eErrorId_Gacha_Not_Try:
				CreateCommonDialog(Message.Instance.getMessage("eventui", 14),true);
				Dialog_.Type = CommonDialog.eType.CLOSE_ONLY_MINI;
				break;
		case ENetworkCode.eErrorId_FurnitureCreate_Gold_not_Enough:
			switch(useStoneType_)
			{
			case eStoneType.GachaPoint:
				CreateCommonDialog(Message.Instance.getMessage("common", 34), true);
				Dialog_.Type = CommonDialog.eType.CLOSE_ONLY_MINI;
				Dialog_.SetTapjoy(ETapjoyKind.eNOT_ENOUGH_JEM);
				break;
			case eStoneType.Jem:
				CreateCommonDialog(Message.Instance.getMessage("common", 2), Message.Instance.getMessage("common", 3), Message.Instance.getMessage("common", 9), true);
				Dialog_.Type = CommonDialog.eType.TWO_SELECT;
				Dialog_.SetTapjoy(ETapjoyKind.eNOT_ENOUGH_JEM);
				break;
			case eStoneType.FreeJem:
				CreateCommonDialog(Message.Instance.getMessage("common", 8), true);
				Dialog_.Type = CommonDialog.eType.CLOSE_ONLY_MINI;
				Dialog_.SetTapjoy(ETapjoyKind.eNOT_ENOUGH_FREE_JEM);
				break;
			}
			break;
		case ENetworkCode.eErrorId_Gacha_Cost_Type_Unset:
			CreateCommonDialog("confg error gacha type",true);
			Dialog_.Type = CommonDialog.eType.CLOSE_ONLY_MINI;
			break;
		case ENetworkCode.eErrorId_Gacha_Cost_Type_Wrong:
			CreateCommonDialog("config error gacha cost type",true);
			Dialog_.Type = CommonDialog.eType.CLOSE_ONLY_MINI;
			break;
		case ENetworkCode.eErrorId_Gacha_Try_Count_Fill:
			CreateCommonDialog("config error gacha set",true);
			Dialog_.Type = CommonDialog.eType.CLOSE_ONLY_MINI;
			break;
		case ENetworkCode.eErrorId_Gacha_Srare_Pickel_Not_Exist:
			CreateCommonDialog("config error gacha list",true);
			Dialog_.Type = CommonDialog.eType.CLOSE_ONLY_MINI;
			break;
		case ENetworkCode.eErrorId_Gacha_Reset_Impossibility_Not_BoxGacha:
			CreateCommonDialog(Message.Instance.getMessage("common",65),true);
			Dialog_.Type = CommonDialog.eType.CLOSE_ONLY_MINI;
			break;

		case ENetworkCode.eErrorId_Gacha_Reset_Impossibility_ResetFlg_Off:
			CreateCommonDialog(Message.Instance.getMessage("common",66),true);
			Dialog_.Type = CommonDialog.eType.CLOSE_ONLY_MINI;
			break;
			
		case ENetworkCode.eErrorId_Gacha_Reset_Impossibility_Not_BoxGacha_Try:
			CreateCommonDialog(Message.Instance.getMessage("common",67),true);
			Dialog_.Type = CommonDialog.eType.CLOSE_ONLY_MINI;
			break;

		case ENetworkCode.eErrorId_Gacha_Type_Wrong:
			CreateCommonDialog(Message.Instance.getMessage("common",82),true);
			Dialog_.Type = CommonDialog.eType.CLOSE_ONLY_MINI;
			break;

		case ENetworkCode.eErrorId_Pickel_Gacha_Consume_Pickel_Shortage:
			CreateCommonDialog(Message.Instance.getMessage("common",95),true);
			Dialog_.Type = CommonDialog.eType.CLOSE_ONLY_MINI;
			break;
		case ENetworkCode.eErrorId_Pickel_Gacha_Exchange_Type_Mistake:
			CreateCommonDialog(Message.Instance.getMessage("common",96),true);
			Dialog_.Type = CommonDialog.eType.CLOSE_ONLY_MINI;
			break;
		case ENetworkCode.eErrorId_Pickel_Gacha_Player_Pickel_Not_Exist:
			CreateCommonDialog(Message.Instance.getMessage("common",97),true);
			Dialog_.Type = CommonDialog.eType.CLOSE_ONLY_MINI;
			break;
		case ENetworkCode.eErrorId_Pickel_Gacha_Master_Not_Exist:
			CreateCommonDialog(Message.Instance.getMessage("common",98),true);
			Dialog_.Type = CommonDialog.eType.CLOSE_ONLY_MINI;
			break;
		case ENetworkCode.eErrorId_Pickel_Gacha_Consume_Pickel_Rarity_Mistake:
			CreateCommonDialog(Message.Instance.getMessage("common",99),true);
			Dialog_.Type = CommonDialog.eType.CLOSE_ONLY_MINI;
			break;
		case ENetworkCode.eErrorId_Pickel_Gacha_Schedule_Master_Not_Exist:
			CreateCommonDialog(Message.Instance.getMessage("common",100),true);
			Dialog_.Type = CommonDialog.eType.CLOSE_ONLY_MINI;
			break;
		case ENetworkCode.eErrorId_Pickel_Gacha_Schedule_Out_Of_Term:
			CreateCommonDialog(Message.Instance.getMessage("common",101),true);
			Dialog_.Type = CommonDialog.eType.CLOSE_ONLY_MINI;
			break;
		case ENetworkCode.eErrorId_Pickel_Gacha_Consume_Item_not_Enough:
			CreateCommonDialog(Message.Instance.getMessage("common",102),true);
			Dialog_.Type = CommonDialog.eType.CLOSE_ONLY_MINI;
			break;
		case ENetworkCode.eErrorId_Gacha_Ticket_Gacha_Not_Try:
			CreateCommonDialog( Message.Instance.getMessage("common",103), true );
			Dialog_.Type = CommonDialog.eType.CLOSE_ONLY_MINI;
			break;
		default:return false;
		}

		return true;
	}

	/// <summary>
	/// Seconds a single reveal is shown before the mission dialog.
	/// </summary>
	const float WAIT_PICKELEFFECT_TIME = 2.0f;
	/// <summary>
	/// Reveal sequence stepped by gachaAnimProc. A is the kettle animation and B the reveal of one
	/// result; B_Continue replays B for the next result.
	/// </summary>
	private enum GachaAnimPhase
	{
		A_Init,
		A_Wait,
		B_Init,
		B_Continue,
		B_Wait,
		MissionDialog_Init,
		MissionDialog_Wait,
		End,
	}
	/// <summary>
	/// Starts at End, so gachaAnimProc reports finished until GachaInit resets it.
	/// </summary>
	private GachaAnimPhase gachaAnimPhase_ = GachaAnimPhase.End;
	/// <summary>
	/// Fills the reveal and detail window for getPickelData_. The rarity sprite index is rare - 1
	/// in four digits, so rare 3 gives gacha_dir_msg_rarity_0002. Images of the Pickel type are
	/// turned -45 degrees around z. A skill label switches style when an active event boosts that
	/// skill, and the ring gain shows when the dialog set isGetRing_.
	/// </summary>
	private void updateEffect()
	{
		int idx = getPickelData_.MasterData.rare - 1;

		UISprite buffer = getChildObject((int)eObject.GET_RARE_MSG).GetComponent<UISprite>();
		string spritePath = "gacha_dir_msg_rarity_";
		buffer.spriteName = spritePath + idx.ToString("0000");
		
		getChildObject((int)eObject.GET_MSG).GetComponent<UILabel>().text = String.Format(Message.Instance.getMessage("pickelmanage", 6), getPickelData_.Name);
		getChildObject((int)eObject.GET_PICKEL_NAME).GetComponent<UILabel>().text = getPickelData_.Name;
		getChildObject((int)eObject.WINDOW_LV_NUM).GetComponent<UILabel>().text = "" + getPickelData_.Lv;
		getChildObject((int)eObject.WINDOW_RARE).GetComponent<UISprite>().spriteName = getPickelData_.getRareSpriteName();
		getChildObject((int)eObject.WINDOW_DIG_NUM).GetComponent<UILabel>().text = "" + getPickelData_.Dig;
		getChildObject((int)eObject.WINDOW_SKILL_0).GetComponent<UILabel>().text = getPickelData_.Skill1_Name;
		getChildObject((int)eObject.WINDOW_SKILL_1).GetComponent<UILabel>().text = getPickelData_.Skill2_Name;
		getChildObject((int)eObject.WINDOW_SKILL_2).GetComponent<UILabel>().text = getPickelData_.Skill3_Name;
		getChildObject((int)eObject.WINDOW_SKILL_3).GetComponent<UILabel>().text = getPickelData_.Skill4_Name;

		GameCommon.ChangePickelImage(getChildObject((int)eObject.ANIM_B_PICKEL_A).GetComponent<UITexture>(), getPickelData_, AssetManager.ePicType.Middle,true);
		GameCommon.ChangePickelImage(getChildObject((int)eObject.ANIM_B_PICKEL_B).GetComponent<UITexture>(), getPickelData_, AssetManager.ePicType.Middle,true);

		Vector3 angle = (getPickelData_.GetPickelType() == UserPickel.ePickelType.Pickel) ? Vector3.back*45.0f : Vector3.zero;
		getChildObject((int)eObject.ANIM_B_PICKEL_A).transform.localRotation = Quaternion.Euler(angle);
		getChildObject((int)eObject.ANIM_B_PICKEL_B).transform.localRotation = Quaternion.Euler(angle);

		getChildObject((int)eObject.ANIM_B_PICKEL_NEW).SetActive(getPickelData_.IsNew);
		getChildObject((int)eObject.DIALOG_COSPLAY_ICON).SetActive( getPickelData_.IsCosPlay(UserPickel.eCosplayKind.Tom_Head) );
		List<EventInfo> eventData = EventListMng.GetExistEffectiveSkillEventList(false);
		EventInfo[] tmp = null;
		if ( null != eventData )
		{
			tmp = eventData.ToArray();
			eventData.Clear();
			eventData = null;
		}
		for( int i = 0; i < UserPickel.sc_iSkillNumMax; ++i )
		{
			bool bEvent = getPickelData_.IsHaveEventEffectiveSkill( i + 1, tmp );
			getChildObject((int)eObject.DIALOG_EVENT_SKILL_1 + i).SetActive( bEvent );
			UserPickel.ChangeSkillUI( ( UserPickel.eSkillUI )( bEvent ? 1 : 0 ),
				getChildObject( ( int )eObject.WINDOW_SKILLTITLE_0 + i ).GetComponent< UILabel >(),
				getChildObject( ( int )eObject.WINDOW_SKILLTITLE_BASE_0 + i ).GetComponent< UISprite >(),
				getChildObject( ( int )eObject.WINDOW_SKILL_0 + i ).GetComponent< UILabel >()
				);
		}

		if(isGetRing_){
			getChildObject((int)eObject.RESULT_RING).SetActive(true);
			getChildObject((int)eObject.RESULT_RING_NUM).GetComponent<UILabel>().text = "+" + GachaOncePoint_;
		}else{
			getChildObject((int)eObject.RESULT_RING).SetActive(false);
		}

		Resources.UnloadUnusedAssets();
	}

	/// <summary>
	/// Rebuilds the result list. It keeps the inactive template and clones one row per result on a
	/// two-column grid from (-157, 351) with a 314 by -133 step. Example: row 3 lands at (157,
	/// 218). The title text depends on whether the drawn kind is Low_Mat.
	/// </summary>
	private void updateGetPickelInfoList(){
		foreach(Transform child in getChildObject((int)eObject.GET_PICKEL_INFO_LIST).transform)
		{
			if(child.gameObject.name == "gacha_dir_pickel_button_base")
			{
				//非アクティブは消さない
				continue;
			}
			GameObject.Destroy(child.gameObject);
		}
		resultPickelObjectList_.Clear();
		Vector3 initPos = new Vector3(-157, 351);
		Vector3 idxUnit = new Vector3(314, -133);
		string objName = getChildObject((int)eObject.GET_PICKEL_INFO_BASE).name.Remove(getChildObject((int)eObject.GET_PICKEL_INFO_BASE).name.Length - "_base".Length);

		getChildObject((int)eObject.GET_PICKEL_INFO_BASE).SetActive(true);
		for (int idx=0; idx<resultPickelList_.Count; idx++){
			
			resultPickelObjectList_.Add(new PickelSelect.PickelObject( NGUITools.AddChild(getChildObject((int)eObject.GET_PICKEL_INFO_LIST), getChildObject((int)eObject.GET_PICKEL_INFO_BASE)) ) );
			resultPickelObjectList_[idx].obj.name = objName + "_" + idx;
			resultPickelObjectList_[idx].obj.transform.localPosition = initPos + new Vector3( idxUnit.x * (idx%2), idxUnit.y * (idx/2) );
			
			ButtonMessage.Attach(resultPickelObjectList_[idx].obj, (int)eButtonId.ResultListDetail, idx);
			ButtonMessage.Attach(Common.GetChildObject(resultPickelObjectList_[idx].obj, "psw_pb_detail_btn"), (int)eButtonId.ResultListDetail, idx);
		}

		getChildObject((int)eObject.GET_PICKEL_INFO_BASE).SetActive(false);
		getChildObject((int)eObject.GET_PICKEL_INFO_LIST).GetComponent<UIScrollView>().movement = UIScrollView.Movement.Vertical;
		getChildObject((int)eObject.GET_PICKEL_INFO_LIST).GetComponent<UIScrollView>().ResetPosition();
		
		for(int i=0; i<resultPickelObjectList_.Count; i++){
			
			if(resultPickelList_.Count > i){
				
				resultPickelObjectList_[i].obj.SetActive(true);
				resultPickelObjectList_[i].data = resultPickelList_[i];
				
			}else{
				
				resultPickelObjectList_[i].obj.SetActive(false);
			}
		}

		switch((eIronpotRank)DrawGachaInfo.GachaData.type){
		case ObjectGacha.eIronpotRank.Low_Mat:
			getChildObject((int)eObject.GET_PICKELLIST_TITLE).GetComponent<UILabel>().text = Message.Instance.getMessage("common",84);
			getChildObject((int)eObject.GET_PICKELLIST_TITLE_S).GetComponent<UILabel>().text = Message.Instance.getMessage("common",84);
			break;
		default:
			getChildObject((int)eObject.GET_PICKELLIST_TITLE).GetComponent<UILabel>().text = Message.Instance.getMessage("common",83);
			getChildObject((int)eObject.GET_PICKELLIST_TITLE_S).GetComponent<UILabel>().text = Message.Instance.getMessage("common",83);
			break;
		}
	}

	/// <summary>
	/// Advances the reveal one step per frame. Returns true while it is running and false once End
	/// has enabled the result buttons.
	/// </summary>
	private bool gachaAnimProc(){
		
		switch(gachaAnimPhase_){

		case GachaAnimPhase.A_Init:

			UIButton buffer = null;

			// Multi-draws show Continue and single draws show Back; all result buttons stay
			// disabled until End.
			getChildObject((int)eObject.BUTTON_CONTINUE).SetActive((gachaNum_ > 1));
			getChildObject((int)eObject.BUTTON_BACK_1).SetActive((gachaNum_ <= 1));
			buffer = getChildObject((int)eObject.BUTTON_BACK_1).GetComponent<UIButton>();
			if(buffer)
			{
				buffer.isEnabled = false;
			}

			getChildObject((int)eObject.GACHA_COMBINE_BTN).SetActive(gachaNum_ <= 1 && TutorialManager.IsSee(eTutorialLabel.PICKEL_Strong_01));
			buffer = getChildObject((int)eObject.GACHA_COMBINE_BTN).GetComponent<UIButton>();
			if(buffer)
			{
				buffer.isEnabled = false;
			}

			bool bExistCampaign = false;
			if(gachaNum_ <= 1 && TutorialManager.IsSee(eTutorialLabel.PICKEL_Strong_01) && DrawGachaInfo.GachaData.type != (int)eIronpotRank.Platinum )
			{
				for( int i=0; i<gachaInfoList_.Count; i++ )
				{
					if( gachaInfoList_[i].IsExistPlatinumSchedule() )
					{
						bExistCampaign = true;
						break;
					}
				}
					
			}
			getChildObject((int)eObject.GACHA_GO_PLATINUM_BTN).SetActive( bExistCampaign );
			buffer = getChildObject((int)eObject.GACHA_GO_PLATINUM_BTN).GetComponent<UIButton>();
			if(buffer)
			{
				buffer.isEnabled = false;
			}

			getChildObject((int)eObject.ANIM_WO).SetActive(true);
			getChildObject((int)eObject.ANIM_B).SetActive(false);
			
			playAnimA();

			gachaAnimPhase_ = GachaAnimPhase.A_Wait;
			break;
			
		case GachaAnimPhase.A_Wait:
			
			// Releasing a touch skips the rest of animation A and discards any pending button
			// press.
			if(InputManager.Phase() == InputManager.ePhase.Ended)
			{
				buttonId_ = eButtonId.None;
				gachaAnimPhase_ = GachaAnimPhase.B_Init;
				getChildObject((int)eObject.ANIM_WO).SetActive(false);
				getChildObject((int)eObject.ANIM_BTN).GetComponent<Animator>().Stop();
				getChildObject((int)eObject.ANIM_BTN_VIEW).SetActive(true);
			}else if(isAnimationEnd(getChildObject((int)eObject.ANIM_A).GetComponent<Animator>())){

				gachaAnimPhase_ = GachaAnimPhase.B_Init;
			}
			break;
			
		case GachaAnimPhase.B_Init:
			
			getChildObject((int)eObject.ANIM_A).SetActive(false);
			playGachaJingle();
			
			playAnimB();
			
			waitEffectTime_ = 0.0f;
			gachaAnimPhase_ = GachaAnimPhase.B_Wait;
			break;
			
		case GachaAnimPhase.B_Continue:
			
			effectInitialize();
			
			playAnimB(true);
			playGachaJingle();
			
			gachaAnimPhase_ = GachaAnimPhase.B_Wait;
			break;
			
		case GachaAnimPhase.B_Wait:

			// Multi-draws finish each reveal at once and wait for Continue; single draws wait the
			// full effect time and then the mission dialog.
			if(gachaNum_ > 1){
				gachaAnimPhase_ = GachaAnimPhase.End;
				break;
			}
			
			waitEffectTime_ += Time.deltaTime;
			if(waitEffectTime_ > WAIT_PICKELEFFECT_TIME)
			{
				// ミッション受注結果確認ダイアログ
				gachaAnimPhase_ = GachaAnimPhase.MissionDialog_Init;
			}
			break;
			
		case GachaAnimPhase.MissionDialog_Init:
			
			missionAchieve_ = new ObjectMissionAchieve();
			missionAchieve_.setupObject(define.eManages.DECO_MISSION_ACHIEVE,getGameObject());
			missionAchieve_.SetActive(true);
			
			gachaAnimPhase_ = GachaAnimPhase.MissionDialog_Wait;
			break;
			
		case GachaAnimPhase.MissionDialog_Wait:
			
			if(!missionAchieve_.isEnd())
				break;
			
			missionAchieve_.RequestRemove();
			missionAchieve_ = null;
			gachaAnimPhase_ = GachaAnimPhase.End;
			
			break;
			
		case GachaAnimPhase.End:

			UIButton uiBtn = null;
			uiBtn = getChildObject((int)eObject.BUTTON_BACK_1).GetComponent<UIButton>();
			if( null != uiBtn )
			{
				uiBtn.isEnabled = true;
			}
			uiBtn = getChildObject((int)eObject.GACHA_COMBINE_BTN).GetComponent<UIButton>();
			if( null != uiBtn )
			{
				uiBtn.isEnabled = true;
			}
			uiBtn = getChildObject((int)eObject.GACHA_GO_PLATINUM_BTN).GetComponent<UIButton>();
			if( null != uiBtn )
			{
				uiBtn.isEnabled = true;
			}

			return false;
		}
		
		return true;
	}
	
	/// <summary>
	/// Plays the kettle animation. Exchange draws show sacrifice images up to the schedule's
	/// pickel_cost and then clear sacrificePickelList_. Other draws pick currency sprites named
	/// from the draw size and the currency, so a 10-draw paid in Jem uses gacha_dir_jum_b_l_001.
	/// </summary>
	private void playAnimA(bool replay=false){
		
		getChildObject((int)eObject.ANIM_A).SetActive(true);

		playAnimationBegin( getChildObject((int)eObject.ANIM_BTN).GetComponent<Animator>());
		playAnimationBegin( getChildObject((int)eObject.ANIM_WO).GetComponent<Animator>());
		
		if(replay){
			playAnimationBegin( getChildObject((int)eObject.ANIM_A).GetComponent<Animator>());
			playAnimationBegin( getChildObject((int)eObject.EFFECT_IRONPOT).GetComponent<Animator>());
			playAnimationBegin( getChildObject((int)eObject.EFFECT_FUTA).GetComponent<Animator>());
			playAnimationBegin( getChildObject((int)eObject.ANIM_A_JUM_L).GetComponent<Animator>());
			playAnimationBegin( getChildObject((int)eObject.ANIM_A_JUM_R).GetComponent<Animator>());
			playAnimationBegin( getChildObject((int)eObject.ANIM_A_TOM).GetComponent<Animator>());
			playAnimationBegin( getChildObject((int)eObject.ANIM_A_JERRY).GetComponent<Animator>());
		}

		eIronpotRank ptype = (eIronpotRank)DrawGachaInfo.GachaData.type;
		switch( ptype )
		{
		case eIronpotRank.Platinum:
			{
				getChildObject((int)eObject.ANIM_A_JUM_L).SetActive(false);
				getChildObject((int)eObject.ANIM_A_JUM_R).SetActive(false);
				for(int i=0;i<DrawGachaInfo.GachaData.GetNowSchedule_PlatinumGacha(selectedPlatinumRarity).pickel_cost; i++){
					if(i < sacrificePickelList_.Count){
						GameCommon.ChangePickelImage(getChildObject((int)eObject.ANIM_A_PICKEL_00 + i).GetComponent<UITexture>(), sacrificePickelList_[i].pickelId, AssetManager.ePicType.Small,true);
					}else{
						// Slots beyond the chosen sacrifices get their texture cleared.
						getChildObject((int)eObject.ANIM_A_PICKEL_00 + i).GetComponent<UITexture>().mainTexture = null;
					}
				}
				sacrificePickelList_.Clear();

				getChildObject((int)eObject.ANIM_A_PICKEL_JUM).GetComponent<UISprite>().spriteName = "gacha_dir_jum_a_l_" + ((int)useStoneType_).ToString("000");
				getChildObject((int)eObject.ANIM_A_PICKEL_ROOT).SetActive(true);
			}
			break;

		default:
			getChildObject((int)eObject.ANIM_A_PICKEL_ROOT).SetActive(false);
			string jumStr = "gacha_dir_jum_" + ((gachaNum_ > 1)?"b_":"a_");
			getChildObject((int)eObject.ANIM_A_JUM_L).GetComponent<UISprite>().spriteName = jumStr + "l_" + ((int)useStoneType_).ToString("000");
			getChildObject((int)eObject.ANIM_A_JUM_R).GetComponent<UISprite>().spriteName = jumStr + "r_" + ((int)useStoneType_).ToString("000");
			
			getChildObject((int)eObject.ANIM_A_JUM_L).SetActive(true);
			getChildObject((int)eObject.ANIM_A_JUM_R).SetActive(true);
			break;
		}

		animImageChangeIronpot(DrawGachaInfo.GachaData.look - 1);
	}
	
	/// <summary>
	/// Animatorを最初の状態に戻して再生.
	/// </summary>
	private void playAnimationBegin(Animator anim){
		
		anim.Play(anim.GetCurrentAnimatorStateInfo(0).shortNameHash, 0, 0f);
	}
	
	/// <summary>
	/// Enables only the circle effect for the shown result's rarity (rare - 1); on replay the
	/// animations restart from the beginning.
	/// </summary>
	private void playAnimB(bool replay=false){

		if(!replay){
			getChildObject((int)eObject.ANIM_B).SetActive(true);
		}
		
		if(replay)
			playAnimationBegin( getChildObject((int)eObject.ANIM_B).GetComponent<Animator>());
		
		for(int i=0; i<circleEffects_.Length; ++i){
			circleEffects_[i].setEnable(false);
		}

		int idx = getPickelData_.MasterData.rare - 1;
		circleEffects_[idx].setEnable(true);
		
		if(replay)
			circleEffects_[idx].PlayAnimationBegin();
		
	}
	
	private UserPickel getPickelData_;
	
	/// <summary>
	/// 演出の初期化
	/// </summary>
	private void effectInitialize(){

		// Moves the first queued result into the results and makes it the shown one; entries with
		// a UniqueId above 0 also join UserInfo.Pickel. lotPickelList_ must not be empty. Skip
		// shows while more results remain.
		if(lotPickelList_[0].UniqueId > 0){
			UserInfo.Pickel.Add(lotPickelList_[0]);
		}
		resultPickelList_.Add(lotPickelList_[0]);

		getPickelData_ = resultPickelList_[resultPickelList_.Count - 1];

		lotPickelList_.RemoveAt(0);

		updateEffect();
		
		getChildObject((int)eObject.BUTTON_SKIP).SetActive((lotPickelList_.Count > 0));
	}
	
	/// <summary>
	/// スキップ
	/// </summary>
	private void multiAnimationSkip(){
		
		// Moves every remaining queued result into the results at once, with the same rule for
		// UserInfo.Pickel.
		for(int i=0; i<lotPickelList_.Count; i++){
			if(lotPickelList_[i].UniqueId > 0){
				UserInfo.Pickel.Add(lotPickelList_[i]);
			}
			resultPickelList_.Add(lotPickelList_[i]);
		}
		
		lotPickelList_.Clear();
	}
	
	/// <summary>
	/// アニメーションが終了したか調べる。
	/// </summary>
	/// <returns><c>true</c>, if animation was finished, <c>false</c> otherwise.</returns>
	/// <param name="animator">Animator.</param>
	private bool isAnimationEnd(Animator animator){

		// A normalizedTime above 1 means the first loop of the current state has finished.
		return (animator.GetCurrentAnimatorStateInfo(0).normalizedTime > 1.0f);
	}
	
	/// <summary>
	/// ガチャ引く時に、ガチャ回すボタンを押されたときに表示されるポップアップの初期化。
	/// </summary>
	private void dialogInit()
	{
		// eJemPlusNiji uses the large dialog with both costs; other cost types use the normal
		// dialog with a single cost and rank colours.
		getChildObject((int)eObject.DIALOG_BG).SetActive(true);

		string mes		= string.Empty;

		GachaInfo clsGacha = SelectGachaInfo;
		// The ring gain is reduction_point times draws, so 2 x 10 shows +20, while GachaOncePoint_
		// keeps the per-draw 2 for each reveal. bFirst marks a positive first cost on a first
		// draw.
		int nReduction_Point = clsGacha.GachaData.reduction_point * gachaNum_;
		ObjectGacha.eGachaNumType eNumType = getGachaType();

		bool bFirst = ( clsGacha.GachaData.GetFirstCost( eNumType ) > 0 && clsGacha.GachaData.IsFirstGacha( eNumType ) );

		// ガチャ名前
		mes = clsGacha.getGachaName();
		// 外ガチャ・内ガチャ・物質ガチャ
		string strGachaClassName = string.Empty;
		switch ( ( eIronpotRank )clsGacha.GachaData.type ) {
		case eIronpotRank.Low_Mat:
			strGachaClassName = Message.Instance.getMessage( "pickelmanage", 28 );
			break;
		default:
			strGachaClassName = Message.Instance.getMessage( "pickelmanage", 27 );
			break;
		}

	    string strCostIconTexName	= string.Empty;
	    string strButtonFooterName	= string.Empty;
		switch ( clsGacha.GachaData.GetGachaCostType(eNumType) ) {
	    case eGachaCostType.eJemPlusNiji:
			strButtonFooterName	= Message.Instance.getMessage( "pickelmanage", 14 );
			break;
		case eGachaCostType.eJem:
			strButtonFooterName	= Message.Instance.getMessage( "pickelmanage", 15 );
			strCostIconTexName = "item_jem";
			break;
		case eGachaCostType.eNijinoshizuku:
			strButtonFooterName	= Message.Instance.getMessage( "pickelmanage", 16 );
			strCostIconTexName = "item_shizuku";
			break;
		case eGachaCostType.eStone:
			strButtonFooterName	= Message.Instance.getMessage( "pickelmanage", 17 );
			strCostIconTexName = "item_stone";
			break;
		}

		// The large dialog lists Jem and FreeJem costs, by rarity for exchange draws and by draw
		// count otherwise.
		if ( clsGacha.GachaData.GetGachaCostType(eNumType) == eGachaCostType.eJemPlusNiji )
		{
			getChildObject((int)eObject.DIALOG_LARGE).SetActive(true);
			getChildObject((int)eObject.DIALOG_LARGE_TITLE).GetComponent<UILabel>().text	= mes;
			getChildObject((int)eObject.DIALOG_LARGE_TITLE_S).GetComponent<UILabel>().text	= mes;
			getChildObject((int)eObject.GACHA_DIALOG_01_MSG).GetComponent<UILabel>().text	= strButtonFooterName;

			// 外ガチャ・内ガチャ・物質ガチャ
			eIronpotRank ePotRank = ( eIronpotRank )clsGacha.GachaData.type;
			switch ( ePotRank ) {
				case eIronpotRank.Platinum:
					getChildObject((int)eObject.DIALOG_TEXT_JEM_NUM).GetComponent<UILabel>().text	= "" + clsGacha.GetCost_Rarity( eStoneType.Jem, selectedPlatinumRarity );
					getChildObject((int)eObject.DIALOG_TEXT_FREE_JEM_NUM).GetComponent<UILabel>().text	= "" + clsGacha.GetCost_Rarity( eStoneType.FreeJem, selectedPlatinumRarity );
					break;
				default:
					getChildObject((int)eObject.DIALOG_TEXT_JEM_NUM).GetComponent<UILabel>().text	= "" + clsGacha.GetCost_NumType( eStoneType.Jem, eNumType );
					getChildObject((int)eObject.DIALOG_TEXT_FREE_JEM_NUM).GetComponent<UILabel>().text	= "" + clsGacha.GetCost_NumType( eStoneType.FreeJem, eNumType );
					break;
			}
		
			// 初回ガチャのバッヂ表示
			{
				// First-draw badges: the one-day or first-time variant, chosen by
				// JemFirstCostType, each titled like the one-draw button.
				getChildObject((int)eObject.GACHA_DLOG_01_FIRST_INFO_GACHA07).SetActive( clsGacha.GachaData.JemFirstCostType == apiData_Gacha.FirstCostType.Oneday && bFirst );
				if( getChildObject((int)eObject.GACHA_DLOG_01_FIRST_INFO_GACHA07).activeSelf )
				{
					UILabel labelTitleOnedayOnce = getChildObject((int)eObject.GACHA_DLOG_01_LABEL_FIRST_INFO_GACHA2).GetComponent<UILabel>();
					if( labelTitleOnedayOnce != null )
					{
						labelTitleOnedayOnce.text = clsGacha.GachaData.GetGachaButtonTitle( eGachaNumType.eOne );	// タイトルは1回引くボタンに刻まれているタイトルと一緒
					}
				}
				getChildObject((int)eObject.DIALOG_FIRST_GACHA_BADGE).SetActive( clsGacha.GachaData.JemFirstCostType == apiData_Gacha.FirstCostType.First && bFirst );
				if( getChildObject((int)eObject.DIALOG_FIRST_GACHA_BADGE).activeSelf )
				{
					UILabel labelTitleOnedayOnce = getChildObject((int)eObject.GACHA_DLOG_01_LABEL_FIRST_INFO_GACHA).GetComponent<UILabel>();
					if( labelTitleOnedayOnce != null )
					{
						labelTitleOnedayOnce.text = clsGacha.GachaData.GetGachaButtonTitle( eGachaNumType.eOne );	// タイトルは1回引くボタンに刻まれているタイトルと一緒
					}
				}
			}

			getChildObject((int)eObject.DIALOG_LARGE_LABEL_01_00).GetComponent<UILabel>().text		
			=getChildObject((int)eObject.DIALOG_LARGE_LABEL_01_02).GetComponent<UILabel>().text	= strGachaClassName;

			// 増加リングpt
			if( 0 < nReduction_Point )
			{
				getChildObject((int)eObject.DIALOG_LARGE_CHANGE_RING).SetActive(true);
				getChildObject((int)eObject.DIALOG_LARGE_CHANGE_RING_LABEL).GetComponent<UILabel>().text	= "+" + nReduction_Point;
				GachaOncePoint_ = clsGacha.GachaData.reduction_point;
				isGetRing_ = true;
			}
			else
			{
				getChildObject((int)eObject.DIALOG_LARGE_CHANGE_RING).SetActive(false);
				GachaOncePoint_ = 0;
				isGetRing_ = false;
			}
		}
		else
		{
			// 表示色
			Color c = new Color(0.9529412f, 1.0f, 0.1529412f);
			Color c2 = new Color(1.66666663f, 1.0f, 0.0f);
			// Low and Low_Mat titles use a white-to-grey gradient.
			switch((eIronpotRank)clsGacha.GachaData.type){
			case ObjectGacha.eIronpotRank.Low:
			case ObjectGacha.eIronpotRank.Low_Mat:
				c = new Color(1,1,1);
				c2 = new Color(0.7019608f,0.7019608f,0.7019608f);
				break;
			}
			getChildObject((int)eObject.DIALOG_NORMAL).SetActive(true);
			getChildObject((int)eObject.DIALOG_NORMAL_TITLE).GetComponent<UILabel>().text = mes;
			getChildObject((int)eObject.DIALOG_NORMAL_TITLE).GetComponent<UILabel>().gradientTop = c;
			getChildObject((int)eObject.DIALOG_NORMAL_TITLE).GetComponent<UILabel>().gradientBottom = c2;
			getChildObject((int)eObject.DIALOG_NORMAL_TITLE_S).GetComponent<UILabel>().text = mes;
			getChildObject((int)eObject.GACHA_DIALOG_00_MSG).GetComponent<UILabel>().text = strButtonFooterName;
	
			getChildObject((int)eObject.DIALOG_NORMAL).transform.FindChild("gacha_dlog_00_btn_00/gacha_dlog_00_btn_00_sum").GetComponent<UISprite>().spriteName = strCostIconTexName;

			// Single-currency cost, by rarity for exchange draws and by draw count otherwise.
			int nDispNum = 0;
			eStoneType eStonetype = eStoneType.GachaPoint;
			switch ( clsGacha.GachaData.GetGachaCostType(eNumType) ) {
			case eGachaCostType.eStone:
				eStonetype = eStoneType.GachaPoint;
				break;
			case eGachaCostType.eJem:
				eStonetype = eStoneType.Jem;
				break;
			case eGachaCostType.eNijinoshizuku:
				eStonetype = eStoneType.FreeJem;
				break;
			}
			
			// 外ガチャ・内ガチャ・物質ガチャ
			eIronpotRank ePotRank = ( eIronpotRank )clsGacha.GachaData.type;
			switch ( ePotRank ) {
			case eIronpotRank.Platinum:
				nDispNum = clsGacha.GetCost_Rarity( eStonetype, selectedPlatinumRarity );
				break;
			default:
				nDispNum = clsGacha.GetCost_NumType( eStonetype, eNumType );
				break;
			}

			getChildObject((int)eObject.DIALOG_TEXT_GACHA_POINT_NUM).GetComponent<UILabel>().text	= "" + nDispNum;
			getChildObject((int)eObject.GACHA_NOMAL_DIALOG_FIRST).SetActive(bFirst);

			// 増加リングpt
			if(0 < nReduction_Point){
				getChildObject((int)eObject.DIALOG_NORMAL_CHANGE_RING).SetActive(true);
				getChildObject((int)eObject.DIALOG_NORMAL_CHANGE_RING_LABEL).GetComponent<UILabel>().text	= "+" + nReduction_Point;
				GachaOncePoint_ = clsGacha.GachaData.reduction_point;
				isGetRing_ = true;
			}else{
				getChildObject((int)eObject.DIALOG_NORMAL_CHANGE_RING).SetActive(false);
				GachaOncePoint_ = 0;
				isGetRing_ = false;
			}
			
			// 外ガチャ・内ガチャ・物質ガチャ
			getChildObject((int)eObject.DIALOG_LARGE_LABEL_00).GetComponent<UILabel>().text	= strGachaClassName;
		}

		// ダイアログが表示中の可能性があるので表示中なら閉じる。
		if( Dialog_ != null )
		{
			Dialog_.Destroy();
		}
		Dialog_ = null;
	}

	/// <summary>
	/// Shows the banner image at selectIndex_, the subId of the pressed banner, from the centred
	/// page.
	/// </summary>
	private void openBanner()
	{
		getChildObject((int)eObject.GACHA_BANNER_MAIN_TEX).GetComponent<UITexture>().mainTexture = ironpotList_[ironpotIndex_].Banner.getTexture(selectIndex_);
		getChildObject((int)eObject.GACHA_BANNER_MAIN).SetActive(true);
	}

	/// <summary>
	/// Runs every frame but acts only when JemNum or FreeJemNum changed, for example after a shop
	/// purchase. It then refreshes the Jem label, the buttons and the page balances.
	/// </summary>
	private void updateJemText(){

		if(jemNum_log != UserInfo.JemNum || freeJemNum_log != UserInfo.FreeJemNum){
			
			jemNum_log = UserInfo.JemNum;
			freeJemNum_log = UserInfo.FreeJemNum;

			getChildObject((int)eObject.TEXT_JEM_NUM).GetComponent<UILabel>().text = "" + UserInfo.JemNum_Disp;
			updateGachaButton();
			
			if(gachaInfoList_ == null || ironpotList_ == null) return;

			for(int idx=0; idx < ironpotList_.Count; idx++){
				
				for(int gIdx=0; gIdx < gachaInfoList_.Count; gIdx++){
					
					if(gachaInfoList_[gIdx].isOpenGacha() && IsTutorialOpenEvent( gachaInfoList_[gIdx].GachaData.gacha_id ) )
					{
						if(ironpotList_[idx].GachaId != gachaInfoList_[gIdx].GachaData.gacha_id)
							continue;
						
						ironpotList_[idx].UpdateMoney( gachaInfoList_[gIdx] );
						break;
					}
				}
			}

		}
	}

	private int ironpotIndex_;

	/// <summary>
	/// Every frame, passes each open draw's banner textures to its page.
	/// </summary>
	private void updateBannerTexture(){
		
		if(ironpotList_ == null) return;
		
		for(int idx=0; idx < ironpotList_.Count; idx++){

			for(int gIdx=0; gIdx < gachaInfoList_.Count; gIdx++){

				if(gachaInfoList_[gIdx].isOpenGacha() && IsTutorialOpenEvent( gachaInfoList_[gIdx].GachaData.gacha_id ) )
				{
					if(ironpotList_[idx].GachaId != gachaInfoList_[gIdx].GachaData.gacha_id)
						continue;
					
					ironpotList_[idx].Banner.setTexture( gachaInfoList_[gIdx].BannerTextureList );
					break;
				}
			}
		}
	}

	/// <summary>
	/// eFive gives 5 and eTen 10; values outside eNone..eMax-1, eMax included, give 0.
	/// </summary>
	public static int GetDrawNum( eGachaNumType eNumType )
	{
		int nNum = ( int )eNumType;
		if ( ( int )eGachaNumType.eNone > nNum || ( int )eGachaNumType.eMax <= nNum )
		{
			return 0;
		}
		return sc_iGachaDrawNum[ nNum ];
	}

	private eStoneType useStoneType_;
	/// <summary>
	/// Draw count of the pending draw: 1, 5 or 10. getGachaType maps it back to a count type.
	/// </summary>
	private int gachaNum_;

	/// <summary>
	/// subId of the last list-type press, an index into the list the press came from.
	/// </summary>
	private int selectIndex_;
	private List<PickelSelect.PickelObject> resultPickelObjectList_;
	
	private List<UserPickel> resultPickelList_;
	private bool isPickelPossessionOver_;
	private bool isPickelMaterialPossessionOver_;
	private bool isGetRing_;
	private int GachaOncePoint_;

	/// <summary>
	/// Results still to reveal; effectInitialize and multiAnimationSkip move them into
	/// resultPickelList_.
	/// </summary>
	private List<UserPickel> lotPickelList_;

	private PickelDetail PicDetail_;

	/// <summary>
	/// Creates the detail window under the camera once and reuses it afterwards.
	/// </summary>
	private void detailOpen(UserPickel data){
		
		playSE(SoundManager.eSe.WINDOW_OPEN);
		if(PicDetail_ == null){
			
			GameObject picBuffer = NGUITools.AddChild(getChildObject((int)eObject.CAMERA), Common.resourceLoad("Prefabs/stageselect/pickel_detail_window"));
			PicDetail_ = picBuffer.GetComponent<PickelDetail>();
		}
		
		PicDetail_.Init(data);
	}
	
	private void SetButtonMessage()
	{
		ButtonMessage.Attach(getChildObject((int)eObject.BUTTON_0),		(int)eButtonId.OneGacha);
		ButtonMessage.Attach(getChildObject((int)eObject.BUTTON_1),		(int)eButtonId.TenGacha);
		ButtonMessage.Attach(getChildObject((int)eObject.BUTTON_2),		(int)eButtonId.Allocation);
		ButtonMessage.Attach(getChildObject((int)eObject.BUTTON_BACK_0),	(int)eButtonId.Back);
		ButtonMessage.Attach(getChildObject((int)eObject.BUTTON_BACK_1),	(int)eButtonId.Back);

		ButtonMessage.Attach(getChildObject((int)eObject.DIALOG_NORMAL_BTN_0),	(int)eButtonId.DialogBtn_0);
		ButtonMessage.Attach(getChildObject((int)eObject.DIALOG_NORMAL_BTN_1),	(int)eButtonId.DialogBtn_Back);
		ButtonMessage.Attach(getChildObject((int)eObject.DIALOG_LARGE_BTN_0),	(int)eButtonId.DialogBtn_0);
		ButtonMessage.Attach(getChildObject((int)eObject.DIALOG_LARGE_BTN_1),	(int)eButtonId.DialogBtn_Back);
		ButtonMessage.Attach(getChildObject((int)eObject.DIALOG_LARGE_BTN_2),	(int)eButtonId.DialogBtn_1);

		ButtonMessage.Attach(getChildObject((int)eObject.GET_PICKEL_DETAIL),	(int)eButtonId.ResultDetail);
		ButtonMessage.Attach(getChildObject((int)eObject.BUTTON_ARROW_LEFT),	(int)eButtonId.ArrowLeft);
		ButtonMessage.Attach(getChildObject((int)eObject.BUTTON_ARROW_RIGHT),	(int)eButtonId.ArrowRight);
		ButtonMessage.Attach(getChildObject((int)eObject.BUTTON_CONTINUE),	(int)eButtonId.Continue);
		ButtonMessage.Attach(getChildObject((int)eObject.BUTTON_SKIP),		(int)eButtonId.ContinueSkip);
		ButtonMessage.Attach(getChildObject((int)eObject.BUTTON_3),			(int)eButtonId.FiveGacha);
		ButtonMessage.Attach(getChildObject((int)eObject.GACHA_COMBINE_BTN),	(int)eButtonId.CombineBtn);
		ButtonMessage.Attach(getChildObject((int)eObject.GACHA_GO_PLATINUM_BTN),	(int)eButtonId.GoPlatinumBtn);
		ButtonMessage.Attach(getChildObject((int)eObject.ITEM_CHANGE_BUTTON), (int)eButtonId.ChangeShop);

		ButtonMessage.Attach(getChildObject((int)eObject.BUTTON_R),			(int)eButtonId.Platinum_R);
		ButtonMessage.Attach(getChildObject((int)eObject.BUTTON_HR),			(int)eButtonId.Platinum_HR);

		ButtonMessage.Attach( getChildObject((int)eObject.TICKET_BUTTON_YES), (int)eButtonId.Ticket_Use ); 
		ButtonMessage.Attach( getChildObject((int)eObject.TICKET_BUTTON_NO), (int)eButtonId.Ticket_NotUse );
		ButtonMessage.Attach( getChildObject((int)eObject.TICKET_BUTTON_BACK), (int)eButtonId.Ticket_Back );
		
		ButtonMessage.Attach( getChildObject((int)eObject.GET_FREE_JEM), (int)eButtonId.GetFreeJem );
	}
	
	/// <summary>
	/// Routes a press: the sacrifice selector first, then the storage purchase window, and presses
	/// are dropped while the detail window is shown. Otherwise the id is kept for update, and
	/// list-type ids also store subId as selectIndex_. A second press before update runs replaces
	/// the first.
	/// </summary>
	public override void receiveButtonMessage(int sceneId, int buttonId, int subId)
	{
		if( null != platinumPickelSelect_ && !platinumPickelSelect_.IsEnd() ) {
			platinumPickelSelect_.ReceiveButtonID( buttonId, subId );
			return;
		}

		if(phase_ == ePhase.ExpandWait)
		{
			expandPurchase_.receiveButtonMessage(sceneId, buttonId, subId);
			return;
		}
		
		if(PicDetail_ != null && PicDetail_.gameObject.activeInHierarchy){
			return;
		}

		buttonId_ = (eButtonId)buttonId;
		switch((eButtonId)buttonId){
		case eButtonId.ResultListDetail:
		case eButtonId.BoxDetail:
		case eButtonId.Banner:
		case eButtonId.ChangeShopItemDetail:
		case eButtonId.ChangeShopBtn:
		case eButtonId.ChangeShopOKDetail:
			selectIndex_ = subId;
			break;
		}

		playButtonSound();
	}

	/// <summary>
	/// Ids not listed, FiveGacha among them, play no sound.
	/// </summary>
	private void playButtonSound(){

		switch(buttonId_){
		case eButtonId.OneGacha:
		case eButtonId.TenGacha:
			break;

		case eButtonId.DialogBtn_0:
		case eButtonId.DialogBtn_1:
		case eButtonId.CombineBtn:
		case eButtonId.GoPlatinumBtn:
		case eButtonId.ChangeShop:
		case eButtonId.ChangeShopBtn:
		case eButtonId.ChangeShopOkBtn:
		case eButtonId.Platinum_R:
		case eButtonId.Platinum_HR:
		case eButtonId.GetFreeJem:
			playSE(SoundManager.eSe.BUTTON_INPUT);
			break;
			
		case eButtonId.Back:
		case eButtonId.DialogBtn_Back:
		case eButtonId.BoxBack:
		case eButtonId.ChangeShopClose:
			playSE(SoundManager.eSe.BUTTON_CANCEL);
			break;

		case eButtonId.Allocation:
		case eButtonId.ResultDetail:
		case eButtonId.ResultListDetail:
		case eButtonId.BoxDetail:
			break;

		case eButtonId.ArrowLeft:
		case eButtonId.ArrowRight:
			playSE(SoundManager.eSe.TAP_SE);
			break;
		}
	}

	

	public override bool isEnd(){
		
		return phase_ == ePhase.End;
	}
	
	/// <summary>
	/// Releases master data, banner textures, the purchase window and the button wrappers, then
	/// calls the base release.
	/// </summary>
	public override void release()
	{
		UserPickel.removePickelMasterDataList();
		UserPickel.removeMountAll();
		
		if(gachaInfoList_ != null)
		{
			for (int i=0; i<gachaInfoList_.Count; i++)
			{
				gachaInfoList_[i].ReleaseTexture();
			}
			gachaInfoList_.Clear();
			gachaInfoList_ = null;
		}
		
		if(expandPurchase_ != null)
		{
			expandPurchase_.RequestRemove();
			expandPurchase_ = null;
		}

		// ボタン構成情報の終了処理
		if(gachaButtonList_ != null) {
			for(int i=0; i<gachaButtonList_.Length; i++) {
				if(gachaButtonList_[i]==null) continue;
				gachaButtonList_[i].Release();
				gachaButtonList_[i] = null;
			}
			gachaButtonList_ = null;
		}

		base.release();
	}

	//--------------------------------------------------------------
	//--------------------------------------------------------------
	//--------------------------------------------------------------
	//
	// サブ関数
	//

	private void SetRingLabel( int Count )
	{
		getChildObject( (int)eObject.ITEM_CHANGE_RING_LABEL ).GetComponent<UILabel>().text = Count.ToString();
	}

	/// <summary>
	/// A null title leaves the exchange panel as it is, an empty title hides it, and any other
	/// title shows it with that text.
	/// </summary>
	private void SetRingitle()
	{
		if(SelectGachaInfo.GachaData.reduction_point_title != null)
		{
			if(SelectGachaInfo.GachaData.reduction_point_title != string.Empty)
			{
				//ガチャ説明を反映する
				getChildObject((int)eObject.ITEM_CHANGE).SetActive(true);
				getChildObject((int)eObject.ITEM_CHANGE_TITLE).GetComponent<UILabel>().text = SelectGachaInfo.GachaData.reduction_point_title;
			}else{
				getChildObject((int)eObject.ITEM_CHANGE).SetActive(false);
			}
		}
	}

	/// <summary>
	/// Shows the owned tickets and what would remain after this draw, so owning 3 with a cost of 1
	/// gives 3 and 2. The tween restarts from its beginning each time.
	/// </summary>
	private void SetTicketDialog()
	{
		getChildObject((int)eObject.TICKET_DIALOG_ROOT).SetActive(true);

		int ownNum = SelectGachaInfo.GachaData.GetTicketInfo().iNum;
		int costNum = SelectGachaInfo.GachaData.GetTicketCost(getGachaType());
		getChildObject((int)eObject.TICKET_TEXT_OWNNUM).GetComponent<UILabel>().text = string.Format(Message.Instance.getMessage("pickelmanage", 38), ownNum, ownNum - costNum);

		UITweener tween = getChildObject((int)eObject.TICKET_TWEEN).GetComponent<UITweener>();
		tween.ResetToBeginning();
		tween.PlayForward();

		useTicket_ = false;
	}

	private void CloseTicketDialog()
	{
		getChildObject((int)eObject.TICKET_DIALOG_ROOT).SetActive(false);
	}

	/// <summary>
	/// Clears the reveal textures before unloading unused assets, so the images can be freed.
	/// </summary>
	private void releaseAnimTexture()
	{
		getChildObject((int)eObject.ANIM_B_PICKEL_A).GetComponent<UITexture>().mainTexture = null;
		getChildObject((int)eObject.ANIM_B_PICKEL_B).GetComponent<UITexture>().mainTexture = null;
		Resources.UnloadUnusedAssets();
	}

	private void releaseResultPickelTexture()
	{
		for(int i=0; i<resultPickelObjectList_.Count; i++){
			if(resultPickelObjectList_[i].pickelTex == null){
				continue;
			}
			resultPickelObjectList_[i].pickelTex.mainTexture = null;
		}
		Resources.UnloadUnusedAssets();
	}

	//--------------------------------------------------------------
	//--------------------------------------------------------------
	//--------------------------------------------------------------
	//
	// シズク交換
	//

	private void UpdatePhaseChangeShop()
	{
		// Shop flow: fetch the list, build the rows, wait for images, then handle presses. Buying
		// polls the request and shows the result or an error, and after the confirm window the
		// rows are dropped and the list is fetched again.
		switch(ChangeShopPhase_)
		{
			case eChangeShopPhase.ShopListInit:
				SystemRoot.Network_Ctrl_.ChangeShopList();
				ChangeShopPhase_ = eChangeShopPhase.ShopListWait;
				break;
			case eChangeShopPhase.ShopListWait:
				if(!SystemRoot.Network_Ctrl_.NetworkConnect_END())
				{
					if(SystemRoot.Network_Ctrl_.NetworkConnect_ERR())
					{
						phase_ = ePhase.Wait;
					}
				}
				else
				{
					// The list has arrived; DispChageItemDialog builds it or reports that there is
					// no stock.
					DispChageItemDialog(getChildObject((int)eObject.ITEM_CHANGE_DIALOG),SystemRoot.Network_Ctrl_.paramChangeShop);
				}
				break;
			// The loading indicator stays up until every row image has arrived, then the dialog
			// appears.
			case eChangeShopPhase.AssetWait:
				if(!ChangeShop_.IsWaitAsset())
				{
					getChildObject((int)eObject.ITEM_CHANGE_DIALOG).SetActive(true);
					NormalLoadingManager.getInstance().Close();
					ChangeShopPhase_ = eChangeShopPhase.Wait;
				}
				else
				{
					NormalLoadingManager.getInstance().SetActive();
				}
				break;
			// SetRingLabel refreshes the main screen's ring count once the shop has closed.
			case eChangeShopPhase.Wait:
				ChangeShopButtonAction();
				if(phase_ != ePhase.ChangeShop){
					SetRingLabel(UserInfo.RingNum);
				}
				break;
			case eChangeShopPhase.ItemBuyWait:
				if(SystemRoot.Network_Ctrl_.NetworkConnect_END())
				{
					ChangeShopPhase_ = eChangeShopPhase.ItemBuyResult;
				}
				else if(SystemRoot.Network_Ctrl_.NetworkConnect_ERR())
				{
					ChangeShopPhase_ = eChangeShopPhase.ItemBuyError;
				}
				break;
			case eChangeShopPhase.ItemBuyResult:
				// selectIndex_ still holds the row that was pressed to buy.
				ChangeShop_.OpenConfirmWindow(selectIndex_, SystemRoot.Network_Ctrl_.paramChangeShopBuy.trade);
				ChangeShopPhase_ = eChangeShopPhase.Wait;
				break;
			case eChangeShopPhase.ItemBuyError:
				CreateChangeShopErrorDialog();
				ChangeShopPhase_ = eChangeShopPhase.Wait;
				break;
			case eChangeShopPhase.ShopListReset:
				ChangeShop_.DeleatListItem();
				ChangeShopPhase_ = eChangeShopPhase.ShopListInit;
				break;
		}
	}

	/// <summary>
	/// Builds or refreshes the shop when any entry is in stock. The root is active only while the
	/// rows are built and stays hidden until the images load. With no stock a message appears and
	/// the screen returns to Wait.
	/// </summary>
	private void DispChageItemDialog(GameObject go, CParamChangeShop ParamChangeShop)
	{
		if(ParamChangeShop != null && IsStockChangeItem(ParamChangeShop.trade))
		{
			go.SetActive(true);
			if(ChangeShop_ == null)
			{
				ChangeShop_ = new ChangeShop(go,ParamChangeShop);
			}
			else
			{
				ChangeShop_.SetChangeShop(ParamChangeShop);
			}
			go.SetActive(false);
			ChangeShopPhase_ = eChangeShopPhase.AssetWait;
		}
		else
		{
			go.SetActive(false);
			CreateCommonDialog("交換可能な商品がありません",true);
			Dialog_.Type = CommonDialog.eType.CLOSE_ONLY_MINI;
			ChangeShopPhase_ = eChangeShopPhase.ShopListInit;
			phase_ = ePhase.Wait;
		}
	}

	/// <summary>
	/// Handles one press per frame inside the shop and clears it.
	/// </summary>
	private void ChangeShopButtonAction()
	{
		if(buttonId_ == eButtonId.None)
			return;
			
		switch(buttonId_)
		{
			case eButtonId.ChangeShopClose:
				ChangeShop_.CloseItemChange();
				ChangeShopPhase_ = eChangeShopPhase.ShopListInit;
				phase_ = ePhase.Wait;
				break;
			case eButtonId.ChangeShopItemDetail:
				// 交換画面の所持詳細ボタン
			case eButtonId.ChangeShopOKDetail:
				// 交換確認画面の所持詳細ボタン
				detailOpen(ChangeShop_.ChangeShopList[selectIndex_].ItemData.PickData);
				break;
			case eButtonId.ChangeShopBtn:
				ChangeShop_.SendChangeItem(selectIndex_);
				ChangeShopPhase_ = eChangeShopPhase.ItemBuyWait;
				break;
			case eButtonId.ChangeShopOkBtn:
				ChangeShop_.CloseConfirmWindow();
				ChangeShopPhase_ = eChangeShopPhase.ShopListReset;
				break;
			default:
				break;
		}
		buttonId_ = eButtonId.None;
	}

	/// <summary>
	/// Same filter as CreateChangeShopList: returns true as soon as one entry costs USE_STONE and
	/// is within its period.
	/// </summary>
	private bool IsStockChangeItem(CAPIData_ChangeShop ChangeShopDataList)
	{
		if(ChangeShopDataList.list != null)
		{
			foreach (apiData_ChangeShop Data in ChangeShopDataList.list)
			{
				if(Data != null)
				{
					if(Data.consume_item_id != USE_STONE)
					{
						continue;
					}

					if(Common.IsStartPeriod(Data.start_date) && !Common.IsEndPeriod(Data.end_date))
					{
						return true;
					}
				}
			}
		}

		return false;
	}

	/// <summary>
	/// Message 75 is also used for codes not listed.
	/// </summary>
	private void CreateChangeShopErrorDialog()
	{
		int MessageId = 75;
		switch(SystemRoot.Network_Ctrl_.Code)
		{
			case ENetworkCode.eErrorId_Trade_Info_Not_Exist:
				MessageId = 75;		// 交換アイテムがいません
				break;
			case ENetworkCode.eErrorId_Trade_Info_Time_Ended:
				MessageId = 76;		// 交換アイテムの期限が終了しています
				break;
			case ENetworkCode.eErrorId_Goods_Not_Exist:
				MessageId = 77;		// 選択したアイテムがいません
				break;
			case ENetworkCode.eErrorId_Goods_Time_Ended:
				MessageId = 78;		// 選択したアイテムの期限が終了しています
				break;
			case ENetworkCode.eErrorId_Goods_Exchange_Limit_Over:
				MessageId = 79;		// 交換上限を超えています
				break;
			case ENetworkCode.eErrorId_Goods_Consume_Item_Not_Enough:
				MessageId = 80;		// 必要なアイテムが足りません
				break;
		}
		CreateCommonDialog(Message.Instance.getMessage("common",MessageId),true);
		Dialog_.Type = CommonDialog.eType.CLOSE_ONLY_MINI;
	}

	//--------------------------------------------------------------
	//--------------------------------------------------------------
	//--------------------------------------------------------------
	//
	// フリージェムゲット
	//
	private enum EGetFreeJemStep
	{
		eINIT,
		eWAIT,
		eEND,
	}

	/// <summary>
	/// Shows the offer through TapjoyObserver and returns to Wait at once; the result goes to
	/// CloseContent.
	/// </summary>
	private void UpdateGetFreeJem()
	{
		TapjoyObserver.Disp( ETapjoyKind.eGACHA, (bool result) => { CloseContent( result ); });
		phase_ = ePhase.Wait;
	}

	private void CloseContent(bool result){
	}

	//--------------------------------------------------------------
	//--------------------------------------------------------------
	//--------------------------------------------------------------
	//
	// 選択中ガチャの種類
	//
	private ObjectGacha.eGachaNumType getGachaType(){
		
		// Maps gachaNum_ back to a count type: 5 gives eFive, 10 gives eTen, and anything else
		// gives eOne.
		ObjectGacha.eGachaNumType ret = ObjectGacha.eGachaNumType.eOne;
		
		if(gachaNum_ == GetDrawNum(ObjectGacha.eGachaNumType.eFive)){
			
			ret = ObjectGacha.eGachaNumType.eFive;
			
		}else if(gachaNum_ == GetDrawNum(ObjectGacha.eGachaNumType.eTen)){
			
			ret = ObjectGacha.eGachaNumType.eTen;
		}
		
		return ret;
	}


	//--------------------------------------------------------------
	
	private void changeScene(define.eScenes scene){
		
		// Requests the scene change, resets pending asset loads and clears UserPickel assets.
		sendMessage(SceneManager.eSendMessage.ChangeScene, scene);
		
		SystemRoot.AssetManagerScript.resetRequestLoad(false);
		
		SystemRoot.AssetManagerScript.ClearAsset(AssetManager.eAssetType.Pickel);
	}
	
	private void playSE(SoundManager.eSe seId){
		
		SystemRoot.SoundManagerScript.SePlay(seId, 1);
	}
	
	/// <summary>
	/// Jingle by rarity: above 4 plays DELIGHT8, 3 or 4 plays DELIGHT7, lower plays DELIGHT6.
	/// </summary>
	private void playGachaJingle(){
		SystemRoot.SoundManagerScript.JingleStopAll();

		int rare = getPickelData_.MasterData.rare;
		if(rare > 4){
			SystemRoot.SoundManagerScript.JinglePlay(SoundManager.eJingle.DELIGHT8);
		}else if(rare > 2){
			SystemRoot.SoundManagerScript.JinglePlay(SoundManager.eJingle.DELIGHT7);
		}else{
			SystemRoot.SoundManagerScript.JinglePlay(SoundManager.eJingle.DELIGHT6);
		}
	}

	/// <summary>
	/// Pauses or resumes the fire and smoke animations of every page along with the app.
	/// </summary>
	public override void onApplicationPause(bool pause)
	{
		if(pause)
		{
			if( ironpotList_ != null ){
				for(int i=0; i<ironpotList_.Count; i++){
					ironpotList_[i].pauseAnimation();
				}
			}
		}
		else
		{
			if( ironpotList_ != null ){
				for(int i=0; i<ironpotList_.Count; i++){
					ironpotList_[i].playAnimation();
				}
			}
		}
	}
}
