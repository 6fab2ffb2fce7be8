/*
 * Runs a window with two views on one scrolling grid: the friend list and the clap history.
 * SetPhase picks the view and its starting phase and clears m_bEnd. Update then advances that
 * view's phase machine once per frame: it sends requests to SystemRoot.Network_Ctrl_, polls
 * NetworkConnect_END, stores each reply in FriendData, and builds the rows from it. Button presses
 * arrive through the receiveButtonMessage methods, which move the phase or fill FriendRoom and
 * FriendData.MoveRoomData for a room visit. When a machine reaches its end phase, m_bEnd is set
 * and IsEnd reports it to the caller.
 */
using System;
using UnityEngine;
using message;

//
// フレンド
//

public class FriendWindow : UIBase
{
	// ボタン一覧
	public enum eButtonId
	{
		/// <summary>
		/// Every row gets the three List ids through setButtonId, and the receive methods compare
		/// the incoming buttonId against them.
		/// </summary>
		Friend_Close	= 40000,

		Friend_List1	= 50000,	// プレイ
		Friend_List2	= 50001,	// 詳細
		Friend_List3	= 50002,	// 削除
	}

	/// <summary>
	/// eNetRemove, eNetRemoveWait, eNetReload and eNetReloadWait form the delete path that leads
	/// back to eMain.
	/// </summary>
	public enum eFriendListPhase
	{
		eInit,
		eInitWait,

		eNetReload,
		eNetReloadWait,

		eNetRemove,
		eNetRemoveWait,

		eMain,

		eFriendDeleteDialogWait,

		eEnd,
	}

	/// <summary>
	/// The clap phases run in declared order from Init to Main; End is reached only through the
	/// close or visit buttons.
	/// </summary>
	public enum eClapLogPhase
	{
		Init,
		InitWait,

		FriendInit,
		FriendWait,

		RequestInit,
		RequestWait,

		ReceiveInit,
		ReceiveWait,

		TutorialInit,
		TutorialWait,

		Main,

		End,
	}

	// フレンドのスクロールビュー関係
	private GameObject	friendScrollViewObj_   = null;
	private UIScrollView	friendScrollView_      = null;
	private GameObject	friendNotLabelObj_     = null;

	private GameObject	friendArrowTop_        = null;
	private GameObject	friendArrowUp_         = null;
	private GameObject	friendArrowDown_       = null;

	// フレンド関係
	private eFriendListPhase	friendPhase_;
	/// <summary>
	/// Scrollbar fraction taken by one row, 1 / row count, used by updateScrollArrow as the margin
	/// at each end.
	/// </summary>
	private float	sbOneItemValue_;

	private bool	m_bEnd;
	public bool	IsEnd() { return m_bEnd; }

	// 削除確認ダイアログのボタン
	[SerializeField]
	[ObjectSet("friend_dialog")]
	protected Transform dialogRoot;
	[SerializeField]
	[ObjectSet("friend_dialog_win_btn_00")]
	protected UIButton buttonYes = null;
	[SerializeField]
	[ObjectSet("friend_dialog_win_btn_01")]
	protected UIButton buttonNo = null;
	[SerializeField]
	[ObjectSet("friend_dialog_win_back_btn")]
	protected UIButton buttonClose = null;
	[SerializeField]
	[ObjectSet("friend_dialog_win_btn_00_txt")]
	protected UILabel  labelYes = null;
	[SerializeField]
	[ObjectSet("friend_dialog_win_btn_01_txt")]
	protected UILabel  labelNo = null;
	[ObjectSet("friend_dialog_win_txt")]
	[SerializeField]
	protected UILabel  labelDialogText = null;
	/// <summary>
	/// User id from the last row button pressed; the delete request reads it after Yes is pressed.
	/// </summary>
	int selectPlayerId_;

	// 拍手履歴関係
	private eClapLogPhase	clapLogPhase_;

	/// <summary>
	/// Caches the list objects by path, hides the arrows and the empty label, and sets m_bEnd so
	/// that Update stays idle until SetPhase is called.
	/// </summary>
	public void initialize()
	{
		// フレンドリスト一覧用オブジェクト
		friendScrollViewObj_ = gameObject.transform.FindChild("admin_friend_list_win/admin_friend_list_win_inline_00/admin_friend_list_win_panel_all").gameObject;
		friendScrollView_ = friendScrollViewObj_.GetComponent<UIScrollView>();
		friendNotLabelObj_ = gameObject.transform.FindChild("admin_friend_list_win/admin_friend_list_win_inline_00/admin_friend_list_win_inline_00_tex").gameObject;

		friendArrowTop_ = gameObject.transform.FindChild("admin_friend_list_win/admin_friend_list_win_cursor_all").gameObject;
		friendArrowUp_ = gameObject.transform.FindChild("admin_friend_list_win/admin_friend_list_win_cursor_all/admin_friend_list_win_cursor_up").gameObject;
		friendArrowDown_ = gameObject.transform.FindChild("admin_friend_list_win/admin_friend_list_win_cursor_all/admin_friend_list_win_cursor_dw").gameObject;

		//スクロールバーの方向の矢印を隠しておく
		friendArrowTop_.SetActive(false);
		//フレンドなしラベルを隠しておく
		friendNotLabelObj_.SetActive(false);

		//終了フラグを立てておく
		m_bEnd = true;
	}
	private void Awake()
	{
		// Only Yes and No close the delete dialog, so its close button is hidden.
		if(buttonClose != null)
			buttonClose.gameObject.SetActive(false);	// 削除確認ダイアログのバツボタンを非表示

		// ボタンに関数設定
		SetButtonListener(buttonYes, this.OnClickYes);
		// The Yes and No callbacks only change friendPhase_, so they take effect on the next
		// UpdateFriendList.
		SetButtonListener(buttonNo, this.OnClickNo);

		// テキストをセット
		SetText(labelYes, Message.Instance.getMessage("common", 2));
		SetText(labelNo,  Message.Instance.getMessage("common", 3));
		SetText(labelDialogText, string.Empty);

		//ダイアログを非表示に
		if(dialogRoot != null)
		{
			dialogRoot.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// フレンド関係からの開始通知
	/// </summary>
	/// <param name="eView">Eview.</param>
	/// <param name="iPhase">phase2は拍手リスト(FriendWindow.eViewType)</param>
	public void SetPhase(eViewType eView, int iPhase = 0)
	{
		// Clearing the flag restarts Update. The int is cast directly to the chosen view's phase
		// enum, so 0 starts at eInit or Init and other values start further on.
		m_bEnd = false;
		m_eViewType = eView;
        
        switch( m_eViewType )
		{
			case eViewType.FriendList:
				friendPhase_ = (eFriendListPhase)iPhase;
				break;
			case eViewType.ClapList:
				clapLogPhase_ = (eClapLogPhase)iPhase;
				break;
		}
	}

	private void Update()
	{
		// m_eViewType starts as EnumMax, which matches neither case below, so nothing runs before
		// SetPhase even while m_bEnd is still false.
		if (m_bEnd) return;

		switch ( m_eViewType )
		{
			case eViewType.FriendList:
				if (UpdateFriendList())
				{
					m_bEnd = true;
				}
				break;
			case eViewType.ClapList:	// 拍手リスト表示
				if (UpdateClapLogList())
				{
					m_bEnd = true;
				}
                break;

		}
	}

	public enum eReaction{
		None,
		SendMessage_OtherFriend,
	}
    
    // ボタンメッセージを受け取ります　フレンド一覧
    public eReaction receiveButtonMessage_friend(int sceneId, int buttonId, int subId)
	{
		// Only the visit path returns SendMessage_OtherFriend; closing and deleting return None.
		eReaction eReturn = eReaction.None;
		// メインメニューに戻る
		if(buttonId == (int)eButtonId.Friend_Close)
		{
			friendPhase_ = eFriendListPhase.eEnd;
		}
		// 訪問する
		else if(buttonId == (int)eButtonId.Friend_List2)
		{
			// subId is used as the pressed row's user id, and the room data for the visit comes
			// only from the friend-list entry.
			selectPlayerId_ = subId;
			FriendRoom.UserId = selectPlayerId_;
			FriendData.MoveRoomData = FriendData.GetUserData(FriendRoom.UserId,  FriendData.eType.eFriendList);
			FriendRoom.RoomId = FriendData.MoveRoomData.room_id;
			
			eReturn = eReaction.SendMessage_OtherFriend;
			playSE(SoundManager.eSe.BUTTON_INPUT);
			friendPhase_ = eFriendListPhase.eEnd;
		}
		// フレンドを外す
		else if(buttonId == (int)eButtonId.Friend_List3)
		{
			// ここに到達したらダイアログを表示する YesかNoをStepで判断する
			selectPlayerId_ = subId;
			// Holds the machine in eFriendDeleteDialogWait, which does nothing until OnClickYes or
			// OnClickNo sets another phase.
			friendPhase_ = eFriendListPhase.eFriendDeleteDialogWait;
			if(  dialogRoot != null )
			{
				dialogRoot.gameObject.SetActive(true);
				FriendData.Data data =  FriendData.GetUserData(selectPlayerId_,  FriendData.eType.eFriendList);
				// When the user is not in the friend list, the dialog text is left empty.
				SetText( labelDialogText,  data != null ? string.Format(friendMessage(message.e_friend.FRIEND_DELETE), data.name) : string.Empty );
			}
		}
		return eReturn;
	}

    // ボタンメッセージを受け取ります　拍手リスト
    public eReaction receiveButtonMessage_clap(int sceneId, int buttonId, int subId)
	{
		eReaction eReturn = eReaction.None;
		// メインメニューに戻る
		if(buttonId == (int)eButtonId.Friend_Close)
		{
			clapLogPhase_ = eClapLogPhase.End;
		}
		// 訪問する
		else if(buttonId == (int)eButtonId.Friend_List1)
		{
			selectPlayerId_ = subId;
			FriendRoom.UserId = selectPlayerId_;
			// The visitor's data is searched for in the clap list, then the friend, door, request
			// and agreement lists, and the first hit is used.
			FriendData.Data userData =  FriendData.GetUserData(FriendRoom.UserId,  FriendData.eType.eClap);
			if ( userData == null ){ userData = FriendData.GetUserData(FriendRoom.UserId,  FriendData.eType.eFriendList); }
			if ( userData == null ){ userData = FriendData.GetUserData(FriendRoom.UserId,  FriendData.eType.eFriendDoor); }
			if ( userData == null ){ userData = FriendData.GetUserData(FriendRoom.UserId,  FriendData.eType.eRequest); }
			if ( userData == null ){ userData = FriendData.GetUserData(FriendRoom.UserId,  FriendData.eType.eAgreement); }

			// When the user is also a friend, the friend-list status is written onto the object
			// returned by Copy, not onto the entry that was found.
			FriendData.Data FriendList =  FriendData.GetUserData(FriendRoom.UserId,  FriendData.eType.eFriendList);
			if( FriendList != null )
			{
				userData = userData.Copy();
				userData.status = FriendList.status;
			}
			FriendData.MoveRoomData = userData;


			FriendRoom.RoomId = FriendData.MoveRoomData.room_id;
			
			eReturn = eReaction.SendMessage_OtherFriend;
			playSE(SoundManager.eSe.BUTTON_INPUT);
			clapLogPhase_ = eClapLogPhase.End;
		}
		return eReturn;
	}

	// フレンドリスト更新処理
	private bool UpdateFriendList()
	{
		bool bReturn = false;

		switch( friendPhase_ )
		{
			case eFriendListPhase.eInit:
				//ボタンにリスナーを設定
				SetFriendListNum(0,0);
				// The close button sends Friend_Close, which receiveButtonMessage_friend turns
				// into eEnd.
				ButtonMessage.Attach(transform.FindChild("admin_friend_list_win/admin_friend_list_btn_cls").gameObject, (int)eButtonId.Friend_Close);

				// フレンド一覧要求
				SystemRoot.Network_Ctrl_.FriendListAll(2);	// 2…そのままクライアント側で仮想フレンドの贈り物数を0にする
				friendPhase_ = eFriendListPhase.eInitWait;
				break;

			case eFriendListPhase.eInitWait:
				// Stays in this phase, polling each frame, until the request completes.
				if (SystemRoot.Network_Ctrl_.NetworkConnect_END())
				{
					// ここに受信したフレンドの情報が帰ってくる
					CAPIData_Friend info = SystemRoot.Network_Ctrl_.paramReceiveFriendListAll.friend;
					// The reply is stored in FriendData before SetFriendListScrollView builds rows
					// from FriendData.friendList_.
					FriendData.SetList(info, FriendData.eType.eFriendList);
					SetFriendListScrollView();
					friendPhase_ = eFriendListPhase.eMain;
				}
				break;

			case eFriendListPhase.eMain:
				
				// 上下矢印の制御
				updateScrollArrow();


				break;
			// Reached after a deletion completes: the list is fetched again and rebuilt the same
			// way as on entry.
			case eFriendListPhase.eNetReload:
				// フレンド一覧要求
				SystemRoot.Network_Ctrl_.FriendListAll(2);	// 2…そのままクライアント側で仮想フレンドの贈り物数を0にする
				friendPhase_ = eFriendListPhase.eNetReloadWait;
				break;

			case eFriendListPhase.eNetReloadWait:
				if (SystemRoot.Network_Ctrl_.NetworkConnect_END())
				{
					// ここに受信したフレンドの情報が帰ってくる
					CAPIData_Friend info = SystemRoot.Network_Ctrl_.paramReceiveFriendListAll.friend;
					FriendData.SetList(info, FriendData.eType.eFriendList);
					SetFriendListScrollView();
					friendPhase_ = eFriendListPhase.eMain;
				}
				break;
			case eFriendListPhase.eNetRemove:
				// Deletes the user saved in selectPlayerId_ when the delete button was pressed.
				SystemRoot.Network_Ctrl_.FriendDelete(selectPlayerId_);
				friendPhase_ = eFriendListPhase.eNetRemoveWait;
				break;

			case eFriendListPhase.eNetRemoveWait:
				if (SystemRoot.Network_Ctrl_.NetworkConnect_END())
				{
					friendPhase_ = eFriendListPhase.eNetReload;
				}
				break;

			case eFriendListPhase.eEnd:
				bReturn = true;
				break;

			// Waits here until a dialog button sets the phase.
			case eFriendListPhase.eFriendDeleteDialogWait:
				break;
		}
		return bReturn;
	}

	// ダイアログ確認のYesボタンで呼ばれるコールバック
	private void OnClickYes()
	{
		// フレンド削除処理へ
		friendPhase_ = eFriendListPhase.eNetRemove;
		// Starts the delete request on the next Update and closes the dialog.
		dialogRoot.gameObject.SetActive(false);
	}

	// ダイアログ確認のNoボタンで呼ばれるコールバック.
	private void OnClickNo()
	{
		//Back to eMain form eFriendRemoveDialogWait.
		friendPhase_ = eFriendListPhase.eMain;
		// Returns to the list without deleting.
		dialogRoot.gameObject.SetActive(false);
	}

	/// <summary>
	/// Shows the count as num, a slash and max. A max of zero hides all three labels, which is how
	/// both views hide the count; for example, 3 friends and a cap of 50 show 3 / 50.
	/// </summary>
	private void SetFriendListNum(int num, int max)
	{
		if(max == 0)
		{
			transform.FindChild("admin_friend_list_win/admin_friend_list_win_num/admin_friend_list_win_num_txt").gameObject.SetActive(false);
			transform.FindChild("admin_friend_list_win/admin_friend_list_win_num/admin_friend_list_win_slash").gameObject.SetActive(false);
			transform.FindChild("admin_friend_list_win/admin_friend_list_win_num/admin_friend_list_win_max_txt").gameObject.SetActive(false);
		}
		else
		{
			transform.FindChild("admin_friend_list_win/admin_friend_list_win_num/admin_friend_list_win_num_txt").gameObject.SetActive(true);
			transform.FindChild("admin_friend_list_win/admin_friend_list_win_num/admin_friend_list_win_slash").gameObject.SetActive(true);
			transform.FindChild("admin_friend_list_win/admin_friend_list_win_num/admin_friend_list_win_max_txt").gameObject.SetActive(true);
			transform.FindChild("admin_friend_list_win/admin_friend_list_win_num/admin_friend_list_win_num_txt").gameObject.GetComponent<UILabel>().text = num.ToString();
			transform.FindChild("admin_friend_list_win/admin_friend_list_win_num/admin_friend_list_win_max_txt").gameObject.GetComponent<UILabel>().text = max.ToString();
		}
	}

	// フレンドリスト一覧のスクロールビュー
	private void SetFriendListScrollView()
	{
		UIGrid	  baseGrid	 = transform.FindChild("admin_friend_list_win/admin_friend_list_win_inline_00/admin_friend_list_win_panel_all/admin_friend_list_win_panel_grid").GetComponent<UIGrid>();
		FriendListItem baseLayout = transform.FindChild("admin_friend_list_win/admin_friend_list_win_inline_00/admin_friend_list_win_panel_all/admin_friend_list_win_panel_base").GetComponent<FriendListItem>();

		// ウィンドウタイトルを変更
		SetTitleText(friendMessage(e_friend.FRIEND_LIST_TITLE));

		// 元から作ってある子を削除
		foreach(Transform child in baseGrid.transform)
		{
			// Destroy takes effect only at the end of the frame, so the old rows are deactivated
			// to hide them at once while the new rows are added.
			child.gameObject.SetActive(false);
			Destroy(child.gameObject);
		}

		if(FriendData.friendList_ != null && FriendData.friendList_.Count > 0)
		{
			//フレンドが一人以上いたとき
			//スクロールバーの方向の矢印を表示する
			friendArrowTop_.SetActive(true);
			//フレンドなしラベルのテキストを消す
			friendNotLabelObj_.SetActive(true);
			// The label object stays active but its text is blanked while rows are shown.
			friendNotLabelObj_.transform.FindChild("fb_res_text").GetComponent<UILabel>().text = "";

			//生成処理
			int length = FriendData.friendList_.Count;
			for(int i = 0; i < length; ++i)
			{
				FriendData.Data info = FriendData.friendList_[i];
				// Each row is cloned from the template row under the panel, activated, and added
				// to the grid with its scale reset.
				FriendListItem obj = Instantiate(baseLayout,Vector3.zero,Quaternion.identity) as FriendListItem;
				obj.gameObject.SetActive(true);
				baseGrid.AddChild(obj.transform);
				obj.transform.localScale = Vector3.one;
			    obj.setButtonId((int)eButtonId.Friend_List1, (int)eButtonId.Friend_List2, (int)eButtonId.Friend_List3);
			    // The last argument is false, so friend rows never show the new mark.
			    obj.Init (info.user_id, info.name, info.nameFB_, info.rank, info.comment, info.idFB_, info.lastLogin, FriendListItem.eType.Friend, info.isTodayApplause, info.GetPickelList(), info.status, false);	// 最後の引数(new_flag)はtrueだと表示する
			}
			// Lays out the rows just added.
			baseGrid.Reposition();
			((Behaviour)baseGrid).enabled = true;

			// With 4 friends this is 0.25.
			sbOneItemValue_ = 1.0f / length;

			// フレンド数表示
			SetFriendListNum(length, UserInfo.FriendMaxNum);
		}
		else
		{
			SetFriendListNum(0,0);
			friendNotLabelObj_.SetActive(true);
			friendNotLabelObj_.transform.FindChild("fb_res_text").GetComponent<UILabel>().text = "フレンドがいません。";
		}
	}

	/// <summary>
	/// スクロールビューの上下矢印を更新する
	/// </summary>
	private void updateScrollArrow()
	{
		// With 0.25, the up arrow shows above 0.25 and the down arrow below 0.75. With one row the
		// value is 1.0, and both arrows stay hidden.
		friendArrowUp_  .SetActive( friendScrollView_.verticalScrollBar.value > sbOneItemValue_ );
		friendArrowDown_.SetActive( friendScrollView_.verticalScrollBar.value < (1.0f - sbOneItemValue_) );
	}

	// 拍手履歴一覧更新処理
	private bool UpdateClapLogList()
	{
		bool bReturn = false;

		switch( clapLogPhase_ )
		{
			// The clap list is fetched first and drawn at once; the later phases only refresh the
			// other lists in FriendData.
			case eClapLogPhase.Init:
				//ボタンにリスナーを設定
				SetFriendListNum(0,0);
				ButtonMessage.Attach(transform.FindChild("admin_friend_list_win/admin_friend_list_btn_cls").gameObject, (int)eButtonId.Friend_Close);

				// クラップ要求
				SystemRoot.Network_Ctrl_.FriendListAll(5);
				clapLogPhase_ = eClapLogPhase.InitWait;
				break;

			case eClapLogPhase.InitWait:
				if (SystemRoot.Network_Ctrl_.NetworkConnect_END())
				{
					// ここに受信した履歴の情報が帰ってくる
					CAPIData_Friend info = SystemRoot.Network_Ctrl_.paramReceiveFriendListAll.friend;
					FriendData.SetList(info, FriendData.eType.eClap);
					// The rows are built first, against the last-seen time of the previous visit,
					// and only then is this visit's time saved.
					SetClapLogListScrollView();
					UserInfo.SetLatestTime_PlayerPrefs(UserInfo.eLatestTimeKind.Clapped);
					clapLogPhase_ = eClapLogPhase.FriendInit;
				}
				break;

			// The friend, request and agreement lists are fetched in turn into FriendData, each
			// request waiting for the previous one to complete; receiveButtonMessage_clap searches
			// these lists when a visit is chosen.
			case eClapLogPhase.FriendInit:
				// フレンド一覧要求
				SystemRoot.Network_Ctrl_.FriendListAll(2);	// 2…そのままクライアント側で仮想フレンドの贈り物数を0にする
				clapLogPhase_ = eClapLogPhase.FriendWait;
				break;

			case eClapLogPhase.FriendWait:
				if (SystemRoot.Network_Ctrl_.NetworkConnect_END())
				{
					CAPIData_Friend info = SystemRoot.Network_Ctrl_.paramReceiveFriendListAll.friend;
					FriendData.SetList(info, FriendData.eType.eFriendList);
					clapLogPhase_ = eClapLogPhase.RequestInit;
				}
				break;

			case eClapLogPhase.RequestInit:
				// 申請一覧要求
				SystemRoot.Network_Ctrl_.FriendListAll(1);
				clapLogPhase_ = eClapLogPhase.RequestWait;
				break;

			case eClapLogPhase.RequestWait:
				if (SystemRoot.Network_Ctrl_.NetworkConnect_END())
				{
					// ここに申請一覧の情報が帰ってくる
					CAPIData_Friend info1 = SystemRoot.Network_Ctrl_.paramReceiveFriendListAll.friend;
					FriendData.SetList(info1, FriendData.eType.eRequest);
					clapLogPhase_ = eClapLogPhase.ReceiveInit;
				}
				break;

			case eClapLogPhase.ReceiveInit:
				// 申請受付一覧要求
				SystemRoot.Network_Ctrl_.FriendListAll(4);
				clapLogPhase_ = eClapLogPhase.ReceiveWait;
				break;

			case eClapLogPhase.ReceiveWait:
				if (SystemRoot.Network_Ctrl_.NetworkConnect_END())
				{
					// ここに受付一覧の情報が帰ってくる
					CAPIData_Friend info2 = SystemRoot.Network_Ctrl_.paramReceiveFriendListAll.friend;
					FriendData.SetList(info2, FriendData.eType.eAgreement);
					// チュートリアル
					clapLogPhase_ = eClapLogPhase.TutorialInit;

				}
				break;

			// 初回チュートリアル実行
			case eClapLogPhase.TutorialInit:
				// Requests the first-time clap tutorial; TutorialWait then holds until no tutorial
				// is running.
				TutorialManager.SetReqDialog(eTutorialLabel.FRIEND_Clap_01, false, false, true);
				clapLogPhase_ = eClapLogPhase.TutorialWait;
				break;
			case eClapLogPhase.TutorialWait:
				// Main, where the arrows update, is reached only after the tutorial has ended.
				if (!TutorialManager.IsExecAny())
				{
					clapLogPhase_ = eClapLogPhase.Main;
				}
				break;

			case eClapLogPhase.Main:
				// 上下矢印の制御
				updateScrollArrow();

				break;

			case eClapLogPhase.End:
				bReturn = true;
				break;

		}

		return bReturn;
	}
	void playSE( SoundManager.eSe seId )
	{
		SystemRoot.SoundManagerScript.SePlay( seId, 1.0f );
	}

	// 拍手リスト一覧のスクロールビュー
	private void SetClapLogListScrollView()
	{
		UIGrid	  baseGrid	 = transform.FindChild("admin_friend_list_win/admin_friend_list_win_inline_00/admin_friend_list_win_panel_all/admin_friend_list_win_panel_grid").GetComponent<UIGrid>();
		FriendListItem baseLayout = transform.FindChild("admin_friend_list_win/admin_friend_list_win_inline_00/admin_friend_list_win_panel_all/admin_friend_list_win_panel_base").GetComponent<FriendListItem>();


		// ウィンドウタイトルを変更
		SetTitleText(friendMessage(e_friend.FRIEND_APPLAUSE_LIST_TITLE));

		// 元から作ってある子を削除
		foreach(Transform child in baseGrid.transform)
		{
			child.gameObject.SetActive(false);
			Destroy(child.gameObject);
		}



		if(FriendData.clapList_ != null && FriendData.clapList_.Count > 0)
		{
			//クラップが一人以上いたとき
			//スクロールバーの方向の矢印を表示する
			friendArrowTop_.SetActive(true);
			//フレンドなしラベルのテキストを消す
			friendNotLabelObj_.SetActive(true);
			friendNotLabelObj_.transform.FindChild("fb_res_text").GetComponent<UILabel>().text = "";

			//生成処理
			int length = FriendData.clapList_.Count;
			// Read once before the loop; InitWait replaces the saved time only after this method
			// returns.
			DateTime latestLogTime = UserInfo.GetLatestTime_PlayerPrefs(UserInfo.eLatestTimeKind.Clapped);
			for(int i = 0; i < length; ++i)
			{
				FriendData.Data info = FriendData.clapList_[i];
				FriendListItem obj = Instantiate(baseLayout,Vector3.zero,Quaternion.identity) as FriendListItem;
				obj.gameObject.SetActive(true);

				baseGrid.AddChild(obj.transform);
				obj.transform.localScale = Vector3.one;
			    obj.setButtonId((int)eButtonId.Friend_List1, (int)eButtonId.Friend_List2, (int)eButtonId.Friend_List3);
			    // A clap later than the previous visit's saved time gets the new mark; one at or
			    // before that time does not.
			    obj.Init (info.user_id, info.name, info.nameFB_, info.rank, info.comment, info.idFB_, info.lastLogin, FriendListItem.eType.Applause, info.isTodayApplause, info.GetPickelList(), info.status, (info.clapTime.CompareTo(latestLogTime) > 0) );	// 最後の引数(new_flag)はtrueだと表示する
			}
			baseGrid.Reposition();
			((Behaviour)baseGrid).enabled = true;
			sbOneItemValue_ = 1.0f / length;

		}
		else
		{
			// The count is hidden in both branches, since clap history has no cap.
			friendNotLabelObj_.SetActive(true);
			friendNotLabelObj_.transform.FindChild("fb_res_text").GetComponent<UILabel>().text = "拍手履歴が\nありません。";
		}
		//フレンド数表示は非表示にしておく
		SetFriendListNum(0,0);

	}

	private void SetTitleText(string text)
	{
		// Both title labels get the same text.
		GameObject titleObj  = Common.GetChildObject(gameObject,"admin_friend_list_win_title");
		GameObject titleObjS = Common.GetChildObject(gameObject,"admin_friend_list_win_title_s");
		titleObj.GetComponent<UILabel>().text  = text;
		titleObjS.GetComponent<UILabel>().text = text;
	}


	/// <summary>
	/// Looks up the text by id in the friend message table.
	/// </summary>
	private string friendMessage(message.e_friend msgId){ return Message.Instance.getMessage("friend", (int)msgId); }

	/// <summary>
	/// Stays EnumMax until SetPhase, so Update runs neither view.
	/// </summary>
	eViewType m_eViewType = eViewType.EnumMax;
	public enum eViewType
	{
		FriendList,
		ClapList,
		EnumMax,
	}

}
