/*
 * Runs the screen for visiting another player's room. It shows that player's profile and lets the
 * local user apply for friendship, applaud, open the friend and applause lists, send event gifts,
 * view received gifts and jump to the gift event's stage select. Each frame, update() switches on
 * main_phase_ to issue and poll network requests or watch the list window; in eMainPhase.Non it
 * calls update_Phase(), which steps the ePhase state machine. receiveButtonMessage turns button
 * presses into these phase changes. The state they share is FriendData.MoveRoomData (the visited
 * player's record, whose status is edited locally), the static UserId and RoomId used as request
 * targets, and eventInfo_, which stays null and keeps every gift path off until SetEvent is
 * called.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Scene object driven through the ManageObject lifecycle: initialize once, update every frame,
/// isEnd to report completion, release on teardown.
/// </summary>
public class FriendRoom : ManageObject
{
	/// <summary>
	/// Ids sent by ButtonMessage components. The 10001 range is used by room menu buttons and the
	/// 20001 range by popup buttons; playButtonSound picks a sound from them.
	/// </summary>
	public enum eButtonId
	{
		None = 0,
		Door = 1,
		Apply = 10001,
		Clap = 10002,
		Admin = 10003,
		Home = 10004,
		GIFT = 10005,
		ClapLog = 10006,
		Ranking = 10007,
		ReceiveGift = 10008,
		GoStageSelect = 10009,
		YES = 20001,
		NO = 20002,
		CLOSE = 20003,
		MAX = 20004,
		SENT_OK = 20005
	}

	/// <summary>
	/// Outer state. In Non the inner ePhase machine runs. Net_Init issues a request once and moves
	/// to Net_Wait, which polls the result. Friend_List and ClapLog_List send every button to
	/// friendWindow_ until it ends.
	/// </summary>
	private enum eMainPhase
	{
		Non,
		Net_Init,
		Net_Wait,
		Friend_List,
		ClapLog_List
	}

	/// <summary>
	/// Chooses which request send_api_ctrl issues, and which result branch Net_Wait uses.
	/// </summary>
	private enum eNetPhase
	{
		Non,
		Request,
		Clap_hand,
		Acceptance,
		Rejection,
		SendGift
	}

	/// <summary>
	/// Inner state for popups, dialogs, reward display and the stage-select transition.
	/// update_Phase advances it only while main_phase_ is Non. Reaching End makes isEnd return
	/// true.
	/// </summary>
	private enum ePhase
	{
		Loop,
		Regist,
		Popup,
		Admin,
		Gift,
		GiftReward_Init,
		GiftReward_Wait,
		GiftReward_DestroyWait,
		ClapLog,
		Achieve_in,
		Achieve_loop,
		SentGift,
		ReceiveGiftList_Init,
		ReceiveGiftList_Wait,
		GotoGiftStageSelect_NetInit,
		GotoGiftStageSelect_NetWait,
		StageAssetDL_Init,
		StageAssetDL_Wait,
		EventEnd_Dialog_Init,
		EventEnd_Dialog_Wait,
		End
	}

	/// <summary>
	/// Each value is an index into objectNameList, so the two must keep the same order and length
	/// (45 entries each).
	/// </summary>
	private enum eObject
	{
		FRIEND_APPLY_BTN,
		FRIEND_CLAP_BTN,
		FRIEND_ADMIN_BTN,
		FRIEND_GIFT_BTN,
		FRIEND_CLAPLOG_BTN,
		FRIEND_REGIST_POPUP,
		FRIEND_REGIST_POPUP_TEXT,
		FRIEND_ROOM_POPUP,
		FRIEND_ROOM_POPUP_TEXT,
		FRIEND_FB_NAME,
		FRIEND_RANK,
		FRIEND_NAME,
		FRIEND_FB_IMG,
		FRIEND_FB_MARK,
		FRIEND_ADMIN,
		FRIEND_GIFT_BTN_TEXT,
		GIFT_NUM,
		GIFT_ICON_TEXTURE,
		GIFT_POPUP,
		GIFT_POPUP_SEND,
		GIFT_POPUP_ICON_TEXTURE,
		GIFT_POPUP_ICON_TEXTURE2,
		GIFT_POPUP_MESSAGE,
		GIFT_POPUP_NUM,
		GIFT_POPUP_NUMTEXT,
		GIFT_POPUP_CANCEL,
		GIFT_POPUP_DECADE,
		GIFT_POPUP_SENT,
		GIFT_POPUP_SENT_MESSAGE1,
		GIFT_POPUP_SENT_MESSAGE2,
		GIFT_POPUP_SENT_OK,
		GIFT_POPUP_ICON_TEXTURE3,
		RANKING_BTN,
		DECO_GIFTICON,
		CAMERA,
		PICKEL_ROOT,
		PICKEL_COLLIDER,
		FRIEND_ICON,
		GIFT_BONUS,
		GIFT_BONUS_MESSAGE,
		GIFT_BONUS_NUM,
		GIFT_BONUS_SENT,
		GIFT_BONUS_MESSAGE_SENT,
		GIFT_BONUS_NUM_SENT,
		GO_STAGESELECT
	}

	private const int GET_STONE_NUM_FRIEND = 20;

	private const int GET_STONE_NUM_OTHER = 5;

	/// <summary>
	/// Target room id, cast to int and passed to ApplauseSend together with UserId.
	/// </summary>
	public static long RoomId;

	/// <summary>
	/// Gets button messages in the Admin and ClapLog phases. CloseAdmin and release remove and null
	/// it.
	/// </summary>
	private ManageObject childManager_;

	private ePhase phase_;

	private eMainPhase main_phase_;

	private eNetPhase net_phase_;

	private GameObject adminButtonLamp_;

	private GameObject clapLogButtonLamp_;

	/// <summary>
	/// Gift amount for the next send request, computed in updateGiftInfo. A value of zero disables
	/// both the gift button and the popup's decide button.
	/// </summary>
	private int sendGiftSum;

	private UILabel haveGiftNumLabel;

	private UIButton giftPopupDecide;

	private EventInfo eventInfo_;

	/// <summary>
	/// Rewards returned after a gift send. When it is non-empty it drives the GiftReward_Init
	/// popup, and it is reset to null once that popup has run.
	/// </summary>
	private List<EventReward> getRewardList;

	private GameObject getRewardObj;

	private EventMainUI_SubWindow_GetReward getRewardScript_;

	private FriendWindow friendWindow_;

	private ObjectMissionAchieve MissionAchieve_;

	private DecoGiftIcon DecoGiftIcon_;

	/// <summary>
	/// Child object names bound by setChildObjectList and looked up through getChildObject with an
	/// eObject index.
	/// </summary>
	private string[] objectNameList = new string[45]
	{
		"friend_fr_menu_apply_btn", "friend_fr_menu_clap_btn", "friend_fr_menuu_frd_btn", "friend_fr_menu_gift_btn", "friend_fr_menu_claplog_btn", "friend_fr_a", "friend_fr_a_win_txt_00", "friend_fr_b", "friend_fr_b_win_txt_00", "friend_fr_fb_name",
		"friend_fr_rank_level", "friend_fr_name", "friend_fr_fb_img", "friend_fr_fb_empty_tex", "friend_admi", "friend_fr_menu_gift_btn_label", "label_event_have_gift", "item_icon_texture", "friend_gift_dialog_panel", "friend_gift_dialog_box01",
		"item_icon_dialog_texture", "item_icon_dialog_texture2", "event_send_gift_label", "event_have_gift_label", "event_have_gift_txt", "friend_gift_dialog_nobutton", "friend_gift_dialog_yesbutton", "friend_gift_dialog_box02", "event_sent_friend_label", "event_sent_gift_label",
		"friend_gift_box02_OKbutton", "item_icon_dialog_texture3", "friend_ranking_btn", "friend_fr_icon_btn01", "Camera", "friend_pickel", "friend_pickel_base", "friend_fr_win_friend_mark", "friend_gift_bonus01", "friend_gift_bonus01_label00",
		"friend_gift_bonus01_label01", "friend_gift_bonus02", "friend_gift_bonus02_label00", "friend_gift_bonus02_label01", "friend_stage_btn"
	};

	private CommonDialog Dialog_;

	/// <summary>
	/// Replaced with UserInfo_Event.HaveGiftNum whenever updateGiftInfo runs during a gift event.
	/// </summary>
	private int haveGiftNum = 100;

	/// <summary>
	/// An empty id skips the icon download and shows the sprite placeholder instead of the texture.
	/// </summary>
	private string facebookID_ = string.Empty;

	private List<bool> getList_Log = new List<bool>();

	/// <summary>
	/// Tells release to clear FRIEND_GO_GIFT_STAGESELECT. Only the Door button sets it to false, so
	/// the flag survives a move to another friend room.
	/// </summary>
	private bool isRemoveGiftStageFlag = true;

	/// <summary>
	/// Target player id for the friend, applause and gift requests. It is cast to int on each call.
	/// </summary>
	public static long UserId = 1001L;

	/// <summary>
	/// Binds the child objects, fills them from the visited player's data, and hides the gift
	/// button until SetEvent decides whether a gift event applies. It then builds the FriendWindow
	/// once, hidden, for both the friend list and the applause log.
	/// </summary>
	public override void initialize()
	{
		setChildObjectList(objectNameList);
		updateUserInfo();
		getChildObject((int)eObject.FRIEND_GIFT_BTN).SetActive(false);
		// The ranking button shows only when FLAG_PLACEMENT_ROOM is set. The flag is removed on
		// the next line, so it applies to this entry alone.
		getChildObject((int)eObject.RANKING_BTN).SetActive(Common.Flag.Get(Common.eFlag.FLAG_PLACEMENT_ROOM));
		Common.Flag.Remove(Common.eFlag.FLAG_PLACEMENT_ROOM);
		ButtonMessage.Attach(getChildObject((int)eObject.RANKING_BTN), (int)eButtonId.Ranking);
		ButtonMessage.Attach(getChildObject((int)eObject.DECO_GIFTICON), (int)eButtonId.ReceiveGift);
		ButtonMessage.Attach(getChildObject((int)eObject.GO_STAGESELECT), (int)eButtonId.GoStageSelect);
		// The prefab is loaded from Resources and parented under the camera object.
		friendWindow_ = NGUITools.AddChild(getChildObject((int)eObject.CAMERA), Resources.Load("Prefabs/decoration/admin_friend_list_test") as GameObject).GetComponent<FriendWindow>();
		friendWindow_.initialize();
		friendWindow_.gameObject.SetActive(false);
	}

	/// <summary>
	/// Refreshes every profile widget from FriendData.MoveRoomData and does nothing when that
	/// record is null.
	/// </summary>
	public void updateUserInfo()
	{
		FriendData.Data moveRoomData = FriendData.MoveRoomData;
		if (moveRoomData == null)
		{
			return;
		}
		facebookID_ = moveRoomData.idFB_;
		getChildObject((int)eObject.FRIEND_FB_NAME).GetComponent<UILabel>().text = moveRoomData.nameFB;
		getChildObject((int)eObject.FRIEND_NAME).GetComponent<UILabel>().text = moveRoomData.name;
		getChildObject((int)eObject.FRIEND_RANK).GetComponent<UILabel>().text = moveRoomData.rank.ToString();
		getChildObject((int)eObject.FRIEND_FB_MARK).SetActive(moveRoomData.isSNS);
		// A non-empty Facebook id shows the texture that FacebookIconLoad fills; otherwise only
		// the sprite placeholder is enabled.
		bool flag = !string.IsNullOrEmpty(facebookID_);
		getChildObject((int)eObject.FRIEND_FB_IMG).GetComponent<UITexture>().enabled = flag;
		UISprite component = getChildObject((int)eObject.FRIEND_FB_IMG).GetComponent<UISprite>();
		if (component != null)
		{
			component.enabled = !flag;
		}
		// Applying is disabled when the players are already friends or in the FRI_APPL state.
		// updateButtonEnable repeats this rule later.
		if (moveRoomData.status == FriendData.eFriendStatus.FRIEND || moveRoomData.status == FriendData.eFriendStatus.FRI_APPL)
		{
			getChildObject((int)eObject.FRIEND_APPLY_BTN).GetComponent<UIButton>().isEnabled = false;
		}
		else
		{
			getChildObject((int)eObject.FRIEND_APPLY_BTN).GetComponent<UIButton>().isEnabled = true;
		}
		adminButtonLamp_ = Common.GetChildObject(getChildObject((int)eObject.FRIEND_ADMIN_BTN), "select_sprite");
		clapLogButtonLamp_ = Common.GetChildObject(getChildObject((int)eObject.FRIEND_CLAPLOG_BTN), "select_sprite");
		adminButtonLamp_.SetActive(false);
		clapLogButtonLamp_.SetActive(false);
		// The coroutine runs on the scene manager's MonoBehaviour because this class starts it
		// through that script.
		SystemRoot.SceneManagerScript.StartCoroutine(FacebookIconLoad());
		updateButtonEnable();
		FriendRoomPickelList component2 = getChildObject((int)eObject.PICKEL_ROOT).GetComponent<FriendRoomPickelList>();
		component2.SetUserData(moveRoomData, getChildObject((int)eObject.PICKEL_COLLIDER).GetComponent<BoxCollider>(), getChildObject((int)eObject.CAMERA).GetComponent<Camera>());
		getChildObject((int)eObject.FRIEND_ICON).SetActive(FriendData.MoveRoomData.IsFriend());
		// The stage-select shortcut follows FRIEND_GO_GIFT_STAGESELECT. release clears that flag
		// unless the room was left through the door.
		getChildObject((int)eObject.GO_STAGESELECT).SetActive(Common.Flag.Get(Common.eFlag.FRIEND_GO_GIFT_STAGESELECT));
	}

	/// <summary>
	/// Recomputes the gift counts and button states. bAfterSend forces the sendable amount to zero
	/// right after a successful send. The component references are fetched lazily because SetEvent
	/// can call this method before any other gift code has run.
	/// </summary>
	public void updateGiftInfo(bool bAfterSend)
	{
		if (null == DecoGiftIcon_)
		{
			DecoGiftIcon_ = getChildObject((int)eObject.DECO_GIFTICON).GetComponent<DecoGiftIcon>();
		}
		if (null == giftPopupDecide)
		{
			giftPopupDecide = getChildObject((int)eObject.GIFT_POPUP_DECADE).GetComponent<UIButton>();
		}
		if (null == haveGiftNumLabel)
		{
			haveGiftNumLabel = getChildObject((int)eObject.GIFT_POPUP_NUM).GetComponent<UILabel>();
		}
		bool flag = IsGiftEvent();
		if (flag)
		{
			haveGiftNum = UserInfo_Event.HaveGiftNum;
			getChildObject((int)eObject.GIFT_NUM).GetComponent<UILabel>().text = string.Empty + haveGiftNum;
			haveGiftNumLabel.text = haveGiftNum.ToString("N0");
			// Nothing can be sent when a gift already went to this player today, or just after
			// sending.
			if (FriendData.MoveRoomData.isTodayGift || bAfterSend)
			{
				sendGiftSum = 0;
			}
			else
			{
				// Caps the send at the event maximum. For example, holding 7 with SendGiftMax 10
				// gives 7, and holding 30 gives 10.
				sendGiftSum = Mathf.Min(haveGiftNum, eventInfo_.SendGiftMax);
				getChildObject((int)eObject.GIFT_POPUP_MESSAGE).GetComponent<UILabel>().text = string.Format(Message.Instance.getMessage("friend", 30), sendGiftSum);
			}
			getChildObject((int)eObject.FRIEND_GIFT_BTN).SetActive(true);
			getChildObject((int)eObject.FRIEND_GIFT_BTN).GetComponent<UIButton>().isEnabled = sendGiftSum > 0;
			giftPopupDecide.isEnabled = sendGiftSum > 0;
			// The bonus rate is scaled by 10000 and rounded up. For example, 10 gifts at rate 1500
			// gives 1.5, which becomes 2.
			int num = Mathf.CeilToInt(sendGiftSum * eventInfo_.FriendGiftBonusRate / 10000f);
			// The bonus line shows only for a friend and only when the bonus is at least 1.
			bool flag2 = FriendData.MoveRoomData.IsFriend() && num > 0;
			getChildObject((int)eObject.GIFT_BONUS).SetActive(flag2);
			if (flag2)
			{
				getChildObject((int)eObject.GIFT_BONUS_NUM).GetComponent<UILabel>().text = string.Format(Message.Instance.getMessage("friend", 42), num);
				getChildObject((int)eObject.GIFT_BONUS_MESSAGE).GetComponent<UILabel>().text = Message.Instance.getMessage("friend", 41);
			}
			DecoGiftIcon_.gameObject.SetActive(true);
			DecoGiftIcon_.SetInit();
		}
		else
		{
			getChildObject((int)eObject.FRIEND_GIFT_BTN).SetActive(false);
			// flag is false in this branch, so the gift icon is hidden.
			DecoGiftIcon_.gameObject.SetActive(flag);
		}
	}

	/// <summary>
	/// Coroutine that downloads the visited player's Facebook icon. On a download error the texture
	/// is left unchanged; the WWW object is disposed either way.
	/// </summary>
	private IEnumerator FacebookIconLoad()
	{
		if (string.IsNullOrEmpty(facebookID_))
		{
			yield break;
		}
		string url = GameCommon.GetFacebookIconUrl(facebookID_);
		WWW www = new WWW(url);
		yield return www;
		if (string.IsNullOrEmpty(www.error))
		{
			Texture2D texture = www.texture;
			getChildObject((int)eObject.FRIEND_FB_IMG).GetComponent<UITexture>().mainTexture = texture;
		}
		www.Dispose();
	}

	/// <summary>
	/// Sets up the gift popup's textures, labels and button ids. The popup is turned on while it is
	/// configured and hidden again at the end. It stays hidden when no gift event applies.
	/// </summary>
	private void InitGift()
	{
		if (!IsGiftEvent())
		{
			SetActive_GiftPopup(false);
			return;
		}
		SetActive_GiftPopup(true);
		eventInfo_.SetTexture(EventInfo.eTextureKind.Gift, getChildObject((int)eObject.GIFT_ICON_TEXTURE).GetComponent<UITexture>());
		eventInfo_.SetTexture(EventInfo.eTextureKind.Gift, getChildObject((int)eObject.GIFT_POPUP_ICON_TEXTURE).GetComponent<UITexture>());
		eventInfo_.SetTexture(EventInfo.eTextureKind.Gift, getChildObject((int)eObject.GIFT_POPUP_ICON_TEXTURE2).GetComponent<UITexture>());
		eventInfo_.SetTexture(EventInfo.eTextureKind.Gift, getChildObject((int)eObject.GIFT_POPUP_ICON_TEXTURE3).GetComponent<UITexture>());
		getChildObject((int)eObject.GIFT_POPUP_DECADE).GetComponentInChildren<UILabel>().text = Message.Instance.getMessage("friend", 19);
		getChildObject((int)eObject.GIFT_POPUP_CANCEL).GetComponentInChildren<UILabel>().text = Message.Instance.getMessage("common", 1);
		getChildObject((int)eObject.FRIEND_GIFT_BTN_TEXT).GetComponent<UILabel>().text = Message.Instance.getMessage("friend", 22);
		getChildObject((int)eObject.GIFT_POPUP_NUMTEXT).GetComponent<UILabel>().text = Message.Instance.getMessage("friend", 31);
		// The buttons are given new ids so that the gift button sends GIFT, decide sends YES and
		// cancel sends NO, which the Loop and Gift phases handle.
		getChildObject((int)eObject.FRIEND_GIFT_BTN).GetComponent<ButtonMessage>().buttonId = (int)eButtonId.GIFT;
		getChildObject((int)eObject.GIFT_POPUP_DECADE).GetComponent<ButtonMessage>().buttonId = (int)eButtonId.YES;
		getChildObject((int)eObject.GIFT_POPUP_CANCEL).GetComponent<ButtonMessage>().buttonId = (int)eButtonId.NO;
		ButtonMessage.Attach(getChildObject((int)eObject.GIFT_POPUP_SENT_OK), (int)eButtonId.SENT_OK);
		UserPickel.mountPickelMasterDataList();
		SetActive_GiftPopup(false);
	}

	public override bool isEnd()
	{
		return phase_ == ePhase.End;
	}

	/// <summary>
	/// Clears the gift stage-select flag unless the door exit kept it, then tears down any child
	/// manager before the base release.
	/// </summary>
	public override void release()
	{
		if (isRemoveGiftStageFlag)
		{
			Common.Flag.Remove(Common.eFlag.FRIEND_GO_GIFT_STAGESELECT);
		}
		if (childManager_ != null)
		{
			childManager_.RemoveManage();
			childManager_ = null;
		}
		base.release();
	}

	public override void update()
	{
		switch (main_phase_)
		{
		case eMainPhase.Non:
			update_Phase();
			break;
		case eMainPhase.Net_Init:
			// Records the reward bGet flags just before a gift send is issued.
			if (IsGiftEvent() && phase_ == ePhase.Gift)
			{
				for (int i = 0; i < eventInfo_.RewardList.Count; i++)
				{
					getList_Log.Add(eventInfo_.RewardList[i].bGet);
				}
			}
			// Issues the request for net_phase_ and moves to Net_Wait, so each request is sent
			// once.
			send_api_ctrl();
			main_phase_ = eMainPhase.Net_Wait;
			break;
		case eMainPhase.Net_Wait:
			// Friend request and accept: any status other than OK or ERR keeps polling on the next
			// frame.
			if (net_phase_ == eNetPhase.Acceptance || net_phase_ == eNetPhase.Request)
			{
				if (SystemRoot.Network_Ctrl_.Status == ENetworkStatus.OK)
				{
					// A true result leaves both phases in Net_Wait, so this check runs again each
					// frame until the friend-request result is unlocked.
					if (UpdateActualResultsFriendRequest())
					{
						break;
					}
					net_phase_ = eNetPhase.Non;
					main_phase_ = eMainPhase.Non;
					updateButtonEnable();
				}
				else if (SystemRoot.Network_Ctrl_.Status == ENetworkStatus.ERR)
				{
					// Only the two friend-limit error codes show a popup; any other error returns
					// to Non with no message.
					if (SystemRoot.Network_Ctrl_.Code == ENetworkCode.eErrorId_Player_Friend_Max)
					{
						GameObject gameObject = getChildObject((int)eObject.FRIEND_ROOM_POPUP);
						UILabel component = getChildObject((int)eObject.FRIEND_ROOM_POPUP_TEXT).GetComponent<UILabel>();
						component.text = "フレンドが上限です。";
						phase_ = ePhase.Popup;
						gameObject.SetActive(true);
					}
					else if (SystemRoot.Network_Ctrl_.Code == ENetworkCode.eErrorId_Target_Friend_Max)
					{
						GameObject gameObject2 = getChildObject((int)eObject.FRIEND_ROOM_POPUP);
						UILabel component2 = getChildObject((int)eObject.FRIEND_ROOM_POPUP_TEXT).GetComponent<UILabel>();
						component2.text = "相手のフレンド数が上限に達しています。";
						phase_ = ePhase.Popup;
						gameObject2.SetActive(true);
					}
					net_phase_ = eNetPhase.Non;
					main_phase_ = eMainPhase.Non;
				}
			}
			else if (phase_ == ePhase.Gift)
			{
				if (SystemRoot.Network_Ctrl_.Status == ENetworkStatus.OK)
				{
					if (IsGiftEvent())
					{
						// After a successful send, the reward list is taken from the event data
						// and the popup switches to its "sent" view with the amounts from the
						// response.
						getRewardList = UserInfo_Event.EventRewardGetList;
						// main_phase_ stays Net_Wait here. Since phase_ is no longer Gift, the
						// next frame takes the last branch, which resets both phases once
						// NetworkConnect_END reports done.
						phase_ = ePhase.SentGift;
						SetActive_GiftPopup(true, false);
						SetLabel_SentGift(FriendData.MoveRoomData.name, UserInfo_Event.SendGiftNum, FriendData.MoveRoomData.IsFriend(), UserInfo_Event.SendGiftBonus);
						updateGiftInfo(true);
					}
					else
					{
						phase_ = ePhase.Loop;
					}
				}
				else if (SystemRoot.Network_Ctrl_.Status == ENetworkStatus.ERR)
				{
					if (SystemRoot.Network_Ctrl_.Code == ENetworkCode.eErrorId_Gift_Point_Max)
					{
						phase_ = ePhase.Popup;
						getChildObject((int)eObject.FRIEND_ROOM_POPUP_TEXT).GetComponent<UILabel>().text = "ギフトの値が不正です。";
						getChildObject((int)eObject.FRIEND_ROOM_POPUP).SetActive(true);
					}
					else
					{
						phase_ = ePhase.Loop;
					}
				}
			}
			else
			{
				// Covers applause, rejection and the end of a gift send, all waiting on
				// NetworkConnect_END rather than on Status.
				if (!SystemRoot.Network_Ctrl_.NetworkConnect_END())
				{
					break;
				}
				if (UpdateActualResultsFriendRequest())
				{
					break;
				}
				if (net_phase_ == eNetPhase.Clap_hand)
				{
					GameObject gameObject3 = getChildObject((int)eObject.FRIEND_ROOM_POPUP);
					UILabel component3 = getChildObject((int)eObject.FRIEND_ROOM_POPUP_TEXT).GetComponent<UILabel>();
					FriendData.Data moveRoomData = FriendData.MoveRoomData;
					// A non-zero other_player_id means the applause counted. The message shows 20
					// for a friend and 5 otherwise; a zero id shows the "already applauded" text.
					if (SystemRoot.Network_Ctrl_.paramReceiveApplauseSend.user.other_player_id != 0)
					{
						int num = ((moveRoomData.status == FriendData.eFriendStatus.FRIEND) ? 20 : 5);
						component3.text = string.Format(friendMessage(message.e_friend.FRIEND_APPLAUSE), moveRoomData.name, num);
						playSE(SoundManager.eSe.RESULT_COUNT_END);
						// Marks today's applause so that updateButtonEnable disables the clap
						// button.
						FriendData.MoveRoomData.isTodayApplause = true;
					}
					else
					{
						component3.text = string.Format(friendMessage(message.e_friend.FRIEND_ALREADY_APPLAUSE), moveRoomData.name);
					}
					phase_ = ePhase.Popup;
					gameObject3.SetActive(true);
				}
				net_phase_ = eNetPhase.Non;
				main_phase_ = eMainPhase.Non;
				updateButtonEnable();
			}
			break;
		// When the friend list window reports it has ended, it is hidden, the buttons it disabled
		// are restored and control returns to Non.
		case eMainPhase.Friend_List:
			if (friendWindow_.IsEnd())
			{
				friendWindow_.gameObject.SetActive(false);
				updateButtonEnable();
				net_phase_ = eNetPhase.Non;
				main_phase_ = eMainPhase.Non;
			}
			break;
		case eMainPhase.ClapLog_List:
			if (friendWindow_.IsEnd())
			{
				CloseClapLog();
				net_phase_ = eNetPhase.Non;
				main_phase_ = eMainPhase.Non;
			}
			break;
		}
	}

	/// <summary>
	/// Steps ePhase while no network or list work is pending. Gift and SentGift do nothing here and
	/// wait for button input or the network result.
	/// </summary>
	private void update_Phase()
	{
		switch (phase_)
		{
		case ePhase.Gift:
			break;
		case ePhase.GiftReward_Init:
			// If the popup cannot be created while rewards are still pending, the phase stays
			// GiftReward_Init and retries on the next frame.
			if (SetGiftRewardPopup())
			{
				phase_ = ePhase.GiftReward_Wait;
			}
			else if (getRewardList == null || getRewardList.Count <= 0)
			{
				getRewardList = null;
				phase_ = ePhase.Loop;
			}
			break;
		case ePhase.GiftReward_Wait:
			if (getRewardScript_.IsEnd())
			{
				UnityEngine.Object.Destroy(getRewardObj);
				// Unity's Destroy is deferred, so the next state waits until the object compares
				// equal to null before moving on.
				phase_ = ePhase.GiftReward_DestroyWait;
			}
			break;
		case ePhase.GiftReward_DestroyWait:
			if (null == getRewardObj)
			{
				if (null != getRewardScript_)
				{
					UnityEngine.Object.Destroy(getRewardScript_);
				}
				getRewardList = null;
				phase_ = ePhase.Loop;
			}
			break;
		case ePhase.Achieve_in:
			// Creates the mission-achievement display, then polls it in Achieve_loop.
			MissionAchieveInitialize();
			phase_ = ePhase.Achieve_loop;
			break;
		case ePhase.Achieve_loop:
			// When the achievement display finishes, pending gift rewards are shown next;
			// otherwise the room returns to Loop.
			if (MissionAchieveProc())
			{
				phase_ = ePhase.Loop;
				if (getRewardList != null && getRewardList.Count > 0)
				{
					phase_ = ePhase.GiftReward_Init;
				}
			}
			break;
		case ePhase.SentGift:
			break;
		case ePhase.ReceiveGiftList_Init:
		{
			// The gift history prefab is added first. The phase waits on it only when a gift event
			// exists.
			NGUITools.AddChild(getGameObject(), Resources.Load("Prefabs/decoration/gift_history_list") as GameObject);
			EventInfo giftEvent_OnlyOne = EventListMng.GetGiftEvent_OnlyOne();
			if (giftEvent_OnlyOne != null)
			{
				EventMainUI_GiftList.GetInst().SetInfo(EventListMng.GetGiftEvent_OnlyOne());
				phase_ = ePhase.ReceiveGiftList_Wait;
			}
			else
			{
				phase_ = ePhase.Loop;
			}
			break;
		}
		case ePhase.ReceiveGiftList_Wait:
			if (EventMainUI_GiftList.GetInst().IsEnd())
			{
				// Choosing to visit a friend from the gift list asks the scene manager to change
				// the friend room. The list is then killed and the gift icon refreshed.
				if (EventMainUI_GiftList.GetInst().GetClickedButton() == EventMainUI_GiftList.eButtonKind.GoFriendRoom)
				{
					sendMessage(SceneManager.eSendMessage.ChangeFriendRoom);
				}
				EventMainUI_GiftList.GetInst().Kill();
				phase_ = ePhase.Loop;
				if (null != DecoGiftIcon_)
				{
					DecoGiftIcon_.SetInit();
				}
			}
			break;
		case ePhase.GotoGiftStageSelect_NetInit:
			// Requests world info for event worlds before the stage select opens.
			SystemRoot.Network_Ctrl_.MapWorldInfo(WorldInfo.eWorldType.Event);
			phase_ = ePhase.GotoGiftStageSelect_NetWait;
			break;
		case ePhase.GotoGiftStageSelect_NetWait:
			if (SystemRoot.Network_Ctrl_.NetworkConnect_END())
			{
				phase_ = ePhase.StageAssetDL_Init;
			}
			break;
		case ePhase.StageAssetDL_Init:
		{
			// Sets UserInfo.PlayWorld, PlayWorldType and PlayEvent before the lookup and the asset
			// name list, which read those values. A missing event or world leads to the
			// event-ended dialog.
			EventInfo giftEvent_OnlyOne = EventListMng.GetGiftEvent_OnlyOne(false);
			if (giftEvent_OnlyOne != null)
			{
				UserInfo.PlayWorld = giftEvent_OnlyOne.WorldID;
				UserInfo.PlayWorldType = WorldInfo.eWorldType.Event;
				UserInfo.PlayEvent = giftEvent_OnlyOne.EventID;
				if (UserInfo.GetWorldInfo(UserInfo.PlayWorld, UserInfo.PlayWorldType, UserInfo.PlayEvent) == null)
				{
					phase_ = ePhase.EventEnd_Dialog_Init;
				}
				else
				{
					string[] playWorldAssetNameList = AssetManager.getPlayWorldAssetNameList();
					// The download starts only when there are assets to fetch. StageAssetDL_Wait
					// then polls IsRequestEndAll either way.
					if (playWorldAssetNameList != null && playWorldAssetNameList.Length > 0)
					{
						SystemRoot.AssetManagerScript.AssetBandleDataLoad(playWorldAssetNameList, true, true);
					}
					phase_ = ePhase.StageAssetDL_Wait;
				}
			}
			else
			{
				phase_ = ePhase.EventEnd_Dialog_Init;
			}
			break;
		}
		case ePhase.StageAssetDL_Wait:
			if (SystemRoot.AssetManagerScript.IsRequestEndAll())
			{
				// Changes to the stage select and ends this scene object.
				SystemRoot.SceneManagerScript.sendMessage(SceneManager.eSendMessage.ChangeScene, define.eScenes.StageSelect);
				phase_ = ePhase.End;
			}
			break;
		case ePhase.EventEnd_Dialog_Init:
			CreateCommonDialog(Message.Instance.getMessage("eventui", 14));
			phase_ = ePhase.EventEnd_Dialog_Wait;
			break;
		case ePhase.EventEnd_Dialog_Wait:
			// Returns to Loop once the player closes the event-ended dialog.
			if (!Dialog_.isOpen())
			{
				Dialog_.Destroy();
				Dialog_ = null;
				phase_ = ePhase.Loop;
			}
			break;
		}
	}

	/// <summary>
	/// Sends the one network request chosen by net_phase_; Non sends nothing. The result is polled
	/// in the Net_Wait branch of update.
	/// </summary>
	private void send_api_ctrl()
	{
		switch (net_phase_)
		{
		case eNetPhase.Non:
			break;
		case eNetPhase.Request:
			SystemRoot.Network_Ctrl_.FriendRequest((int)UserId);
			break;
		case eNetPhase.Clap_hand:
			SystemRoot.Network_Ctrl_.ApplauseSend((int)UserId, (int)RoomId);
			break;
		case eNetPhase.Acceptance:
			SystemRoot.Network_Ctrl_.FriendAllow((int)UserId);
			break;
		case eNetPhase.Rejection:
			SystemRoot.Network_Ctrl_.FriendReject((int)UserId);
			break;
		case eNetPhase.SendGift:
			if (IsGiftEvent())
			{
				// The reward list is cleared before sending; Net_Wait reads it again after the
				// send succeeds.
				UserInfo_Event.EventRewardGetList = null;
				// Ranking-type gift exchange events use a separate send call with the same
				// arguments.
				if (eventInfo_.EventKind == eEventKind.GiftExchangeRanking)
				{
					SystemRoot.Network_Ctrl_.EventSendPointRanking(eventInfo_.EventID, sendGiftSum, (int)UserId);
				}
				else
				{
					SystemRoot.Network_Ctrl_.EventSendPoint(eventInfo_.EventID, sendGiftSum, (int)UserId);
				}
			}
			break;
		}
	}

	private void playSE(SoundManager.eSe seId)
	{
		SystemRoot.SoundManagerScript.SePlay(seId);
	}

	/// <summary>
	/// Ids not listed here, such as GIFT, SENT_OK and GoStageSelect, play no sound. Door plays two
	/// sounds in a row.
	/// </summary>
	private void playButtonSound(eButtonId btnId)
	{
		switch (btnId)
		{
		case eButtonId.Apply:
		case eButtonId.Clap:
		case eButtonId.Ranking:
		case eButtonId.ReceiveGift:
		case eButtonId.YES:
			playSE(SoundManager.eSe.BUTTON_INPUT);
			break;
		case eButtonId.Home:
		case eButtonId.NO:
		case eButtonId.CLOSE:
			playSE(SoundManager.eSe.BUTTON_CANCEL);
			break;
		case eButtonId.Door:
			playSE(SoundManager.eSe.BUTTON_INPUT);
			playSE(SoundManager.eSe.DOOR_OPEN);
			break;
		case eButtonId.Admin:
		case eButtonId.ClapLog:
			playSE(SoundManager.eSe.WINDOW_OPEN);
			break;
		}
	}

	/// <summary>
	/// While a list window is open, every button goes to friendWindow_, and only the "other friend"
	/// reaction is acted on here. Otherwise the button is handled by the current ePhase, then the
	/// generic button sound plays.
	/// </summary>
	public override void receiveButtonMessage(int sceneId, int buttonId, int subId)
	{
		if (main_phase_ == eMainPhase.Friend_List)
		{
			switch (friendWindow_.receiveButtonMessage_friend(sceneId, buttonId, subId))
			{
			case FriendWindow.eReaction.SendMessage_OtherFriend:
				sendMessage(SceneManager.eSendMessage.ChangeFriendRoom);
				break;
			}
			playButtonSound((eButtonId)buttonId);
			return;
		}
		if (main_phase_ == eMainPhase.ClapLog_List)
		{
			switch (friendWindow_.receiveButtonMessage_clap(sceneId, buttonId, subId))
			{
			case FriendWindow.eReaction.SendMessage_OtherFriend:
				sendMessage(SceneManager.eSendMessage.ChangeFriendRoom);
				break;
			}
			playButtonSound((eButtonId)buttonId);
			return;
		}
		switch (phase_)
		{
		case ePhase.Popup:
			switch ((eButtonId)buttonId)
			{
			case eButtonId.CLOSE:
				getChildObject((int)eObject.FRIEND_ROOM_POPUP).SetActive(false);
				phase_ = ePhase.Loop;
				if (phase_ == ePhase.Loop)
				{
					phase_ = ePhase.Achieve_in;
				}
				else if (getRewardList != null && getRewardList.Count > 0)
				{
					phase_ = ePhase.GiftReward_Init;
				}
				break;
			}
			break;
		case ePhase.Regist:
			switch ((eButtonId)buttonId)
			{
			// SendRegist updates the local status and shows the result popup before the accept
			// request is queued on the next line.
			case eButtonId.YES:
				SendRegist();
				main_phase_ = eMainPhase.Net_Init;
				net_phase_ = eNetPhase.Acceptance;
				break;
			case eButtonId.NO:
				// SendReject resets the local status to NONE and shows its popup before the reject
				// request is queued.
				SendReject();
				main_phase_ = eMainPhase.Net_Init;
				net_phase_ = eNetPhase.Rejection;
				break;
			case eButtonId.CLOSE:
				getChildObject((int)eObject.FRIEND_REGIST_POPUP).SetActive(false);
				phase_ = ePhase.Loop;
				break;
			}
			break;
		case ePhase.Admin:
			switch ((eButtonId)buttonId)
			{
			case eButtonId.Admin:
				playSE(SoundManager.eSe.BUTTON_CANCEL);
				// Returns early so that only the cancel sound plays, not the generic button sound
				// as well.
				CloseAdmin();
				return;
			case eButtonId.Home:
				SystemRoot.SceneManagerScript.sendMessage(SceneManager.eSendMessage.ChangeScene, define.eScenes.Decoration);
				break;
			case eButtonId.Ranking:
				SystemRoot.SceneManagerScript.sendMessage(SceneManager.eSendMessage.ChangeScene, define.eScenes.Decoration);
				Common.Flag.Set(Common.eFlag.FLAG_PLACEMENT_RANKING_FRONT);
				break;
			default:
				childManager_.receiveButtonMessage(sceneId, buttonId, subId);
				break;
			}
			break;
		case ePhase.Loop:
			switch ((eButtonId)buttonId)
			{
			case eButtonId.Home:
				SystemRoot.SceneManagerScript.sendMessage(SceneManager.eSendMessage.ChangeScene, define.eScenes.Decoration);
				break;
			case eButtonId.Ranking:
				SystemRoot.SceneManagerScript.sendMessage(SceneManager.eSendMessage.ChangeScene, define.eScenes.Decoration);
				Common.Flag.Set(Common.eFlag.FLAG_PLACEMENT_RANKING_FRONT);
				break;
			// The door exit keeps the gift stage-select flag and ends this object right after
			// asking for the Friend scene.
			case eButtonId.Door:
				SystemRoot.SceneManagerScript.sendMessage(SceneManager.eSendMessage.ChangeScene, define.eScenes.Friend);
				isRemoveGiftStageFlag = false;
				phase_ = ePhase.End;
				break;
			case eButtonId.Clap:
				SendClap();
				break;
			case eButtonId.Apply:
				SendFriendApply();
				break;
			case eButtonId.Admin:
				OpenAdmin();
				break;
			case eButtonId.GIFT:
				// Opens the popup in its "send" view; the Gift phase then waits for YES or NO.
				SetActive_GiftPopup(true);
				phase_ = ePhase.Gift;
				break;
			case eButtonId.ClapLog:
				OpenClapLog();
				break;
			case eButtonId.ReceiveGift:
				phase_ = ePhase.ReceiveGiftList_Init;
				break;
			case eButtonId.GoStageSelect:
				phase_ = ePhase.GotoGiftStageSelect_NetInit;
				break;
			}
			break;
		case ePhase.Gift:
			switch ((eButtonId)buttonId)
			{
			// The popup is hidden but phase_ stays Gift, so Net_Wait picks the gift result branch.
			case eButtonId.YES:
				SetActive_GiftPopup(false);
				main_phase_ = eMainPhase.Net_Init;
				net_phase_ = eNetPhase.SendGift;
				break;
			case eButtonId.NO:
				SetActive_GiftPopup(false);
				phase_ = ePhase.Loop;
				break;
			}
			break;
		case ePhase.ClapLog:
			switch ((eButtonId)buttonId)
			{
			case eButtonId.ClapLog:
				playSE(SoundManager.eSe.BUTTON_CANCEL);
				CloseClapLog();
				return;
			case eButtonId.Home:
				SystemRoot.SceneManagerScript.sendMessage(SceneManager.eSendMessage.ChangeScene, define.eScenes.Decoration);
				break;
			case eButtonId.Ranking:
				SystemRoot.SceneManagerScript.sendMessage(SceneManager.eSendMessage.ChangeScene, define.eScenes.Decoration);
				Common.Flag.Set(Common.eFlag.FLAG_PLACEMENT_RANKING_FRONT);
				break;
			default:
				if (childManager_ != null)
				{
					childManager_.receiveButtonMessage(sceneId, buttonId, subId);
				}
				break;
			}
			break;
		case ePhase.SentGift:
			switch ((eButtonId)buttonId)
			{
			case eButtonId.SENT_OK:
				phase_ = ePhase.Loop;
				SetActive_GiftPopup(false);
				if (phase_ == ePhase.Loop)
				{
					phase_ = ePhase.Achieve_in;
				}
				else if (getRewardList != null && getRewardList.Count > 0)
				{
					phase_ = ePhase.GiftReward_Init;
				}
				break;
			}
			break;
		}
		// Reached by every button that did not return early above.
		playButtonSound((eButtonId)buttonId);
	}

	/// <summary>
	/// Reports whether this room is showing a modal view: a list window, the admin phase, the gift
	/// popup or the received-gift list.
	/// </summary>
	public bool IsStopParent()
	{
		switch (main_phase_)
		{
		case eMainPhase.Friend_List:
		case eMainPhase.ClapLog_List:
			return true;
		}
		switch (phase_)
		{
		case ePhase.Admin:
		case ePhase.Gift:
		case ePhase.ReceiveGiftList_Init:
		case ePhase.ReceiveGiftList_Wait:
			return true;
		default:
			return false;
		}
	}

	/// <summary>
	/// Picks the popup text from the friendship status. NONE or APPLAUSE marks the status APPLY
	/// locally and queues a friend request, with the popup shown in the same call. RECEIVE opens
	/// the accept/reject popup instead of the plain one. A status with no case here shows an empty
	/// message.
	/// </summary>
	private void SendFriendApply()
	{
		FriendData.Data moveRoomData = FriendData.MoveRoomData;
		string text = string.Empty;
		bool flag = false;
		switch (moveRoomData.status)
		{
		case FriendData.eFriendStatus.NONE:
		case FriendData.eFriendStatus.APPLAUSE:
			moveRoomData.status = FriendData.eFriendStatus.APPLY;
			text = string.Format(friendMessage(message.e_friend.FRIEND_REQUEST), moveRoomData.name);
			net_phase_ = eNetPhase.Request;
			main_phase_ = eMainPhase.Net_Init;
			break;
		case FriendData.eFriendStatus.FRIEND:
		case FriendData.eFriendStatus.FRI_APPL:
			text = string.Format(friendMessage(message.e_friend.FRIEND_ALREADY_APPLY), moveRoomData.name);
			break;
		case FriendData.eFriendStatus.APPLY:
			text = string.Format(friendMessage(message.e_friend.FRIEND_ALREADY_REQUEST), moveRoomData.name);
			break;
		case FriendData.eFriendStatus.RECEIVE:
			text = string.Format(friendMessage(message.e_friend.FRIEND_ALREADY_RECEIVE), moveRoomData.name);
			flag = true;
			break;
		case FriendData.eFriendStatus.BLOCK:
			text = "ブロック中のため、\n申請出来ませんでした。";
			break;
		}
		if (flag)
		{
			phase_ = ePhase.Regist;
			getChildObject((int)eObject.FRIEND_REGIST_POPUP_TEXT).GetComponent<UILabel>().text = text;
			getChildObject((int)eObject.FRIEND_REGIST_POPUP).SetActive(true);
		}
		else
		{
			phase_ = ePhase.Popup;
			getChildObject((int)eObject.FRIEND_ROOM_POPUP_TEXT).GetComponent<UILabel>().text = text;
			getChildObject((int)eObject.FRIEND_ROOM_POPUP).SetActive(true);
		}
	}

	/// <summary>
	/// Apply and clap are disabled while the list is open; updateButtonEnable restores them when
	/// the Friend_List state ends.
	/// </summary>
	private void OpenAdmin()
	{
		main_phase_ = eMainPhase.Friend_List;
		friendWindow_.gameObject.SetActive(true);
		friendWindow_.SetPhase(FriendWindow.eViewType.FriendList);
		getChildObject((int)eObject.FRIEND_APPLY_BTN).GetComponent<UIButton>().isEnabled = false;
		getChildObject((int)eObject.FRIEND_CLAP_BTN).GetComponent<UIButton>().isEnabled = false;
	}

	/// <summary>
	/// Returns false and leaves phase_ unchanged when there is no child manager; in that case only
	/// the admin panel is hidden.
	/// </summary>
	private bool CloseAdmin()
	{
		getChildObject((int)eObject.FRIEND_ADMIN).SetActive(false);
		if (childManager_ == null)
		{
			return false;
		}
		childManager_.RemoveManage();
		childManager_ = null;
		phase_ = ePhase.Loop;
		updateButtonEnable();
		adminButtonLamp_.SetActive(false);
		return true;
	}

	private void OpenClapLog()
	{
		main_phase_ = eMainPhase.ClapLog_List;
		friendWindow_.gameObject.SetActive(true);
		friendWindow_.SetPhase(FriendWindow.eViewType.ClapList);
		getChildObject((int)eObject.FRIEND_APPLY_BTN).GetComponent<UIButton>().isEnabled = false;
		getChildObject((int)eObject.FRIEND_CLAP_BTN).GetComponent<UIButton>().isEnabled = false;
	}

	/// <summary>
	/// Hides the shared window, restores the room buttons and turns the lamp off. It always returns
	/// true.
	/// </summary>
	private bool CloseClapLog()
	{
		friendWindow_.gameObject.SetActive(false);
		updateButtonEnable();
		clapLogButtonLamp_.SetActive(false);
		return true;
	}

	/// <summary>
	/// Sets the status to FRIEND locally before the accept request is sent, then replaces the
	/// accept/reject popup with the result popup.
	/// </summary>
	private void SendRegist()
	{
		FriendData.Data data = FriendData.MoveRoomData;
		data.status = FriendData.eFriendStatus.FRIEND;
		phase_ = ePhase.Popup;
		getChildObject((int)eObject.FRIEND_REGIST_POPUP).SetActive(false);
		getChildObject((int)eObject.FRIEND_ROOM_POPUP_TEXT).GetComponent<UILabel>().text = string.Format(friendMessage(message.e_friend.FRIEND_ALLOW), data.name);
		getChildObject((int)eObject.FRIEND_ROOM_POPUP).SetActive(true);
	}

	private void SendReject()
	{
		FriendData.Data data = FriendData.MoveRoomData;
		data.status = FriendData.eFriendStatus.NONE;
		phase_ = ePhase.Popup;
		getChildObject((int)eObject.FRIEND_REGIST_POPUP).SetActive(false);
		getChildObject((int)eObject.FRIEND_ROOM_POPUP_TEXT).GetComponent<UILabel>().text = string.Format(friendMessage(message.e_friend.FRIEND_REJECT), data.name);
		getChildObject((int)eObject.FRIEND_ROOM_POPUP).SetActive(true);
	}

	private void SendClap()
	{
		net_phase_ = eNetPhase.Clap_hand;
		main_phase_ = eMainPhase.Net_Init;
	}

	private string friendMessage(message.e_friend msgId)
	{
		return Message.Instance.getMessage("friend", (int)msgId);
	}

	/// <summary>
	/// bBeforeSend picks the "send" or "sent" sub-panel. Hiding the popup leaves the sub-panels as
	/// they were.
	/// </summary>
	private void SetActive_GiftPopup(bool bFlag, bool bBeforeSend = true)
	{
		getChildObject((int)eObject.GIFT_POPUP).SetActive(bFlag);
		if (bFlag)
		{
			getChildObject((int)eObject.GIFT_POPUP_SEND).SetActive(bBeforeSend);
			getChildObject((int)eObject.GIFT_POPUP_SENT).SetActive(!bBeforeSend);
		}
	}

	private void SetLabel_SentGift(string strUserName, int iSendNum, bool bFriend, int iBonusNum)
	{
		// The sent-view bonus line shows only when a bonus came back and the visited player is a
		// friend.
		bool flag = iBonusNum > 0 && FriendData.MoveRoomData.IsFriend();
		getChildObject((int)eObject.GIFT_BONUS_SENT).SetActive(flag);
		if (flag)
		{
			getChildObject((int)eObject.GIFT_BONUS_NUM_SENT).GetComponent<UILabel>().text = string.Format(Message.Instance.getMessage("friend", 42), iBonusNum);
			getChildObject((int)eObject.GIFT_BONUS_MESSAGE_SENT).GetComponent<UILabel>().text = Message.Instance.getMessage("friend", 41);
		}
		getChildObject((int)eObject.GIFT_POPUP_SENT_MESSAGE1).GetComponent<UILabel>().text = string.Format(Message.Instance.getMessage("friend", 28), FriendData.MoveRoomData.name);
		getChildObject((int)eObject.GIFT_POPUP_SENT_MESSAGE2).GetComponent<UILabel>().text = string.Format(Message.Instance.getMessage("friend", 29), UserInfo_Event.SendGiftNum);
	}

	/// <summary>
	/// Gift features need an event from SetEvent and a tool unlock rank of at least
	/// TOOL_UNLOCK_RANK_4.
	/// </summary>
	private bool IsGiftEvent()
	{
		if (eventInfo_ == null)
		{
			return false;
		}
		if (UserInfo.UnlockToolRank < TOOL_UNLOCK_RANK.TOOL_UNLOCK_RANK_4)
		{
			return false;
		}
		return true;
	}

	/// <summary>
	/// True only for a friend request whose FRIEND_REQUEST result is not yet unlocked. Callers stay
	/// in Net_Wait and check again on the next frame.
	/// </summary>
	private bool UpdateActualResultsFriendRequest()
	{
		if (net_phase_ == eNetPhase.Request && !ActualResultsManager.Instance.CheckUnlock(eActualResults.FRIEND_REQUEST))
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Stores the event, then updates the counts before InitGift sets up textures and labels. A
	/// null info hides the gift button and icon.
	/// </summary>
	public void SetEvent(EventInfo info)
	{
		eventInfo_ = info;
		updateGiftInfo(false);
		InitGift();
	}

	/// <summary>
	/// Creates the reward popup for getRewardList and replaces any leftover one. It returns true
	/// only when the prefab has the reward script; otherwise the new object is destroyed and false
	/// is returned.
	/// </summary>
	private bool SetGiftRewardPopup()
	{
		if (getRewardList == null || getRewardList.Count <= 0)
		{
			return false;
		}
		if ((bool)getRewardScript_ || (bool)getRewardObj)
		{
			UnityEngine.Object.Destroy(getRewardObj);
			getRewardObj = null;
			getRewardScript_ = null;
		}
		getRewardObj = NGUITools.AddChild(getGameObject(), Resources.Load("Prefabs/event/reward_get_dialog") as GameObject);
		if ((bool)getRewardObj)
		{
			getRewardScript_ = getRewardObj.GetComponent<EventMainUI_SubWindow_GetReward>();
		}
		if ((bool)getRewardScript_)
		{
			getRewardScript_.SetGetReward(getRewardList, eEventKind.GiftExchange);
			return true;
		}
		if (null != getRewardObj)
		{
			UnityEngine.Object.Destroy(getRewardObj);
		}
		return false;
	}

	/// <summary>
	/// Re-applies the apply rule from updateUserInfo. Clap stays enabled until isTodayApplause is
	/// set.
	/// </summary>
	private void updateButtonEnable()
	{
		if (FriendData.MoveRoomData == null)
		{
			return;
		}
		if (FriendData.MoveRoomData.status == FriendData.eFriendStatus.FRIEND || FriendData.MoveRoomData.status == FriendData.eFriendStatus.FRI_APPL)
		{
			getChildObject((int)eObject.FRIEND_APPLY_BTN).GetComponent<UIButton>().isEnabled = false;
		}
		else
		{
			getChildObject((int)eObject.FRIEND_APPLY_BTN).GetComponent<UIButton>().isEnabled = true;
		}
		getChildObject((int)eObject.FRIEND_CLAP_BTN).GetComponent<UIButton>().isEnabled = !FriendData.MoveRoomData.isTodayApplause;
	}

	/// <summary>
	/// Replaces any earlier achievement object so that only one runs at a time.
	/// </summary>
	private void MissionAchieveInitialize()
	{
		if (MissionAchieve_ != null)
		{
			MissionAchieve_.RemoveManage();
			MissionAchieve_ = null;
		}
		MissionAchieve_ = new ObjectMissionAchieve();
		MissionAchieve_.setupObject(define.eManages.DECO_MISSION_ACHIEVE, getGameObject());
		MissionAchieve_.SetActive(true);
	}

	/// <summary>
	/// Returns true at once when no achievement object exists. When the object finishes it is
	/// removed and the reference cleared.
	/// </summary>
	private bool MissionAchieveProc()
	{
		if (MissionAchieve_ == null)
		{
			return true;
		}
		bool result = MissionAchieve_.isEnd();
		if (result)
		{
			MissionAchieve_.RemoveManage();
			MissionAchieve_ = null;
		}
		return result;
	}

	/// <summary>
	/// Destroys any earlier dialog so that only one exists. The parent defaults to this object, and
	/// the dialog uses the parent's layer.
	/// </summary>
	private void CreateCommonDialog(string mes, GameObject parent = null)
	{
		if (Dialog_ != null)
		{
			Dialog_.Destroy();
		}
		if (parent == null)
		{
			parent = getGameObject();
		}
		Dialog_ = GameCommon.CreateCommonDialogClose(string.Empty, mes, parent, true, parent.layer);
	}
}
