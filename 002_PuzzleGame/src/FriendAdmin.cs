/*
 * Runs a friend-management panel as a per-frame phase machine driven by update(). On start,
 * FirstNetProc fetches the friend, sent-request and received-request lists one after another into
 * FriendData. The received list is then fetched again to set the badge, and the machine idles in
 * Wait. receiveButtonMessage records the pressed button and sets openWindowType_, friendGetType_,
 * netType_ and phase_. The following update() calls then post the network request, poll until it
 * ends, and route the result to list building, dialogs, the achievement check or the two Facebook
 * sub-flows. selectPlayerId_, searchUser_ and buttonId_ carry state between those steps.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class FriendAdmin : ManageObject {
	private enum eDialogBtnType{
		eUp,
		eMiddle,
		eBottom,
		eTokushu,
	}

	/// <summary>
	/// Ids sent back through ButtonMessage to receiveButtonMessage as buttonId. The close button is
	/// attached with the scene-dependent id from getCloseButtonId instead of one of these.
	/// </summary>
	private enum eButtonId
	{
		None = 0,
		BUTTON_FRIEND_LIST = 9000000,
		BUTTON_APPLY_LIST = 9000001,
		BUTTON_RECEIVE_LIST = 9000002,
		BUTTON_ID_SEARCH = 9000003,
		BUTTON_FACEBOOK_SEARCH = 9000004,
		BUTTON_APPLAUSE_LIST = 9000005,
		BUTTON_SEARCH = 9000006,
		LIST_BUTTON_1 = 9000007,
		LIST_BUTTON_2 = 9000008,
		LIST_BUTTON_3 = 9000009,
		BUTTON_ADMIN_CLOSE = 9000010,
		BUTTON_LIST_CLOSE = 9000011,
		BUTTON_ID_SEARCH_CLOSE = 9000012,
		BUTTON_DIALOG_LEFT = 9000013,
		BUTTON_DIALOG_RIGHT = 9000014,
		BUTTON_DIALOG_BACK = 9000015,
		BUTTON_SEARCH_RESULT_BACK = 9000016,
		BUTTON_FB_LOGIN = 9001000,
	};
	/// <summary>
	/// Each value is an index into objectNameList through setChildObjectList, so both lists must
	/// keep the same order. Adding an entry here needs a name at the same position there.
	/// </summary>
	enum eObjects{
		ADMIN_MENU,
		ADMIN_BTN_CLOSE,
		ADMIN_BTN_FRIEND_LIST,
		ADMIN_BTN_APPLY_LIST,
		ADMIN_BTN_RECEIVE_LIST,
		ADMIN_BTN_ID_SEARCH,
		ADMIN_BTN_FACEBOOK_SEARCH,
		ADMIN_BTN_APPLAUSE_LIST,
		ADMIN_FRIEND_LIST,
		ADMIN_FRIEND_LIST_TITLE,
		ADMIN_FRIEND_LIST_TITLE_S,
		ADMIN_FRIEND_LIST_SCROLLVIEW,
		ADMIN_FRIEND_LIST_GRID,
		ADMIN_FRIEND_LIST_ITEM_BASE,
		ADMIN_BTN_FRIEND_LIST_CLOSE,
		ADMIN_FRIEND_LIST_TEXT_NUM,
		ADMIN_FRIEND_LIST_TEXT_MAX,
		ADMIN_FRIEND_LIST_ARROW_TOP,
		ADMIN_FRIEND_LIST_ARROW_UP,
		ADMIN_FRIEND_LIST_ARROW_DW,
		ADMIN_FRIEND_RECEIVE_BADGE,
		ADMIN_FRIEND_RECEIVE_BADGE_PLUS,
		ADMIN_FRIEND_RECEIVE_BADGE_NUM,
		ADMIN_ID_SEARCH,
		ADMIN_BTN_SEARCH,
		ADMIN_BTN_ID_SEARCH_BACK,
		ADMIN_TEXT_USER_ID,
		ADMIN_TEXT_SEARCH_ID,
		ADMIN_SEARCH_RESULT,
		ADMIN_SEARCH_INFO,
		ADMIN_SEARCH_RESULT_BTN_BACK,
		ADMIN_DIALOG,
		ADMIN_DIALOG_TEXT,
		ADMIN_DIALOG_BTN_LEFT,
		ADMIN_DIALOG_TEXT_BTN_LEFT,
		ADMIN_DIALOG_BTN_RIGHT,
		ADMIN_DIALOG_TEXT_BTN_RIGHT,
		ADMIN_DIALOG_BTN_BACK,
		ADMIN_DIALOG_TEXT_BTN_BACK,
		ADMIN_DIALOG_FB_RES_TEXT,
		FRIEND_SLASH,
		FRINED_FIRST_TEXT,
		FBLoginBtn,
	};
	/// <summary>
	/// The numeric order matters: receiveButtonMessage accepts input only while the ordinal lies
	/// from Wait up to just below End, which covers Wait, Dialog and Search. Inserting a value
	/// before End changes which phases react to buttons.
	/// </summary>
	public enum ePhase{
		FirstNetInit,
		FirstNetWait,
		Init,
		Init_NetWait,
		Wait,
		Dialog,
		Search,
		End,
		FBSearch,
		NetUserGetInit,
		NetUserGetWait,
		NetInit,
		NetWait,
		NetAchieveInit,
		NetAchieveWait,
		FBLogin,
	};
	/// <summary>
	/// Chooses which request NetApiPost issues for selectPlayerId_ and how NetWait and
	/// NetApiResProc read its result.
	/// </summary>
	public enum eNetType{
		Non = 0,
		Allow,
		Reject,
		Delete,
		Search,
		SearchRandom,
		Ranking,
		Request,
	}

	/// <summary>
	/// Steps of FirstNetProc; each Init issues one list request and the matching Wait polls it.
	/// </summary>
	private enum eFirstNetPhase{
		FriendInit,
		FriendWait,
		RequestInit,
		RequestWait,
		ReceiveInit,
		ReceiveWait,
		End,
	}
	
	/// <summary>
	/// Chooses the text and buttons dialogInit shows and which buttons dialogProc acts on.
	/// </summary>
	private enum eDialogType{
		None,
		FriendApproval,
		FriendDelete,
		FriendRequest,
		FriendRequestSuccess,
		FriendRequestReceive,
		SearchFound,
		SearchMyId,
	}

	/// <summary>
	/// Steps of UpdateFaceBookFriend while phase_ is FBSearch.
	/// </summary>
	private enum eFacebookFriendPhase
	{
		eInit,						
		eLogin,					
		eLoginWait,		
		eAnalyticsWait,
		eMeGet,					
		eMeGetWait,				
		eFacebookIdEntryInit,	
		eFacebookIdEntryWait,	
		eFriendGet,				
		eFriendGetWait,			
		eCooperationFriendGetInit,
		eCooperationFriendGetWait,
		eCheckAchiveInit,			
		eCheckAchiveWait,			
		eScrollSet,	
		eRequestFriendInit,
		eRequestFriendWait,
		eCooperationFailed,		
		eCooperationFailedWait,	
		eEnd,			
	};

	/// <summary>
	/// Steps of UpdateFacebookLogin, which toggles the Facebook link while phase_ is FBLogin.
	/// </summary>
	private enum eFbLoginPhase
	{
		eInit,			
		eLoginWait,	
		eGetMeInit,   
		eGetMeWait,	
		eServerInit,  
		eServerWait,
		eDialogWait,
		eError,		
		eEnd,		
	};

	//----------

	private ePhase phase_;

	/// <summary>
	/// Last button received; update consumes it in Wait, Search and Dialog and resets it to None,
	/// so a press is handled at most once.
	/// </summary>
	private eButtonId buttonId_;
	/// <summary>
	/// Target user id for every NetApiPost call. It is filled from a list button's subId or from
	/// the typed search id, and set to 0 after a self-search or an empty search.
	/// </summary>
	private int selectPlayerId_;
	/// <summary>
	/// Which window is in use; GetFriedListType, OpenList, NetApiResProc and the list-button
	/// handlers all branch on it.
	/// </summary>
	private FriendListItem.eType openWindowType_;
	/// <summary>
	/// FriendData list the open rows came from; eNone marks the single id-search result, so
	/// listButtonProc_1 uses searchUser_ instead of a lookup.
	/// </summary>
	private FriendData.eType friendGetType_;
	private eNetType netType_;
	private eDialogBtnType dialogBtnType_;
	private eDialogType dialogType_;
	private eFirstNetPhase firstNetPhase_;
	/// <summary>
	/// The single row component inside the search result panel, reused for every search.
	/// </summary>
	private FriendListItem searchUserWindowInfo_;
	/// <summary>
	/// Data of the last user found by id search, or null when the search failed or targeted the own
	/// id. dialogInit reads its name and status.
	/// </summary>
	private FriendData.Data searchUser_;
	/// <summary>
	/// Fraction of the scrollbar one row occupies, 1 / row count, or 1 when the list is empty;
	/// updateScrollArrow compares the bar value against it.
	/// </summary>
	private float sbOneItemValue_;

	/// <summary>
	/// Cached label that shows the empty-list and Facebook-failure messages.
	/// </summary>
	private UILabel FBResultLabel_;
	/// <summary>
	/// Set when the achievement check finds id 10000 not yet achieved; the next Facebook request
	/// picks the reward message from it and clears it.
	/// </summary>
	private bool m_bActiveText;

	/// <summary>
	/// Child object names resolved by setChildObjectList, one per eObjects value in the same order.
	/// </summary>
	private string[] objectNameList = {
		"friend_admi_win",
		"friend_admi_btn_cls",
		"option_menu_btn_00",
		"option_menu_btn_01",
		"option_menu_btn_02",
		"option_menu_btn_03",
		"option_menu_btn_04",
		"option_menu_btn_05",
		"admin_friend_list",
		"admin_friend_list_win_title",
		"admin_friend_list_win_title_s",
		"admin_friend_list_win_panel_all",
		"admin_friend_list_win_panel_grid",
		"admin_friend_list_win_panel_base",
		"admin_friend_list_btn_cls",
		"admin_friend_list_win_num_txt",
		"admin_friend_list_win_max_txt",
		"admin_friend_list_win_cursor_all",
		"admin_friend_list_win_cursor_up",
		"admin_friend_list_win_cursor_dw",
		"friend_admi_panel_02_badge",
		"information_tab_badge_plus",
		"information_tab_badge_num",
		"friend_id_search",
		"friend_id_search_panel_btn_00",
		"friend_id_search_btn_cls",
		"friend_id_search_panel_00_box_num",
		"friend_id_search_panel_01_box_num",
		"friend_id_person",
		"friend_id_person_info",
		"friend_id_person_btn_cls",
		"friend_dialog",
		"friend_dialog_win_txt",
		"friend_dialog_win_btn_00",
		"friend_dialog_win_btn_00_txt",
		"friend_dialog_win_btn_01",
		"friend_dialog_win_btn_01_txt",
		"friend_dialog_win_back_btn",
		"friend_dialog_win_back_btn_txt",
		"fb_res_text", 
		"admin_friend_list_win_slash",
		"admin_friend_list_info",
		"facebook_login_btn"
	};

	/// <summary>
	/// Result dialog for Facebook requests, login and request errors; UpdateFacebookLogin polls its
	/// Result while in eDialogWait.
	/// </summary>
	CommonDialog m_FbRequestResDialog_;

	/// <summary>
	/// Destroys any earlier dialog first so only one is shown at a time, then creates a close-only
	/// dialog on this panel's GameObject and layer.
	/// </summary>
	void CreateResFbDialog(string message)
	{
		if ( m_FbRequestResDialog_ != null )
		{
			m_FbRequestResDialog_.Destroy();
		}
		m_FbRequestResDialog_ = GameCommon.CreateCommonDialogClose(
			string.Empty,
			message,
			getGameObject(),
			true,
			getGameObject().layer);
	}

	/// <summary>
	/// Destroys the current result dialog if one exists; the field keeps its reference.
	/// </summary>
	void CloseFbDialog()
	{
		if ( m_FbRequestResDialog_ != null )
		{
			m_FbRequestResDialog_.Destroy();
		}
	}

	//----------------------------------------------------------------
	/** 初期化する													  	*/
	//----------------------------------------------------------------
	public override void initialize()
	{
		// order of the object list is eObjects
		setChildObjectList( objectNameList );

 		// Binds each menu, search and dialog button to its id so presses arrive in
 		// receiveButtonMessage.
 		ButtonMessage.Attach( getChildObject( (int)eObjects.ADMIN_BTN_FRIEND_LIST ),		(int)eButtonId.BUTTON_FRIEND_LIST );
 		ButtonMessage.Attach( getChildObject( (int)eObjects.ADMIN_BTN_APPLY_LIST ),		(int)eButtonId.BUTTON_APPLY_LIST );
 		ButtonMessage.Attach( getChildObject( (int)eObjects.ADMIN_BTN_RECEIVE_LIST ),	(int)eButtonId.BUTTON_RECEIVE_LIST );
 		ButtonMessage.Attach( getChildObject( (int)eObjects.ADMIN_BTN_ID_SEARCH ),		(int)eButtonId.BUTTON_ID_SEARCH );
 		ButtonMessage.Attach( getChildObject( (int)eObjects.ADMIN_BTN_FACEBOOK_SEARCH ),(int)eButtonId.BUTTON_FACEBOOK_SEARCH );
 		ButtonMessage.Attach( getChildObject( (int)eObjects.ADMIN_BTN_APPLAUSE_LIST ),	(int)eButtonId.BUTTON_APPLAUSE_LIST );
		ButtonMessage.Attach( getChildObject( (int)eObjects.ADMIN_BTN_SEARCH ),			(int)eButtonId.BUTTON_SEARCH );
		ButtonMessage.Attach( getChildObject( (int)eObjects.ADMIN_BTN_ID_SEARCH_BACK ),	(int)eButtonId.BUTTON_ID_SEARCH_CLOSE );
		ButtonMessage.Attach( getChildObject( (int)eObjects.ADMIN_BTN_FRIEND_LIST_CLOSE ),	(int)eButtonId.BUTTON_LIST_CLOSE );
		ButtonMessage.Attach( getChildObject( (int)eObjects.ADMIN_DIALOG_BTN_LEFT ),	(int)eButtonId.BUTTON_DIALOG_LEFT );
		ButtonMessage.Attach( getChildObject( (int)eObjects.ADMIN_DIALOG_BTN_RIGHT ),	(int)eButtonId.BUTTON_DIALOG_RIGHT );
		ButtonMessage.Attach( getChildObject( (int)eObjects.ADMIN_DIALOG_BTN_BACK ),	(int)eButtonId.BUTTON_DIALOG_BACK );
		ButtonMessage.Attach( getChildObject( (int)eObjects.ADMIN_SEARCH_RESULT_BTN_BACK ), (int)eButtonId.BUTTON_SEARCH_RESULT_BACK );
		ButtonMessage.Attach( getChildObject( (int)eObjects.FBLoginBtn ),					(int)eButtonId.BUTTON_FB_LOGIN);

		// The search result row gets the same three list-button ids as the list rows, so its
		// buttons reach the LIST_BUTTON cases and listButtonProc_1..3 too.
		searchUserWindowInfo_ = getChildObject( (int)eObjects.ADMIN_SEARCH_INFO ).GetComponent<FriendListItem>();
		searchUserWindowInfo_.setButtonId( 
				(int)eButtonId.LIST_BUTTON_1, 
				(int)eButtonId.LIST_BUTTON_2, 
				(int)eButtonId.LIST_BUTTON_3 );

		// Id is -1 when the current scene is not one getCloseButtonId knows.
		ButtonMessage.Attach(getChildObject((int)eObjects.ADMIN_BTN_CLOSE), getCloseButtonId());

		// The list is activated before its scroll view is reset, and ResetAllWindow then hides it
		// again.
		getChildObject( (int)eObjects.ADMIN_FRIEND_LIST ).SetActive(true);


		getChildObject( (int)eObjects.ADMIN_FRIEND_LIST_SCROLLVIEW ).GetComponent<UIScrollView>().ResetPosition();
		ResetAllWindow();

 		// Shows the player's own id, which the search panel uses for display.
 		getChildObject( (int)eObjects.ADMIN_TEXT_USER_ID ).GetComponent<UILabel>().text = "" + UserInfo.Id;

		// update() starts the initial list fetches on its next call.
		phase_ = ePhase.FirstNetInit;

		// The label is cached before its object is hidden, because OpenList and the Facebook flow
		// write to it later.
		FBResultLabel_ = getChildObject( (int)eObjects.ADMIN_DIALOG_FB_RES_TEXT ).GetComponent<UILabel>();
		getChildObject( (int)eObjects.ADMIN_DIALOG_FB_RES_TEXT ).SetActive(false);
		// The badge stays hidden until the received-request count is known in Init_NetWait.
		getChildObject( (int)eObjects.ADMIN_FRIEND_RECEIVE_BADGE ).SetActive(false);

		// Sets the Facebook button text to login or logout from the current login state.
		SetFacebookBtn();
	}

	/// <summary>
	/// シーンごとに閉じるボタンのIDを取得する
	/// </summary>
	int getCloseButtonId()
	{
		// The current scene comes from the SceneManager via sendMessage, so the same panel can
		// close through the right handler in each scene.
		var scene = (define.eScenes)sendMessage(SceneManager.eSendMessage.GetCurrent);

		switch (scene)
		{
		case define.eScenes.FriendRoom:// フレンドのお部屋
			return (int)FriendRoom.eButtonId.Admin;
		case define.eScenes.Friend:// フレンド
			return (int)SceneFriend.eButtonIdFriend.Admin;
		case define.eScenes.Decoration:// 自室
			return (int)OptionSelect.eButtonId.FRIEND_ADMIN_CLOSE;
		default:
			return -1;
		}
	}

	/** 毎bdate呼ばれる */
	//----------------------------------------------------------------
	/** 更新処理													  	*/
	//----------------------------------------------------------------
	public override void update()
	{
		// Each call advances at most one phase; network phases stay put until their poll reports
		// the request has ended.
		switch(phase_){
		// Resets the sub-machine so FirstNetProc starts from the friend list.
		case ePhase.FirstNetInit:
			firstNetPhase_ = eFirstNetPhase.FriendInit;
			phase_ = ePhase.FirstNetWait;
			break;

		case ePhase.FirstNetWait:{
				// FirstNetProc returns false until all three lists are stored, so the panel stays
				// here for several frames.
				bool result = FirstNetProc();
				if( !result )
					{
						break;
					}
				phase_ = ePhase.Init;
			}
			break;

		case ePhase.Init:
			{
				// Fetches the received-request list again (type 4, as in GetFriedListType) only to
				// count it for the badge.
				SystemRoot.Network_Ctrl_.FriendListAll(4);
				phase_ = ePhase.Init_NetWait;
				break;
			}

		case ePhase.Init_NetWait:
			{
				if( SystemRoot.Network_Ctrl_.NetworkConnect_END() ){
					int badgeNum = 0;
					// A null list counts as zero, which hides the badge.
					if(SystemRoot.Network_Ctrl_.paramReceiveFriendListAll.friend.list != null) {
						badgeNum = SystemRoot.Network_Ctrl_.paramReceiveFriendListAll.friend.list.Count;
					}
					UpdateReceiveBadge(badgeNum);

					// The tutorial flag is removed after queuing the dialog, so it is requested
					// only once.
					if(Common.Flag.Get(Common.FLAG_KEY.RECEIVE_HOME_MENU_TUTORIAL_00))
					{
						TutorialManager.SetReqDialog(eTutorialLabel.HOME_LoginFaceBook_01);
						Common.Flag.Remove(Common.FLAG_KEY.RECEIVE_HOME_MENU_TUTORIAL_00);
					}

					phase_ = ePhase.Wait;
				}
				break;
			}
		
		// Wait handles no button itself, so any stored id is dropped; the list's scroll arrows are
		// refreshed every frame.
		case ePhase.Wait:
			if(isClose_){
 				phase_ = ePhase.End;
 			}else{
				updateScrollArrow();
				buttonId_ = eButtonId.None;
 			}
			break;

		case ePhase.NetUserGetInit:
			// The list type code follows the open window, e.g. Receive asks for 4 and Applause for
			// 5.
			SystemRoot.Network_Ctrl_.FriendListAll( GetFriedListType() );
			phase_ = ePhase.NetUserGetWait;
			break;

		case ePhase.NetUserGetWait:
			if( SystemRoot.Network_Ctrl_.NetworkConnect_END() ){
				CAPIData_Friend apiData = SystemRoot.Network_Ctrl_.paramReceiveFriendListAll.friend;
				// The response is stored under friendGetType_, which the button handler set
				// together with openWindowType_. OpenList then reads the matching FriendData list.
				FriendData.SetList( apiData, friendGetType_ );
				// Only the received list updates the badge, so its count stays current after allow
				// or reject refreshes.
				if( openWindowType_ == FriendListItem.eType.Receive ){
					int badgeNum = 0;
					if(apiData!=null && apiData.list!=null){
						badgeNum = apiData.list.Count;
					}
					UpdateReceiveBadge( badgeNum );
				}
				OpenList();
				phase_ = ePhase.Wait;
			}
			break;

		case ePhase.FBSearch:
			if(UpdateFaceBookFriend()){
				phase_ = ePhase.Wait;
			}
			break;

		case ePhase.Dialog:
			// dialogProc keeps returning Dialog until a button it handles arrives.
			phase_ = dialogProc();
			break;

		case ePhase.Search:
			// In Search only the result panel's back button is acted on; any other stored id is
			// cleared.
			if(isClose_){
				phase_ = ePhase.End;
			}else{
				if( buttonId_ != eButtonId.None){
					switch( buttonId_){
					case eButtonId.BUTTON_SEARCH_RESULT_BACK:
						getChildObject((int)eObjects.ADMIN_SEARCH_RESULT).SetActive(false);
						phase_ = ePhase.Wait;
						break;
					}
					buttonId_ = eButtonId.None;
				}
			}
			break;

		// Closes the result dialog and all windows and unregisters this panel.
		case ePhase.End:
			CloseFbDialog();
			CloseAllWindow();
			RemoveManage();
			break;

		case ePhase.NetInit:
			// NetApiPost sends the request chosen by netType_ for selectPlayerId_.
			NetApiPost();
			phase_ = ePhase.NetWait;
			break;

		case ePhase.NetWait:
			// Request and Allow poll Status instead of NetworkConnect_END so that their server
			// error codes can be turned into messages.
			if( netType_ == eNetType.Request )
			{
				if( SystemRoot.Network_Ctrl_.Status == ENetworkStatus.OK )
				{
					// On success the result handler runs first and the failure flag is cleared
					// only afterwards.
					NetApiResProc(ref phase_);
					m_bRequestFailed = false;
				}
				else if( SystemRoot.Network_Ctrl_.Status == ENetworkStatus.ERR )
				{
					// Each known error code gets its own message; other error codes show no dialog
					// but still leave NetWait.
					if (SystemRoot.Network_Ctrl_.Code == ENetworkCode.eErrorId_EachOther_FriendRequest)
					{
						this.CreateResFbDialog("既に相手より申請が届いています。\n承認待ちリストをご覧ください。");
					}
					else if (SystemRoot.Network_Ctrl_.Code == ENetworkCode.eErrorId_Target_Friend_Max)
					{
						this.CreateResFbDialog("相手のフレンド数が上限に達しています。");
					}
					else if (SystemRoot.Network_Ctrl_.Code == ENetworkCode.eErrorId_Player_Friend_Max)
					{
						this.CreateResFbDialog("フレンドが上限です。");
					}

					// After a failed request from the search window the dialog is hidden and
					// control returns to Search; from any other window it returns to Wait.
					m_bRequestFailed = true;
					if( openWindowType_ == FriendListItem.eType.IdSearch )
					{
						getChildObject((int)eObjects.ADMIN_DIALOG).SetActive(false);
						phase_ = ePhase.Search;
					}
					else
					{
						phase_ = ePhase.Wait;
					}
				}
			}
			else if( netType_ == eNetType.Allow )
			{
				if( SystemRoot.Network_Ctrl_.Status == ENetworkStatus.OK )
				{
					// When ActualResultsProc returns true the phase stays NetWait and the check
					// repeats next frame.
					if(ActualResultsProc())
					{
						break;
					}
					// On the received list the accepted user is copied locally into the friend
					// list with FRIEND status, so the change shows before the lists are refetched.
					if( openWindowType_ == FriendListItem.eType.Receive )
					{
						FriendData.Data allowTargetData = FriendData.GetUserData( selectPlayerId_, FriendData.eType.eAgreement );
						if( allowTargetData != null )
						{
							allowTargetData.status = FriendData.eFriendStatus.FRIEND;
							FriendData.AddList( allowTargetData, FriendData.eType.eFriendList );
						}
					}

					// 承認出来たらアチーブメント
					phase_ = ePhase.NetAchieveInit;
				} 
				else if (SystemRoot.Network_Ctrl_.Status == ENetworkStatus.ERR)
				{
					if (SystemRoot.Network_Ctrl_.Code == ENetworkCode.eErrorId_Player_Friend_Max)
					{
						this.CreateResFbDialog("フレンドが上限です。");
					}
					else if (SystemRoot.Network_Ctrl_.Code == ENetworkCode.eErrorId_Target_Friend_Max)
					{
						this.CreateResFbDialog("相手のフレンド数が上限に達しています。");
					}
					// An allow error returns to Wait without refreshing the lists.
					phase_ = ePhase.Wait;
				}
			}
			else if( SystemRoot.Network_Ctrl_.NetworkConnect_END() )
			{
				if(ActualResultsProc())
				{
					break;
				}
				NetApiResProc(ref phase_);
			}
			break;

		case ePhase.NetAchieveInit:
			// Creates the achievement object that NetAchieveWait polls.
			AchieveInit();
			phase_ = ePhase.NetAchieveWait;
			break;
		case ePhase.NetAchieveWait:
			// Stays here until the achievement object finishes, then handles the allow result like
			// any other.
			if (!AchieveProc())
			{
				break;
			}
			NetApiResProc(ref phase_);
			break;

		case ePhase.FBLogin:
			{
				// Stays in FBLogin until the login or logout flow has shown its result and the
				// dialog is closed.
				bool bResult = UpdateFacebookLogin();

				if( bResult )
				{
					phase_ = ePhase.Wait;
				}
				break;
			}
		default:
			break;
		}
	}

	/// <summary>
	/// Fetches the friend (2), sent-request (1) and received-request (4) lists in turn, storing
	/// each in FriendData. The requests are strictly sequential because each response arrives in
	/// the same paramReceiveFriendListAll field. Returns true only once End is reached.
	/// </summary>
	bool FirstNetProc()
	{
		switch(firstNetPhase_) {
		case eFirstNetPhase.FriendInit:
			SystemRoot.Network_Ctrl_.FriendListAll(2);
			firstNetPhase_ = eFirstNetPhase.FriendWait;
			return false;

		case eFirstNetPhase.FriendWait:
			if( SystemRoot.Network_Ctrl_.NetworkConnect_END() ){
				CAPIData_Friend apiData = SystemRoot.Network_Ctrl_.paramReceiveFriendListAll.friend;
				FriendData.SetList( apiData, FriendData.eType.eFriendList );
				firstNetPhase_ = eFirstNetPhase.RequestInit;
			}
			return false;

		case eFirstNetPhase.RequestInit:
			SystemRoot.Network_Ctrl_.FriendListAll(1);
			firstNetPhase_ = eFirstNetPhase.RequestWait;
			return false;

		case eFirstNetPhase.RequestWait:
			if( SystemRoot.Network_Ctrl_.NetworkConnect_END() ){
				CAPIData_Friend apiData = SystemRoot.Network_Ctrl_.paramReceiveFriendListAll.friend;
				FriendData.SetList( apiData, FriendData.eType.eRequest );
				firstNetPhase_ = eFirstNetPhase.ReceiveInit;
			}
			return false;

		case eFirstNetPhase.ReceiveInit:
			SystemRoot.Network_Ctrl_.FriendListAll(4);
			firstNetPhase_ = eFirstNetPhase.ReceiveWait;
			return false;

		case eFirstNetPhase.ReceiveWait:
			if( SystemRoot.Network_Ctrl_.NetworkConnect_END() ){
				CAPIData_Friend apiData = SystemRoot.Network_Ctrl_.paramReceiveFriendListAll.friend;
				FriendData.SetList( apiData, FriendData.eType.eAgreement );

				firstNetPhase_ = eFirstNetPhase.End;
			}
			return false;

		case eFirstNetPhase.End:
			break;
		}
		return true;
	}

	/// <summary>
	/// Maps the open window to the list type code the server expects: Friend 2, Apply 1, Receive 4,
	/// Applause 5. IdSearch and FBSearch get 0.
	/// </summary>
	int GetFriedListType()
	{
		int ret = 0;

		if( openWindowType_ == FriendListItem.eType.Friend )
		{
			ret = 2;
		}
		else if( openWindowType_ == FriendListItem.eType.Apply )
		{
			ret = 1;
		}
		else if( openWindowType_ == FriendListItem.eType.Receive )
		{
			ret = 4;
		}
		else if( openWindowType_ == FriendListItem.eType.Applause )
		{
			ret = 5;
		}

		return ret;
	}

	/// <summary>
	/// Handles a finished request by window. A Facebook request shows the result dialog and updates
	/// the row's buttons. An id search fills or clears searchUser_ and opens the result panel or
	/// dialog. Delete, allow and reject elsewhere trigger a list refetch. Callers pass phase_
	/// itself, which is why the search branch can assign phase_ directly.
	/// </summary>
	void NetApiResProc(ref ePhase phase)
	{
		if( openWindowType_ == FriendListItem.eType.FBSearch )
		{
			// m_bActiveText comes from the achievement 10000 check, so the reward message is used
			// once and then cleared.
			if(m_bActiveText)
			{
				this.CreateResFbDialog("申請しました。\n初回申請報酬をゲットしました！");
			}
			else 
			{
				this.CreateResFbDialog("申請しました。");
			}

			m_bActiveText = false;
			getChildObject((int)eObjects.FRINED_FIRST_TEXT).SetActive(false);
			SetFbScrllViewBtn();
			phase = ePhase.Wait;
		}
		else if( openWindowType_ == FriendListItem.eType.IdSearch ){

			if( netType_ == eNetType.Search )
			{
				// An unknown id or an empty result clears the selection and searchUser_, so the
				// list buttons cannot act on a stale result.
				if( SystemRoot.Network_Ctrl_.Code == ENetworkCode.eErrorId_FriendSearch_Player_not_Found ||
					0 >= SystemRoot.Network_Ctrl_.paramReceiveFriendSearch.friend.list.Count )
				{
					selectPlayerId_ = 0;
					searchUser_ = null;
					dialogInit( eDialogType.SearchFound );
				}
				else
				{
					// Only the first entry of the search response is used.
					apiData_Friend apiData = SystemRoot.Network_Ctrl_.paramReceiveFriendSearch.friend.list[0];

					//ユーザーID
					selectPlayerId_ = apiData.friend_id;

					searchUser_ = new FriendData.Data(
						apiData.friend_id,
					    apiData.status,
						apiData.facebook_id,
						apiData.facebook_name);
					searchUser_.name = apiData.name;
					searchUser_.comment = apiData.message;
					searchUser_.rank = apiData.rank;
					searchUser_.room_id = apiData.room_id;
					// The server sends these flags as ints; any value above 0 counts as true.
					searchUser_.isTodayApplause = (apiData.is_today_applause > 0);
					searchUser_.isTodayGift = (apiData.is_today_gift > 0);
					// If last_login does not parse, TryParse leaves lastLogin at
					// DateTime.MinValue.
					DateTime.TryParse(apiData.last_login, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out searchUser_.lastLogin);
					searchUser_.AddPickel(apiData.used_pickel);

					// Stored so that visiting the found user's room already has the room data.
					FriendData.MoveRoomData = searchUser_;

					// eNone tells listButtonProc_1 to use searchUser_ instead of looking the id up
					// in a list.
					friendGetType_ = FriendData.eType.eNone;
					getChildObject((int)eObjects.ADMIN_SEARCH_RESULT).SetActive(true);

					searchUserWindowInfo_.Init(
						searchUser_.user_id,
						searchUser_.name,
						searchUser_.nameFB,
						searchUser_.rank,
						searchUser_.comment,
						searchUser_.idFB_,
						searchUser_.lastLogin,
						openWindowType_,
						searchUser_.isTodayApplause,
						searchUser_.GetPickelList(),
						searchUser_.status,
						false);

					playSE( SoundManager.eSe.WINDOW_OPEN );
				}
				phase_ = ePhase.Search;
			}
			else if( netType_ == eNetType.Request )
			{
				// Shows the success dialog, which also marks searchUser_ as APPLY locally.
				dialogInit( eDialogType.FriendRequestSuccess );
				
				//フレンドIDを追加したら、自分の欄に"申請中"と出てしまう
				if( m_bRequestFailed )
				{
					getChildObject( (int)eObjects.ADMIN_DIALOG ).SetActive(false);
				}
				
				phase = ePhase.Search;
			}
			else if( netType_ == eNetType.Allow )
			{
				// On approval from the search window the dialog is shown before searchUser_ is
				// marked FRIEND.
				dialogInit( eDialogType.FriendApproval );
				phase = ePhase.Search;

				searchUser_.status = FriendData.eFriendStatus.FRIEND;
			}
		}
		else if( netType_ == eNetType.Delete ||
				 netType_ == eNetType.Allow ||
				 netType_ == eNetType.Reject )
		{
			phase = ePhase.NetUserGetInit;
		}
	}

	/// <summary>
	/// 検索したユーザーの情報で結果ウィンドウを初期化する
	/// </summary>
	bool userSearchInit()
	{
		// Returns false without touching the window when no search result is stored; otherwise it
		// shows searchUser_ again in the result panel.
		if( searchUser_ == null ) return false;

		openWindowType_ = FriendListItem.eType.IdSearch;
		friendGetType_ = FriendData.eType.eNone;

		searchUserWindowInfo_.Init(
			searchUser_.user_id,
			searchUser_.name,
			searchUser_.nameFB,
			searchUser_.rank,
			searchUser_.comment,
			searchUser_.idFB_,
			searchUser_.lastLogin,
			openWindowType_,
			searchUser_.isTodayApplause,
			searchUser_.GetPickelList(),
			searchUser_.status,
			false);

		getChildObject((int)eObjects.ADMIN_SEARCH_RESULT).SetActive(true);
		playSE( SoundManager.eSe.WINDOW_OPEN );

		return true;
	}

	/// <summary>
	/// Each request targets selectPlayerId_; Non sends nothing, so NetWait then waits on whatever
	/// connection state already exists.
	/// </summary>
	void NetApiPost()
	{
		switch( netType_ )
		{
		case eNetType.Non:
			break;
			
		case eNetType.Allow:
			SystemRoot.Network_Ctrl_.FriendAllow( selectPlayerId_ );
			break;
			
		case eNetType.Reject:
			SystemRoot.Network_Ctrl_.FriendReject( selectPlayerId_ );
			break;
			
		case eNetType.Delete:
			SystemRoot.Network_Ctrl_.FriendDelete( selectPlayerId_ );
			break;
			
		case eNetType.Search:
			SystemRoot.Network_Ctrl_.FriendSearch( selectPlayerId_ );
			break;

		case eNetType.Request:
			SystemRoot.Network_Ctrl_.FriendRequest( selectPlayerId_ );
			break;
		}
	}

	/// <summary>
	/// SE再生
	/// </summary>
	void playSE( SoundManager.eSe seId ){
		// Plays at full volume (1.0).
		SystemRoot.SoundManagerScript.SePlay( seId ,1.0f );
	}
	
	/// <summary>
	/// ボタンのＳＥ再生
	/// </summary>
	void playButtonSound(){
		// Runs after receiveButtonMessage has handled the press. The list-opening and list-row
		// buttons play nothing here; their sounds come from OpenList, listButtonProc_2 or
		// dialogInit.
		switch(buttonId_)
		{
		case eButtonId.BUTTON_SEARCH					:
		case eButtonId.BUTTON_DIALOG_LEFT				:
			playSE(SoundManager.eSe.BUTTON_INPUT);
			break;
			
		case eButtonId.BUTTON_ADMIN_CLOSE				:
		case eButtonId.BUTTON_LIST_CLOSE				:
		case eButtonId.BUTTON_ID_SEARCH_CLOSE			:
		case eButtonId.BUTTON_DIALOG_RIGHT				:
		case eButtonId.BUTTON_DIALOG_BACK				:
		case eButtonId.BUTTON_SEARCH_RESULT_BACK		:
			playSE(SoundManager.eSe.BUTTON_CANCEL);
			break;
			
		case eButtonId.BUTTON_ID_SEARCH					:
			playSE(SoundManager.eSe.WINDOW_OPEN);
			break;
			
		case eButtonId.BUTTON_FRIEND_LIST				:
		case eButtonId.BUTTON_APPLY_LIST				:
		case eButtonId.BUTTON_RECEIVE_LIST				:
		case eButtonId.BUTTON_FACEBOOK_SEARCH			:
		case eButtonId.BUTTON_APPLAUSE_LIST				:
			break;
			
		case eButtonId.LIST_BUTTON_1					:
		case eButtonId.LIST_BUTTON_2					:
		case eButtonId.LIST_BUTTON_3					:
			break;
		}
	}
	/// <summary>
	/// ボタンメッセージを受け取る
	/// </summary>
	public override void receiveButtonMessage( int sceneId, int buttonId, int subId )
	{
		// 終了処理中・サーバー通信中はなにもしない
		if( (int)phase_ >= (int)ePhase.End || (int)phase_ < (int)ePhase.Wait )
		{
			return;
		}

		// Stored so that dialogProc and the Search phase can act on it during the next update.
		buttonId_ = (eButtonId)buttonId;

		switch(buttonId_)
		{
		case eButtonId.BUTTON_ADMIN_CLOSE				:
			CloseAllWindow();
			RemoveManage();
			break;

		// The list buttons only set the window and data types; NetUserGetInit then fetches and
		// OpenList builds the rows.
		case eButtonId.BUTTON_FRIEND_LIST				:
			openWindowType_ = FriendListItem.eType.Friend;
			friendGetType_ = FriendData.eType.eFriendList;
			phase_ = ePhase.NetUserGetInit;
			break;

		case eButtonId.BUTTON_APPLY_LIST				:
			openWindowType_ = FriendListItem.eType.Apply;
			friendGetType_ = FriendData.eType.eRequest;
			phase_ = ePhase.NetUserGetInit;
			break;

		case eButtonId.BUTTON_RECEIVE_LIST				:
			openWindowType_ = FriendListItem.eType.Receive;
			friendGetType_ = FriendData.eType.eAgreement;
			phase_ = ePhase.NetUserGetInit;
			break;

		// Opens the search panel only; no request is sent until BUTTON_SEARCH.
		case eButtonId.BUTTON_ID_SEARCH					:
			openWindowType_ = FriendListItem.eType.IdSearch;
			getChildObject((int)eObjects.ADMIN_ID_SEARCH).SetActive(true);
			friendGetType_ = FriendData.eType.eNone;
			break;

		case eButtonId.BUTTON_FACEBOOK_SEARCH			:
			openWindowType_ = FriendListItem.eType.FBSearch;
			friendGetType_ = FriendData.eType.eFacebook;

			// Restarts the Facebook sub-machine from eInit on every press.
			facebookPhase_ = eFacebookFriendPhase.eInit;

			phase_ = ePhase.FBSearch;

			break;

		case eButtonId.BUTTON_APPLAUSE_LIST				:
			openWindowType_ = FriendListItem.eType.Applause;
			friendGetType_ = FriendData.eType.eClap;
			phase_ = ePhase.NetUserGetInit;
			TutorialManager.SetReqDialog(eTutorialLabel.FRIEND_Clap_01);
			break;
			
		case eButtonId.LIST_BUTTON_1					:
			// subId is taken as the target user id of the pressed row.
			selectPlayerId_ = subId;
			listButtonProc_1();
			break;
			
		case eButtonId.LIST_BUTTON_2					:
			selectPlayerId_ = subId;
			listButtonProc_2();
			break;
			
		case eButtonId.LIST_BUTTON_3					:
			selectPlayerId_ = subId;
			listButtonProc_3();
			break;
			
		case eButtonId.BUTTON_LIST_CLOSE				:
			// The scroll position is reset before hiding, so the next list opens at the top.
			getChildObject((int)eObjects.ADMIN_FRIEND_LIST_SCROLLVIEW).GetComponent<UIScrollView>().ResetPosition();
			getChildObject((int)eObjects.ADMIN_FRIEND_LIST).SetActive(false);
			break;

		case eButtonId.BUTTON_SEARCH					:
			// If the text does not parse, TryParse leaves selectPlayerId_ at 0, and a search for
			// id 0 is sent.
			int.TryParse( getChildObject((int)eObjects.ADMIN_TEXT_SEARCH_ID).GetComponent<UILabel>().text, out selectPlayerId_);
			// Searching for the player's own id is rejected locally with a dialog and no request.
			if( selectPlayerId_ == UserInfo.Id )
			{
				selectPlayerId_ = 0;
				searchUser_ = null;
				dialogInit( eDialogType.SearchMyId );
				phase_ = ePhase.Search;
			}
			else
			{
				phase_ = ePhase.NetInit;
				netType_ = eNetType.Search;
			}
			break;
			
		case eButtonId.BUTTON_ID_SEARCH_CLOSE			:
			getChildObject((int)eObjects.ADMIN_ID_SEARCH).SetActive(false);
			break;
			
		// The dialog buttons are handled by dialogProc through buttonId_, not here.
		case eButtonId.BUTTON_DIALOG_LEFT				:
			break;
			
		case eButtonId.BUTTON_DIALOG_RIGHT				:
			break;
			
		case eButtonId.BUTTON_DIALOG_BACK				:
			// Hides the dialog immediately; dialogProc then picks the next phase from the same id.
			getChildObject((int)eObjects.ADMIN_DIALOG).SetActive(false);
			break;

		case eButtonId.BUTTON_SEARCH_RESULT_BACK		:
			break;
			
		case eButtonId.BUTTON_FB_LOGIN					:
			// Restarts the login toggle from eInit.
			phase_ = ePhase.FBLogin;
			m_FbLoginPhase = eFbLoginPhase.eInit;
			break;
		}
		playButtonSound();
	}

	/// <summary>
	/// 初期画面にワープ
	/// </summary>
	public void ResetAllWindow(){
		getChildObject( (int)eObjects.ADMIN_MENU ).SetActive( true );
 		getChildObject( (int)eObjects.ADMIN_FRIEND_LIST ).SetActive( false );
 		getChildObject( (int)eObjects.ADMIN_ID_SEARCH ).SetActive( false );
 		getChildObject( (int)eObjects.ADMIN_SEARCH_RESULT ).SetActive( false );
 		getChildObject( (int)eObjects.ADMIN_DIALOG ).SetActive( false );
	}

	/// <summary>
	/// ウィンドウ関係を全部閉じる
	/// </summary>
	public void CloseAllWindow(){
		getChildObject( (int)eObjects.ADMIN_ID_SEARCH ).SetActive( false );
		getChildObject( (int)eObjects.ADMIN_SEARCH_RESULT ).SetActive( false );
		getChildObject( (int)eObjects.ADMIN_MENU ).SetActive( false );
		getChildObject( (int)eObjects.ADMIN_FRIEND_LIST ).SetActive( false );
	}

	/// <summary>
	/// 受け取りフレンド一覧のバッチ表示を更新。
	/// </summary>
	public void UpdateReceiveBadge( int num )
	{
		int badgeNum = num;
		GameCommon.Home_Badge_Num[(int)GameCommon.eHomeBadgeKind.Friend] = badgeNum;
		bool isEnableNum = ( badgeNum > 0 );

		GameObject badge = null;
		// フレンドボタンにつける
		badge = getChildObject( (int)eObjects.ADMIN_FRIEND_RECEIVE_BADGE );
		if( null != badge )
		{
			badge.SetActive( isEnableNum );
		}

		if( !isEnableNum ){ return; }
		// バッチの中の数字を更新する
		badge = getChildObject(  (int)eObjects.ADMIN_FRIEND_RECEIVE_BADGE_NUM );
		if( null != badge )
		{
			UILabel label = badge.GetComponent<UILabel>();
			if( null != label )
			{
				label.text = "" + Mathf.Clamp( badgeNum, 0, 99 );
				label = null;
			}
			badge.SetActive( isEnableNum );
		}

		// 100以上の場合プラスのピックルを表示させる
		isEnableNum = ( badgeNum > 99 );
		badge = getChildObject( (int)eObjects.ADMIN_FRIEND_RECEIVE_BADGE_PLUS );
		if( null != badge )
		{
			badge.SetActive( isEnableNum );
		}
		badge = null;
	}

	/// <summary>
	/// フレンドタイトル文字列
	/// タイトル
	/// 影
	/// </summary>
	void SetTitleText( string title )
	{

		getChildObject( (int)eObjects.ADMIN_FRIEND_LIST_TITLE ).GetComponent<UILabel>().text = title;
		getChildObject( (int)eObjects.ADMIN_FRIEND_LIST_TITLE_S ).GetComponent<UILabel>().text = title;

	}
		
	/// <summary>
	/// 各スクロールビューのリスト化
	/// </summary>
	public void OpenList()
	{
		getChildObject((int)eObjects.FRINED_FIRST_TEXT).SetActive(false);

		UIGrid grid = getChildObject( (int)eObjects.ADMIN_FRIEND_LIST_GRID ).GetComponent<UIGrid>();
		FriendListItem listItem = getChildObject( (int)eObjects.ADMIN_FRIEND_LIST_ITEM_BASE ).GetComponent<FriendListItem>();

		// Old rows are destroyed by Unity at the end of the frame, so iterating the grid's
		// transform while destroying is allowed.
		foreach(Transform t in grid.transform){
			Destroy(t.gameObject);
		}

		getChildObject( (int)eObjects.ADMIN_FRIEND_LIST ).SetActive(true);
		updateNumText( 0, 0 );

		List<FriendData.Data> list = null;

		switch(openWindowType_){
		case FriendListItem.eType.Friend:
			SetTitleText(Message.Instance.getMessage("friend", 23));
			list = FriendData.friendList_;
			// Each branch prepares its empty-list message; the label's object is shown only if the
			// list turns out empty.
			FBResultLabel_.text = "フレンドがいません。";
			updateNumText( list.Count, UserInfo.FriendMaxNum );
			break;
			
		case FriendListItem.eType.Apply:
			SetTitleText(Message.Instance.getMessage("friend", 24));
			FBResultLabel_.text = "申請中のユーザーが\nいません。";
			list = FriendData.requestList_;
			break;
			
		case FriendListItem.eType.Receive:
			SetTitleText(Message.Instance.getMessage("friend", 25));
			FBResultLabel_.text = "承認待ちのユーザーが\nいません。";
			list = FriendData.agreementList_;
			break;
			
		case FriendListItem.eType.Applause:
			SetTitleText(Message.Instance.getMessage("friend", 26));
			FBResultLabel_.text = "拍手履歴が\nありません。";
			list = FriendData.clapList_;
			break;
		}
		
		getChildObject((int)eObjects.ADMIN_DIALOG_FB_RES_TEXT).SetActive(false);

		// リストが空のときは、無しを表示
		if (list == null)
		{
			getChildObject((int)eObjects.ADMIN_DIALOG_FB_RES_TEXT).SetActive(true);
			updateNumText(0, 0);
			sbOneItemValue_ = 1f;
			return;
		}
		var listNum = list.Count;
		if (listNum <= 0)
		{
			getChildObject((int)eObjects.ADMIN_DIALOG_FB_RES_TEXT).SetActive(true);
			updateNumText( 0, 0 );
			sbOneItemValue_ = 1f;
			return;
		}

		foreach( FriendData.Data setUser in list )
		{
			// Each row is a copy of the template, parented to the grid with scale reset to one and
			// given the three list-button ids.
			FriendListItem addItem = Instantiate( listItem, Vector3.zero, Quaternion.identity ) as FriendListItem;
			grid.AddChild( addItem.transform );
			addItem.transform.localScale = Vector3.one;
			addItem.gameObject.SetActive(true);

			addItem.setButtonId( 
				(int)eButtonId.LIST_BUTTON_1, 
				(int)eButtonId.LIST_BUTTON_2, 
				(int)eButtonId.LIST_BUTTON_3 );

			addItem.Init(
				setUser.user_id,
				setUser.name,
				setUser.nameFB,
				setUser.rank,
				setUser.comment,
				setUser.idFB_,
				setUser.lastLogin,
				openWindowType_,
				setUser.isTodayApplause,
				setUser.GetPickelList(),
				setUser.status,
				false);

		}
		// Lets the grid lay out the new rows.
		grid.repositionNow = true;
		// Example: 4 rows give 0.25, so each row is a quarter of the scrollbar range.
		sbOneItemValue_ = 1f / list.Count;
		playSE( SoundManager.eSe.WINDOW_OPEN );
	}

	/// <summary>
	/// スクロール可能判定
	/// </summary>
	void updateScrollArrow(){
		if(null == getChildObject((int)eObjects.ADMIN_FRIEND_LIST_SCROLLVIEW)){
			return;
		}
		UIScrollView svTmp = getChildObject((int)eObjects.ADMIN_FRIEND_LIST_SCROLLVIEW).GetComponent<UIScrollView>();

		getChildObject( (int)eObjects.ADMIN_FRIEND_LIST_ARROW_UP ).SetActive( (svTmp.verticalScrollBar.value > sbOneItemValue_) );
		getChildObject( (int)eObjects.ADMIN_FRIEND_LIST_ARROW_DW ).SetActive( (svTmp.verticalScrollBar.value < (1.0f - sbOneItemValue_)) );
	}
	
	/// <summary>
	/// スクロールビューの「人数/最大人数」表示
	/// </summary>
	void updateNumText( int num, int max ){
		getChildObject( (int)eObjects.ADMIN_FRIEND_LIST_TEXT_NUM ).GetComponent<UILabel>().text = "" + num.ToString();
		getChildObject( (int)eObjects.ADMIN_FRIEND_LIST_TEXT_MAX ).GetComponent<UILabel>().text = "" + max.ToString();

		if( num == 0 ){
			getChildObject( (int)eObjects.ADMIN_FRIEND_LIST_TEXT_NUM ).SetActive( false );
			getChildObject( (int)eObjects.ADMIN_FRIEND_LIST_TEXT_MAX ).SetActive( false );
			getChildObject( (int)eObjects.FRIEND_SLASH ).SetActive( false );
		}else{
			getChildObject( (int)eObjects.ADMIN_FRIEND_LIST_TEXT_NUM ).SetActive( true );
			getChildObject( (int)eObjects.ADMIN_FRIEND_LIST_TEXT_MAX ).SetActive( true );
			getChildObject( (int)eObjects.FRIEND_SLASH ).SetActive( true );
		}
	}

	/// <summary>
	/// ボタンの表示文字列、使用不能判定、処理を書く
	/// </summary>
	void listButtonProc_1(){

		FriendRoom.UserId = selectPlayerId_;
		if( friendGetType_ == FriendData.eType.eNone )
		{
			// 部屋IDは自動で渡す
			FriendData.MoveRoomData = searchUser_;
        }
		else if( friendGetType_ == FriendData.eType.eClap )
		{
			// 拍手ゾーンではIDよりデータを取得
			FriendData.Data data = FriendData.GetUserData( FriendRoom.UserId, FriendData.eType.eFriendList );
			if( data == null ){
				data = FriendData.GetUserData( FriendRoom.UserId, FriendData.eType.eFriendDoor );
			}
			if( data == null ){
				data = FriendData.GetUserData( FriendRoom.UserId, FriendData.eType.eRequest );
			}
			if( data == null ){
				data = FriendData.GetUserData( FriendRoom.UserId, FriendData.eType.eAgreement );
			}
			if( data == null ){
				data = FriendData.GetUserData( FriendRoom.UserId, friendGetType_ );
			}
			// 部屋IDを自動で渡す
			FriendData.MoveRoomData = data;
		}
		else
		{
			// 部屋IDは自動で渡す
			FriendData.MoveRoomData = FriendData.GetUserData( FriendRoom.UserId, friendGetType_ );
		}
		// MoveRoomData must be non-null here, since its room_id is read directly.
		FriendRoom.RoomId = FriendData.MoveRoomData.room_id;
		MoveFriendRoom();
	}

	/// <summary>
	/// フレンドルームへの遷移
	/// </summary>
	void MoveFriendRoom()
	{
		//遷移
		var scene = (define.eScenes)sendMessage(SceneManager.eSendMessage.GetCurrent);
		
		if (scene != define.eScenes.FriendRoom)
		{
			sendMessage(SceneManager.eSendMessage.ChangeScene, define.eScenes.FriendRoom);
		}
		else
		{
			sendMessage(SceneManager.eSendMessage.ChangeFriendRoom);
		}

		playSE( SoundManager.eSe.BUTTON_INPUT );
		requestEnd();
	}

	/// <summary>
	/// Second row button by window: a friend is visited, a sent request is withdrawn (Delete), a
	/// received one is allowed, an id-search result goes through the request dialog, and a Facebook
	/// friend is requested directly without a dialog.
	/// </summary>
	void listButtonProc_2(){
		switch(openWindowType_){
		case FriendListItem.eType.Friend:
			listButtonProc_1();
			break;
		case FriendListItem.eType.Apply:
			phase_ = ePhase.NetInit;
			netType_ = eNetType.Delete;
			playSE( SoundManager.eSe.BUTTON_INPUT );
			break;
		case FriendListItem.eType.Receive:
			phase_ = ePhase.NetInit;
			netType_ = eNetType.Allow;
			playSE( SoundManager.eSe.BUTTON_INPUT );
			break;
		case FriendListItem.eType.IdSearch:
			dialogInit( eDialogType.FriendRequest );
			break;
		case FriendListItem.eType.FBSearch:
			phase_ = ePhase.NetInit;
			netType_ = eNetType.Request;
			break;

		}
	}
	/// <summary>
	/// Third row button: a friend gets a delete confirmation dialog and a received request is
	/// rejected; other windows do nothing.
	/// </summary>
	void listButtonProc_3(){
		switch(openWindowType_){
			
		case FriendListItem.eType.Friend:
			dialogInit( eDialogType.FriendDelete );
			break;
		case FriendListItem.eType.Receive:
			phase_ = ePhase.NetInit;
			netType_ = eNetType.Reject;
			break;
		}
	}

	/// ダイアログ
	void dialogInit( eDialogType type ){

		string messageText = string.Empty;
		bool isTokushu = false;
		ePhase retPhase = ePhase.Dialog;
		SoundManager.eSe se = SoundManager.eSe.WINDOW_OPEN;

		switch( type )
		{
		case eDialogType.SearchFound:
			messageText = friendMessage( message.e_friend.PLAYER_NOT_FOUND );
			break;
		case eDialogType.SearchMyId:
			messageText = "自分のIDは検索できません。";
			break;
		case eDialogType.FriendApproval:
			// FriendApproval, FriendRequest and FriendRequestSuccess read searchUser_, so they
			// need a stored search result.
			messageText = string.Format( friendMessage(message.e_friend.FRIEND_ALLOW), searchUser_.name );
			break;
		case eDialogType.FriendDelete:
			// The selected id must be in the local friend list, or reading its name fails.
			messageText = string.Format( friendMessage(message.e_friend.FRIEND_DELETE), FriendData.GetUserData( selectPlayerId_, FriendData.eType.eFriendList ).name );
			isTokushu = true;
			break;
		case eDialogType.FriendRequest:
			switch( searchUser_.status )
			{
			case FriendData.eFriendStatus.NONE:
			case FriendData.eFriendStatus.APPLAUSE:
				netType_ = eNetType.Request;
				retPhase = ePhase.NetInit;
				se = SoundManager.eSe.BUTTON_INPUT;
				break;
			case FriendData.eFriendStatus.FRIEND:
			case FriendData.eFriendStatus.FRI_APPL:
				messageText = string.Format( friendMessage(message.e_friend.FRIEND_ALREADY_APPLY), searchUser_.name );
				break;
			case FriendData.eFriendStatus.APPLY:
				messageText = string.Format( friendMessage(message.e_friend.FRIEND_ALREADY_REQUEST), searchUser_.name );
				break;
			case FriendData.eFriendStatus.RECEIVE:
				messageText = string.Format( friendMessage(message.e_friend.FRIEND_ALREADY_RECEIVE), searchUser_.name );
				// A user who has already sent a request switches the type to FriendRequestReceive,
				// so dialogProc treats left as allow and right as back.
				type = eDialogType.FriendRequestReceive;
				isTokushu = true;
				break;
			}
			break;
		case eDialogType.FriendRequestSuccess:
			// Marks the user APPLY locally so a second press shows the already-requested message
			// instead of sending again.
			searchUser_.status = FriendData.eFriendStatus.APPLY;
			messageText = string.Format( friendMessage(message.e_friend.FRIEND_REQUEST), searchUser_.name );
			break;
		}
		
		getChildObject( (int)eObjects.ADMIN_DIALOG_TEXT ).GetComponent<UILabel>().text = messageText;
		
		getChildObject( (int)eObjects.ADMIN_DIALOG_BTN_LEFT ).SetActive(isTokushu);
		getChildObject( (int)eObjects.ADMIN_DIALOG_BTN_RIGHT ).SetActive(isTokushu);
		getChildObject( (int)eObjects.ADMIN_DIALOG_BTN_BACK ).SetActive(!isTokushu);

		phase_ = retPhase;
		dialogType_ = type;
		getChildObject( (int)eObjects.ADMIN_DIALOG ).SetActive(true);
		if( se != SoundManager.eSe.NONE ){
			playSE( se );
		}
	}

	/// <summary>
	/// メッセージテキスト取得
	/// </summary>
	private string friendMessage( message.e_friend msgId ){
		return Message.Instance.getMessage( "friend", (int)msgId );
	}
	/// <summary>
	/// ボタンイベント処理
	/// </summary>
	private ePhase dialogProc(){

		ePhase retPhase = ePhase.Dialog;
		switch( dialogType_ )
		{
		case eDialogType.FriendApproval:
			if( buttonId_ != eButtonId.None){
				switch(buttonId_){
				case eButtonId.BUTTON_DIALOG_BACK					:
					getChildObject((int)eObjects.ADMIN_DIALOG).SetActive(false);
					retPhase = ePhase.Search;
					break;  
				}
				buttonId_ = eButtonId.None;
			}
			break;
			
		case eDialogType.FriendDelete:
			if( buttonId_ != eButtonId.None){
				switch(buttonId_){
				case eButtonId.BUTTON_DIALOG_LEFT					:
					getChildObject((int)eObjects.ADMIN_DIALOG).SetActive(false);
					retPhase = ePhase.NetInit;
					netType_ = eNetType.Delete;
					break;  
				case eButtonId.BUTTON_DIALOG_RIGHT					:
					getChildObject((int)eObjects.ADMIN_DIALOG).SetActive(false);
					retPhase = ePhase.Wait;
					break;  
				}
				buttonId_ = eButtonId.None;
			}
			break;
			
		case eDialogType.FriendRequest:
			if( buttonId_ != eButtonId.None){
				switch(buttonId_){
				case eButtonId.BUTTON_DIALOG_BACK					:
					getChildObject((int)eObjects.ADMIN_DIALOG).SetActive(false);
					retPhase = ePhase.Search;
					break;  
				}
				buttonId_ = eButtonId.None;
			}
			break;
			
		case eDialogType.FriendRequestSuccess:
			if( buttonId_ != eButtonId.None){
				switch(buttonId_){
				case eButtonId.BUTTON_DIALOG_BACK					:
					getChildObject((int)eObjects.ADMIN_DIALOG).SetActive(false);
					retPhase = ePhase.Search;
					break;  
				}
				buttonId_ = eButtonId.None;
			}
			break;
			
		case eDialogType.FriendRequestReceive:
			if( buttonId_ != eButtonId.None){
				switch(buttonId_){
				case eButtonId.BUTTON_DIALOG_LEFT					:
					getChildObject((int)eObjects.ADMIN_DIALOG).SetActive(false);
					retPhase = ePhase.NetInit;
					netType_ = eNetType.Allow;
					break;  
				case eButtonId.BUTTON_DIALOG_RIGHT					:
					getChildObject((int)eObjects.ADMIN_DIALOG).SetActive(false);
					retPhase = ePhase.Search;
					break;  
				}
				buttonId_ = eButtonId.None;
			}
			break;
		case eDialogType.SearchFound:
		case eDialogType.SearchMyId:
			if( buttonId_ != eButtonId.None){
				switch(buttonId_){
				case eButtonId.BUTTON_DIALOG_BACK					:
					getChildObject((int)eObjects.ADMIN_DIALOG).SetActive(false);
					retPhase = ePhase.Search;
					break;  
				}
				buttonId_ = eButtonId.None;
			}
			break;
		}
		return retPhase;
	}



/// <summary>
/// Facebookフレンド関係
/// </summary>

	eFacebookFriendPhase facebookPhase_;

	/// <summary>
	/// Runs one Facebook step per call and returns true only in eEnd. The steps are: login if
	/// needed, get the own profile, register the Facebook id with the server, fetch Facebook
	/// friends, search for them on the server, check achievement 10000, then build the rows. Any
	/// Facebook failure jumps to eCooperationFailed. The list close button is disabled from eInit
	/// until eEnd.
	/// </summary>
	bool UpdateFaceBookFriend()
	{
		bool bRet = false;

		switch(facebookPhase_)
		{
		case eFacebookFriendPhase.eInit:
			InitFacebookFriendWindow();
			getChildObject((int)eObjects.ADMIN_DIALOG_FB_RES_TEXT).SetActive(false);
			SetTitleText("Facebookフレンド");
			getChildObject( (int)eObjects.ADMIN_FRIEND_LIST ).SetActive(true);
			getChildObject((int)eObjects.FRINED_FIRST_TEXT).SetActive(false);
			playSE( SoundManager.eSe.WINDOW_OPEN );

			// Input is ignored anyway during FBSearch; the disabled close button also shows this
			// visually.
			getChildObject((int)eObjects.ADMIN_BTN_FRIEND_LIST_CLOSE).GetComponent<UIButton>().isEnabled = false;
			facebookPhase_ = eFacebookFriendPhase.eLogin;
			NormalLoadingManager.getInstance().SetActive();
			break;


		case eFacebookFriendPhase.eLogin:
			FacebookAppManager.getInstance().Init();  // Facebook初期化
			
			// An existing friend login skips the login and the analytics step.
			if(FacebookAppManager.getInstance().IsFriendLogin()) {
								facebookPhase_ = eFacebookFriendPhase.eMeGet;
			}else {
				FacebookAppManager.getInstance().LoginFriend();
				facebookPhase_ = eFacebookFriendPhase.eLoginWait;
			}
			break;
		case eFacebookFriendPhase.eLoginWait:
			if(FacebookAppManager.getInstance().GetStatus() == FacebookAppManager.eStatus.eFailed) {
				facebookPhase_ = eFacebookFriendPhase.eCooperationFailed;
			}else
			if(FacebookAppManager.getInstance().GetStatus() == FacebookAppManager.eStatus.eSuccess) {
				//facebook連携アナリティクス
				string facebookCooperationToken = AnalyticsTokenList.GetAdjustToken(AnalyticsTokenList.AdjustEventTokenID.eFacebookCooperation);
				int nFbCooperationCount = EventCountManager.getInstance().GetTokneCnt(facebookCooperationToken, 0);
				// The linking analytics event is sent only while its counter is 0; eAnalyticsWait
				// then waits for the analytics manager to finish.
				if (nFbCooperationCount == 0)
				{
					AdjustManager.Instance.SetEvent( facebookCooperationToken );
				}
				facebookPhase_ = eFacebookFriendPhase.eAnalyticsWait;
			}
			break;
		case eFacebookFriendPhase.eAnalyticsWait:
			if( AdjustManager.Instance.IsEnd() )
			{
				facebookPhase_ = eFacebookFriendPhase.eMeGet;
			}
			break;

		case eFacebookFriendPhase.eMeGet:
			// A known Facebook id skips the profile request.
			if(FacebookAppManager.getInstance().FacebookID != "") {
				facebookPhase_ = eFacebookFriendPhase.eFacebookIdEntryInit;
			}else {
				FacebookAppManager.getInstance().GetMe();
				facebookPhase_ = eFacebookFriendPhase.eMeGetWait;
			}
			break;
		case eFacebookFriendPhase.eMeGetWait:
			if(FacebookAppManager.getInstance().GetStatus() == FacebookAppManager.eStatus.eFailed) {
				facebookPhase_ = eFacebookFriendPhase.eCooperationFailed;
			}else
			if(FacebookAppManager.getInstance().GetStatus() == FacebookAppManager.eStatus.eSuccess) {
				facebookPhase_ = eFacebookFriendPhase.eFacebookIdEntryInit;
			}

			break;
		case eFacebookFriendPhase.eFacebookIdEntryInit:
			facebookPhase_ = eFacebookFriendPhase.eFacebookIdEntryWait;

			// Registers the Facebook id and name with the server before the friend search.
			SystemRoot.Network_Ctrl_.UserSetExtcoop(GameCommon.eExtCoopID.Facebook, GameCommon.eExtCoopStatus.Enable, FacebookAppManager.getInstance().FacebookID, FacebookAppManager.getInstance().FacebookName);
			break;

		case eFacebookFriendPhase.eFacebookIdEntryWait:
			if( SystemRoot.Network_Ctrl_.NetworkConnect_END() )
			{
				facebookPhase_ = eFacebookFriendPhase.eFriendGet;
			}
			break;
		case eFacebookFriendPhase.eFriendGet:
			FacebookAppManager.getInstance().GetFriend();
			
			facebookPhase_ = eFacebookFriendPhase.eFriendGetWait;
			break;
		case eFacebookFriendPhase.eFriendGetWait:
			if(FacebookAppManager.getInstance().GetStatus() == FacebookAppManager.eStatus.eFailed) {
				facebookPhase_ = eFacebookFriendPhase.eCooperationFailed;
			}else
			if(FacebookAppManager.getInstance().GetStatus() == FacebookAppManager.eStatus.eSuccess) {
				facebookPhase_ = eFacebookFriendPhase.eRequestFriendInit;
			}
			break;
		case eFacebookFriendPhase.eRequestFriendInit:
			// With no Facebook friends the server search is skipped and the flow goes to the
			// achievement check.
			if( FacebookAppManager.getInstance().FriendData.data != null && FacebookAppManager.getInstance().FriendData.data.Count > 0)
			{
				int cnt = FacebookAppManager.getInstance().FriendData.data.Count;
				string[] facebookID = new string[cnt];
				for( int i = 0 ; i < cnt ; ++i )
				{
					facebookID[i] = FacebookAppManager.getInstance().FriendData.data[i].id;
				}
				
				// Facebook IDを投げて該当IDユーザー情報を貰う
				SystemRoot.Network_Ctrl_.FriendSearchExtcoop(GameCommon.eExtCoopID.Facebook, string.Join(",", facebookID));
				facebookPhase_ = eFacebookFriendPhase.eRequestFriendWait;
			}
			else
			{
				facebookPhase_ = eFacebookFriendPhase.eCheckAchiveInit;
			}
			
			break;
		case eFacebookFriendPhase.eRequestFriendWait:
			if(SystemRoot.Network_Ctrl_.NetworkConnect_END())
			{
				facebookPhase_ = eFacebookFriendPhase.eCheckAchiveInit;
			}
			
			break;
		case eFacebookFriendPhase.eCheckAchiveInit:
			List<int> keys = new List<int>();
			keys.Add(10000); // アチーブメントID
			SystemRoot.Network_Ctrl_.RewardCheckAchieve(keys);
			facebookPhase_ = eFacebookFriendPhase.eCheckAchiveWait;
			break;

		case eFacebookFriendPhase.eCheckAchiveWait:
			if( SystemRoot.Network_Ctrl_.NetworkConnect_END() )
			{
				// Only the entry for id 10000 is looked at; if it is not yet achieved, the
				// first-request text is shown and the reward message is prepared.
				for( int i = 0; i < SystemRoot.Network_Ctrl_.paramReceiveRewardCheckAchieve.reward.list.Count; ++i )
				{
					var data = SystemRoot.Network_Ctrl_.paramReceiveRewardCheckAchieve.reward.list[i];
					if( data.achievement_id == 10000 )
					{
						if( data.is_achieve == 0 )
						{
							m_bActiveText = true;
							getChildObject((int)eObjects.FRINED_FIRST_TEXT).SetActive(true);
						}
						break;
					}
				}
				facebookPhase_ = eFacebookFriendPhase.eScrollSet;
			}
			break;
		case eFacebookFriendPhase.eScrollSet:
			SetFacebookFriendScrollView();

			facebookPhase_ = eFacebookFriendPhase.eEnd;
			break;

		case eFacebookFriendPhase.eCooperationFailed:
			facebookPhase_ = eFacebookFriendPhase.eEnd;
			// Shows the failure text and closes the loading indicator; eEnd then re-enables the
			// close button on the next call.
			getChildObject((int)eObjects.ADMIN_DIALOG_FB_RES_TEXT).SetActive(true);
			FBResultLabel_.text = "Facebookの連携に\n失敗しました。";
			NormalLoadingManager.getInstance().Close();
			break;

		case eFacebookFriendPhase.eEnd:
			getChildObject((int)eObjects.ADMIN_BTN_FRIEND_LIST_CLOSE).GetComponent<UIButton>().isEnabled = true;
			NormalLoadingManager.getInstance().Close();
			bRet = true;
			break;
		}
		
		return bRet;
	}

	/// <summary>
	/// Hides and destroys the old rows; hiding makes them vanish at once, because Destroy takes
	/// effect only at the end of the frame.
	/// </summary>
	void InitFacebookFriendWindow()
	{
		updateNumText( 0, 0 );
		getChildObject( (int)eObjects.ADMIN_FRIEND_LIST_ARROW_TOP ).SetActive(false);

		UIGrid grid = getChildObject( (int)eObjects.ADMIN_FRIEND_LIST_GRID ).GetComponent<UIGrid>();
		foreach(Transform t in grid.transform){
			t.gameObject.SetActive(false);
			Destroy(t.gameObject);

		}
	}
	/// <summary>
	/// Builds rows straight from the Facebook search response, casting the numeric status to
	/// FriendData.eFriendStatus, and also stores the response under eFacebook in FriendData. The
	/// count text is hidden, and with no results the "no friends" message is shown instead.
	/// </summary>
	void SetFacebookFriendScrollView()
	{
		UIGrid grid = getChildObject( (int)eObjects.ADMIN_FRIEND_LIST_GRID ).GetComponent<UIGrid>();
		FriendListItem listItem = getChildObject( (int)eObjects.ADMIN_FRIEND_LIST_ITEM_BASE ).GetComponent<FriendListItem>();
		
		if(SystemRoot.Network_Ctrl_.paramReceiveFriendSearchExtcoop != null && SystemRoot.Network_Ctrl_.paramReceiveFriendSearchExtcoop.friend != null && SystemRoot.Network_Ctrl_.paramReceiveFriendSearchExtcoop.friend.list != null && SystemRoot.Network_Ctrl_.paramReceiveFriendSearchExtcoop.friend.list.Count > 0) {
			getChildObject((int)eObjects.ADMIN_FRIEND_LIST_ARROW_TOP).SetActive(true);
			
			int setUserNum = SystemRoot.Network_Ctrl_.paramReceiveFriendSearchExtcoop.friend.list.Count;

			FriendData.SetList( SystemRoot.Network_Ctrl_.paramReceiveFriendSearchExtcoop.friend, FriendData.eType.eFacebook );

			for( int i = 0; i < setUserNum; ++i )
			{
				apiData_Friend apiData = SystemRoot.Network_Ctrl_.paramReceiveFriendSearchExtcoop.friend.list[i];

				FriendListItem addItem = Instantiate( listItem, Vector3.zero, Quaternion.identity ) as FriendListItem;
				addItem.gameObject.SetActive(true);
				grid.AddChild( addItem.transform );
				addItem.transform.localScale = Vector3.one;
				
				addItem.setButtonId( 
					(int)eButtonId.LIST_BUTTON_1, 
					(int)eButtonId.LIST_BUTTON_2, 
					(int)eButtonId.LIST_BUTTON_3);

				DateTime dateTime;
				DateTime.TryParse( apiData.last_login, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out dateTime );

				addItem.Init(
					apiData.friend_id,
					apiData.name,
					apiData.facebook_name,
					apiData.rank,
					apiData.message,
					apiData.facebook_id,
					dateTime,
					FriendListItem.eType.FBSearch,
					(apiData.is_today_applause > 0),
					apiData.used_pickel,
					(FriendData.eFriendStatus)apiData.status,
					false);
			}
			// The grid is laid out immediately.
			grid.Reposition();
			grid.enabled = true;
			// Example: 5 matched users give 0.2 per row for the scroll arrows.
			sbOneItemValue_ = 1f / setUserNum;
			updateNumText( 0, 0 );
		}else{
			getChildObject((int)eObjects.ADMIN_DIALOG_FB_RES_TEXT).SetActive(true);
			FBResultLabel_.text = "フレンドがいません。";
		}
	}

	/// <summary>
	/// After a successful Facebook request, calls SetActiveButton(true, false, false) on the first
	/// row whose user id equals selectPlayerId_.
	/// </summary>
	private void SetFbScrllViewBtn()
	{
		GameObject objList = getChildObject( (int)eObjects.ADMIN_FRIEND_LIST_GRID );

		foreach(Transform t in objList.transform){
			FriendListItem item = t.GetComponent<FriendListItem>(); 
			if( item != null && (int)item.UserId == selectPlayerId_ )
			{
				item.SetActiveButton(true, false, false);
				break;
			}
		}
	}

	/// <summary>
	/// 送信後の成功確認
	/// </summary>
    bool ActualResultsProc()
    {
		if (netType_ == eNetType.Request && !ActualResultsManager.Instance.CheckUnlock(eActualResults.FRIEND_REQUEST))
		{
			return true;
		}
		return false;
    }

#region アチーブメント関連

	/// <summary>
	/// アチーブメント登録
	/// </summary>
	void AchieveInit()
	{
		if( missionAchieve_ != null )
		{
			missionAchieve_.RemoveManage();
			missionAchieve_ = null;
		}
		missionAchieve_ = new ObjectMissionAchieve();
		missionAchieve_.setupObject(define.eManages.DECO_MISSION_ACHIEVE,getGameObject());
		missionAchieve_.SetActive(true);
	}

	/// <summary>
	/// アチーブメント終了判定
	/// </summary>
	bool AchieveProc()
	{
		if( missionAchieve_ == null )
		{
			return true;	
		}
		
		bool bEnd = missionAchieve_.isEnd();
		if( bEnd )
		{
			missionAchieve_.RemoveManage();
			missionAchieve_ = null;
		}

		return bEnd;
	}

#endregion

	ObjectMissionAchieve missionAchieve_;

#region Facebook連携、解除

	/// <summary>
	/// Current step of UpdateFacebookLogin; the login button sets it to eInit.
	/// </summary>
	eFbLoginPhase m_FbLoginPhase;
	/// <summary>
	/// True when this run logs in, false when it logs out; it decides whether GetMe runs and what
	/// is sent to the server.
	/// </summary>
	bool m_bFbLogin;


	/// <summary>
	/// true : 終了
	/// false: ネットワーク中、エラーなど
	/// </summary>
	/// <returns></returns>
	bool UpdateFacebookLogin()
	{
		bool bRet = false;

		switch(m_FbLoginPhase)
		{
		case eFbLoginPhase.eInit:
			NormalLoadingManager.getInstance().SetActive();
			if(FacebookAppManager.getInstance().IsLogin()) {
				FacebookAppManager.getInstance().LogOut();
				m_bFbLogin = false;
			}else {
				FacebookAppManager.getInstance().LoginFriend();
				m_bFbLogin = true;
			}
			m_FbLoginPhase = eFbLoginPhase.eLoginWait;
			break;
		case eFbLoginPhase.eLoginWait:
			if(FacebookAppManager.getInstance().GetStatus() == FacebookAppManager.eStatus.eSuccess) {
				if( m_bFbLogin )
				{
					m_FbLoginPhase = eFbLoginPhase.eGetMeInit;
				}
				else
				{
					m_FbLoginPhase = eFbLoginPhase.eServerInit;
				}
			}else 
			if(FacebookAppManager.getInstance().GetStatus() == FacebookAppManager.eStatus.eFailed) {
				m_FbLoginPhase = eFbLoginPhase.eError;
			}
			break;
		case eFbLoginPhase.eGetMeInit:
			FacebookAppManager.getInstance().GetMe();
			m_FbLoginPhase = eFbLoginPhase.eGetMeWait;
			break;
		case eFbLoginPhase.eGetMeWait:
			if(FacebookAppManager.getInstance().GetStatus() == FacebookAppManager.eStatus.eSuccess) {
				m_FbLoginPhase = eFbLoginPhase.eServerInit;
			}else 
			if(FacebookAppManager.getInstance().GetStatus() == FacebookAppManager.eStatus.eFailed) {
				m_FbLoginPhase = eFbLoginPhase.eError;
			}
			break;
		// The server call always runs after a successful login or logout, sending values chosen by
		// m_bFbLogin.
		case eFbLoginPhase.eServerInit:
			//サーバーに送る値を決定
			string id = string.Empty;
			string name = string.Empty;
			GameCommon.eExtCoopStatus status = GameCommon.eExtCoopStatus.Disable;
			if( m_bFbLogin )
			{
				id = FacebookAppManager.getInstance().FacebookID;
				name = FacebookAppManager.getInstance().FacebookName;
				status = GameCommon.eExtCoopStatus.Enable;
			}
			//サーバー通信送信
			SystemRoot.Network_Ctrl_.UserSetExtcoop(GameCommon.eExtCoopID.Facebook, status, id, name);
			m_FbLoginPhase = eFbLoginPhase.eServerWait;
			break;
		case eFbLoginPhase.eServerWait:
			if( SystemRoot.Network_Ctrl_.NetworkConnect_END() )
			{
				if( m_bFbLogin )
				{
					CreateResFbDialog("ログインしました。");
				}
				else
				{
					CreateResFbDialog("ログアウトしました。");
				}
				NormalLoadingManager.getInstance().Close();
				m_FbLoginPhase = eFbLoginPhase.eDialogWait;
			}
			break;
		case eFbLoginPhase.eError:
			CreateResFbDialog("ログインできませんでした。");
			NormalLoadingManager.getInstance().Close();
			m_FbLoginPhase = eFbLoginPhase.eDialogWait;
			break;
		case eFbLoginPhase.eDialogWait:
			// Waits until the user closes the result dialog; with no dialog it ends at once.
			if( m_FbRequestResDialog_ != null )
			{
				if( m_FbRequestResDialog_.Result == CommonDialog.eResult.CLOSE )
				{
					m_FbLoginPhase = eFbLoginPhase.eEnd;
				}
			}
			else
			{
				m_FbLoginPhase = eFbLoginPhase.eEnd;
			}
			break;
		case eFbLoginPhase.eEnd:
			SetFacebookBtn();	// ボタン文字列変更
			bRet = true;
			break;
		}

		return bRet;
	}

	/// <summary>
	/// Sets the child label "facebook_login_btn_txt_01" to logout or login from the current login
	/// state.
	/// </summary>
	void SetFacebookBtn()
	{
		if( FacebookAppManager.getInstance().IsLogin() )
		{
			getChildObject((int)eObjects.FBLoginBtn).gameObject.transform.FindChild("facebook_login_btn_txt_01").GetComponent<UILabel>().text = "ログアウト";
		}
		else
		{
			getChildObject((int)eObjects.FBLoginBtn).gameObject.transform.FindChild("facebook_login_btn_txt_01").GetComponent<UILabel>().text = "ログイン";
		}
	}

#endregion


	/// <summary>
	/// Set when a friend request returns an error status and cleared after a successful one;
	/// NetApiResProc reads it when the request success dialog is shown.
	/// </summary>
	private bool m_bRequestFailed;

}
