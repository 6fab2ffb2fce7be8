/*
 * Drives the options menu screen: it binds a fixed list of child objects by name, wires the menu
 * and sub-window buttons to numeric IDs, and reacts to those IDs in receiveButtonMessage. A phase
 * machine in update handles the long-running work: server saves for settings, profile, serial and
 * invitation codes, a full asset and movie download with a progress bar and cancel button, and the
 * Google Play and Facebook login toggles. Edits go to working copies in optionData_ and the toggle
 * fields first, and NetworkInit uploads them. Once NetworkWait reports completion, ResultSubWindow
 * applies or reports the outcome. Child managers for the web view, missions, score bonus,
 * purchases, model change and friend admin are created here, receive forwarded button messages,
 * and are removed in release.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;


/// <summary>
/// 設定.
/// </summary>
public class OptionSelect : ManageObject {
	/// <summary>
	/// ボタンID
	/// </summary>
	public enum eButtonId {
		/// <summary>
		/// Values 0 to 16 double as eObjects indices: SetupButton attaches each menu button with
		/// its own eObjects index as the button ID, so BUTTON_00 to BUTTON_BACK must stay in the
		/// same order as eObjects.BUTTON_00 to BACK_BUT.
		/// </summary>
		BUTTON_00 = 0,							//デイリー
		BUTTON_01,								//アチーブメント
		BUTTON_02,								//プロフィール設定
		BUTTON_03,								//フレンド設定
		BUTTON_04,								//招待者コード確認
		BUTTON_05,								//プレゼント
		BUTTON_06,								//衣装チェンジ
		BUTTON_07,								//ゲーム設定
		BUTTON_08,								//よくある質問
		BUTTON_09,								//利用規約
		BUTTON_10,								//解析ツール
		BUTTON_11,								//クレジット表記
		BUTTON_12,								//ショップメニュー
		BUTTON_13,								//順位報酬
		BUTTON_14,								//アセットチェック
		BUTTON_15,								//著作権表示

		BUTTON_BACK,

		/// <summary>
		/// BUTTON_START and BUTTON_END are aliases for 0 and 16, not new values.
		/// </summary>
		BUTTON_START = BUTTON_00,
		BUTTON_END = BUTTON_BACK,

		/// <summary>
		/// Numbering resumes after the alias BUTTON_END, so SETTING_CLOSE is 17 and this run ends
		/// with FURNITURE at 30; these IDs are attached to sub-window and shop buttons rather than
		/// to menu objects.
		/// </summary>
		SETTING_CLOSE,
		PROFILE_CLOSE,
		PROFILE_NAME,
		PROFILE_COMMENT,
		INVITATION_CLOSE,
		SERIAL_CLOSE,
		PRESENT_SERIAL,
		PRESENT_INVITATION,
		DAILY_OR_ACHIEVE_CLOSE,
		DIALOG_CLOSE,
		SHOP_MENU_CLOSE,
		GEM,
		PICKEL,
		FURNITURE,
		
		/// <summary>
		/// From here on the values are fixed so they stay clear of the auto-numbered run above;
		/// SCOREBONUS_CLOSE, WEBVIEW_CLOSE and MODELCHANGE are handed to child managers as their
		/// offset button IDs.
		/// </summary>
		SCOREBONUS_CLOSE = 100,				//スコア確認
		WEBVIEW_CLOSE = 101,				//WEBビュー
	
		MODELCHANGE = 150,				//モデルチェンジ
		/// <summary>
		/// KAKIN_PW_DECIDE follows as 201; both IDs belong to the buttons of the password dialog
		/// wired in SetupSetting.
		/// </summary>
		KAKIN_PW_RETURN = 200,
		KAKIN_PW_DECIDE,
        
        /// <summary>
        /// Attached in SetParameterShopMenu with subId -1 and the PASS_STAMINA flag;
        /// receiveButtonMessage asks the scene manager to open the stamina screen for it.
        /// </summary>
        STAMINA = 2000,         //スタミナ


		/// <summary>
		/// Handled in receiveButtonMessage to close the friend-admin window and recheck the post
		/// badge.
		/// </summary>
		FRIEND_ADMIN_CLOSE = 9000,		//フレンド管理画面終了

		/// <summary>
		/// Attached in SetupButton to the cancel button of the download panel; receiveButtonMessage
		/// ignores it outside ASSET_WAIT and MOVIE_WAIT.
		/// </summary>
		BUTTON_ASSET_CANCEL          = 10000,		//アセットチェック中断

        // newsong
        BUTTON_IOS_GAMECENTER       = 20000,
        BUTTON_ANDROID_LOGIN         = 20001,
        BUTTON_ANDROID_ACHIEVE         = 20002,
		/// <summary>
		/// Attached to the profile window's Facebook button in SetupProfile; starts
		/// UpdateFacebookLogin, which logs out when logged in and logs in otherwise.
		/// </summary>
		BUTTON_FB_LOGIN				 = 30000,
	};

	/// <summary>
	/// Working copy of the player's profile and option values, filled from UserInfo by SetupData.
	/// Profile edits reach UserInfo only after the server accepts them, settings when the setting
	/// window closes, and volumes at once in ChangeSound.
	/// </summary>
	private class OptionData {
		public int			rank;
		public int			staminaPush;
		public int			infoPush;
		/// <summary>
		/// 0 hides and 1 shows the Facebook icon; set by onDragDispFbIcon and compared with
		/// UserInfo.IsDispFbIcon to decide whether the profile needs uploading.
		/// </summary>
		public int			dispFbIcon;
		/// <summary>
		/// Replaced in SetupData by an object built from UserInfo.Option.OptionData; holds both
		/// volumes and the lock state read as safe.
		/// </summary>
		public UserOption.UserOptionData localData	= new UserOption.UserOptionData();
		public string		id		= string.Empty;
		public string		name	= string.Empty;
		public string		comment = string.Empty;
		public string		inherit = string.Empty;
		/// <summary>
		/// The player's own invitation ID, shown in the invitation window.
		/// </summary>
		public string		invitation = string.Empty;
	};

	/// <summary>
	/// Per-button handles to the optional '_new' badge sprite and '_txt' label, found by name in
	/// SetupButton; either stays null when that child is missing.
	/// </summary>
	private class UIButtonData {
		public UISprite newIcon;
		public UILabel text;
	};

	//---------------------------------------------
	//オブジェクト名リスト
	//---------------------------------------------
	private string[] objectNameList = {
		"option_menu_btn_00",
		"option_menu_btn_01",
		"option_menu_btn_02",
		"option_menu_btn_03",
		"option_menu_btn_04",
		"option_menu_btn_05",
		"option_menu_btn_06",
		"option_menu_btn_07",
		"option_menu_btn_08",
		"option_menu_btn_09",
		"option_menu_btn_10",
		"option_menu_btn_11",
		"option_menu_btn_12",
		"option_menu_btn_13",
		"option_menu_btn_14",
		"option_menu_btn_15",
		"HomeBackButton_set",
		"option_a",
		"option_b",
		"option_b_panel_all",
		"option_b_panel_a_00",
		"option_b_panel_a_01",
		"option_b_panel_b_00",
		"option_b_panel_b_01",
		"option_b_panel_b_02",
		"option_b_panel_b_03",
		"option_b_panel_scrollbar",
		"option_b_win_cursor_up",
		"option_b_win_cursor_dw",
		"option_g",
		"option_g_panel_btn_00",
		"option_g_panel_btn_01",
		"option_g_panel_num_00",
		"option_g_panel_num_02",
		"option_g_panel_txt_fb_name",
		"option_g_panel_fb_img",
		"option_g_panel_fb_no_img",
		"option_j",
		"option_j_win_title",
		"option_j_win_title_s",
		"option_j_panel_txt_00",
		"option_j_panel_01_txt_00",
		"option_j_panel_00_txt_00",
		"option_j_panel_01_box",
		"option_j_panel_btn_00",
		"option_j_panel_btn_00_txt",
		"option_j_panel_00_box_num",
		"option_j_panel_btn_00_tex_cover",
		"option_n",
		"option_n_panel_01_box",
		"option_n_panel_btn_00",
		"option_n_panel_btn_00_tex_cover",
		"option_d",
		"option_c",
		"option_c_panel_00",
		"option_c_panel_01",
		"option_c_panel_02",
		"option_c_panel_03",
		"option_o",
		"option_dialog_close",
		"dialog_close_box_txt",
		"option_menu",
		"option_p",
		"option_menu_title",
		"option_menu_btn_00_txt",
		"option_menu_btn_01_txt",
		"option_menu_btn_02_txt",
		"option_menu_btn_03_txt",
		"option_menu_btn_04_txt",
		"option_menu_btn_05_txt",
		"option_menu_btn_06_txt",
		"option_menu_btn_07_txt",
		"option_menu_btn_08_txt",
		"option_menu_btn_09_txt",
		"option_menu_btn_10_txt",
		"option_menu_btn_11_txt",
		"option_menu_btn_12_txt",
		"option_menu_btn_13_txt",
		"option_menu_btn_14_txt",
		"option_menu_btn_15_txt",
		"Back_Label",
		"option_g_panel_btn_00_txt",
		"option_g_panel_box_txt_00",
		"option_g_panel_btn_01_txt",
		"option_n_win_title",
		"option_n_win_title_s",
		"option_n_panel_txt_00",
		"option_n_panel_01_txt_00",
		"option_n_panel_btn_00_txt",
		"option_b_win_title",
		"option_b_win_title_s",
		"option_g_win_title",
		"option_g_win_title_s",
		"option_c_win_title",
		"option_g_panel_txt_00",
		"option_g_panel_txt_02",
		"option_b_panel_b_04",
		"option_b_panel_b_05",
        "asset_load_cancel",
        "asset_load_cancel_btn_tex",
        "asset_load_cancel_btn_txt",

        "option_menu_btn_01_new",
		"option_g_panel_fb_empty_tex",
		"GameCenter_Button00",
		"GooglePlay_Button",
		"GooglePlay_Button00",
		"GooglePlay_Button01",
		"facebook_login_btn",
		"post_icon_logo",
	};

	//---------------------------------------------
	//オブジェクトリスト
	//---------------------------------------------
	private enum eObjects {
		/// <summary>
		/// Each value is the index of its name in objectNameList: initialize registers that list
		/// with setChildObjectList, and every lookup passes one of these values to getChildObject.
		/// Inserting an entry in one list without the other shifts every later object.
		/// </summary>
		BUTTON_00 = 0,		//01
		BUTTON_01,			//02
		BUTTON_02,			//03
		BUTTON_03,			//04
		BUTTON_04,			//05
		BUTTON_05,			//06
		BUTTON_06,			//07
		BUTTON_07,			//08
		BUTTON_08,			//09
		BUTTON_09,			//10
		BUTTON_10,			//11
		BUTTON_11,			//12
		BUTTON_12,			//13
		BUTTON_13,			//順位報酬
		BUTTON_14,			//アセットチェック
		BUTTON_15,			//著作権表記
		/// <summary>
		/// BACK_BUT is 16 and doubles as BUTTON_END, so buttonUIData_ gets 16 slots, one per
		/// numbered menu button.
		/// </summary>
		BACK_BUT,

		/// <summary>
		/// Aliases again, so WEBVIEW on the next line takes 17, the value after BUTTON_END.
		/// </summary>
		BUTTON_START	= BUTTON_00,
		BUTTON_END		= BACK_BUT,
		
		WEBVIEW,		//WEBビュー
		SETTING,		//設定画面
		SETTING_VIEW,
		/// <summary>
		/// SETTING_BAR_00 and 01 hold the BGM and SE volume sliders and 02 the password lock; 04
		/// and 05 carry the Facebook and home-icon toggles.
		/// </summary>
		SETTING_BAR_00,
		SETTING_BAR_01,
		SETTING_BAR_02,
		SETTING_BAR_03,
		SETTING_BAR_04,
		SETTING_BAR_05,
		SETTING_SCROLLBAR,
		SETTING_CURSOR_UP,
		SETTING_CURSOR_DW,
        
		PROFILE,		//プロフィール画面
		PROFILE_BUT_00,
		PROFILE_BUT_01,
		PROFILE_RANK,
		PROFILE_ID,
		PROFILE_FB_NAME,
		PROFILE_FB_TEX,
		PROFILE_FB_NO_TEX,
        
		INVITATION,		//招待者コード入力画面
		INVITATION_TITLE,
		INVITATION_S_TITLE,
		INVITATION_TEXT_00,
		INVITATION_TEXT_01,
		INVITATION_TEXT_02,
		INVITATION_INPUT,
		INVITATION_PRESENT_BUT,
		INVITATION_PRESENT_BUT_TEXT,
		INVITATION_MY_ID,
		INVITATION_PRESENT_BUT_COVER,
        
		SERIAL,
		SERIAL_INPUT,
		SERIAL_PRESENT,
		SERIAL_BUT_COVER,
        
		/// <summary>
		/// Container handed to ObjectMissionPanel in SetupDailyAchieve.
		/// </summary>
		DAILY_OR_ACHIEVE,
        
		SHOP_MENU,
		SHOP_MENU_ITEM_00,
		SHOP_MENU_ITEM_01,
		SHOP_MENU_ITEM_02,
		SHOP_MENU_ITEM_03,
        
		/// <summary>
		/// Container for the FriendAdmin child, which is only created while the window is open.
		/// </summary>
		FRIEND_ADMIN,

		DIALOG,
		DIALOG_TEXT,

		OPTION_MENU,	//メニュー画面(デバッグ用)
		SCOREBONUS,		//スコア確認
		MENU_TITLE,
		/// <summary>
		/// BUT_TEXT_00 through BACK_BUT_TEXT are 17 consecutive labels that SetupText's loop fills
		/// in order, so they must stay contiguous and in menu order.
		/// </summary>
		BUT_TEXT_00,
		BUT_TEXT_01,
		BUT_TEXT_02,
		BUT_TEXT_03,
		BUT_TEXT_04,
		BUT_TEXT_05,
		BUT_TEXT_06,
		BUT_TEXT_07,
		BUT_TEXT_08,
		BUT_TEXT_09,
		BUT_TEXT_10,
		BUT_TEXT_11,
		BUT_TEXT_12,
		BUT_TEXT_13,
		BUT_TEXT_14,
		BUT_TEXT_15,
		BACK_BUT_TEXT,
		NAME_BUT_TEXT,
		PROFILE_TEXT,
		PROFILE_BUT_TEXT,
		SIRIAL_TITLE,
		SIRIAL_S_TITLE,
		SIRIAL_TEXT,
		SIRIAL_TEXT_INPUT,
		SIRIAL_BUT_TEXT,
		SETTING_TITLE_TEXT,
		SETTING_TITLE_S_TEXT,
		PROFILE_TITLE_TEXT,
		PROFILE_TITLE_S_TEXT,	//11
		SHOP_TITLE_TEXT,
		PROFILE_RANK_TEXT,
		PROFILE_ID_TEXT,
		/// <summary>
		/// Rows holding the stamina-recovery and notice push toggles read in SetupSetting.
		/// </summary>
		OPTION_STAMINA_PUSH,
		OPTION_INFO_PUSH,
		/// <summary>
		/// Panel holding the download cancel button; shown when ASSET_INIT starts and hidden on
		/// every path out of ASSET_WAIT and MOVIE_WAIT.
		/// </summary>
		BUTTON_ASSET_CANCEL_PANEL,
		BUTTON_ASSET_CANCEL         ,
		BUT_ASSET_CANCEL_TEXT       ,
		/// <summary>
		/// Badge on the achievement menu button, shown while UserInfo.AchieveRewardList.NewFlag is
		/// set.
		/// </summary>
		BUT_01_NEW,
		/// <summary>
		/// Placeholder in the profile window; updateIcon hides it whenever the icon texture
		/// component is found.
		/// </summary>
		FB_ICON,
		BTN_GAMECENTER,
		BTN_ANDROID_ACHIEVE_PARENT,
		BTN_ANDROID_LOGIN,
		BTN_ANDROID_ACHIEVE,
		BTN_FB_LOGIN,
		FRIEND_POST,
	};

	/// <summary>
	/// Steps of the Google Play sign-in/sign-out flow in UpdateAndroidLogin, one step per frame;
	/// BUTTON_ANDROID_LOGIN resets it to eInit.
	/// </summary>
	private enum eGooglePhase {
		eInit,
		eWait,
		eServerInit,
		eServerWait,
		eDialogWait,
		eEnd,
	};

	/// <summary>
	/// Steps of UpdateFacebookLogin; both eError and a completed eServerWait lead to eEnd, which
	/// rebuilds the profile window.
	/// </summary>
	private enum eFbLoginPhase {
		eInit,
		eLoginWait,
		eGetMeInit,
		eGetMeWait,
		eServerInit,
		eServerWait,
		eError,
		eEnd,
	};

	/// <summary>
	/// Sized by eObjects.BUTTON_END (16), so the back button at index 16 has no entry.
	/// </summary>
	private UIButtonData[]	buttonUIData_ = new UIButtonData[(int)eObjects.BUTTON_END];
	/// <summary>
	/// BGM and SE volume sliders; ChangeSound reads both whenever either one finishes a drag.
	/// </summary>
	private UISlider		sliderBar00_;
	private UISlider		sliderBar01_;
	/// <summary>
	/// Password-lock toggle; moving it from off to on opens pwDialog_.
	/// </summary>
	private UISlider		sliderBar02_;
	private UISlider		sliderStaminaPush;
	private UISlider		sliderInfoPush;
	private UISlider		sliderBar04_;
	private UISlider		sliderBar05_;
	private UISlider		dispFbIconSlider_;
	/// <summary>
	/// Candidate password taken from passward_ on KAKIN_PW_DECIDE; preloaded from PlayerPrefs, and
	/// written back there only after a settings upload while the lock is on.
	/// </summary>
	private string			passStr_	= string.Empty;

	/// <summary>
	/// Profile, serial and invitation inputs; their submit and change handlers clean and cut the
	/// text before it is used.
	/// </summary>
	private UIInput			name_;
	private UIInput			comment_;
	private UIInput			serial_;
	private UIInput			invitation_;

	//フェイスブックアイコン
	private UITexture		fbTex_;
	private UILabel			fbName_;

	private UILabel			rank_;
	private UILabel			invitationId_;
	private UILabel			invitationTitle_;
	private UILabel			invitationTitle_s_;
	private UILabel			invitationExplain_;
	private UILabel			invitationMyId_;
	private UILabel			invitationPartnerId_;
	private UILabel			invitationButText_;
	private UILabel			userId_;
	/// <summary>
	/// Label of the in-screen dialog driven by SwitchDialog, which is separate from the prefab
	/// dialog in Dialog_.
	/// </summary>
	private UILabel			dialogText_;

	/// <summary>
	/// Child managers created in initialize; receiveButtonMessage forwards to the visible ones, and
	/// release removes each and nulls its field.
	/// </summary>
	private Purchase.ExpandPurchaseSelect expandPurcase_ = null;
	private ObjectMissionPanel				missionPanel_ = null;
	private ObjectScoreBonus				scoreBonus_ = null;

	/// <summary>
	/// Password dialog inside the setting window, found in SetupSetting.
	/// </summary>
	private GameObject						pwDialog_;
	private UIInput							passward_;
	private	UIScrollBar						settingScrollBar_;

	private ObjectWebView		 			webview_			= null;
	private ObjectModelChange	 			modelChange_		= null;
	/// <summary>
	/// Holds a FriendAdmin while the friend window is open and null otherwise; while set, it
	/// receives every button message after this class has handled it.
	/// </summary>
	private ManageObject					childManager_		= null;


	private OptionData optionData_ = new OptionData();

	// newsong
	private eGooglePhase m_googlePhase;
	/// <summary>
	/// Coop status sent to the server in the Google flow: Enable when a sign-in was started,
	/// Disable for a sign-out.
	/// </summary>
	private GameCommon.eExtCoopStatus m_CoopStatus;
	/// <summary>
	/// True when the current Google press requested a sign-in rather than a sign-out.
	/// </summary>
	private bool m_GoogleLogin = false;
	private eFbLoginPhase m_FbLoginPhase;
	/// <summary>
	/// True when the current Facebook press requested a login; it decides the server payload and
	/// the final message.
	/// </summary>
	private bool m_bFbLogin = false;

	/// <summary>
	/// フェーズ
	/// </summary>
	private enum ePhase {
		INIT = 0,
		SELECT,
		/// <summary>
		/// Waits on the yes/no dialog opened by BUTTON_14; DialogProc moves on to ASSET_INIT or
		/// back to SELECT.
		/// </summary>
		ASSET_DIALOG_WAIT,

		/// <summary>
		/// NET_INIT sends the request chosen by netType_ and moves to NET_WAIT in the same frame;
		/// callers set netType_ before they set this phase.
		/// </summary>
		NET_INIT,		//通信初期化
		NET_WAIT,		//通信待ち

		ANALYTICS_WAIT,	//解析タグ送信待ち

		ASSET_INIT,			//アセットアップ初期化
		ASSET_WAIT,			//アセットアップ待ち
		MOVIE_INIT,			//オール動画アセットダウンロード初期化
		MOVIE_WAIT,			//オール動画アセットダウンロード待ち
		/// <summary>
		/// Waits for Dialog_ to close after a download ends, then clears the all-asset load state.
		/// </summary>
		ASSET_END_DIALOG,
		
        // newsong
        ACHIEVE_LOGIN,
		FB_LOGIN_PHASE,

		END,			//終わり
	};

	//フェーズ
	ePhase					phase_ = ePhase.INIT;

	private enum eNetType {
		NONE	= 0,
		INVITATION,
		SERIAL,
		DAILY,
		ACHIEVE,
		SETTING,
		PROFILE,
	}
	/// <summary>
	/// Selects which request NetworkInit sends and which result ResultSubWindow reports; reset to
	/// NONE after each result.
	/// </summary>
	private eNetType		netType_		= eNetType.NONE; 
    /// <summary>
    /// Toggle values kept as 0 or 1; the sliders snap to them and ChangeSettingData copies them
    /// into UserInfo.Option.
    /// </summary>
    private int				infoPush_		= 0;
	private int				staminaPush_	= 0;
	private int				facebook_		= 0;
	private int             homeIcon_       = 0;
    /// <summary>
    /// Share of the progress bar given to movie downloads: 10% of the asset request count,
    /// truncated, so 250 requests give 25 and 9 requests give 0.
    /// </summary>
    private int             movieLoadBarLength;
    /// <summary>
    /// Part of movieLoadBarLength already added to the tips counter, so that MOVIE_WAIT only adds
    /// the increase each frame.
    /// </summary>
    private int             movieLoadCount;
    /// <summary>
    /// The single prefab dialog in use; each new dialog destroys the previous one, and the
    /// download, Google and Facebook flows poll its Result.
    /// </summary>
    private CommonDialog    Dialog_ = null;         // ダイアログ
	
	/// <summary>
	/// 初期化.
	/// </summary>
	public override void initialize() {
		// Must run first, because every getChildObject call below relies on the names registered
		// here.
		setChildObjectList(objectNameList);

		getChildObject( (int)eObjects.OPTION_MENU ).SetActive( true );

		// SetupData comes before the other setups because they read optionData_ and the toggle
		// fields that it fills.
		SetupData();
		SetupButton();
		SetupSetting();
		SetupWebView();
		SetupProfile();
		// SetupInvitation has to precede SetupText, which writes into the invitation labels cached
		// there.
		SetupInvitation();
		SetupSerial();
		SetupModelsChange();
		SetupDialog();
		SetupDailyAchieve();
		SetupShopMenu();
		SetupExpandPurcase();
		SetupScoreBonus();
		SetupText();
		// Rank gating runs after SetupButton and SetupText, so it acts on buttons that are already
		// wired and labelled.
		UnlockToolRank();
		CockPitDepth( true );
		ButtonSwitch();
		AhieveButtonInit();
        // The post badge shows only while Home_Badge_Num[1] is above zero; the same check runs
        // again when the friend window closes.
        getChildObject((int)eObjects.FRIEND_POST)
            .SetActive(GameCommon.Home_Badge_Num[1] > 0 ? true : false);


		phase_ = ePhase.INIT;
	}

	/// <summary>
	/// 更新.
	/// </summary>
	public override void update() {
		// Runs one phase step per frame; SettingScrollbar runs after the switch on every frame,
		// whatever the phase.
		switch( phase_ ) {
		case ePhase.INIT:
            // With the REVIEW flag set, the screen opens straight into button 3, which is
            // BUTTON_03 and opens the friend-admin window, before it enters SELECT.
            if (Common.Flag.Get(Common.eFlagListID.REVIEW))
            {
                receiveButtonMessage(-1, 3, -1);
            }
			phase_ = ePhase.SELECT;
			break;
		case ePhase.SELECT:
			// Only the back button sets isClose_; END makes isEnd return true.
			if( isClose_ ) {
				phase_ = ePhase.END;
			}
			break;
		case ePhase.ASSET_DIALOG_WAIT:
			DialogProc();
			break;
		case ePhase.NET_INIT:
			NetworkInit();
			phase_ = ePhase.NET_WAIT;
			break;
		// NetworkWait returns true while the request is still running, so the phase stays here.
		case ePhase.NET_WAIT: {
			if (NetworkWait())
				break;
			// SELECT is set before ResultSubWindow runs, so a successful invitation can override
			// it with ANALYTICS_WAIT.
			phase_ = ePhase.SELECT;
			ResultSubWindow();
		} break;

		case ePhase.ANALYTICS_WAIT:
			// Holds input until AdjustManager reports that the analytics event sent after an
			// invitation is done.
			if( AdjustManager.Instance.IsEnd() == true ) {
				phase_ = ePhase.SELECT;
			}
			break;

        case ePhase.ASSET_INIT: {
                // The bar total is the asset requests plus a movie share: with 250 requests
                // movieLoadBarLength is 25, the tips bar counts to 275, and its counter starts at
                // 0.
                int loadCnt = SystemRoot.AssetManagerScript.checkRequestCountAll();
                movieLoadBarLength = (int)(loadCnt * 0.1f);
                SystemRoot.AssetManagerScript.AllAssetDataLoad();
                SystemRoot.TipsScript.StartTips(false, loadCnt + movieLoadBarLength, TipsManager.eTipsKind.Normal);
                SystemRoot.TipsScript.LoadCnt = 0;
                getChildObject((int)eObjects.BUTTON_ASSET_CANCEL_PANEL).SetActive(true);
                phase_ = ePhase.ASSET_WAIT;
            }
            break;
        case ePhase.ASSET_WAIT:
            if (SystemRoot.AssetManagerScript.isError)            // 中にエラーが起きてたら
            {
                // On an asset error the pending requests are dropped, the load flag is cleared and
                // the error is reset before the error dialog opens; the movie step is skipped.
                SystemRoot.AssetManagerScript.resetRequestLoad();
                SystemRoot.AssetManagerScript.AllAssetDataLoadEndedFlag();
                SystemRoot.AssetManagerScript.errorRefresh();
                SystemRoot.TipsScript.StopTips();
                getChildObject((int)eObjects.BUTTON_ASSET_CANCEL_PANEL).SetActive(false);
                CommonDialogClose(Message.Instance.getMessage("common", 56), true); // エラー報告
                phase_ = ePhase.ASSET_END_DIALOG;   // 終了後ダイアログへ
            }
            else if(SystemRoot.AssetManagerScript.IsRequestEndAll())
            {
                // Every asset request has finished, so the movie download starts next.
                phase_ = ePhase.MOVIE_INIT;
            }
			break;

        case ePhase.MOVIE_INIT:
            if (MovieDownloadManager.Instance.Start() == MovieDownloadManager.eResult.OK)
            {
                movieLoadCount = 0;
                phase_ = ePhase.MOVIE_WAIT;
            }
            else
            {
                // The movie download could not start, so its share is added to the counter to fill
                // the bar before the tips stop and the retry message dialog opens.
                SystemRoot.TipsScript.LoadCnt += movieLoadBarLength;
                SystemRoot.TipsScript.StopTips();
                getChildObject((int)eObjects.BUTTON_ASSET_CANCEL_PANEL).SetActive(false);
                CommonDialogClose(Message.Instance.getMessage("common", 55), true);	// もう一度お試しください
                phase_ = ePhase.ASSET_END_DIALOG;    // 終了後ダイアログへ
            }
            break;
        case ePhase.MOVIE_WAIT:
            {
                // Converts movie progress into bar units: with Progress at 0.5 and a bar length of
                // 25 this gives 12, and only the increase over movieLoadCount is added, so 0.6 a
                // frame later (15) adds 3.
                int loadCnt = (int)(MovieDownloadManager.Instance.Progress * movieLoadBarLength); 
                
                SystemRoot.TipsScript.LoadCnt += loadCnt - movieLoadCount;
                movieLoadCount = loadCnt;
                switch (MovieDownloadManager.Instance.Result)
                {
                    // NONE means the download is still running; the progress update above has
                    // already been applied.
                    case MovieDownloadManager.eResult.NONE:
                        break;
                    case MovieDownloadManager.eResult.ERROR:        // エラー
                    case MovieDownloadManager.eResult.DL_ERROR:     // ダウンロードエラー
                        SystemRoot.TipsScript.StopTips();
                        getChildObject((int)eObjects.BUTTON_ASSET_CANCEL_PANEL).SetActive(false);
                        CommonDialogClose(Message.Instance.getMessage("common", 56), true);	// エラー報告
                        phase_ = ePhase.ASSET_END_DIALOG;	// 終了後ダイアログへ
                        break;
                    case MovieDownloadManager.eResult.FILE_ERROR:   // ファイル処理失敗
                        SystemRoot.TipsScript.StopTips();
                        getChildObject((int)eObjects.BUTTON_ASSET_CANCEL_PANEL).SetActive(false);
                        CommonDialogClose(Message.Instance.getMessage("decoration", 188), true);	// 容量不足エラー
                        phase_ = ePhase.ASSET_END_DIALOG;
                        break;
                    case MovieDownloadManager.eResult.OK:
                        // On OK the counter steps up by one per frame until the tips bar reports
                        // that loading has ended; only then do the tips stop and the dialog open.
                        if (!SystemRoot.TipsScript.IsLoadEnd())
                        {
                            SystemRoot.TipsScript.LoadCnt++;
                        }
                        else
                        {
                            SystemRoot.TipsScript.StopTips();
                            getChildObject((int)eObjects.BUTTON_ASSET_CANCEL_PANEL).SetActive(false);
                            CommonDialogClose(Message.Instance.getMessage("common", 55), true);	// もう一度お試しください
                            phase_ = ePhase.ASSET_END_DIALOG;	// 終了後ダイアログへ
                        }
                        break;
                    // STOP is handled without a dialog and goes straight back to SELECT.
                    case MovieDownloadManager.eResult.STOP:     // 中止
                        SystemRoot.TipsScript.StopTips();
                        getChildObject((int)eObjects.BUTTON_ASSET_CANCEL_PANEL).SetActive(false);
                        phase_ = ePhase.SELECT;
                        break;
                }
            }
            break;

		case ePhase.ASSET_END_DIALOG: {
			// An open dialog keeps this phase; a missing dialog lets it through.
			if( Dialog_!=null && Dialog_.Result!=CommonDialog.eResult.CLOSE ) {
				break;
			}
			// Clears the all-asset load state once the dialog is gone, whatever the download's
			// outcome.
			SystemRoot.AssetManagerScript.AllAssetDataLoadEndedFlag();
			phase_ = ePhase.SELECT; 
		} break;


        case ePhase.ACHIEVE_LOGIN:
            // Both login flows return true only from their eEnd step, so SELECT resumes on the
            // frame that eEnd is handled.
            if (UpdateAndroidLogin())
            {
                phase_ = ePhase.SELECT;
            }
            break;

		case ePhase.FB_LOGIN_PHASE:
			if( UpdateFacebookLogin() )
			{
				phase_ = ePhase.SELECT;
			}
			break;

		case ePhase.END:
			break;
		}

		SettingScrollbar();
	}

	/// <summary>
	/// 終了取得.
	/// </summary>
	public override bool isEnd() {
		return phase_ == ePhase.END;
	}

	/// <summary>
	/// 解放.
	/// </summary>
	public override void release() {
		// Restores the cockpit panel depth that initialize raised, before the children are torn
		// down.
		CockPitDepth( false );
		// Each child manager is removed and its field nulled.
		if( expandPurcase_ != null ) {
			expandPurcase_.RemoveManage();
			expandPurcase_ = null;
		}
		if( missionPanel_ != null ) {
			missionPanel_.RemoveManage();
			missionPanel_ = null;
		}
		if( scoreBonus_ != null ) {
			scoreBonus_.RemoveManage();
			scoreBonus_ = null;
		}
		if( webview_ != null ) {
			webview_.RemoveManage();
			webview_ = null;
		}
		if( modelChange_ != null ) {
			modelChange_.RemoveManage();
			modelChange_ = null;
		}
		// Destroyed Unity objects test false, so handlers are only removed from inputs that still
		// exist.
		if( invitation_ ) {
			EventDelegate.Remove( invitation_.onSubmit    , onInputInvitation      );
			EventDelegate.Remove( invitation_.onChange    , onInputInvitationChange      );
		}
		if( serial_ ) {
			EventDelegate.Remove( serial_.onSubmit    , onInputSerial      );
			EventDelegate.Remove( serial_.onChange    , onInputSerialChange      );
		}
		//シーンコンポーネント物理削除
		UnityEngine.Object.DestroyImmediate(getGameObject());
		// Collects, waits for finalizers, then collects again so that objects released by
		// finalizers are reclaimed; after that Unity unloads assets that are no longer referenced.
		GC.Collect();
		GC.WaitForPendingFinalizers();
		GC.Collect();
		Resources.UnloadUnusedAssets();
			
		// The base release runs last, after this screen's own cleanup.
		base.release();
	}


	/// <summary>
	/// ボタンメッセージ受信.
	/// </summary>
	public override void receiveButtonMessage(int sceneId, int buttonId, int subId) {
		// A visible purchase window takes the message for itself; nothing else on the screen
		// reacts while it is open.
		if( expandPurcase_ != null && expandPurcase_.IsVisible() ) {
			expandPurcase_.receiveButtonMessage( sceneId, buttonId, subId );
			return;
		}
		// Other visible children receive the message, but handling continues here, so an ID that
		// both understand is acted on by both.
		if( missionPanel_ != null && missionPanel_.IsVisible() ) {
			missionPanel_.receiveButtonMessage( sceneId, buttonId, subId );
		}
		if( scoreBonus_ != null && scoreBonus_.IsVisible() ) {
			scoreBonus_.receiveButtonMessage( sceneId, buttonId, subId );
		}
		if( webview_ != null && webview_.IsVisivle() ) {
			webview_.receiveButtonMessage( sceneId, buttonId, subId );
		}
		if( modelChange_ != null && modelChange_.IsVisible() ) {
			modelChange_.receiveButtonMessage( sceneId, buttonId, subId );
		}


		// IDs with no case here have no effect in this switch, yet they still reach childManager_
		// below.
		switch( (eButtonId)buttonId ) {
		case eButtonId.BUTTON_BACK:
			isClose_ = true;
			PlaySECancel();
			break;
			
		case eButtonId.BUTTON_00:
			missionPanel_.SetActive( ObjectMissionPanel.eType.DAILY, true );
			PlaySEInput();
			break;

		case eButtonId.BUTTON_01:
			missionPanel_.SetActive( ObjectMissionPanel.eType.CHALLENGE, true );
            // Opening the achievements clears both the badge and the shared NewFlag, so the badge
            // stays hidden the next time the screen opens.
            if (UserInfo.AchieveRewardList.NewFlag)
            {
                getChildObject((int)eObjects.BUT_01_NEW).SetActive(false);
                UserInfo.AchieveRewardList.NewFlag = false;
            }
			PlaySEInput();
			break;

		case eButtonId.BUTTON_02:
			// SetupProfile runs again to reload the inputs from UserInfo before the window shows,
			// which drops edits from an earlier opening that were never saved.
			SetupProfile();
			SwitchSubWindowProfile( true );
			PlaySEInput();
			break;

		case eButtonId.BUTTON_03:
			SwitchSubWindowFriendAdmin( true );
			PlaySEInput();
			break;

		case eButtonId.BUTTON_04:
			SwitchSubWindowInvitation( true );
			PlaySEInput();
			break;

		case eButtonId.BUTTON_05:
			SwitchSubWindowSerial( true );
			PlaySEInput();
			break;

		case eButtonId.BUTTON_06:
			SwitchSubWindowModelsChange( true );
			PlaySEInput();
			break;

		case eButtonId.BUTTON_07:
			SwtichSubWindowSetting( true );
			PlaySEInput();
			break;

		case eButtonId.BUTTON_08:
			// The help, terms, analytics-tool and credit pages all use the one web view; each
			// supplies a title message and a URL from UserInfo.Option.
			webview_.SetActive( ObjectWebView.eButtonType.CLOSE, Message.Instance.getMessage("decoration", 52), UserInfo.Option.HelpURL, true );
			PlaySEInput();
			break;
			
		case eButtonId.BUTTON_09:
			webview_.SetActive( ObjectWebView.eButtonType.CLOSE, Message.Instance.getMessage("decoration", 53), UserInfo.Option.KiyakuURL, true );
			PlaySEInput();
			break;
			
		case eButtonId.BUTTON_10:
			webview_.SetActive( ObjectWebView.eButtonType.CLOSE, Message.Instance.getMessage("decoration", 54), UserInfo.Option.ReferenceURL, true );
			PlaySEInput();
			break;
			
		case eButtonId.BUTTON_11:
			webview_.SetActive( ObjectWebView.eButtonType.CLOSE, Message.Instance.getMessage("decoration", 55), UserInfo.Option.CreditURL, true );
			PlaySEInput();
			break;
			
		case eButtonId.BUTTON_12:
			SwitchSubWindowShopMenu( true );
			PlaySEInput();
			break;

		case eButtonId.BUTTON_13:
			scoreBonus_.SetActive( true );
			PlaySEInput();
			break;

        case eButtonId.BUTTON_14:
            {
                // Asks for confirmation with a two-button dialog placed on this screen's layer;
                // DialogProc reads the answer during ASSET_DIALOG_WAIT.
                CommonDialogYesNo( Message.Instance.getMessage("common", 44), Message.Instance.getMessage("common", 2), Message.Instance.getMessage("common", 3), getGameObject(), true,getGameObject().layer);
                PlaySEInput();
                phase_ = ePhase.ASSET_DIALOG_WAIT;
            }break;

		case eButtonId.BUTTON_15:
			webview_.SetActive( ObjectWebView.eButtonType.CLOSE, Message.Instance.getMessage("decoration", 162), SystemRoot.Network_Ctrl_.paramReceiveSystemStart.system.url_copyright, true );
			PlaySEInput();
			break;

		case eButtonId.WEBVIEW_CLOSE:
			webview_.SetActive( false );
			PlaySECancel();
			break;

		// Closing the settings copies the toggles into UserInfo.Option, and the upload is then
		// started whether or not anything changed.
		case eButtonId.SETTING_CLOSE:
			ChangeSettingData();
			SwtichSubWindowSetting( false );
			PlaySECancel();
			netType_ = eNetType.SETTING;
			phase_ = ePhase.NET_INIT;
			break;

		case eButtonId.PROFILE_CLOSE:
			PlaySECancel();
			// An unchanged profile is only resubmitted to the inputs and closed locally; a change
			// is uploaded, and ResultSubWindow closes the window if the server accepts it.
			if( ChangeProfileData() ) {
				netType_ = eNetType.PROFILE;
				phase_ = ePhase.NET_INIT;
			} else {
				ProfileSubmit();
				SwitchSubWindowProfile( false );
			}
			break;

		case eButtonId.FRIEND_ADMIN_CLOSE:
			SwitchSubWindowFriendAdmin( false );
			PlaySECancel();
            getChildObject((int)eObjects.FRIEND_POST)
                .SetActive(GameCommon.Home_Badge_Num[1] > 0 ? true : false);
            break;

		case eButtonId.PROFILE_NAME:
			ProfileSubmitComment();
			PlaySEInput();
			break;
			
		case eButtonId.PROFILE_COMMENT:
			ProfileSubmitName();
			PlaySEInput();
			break;

		case eButtonId.INVITATION_CLOSE:
			SwitchSubWindowInvitation( false );
			PlaySECancel();
			break;

		case eButtonId.SERIAL_CLOSE:
			SwitchSubWindowSerial( false );
			PlaySECancel();
			break;

		// Sends whatever serial_ holds; the present button stays covered while that field is
		// empty.
		case eButtonId.PRESENT_SERIAL:
			PlaySEInput();
			netType_ = eNetType.SERIAL;
			phase_ = ePhase.NET_INIT;
			break;

		case eButtonId.PRESENT_INVITATION:
			PlaySEInput();
			netType_ = eNetType.INVITATION;
			phase_ = ePhase.NET_INIT;
			break;

		case eButtonId.DAILY_OR_ACHIEVE_CLOSE:
			PlaySECancel();
			missionPanel_.SetActive( false, false );
			break;

		case eButtonId.DIALOG_CLOSE:
			PlaySECancel();
			SwitchDialog( false );

			break;

		// sendMessage returns a boxed bool, and the input sound plays only when the scene manager
		// reports that it opened the stamina screen.
		case eButtonId.STAMINA: {
			if ((bool)sendMessage(SceneManager.eSendMessage.StaminaOpen, null))
				PlaySEInput();

		} break;
		case eButtonId.GEM: {
			if ((bool)sendMessage(SceneManager.eSendMessage.ShopOpen, null))
				PlaySEInput();

		} break;

		case eButtonId.PICKEL:
			expandPurcase_.SetVisible( Purchase.eType.PIKEL, true );
			PlaySEInput();
			break;

		case eButtonId.FURNITURE:
			expandPurcase_.SetVisible( Purchase.eType.FURNITURE, true );
			PlaySEInput();
			break;

		case eButtonId.SHOP_MENU_CLOSE:
			SwitchSubWindowShopMenu( false );
			PlaySECancel();
			break;

		// Cancelling the password dialog moves the lock slider and the lock value back to off.
		case eButtonId.KAKIN_PW_RETURN:
			PlaySECancel();
			pwDialog_.SetActive( false );
			sliderBar02_.value = 0f;
			optionData_.localData.safe = GameCommon.SAFE_OFF;
			break;
			
		// The password must be exactly SAFE_PW_LENGTH characters; a shorter entry shows an error
		// with the password dialog still open. An accepted one is kept in passStr_ and saved only
		// after the settings upload; with no input component the dialog simply closes.
		case eButtonId.KAKIN_PW_DECIDE:
			PlaySEInput();
			if( passward_ ) {
				if( passward_.value.Length != GameCommon.SAFE_PW_LENGTH ) {
					SwitchDialog(Message.Instance.getMessage("decoration", 144), true );
				} else {
					passStr_ = passward_.value;
					pwDialog_.SetActive( false );

					SwitchDialog(Message.Instance.getMessage("decoration", 145), true );
				}
			} else {
				pwDialog_.SetActive( false );
			}
			break;

		// Acts only mid-download: asset requests are reset or the movie download is stopped, and
		// the screen goes back to SELECT at once without a dialog.
		case eButtonId.BUTTON_ASSET_CANCEL: {
			if( phase_==ePhase.ASSET_WAIT || phase_ == ePhase.MOVIE_WAIT) {
				PlaySECancel();
				if( phase_ == ePhase.ASSET_WAIT ) {
					SystemRoot.AssetManagerScript.resetRequestLoad();
				} else {
					MovieDownloadManager.Instance.Stop();
				}
				SystemRoot.TipsScript.StopTips();
				getChildObject( (int)eObjects.BUTTON_ASSET_CANCEL_PANEL ).SetActive( false );
				SystemRoot.AssetManagerScript.AllAssetDataLoadEndedFlag();
				phase_ = ePhase.SELECT;
			}
		} break;

        // Both IDs open the platform achievement list through AchievementManager.
        case eButtonId.BUTTON_IOS_GAMECENTER:
        case eButtonId.BUTTON_ANDROID_ACHIEVE:
            PlaySEInput();
            AchievementManager.GetInstance().ShowArchivement();
            break;

        // Starts the Google Play toggle; UpdateAndroidLogin advances it one step each frame from
        // eInit.
        case eButtonId.BUTTON_ANDROID_LOGIN:
            PlaySEInput();
            phase_ = ePhase.ACHIEVE_LOGIN;
            m_googlePhase = eGooglePhase.eInit;
            break;

		// Starts the Facebook flow at eInit; unlike the other buttons, no sound plays on this
		// press.
		case eButtonId.BUTTON_FB_LOGIN:
            m_FbLoginPhase = eFbLoginPhase.eInit;
            phase_ = ePhase.FB_LOGIN_PHASE;
            break;
		}

		// While the friend window is open, its child sees every button ID after the switch,
		// including IDs already handled above.
		if( childManager_ != null ) {
			childManager_.receiveButtonMessage( sceneId, buttonId, subId );
		}
	}

	/// <summary>
	/// 当たり判定の追加
	/// </summary>
	/// <param name="tf">Tf.</param>
	void AddCollider(Transform tf) {
		// Adds a BoxCollider of 1500 by 1500 with zero depth only when none exists, so a collider
		// already set in the prefab keeps its size; a DepthCollider is then ensured either way.
		var coll = tf.GetComponent<BoxCollider>();
		if( !coll ) {
			coll = tf.gameObject.AddComponent<BoxCollider>();
			coll.size = new Vector3( 1500, 1500 );
		}
		var dc = tf.GetComponent<DepthCollider>();
		if( !dc ) {
			dc = tf.gameObject.AddComponent<DepthCollider>();
		}
	}
	/// <summary>
	/// Ensures only the DepthCollider and leaves any BoxCollider alone.
	/// </summary>
	void AddDepthCollider(Transform tf) {
		var dc = tf.GetComponent<DepthCollider>();
		if( !dc ) {
			dc = tf.gameObject.AddComponent<DepthCollider>();
		}
	}

	void SetupButton() {
		int ii;
		// Menu buttons 0 to 16, the back button included, send their eObjects index, which equals
		// the matching eButtonId.
		for( ii=(int)eObjects.BUTTON_START; ii<=(int)eObjects.BUTTON_END; ii++ ) {
			ButtonMessage.Attach( getChildObject( ii ), ii );
		}
        // The cancel button of the download panel sends BUTTON_ASSET_CANCEL (10000) instead of an
        // index.
        ButtonMessage.Attach( getChildObject( (int)eObjects.BUTTON_ASSET_CANCEL ), (int)eButtonId.BUTTON_ASSET_CANCEL);

		Transform tf = null;

		// ボタンデータ作成
		for( ii=0; ii<(int)eObjects.BUTTON_END; ii++ ) {
			buttonUIData_[ii] = new UIButtonData();
			// Child names are built from the index, so 7 looks for option_menu_btn_07_new here and
			// option_menu_btn_07_txt below.
			tf = getChildObject( ii ).transform.FindChild( "option_menu_btn_"+ii.ToString("D2")+"_new" );
			if( tf ) {
				buttonUIData_[ii].newIcon = tf.GetComponent<UISprite>();
			}
			tf = getChildObject( ii ).transform.FindChild( "option_menu_btn_"+ii.ToString("D2")+"_txt" );
			if( tf ) {
				buttonUIData_[ii].text = tf.GetComponent<UILabel>();
			}
		}
	}

	/// <summary>
	/// Attaches the given ID to the window's 'option_btn_cls' child; a null window or a missing
	/// child leaves nothing attached.
	/// </summary>
	static void SetButtonMessage( Transform subWindowTf, eButtonId id ) {
		if( subWindowTf ) {
			var child = subWindowTf.transform.FindChild( "option_btn_cls" );
			if( child ) {
				ButtonMessage.Attach( child.gameObject, (int)id );
			}
		}
	}


	void SetupWebView() {
		webview_ = new ObjectWebView();
		// The web view's close button reports WEBVIEW_CLOSE through this offset ID.
		webview_.offsetButtonId = (int)eButtonId.WEBVIEW_CLOSE;
		webview_.setupObject( define.eManages.DECO_WEBVIEW, getChildObject( (int)eObjects.WEBVIEW ) );
	}

	void SetupSetting() {
		// AddCollider gives the setting window a large collider and a DepthCollider.
		var tf = getChildObject((int)eObjects.SETTING).transform.FindChild("option_b_win");
		AddCollider(tf);

		Transform subTf = null;


		SetButtonMessage( tf, eButtonId.SETTING_CLOSE );

		// サウンド設定
		subTf = getChildObject((int)eObjects.SETTING_BAR_00).transform.FindChild("option_b_panel_a_bar");
		if( subTf ) {
			sliderBar00_ = subTf.GetComponent<UISlider>();
			if( sliderBar00_ ) {
				// onDragFinished fires when the handle is released, so volume changes apply on
				// release rather than during the drag.
				sliderBar00_.onDragFinished = onDragBar00Finish;
				sliderBar00_.value = (float)optionData_.localData.bgmVolume;
			}
		}
		subTf = getChildObject((int)eObjects.SETTING_BAR_01).transform.FindChild("option_b_panel_a_bar");
		if( subTf ) {
			sliderBar01_ = subTf.GetComponent<UISlider>();
			if( sliderBar01_ ) {
				sliderBar01_.onDragFinished = onDragBar01Finish;
				sliderBar01_.value = (float)optionData_.localData.seVolume;
			}
		}


		// 暗証番号
		subTf = getChildObject((int)eObjects.SETTING_BAR_02).transform.FindChild("option_b_panel_b_bar");
		if( subTf ) {
			sliderBar02_ = subTf.GetComponent<UISlider>();
			if( sliderBar02_ ) {
				sliderBar02_.onDragFinished = onDragBar02Finish;
				// A safe value of 0 maps to SAFE_OFF and any other value to SAFE_ON, and that
				// constant becomes the slider position.
				sliderBar02_.value = (optionData_.localData.safe==0 ? GameCommon.SAFE_OFF : GameCommon.SAFE_ON);
			}
		}

		// スタミナ回復通知PUSH
		subTf = getChildObject((int)eObjects.OPTION_STAMINA_PUSH).transform.FindChild("option_b_panel_b_bar");
		if( subTf ) {
			sliderStaminaPush = subTf.GetComponent<UISlider>();
			if( sliderStaminaPush ) {
				sliderStaminaPush.onDragFinished = onDragBarStaminaPushFinish;
				// The toggle sliders have two states: 0 shows off, and any nonzero stored value
				// shows on.
				sliderStaminaPush.value = (staminaPush_==0 ? 0 : 1);
			}
		}
		// 掲示板新着通知PUSH
		subTf = getChildObject((int)eObjects.OPTION_INFO_PUSH).transform.FindChild("option_b_panel_b_bar");
		if( subTf ) {
			sliderInfoPush = subTf.GetComponent<UISlider>();
			if( sliderInfoPush ) {
				sliderInfoPush.onDragFinished = onDragBarInfoPushFinish;
				sliderInfoPush.value = (infoPush_==0 ? 0 : 1);
			}
		}

		
		// フェイスブック連動
		subTf = getChildObject((int)eObjects.SETTING_BAR_04).transform.FindChild("option_b_panel_b_bar");
		if( subTf ) {
			sliderBar04_ = subTf.GetComponent<UISlider>();
			if( sliderBar04_ ) {
				sliderBar04_.onDragFinished = onDragBar04Finish;
				sliderBar04_.value = (facebook_==0 ? 0 : 1);
			}
		}
		
		// ホーム画面アイコン表示
		subTf = getChildObject((int)eObjects.SETTING_BAR_05).transform.FindChild("option_b_panel_b_bar");
		if( subTf ) {
			sliderBar05_ = subTf.GetComponent<UISlider>();
			if( sliderBar05_ ) {
				sliderBar05_.onDragFinished = onDragBar05Finish;
				sliderBar05_.value = (homeIcon_==0 ? 0 : 1);
			}
		}

		// The password dialog sits inside the setting window; its input accepts integers only,
		// uses the number pad and is capped at SAFE_PW_LENGTH.
		pwDialog_ = getChildObject( (int)eObjects.SETTING ).transform.FindChild( "password_dialog_panel" ).gameObject;
		if( pwDialog_ ) {
			// Loads the stored password and falls back to a fixed default when the key is missing.
			passStr_ = PlayerPrefs.GetString( GameCommon.KAKIN_PW_KEY, "0000" );
			passward_ = pwDialog_.transform.FindChild( "password_box" ).GetComponent<UIInput>();
			if( passward_ ) {
				passward_.validation = UIInput.Validation.Integer;
				passward_.keyboardType = UIInput.KeyboardType.NumberPad;
				// Clearing savedAs stops the input from storing or restoring its own value, and
				// Submit commits the empty value.
				passward_.savedAs = string.Empty;
				passward_.value = string.Empty;
				passward_.characterLimit = GameCommon.SAFE_PW_LENGTH;
				passward_.Submit();
			}
			subTf = pwDialog_.transform.FindChild( "password_re_btn" );
			if( subTf ) {
				SetButtonMessage( subTf, eButtonId.KAKIN_PW_RETURN );
			}
			subTf = pwDialog_.transform.FindChild( "password_decide_btn" );
			if( subTf ) {
				SetButtonMessage( subTf, eButtonId.KAKIN_PW_DECIDE );
			}
		}

		settingScrollBar_ = getChildObject( (int)eObjects.SETTING_SCROLLBAR ).GetComponent<UIScrollBar>();
	}

	// 上下設定スクロールが見切れてる時
	 void SettingScrollbar()
	{
		// 設定画面フラグ
		if( getChildObject((int)eObjects.SETTING)==null ) {
			// Does nothing unless the setting window exists and is active in the hierarchy.
			return;
		}
		if( getChildObject((int)eObjects.SETTING).activeInHierarchy==false ) {
			return;
		}
		if( settingScrollBar_==null ) {
			return;
		}
		// The arrows mark hidden rows: at value 0 only the down arrow shows, at 1 only the up
		// arrow, and in between both; the 0.02 and 0.98 margins hide an arrow close to each end.
		getChildObject( (int)eObjects.SETTING_CURSOR_UP ).SetActive( settingScrollBar_.value>0.02f );
		getChildObject( (int)eObjects.SETTING_CURSOR_DW ).SetActive( settingScrollBar_.value<0.98f );
	}


	/// <summary>
	/// Both volume sliders share ChangeSound, which reads both values each time.
	/// </summary>
	void onDragBar00Finish() {
		ChangeSound();
	}
	void onDragBar01Finish() {
		ChangeSound();
	}
	void onDragBar02Finish() {
		if( sliderBar02_ ) {
			// Snaps the lock slider to off below 0.5 and to on at 0.5 or above.
			if( sliderBar02_.value < 0.5f ) {
				sliderBar02_.value = 0f;
				optionData_.localData.safe = GameCommon.SAFE_OFF;
			} else {
				// The password dialog opens only on a change from off to on, and the tutorial
				// dialog is requested at that point. The lock is marked on before any password is
				// chosen, and KAKIN_PW_RETURN reverts it.
				if( pwDialog_ && optionData_.localData.safe==GameCommon.SAFE_OFF ) {
					PlaySEInput();
					passward_.savedAs = string.Empty;
					passward_.value = string.Empty;
					pwDialog_.SetActive( true );
					TutorialManager.SetReqDialog(eTutorialLabel.HOME_RockSetting_01);
				}
				sliderBar02_.value = 1f;
				optionData_.localData.safe = GameCommon.SAFE_ON;
			}
		}
	}

	/// <summary>
	/// Snaps like the other toggles, but it also writes UserInfo.Option.StaminaPush at once instead
	/// of waiting for ChangeSettingData.
	/// </summary>
	void onDragBarStaminaPushFinish(){
		if( sliderStaminaPush ) {
			if( sliderStaminaPush.value < 0.5f ) {
				sliderStaminaPush.value = 0f;
				staminaPush_ = 0;
				UserInfo.Option.StaminaPush = 0;
			} else {
				sliderStaminaPush.value = 1f;
				staminaPush_ = 1;
				UserInfo.Option.StaminaPush = 1;
			}
		}
	}
	/// <summary>
	/// The info push, Facebook and home-icon toggles change only local fields until the setting
	/// window closes.
	/// </summary>
	void onDragBarInfoPushFinish(){
		if( sliderInfoPush ) {
			if( sliderInfoPush.value < 0.5f ) {
				sliderInfoPush.value = 0f;
				infoPush_ = 0;
			} else {
				sliderInfoPush.value = 1f;
				infoPush_ = 1;
			}
		}
	}

	void onDragBar04Finish(){
		if( sliderBar04_ ) {
			if( sliderBar04_.value < 0.5f ) {
				sliderBar04_.value = 0f;
				facebook_ = 0;
			} else {
				sliderBar04_.value = 1f;
				facebook_ = 1;
			}
		}
	}

	void onDragBar05Finish(){
		if( sliderBar05_ ) {
			if( sliderBar05_.value < 0.5f ) {
				sliderBar05_.value = 0f;
				homeIcon_ = 0;
			} else {
				sliderBar05_.value = 1f;
				homeIcon_ = 1;
			}
		}
	}

	void SwtichSubWindowSetting( bool enable ) {
		// The scroll view is reset on both open and close, so the next opening starts from the
		// reset position.
		getChildObject((int)eObjects.SETTING).SetActive(enable);
		var scroll = getChildObject((int)eObjects.SETTING_VIEW).GetComponent<UIScrollView>();
		if(scroll)
			scroll.ResetPosition();
		if( enable ) {
			PlaySEWindowOpen();
		}
	}
	

	/// <summary>
	/// Runs from initialize, from BUTTON_02 and at the end of the Facebook flow. Each call reloads
	/// the input values from UserInfo and the labels from optionData_, and adds the input handlers
	/// again.
	/// </summary>
	void SetupProfile() {
		Transform tf = getChildObject((int)eObjects.PROFILE).transform.FindChild("option_g_win");
		SetButtonMessage( tf, eButtonId.PROFILE_CLOSE );
		
		name_ = getChildObject((int)eObjects.PROFILE_BUT_00).GetComponent<UIInput>();
		if( name_ ) {
			EventDelegate.Add( name_.onSubmit    , onInputName      );
			EventDelegate.Add( name_.onChange    , onInputNameChange      );
			// Clearing savedAs stops the input from saving its value or restoring one over
			// UserInfo.Name, and Submit makes the new value current.
			name_.savedAs = string.Empty;
			name_.value = UserInfo.Name;
			// The name input shares its length cap with EntryUserName.nameLengthMax.
			name_.characterLimit = EntryUserName.nameLengthMax;
			name_.Submit();
		}

		comment_ = getChildObject((int)eObjects.PROFILE_BUT_01).GetComponent<UIInput>();
		if( comment_ ) {
			EventDelegate.Add( comment_.onSubmit    , onInputComment      );
			EventDelegate.Add( comment_.onChange    , onInputCommentChange      );
			comment_.label.text = "" + optionData_.comment;
			comment_.savedAs = string.Empty;
			comment_.defaultText = string.Empty;
			comment_.value = UserInfo.Comment;
			comment_.Submit();
		}

		// Found by a fixed path under option_g_win; the slider shows 0 or 1 from dispFbIcon.
		dispFbIconSlider_ = tf.FindChild( "option_g_win_inline_00/option_g_panel_00/option_g_panel_all/option_g_panel_fb_icon_on/option_g_panel_fb_icon_on_bar" ).GetComponent<UISlider>();
		if (dispFbIconSlider_)
		{
			dispFbIconSlider_.onDragFinished = onDragDispFbIcon;
			dispFbIconSlider_.value = optionData_.dispFbIcon;
		}

		rank_ = getChildObject((int)eObjects.PROFILE_RANK).GetComponent<UILabel>();
		if( rank_ ) {
			rank_.text = "" + optionData_.rank;
		}

		userId_ = getChildObject((int)eObjects.PROFILE_ID).GetComponent<UILabel>();
		if( userId_ ) {
			userId_.text = "" + optionData_.id;
		}

		// フェイスブック
		fbName_ = getChildObject((int)eObjects.PROFILE_FB_NAME).GetComponent<UILabel>();
		if( fbName_ ) {
			fbName_.text = UserInfo.FB_Name;
		}

		// Refreshes the Facebook icon for the current dispFbIcon and FB_Id.
		updateIcon();

		ButtonMessage.Attach( getChildObject( (int)eObjects.PROFILE_BUT_00 ), (int)eButtonId.PROFILE_NAME );
		ButtonMessage.Attach( getChildObject( (int)eObjects.PROFILE_BUT_01 ), (int)eButtonId.PROFILE_COMMENT );
        ButtonMessage.Attach(getChildObject((int)eObjects.BTN_FB_LOGIN), (int)eButtonId.BUTTON_FB_LOGIN);

		// Sets the Facebook button label to match the current login state.
		SetFacebookBtn();
	}

	IEnumerator FacebookIconLoad( UITexture icon, string fbid )
	{
		// Nothing is fetched for a null or empty ID.
		if( string.IsNullOrEmpty(fbid) == true ) { yield break; }
		
		string url = GameCommon.GetFacebookIconUrl(fbid);
		var www = new WWW(url);
		yield return www;
		// After a download error the icon keeps its current texture; the request is disposed in
		// both cases.
		if(string.IsNullOrEmpty(www.error))
		{
			var img = www.texture;
			icon.mainTexture = img ;
		}
		www.Dispose();
	}

	void SwitchSubWindowProfile( bool enable ) {
		getChildObject((int)eObjects.PROFILE).SetActive(enable);
		if( enable ) {
			PlaySEWindowOpen();
		}
	}

	/// <summary>
	/// Opening does nothing while a FriendAdmin exists, so repeated presses cannot create a second
	/// one.
	/// </summary>
	void SwitchSubWindowFriendAdmin( bool enable ) {
		if( enable ) {
			if( childManager_ != null ) {
				return;	// 開いてるのでリターン
			}
			getChildObject((int)eObjects.FRIEND_ADMIN).SetActive( enable );
			childManager_= new FriendAdmin();
			childManager_.setupObject( define.eManages.FRIEND_ADMIN, getChildObject( (int)eObjects.FRIEND_ADMIN ) );

			PlaySEWindowOpen();
		} else {
			// Closing hides the window even when no child exists.
			getChildObject((int)eObjects.FRIEND_ADMIN).SetActive( enable );
			if( childManager_==null ) {
				return;	// 開いてないのでリターン
			}
			childManager_.RemoveManage();
			childManager_ = null;
		}
	}

	

	void ProfileSubmit() {
		ProfileSubmitName();
		ProfileSubmitComment();
	}

	void ProfileSubmitName() {
		if( name_ ) {
			name_.Submit();
		}
	}

	void ProfileSubmitComment() {
		if( comment_ ) {
			comment_.Submit();
		}
	}

	/// <summary>
	/// On submit, line breaks and every space are stripped, the text is cut to the length
	/// Util.CalcCharCount allows for limit 20, and banned text is removed. If nothing is left, the
	/// last accepted name comes back: a name made only of spaces reverts to optionData_.name.
	/// </summary>
	void onInputName() {
		name_.value = ReplaceText( name_.value );
		// 全角20文字、半角40文字

		int indexCount = Util.CalcCharCount (name_.value, 20);
		name_.value = name_.value.Substring(0, indexCount);

		name_.value = CheckBanText(name_.value);
		if( name_.value == String.Empty ) {
			name_.value = optionData_.name;
		}
		name_.label.text = name_.value;
		optionData_.name = name_.value;
	}
	
	/// <summary>
	/// While typing, only pictograms and line breaks are removed and the length is cut; spaces
	/// survive until submit.
	/// </summary>
	void onInputNameChange() {
		name_.value = Common.RemovePictogram(name_.value);
		name_.value = name_.value.Replace("\r","").Replace("\n","");
		// 制限文字数
		int indexCount = Util.CalcCharCount (name_.value, 20);
		name_.value = name_.value.Substring(0, indexCount);

		name_.label.text = name_.value;
	}
	
	/// <summary>
	/// Cleans text the same way as the name with a limit of 152, but an empty result is kept, so
	/// the comment can be cleared.
	/// </summary>
	void onInputComment() {
		comment_.value = ReplaceText( comment_.value );
		// 制限文字数
		int indexCount = Util.CalcCharCount (comment_.value, 152);
		comment_.value = comment_.value.Substring(0, indexCount);
		comment_.value = CheckBanText(comment_.value);
		comment_.label.text = comment_.value;
		optionData_.comment = comment_.value;
	}
	
	void onInputCommentChange() {
		comment_.value = Common.RemovePictogram(comment_.value);
		comment_.value = comment_.value.Replace("\r","").Replace("\n","");
		// 制限文字数
		int indexCount = Util.CalcCharCount (comment_.value, 152);
		comment_.value = comment_.value.Substring(0, indexCount);
		
		comment_.label.text = comment_.value;
	}

	void SetupInvitation() {
		Transform tf = getChildObject((int)eObjects.INVITATION).transform.FindChild("option_j_win");
		SetButtonMessage( tf, eButtonId.INVITATION_CLOSE );
		

		//プレゼントボタン
		invitation_ = getChildObject((int)eObjects.INVITATION_PRESENT_BUT).GetComponent<UIInput>();
		// The present button sends PRESENT_INVITATION and gets a DepthCollider.
		ButtonMessage.Attach( getChildObject( (int)eObjects.INVITATION_PRESENT_BUT ), (int)eButtonId.PRESENT_INVITATION );
		AddDepthCollider( getChildObject( (int)eObjects.INVITATION_PRESENT_BUT ).transform );
		
		//招待入力枠
		invitation_ = getChildObject((int)eObjects.INVITATION_INPUT).GetComponent<UIInput>();
		if( invitation_ ) {
			// The label starts out showing a prompt message, and input is capped at 10 characters.
			invitation_.label.text = Message.Instance.getMessage("decoration", 64);
			invitation_.characterLimit = 10;
			EventDelegate.Add( invitation_.onSubmit    , onInputInvitation      );
			EventDelegate.Add( invitation_.onChange    , onInputInvitationChange      );
		}

		//マイID
		invitationId_ = getChildObject((int)eObjects.INVITATION_MY_ID).GetComponent<UILabel>();
		if( invitationId_ ) {
			invitationId_.text = "" + optionData_.invitation;
		}

		//全部テキスト
		invitationTitle_ = getChildObject((int)eObjects.INVITATION_TITLE).GetComponent<UILabel>();
		invitationTitle_s_ = getChildObject((int)eObjects.INVITATION_S_TITLE).GetComponent<UILabel>();
		invitationExplain_ = getChildObject((int)eObjects.INVITATION_TEXT_00).GetComponent<UILabel>();
		invitationPartnerId_ = getChildObject((int)eObjects.INVITATION_TEXT_01).GetComponent<UILabel>();
		invitationMyId_ = getChildObject((int)eObjects.INVITATION_TEXT_02).GetComponent<UILabel>();
		invitationButText_ = getChildObject((int)eObjects.INVITATION_PRESENT_BUT_TEXT).GetComponent<UILabel>();
		if( invitationPartnerId_ ) {
			invitationPartnerId_.text = Message.Instance.getMessage("decoration", 63);
		}


	}

	/// <summary>
	/// true makes the present button clickable and hides its cover; false disables the button and
	/// shows the cover.
	/// </summary>
	void InvitationPresentButCover( bool enable ) {
		UIButton but = getChildObject((int)eObjects.INVITATION_PRESENT_BUT).GetComponent<UIButton>();
		if( but ) {
			but.enabled = enable;
		}
		getChildObject((int)eObjects.INVITATION_PRESENT_BUT_COVER).SetActive( !enable );
	}

	/// <summary>
	/// Submit and change both re-check the field, so the button is usable exactly while the field
	/// holds text.
	/// </summary>
	void onInputInvitation() {
		InvitationPresentButCover( invitation_.value.Equals( String.Empty ) ? false : true );
	}
		
	void onInputInvitationChange() {
		InvitationPresentButCover( invitation_.value.Equals( String.Empty ) ? false : true );
	}

	/// <summary>
	/// Opening clears the field and covers the button; closing leaves the text as it is.
	/// </summary>
	void SwitchSubWindowInvitation( bool enable ) {
		if( enable && invitation_ ) {
			invitation_.value = string.Empty;
			InvitationPresentButCover( false );
		}
		getChildObject((int)eObjects.INVITATION).SetActive(enable);
		if( enable ) {
			PlaySEWindowOpen();
		}
	}

	void SetupSerial() {
		Transform tf = getChildObject((int)eObjects.SERIAL).transform.FindChild("option_n_win");
		SetButtonMessage( tf, eButtonId.SERIAL_CLOSE );
		

		//ボタンカバー
		ButtonMessage.Attach( getChildObject( (int)eObjects.SERIAL_PRESENT ), (int)eButtonId.PRESENT_SERIAL );
		
		//シリアル入力枠
		serial_ = getChildObject((int)eObjects.SERIAL_INPUT).GetComponent<UIInput>();
		if( serial_ ) {
			// Uses the same prompt message as the invitation input; no length cap is set here.
			serial_.label.text = Message.Instance.getMessage("decoration", 64);
			EventDelegate.Add( serial_.onSubmit    , onInputSerial      );
			EventDelegate.Add( serial_.onChange    , onInputSerialChange      );
		}
		

	}

	void SerialPresentButCover( bool enable ) {
		UIButton but = getChildObject((int)eObjects.SERIAL_PRESENT).GetComponent<UIButton>();
		if( but ) {
			but.enabled = enable;
		}
		getChildObject((int)eObjects.SERIAL_BUT_COVER).SetActive( !enable );
	}

	void onInputSerial() {
		SerialPresentButCover( serial_.value.Equals( String.Empty ) ? false : true );
	}
		
	void onInputSerialChange() {
		SerialPresentButCover( serial_.value.Equals( String.Empty ) ? false : true );
	}

	void SwitchSubWindowSerial( bool enable ) {
		if( enable && serial_ ) {
			serial_.value = string.Empty;
			SerialPresentButCover( false );
		}
		getChildObject((int)eObjects.SERIAL).SetActive(enable);
		if( enable ) {
			PlaySEWindowOpen();
		}
	}
	
	/// <summary>
	/// The model-change child is built on the screen's root object and gets MODELCHANGE (150) as
	/// its offset button ID.
	/// </summary>
	void SetupModelsChange() {
		modelChange_ = new ObjectModelChange();
		modelChange_.Type = ObjectModelChange.eType.DEFAULT;
		modelChange_.OffsetButtonId = (int)eButtonId.MODELCHANGE;
		modelChange_.setupObject( define.eManages.MODELCHANGE, getGameObject() );
	}
	
	void SwitchSubWindowModelsChange( bool enable ) {
		modelChange_.SetActive( enable );
	}
	
	void SetupDailyAchieve() {
		missionPanel_ = new ObjectMissionPanel();
		missionPanel_.setupObject( define.eManages.DECO_MISSION_PANEL, getChildObject( (int)eObjects.DAILY_OR_ACHIEVE ) );
	}

	void SetupShopMenu() {
		Transform subWin = getChildObject( (int)eObjects.SHOP_MENU ).transform.FindChild( "option_c_win" );
		if( subWin ) {
			SetButtonMessage( subWin, eButtonId.SHOP_MENU_CLOSE );
		}


		// The three arrays run in parallel: shop row ii gets buttonList[ii], btnTextList[ii] and
		// msgList[ii]. FURNITURE and PICKEL share one button text.
		int[]		buttonList		= {
			(int)eButtonId.STAMINA,
			(int)eButtonId.GEM,
			(int)eButtonId.FURNITURE,
			(int)eButtonId.PICKEL,
		};
		string[]	btnTextList		= {
			Message.Instance.getMessage("decoration", 88),	//購入する
			Message.Instance.getMessage("decoration", 89),	//もっと集める
			Message.Instance.getMessage("decoration", 90),	//資金追加
			Message.Instance.getMessage("decoration", 90),	//資金追加
		};
		// The furniture and PICKEL messages take the expansion counts through string.Format.
		string[]	msgList	= {
			Message.Instance.getMessage("decoration", 84),	//スタミナを
			Message.Instance.getMessage("decoration", 85),	//石っスを
			string.Format(Message.Instance.getMessage("decoration", 86),GameCommon.ExtendFurnitureNumCount),	//家具格納スペースを
			string.Format(Message.Instance.getMessage("decoration", 87),GameCommon.ExtendPickelNumCount),//つるはし格納スペースを
		};

		GameObject obj = null;
		// Four rows, SHOP_MENU_ITEM_00 to 03, so those values must stay consecutive in eObjects.
		for( int ii=0; ii<4; ii++ ) {
			obj = getChildObject( (int)eObjects.SHOP_MENU_ITEM_00 + ii );
			SetParameterShopMenu( obj, msgList[ii], btnTextList[ii], buttonList[ii] );
		}
	}

	/// <summary>
	/// A null row is skipped, and each missing child inside a row is skipped on its own.
	/// </summary>
	void SetParameterShopMenu( GameObject obj, string msg, string butText, int buttonId ) {
		if( obj==null ) {
			return;
		}
		var subTf = obj.transform.FindChild( "option_menu_btn_00/option_menu_btn_00_txt" );
		UILabel label = null;
		if( subTf ) {
			label = subTf.GetComponent<UILabel>();
			if( label ) {
				label.text = "" + butText;
			}
		}
		subTf = obj.transform.FindChild( "option_menu_btn_00" );
		if( subTf ) {
			switch ((eButtonId)buttonId) {
                case eButtonId.STAMINA:
                    // STAMINA carries subId -1 and the PASS_STAMINA flag.
                    ButtonMessage.Attach(subTf.gameObject, buttonId, -1, (int)ButtonMessage.eBI_Flag.PASS_STAMINA);
			        break;
                case eButtonId.GEM:    // ショップで購入
                    // While purchases are stopped, the gem button is disabled and has no message
                    // attached, so pressing it sends nothing.
                    if (GameCommon.IsPurchaseStop)
                    {
                        UIButton btn = subTf.GetComponent<UIButton>();
                        if (btn != null)
                        {
                            btn.isEnabled = false;
                        }
                    }
                    else
                    {
                        ButtonMessage.Attach(subTf.gameObject, buttonId);
                    }
			        break;
                default:
                    ButtonMessage.Attach(subTf.gameObject, buttonId);
			        break;
            }
        }
		subTf = obj.transform.FindChild( "option_c_panel_txt" );
		if( subTf ) {
			label = subTf.GetComponent<UILabel>();
			if( label ) {
				label.text = "" + msg;
			}
		}
	}
	
	void SwitchSubWindowShopMenu( bool enable ) {
		getChildObject( (int)eObjects.SHOP_MENU ).SetActive( enable );
		if( enable ) {
			PlaySEWindowOpen();
		}
	}

	/// <summary>
	/// The purchase window is built on the screen's root object; while visible, it takes every
	/// button message for itself.
	/// </summary>
	void SetupExpandPurcase() {
		expandPurcase_ = new Purchase.ExpandPurchaseSelect();
		expandPurcase_.setupObject( define.eManages.DECO_EXPAND_WINDOW, getGameObject() );
	}

	void SetupScoreBonus() {
		scoreBonus_ = new ObjectScoreBonus();
		// The score bonus child's close button reports SCOREBONUS_CLOSE (100) through this offset.
		scoreBonus_.offsetButtonId = (int)eButtonId.SCOREBONUS_CLOSE;
		scoreBonus_.setupObject( define.eManages.DECO_SCOREBONUS, getChildObject( (int)eObjects.SCOREBONUS ) );
	}

	void SetupDialog() {
		// The dialog's close button sends DIALOG_CLOSE, and its label gets the common close text.
		Transform subTf = getChildObject((int)eObjects.DIALOG).transform.FindChild("dialog_btn_cls");
		if( subTf ) {
			ButtonMessage.Attach( subTf.gameObject, (int)eButtonId.DIALOG_CLOSE );
			var child = subTf.FindChild( "option_subwin_btn_cls_txt" );
			if( child ) {
				var label = child.GetComponent<UILabel>();
				if( label ) {
					label.text = Message.Instance.getMessage("common", 4);
				}
			}
		}

		dialogText_ = getChildObject((int)eObjects.DIALOG_TEXT).GetComponent<UILabel>();
	}

	/// <summary>
	/// Sets the text first, then shows or hides the dialog; a missing label only skips the text.
	/// </summary>
	void SwitchDialog( string text, bool enable ) {
		if( dialogText_ ) {
			dialogText_.text = "" + text;
		}
		SwitchDialog( enable );
	}
	void SwitchDialog( bool enable ) {
		getChildObject((int)eObjects.DIALOG).SetActive( enable );
		if( enable ) {
			PlaySEWindowOpen();
		}
	}


	/// <summary>
	/// Runs once per finished request, after NET_WAIT, and resets netType_ to NONE at the end so
	/// the next request starts clean.
	/// </summary>
	void ResultSubWindow() {
		switch( netType_ ) {
		case eNetType.DAILY: {

		} break;
		case eNetType.ACHIEVE: {
		} break;
        case eNetType.SERIAL: {
            // Status 0 shows the server's own message; any other status shows a fixed message.
            if (SystemRoot.Network_Ctrl_.paramReceiveSerialSetCode.serial.status == 0)
            {
                SwitchDialog(SystemRoot.Network_Ctrl_.paramReceiveSerialSetCode.serial.message, true);
            }
            else
            {
                SwitchDialog(Message.Instance.getMessage("decoration", 96), true);
            }
		}break;
		case eNetType.INVITATION: {
			// Only success and the two listed error codes open a dialog; any other code shows
			// nothing.
			switch( SystemRoot.Network_Ctrl_.Code ) {
			case ENetworkCode.eErrorId_None: {
				SwitchDialog( Message.Instance.getMessage("common", 6), true );
				// Adjust
				string token = AnalyticsTokenList.GetAdjustToken(AnalyticsTokenList.AdjustEventTokenID.eInviteUser);
				// The analytics event is sent only while its counter for this token is 0, and only
				// then does the screen wait in ANALYTICS_WAIT.
				int repeat = EventCountManager.getInstance().GetTokneCnt(token, 0);
				if (repeat == 0) {
					AdjustManager.Instance.SetEvent(token);
					phase_ = ePhase.ANALYTICS_WAIT;
				}
				break;
			}
			case ENetworkCode.eErrorId_UserInvite_Code_Not_Exist:
				SwitchDialog( Message.Instance.getMessage("decoration", 95), true );	//存在しません
				break;
			case ENetworkCode.eErrorId_UserInvite_Your_Already_Invited:
				SwitchDialog( Message.Instance.getMessage("decoration", 97), true );	//招待済み
				break;
			}
		}break;

		case eNetType.SETTING:{
			// The password reaches PlayerPrefs only after the settings upload and only while the
			// lock is on; turning the lock off leaves the stored value in place.
			if( optionData_.localData.safe == GameCommon.SAFE_ON ) {
				PlayerPrefs.SetString( GameCommon.KAKIN_PW_KEY, passStr_ );
			}
		}break;

		case eNetType.PROFILE:{
			// Flags 1 to 3 report rejected text and keep the profile window open with its edits;
			// any other value commits the edits to UserInfo and closes the window.
			switch (UserInfo.NGWardFlag)
			{
				case 1:			// ひらがな以外使えない
					SwitchDialog(Message.Instance.getMessage("decoration", 179), true);
					break;
				case 2:			// NGワード
					SwitchDialog(Message.Instance.getMessage("decoration", 180), true);
					break;
				case 3:
					SwitchDialog(Message.Instance.getMessage("decoration", 181), true);
					break;
				default:
					ProfileSubmit();
					SwitchSubWindowProfile( false );
					UserInfo.Name               = optionData_.name;
					UserInfo.Comment            = optionData_.comment;
					UserInfo.IsDispFbIcon       = optionData_.dispFbIcon;
					break;
			}
		}break;
		}
		netType_ = eNetType.NONE;
	}

	/// <summary>
	/// ネットワーク開始処理
	/// </summary>
	void NetworkInit() {
		// Starts the one request chosen by netType_; NONE sends nothing.
		switch( netType_ ) {
		case eNetType.DAILY:
			SystemRoot.Network_Ctrl_.D_missionListAll();
			break;
		case eNetType.ACHIEVE:
			SystemRoot.Network_Ctrl_.RewardListAll();
			break;
		case eNetType.SERIAL:
			// Sends the serial text as typed, together with the fixed tag "info".
			SystemRoot.Network_Ctrl_.SerialSetCode( serial_.value, "info" );
			break;
		case eNetType.INVITATION:
			SystemRoot.Network_Ctrl_.UserInvite( invitation_.value );
			break;

		case eNetType.SETTING:
			SystemRoot.Network_Ctrl_.ConfigSetStatus(
				optionData_.localData.bgmVolume,
                optionData_.localData.seVolume,
				staminaPush_,
				infoPush_,
                optionData_.localData.safe,
				homeIcon_
			);
			break;

		case eNetType.PROFILE:
			// The profile upload sends comment, name and icon flag, in that argument order.
			SystemRoot.Network_Ctrl_.UserSetProfile( optionData_.comment, optionData_.name, optionData_.dispFbIcon );
			break;
		}


	}
	
	
	/// <summary>
	/// ネットワーク待ちチェック
	/// </summary>
	/// <returns>The wait.</returns>
	bool NetworkWait() {
		// ネットワーク完了待ち
		if( SystemRoot.Network_Ctrl_.NetworkConnect_END() == false ) {
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// データの初期化.
	/// </summary>
	void SetupData() {
		// Snapshots UserInfo into optionData_ and the toggle fields; the IDs become strings by
		// concatenation.
		optionData_.rank = UserInfo.Rank;
		optionData_.name = UserInfo.Name;
		optionData_.dispFbIcon = UserInfo.IsDispFbIcon;
		optionData_.comment = UserInfo.Comment;
		optionData_.id = "" + UserInfo.Id;
		optionData_.invitation = "" + UserInfo.InvitationId;
		optionData_.inherit = "" + UserInfo.InheritPassword;
		// localData is rebuilt through its constructor from UserInfo.Option.OptionData.
		optionData_.localData = new UserOption.UserOptionData( UserInfo.Option.OptionData );
		staminaPush_ = UserInfo.Option.StaminaPush;
		infoPush_ = UserInfo.Option.InfoPush;
		facebook_ = UserInfo.Option.Facebook;
		homeIcon_ = UserInfo.Option.HomeIcon;

	}

	/// <summary>
	/// 音量変更
	/// </summary>
	void ChangeSound() {
		// Takes effect at once: both slider values go into localData, are clamped to 0..1 into
		// UserInfo.Option, and the sound manager reapplies the volume. The server only hears of
		// them when the setting window closes.
		optionData_.localData.bgmVolume = sliderBar00_.value;
		optionData_.localData.seVolume = sliderBar01_.value;
		UserInfo.Option.BgmVolume = Mathf.Clamp01( (float)optionData_.localData.bgmVolume );
		UserInfo.Option.SeVolume = Mathf.Clamp01( (float)optionData_.localData.seVolume );
		SystemRoot.SoundManagerScript.SetVolume();
		SystemRoot.SoundManagerScript.ChangeVolume();
		PlaySEInput();
	}

	/// <summary>
	/// プロフィール変更チェック
	/// </summary>
	/// <returns>変更があればtrue</returns>
	bool ChangeProfileData() {
		// Takes the input values as the working name and comment, then reports whether the name,
		// comment or icon flag differs from UserInfo, stopping at the first difference.
		optionData_.name = name_.value;
		optionData_.comment = comment_.value;
		bool isChange = ( UserInfo.Name != optionData_.name );
		if( !isChange ) {
			isChange = ( UserInfo.Comment != optionData_.comment );
		}
		if( !isChange ) {
			isChange = ( UserInfo.IsDispFbIcon != optionData_.dispFbIcon );
		}
		return isChange;
	}

	/// <summary>
	/// 設定変更チェックと反映
	/// </summary>
	/// <returns>変更があればtrue</returns>
	bool ChangeSettingData() {
		// Works out whether any of the five values differ, then copies all five into
		// UserInfo.Option whatever the answer.
		bool isChange = ( UserInfo.Option.StaminaPush != staminaPush_ );
		if( !isChange ) {
			isChange = ( UserInfo.Option.InfoPush != infoPush_ );
		}
		if( !isChange ) {
			isChange = ( UserInfo.Option.Safe != optionData_.localData.safe );
		}
		if( !isChange ) {
			isChange = ( UserInfo.Option.Facebook != facebook_ );
		}
		if( !isChange ) {
			isChange = ( UserInfo.Option.HomeIcon != homeIcon_ );
		}
		UserInfo.Option.StaminaPush = staminaPush_;
		UserInfo.Option.InfoPush = infoPush_;
		UserInfo.Option.Safe = optionData_.localData.safe;
		UserInfo.Option.Facebook = facebook_;
		UserInfo.Option.HomeIcon = homeIcon_;
		return isChange;
	}
	

	public void SetDecorationScript( SceneDecoration script ) {
	}

	/// <summary>
	/// テキストをセット
	/// </summary>
	void SetupText() {
		// Texts follow button order: entry ii goes to label BUT_TEXT_00 + ii, so entry 7 goes to
		// BUT_TEXT_07, and the 17th goes to BACK_BUT_TEXT. This array and that label run must stay
		// the same length.
		string[]	texts = new string[] {
			Message.Instance.getMessage("decoration", 44), //スペシャルミッション
			Message.Instance.getMessage("decoration", 45), //アチーブメント
			Message.Instance.getMessage("decoration", 46), //プロフィール設定
			Message.Instance.getMessage("decoration", 47), //フレンド設定
			Message.Instance.getMessage("decoration", 48), //招待者コード確認
			Message.Instance.getMessage("decoration", 49), //プレゼント
			Message.Instance.getMessage("decoration", 50), //衣装チェンジ
			Message.Instance.getMessage("decoration", 51), //ゲーム設定
			Message.Instance.getMessage("decoration", 52), //よくある質問
			Message.Instance.getMessage("decoration", 53), //利用規約
			Message.Instance.getMessage("decoration", 54), //解析ツール
			Message.Instance.getMessage("decoration", 55), //クレジット表記
			Message.Instance.getMessage("decoration", 56), //ショップメニュー
			Message.Instance.getMessage("decoration", 146), //順位報酬
			Message.Instance.getMessage("common", 43), // ゲームデータチェック
			Message.Instance.getMessage("decoration", 162), // 著作権
			Message.Instance.getMessage("common", 5),//通信エラー
		};
		UILabel label = null;
		for( int ii=(int)eObjects.BUT_TEXT_00; ii<=(int)eObjects.BACK_BUT_TEXT; ii++ ) {
			label = getChildObject( ii ).GetComponent<UILabel>();
			if( label ) {
				label.text = texts [ii - (int)eObjects.BUT_TEXT_00];
			}
		}

		//戻る
		label = getChildObject( (int)eObjects.NAME_BUT_TEXT ).GetComponent<UILabel>();
		if( label ) {
			label.text = (Message.Instance.getMessage("decoration", 57));
		}
		//名前変更
		label = getChildObject( (int)eObjects.PROFILE_TEXT ).GetComponent<UILabel>();
		if( label ) {
			label.text = (Message.Instance.getMessage("decoration", 58));
		}
		//名前変更
        // newsong: コメントに変更
		label = getChildObject( (int)eObjects.PROFILE_BUT_TEXT ).GetComponent<UILabel>();
		if( label ) {
			label.text = (Message.Instance.getMessage("decoration", 59));
		}
		//招待者コード確認！
		if( invitationTitle_ ) {
			invitationTitle_.text = (Message.Instance.getMessage("decoration", 60));
		}
		if( invitationTitle_s_ ) {
			invitationTitle_s_.text = (Message.Instance.getMessage("decoration", 60));
		}

		//マイ招待者コード確認
		if( invitationMyId_ ) {
			invitationMyId_.text = (Message.Instance.getMessage("decoration", 61));
		}


		if( invitationExplain_ ) {
			invitationExplain_.text = (Message.Instance.getMessage("decoration", 62));
		}
			//招待者コード入力
		if( invitationButText_ ) {
			invitationButText_.text = (Message.Instance.getMessage("decoration", 65));
		}


		//シリアルコード\nを入力してください
		label = getChildObject( (int)eObjects.SIRIAL_TITLE ).GetComponent<UILabel>();
		if( label ) {
			label.text = (Message.Instance.getMessage("decoration", 49));
		}
		label = getChildObject( (int)eObjects.SIRIAL_S_TITLE ).GetComponent<UILabel>();
		if( label ) {
			label.text = (Message.Instance.getMessage("decoration", 49));
		}
		//特典のシリアルコードを入力して下さい。
		label = getChildObject( (int)eObjects.SIRIAL_TEXT ).GetComponent<UILabel>();
		if( label ) {
			label.text = (Message.Instance.getMessage("decoration", 66));
		}
		//プレゼント受取
		label = getChildObject( (int)eObjects.SIRIAL_TEXT_INPUT ).GetComponent<UILabel>();
		if( label ) {
			label.text = ( Message.Instance.getMessage("decoration", 67));
		}
		//プレゼント受取
		label = getChildObject( (int)eObjects.SIRIAL_BUT_TEXT ).GetComponent<UILabel>();
		if( label ) {
			label.text = (Message.Instance.getMessage("decoration", 65));
		}

		//ゲーム設定
		SetupTextSetting(getChildObject((int)eObjects.SETTING_BAR_00),
		                 Message.Instance.getMessage("decoration", 78));
		//効果音
		SetupTextSetting(getChildObject((int)eObjects.SETTING_BAR_01),
		                 Message.Instance.getMessage("decoration", 79));

		//設定
		SetupTextSetting(getChildObject((int)eObjects.SETTING_BAR_02),
		                 Message.Instance.getMessage("decoration", 80));
		//スタミナ回復お知らせ
		SetupTextSetting(getChildObject((int)eObjects.SETTING_BAR_03),
		                 Message.Instance.getMessage("decoration", 81));
		//掲示板新着お知らせ
		SetupTextSetting(getChildObject((int)eObjects.SETTING_BAR_04),
		                 Message.Instance.getMessage("decoration", 82));
		// フェイスブック連携
		SetupTextSetting(getChildObject((int)eObjects.SETTING_BAR_05),
		                 Message.Instance.getMessage("decoration", 83));
		
		//ウインドウ系戻る

		SetupTextButtonClose( getChildObject((int)eObjects.SETTING).transform.FindChild("option_b_win").gameObject,
		                      Message.Instance.getMessage("common", 4));
		// Each sub-window's close label gets the same common text as the dialog close button.
		SetupTextButtonClose( getChildObject((int)eObjects.SHOP_MENU).transform.FindChild("option_c_win").gameObject,
		                      Message.Instance.getMessage("common", 4));
		SetupTextButtonClose( getChildObject((int)eObjects.PROFILE).transform.FindChild("option_g_win").gameObject,
		                      Message.Instance.getMessage("common", 4));
		SetupTextButtonClose( getChildObject((int)eObjects.INVITATION).transform.FindChild("option_j_win").gameObject,
		                      Message.Instance.getMessage("common", 4));
		SetupTextButtonClose( getChildObject((int)eObjects.SERIAL).transform.FindChild("option_n_win").gameObject,
		                      Message.Instance.getMessage("common", 4));
		
		// ゲーム設定部分
		label = getChildObject( (int)eObjects.SETTING_TITLE_TEXT ).GetComponent<UILabel>();
		if( label ) {
			label.text = (Message.Instance.getMessage("decoration", 51));
		}
		label = getChildObject( (int)eObjects.SETTING_TITLE_S_TEXT ).GetComponent<UILabel>();
		if( label ) {
			label.text = (Message.Instance.getMessage("decoration", 51));
		}


		// プロフィール更新部分
		label = getChildObject( (int)eObjects.PROFILE_TITLE_TEXT ).GetComponent<UILabel>();
		if( label ) {
			label.text = Message.Instance.getMessage("decoration", 46);
		}
		label = getChildObject( (int)eObjects.PROFILE_TITLE_S_TEXT ).GetComponent<UILabel>();
		if( label ) {
			label.text = Message.Instance.getMessage("decoration", 46);
		}

		// ショップメニュー
		label = getChildObject( (int)eObjects.SHOP_TITLE_TEXT ).GetComponent<UILabel>();
		if( label ) {
			label.text = Message.Instance.getMessage("decoration", 56);
		}
		// メニュータイトル
		label = getChildObject( (int)eObjects.MENU_TITLE ).GetComponent<UILabel>();
		if( label ) {
			label.text = Message.Instance.getMessage("decoration", 43);	
		}


		// 現在の位置
		label = getChildObject( (int)eObjects.PROFILE_RANK_TEXT ).GetComponent<UILabel>();
		if( label ) {
			label.text = Message.Instance.getMessage("decoration", 91);
		}
		// 匠ID
		label = getChildObject( (int)eObjects.PROFILE_ID_TEXT ).GetComponent<UILabel>();
		if( label ) {
			label.text = Message.Instance.getMessage("decoration", 92);
		}


	}

	/// <summary>
	/// Rows use one of two label names depending on their layout; whichever exists is set, and both
	/// are set if both exist.
	/// </summary>
	void SetupTextSetting( GameObject	obj, string msg ) {
		Transform subTf = obj.transform.FindChild( "option_n_panel_a_txt_00" );
		UILabel label = null;
		if( subTf ) {
			label = subTf.GetComponent<UILabel>();
			if( label ) {
				label.text = msg;
			}
		}
		subTf = obj.transform.FindChild( "option_b_panel_b_txt_00" );
		if( subTf ) {
			label = subTf.GetComponent<UILabel>();
			if( label ) {
				label.text = msg;
			}
		}
	}

	/// <summary>
	/// Sets the label under the window's close button, if it exists.
	/// </summary>
	void SetupTextButtonClose( GameObject	obj, string	msg ) {
		UILabel label = null;
		Transform subTf = obj.transform.FindChild( "option_btn_cls/option_btn_cls_txt" );
		if( subTf ) {
			label = subTf.GetComponent<UILabel>();
			if( label ) {
				label.text = msg;
			}
		}
	}

	/// <summary>
	/// toolがらみのランク解放
	/// </summary>
	void UnlockToolRank() {
		// Buttons unlock by comparing UserInfo.UnlockToolRank with thresholds: BUTTON_00 and
		// BUTTON_01 at APP_TOOL, BUTTON_03 at CREDIT, BUTTON_13 at SHOP_BUTTON. A locked button is
		// disabled and shows its '_off' overlay.
		bool isShow = UserInfo.UnlockToolRank>=(int)GameCommon.eRankUnlockId.APP_TOOL;

		UIButton but = getChildObject((int)eObjects.BUTTON_00).GetComponent<UIButton>();
		if( but ) {
			but.isEnabled = isShow;
		}
		but = getChildObject((int)eObjects.BUTTON_01).GetComponent<UIButton>();
		if( but ) {
			but.isEnabled = isShow;
		}
		Transform child = getChildObject((int)eObjects.BUTTON_00).transform.FindChild( "option_menu_btn_00_off" );
		if( child ) {
			child.gameObject.SetActive( !isShow );
		}
		child = getChildObject((int)eObjects.BUTTON_01).transform.FindChild( "option_menu_btn_01_off" );
		if( child ) {
			child.gameObject.SetActive( !isShow );
		}

        // アチーブメント
        if (isShow)
        {
            // The badge is only updated once achievements are unlocked; otherwise it keeps
            // whatever state it already had.
            bool isNew = UserInfo.AchieveRewardList.NewFlag;
            getChildObject((int)eObjects.BUT_01_NEW).SetActive(isNew);
        }

		//クレジット表記
		isShow = UserInfo.UnlockToolRank>=(int)GameCommon.eRankUnlockId.CREDIT;
		but = getChildObject((int)eObjects.BUTTON_03).GetComponent<UIButton>();
		if( but ) {
			but.isEnabled = isShow;
		}
		child = getChildObject((int)eObjects.BUTTON_03).transform.FindChild( "option_menu_btn_03_off" );
		if( child ) {
			child.gameObject.SetActive( !isShow );
		}

		//ショップメニュー
		isShow = UserInfo.UnlockToolRank>=(int)GameCommon.eRankUnlockId.SHOP_BUTTON;
		but = getChildObject((int)eObjects.BUTTON_13).GetComponent<UIButton>();
		if( but ) {
			but.isEnabled = isShow;
		}
		child = getChildObject((int)eObjects.BUTTON_13).transform.FindChild( "option_menu_btn_13_off" );
		if( child ) {
			child.gameObject.SetActive( !isShow );
		}
	}


	/// <summary>
	/// アセットチェックダイアログ表示開始
	/// </summary>
	/// <param name="msg">表示テキスト</param>
	/// <param name="isSkip">すぐ終了するならtrueでアニメーション省略</param>
	void CommonDialogClose( string msg, bool isSkip=false ) {
		
		// Only one prefab dialog exists at a time, so any previous one is destroyed first.
		if( Dialog_ != null ) { Dialog_.Destroy();}
		GameObject dialog = NGUITools.AddChild(getGameObject(), Resources.Load("Prefabs/common_dialog/common_dialog") as GameObject);
		// Every descendant, inactive ones included, takes this screen's layer.
		foreach (var t in dialog.GetComponentsInChildren<Transform>(true)) t.gameObject.layer = getGameObject().layer;
		Dialog_ = dialog.GetComponent<CommonDialog>();
		Dialog_.anmSkip = isSkip;
		Dialog_.Init();
		Dialog_.mainText = msg;
		Dialog_.closeBtnText = Message.Instance.getMessage("common", 4);
        PlaySEWindowOpen();
    }

    void CommonDialogYesNo(string msg, string leftButText, string rightButText, GameObject parent, bool isSkip = false, int layer = -1)
    {

        if (Dialog_ != null) { Dialog_.Destroy(); }
        GameObject dialog = NGUITools.AddChild(parent, Resources.Load("Prefabs/common_dialog/common_dialog") as GameObject);
        // The default layer of -1 keeps the prefab's own layers.
        if (layer > -1)
        {
            foreach (var t in dialog.GetComponentsInChildren<Transform>(true)) t.gameObject.layer = layer;
        }
        Dialog_ = dialog.GetComponent<CommonDialog>();
        Dialog_.Init(string.Empty, msg, leftButText, rightButText, string.Empty, isSkip);
        Dialog_.Type = CommonDialog.eType.TWO_SELECT;
        PlaySEWindowOpen();
    }

	/// <summary>
	/// Returns true while the dialog is unanswered. OK moves on to ASSET_INIT and NO back to
	/// SELECT, each destroying the dialog first. With no dialog it returns false and leaves phase_
	/// unchanged.
	/// </summary>
	private bool DialogProc() {
		if (Dialog_ == null) { return false; }

		switch( Dialog_.Result ) {
        case CommonDialog.eResult.OK:
            {
                Dialog_.Destroy();
                Dialog_ = null;
                phase_ = ePhase.ASSET_INIT;
                PlaySEInput();
                return false;
            }

        case CommonDialog.eResult.NO:
			{
				Dialog_.Destroy();
				Dialog_ = null;
                phase_ = ePhase.SELECT;
                PlaySECancel();
            }
			break;
        default:
            return true;
        }
        return false;
	}


	/// <summary>
	/// 悪いこと考えてる人の文字列を抜く
	/// </summary>
	/// <returns>The ban text.</returns>
	/// <param name="val">Value.</param>
	private string CheckBanText(string val)
	{
		// Removes the two strings stored as 'ban' messages 0 and 1, then deletes digit runs that
		// match three patterns. '08011112222' matches 0[897]0 plus eight digits, '012011112222'
		// matches 0120 plus eight, and '01-2-3456' matches the hyphenated one; so
		// 'ab08011112222cd' becomes 'abcd'.
		string resultStr = String.Empty;
		
		for( int ii=0; ii<=1; ii++ ) {
			val = val.Replace( Message.Instance.getMessage("ban", ii), String.Empty );
		}
		resultStr = val;
		Regex regex = new Regex("0[897]0\\d{8}");
		resultStr = regex.Replace(resultStr, String.Empty);
		regex = new Regex("0120\\d{8}");
		resultStr = regex.Replace(resultStr, String.Empty);
		regex = new Regex("0\\d{1,4}-\\d{1,4}-\\d{4}");
		resultStr = regex.Replace(resultStr, String.Empty);
		
		return resultStr;
	}
	
	/// <summary>
	/// 改行とスペースを除去
	/// </summary>
	/// <returns>The text.</returns>
	/// <param name="val">Value.</param>
	private string ReplaceText(string val)
	{
		// Removes CR, LF, ASCII spaces and full-width spaces, so 'a b' becomes 'ab'.
		val = val.Replace("\r","").Replace("\n","")
			.Replace(" ","").Replace("　","");
		return val;
	}
	
	/// <summary>
	/// デプスを合わせる
	/// </summary>
	/// <param name="enable">If set to <c>true</c> enable.</param>
	void CockPitDepth( bool enable ){
		// Raises the cockpit panel depth to 29 while this screen is open; release passes false to
		// reset it.
		if( enable ) {
			SystemRoot.SceneManagerScript.CockpitManager.SetPanelDepth( 29 );
		} else {
			SystemRoot.SceneManagerScript.CockpitManager.ResetPanel();
		}
	}

	/// <summary>
	/// Every sound effect on this screen plays at volume 1.
	/// </summary>
	void PlaySEInput(){
		SystemRoot.SoundManagerScript.SePlay( SoundManager.eSe.BUTTON_INPUT, 1f );
	}
	void PlaySECancel(){
		SystemRoot.SoundManagerScript.SePlay( SoundManager.eSe.BUTTON_CANCEL, 1f );
	}
	void PlaySEWindowOpen(){
		SystemRoot.SoundManagerScript.SePlay( SoundManager.eSe.WINDOW_OPEN, 1f );
	}
	


	void onInputPassword() {
		passward_.label.text = passward_.value;
	}
	
	void onInputPasswordChange() {
		passward_.label.text = passward_.value;
	}

	void ButtonSwitch() {
		// When the screen opens from a play session, BUTTON_04 and BUTTON_06 are hidden; BUTTON_05
		// shows only while the INVITE flag is set.
		if( Common.Flag.Get( Common.eFlagListID.IS_FROM_PLAYING_START ) ) {
	        getChildObject( (int)eObjects.BUTTON_04 ).SetActive( false);
			getChildObject((int)eObjects.BUTTON_06 ).SetActive( false );
		}
		getChildObject((int)eObjects.BUTTON_05 ).SetActive( Common.Flag.Get( Common.eFlagListID.INVITE ) );
	}

	/// <summary>
	/// The Android achievement group is always shown and the Game Center button always hidden; the
	/// login text then follows the current sign-in state.
	/// </summary>
	void AhieveButtonInit() {
        getChildObject((int)eObjects.BTN_ANDROID_ACHIEVE_PARENT).SetActive(true);
		getChildObject((int)eObjects.BTN_GAMECENTER).SetActive(false);
        ChangeAndroidLoginText();
	}

    private void ChangeAndroidLoginText()
    {
        // When signed in, the label reads log out and the achievement button shows; when signed
        // out, the label reads log in and the button is hidden.
        if (AchievementManager.IsLogin())
        {
            GameObject text = getChildObject((int)eObjects.BTN_ANDROID_LOGIN).transform.FindChild("GooglePlay_login_txt").gameObject;
            text.GetComponent<UILabel>().text = "ログアウト";
            getChildObject((int)eObjects.BTN_ANDROID_ACHIEVE).SetActive(true);
        }
        else
        {
            GameObject text = getChildObject((int)eObjects.BTN_ANDROID_LOGIN).transform.FindChild("GooglePlay_login_txt").gameObject;
            text.GetComponent<UILabel>().text = "ログイン";
            getChildObject((int)eObjects.BTN_ANDROID_ACHIEVE).SetActive(false);
        }
    }

    /// <summary>
    /// Advances one step per call and returns true only from eEnd. eInit toggles the sign-in state,
    /// eWait waits on the connection state, eServerInit and eServerWait send the new coop status,
    /// and eDialogWait waits for the result dialog to close.
    /// </summary>
    private bool UpdateAndroidLogin()
    {
        bool isEnd_local = false;
        switch (m_googlePhase)
        {
            case eGooglePhase.eInit:
                NormalLoadingManager.getInstance().SetActive();
                // Being signed in already means this press signs out; the status sent to the
                // server later is chosen here.
                if (AchievementManager.IsLogin())
                {
                    AchievementManager.GetInstance().SignOut();
                    m_GoogleLogin = false;
                    m_CoopStatus = GameCommon.eExtCoopStatus.Disable;
                }
                else
                {
                    AchievementManager.GetInstance().SignIn();
                    m_GoogleLogin = true;
                    m_CoopStatus = GameCommon.eExtCoopStatus.Enable;
                }
                m_googlePhase = eGooglePhase.eWait;
                break;
            case eGooglePhase.eWait:
                // Moves on only once ConStatus reports SIGNED_IN, for sign-in and sign-out alike.
                // A sign-in that is still not logged in at that point shows a failure dialog and
                // skips the server call.
                if (AchievementManager.GetInstance().ConStatus == AchievementManager.eConState.SIGNED_IN)
                {
                    if (m_GoogleLogin)
                    {
                        if (AchievementManager.IsLogin())
                        {
                            m_googlePhase = eGooglePhase.eServerInit;
                        }
                        else
                        {
                            NormalLoadingManager.getInstance().Close();
                            CommonDialogClose("ログインできませんでした。", true);
                            m_googlePhase = eGooglePhase.eDialogWait;
                        }
                    }
                    else
                    {
                        m_googlePhase = eGooglePhase.eServerInit;
                    }
                }
                break;
            case eGooglePhase.eServerInit:
                // Reports the GooglePlus coop change with an empty ID and name.
                SystemRoot.Network_Ctrl_.UserSetExtcoop(GameCommon.eExtCoopID.GooglePlus, m_CoopStatus, string.Empty, string.Empty);
                m_googlePhase = eGooglePhase.eServerWait;
                break;
            case eGooglePhase.eServerWait:
                if (SystemRoot.Network_Ctrl_.NetworkConnect_END())
                {
                    NormalLoadingManager.getInstance().Close();
                    // The message follows the state after the call, not the one that was
                    // requested.
                    if (AchievementManager.IsLogin())
                        CommonDialogClose("ログインしました。", true);
                    else
                        CommonDialogClose("ログアウトしました。", true);
                    ChangeAndroidLoginText();
                    m_googlePhase = eGooglePhase.eDialogWait;
                }
                break;
            case eGooglePhase.eDialogWait:
                // Reads the dialog opened in eWait or eServerWait.
                if (Dialog_.Result == CommonDialog.eResult.CLOSE)
                {
                    m_googlePhase = eGooglePhase.eEnd;
                }
                break;
            case eGooglePhase.eEnd:
                isEnd_local = true;
                break;
        }
        return isEnd_local;
    }

    /// <summary>
    /// Follows the Google flow's pattern, with a GetMe step after login to fetch the ID and name;
    /// any eFailed status jumps to eError. It does not wait for its dialog: eEnd rebuilds the
    /// profile window and returns true while the dialog is still open.
    /// </summary>
    private bool UpdateFacebookLogin()
    {
        bool isEnd = false;
        switch (m_FbLoginPhase)
        {
            case eFbLoginPhase.eInit:
                NormalLoadingManager.getInstance().SetActive();
                if (FacebookAppManager.getInstance().IsLogin())
                {
                    FacebookAppManager.getInstance().LogOut();
                    m_bFbLogin = false;
                }
                else
                {
                    FacebookAppManager.getInstance().LoginFriend();
                    m_bFbLogin = true;
                }
                m_FbLoginPhase = eFbLoginPhase.eLoginWait;
                break;
            case eFbLoginPhase.eLoginWait:
                // Waits until the status is eSuccess or eFailed; a logout skips GetMe and goes
                // straight to the server call.
                if (FacebookAppManager.getInstance().GetStatus() == FacebookAppManager.eStatus.eSuccess)
                {
                    if (m_bFbLogin)
                    {
                        m_FbLoginPhase = eFbLoginPhase.eGetMeInit;
                    }
                    else
                    {
                        m_FbLoginPhase = eFbLoginPhase.eServerInit;
                    }
                }
                else if (FacebookAppManager.getInstance().GetStatus() == FacebookAppManager.eStatus.eFailed)
                {
                    m_FbLoginPhase = eFbLoginPhase.eError;
                }
                break;
            case eFbLoginPhase.eGetMeInit:
                FacebookAppManager.getInstance().GetMe();
                m_FbLoginPhase = eFbLoginPhase.eGetMeWait;
                break;
            case eFbLoginPhase.eGetMeWait:
                if (FacebookAppManager.getInstance().GetStatus() == FacebookAppManager.eStatus.eSuccess)
                {
                    m_FbLoginPhase = eFbLoginPhase.eServerInit;
                }
                else if (FacebookAppManager.getInstance().GetStatus() == FacebookAppManager.eStatus.eFailed)
                {
                    m_FbLoginPhase = eFbLoginPhase.eError;
                }
                break;
            case eFbLoginPhase.eServerInit:
                string fbId = string.Empty;
                string fbName = string.Empty;
                GameCommon.eExtCoopStatus coopStatus = GameCommon.eExtCoopStatus.Disable;

                // A logout sends Disable with an empty ID and name; a login sends Enable with the
                // fetched ID and name.
                if (m_bFbLogin)
                {
                    fbId = FacebookAppManager.getInstance().FacebookID;
                    fbName = FacebookAppManager.getInstance().FacebookName;

                    coopStatus = GameCommon.eExtCoopStatus.Enable;
                }

                SystemRoot.Network_Ctrl_.UserSetExtcoop(GameCommon.eExtCoopID.Facebook, coopStatus, fbId, fbName);
                m_FbLoginPhase = eFbLoginPhase.eServerWait;
                break;
            case eFbLoginPhase.eServerWait:
                if (SystemRoot.Network_Ctrl_.NetworkConnect_END())
                {
                    if (m_bFbLogin)
                    {
                        CommonDialogClose("ログインしました。", true);
                    }
                    else
                    {
                        CommonDialogClose("ログアウトしました。", true);
                    }
                    NormalLoadingManager.getInstance().Close();

                    m_FbLoginPhase = eFbLoginPhase.eEnd;
                }
                break;
            case eFbLoginPhase.eError:
                CommonDialogClose("ログインできませんでした。", true);
                NormalLoadingManager.getInstance().Close();

                m_FbLoginPhase = eFbLoginPhase.eEnd;
                break;
            case eFbLoginPhase.eEnd:
                // Reloads the profile window, including the Facebook name label and icon, from
                // UserInfo after the change.
                SetupProfile();
                SetFacebookBtn();
                isEnd = true;
                break;
        }
        return isEnd;
    }

	/// <summary>
	/// The button label follows FacebookAppManager's current login state.
	/// </summary>
	private void SetFacebookBtn()
	{
		if(FacebookAppManager.getInstance().IsLogin())
		{
			getChildObject((int)eObjects.BTN_FB_LOGIN).gameObject
                .transform.FindChild("facebook_login_btn_txt_01")
                .GetComponent<UILabel>().text = "ログアウト";
		}
		else
		{
			getChildObject((int)eObjects.BTN_FB_LOGIN).gameObject
                .transform.FindChild("facebook_login_btn_txt_01")
                .GetComponent<UILabel>().text = "ログイン";
		}
	}

	/// <summary>
	/// Snaps to 0 or 1 and calls updateIcon only when the value changes; the flag reaches UserInfo
	/// only after a profile upload.
	/// </summary>
	private void onDragDispFbIcon() {
		if( dispFbIconSlider_ ) {
			if( dispFbIconSlider_.value < 0.5f ) {
				dispFbIconSlider_.value = 0f;
				if (optionData_.dispFbIcon != 0)
				{
					optionData_.dispFbIcon = 0;
					updateIcon();
				}
			} else {
				dispFbIconSlider_.value = 1f;
				if (optionData_.dispFbIcon != 1)
				{
					optionData_.dispFbIcon = 1;
					updateIcon();
				}
			}
		}
	}

	/// <summary>
	/// Shows and loads the icon only when FB_Id is non-empty and dispFbIcon is above 0; the load
	/// runs as a coroutine on the scene manager. The FB_ICON placeholder is hidden in both cases.
	/// </summary>
	private void updateIcon() {
		fbTex_ = getChildObject((int)eObjects.PROFILE_FB_TEX).GetComponent<UITexture>();
		if(fbTex_)
		{
			getChildObject((int)eObjects.FB_ICON).SetActive (false);
			if( UserInfo.FB_Id != null && UserInfo.FB_Id != string.Empty && 0 < optionData_.dispFbIcon)
			{
				getChildObject((int)eObjects.PROFILE_FB_TEX).SetActive (true);
				SystemRoot.SceneManagerScript.StartCoroutine( FacebookIconLoad( fbTex_, UserInfo.FB_Id ) );
			} else {
				getChildObject((int)eObjects.PROFILE_FB_TEX).SetActive (false);
			}
		}


	}
}
