/*
 * Drives an options popup whose sub-windows let the player publish an inherit password or enter
 * one. The popup is a phase machine: SetActive(true) moves it from INVALID to INIT, update
 * advances it each frame, and receiveButtonMessage reacts to buttons only while the phase is WAIT.
 * Publishing asks the server for a password and shows it in the confirmation window. Entering a
 * password sends it to the server; on success the local room files and player prefs are deleted,
 * and the scene changes to Startup once the result dialog closes. OffsetButtonId must be set
 * before initialize, because the button ids are attached with that offset there.
 */
using System.IO;
using UnityEngine;

public class ObjectModelChange : ManageObject
{
	/// <summary>
	/// DEFAULT opens with the model-change window, and closing that window ends the popup.
	/// INPUT_ONLY opens straight into the password-input window, and closing that window ends it.
	/// </summary>
	public enum eType
	{
		NONE = 0,
		DEFAULT = 1,
		INPUT_ONLY = 2
	}

	private enum ePhase
	{
		INVALID = 0,
		INIT = 1,
		WAIT = 2,
		NET_INIT = 3,
		NET_WAIT = 4,
		DIALOG_WAIT = 5,
		END = 6
	}

	private enum eNetType
	{
		NONE = 0,
		INHERIT_PW_INPUT = 1,
		INHERIT_PW_GET = 2
	}

	public enum eButtonId
	{
		NONE = 0,
		MODELSCHANGE_CLOSE = 1,
		INPUT_PASSWORD_CLOSE = 2,
		PUBLISH_CLOSE = 3,
		PASSWORD_CLOSE = 4,
		INPUT_PASSWORD = 5,
		PUBLISH_PASSWORD = 6,
		PUBLISH_OK = 7,
		INHERIT = 8
	}

	/// <summary>
	/// Index into objectNameList, so the order of these values and of that array must match.
	/// </summary>
	private enum eObjects
	{
		MODELSCHANGE = 0,
		MODELSCHANGE_BUT_00 = 1,
		MODELSCHANGE_BUT_01 = 2,
		PW_INPUT = 3,
		PW_PUBLISH = 4,
		PW_CON = 5,
		PW_CON_TEXT = 6,
		PW_PUBLISH_OK_BUT = 7,
		DATA_INHERIT_BUT = 8,
		INHERIT_INPUT = 9,
		DATA_INHERIT_BUT_COVER = 10,
		MS_TITLE_TEXT = 11,
		MS_TITLE_S_TEXT = 12,
		MS_INPUT_BUT_TEXT = 13,
		MS_PUBLISH_BUT_TEXT = 14,
		PW_INPUT_TITLE_TEXT = 15,
		PW_INPUT_TITLE_S_TEXT = 16,
		PS_INPUT_MSG = 17,
		PS_INPUT_TEXT = 18,
		PS_INPUT_BUT_TEXT = 19,
		PUBLISH_TITLE_TEXT = 20,
		PUBLISH_TITLE_S_TEXT = 21,
		PUBLISH_MSG = 22,
		PUBLISH_OK_BUT = 23,
		PUBLISH_PW_TITLE_TEXT = 24,
		PUBLISH_PW_TITLE_S_TEXT = 25,
		PUBLISH_PW_MSG = 26
	}

	private ePhase phase_ = ePhase.INVALID;

	private eButtonId buttonId_ = eButtonId.NONE;

	private UIInput inherit_;

	private UILabel inheritPassword_;

	private int offsetButtonId_;

	private eType type_ = eType.NONE;

	private eNetType netType_;

	private bool isChangeScene_;

	private CommonDialog Dialog_;

	public int OffsetButtonId
	{
		set
		{
			offsetButtonId_ = value;
		}
	}

	public eType Type
	{
		set
		{
			type_ = value;
		}
	}

	/// <summary>
	/// One child path per eObjects value, 27 entries for 27 values; setChildObjectList resolves
	/// them by index.
	/// </summary>
	private string[] objectNameList = new string[27]
	{
		"option_i", "option_i_panel_btn_00", "option_i_panel_btn_01", "option_k", "option_m", "option_l", "option_l_panel_00_box_num", "option_m_panel_btn_00", "option_k_panel_btn_00", "option_k_panel_01_box",
		"option_k_panel_btn_00_tex_cover", "option_i_win_title", "option_i_win_title_s", "option_i_panel_btn_00_txt", "option_i_panel_btn_01_txt", "option_k_win_title", "option_k_win_title_s", "option_k_panel_txt_00", "option_k_panel_01_txt_00", "option_k_panel_btn_00_txt",
		"option_m_win_title", "option_m_win_title_s", "option_m_panel_txt_00", "option_m_panel_btn_00_txt", "option_l_win_title", "option_l_win_title_s", "option_l_panel_txt_00"
	};

	/// <summary>
	/// Files under Util.localPath() that DeleteRoomData removes after a successful password
	/// inheritance.
	/// </summary>
	private static string[] fileName_ = new string[5] { "image0.png", "image1.png", "image2.png", "image3.png", "image4.png" };

	private static string[] roomName_ = new string[4] { "room1.bytes", "room2.bytes", "room3.bytes", "room4.bytes" };

	/// <summary>
	/// SetupModelsChange reads offsetButtonId_ to attach button ids, so the offset must already be
	/// set when this runs.
	/// </summary>
	public override void initialize()
	{
		phase_ = ePhase.INVALID;
		buttonId_ = eButtonId.NONE;
		setChildObjectList(objectNameList);
		SetupModelsChange();
		SetupText();
	}

	public override void update()
	{
		switch (phase_)
		{
		case ePhase.INIT:
			phase_ = ePhase.WAIT;
			break;
		// isClose_ is set by the close buttons, by SetActive(false) and by DialogProc, and any of
		// these ends the popup from here.
		case ePhase.WAIT:
			if (isClose_)
			{
				phase_ = ePhase.END;
			}
			break;
		// The request is started once and the phase moves on at once, so NetWait polls on the
		// following frames.
		case ePhase.NET_INIT:
			NetInit();
			phase_ = ePhase.NET_WAIT;
			break;
		case ePhase.NET_WAIT:
			NetWait();
			break;
		case ePhase.DIALOG_WAIT:
			DialogProc();
			break;
		case ePhase.END:
			break;
		}
	}

	public override void receiveButtonMessage(int sceneId, int buttonId, int subId)
	{
		if (phase_ != ePhase.WAIT)
		{
			return;
		}
		// Buttons report the global id; the offset is subtracted to get the local id. For example,
		// with offset 100, a press reporting 108 maps to INHERIT.
		buttonId_ = (eButtonId)(buttonId - offsetButtonId_);
		switch (buttonId_)
		{
		case eButtonId.MODELSCHANGE_CLOSE:
			SwitchSubWindowModelsChange(false);
			if (type_ == eType.DEFAULT)
			{
				isClose_ = true;
			}
			PlaySECancel();
			break;
		case eButtonId.INPUT_PASSWORD_CLOSE:
			SwitchSubWindowPasswordInput(false);
			if (type_ == eType.INPUT_ONLY)
			{
				isClose_ = true;
			}
			PlaySECancel();
			break;
		case eButtonId.PUBLISH_CLOSE:
			SwitchSubWindowPasswordPublish(false);
			PlaySECancel();
			break;
		// Sets the phase to INVALID, so update idles and buttons are ignored until SetActive(true)
		// is called again.
		case eButtonId.PASSWORD_CLOSE:
			SwitchSubWindowModelsChange(false);
			SwitchSubWindowPasswordCon(false);
			phase_ = ePhase.INVALID;
			PlaySECancel();
			break;
		case eButtonId.INPUT_PASSWORD:
			SwitchSubWindowPasswordInput(true);
			PlaySEInput();
			break;
		case eButtonId.PUBLISH_PASSWORD:
			SwitchSubWindowPasswordPublish(true);
			PlaySEInput();
			break;
		// Hides the publish window and shows the confirmation window before the request, so the
		// label there is refreshed in place when the reply arrives.
		case eButtonId.PUBLISH_OK:
			SwitchSubWindowPasswordPublish(false);
			SwitchSubWindowPasswordCon(true);
			PlaySEInput();
			netType_ = eNetType.INHERIT_PW_GET;
			phase_ = ePhase.NET_INIT;
			break;
		case eButtonId.INHERIT:
			SwitchSubWindowModelsChange(false);
			SwitchSubWindowPasswordInput(false);
			PlaySEInput();
			netType_ = eNetType.INHERIT_PW_INPUT;
			phase_ = ePhase.NET_INIT;
			break;
		}
	}

	public override bool isEnd()
	{
		return phase_ == ePhase.END;
	}

	/// <summary>
	/// Removes the two input delegates that SetupModelsChange added before the base class releases
	/// the object.
	/// </summary>
	public override void release()
	{
		if (inherit_ != null)
		{
			EventDelegate.Remove(inherit_.onSubmit, onInputInherit);
			EventDelegate.Remove(inherit_.onChange, onInputInheritChange);
		}
		base.release();
	}

	public bool IsVisible()
	{
		return phase_ == ePhase.WAIT;
	}

	/// <summary>
	/// Opens only the root window that matches type_; with NONE no window changes, yet the phase is
	/// still set.
	/// </summary>
	public void SetActive(bool enable)
	{
		switch (type_)
		{
		case eType.DEFAULT:
			SwitchSubWindowModelsChange(enable);
			break;
		case eType.INPUT_ONLY:
			SwitchSubWindowPasswordInput(enable);
			break;
		}
		if (!enable)
		{
			phase_ = ePhase.INVALID;
			isClose_ = true;
		}
		else
		{
			phase_ = ePhase.INIT;
			isClose_ = false;
		}
	}

	/// <summary>
	/// Each label is filled from Message by category and index, and a missing UILabel is skipped.
	/// The child object itself is expected to exist.
	/// </summary>
	private void SetupText()
	{
		UILabel component = getChildObject((int)eObjects.MS_TITLE_TEXT).GetComponent<UILabel>();
		if (component != null)
		{
			component.text = Message.Instance.getMessage("decoration", 50);
		}
		component = getChildObject((int)eObjects.MS_TITLE_S_TEXT).GetComponent<UILabel>();
		if (component != null)
		{
			component.text = Message.Instance.getMessage("decoration", 50);
		}
		component = getChildObject((int)eObjects.MS_INPUT_BUT_TEXT).GetComponent<UILabel>();
		if (component != null)
		{
			component.text = Message.Instance.getMessage("decoration", 68);
		}
		component = getChildObject((int)eObjects.MS_PUBLISH_BUT_TEXT).GetComponent<UILabel>();
		if (component != null)
		{
			component.text = Message.Instance.getMessage("decoration", 69);
		}
		component = getChildObject((int)eObjects.PW_INPUT_TITLE_TEXT).GetComponent<UILabel>();
		if (component != null)
		{
			component.text = Message.Instance.getMessage("decoration", 70);
		}
		component = getChildObject((int)eObjects.PW_INPUT_TITLE_S_TEXT).GetComponent<UILabel>();
		if (component != null)
		{
			component.text = Message.Instance.getMessage("decoration", 70);
		}
		component = getChildObject((int)eObjects.PS_INPUT_MSG).GetComponent<UILabel>();
		if (component != null)
		{
			component.text = Message.Instance.getMessage("decoration", 73);
		}
		component = getChildObject((int)eObjects.PS_INPUT_TEXT).GetComponent<UILabel>();
		if (component != null)
		{
			component.text = Message.Instance.getMessage("decoration", 71);
		}
		component = getChildObject((int)eObjects.PS_INPUT_BUT_TEXT).GetComponent<UILabel>();
		if (component != null)
		{
			component.text = Message.Instance.getMessage("decoration", 72);
		}
		component = getChildObject((int)eObjects.PUBLISH_TITLE_TEXT).GetComponent<UILabel>();
		if (component != null)
		{
			component.text = Message.Instance.getMessage("decoration", 74);
		}
		component = getChildObject((int)eObjects.PUBLISH_TITLE_S_TEXT).GetComponent<UILabel>();
		if (component != null)
		{
			component.text = Message.Instance.getMessage("decoration", 74);
		}
		component = getChildObject((int)eObjects.PUBLISH_MSG).GetComponent<UILabel>();
		if (component != null)
		{
			component.text = Message.Instance.getMessage("decoration", 75);
		}
		component = getChildObject((int)eObjects.PUBLISH_OK_BUT).GetComponent<UILabel>();
		if (component != null)
		{
			component.text = Message.Instance.getMessage("common", 7);
		}
		component = getChildObject((int)eObjects.PUBLISH_PW_TITLE_TEXT).GetComponent<UILabel>();
		if (component != null)
		{
			component.text = Message.Instance.getMessage("decoration", 76);
		}
		component = getChildObject((int)eObjects.PUBLISH_PW_TITLE_S_TEXT).GetComponent<UILabel>();
		if (component != null)
		{
			component.text = Message.Instance.getMessage("decoration", 76);
		}
		component = getChildObject((int)eObjects.PUBLISH_PW_MSG).GetComponent<UILabel>();
		if (component != null)
		{
			component.text = Message.Instance.getMessage("decoration", 77);
		}
		// The roots of the four sub-windows, so that each close button gets the same common
		// caption.
		GameObject[] array = new GameObject[4]
		{
			getChildObject((int)eObjects.MODELSCHANGE).transform.FindChild("option_i_win").gameObject,
			getChildObject((int)eObjects.PW_INPUT).transform.FindChild("option_k_win").gameObject,
			getChildObject((int)eObjects.PW_CON).transform.FindChild("option_l_win").gameObject,
			getChildObject((int)eObjects.PW_PUBLISH).transform.FindChild("option_m_win").gameObject
		};
		for (int i = 0; i < array.Length; i++)
		{
			SetupTextButtonClose(array[i], Message.Instance.getMessage("common", 4));
		}
	}

	/// <summary>
	/// Looks two levels down, at the close button's text child, and does nothing if either level is
	/// missing.
	/// </summary>
	private void SetupTextButtonClose(GameObject obj, string msg)
	{
		UILabel uILabel = null;
		Transform transform = obj.transform.FindChild("option_btn_cls/option_btn_cls_txt");
		if (transform != null)
		{
			uILabel = transform.GetComponent<UILabel>();
			if (uILabel != null)
			{
				uILabel.text = msg;
			}
		}
	}

	private void SwitchSubWindowModelsChange(bool enable)
	{
		getChildObject((int)eObjects.MODELSCHANGE).SetActive(enable);
		if (enable)
		{
			PlaySEWindowOpen();
		}
	}

	private void SwitchSubWindowPasswordInput(bool enable)
	{
		// Reopening clears any earlier entry and disables the inherit button, so it cannot be
		// pressed with empty text until the input changes.
		if (enable && inherit_ != null)
		{
			inherit_.value = string.Empty;
			InheritButCover(false);
		}
		getChildObject((int)eObjects.PW_INPUT).SetActive(enable);
		if (enable)
		{
			PlaySEWindowOpen();
		}
	}

	private void SwitchSubWindowPasswordCon(bool enable)
	{
		getChildObject((int)eObjects.PW_CON).SetActive(enable);
		if (enable)
		{
			PlaySEWindowOpen();
		}
	}

	private void SwitchSubWindowPasswordPublish(bool enable)
	{
		getChildObject((int)eObjects.PW_PUBLISH).SetActive(enable);
		if (enable)
		{
			PlaySEWindowOpen();
		}
	}

	private void SetupModelsChange()
	{
		Transform transform = getChildObject((int)eObjects.MODELSCHANGE).transform.FindChild("option_i_win");
		SetButtonMessage(transform, eButtonId.MODELSCHANGE_CLOSE);
		transform = getChildObject((int)eObjects.PW_INPUT).transform.FindChild("option_k_win");
		SetButtonMessage(transform, eButtonId.INPUT_PASSWORD_CLOSE);
		transform = getChildObject((int)eObjects.PW_PUBLISH).transform.FindChild("option_m_win");
		SetButtonMessage(transform, eButtonId.PUBLISH_CLOSE);
		transform = getChildObject((int)eObjects.PW_CON).transform.FindChild("option_l_win");
		SetButtonMessage(transform, eButtonId.PASSWORD_CLOSE);
		// The ids here must match the eButtonId values that receiveButtonMessage switches on: 5
		// INPUT_PASSWORD, 6 PUBLISH_PASSWORD, 8 INHERIT, 7 PUBLISH_OK.
		ButtonMessage.Attach(getChildObject((int)eObjects.MODELSCHANGE_BUT_00), offsetButtonId_ + 5);
		ButtonMessage.Attach(getChildObject((int)eObjects.MODELSCHANGE_BUT_01), offsetButtonId_ + 6);
		ButtonMessage.Attach(getChildObject((int)eObjects.DATA_INHERIT_BUT), offsetButtonId_ + 8);
		ButtonMessage.Attach(getChildObject((int)eObjects.PW_PUBLISH_OK_BUT), offsetButtonId_ + 7);
		inherit_ = getChildObject((int)eObjects.INHERIT_INPUT).GetComponent<UIInput>();
		if (inherit_ != null)
		{
			inherit_.label.text = Message.Instance.getMessage("decoration", 64);
			EventDelegate.Add(inherit_.onSubmit, onInputInherit);
			EventDelegate.Add(inherit_.onChange, onInputInheritChange);
		}
		inheritPassword_ = getChildObject((int)eObjects.PW_CON_TEXT).GetComponent<UILabel>();
		if (inheritPassword_ != null)
		{
			// Concatenating with string.Empty turns the stored password into text, and a null
			// value becomes an empty string.
			inheritPassword_.text = string.Empty + UserInfo.InheritPassword;
		}
	}

	/// <summary>
	/// Passing true enables the inherit button and hides its cover. Passing false disables the
	/// button and shows the cover over it.
	/// </summary>
	private void InheritButCover(bool enable)
	{
		UIButton component = getChildObject((int)eObjects.DATA_INHERIT_BUT).GetComponent<UIButton>();
		if (component != null)
		{
			component.enabled = enable;
		}
		getChildObject((int)eObjects.DATA_INHERIT_BUT_COVER).SetActive(!enable);
	}

	/// <summary>
	/// The button is enabled only when the input is non-empty. For example, an empty value ""
	/// passes false, which disables the button and shows its cover.
	/// </summary>
	private void onInputInherit()
	{
		InheritButCover((!inherit_.value.Equals(string.Empty)) ? true : false);
	}

	private void onInputInheritChange()
	{
		InheritButCover((!inherit_.value.Equals(string.Empty)) ? true : false);
	}

	/// <summary>
	/// INHERIT_PW_GET asks the server for a password. INHERIT_PW_INPUT sends the typed value.
	/// </summary>
	private void NetInit()
	{
		switch (netType_)
		{
		case eNetType.INHERIT_PW_GET:
			SystemRoot.Network_Ctrl_.InheritGetPassword();
			break;
		case eNetType.INHERIT_PW_INPUT:
			SystemRoot.Network_Ctrl_.InheritSetPassword(inherit_.value);
			break;
		}
	}

	/// <summary>
	/// Called every frame in NET_WAIT, and the result is handled only once the network controller
	/// reports it has finished.
	/// </summary>
	private void NetWait()
	{
		if (SystemRoot.Network_Ctrl_.NetworkConnect_END())
		{
			ResultSubWindow();
		}
	}

	private void ResultSubWindow()
	{
		switch (netType_)
		{
		// Any code other than eErrorId_None shows the failure message and returns early, so the
		// deletion block below is skipped. The dialog still has to be closed before the phase
		// returns to WAIT.
		case eNetType.INHERIT_PW_INPUT:
			switch (SystemRoot.Network_Ctrl_.Code)
			{
			case ENetworkCode.eErrorId_None:
				SwitchDialog(Message.Instance.getMessage("decoration", 93));
				isChangeScene_ = true;
				break;
			case ENetworkCode.eErrorId_InheritSetPassword_Not_Exist:
			default:
				SwitchDialog(Message.Instance.getMessage("decoration", 94));
				phase_ = ePhase.DIALOG_WAIT;
				return;
			}
			break;
		case eNetType.INHERIT_PW_GET:
			UpdateInherit();
			break;
		}
		// On success, local room files and player prefs are wiped before the dialog is shown as
		// closed, so the Startup scene begins with no local data.
		if (isChangeScene_)
		{
			DeleteRoomData();
			Common.PlayerPrefsDelete();
			phase_ = ePhase.DIALOG_WAIT;
		}
		else
		{
			phase_ = ePhase.WAIT;
		}
	}

	private void UpdateInherit()
	{
		if (inheritPassword_ != null)
		{
			inheritPassword_.text = string.Empty + UserInfo.InheritPassword;
		}
	}

	private void SwitchDialog(string msg)
	{
		CreateCommonDialog(msg);
	}

	/// <summary>
	/// Any earlier dialog is destroyed first. With no game object nothing is created, and Dialog_
	/// keeps its earlier value.
	/// </summary>
	private void CreateCommonDialog(string mes)
	{
		if (getGameObject() == null)
		{
			return;
		}
		DialogDestroy();
		Dialog_ = GameCommon.CreateCommonDialogClose(string.Empty, mes, getGameObject(), true, getGameObject().layer);
		GameCommon.ResizeDialog(Dialog_, GameCommon.eDialogSizeType.Default);
	}

	private void DialogDestroy()
	{
		if (Dialog_ != null)
		{
			Dialog_.Destroy();
		}
	}

	/// <summary>
	/// Polled each frame in DIALOG_WAIT. If no dialog exists, the popup simply goes back to WAIT.
	/// </summary>
	private void DialogProc()
	{
		if (Dialog_ == null)
		{
			phase_ = ePhase.WAIT;
		}
		else if (!(Dialog_ != null) || Dialog_.Result != 0)
		{
			Dialog_.Destroy();
			Dialog_ = null;
			if (isChangeScene_)
			{
				phase_ = ePhase.END;
				// The BGM to stop is chosen by the current scene: TITLE on the Title scene,
				// HOME_MORNING otherwise.
				define.eScenes eScenes = (define.eScenes)(int)base.sendMessage(SceneManager.eSendMessage.GetCurrent);
				SystemRoot.SoundManagerScript.BgmStop((eScenes == define.eScenes.Title) ? SoundManager.eBgm.TITLE : SoundManager.eBgm.HOME_MORNING);
				SystemRoot.SceneManagerScript.sendMessage(SceneManager.eSendMessage.ChangeScene, define.eScenes.Startup);
			}
			else
			{
				// After a failed or finished dialog that leaves the scene in place, the popup is
				// marked closed so the WAIT phase moves it to END.
				isClose_ = true;
				phase_ = ePhase.WAIT;
			}
		}
	}

	/// <summary>
	/// Attaches offset plus the local id to the sub-window's close button. A missing window or
	/// button is skipped.
	/// </summary>
	private void SetButtonMessage(Transform subWindowTf, eButtonId id)
	{
		if (subWindowTf != null)
		{
			Transform transform = subWindowTf.transform.FindChild("option_btn_cls");
			if (transform != null)
			{
				ButtonMessage.Attach(transform.gameObject, offsetButtonId_ + (int)id);
			}
		}
	}

	/// <summary>
	/// Public and static, so it works without an instance. Each file is deleted only if it exists,
	/// so a missing file is not an error.
	/// </summary>
	public static void DeleteRoomData()
	{
		for (int i = 0; i < fileName_.Length; i++)
		{
			if (File.Exists(Util.localPath() + fileName_[i]))
			{
				File.Delete(Util.localPath() + fileName_[i]);
			}
		}
		for (int j = 0; j < roomName_.Length; j++)
		{
			if (File.Exists(Util.localPath() + roomName_[j]))
			{
				File.Delete(Util.localPath() + roomName_[j]);
			}
		}
	}

	/// <summary>
	/// The three sound helpers play one fixed effect each through the shared sound manager.
	/// </summary>
	private void PlaySEInput()
	{
		SystemRoot.SoundManagerScript.SePlay(SoundManager.eSe.BUTTON_INPUT);
	}

	private void PlaySECancel()
	{
		SystemRoot.SoundManagerScript.SePlay(SoundManager.eSe.BUTTON_CANCEL);
	}

	private void PlaySEWindowOpen()
	{
		SystemRoot.SoundManagerScript.SePlay(SoundManager.eSe.WINDOW_OPEN);
	}
}
