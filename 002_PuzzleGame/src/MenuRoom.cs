/*
 * Runs a menu for four saved room slots: it shows a capture of the current room, saves the current
 * layout into a slot, restores a slot into the live room, deletes a slot, zooms a slot preview
 * with a pinch, and opens a social post window. initialize reads each slot's encoded JSON file and
 * PNG capture, and update then steps ePhase: SETUP captures the live room once, and SELECT runs
 * RoomUpdate every frame. receiveButtonMessage only records choices in roomId_, buttonType_,
 * subPhase_ and dialogResult_. RoomUpdate consumes those fields and drives the shared
 * CaptureUpdate sub-machine. subCapturePhase_ must be reset to 0 before each capture run.
 */
using System;
using System.Collections.Generic;
using System.IO;
using LitJson;
using UnityEngine;

public class MenuRoom : ManageObject
{
	/// <summary>
	/// Handler for OnRoomChange, which passes the zero-based slot index being restored.
	/// </summary>
	public delegate void ButtonEvent(int id);

	/// <summary>
	/// Handler for OnRoomRemove, raised just before a saved slot is converted into the live room
	/// data.
	/// </summary>
	public delegate void RoomRemoveEvent();

	private enum ePhase
	{
		INVALID = 0,
		INIT = 1,
		SETUP = 2,
		SELECT = 3,
		END = 4
	}

	/// <summary>
	/// Button ids grouped by tens per action, so the slot index is the id modulo the group start:
	/// USE_BUT_3 = 32, 32 % 30 = 2, which is the third slot.
	/// </summary>
	private enum eButtonId
	{
		NOW_WIN_WINDOW = 1,
		ROOM_WINDOW_START = 10,
		ROOM1_WINDOW = 10,
		ROOM2_WINDOW = 11,
		ROOM3_WINDOW = 12,
		ROOM4_WINDOW = 13,
		DEL_BUT_START = 20,
		DEL_BUT_1 = 20,
		DEL_BUT_2 = 21,
		DEL_BUT_3 = 22,
		DEL_BUT_4 = 23,
		USE_BUT_START = 30,
		USE_BUT_1 = 30,
		USE_BUT_2 = 31,
		USE_BUT_3 = 32,
		USE_BUT_4 = 33,
		CHANGE_BUT_START = 40,
		CHANGE_BUT_1 = 40,
		CHANGE_BUT_2 = 41,
		CHANGE_BUT_3 = 42,
		CHANGE_BUT_4 = 43,
		DIALOG_USE_YES = 100,
		DIALOG_USE_NO = 101,
		DIALOG_CHANGE_YES = 102,
		DIALOG_CHANGE_NO = 103,
		DIALOG_DEL_YES = 104,
		DIALOG_DEL_NO = 105,
		DIALOG_CON_YES = 106,
		DIALOG_CON_NO = 107,
		DIALOG_CLOSE = 108,
		DIALOG_OVERWRITE_YES = 109,
		DIALOG_OVERWRITE_NO = 110,
		TWITTER = 200,
		FACEBOOK = 201,
		INSTAGRAM = 202,
		LINE = 203
	}

	/// <summary>
	/// Indices into objectNameList that are passed to getChildObject, so each value must match the
	/// position of its name in that array.
	/// </summary>
	private enum eObjects
	{
		NOW_TEX = 0,
		WINDOW = 1,
		WINDOW_TEX = 2,
		WINDOW_ROOM_NO = 3,
		WINDOW_1 = 4,
		WINDOW_2 = 5,
		WINDOW_3 = 6,
		WINDOW_4 = 7,
		DIALOG_DEL = 8,
		DIALOG_USE = 9,
		DILAOG_CHANGE = 10,
		DIALOG_OVERWRITE = 11,
		DIALOG_CON = 12,
		DIALOG_DEL_TEXT = 13,
		DIALOG_CHANGE_TEXT = 14,
		DIALOG_USE_TEXT = 15,
		LINE_BUT = 16,
		TWITTER_BUT = 17,
		FACEBOOK_BUT = 18,
		INSTAGRAM_BUT = 19,
		NOWPOS_TEXT = 20,
		DIALOG_OVERRIDE_TEXT = 21,
		DIALOG_DEL_CON_TEXT = 22,
		ZOOM_WINDOW_ROOM_TEXT = 23,
		OVERWRITE_BOX = 24,
		CAT_BOX = 25,
		DEL_BOX = 26,
		USE_BOX = 27,
		CHANGE_BOX = 28,
		CLOSE_BUTTON = 29,
		POST_DIALOG = 30
	}

	/// <summary>
	/// Values held in the int subPhase_; the code assigns them as bare numbers, for example 6 for
	/// DIALOG_DELETE_INIT, so renumbering this enum changes behaviour.
	/// </summary>
	private enum eSubPhase
	{
		INIT = 0,
		SELECT = 1,
		DIALOG_CHANGE_INIT = 2,
		DIALOG_CHANGE_WAIT = 3,
		DIALOG_USE_INIT = 4,
		DIALOG_USE_WAIT = 5,
		DIALOG_DELETE_INIT = 6,
		DIALOG_DELETE_WAIT = 7,
		DIALOG_CON_INIT = 8,
		DIALOG_CON_WAIT = 9,
		UPDATE_CHANGE = 10,
		UPDATE_USE = 11,
		UPDATE_DELETE = 12,
		NET_INIT = 13,
		NET_WAIT = 14,
		SNS_LOOP = 15,
		END = 16
	}

	/// <summary>
	/// Steps of the capture sequence held in subCapturePhase_; END (7) is what IsCaptureUpdateEnd
	/// tests for.
	/// </summary>
	private enum eSubPhaseCapture
	{
		INIT = 0,
		SETUP = 1,
		ASSET_INIT = 2,
		ASSET_WAIT = 3,
		CAPTURE = 4,
		IMAGE_SAVE = 5,
		IMAGE_LOAD = 6,
		END = 7
	}

	private enum eButtonType
	{
		NONE = 0,
		DEL = 1,
		USE = 2,
		CHANGE = 3
	}

	private enum eDialogType
	{
		NONE = 0,
		YES = 1,
		NO = 2
	}

	/// <summary>
	/// Button of one slot window, together with the label shown while enabled and the label shown
	/// while disabled.
	/// </summary>
	private class RoomUIButtonData
	{
		public UIButton but;

		public UILabel onButText;

		public UILabel offButText;

		public RoomUIButtonData()
		{
			but = null;
			onButText = null;
			offButText = null;
		}
	}

	/// <summary>
	/// UI references for one slot window, filled by SetUIData from named children.
	/// </summary>
	private class RoomUIData
	{
		public UITexture capTex;

		public GameObject caution;

		public RoomUIButtonData useBut = new RoomUIButtonData();

		public RoomUIButtonData delBut = new RoomUIButtonData();

		public RoomUIButtonData changeBut = new RoomUIButtonData();

		public RoomUIData()
		{
			capTex = null;
			caution = null;
		}
	}

	public static readonly int DATA_VER = 1;

	private static readonly int ROOM_NUM = 4;

	/// <summary>
	/// Passed to both the encoding call in RoomSave and the decoding call in RoomLoad, so slot
	/// files written with one key are read back only with that same key.
	/// </summary>
	private static readonly int SEED_KEY = 93;

	private ePhase phase_;

	/// <summary>
	/// Holds eSubPhase values as an int; receiveButtonMessage, RoomUpdate and checkAssetLoadError
	/// all write it.
	/// </summary>
	private int subPhase_;

	/// <summary>
	/// Holds eSubPhaseCapture values; it starts at 0 for the SETUP phase and is reset to 0 before
	/// each change or use capture.
	/// </summary>
	private int subCapturePhase_;

	private eButtonType buttonType_;

	private PostWindowManager postWindow_;

	private UITexture nowTex_;

	private UITexture windowTex_;

	private UILabel windowRoomNo_;

	private UILabel dialogDelText_;

	private UILabel dialogChangeText_;

	private UILabel dialogUseText_;

	/// <summary>
	/// Set by receiveButtonMessage and read once by the matching WAIT sub-phase, which resets it to
	/// NONE.
	/// </summary>
	private eDialogType dialogResult_;

	private DecorationCapture decoCap_;

	/// <summary>
	/// True while the zoom window is open; ZoomUpdate only reacts to pinches while it is set.
	/// </summary>
	private bool isScale_;

	private Camera camera_;

	private CommonDialog Dialog_;

	/// <summary>
	/// Set when an asset error dialog is opened, so checkAssetLoadError knows to clean up the
	/// loader and abandon the restore once the dialog closes.
	/// </summary>
	private bool bAssetLoadError;

	/// <summary>
	/// Child object names in eObjects order, 31 entries for values 0 to 30.
	/// </summary>
	private string[] objectNameList = new string[31]
	{
		"room_now_tex", "room_save_big_window", "room_save_big_tex", "big_room_no_label", "room_save_window_1", "room_save_window_2", "room_save_window_3", "room_save_window_4", "room_save_delete_dialog_panel", "room_save_roomcall_dialog_panel",
		"room_save_record_dialog_panel", "room_save_overwrite_dialog_panel", "room_save_final_cat_dialog_panel", "room_save_delete_dialog_box_txt", "room_save_record_dialog_box_txt", "room_save_roomcall_dialog_box_txt", "re_line_Button", "re_twitter_Button", "re_face_Button", "re_instagram_Button",
		"myroom_label", "room_save_overwrite_dialog_box_txt", "room_save_final_cat_dialog_box_txt", "big_room_label", "room_save_overwrite_dialog_box", "room_save_final_cat_dialog_box", "room_save_delete_dialog_box", "room_save_roomcall_dialog_box", "room_save_record_dialog_box", "room_save_cancel_button",
		"post_dialog_panel"
	};

	private RoomUIData[] roomUIdata_ = new RoomUIData[ROOM_NUM];

	/// <summary>
	/// Zero-based slot index of the last slot button pressed; it stays -1 until a slot button is
	/// used.
	/// </summary>
	private int roomId_ = -1;

	/// <summary>
	/// Index 0 is the live room capture; indices 1 to 4 are slots 0 to 3, so a slot's image is at
	/// slot index + 1.
	/// </summary>
	private string[] fileNmae_ = new string[5] { "image0.png", "image1.png", "image2.png", "image3.png", "image4.png" };

	/// <summary>
	/// True when a slot holds saved data; it decides whether tapping the window opens the zoom view
	/// and whether change shows the overwrite dialog.
	/// </summary>
	private bool[] roomEnable_ = new bool[4];

	/// <summary>
	/// Copy of the live room furniture, taken once in initialize, that UPDATE_CHANGE turns into the
	/// room stored in UserInfo.Room.
	/// </summary>
	private UserRoomSave.UserRoomData nowRoom_ = new UserRoomSave.UserRoomData();

	private Room.LocalRoomData[] localRoomData_ = new Room.LocalRoomData[ROOM_NUM];

	public event ButtonEvent OnRoomChange;

	public event RoomRemoveEvent OnRoomRemove;

	/// <summary>
	/// Order matters here: SetupText and RoomLoadAll must run before the slot loop, because the
	/// loop reads localRoomData_[i].use, which RoomLoadAll fills for every slot. Each slot window
	/// is child 4 + i (WINDOW_1 to WINDOW_4). A used slot gets its PNG and enabled delete and use
	/// buttons. A used slot whose list FurnitureDataMaker.IsRoom rejects shows its caution and
	/// keeps use disabled. The change button is not touched here. The Facebook button gets a
	/// message only when GameCommon.IsFacebookPost is true, and is hidden otherwise.
	/// </summary>
	public override void initialize()
	{
		setChildObjectList(objectNameList);
		nowTex_ = getChildObject((int)eObjects.NOW_TEX).GetComponent<UITexture>();
		windowTex_ = getChildObject((int)eObjects.WINDOW_TEX).GetComponent<UITexture>();
		windowRoomNo_ = getChildObject((int)eObjects.WINDOW_ROOM_NO).GetComponent<UILabel>();
		dialogDelText_ = getChildObject((int)eObjects.DIALOG_DEL_TEXT).GetComponent<UILabel>();
		dialogChangeText_ = getChildObject((int)eObjects.DIALOG_CHANGE_TEXT).GetComponent<UILabel>();
		dialogUseText_ = getChildObject((int)eObjects.DIALOG_USE_TEXT).GetComponent<UILabel>();
		SetupText();
		RoomLoadAll();
		// Shows the previous capture of the live room until the SETUP phase replaces it with a
		// fresh one.
		nowTex_.mainTexture = LoadImage(0);
		bool flag = false;
		for (int i = 0; i < roomUIdata_.Length; i++)
		{
			flag = false;
			if (localRoomData_[i].use)
			{
				flag = true;
			}
			roomUIdata_[i] = new RoomUIData();
			SetUIData(getChildObject(4 + i), roomUIdata_[i]);
			roomUIdata_[i].capTex.mainTexture = ((!flag) ? null : LoadImage(i + 1));
			SwitchButtonEnable(eButtonType.DEL, i, flag);
			SwitchButtonEnable(eButtonType.USE, i, flag);
			roomEnable_[i] = flag;
			roomUIdata_[i].caution.SetActive(false);
			if (flag && !Furniture.FurnitureDataMaker.Instance.IsRoom(localRoomData_[i].list))
			{
				roomUIdata_[i].caution.SetActive(true);
				SwitchButtonEnable(eButtonType.USE, i, false);
			}
		}
		decoCap_ = GameObject.Find("DecorationRoot/Camera/camera_cap").GetComponent<DecorationCapture>();
		camera_ = GameObject.Find("DecorationRoot/Camera").GetComponent<Camera>();
		decoCap_.gameObject.SetActive(true);
		ButtonMessage.Attach(getChildObject((int)eObjects.TWITTER_BUT), (int)eButtonId.TWITTER);
		if (GameCommon.IsFacebookPost)
		{
			ButtonMessage.Attach(getChildObject((int)eObjects.FACEBOOK_BUT), (int)eButtonId.FACEBOOK);
		}
		else
		{
			getChildObject((int)eObjects.FACEBOOK_BUT).SetActive(false);
		}
		ButtonMessage.Attach(getChildObject((int)eObjects.INSTAGRAM_BUT), (int)eButtonId.INSTAGRAM);
		ButtonMessage.Attach(getChildObject((int)eObjects.LINE_BUT), (int)eButtonId.LINE);
		nowRoom_.FurnitureList = Furniture.FurnitureDataMaker.Instance.ReplicationRoomFurniture(UserInfo.RoomFurniture);
		postWindow_ = getChildObject((int)eObjects.POST_DIALOG).GetComponent<PostWindowManager>();
		postWindow_.Init();
		phase_ = ePhase.INIT;
	}

	/// <summary>
	/// INIT only waits one frame. SETUP runs a capture with subPhase_ at INIT, which saves and
	/// shows image0, and then resets subCapturePhase_ for later captures. SELECT hands every frame
	/// to RoomUpdate.
	/// </summary>
	public override void update()
	{
		switch (phase_)
		{
		case ePhase.INIT:
			phase_ = ePhase.SETUP;
			break;
		case ePhase.SETUP:
			CaptureUpdate();
			if (IsCaptureUpdateEnd())
			{
				subCapturePhase_ = 0;
				phase_ = ePhase.SELECT;
			}
			break;
		case ePhase.SELECT:
			RoomUpdate();
			break;
		case ePhase.END:
			break;
		}
	}

	public override bool isEnd()
	{
		return phase_ == ePhase.END;
	}

	/// <summary>
	/// Textures are detached from every UITexture, including inactive ones, before the object is
	/// destroyed. The collections and UnloadUnusedAssets can then free textures that nothing
	/// references any more.
	/// </summary>
	public override void release()
	{
		UITexture[] componentsInChildren = getGameObject().transform.GetComponentsInChildren<UITexture>(true);
		if (componentsInChildren != null)
		{
			for (int i = 0; i < componentsInChildren.Length; i++)
			{
				componentsInChildren[i].mainTexture = null;
			}
		}
		UnityEngine.Object.DestroyImmediate(getGameObject());
		GC.Collect();
		GC.WaitForPendingFinalizers();
		GC.Collect();
		Resources.UnloadUnusedAssets();
		base.release();
	}

	/// <summary>
	/// Buttons are ignored outside SELECT and the dialog WAIT sub-phases, so nothing responds
	/// during SETUP, during a capture, or while the post window is open. The first switch records a
	/// yes or no answer from any dialog, and the WAIT sub-phase that is active decides what that
	/// answer means. The second switch starts an action by setting roomId_, buttonType_ and the
	/// matching INIT sub-phase.
	/// </summary>
	public override void receiveButtonMessage(int sceneId, int buttonId, int subId)
	{
		switch ((eSubPhase)subPhase_)
		{
		default:
			return;
		case eSubPhase.SELECT:
		case eSubPhase.DIALOG_CHANGE_WAIT:
		case eSubPhase.DIALOG_USE_WAIT:
		case eSubPhase.DIALOG_DELETE_WAIT:
		case eSubPhase.DIALOG_CON_WAIT:
			break;
		}
		switch ((eButtonId)buttonId)
		{
		case eButtonId.DIALOG_USE_YES:
		case eButtonId.DIALOG_CHANGE_YES:
		case eButtonId.DIALOG_DEL_YES:
		case eButtonId.DIALOG_CON_YES:
		case eButtonId.DIALOG_OVERWRITE_YES:
			dialogResult_ = eDialogType.YES;
			PlaySEInput();
			break;
		case eButtonId.DIALOG_USE_NO:
		case eButtonId.DIALOG_CHANGE_NO:
		case eButtonId.DIALOG_DEL_NO:
		case eButtonId.DIALOG_CON_NO:
		case eButtonId.DIALOG_OVERWRITE_NO:
			dialogResult_ = eDialogType.NO;
			PlaySECancel();
			break;
		}
		switch ((eButtonId)buttonId)
		{
		case eButtonId.DEL_BUT_1:
		case eButtonId.DEL_BUT_2:
		case eButtonId.DEL_BUT_3:
		case eButtonId.DEL_BUT_4:
			// For example DEL_BUT_2 = 21 gives 21 % 20 = 1, and the dialog shows room number 2.
			roomId_ = buttonId % 20;
			SwitchDialogDelete(roomId_ + 1, true);
			buttonType_ = eButtonType.DEL;
			subPhase_ = 6;
			PlaySEInput();
			break;
		case eButtonId.USE_BUT_1:
		case eButtonId.USE_BUT_2:
		case eButtonId.USE_BUT_3:
		case eButtonId.USE_BUT_4:
			roomId_ = buttonId % 30;
			SwitchDialogUse(roomId_ + 1, true);
			buttonType_ = eButtonType.USE;
			subPhase_ = 4;
			PlaySEInput();
			break;
		case eButtonId.CHANGE_BUT_1:
		case eButtonId.CHANGE_BUT_2:
		case eButtonId.CHANGE_BUT_3:
		case eButtonId.CHANGE_BUT_4:
			roomId_ = buttonId % 40;
			// An occupied slot gets the overwrite dialog instead of the change dialog; both lead
			// to DIALOG_CHANGE_WAIT, which closes both.
			if (roomEnable_[roomId_])
			{
				SwitchDialogOverwrite(true);
			}
			else
			{
				SwitchDialogChange(roomId_ + 1, true);
			}
			buttonType_ = eButtonType.CHANGE;
			subPhase_ = 2;
			PlaySEInput();
			break;
		case eButtonId.ROOM1_WINDOW:
		case eButtonId.ROOM2_WINDOW:
		case eButtonId.ROOM3_WINDOW:
		case eButtonId.ROOM4_WINDOW:
			roomId_ = buttonId % 10;
			// Tapping an empty slot does nothing.
			if (!roomEnable_[roomId_])
			{
				break;
			}
			// The image is read from disk again each time the zoom window opens, so it reflects
			// the latest save.
			SwitchRoom(roomId_ + 1, true);
			isScale_ = true;
			windowTex_.mainTexture = LoadImage(roomId_ + 1);
			PlaySETap();
			break;
		case eButtonId.DIALOG_CLOSE:
			isScale_ = false;
			SwitchRoom(false);
			PlaySECancel();
			break;
		case eButtonId.TWITTER:
			PlaySEInput();
			postWindow_.SetActive(GameCommon.eSnsType.eTwitter, getGameObject(), true);
			// SNS_LOOP blocks other buttons until RoomUpdate sees the post window end and closes
			// it.
			subPhase_ = 15;
			break;
		case eButtonId.FACEBOOK:
			PlaySEInput();
			postWindow_.SetActive(GameCommon.eSnsType.eFaceBook, getGameObject(), true);
			subPhase_ = 15;
			break;
		case eButtonId.INSTAGRAM:
			PlaySEInput();
			postWindow_.SetActive(GameCommon.eSnsType.eInstagram, getGameObject(), true);
			subPhase_ = 15;
			break;
		case eButtonId.LINE:
			PlaySEInput();
			postWindow_.SetActive(GameCommon.eSnsType.eLine, getGameObject(), true);
			subPhase_ = 15;
			break;
		}
	}

	/// <summary>
	/// Each INIT sub-phase only moves on to its WAIT sub-phase, so the dialog opened by
	/// receiveButtonMessage is visible for at least one frame before an answer is read. ZoomUpdate
	/// runs after the switch in every sub-phase.
	/// </summary>
	private void RoomUpdate()
	{
		switch ((eSubPhase)subPhase_)
		{
		case eSubPhase.INIT:
			subPhase_ = 1;
			break;
		case eSubPhase.DIALOG_CHANGE_INIT:
			subPhase_ = 3;
			break;
		case eSubPhase.DIALOG_CHANGE_WAIT:
			// A yes answer starts a capture into the chosen slot; either answer closes both the
			// change and overwrite dialogs.
			if (dialogResult_ != 0)
			{
				if (dialogResult_ == eDialogType.YES)
				{
					subCapturePhase_ = 0;
					subPhase_ = 10;
				}
				else
				{
					subPhase_ = 1;
				}
				SwitchDialogChange(false);
				SwitchDialogOverwrite(false);
				dialogResult_ = eDialogType.NONE;
			}
			break;
		case eSubPhase.DIALOG_USE_INIT:
			subPhase_ = 5;
			break;
		case eSubPhase.DIALOG_USE_WAIT:
			if (dialogResult_ != 0)
			{
				if (dialogResult_ == eDialogType.YES)
				{
					subCapturePhase_ = 0;
					subPhase_ = 11;
				}
				else
				{
					subPhase_ = 1;
				}
				SwitchDialogUse(false);
				dialogResult_ = eDialogType.NONE;
			}
			break;
		case eSubPhase.DIALOG_DELETE_INIT:
			subPhase_ = 7;
			break;
		case eSubPhase.DIALOG_DELETE_WAIT:
			if (dialogResult_ != 0)
			{
				// A yes answer opens the confirmation dialog on top while the delete dialog stays
				// open.
				if (dialogResult_ == eDialogType.YES)
				{
					SwitchDialogConfirmation(true);
					subPhase_ = 8;
				}
				else
				{
					SwitchDialogDelete(false);
					subPhase_ = 1;
				}
				dialogResult_ = eDialogType.NONE;
			}
			break;
		case eSubPhase.DIALOG_CON_INIT:
			subPhase_ = 9;
			break;
		case eSubPhase.DIALOG_CON_WAIT:
			if (dialogResult_ != 0)
			{
				if (dialogResult_ == eDialogType.YES)
				{
					SwitchDialogDelete(false);
					subPhase_ = 12;
				}
				else
				{
					// A no answer on the confirmation returns to waiting on the delete dialog,
					// which is still shown.
					subPhase_ = 7;
				}
				SwitchDialogConfirmation(false);
				dialogResult_ = eDialogType.NONE;
			}
			break;
		case eSubPhase.UPDATE_CHANGE:
			CaptureUpdate();
			if (IsCaptureUpdateEnd())
			{
				// After the slot image is saved, the slot's local data is rebuilt from the live
				// furniture and grade, written to room{n}.bytes, and the slot's buttons are
				// enabled with its caution cleared.
				UpdateLocalRoom(roomId_);
				RoomSave(roomId_);
				roomEnable_[roomId_] = true;
				SwitchButtonEnable(eButtonType.DEL, roomId_, true);
				SwitchButtonEnable(eButtonType.USE, roomId_, true);
				SwitchCautionEnable(roomId_, false);
				UserInfo.Room.UpdateRoomData(roomId_, Furniture.FurnitureDataMaker.Instance.CreateRoom(nowRoom_));
				subPhase_ = 13;
			}
			break;
		case eSubPhase.UPDATE_USE:
			CaptureUpdate();
			// By this point CaptureUpdate has already raised OnRoomRemove and OnRoomChange and
			// replaced the live room capture.
			if (IsCaptureUpdateEnd())
			{
				subPhase_ = 13;
			}
			break;
		case eSubPhase.UPDATE_DELETE:
			// The slot's PNG file is kept on disk, but RoomDelete writes use = false, so
			// initialize will not load it again.
			UnityEngine.Object.Destroy(roomUIdata_[roomId_].capTex.mainTexture);
			roomUIdata_[roomId_].capTex.mainTexture = null;
			roomUIdata_[roomId_].caution.SetActive(false);
			SwitchButtonEnable(eButtonType.DEL, roomId_, false);
			SwitchButtonEnable(eButtonType.USE, roomId_, false);
			roomEnable_[roomId_] = false;
			RoomDelete(roomId_);
			SwitchCautionEnable(roomId_, false);
			subPhase_ = 13;
			break;
		// Every action, whichever buttonType_ it had, passes through NET_INIT and NET_WAIT and
		// returns to SELECT two frames later.
		case eSubPhase.NET_INIT:
			switch (buttonType_)
			{
			case eButtonType.DEL:
				break;
			case eButtonType.USE:
				break;
			case eButtonType.CHANGE:
				break;
			}
			subPhase_ = 14;
			break;
		case eSubPhase.NET_WAIT:
			subPhase_ = 1;
			break;
		case eSubPhase.SNS_LOOP:
			if (postWindow_.IsEnd())
			{
				postWindow_.Close();
				subPhase_ = 1;
			}
			break;
		case eSubPhase.END:
			break;
		}
		ZoomUpdate();
	}

	/// <summary>
	/// The shared capture sequence. num is the slot index only during UPDATE_CHANGE and -1
	/// otherwise, so SaveImage and LoadImage use num + 1, which is image0 for SETUP and UPDATE_USE.
	/// Only UPDATE_USE (subPhase_ 11) goes through the asset steps: it raises OnRoomRemove, copies
	/// the slot into UserInfo.Room, loads assets and then raises OnRoomChange before capturing. The
	/// other cases jump straight from SETUP to CAPTURE.
	/// </summary>
	private void CaptureUpdate()
	{
		int num = -1;
		switch ((eSubPhase)subPhase_)
		{
		case eSubPhase.UPDATE_CHANGE:
			num = roomId_;
			break;
		}
		switch ((eSubPhaseCapture)subCapturePhase_)
		{
		case eSubPhaseCapture.INIT:
			subCapturePhase_ = 1;
			break;
		case eSubPhaseCapture.SETUP:
		{
			// Waits, one frame at a time, until the capture component reports it is set up.
			if (!decoCap_.isSetUp)
			{
				break;
			}
			if (subPhase_ == 11)
			{
				if (this.OnRoomRemove != null)
				{
					this.OnRoomRemove();
				}
				ConvertLocalRoomFormUserFurniture(roomId_);
				subCapturePhase_ = 2;
				break;
			}
			subCapturePhase_ = 4;
			break;
		}
		case eSubPhaseCapture.ASSET_INIT:
			initDecorationAsset(roomId_);
			subCapturePhase_ = 3;
			break;
		case eSubPhaseCapture.ASSET_WAIT:
		{
			// The sequence waits here until there is no asset error, all asset requests are done
			// and the tips display has ended. If an error dialog is closed, checkAssetLoadError
			// moves subPhase_ to SELECT, so this step is not reached again.
			if (!checkAssetLoadError() || !SystemRoot.AssetManagerScript.IsRequestEndAll() || !SystemRoot.TipsScript.IsEnd)
			{
				break;
			}
			if (this.OnRoomChange != null)
			{
				this.OnRoomChange(roomId_);
			}
			subCapturePhase_ = 4;
			break;
		}
		case eSubPhaseCapture.CAPTURE:
			// The capture component is asked to capture; IMAGE_SAVE waits for isCaptureFinish
			// before it saves.
			decoCap_.isCaptureEnable = true;
			subCapturePhase_ = 5;
			break;
		case eSubPhaseCapture.IMAGE_SAVE:
			if (decoCap_.isCaptureFinish)
			{
				decoCap_.SaveImage(num + 1);
				subCapturePhase_ = 6;
			}
			break;
		case eSubPhaseCapture.IMAGE_LOAD:
			if (num > -1)
			{
				roomUIdata_[num].capTex.mainTexture = LoadImage(num + 1);
			}
			else
			{
				// The live room capture is shown and also written as PNG to the screenshot path.
				// GameCommon.bSuccessScreenShot records whether that write succeeded.
				Texture2D texture2D = LoadImage(num + 1);
				nowTex_.mainTexture = texture2D;
				byte[] bytes = texture2D.EncodeToPNG();
				string screenShotPath = GameCommon.GetScreenShotPath();
				GameCommon.bSuccessScreenShot = true;
				try
				{
					File.WriteAllBytes(screenShotPath, bytes);
				}
				catch
				{
					GameCommon.bSuccessScreenShot = false;
				}
			}
			subCapturePhase_ = 7;
			break;
		case eSubPhaseCapture.END:
			break;
		}
	}

	private bool IsCaptureUpdateEnd()
	{
		return subCapturePhase_ == 7;
	}

	/// <summary>
	/// Pinch zoom for the slot preview. The change in world-space distance between the two touches
	/// since the last frame, times 3, is added to the window's x and y scale, which is then clamped
	/// to the range 1 to 1.3. For example, fingers moving 0.02 units further apart add 0.06.
	/// </summary>
	private void ZoomUpdate()
	{
		if (!isScale_)
		{
			return;
		}
		if (Input.touchCount == 2)
		{
			Touch touch = Input.GetTouch(0);
			Touch touch2 = Input.GetTouch(1);
			Vector3 vector = camera_.ScreenToWorldPoint(touch.position);
			Vector3 vector2 = camera_.ScreenToWorldPoint(touch2.position);
			Vector3 vector3 = camera_.ScreenToWorldPoint(touch.position - touch.deltaPosition);
			Vector3 vector4 = camera_.ScreenToWorldPoint(touch2.position - touch2.deltaPosition);
			float num = Vector3.Distance(vector, vector2);
			float num2 = Vector3.Distance(vector3, vector4);
			float num3 = (num - num2) * 3f;
			Vector3 localScale = getChildObject((int)eObjects.WINDOW).transform.localScale;
			localScale.x += num3;
			localScale.y += num3;
			localScale.x = Mathf.Clamp(localScale.x, 1f, 1.3f);
			localScale.y = Mathf.Clamp(localScale.y, 1f, 1.3f);
			getChildObject((int)eObjects.WINDOW).transform.localScale = localScale;
		}
	}

	/// <summary>
	/// Reads fileNmae_[id] from the local path: id 0 is the live room and ids 1 to 4 are the slots.
	/// It returns null when the file is missing or cannot be decoded. The 2x2 size is only the
	/// initial size before LoadImage fills the texture from the file.
	/// </summary>
	private Texture2D LoadImage(int id)
	{
		Texture2D texture2D = null;
		string path = Util.localPath() + fileNmae_[id];
		if (!File.Exists(path))
		{
			return null;
		}
		byte[] data = File.ReadAllBytes(path);
		if (data == null)
		{
			return null;
		}
		texture2D = new Texture2D(2, 2);
		texture2D.name = "image" + id;
		if (!texture2D.LoadImage(data))
		{
			UnityEngine.Object.Destroy(texture2D);
			texture2D = null;
		}
		return texture2D;
	}

	/// <summary>
	/// Looks up the preview texture, the caution object and the three buttons with their on and off
	/// labels by child name. A missing child leaves its field null, and SwitchButtonEnable and
	/// SwitchCautionEnable use these fields without checking, so every slot window needs all of
	/// these children.
	/// </summary>
	private void SetUIData(GameObject obj, RoomUIData data)
	{
		Transform transform = obj.transform.FindChild("room_tex");
		if ((bool)transform)
		{
			data.capTex = transform.GetComponent<UITexture>();
		}
		transform = obj.transform.FindChild("roomsave_caution");
		if ((bool)transform)
		{
			data.caution = transform.gameObject;
		}
		transform = obj.transform.FindChild("room_save_window_button1");
		if ((bool)transform)
		{
			data.delBut.but = transform.GetComponent<UIButton>();
			Transform transform2 = transform.FindChild("room_save_window_no_button_txt");
			if ((bool)transform2)
			{
				data.delBut.offButText = transform2.GetComponent<UILabel>();
			}
			transform2 = transform.FindChild("room_save_window_button_txt");
			if ((bool)transform2)
			{
				data.delBut.onButText = transform2.GetComponent<UILabel>();
			}
		}
		transform = obj.transform.FindChild("room_save_window_button2");
		if ((bool)transform)
		{
			data.useBut.but = transform.GetComponent<UIButton>();
			Transform transform3 = transform.FindChild("room_save_window_no_button_txt");
			if ((bool)transform3)
			{
				data.useBut.offButText = transform3.GetComponent<UILabel>();
			}
			transform3 = transform.FindChild("room_save_window_button_txt");
			if ((bool)transform3)
			{
				data.useBut.onButText = transform3.GetComponent<UILabel>();
			}
		}
		transform = obj.transform.FindChild("room_save_window_button3");
		if ((bool)transform)
		{
			data.changeBut.but = transform.GetComponent<UIButton>();
			Transform transform4 = transform.FindChild("room_save_window_no_button_txt");
			if ((bool)transform4)
			{
				data.changeBut.offButText = transform4.GetComponent<UILabel>();
			}
			transform4 = transform.FindChild("room_save_window_button_txt");
			if ((bool)transform4)
			{
				data.changeBut.onButText = transform4.GetComponent<UILabel>();
			}
		}
	}

	/// <summary>
	/// Ids outside 0 to 3 are ignored. Enabling a button shows its on label and hides its off
	/// label, and disabling does the reverse.
	/// </summary>
	private void SwitchButtonEnable(eButtonType type, int id, bool enable)
	{
		if (id < 0 || id >= roomUIdata_.Length)
		{
			return;
		}
		switch (type)
		{
		case eButtonType.DEL:
			roomUIdata_[id].delBut.but.isEnabled = enable;
			roomUIdata_[id].delBut.onButText.gameObject.SetActive(enable);
			roomUIdata_[id].delBut.offButText.gameObject.SetActive(!enable);
			break;
		case eButtonType.USE:
			roomUIdata_[id].useBut.but.isEnabled = enable;
			roomUIdata_[id].useBut.onButText.gameObject.SetActive(enable);
			roomUIdata_[id].useBut.offButText.gameObject.SetActive(!enable);
			break;
		case eButtonType.CHANGE:
			roomUIdata_[id].changeBut.but.isEnabled = enable;
			roomUIdata_[id].changeBut.onButText.gameObject.SetActive(enable);
			roomUIdata_[id].changeBut.offButText.gameObject.SetActive(!enable);
			break;
		}
	}

	private void SwitchCautionEnable(int id, bool enable)
	{
		if (id < 0 || id >= roomUIdata_.Length)
		{
			return;
		}
		roomUIdata_[id].caution.SetActive(enable);
	}

	private void SwitchDialogConfirmation(bool enable)
	{
		getChildObject((int)eObjects.DIALOG_CON).SetActive(enable);
		if (enable)
		{
			PlaySEWindowOpen();
		}
	}

	private void SwitchDialogDelete(bool enable)
	{
		getChildObject((int)eObjects.DIALOG_DEL).SetActive(enable);
		if (enable)
		{
			PlaySEWindowOpen();
		}
	}

	/// <summary>
	/// roomNo is one-based and is inserted into the message text; SwitchDialogChange and
	/// SwitchDialogUse format their messages the same way.
	/// </summary>
	private void SwitchDialogDelete(int roomNo, bool enable)
	{
		SwitchDialogDelete(enable);
		if ((bool)dialogDelText_)
		{
			string text = string.Format(Message.Instance.getMessage("decoration", 19), roomNo);
			dialogDelText_.text = text;
		}
	}

	private void SwitchDialogChange(bool enable)
	{
		getChildObject((int)eObjects.DILAOG_CHANGE).SetActive(enable);
		if (enable)
		{
			PlaySEWindowOpen();
		}
	}

	private void SwitchDialogChange(int roomNo, bool enable)
	{
		SwitchDialogChange(enable);
		if ((bool)dialogChangeText_)
		{
			string text = string.Format(Message.Instance.getMessage("decoration", 21), roomNo);
			dialogChangeText_.text = text;
		}
	}

	private void SwitchDialogUse(bool enable)
	{
		getChildObject((int)eObjects.DIALOG_USE).SetActive(enable);
		if (enable)
		{
			PlaySEWindowOpen();
		}
	}

	private void SwitchDialogUse(int roomNo, bool enable)
	{
		SwitchDialogUse(enable);
		if ((bool)dialogUseText_)
		{
			string text = string.Format(Message.Instance.getMessage("decoration", 20), roomNo);
			dialogUseText_.text = text;
		}
	}

	private void SwitchDialogOverwrite(bool enable)
	{
		getChildObject((int)eObjects.DIALOG_OVERWRITE).SetActive(enable);
		if (enable)
		{
			PlaySEWindowOpen();
		}
	}

	private void SwitchRoom(bool enable)
	{
		getChildObject((int)eObjects.WINDOW).SetActive(enable);
		if (enable)
		{
			PlaySEWindowOpen();
		}
	}

	/// <summary>
	/// The scale is reset to 1 first, so a pinch zoom from an earlier preview does not carry over.
	/// The number is shown with two digits, so 3 shows as "03".
	/// </summary>
	private void SwitchRoom(int roomNo, bool enable)
	{
		getChildObject((int)eObjects.WINDOW).transform.localScale = Vector3.one;
		SwitchRoom(enable);
		if ((bool)windowRoomNo_)
		{
			windowRoomNo_.text = roomNo.ToString("D2");
		}
	}

	/// <summary>
	/// Rebuilds the slot's saved data from the current UserInfo.RoomFurniture and RoomGrade; it
	/// does not write the file itself.
	/// </summary>
	private bool UpdateLocalRoom(int no)
	{
		if (no < 0 || no >= ROOM_NUM)
		{
			return false;
		}
		localRoomData_[no].Update(UserInfo.RoomFurniture, UserInfo.RoomGrade);
		return true;
	}

	private void RoomDelete(int no)
	{
		if (no >= 0 && no < ROOM_NUM)
		{
			localRoomData_[no].use = false;
			RoomSave(no);
		}
	}

	/// <summary>
	/// Serialises the slot to JSON, encodes it with SEED_KEY and writes room{no + 1}.bytes, so slot
	/// 0 is saved as room1.bytes. It returns false for an index outside 0 to 3, for missing data,
	/// or for empty JSON.
	/// </summary>
	private bool RoomSave(int no)
	{
		if (no < 0 || no >= ROOM_NUM)
		{
			return false;
		}
		if (localRoomData_ == null || localRoomData_[no] == null)
		{
			return false;
		}
		string text = JsonMapper.ToJson(localRoomData_[no]);
		if (string.IsNullOrEmpty(text))
		{
			return false;
		}
		text = Network_Cmn.StringToEncString(text, SEED_KEY);
		Util.SaveFile(Util.localPath() + "room" + (no + 1) + ".bytes", text);
		return true;
	}

	/// <summary>
	/// Returns false if the file is missing or empty, or if the decoded text cannot be parsed as
	/// LocalRoomData; in those cases the slot is left unchanged.
	/// </summary>
	private bool RoomLoad(int no)
	{
		if (no < 0 || no >= ROOM_NUM)
		{
			return false;
		}
		string pText = string.Empty;
		if (!Util.LoadFile(Util.localPath() + "room" + (no + 1) + ".bytes", out pText))
		{
			return false;
		}
		if (string.IsNullOrEmpty(pText))
		{
			return false;
		}
		pText = Network_Cmn.EncStringToString(pText, SEED_KEY);
		try
		{
			localRoomData_[no] = JsonMapper.ToObject<Room.LocalRoomData>(pText);
		}
		catch
		{
			return false;
		}
		return true;
	}

	/// <summary>
	/// A slot that fails to load is replaced by a default LocalRoomData and written back, so every
	/// entry is set after this call and the next start finds a file for each slot.
	/// </summary>
	private void RoomLoadAll()
	{
		for (int i = 0; i < ROOM_NUM; i++)
		{
			if (!RoomLoad(i))
			{
				localRoomData_[i] = new Room.LocalRoomData();
				RoomSave(i);
			}
		}
	}

	/// <summary>
	/// Copies a saved slot into UserInfo.Room.RoomList[no], creating the entry or clearing its list
	/// first. The first pass adds furniture without a parent and records old-to-new id pairs. The
	/// second pass adds child furniture linked to the new parent data, so a parent always exists
	/// before its children. Dictionary.Add throws if a saved uniqueId appears twice among the
	/// parent entries.
	/// </summary>
	private bool ConvertLocalRoomFormUserFurniture(int no)
	{
		if (no < 0 || no >= ROOM_NUM)
		{
			return false;
		}
		if (!localRoomData_[no].use)
		{
			return false;
		}
		if (!UserInfo.Room.RoomList.ContainsKey(no))
		{
			UserInfo.Room.UpdateRoomData(no, new UserRoomSave.UserRoomData());
		}
		if (UserInfo.Room.RoomList[no].FurnitureList == null)
		{
			UserInfo.Room.RoomList[no].FurnitureList = new List<RoomFurnitureData>();
		}
		else
		{
			UserInfo.Room.RoomList[no].FurnitureList.Clear();
		}
		Room.Furniture furniture = null;
		RoomFurnitureData roomFurnitureData = null;
		List<Room.Furniture> list = new List<Room.Furniture>();
		Dictionary<int, RoomFurnitureData> dictionary = new Dictionary<int, RoomFurnitureData>();
		Dictionary<int, int> dictionary2 = new Dictionary<int, int>();
		UserFurniture userFurniture = null;
		for (int i = 0; i < localRoomData_[no].list.Count; i++)
		{
			furniture = localRoomData_[no].list[i];
			if (furniture.parentUniqueId > 0)
			{
				list.Add(furniture);
				continue;
			}
			// Each saved piece is registered through UserInfo.AddFurniture; a null result skips
			// the piece, and its children are then placed without a parent.
			userFurniture = UserInfo.AddFurniture(furniture.uniqueId, furniture.furnitureId);
			if (userFurniture == null)
			{
				continue;
			}
			userFurniture.IsSet = true;
			roomFurnitureData = new RoomFurnitureData(userFurniture.UniqueID, furniture.furnitureId, ConvertRoomGrade(no, furniture.index, furniture.type), furniture.rot, (DecorationObjectData.DecoBase.BaseType)furniture.type, null, false);
			UserInfo.Room.RoomList[no].FurnitureList.Add(roomFurnitureData);
			dictionary2.Add(furniture.uniqueId, userFurniture.UniqueID);
			dictionary.Add(roomFurnitureData.UniqueID, roomFurnitureData);
		}
		for (int j = 0; j < list.Count; j++)
		{
			furniture = list[j];
			roomFurnitureData = null;
			// dictionary2 maps a saved unique id to the one UserInfo.AddFurniture returned. A
			// child whose parent is missing from dictionary2 (parent skipped or never saved) is
			// placed without a parent.
			int parentNewId;
			if (dictionary2.TryGetValue(furniture.parentUniqueId, out parentNewId) && dictionary.ContainsKey(parentNewId))
			{
				roomFurnitureData = dictionary[parentNewId];
			}
			userFurniture = UserInfo.AddFurniture(furniture.uniqueId, furniture.furnitureId);
			if (userFurniture != null)
			{
				userFurniture.IsSet = true;
				UserInfo.Room.RoomList[no].FurnitureList.Add(new RoomFurnitureData(userFurniture.UniqueID, furniture.furnitureId, ConvertRoomGrade(no, furniture.index, furniture.type), furniture.rot, (DecorationObjectData.DecoBase.BaseType)furniture.type, roomFurnitureData, true));
			}
		}
		UserInfo.Room.RoomList[no].Ver = localRoomData_[no].ver;
		return true;
	}

	private int ConvertRoomGrade(int no, int in_index, int type)
	{
		return ConvertRoomGrade(localRoomData_[no].grade, UserInfo.RoomGrade, in_index, (DecorationObjectData.DecoBase.BaseType)type);
	}

	/// <summary>
	/// Only base type 0 is remapped, and only when the grade has changed; other types keep their
	/// index. The index is treated as row * oldSize + column and rebuilt with the new size. For
	/// example, with sizes 6 and 8, index 14 gives 14 / 6 = 2 and 14 % 6 = 2, so 2 * 8 + 2 = 18.
	/// </summary>
	private int ConvertRoomGrade(int oldGrade, int nowGrade, int in_index, DecorationObjectData.DecoBase.BaseType type)
	{
		if (type != 0)
		{
			return in_index;
		}
		if (oldGrade == nowGrade)
		{
			return in_index;
		}
		int num = DecorationObjectData.DecoBase.nowRoomSize(oldGrade);
		int num2 = DecorationObjectData.DecoBase.nowRoomSize(nowGrade);
		int num3 = in_index / num * num2 + in_index % num;
		return num3;
	}

	/// <summary>
	/// Fills the fixed labels, the yes and no buttons of each dialog box and the labels of the four
	/// slot windows from message tables.
	/// </summary>
	private void SetupText()
	{
		UILabel component;
		component = getChildObject((int)eObjects.NOWPOS_TEXT).GetComponent<UILabel>();
		if ((bool)component)
		{
			component.text = string.Empty + Message.Instance.getMessage("decoration", 13);
		}
		component = getChildObject((int)eObjects.DIALOG_OVERRIDE_TEXT).GetComponent<UILabel>();
		if ((bool)component)
		{
			component.text = string.Empty + Message.Instance.getMessage("decoration", 23);
		}
		component = getChildObject((int)eObjects.DIALOG_DEL_CON_TEXT).GetComponent<UILabel>();
		if ((bool)component)
		{
			component.text = string.Empty + Message.Instance.getMessage("decoration", 22);
		}
		component = getChildObject((int)eObjects.ZOOM_WINDOW_ROOM_TEXT).GetComponent<UILabel>();
		if ((bool)component)
		{
			component.text = string.Empty + Message.Instance.getMessage("decoration", 14);
		}
		GameObject gameObject = getChildObject((int)eObjects.CLOSE_BUTTON);
		component = gameObject.transform.FindChild("cancel_button_txt").GetComponent<UILabel>();
		if ((bool)component)
		{
			component.text = string.Empty + Message.Instance.getMessage("common", 4);
		}
		SetupTextButton(getChildObject((int)eObjects.CAT_BOX));
		SetupTextButton(getChildObject((int)eObjects.CHANGE_BOX));
		SetupTextButton(getChildObject((int)eObjects.DEL_BOX));
		SetupTextButton(getChildObject((int)eObjects.OVERWRITE_BOX));
		SetupTextButton(getChildObject((int)eObjects.USE_BOX));
		SetupTextWindow(getChildObject((int)eObjects.WINDOW_1));
		SetupTextWindow(getChildObject((int)eObjects.WINDOW_2));
		SetupTextWindow(getChildObject((int)eObjects.WINDOW_3));
		SetupTextWindow(getChildObject((int)eObjects.WINDOW_4));
	}

	private void SetupTextButton(GameObject obj)
	{
		if (!obj)
		{
			return;
		}
		// Both buttons are expected to exist under every box, because FindChild's result is used
		// without a check.
		GameObject obj2 = obj.transform.FindChild("finalindorsement_yesbutton").gameObject;
		SetupTextButton(obj2, Message.Instance.getMessage("common", 2));
		obj2 = obj.transform.FindChild("finalindorsement_nobutton").gameObject;
		SetupTextButton(obj2, Message.Instance.getMessage("common", 3));
	}

	private void SetupTextButton(GameObject obj, string msg)
	{
		UILabel uILabel = null;
		Transform transform = obj.transform.FindChild("button_txt");
		if ((bool)transform)
		{
			uILabel = transform.GetComponent<UILabel>();
			if ((bool)uILabel)
			{
				uILabel.text = string.Empty + msg;
			}
		}
	}

	/// <summary>
	/// The on and off labels of each button get the same message, so only the enabled state differs
	/// between them.
	/// </summary>
	private void SetupTextWindow(GameObject obj)
	{
		Transform transform = obj.transform;
		Transform transform2 = null;
		UILabel uILabel = null;
		transform2 = transform.FindChild("room_label");
		if ((bool)transform2)
		{
			uILabel = transform2.GetComponent<UILabel>();
			if ((bool)uILabel)
			{
				uILabel.text = string.Empty + Message.Instance.getMessage("decoration", 14);
			}
		}
		transform2 = transform.FindChild("roomsave_caution/roomsave_caution_txt");
		if ((bool)transform2)
		{
			uILabel = transform2.GetComponent<UILabel>();
			if ((bool)uILabel)
			{
				uILabel.text = string.Empty + Message.Instance.getMessage("decoration", 24);
			}
		}
		transform2 = transform.FindChild("room_noimage/noimage_txt");
		if ((bool)transform2)
		{
			uILabel = transform2.GetComponent<UILabel>();
			if ((bool)uILabel)
			{
				uILabel.text = string.Empty + Message.Instance.getMessage("decoration", 15);
			}
		}
		transform2 = transform.FindChild("room_save_window_button1/room_save_window_no_button_txt");
		if ((bool)transform2)
		{
			uILabel = transform2.GetComponent<UILabel>();
			if ((bool)uILabel)
			{
				uILabel.text = string.Empty + Message.Instance.getMessage("decoration", 16);
			}
		}
		transform2 = transform.FindChild("room_save_window_button1/room_save_window_button_txt");
		if ((bool)transform2)
		{
			uILabel = transform2.GetComponent<UILabel>();
			if ((bool)uILabel)
			{
				uILabel.text = string.Empty + Message.Instance.getMessage("decoration", 16);
			}
		}
		transform2 = transform.FindChild("room_save_window_button2/room_save_window_no_button_txt");
		if ((bool)transform2)
		{
			uILabel = transform2.GetComponent<UILabel>();
			if ((bool)uILabel)
			{
				uILabel.text = string.Empty + Message.Instance.getMessage("decoration", 17);
			}
		}
		transform2 = transform.FindChild("room_save_window_button2/room_save_window_button_txt");
		if ((bool)transform2)
		{
			uILabel = transform2.GetComponent<UILabel>();
			if ((bool)uILabel)
			{
				uILabel.text = string.Empty + Message.Instance.getMessage("decoration", 17);
			}
		}
		transform2 = transform.FindChild("room_save_window_button3/room_save_window_no_button_txt");
		if ((bool)transform2)
		{
			uILabel = transform2.GetComponent<UILabel>();
			if ((bool)uILabel)
			{
				uILabel.text = string.Empty + Message.Instance.getMessage("decoration", 18);
			}
		}
		transform2 = transform.FindChild("room_save_window_button3/room_save_window_button_txt");
		if ((bool)transform2)
		{
			uILabel = transform2.GetComponent<UILabel>();
			if ((bool)uILabel)
			{
				uILabel.text = string.Empty + Message.Instance.getMessage("decoration", 18);
			}
		}
	}

	/// <summary>
	/// Requests asset bundles for the slot's furniture, plus the ev000 atlas and one atlas for each
	/// current event whose id is above sc_WeeklyEventID and that is not a weekly challenge; event
	/// 42, for example, adds "deco_atlas_ev042". Contains keeps names unique. Any old error dialog
	/// is destroyed. CaptureUpdate does not read the return value.
	/// </summary>
	private bool initDecorationAsset(int id)
	{
		string text = "deco_atlas_";
		string item = string.Empty;
		List<string> list = new List<string>();
		list.AddRange(SystemRoot.AssetManagerScript.getRoomAssetNames(UserInfo.Room.RoomList[id].FurnitureList));
		item = text + "ev000";
		if (!list.Contains(item))
		{
			list.Add(item);
		}
		IList<EventInfo> nowEventList = EventListMng.NowEventList;
		for (int i = 0; i < nowEventList.Count; i++)
		{
			if (nowEventList[i] != null && nowEventList[i].EventID > EventInfo.sc_WeeklyEventID && nowEventList[i].EventKind != eEventKind.WeeklyChallenge)
			{
				item = text + "ev" + nowEventList[i].EventID.ToString("D3");
				if (!list.Contains(item))
				{
					list.Add(item);
				}
			}
		}
		SystemRoot.AssetManagerScript.AssetBandleDataLoad(list.ToArray(), true, true);
		if (Dialog_ != null)
		{
			Dialog_.Destroy();
		}
		return !SystemRoot.AssetManagerScript.IsAssetsLoaded(list.ToArray());
	}

	/// <summary>
	/// Returns true only when no dialog exists and the asset manager reports no error. On a new
	/// error it opens a dialog and returns false until the dialog closes. On closing after an
	/// error, it resets the loader, stops tips and returns subPhase_ to SELECT, which abandons the
	/// restore.
	/// </summary>
	private bool checkAssetLoadError()
	{
		if (Dialog_ != null)
		{
			if (Dialog_.Result == CommonDialog.eResult.CLOSE)
			{
				Dialog_.Destroy();
				if (!bAssetLoadError)
				{
					return false;
				}
				SystemRoot.AssetManagerScript.errorRefresh();
				SystemRoot.AssetManagerScript.resetRequestLoad(false);
				SystemRoot.TipsScript.StopTips();
				subPhase_ = 1;
				bAssetLoadError = false;
			}
		}
		else if (SystemRoot.AssetManagerScript.isError)
		{
			if (Dialog_ != null)
			{
				Dialog_.Destroy();
			}
			Dialog_ = SystemRoot.AssetManagerScript.CreateCommonDialog("データの読み込みに失敗しました。");
			bAssetLoadError = true;
		}
		else
		{
			bAssetLoadError = false;
			return true;
		}
		return false;
	}

	private void PlaySEInput()
	{
		SystemRoot.SoundManagerScript.SePlay(SoundManager.eSe.BUTTON_INPUT, 1f);
	}

	private void PlaySECancel()
	{
		SystemRoot.SoundManagerScript.SePlay(SoundManager.eSe.BUTTON_CANCEL, 1f);
	}

	private void PlaySEWindowOpen()
	{
		SystemRoot.SoundManagerScript.SePlay(SoundManager.eSe.WINDOW_OPEN, 1f);
	}

	private void PlaySETap()
	{
		SystemRoot.SoundManagerScript.SePlay(SoundManager.eSe.TAP_SE, 1f);
	}
}
