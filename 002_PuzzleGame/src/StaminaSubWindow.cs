/*
 * Wraps a stamina message popup under a given GameObject. The constructor looks up the label and
 * close button by child name, registers the close button with an id shifted by offsetButtonId, and
 * hides the popup. SwitchDialog shows or hides it, optionally with a message. buttonEvent maps
 * incoming ids back to the local close id.
 */
using UnityEngine;

public class StaminaSubWindow
{
	private GameObject gameObject_;
	private GameObject[] childObjects_;
	private readonly int offsetButtonId_;
	private bool isEnable_;
	private UILabel label_;

	private enum eObjects {
	  TEXT = 0,
	  CLOSE_BUT,
	  CLOSE_BUT_TEXT,
	};

	/// <summary>
	/// Kept in the same order as eObjects, because childObjects_ is indexed by eObjects values.
	/// </summary>
	private string[] objectNameList = {
		"stamina_dlog_close_box_txt",
		"stamina_dlog_btn_cls",
		"stamina_dlog_btn_cls_txt",
	};

	private enum eButtonId {
	  CLOSE = 1,
	};

	public enum eMsgType {
	  STAMINA_MAX = 0,
	  NOT_JEM_DROP,
	  STAMINA_ZERO,
	};

	public StaminaSubWindow(GameObject go, int offsetButtonId, bool cockpit = false) {
	  gameObject_ = go;
	  childObjects_ = Common.GetChildObjectList(gameObject_, objectNameList);
	  offsetButtonId_ = offsetButtonId;
	  label_ = childObjects_[(int)eObjects.TEXT].GetComponent<UILabel>();

	  if (!cockpit) {
		// The registered id is CLOSE plus the offset, so an offset of 2000 gives 2001. The cockpit
		// variant also passes -1 and the Cockpit scene id.
		ButtonMessage.Attach(childObjects_[(int)eObjects.CLOSE_BUT], (int)eButtonId.CLOSE + offsetButtonId);
	  } else {
		ButtonMessage.Attach(childObjects_[(int)eObjects.CLOSE_BUT], (int)eButtonId.CLOSE + offsetButtonId, -1, (int)define.eScenes.Cockpit);
	  }
	  this.SwitchDialog(false);
	}

	public GameObject obj {
	  get {
		return gameObject_;
	  }
	}

	public bool IsEnable {
	  get {
		return isEnable_;
	  }
	}

	public void SwitchDialog(bool enable) {
		// A missing or destroyed object returns here and leaves isEnable_ unchanged.
		if (!gameObject_) {
		  return;
		}
		gameObject_.SetActive(enable);
		if (enable) {
			PlaySEWindowOpen();
		}
		isEnable_ = enable;
	}

	public void SwitchDialog(string msg, bool enable) {
		if (!gameObject_) {
		  return;
		}
		if (label_) {
		  label_.text = msg;
		}
		this.SwitchDialog(enable);
	}

	public void SwitchDialog(eMsgType type) {
		if (!gameObject_) {
		  return;
		}
		// Array order must match eMsgType: 0 STAMINA_MAX, 1 NOT_JEM_DROP, 2 STAMINA_ZERO.
		// Out-of-range types return without showing anything.
		string[] msg_ = new string[] {
		  Message.Instance.getMessage("common", 22),
		  Message.Instance.getMessage("decoration" ,108),
		  Message.Instance.getMessage("decoration" ,109)
		};
		if ((int)type < 0 || (int)type >= msg_.Length) {
		  return;
		}
		this.SwitchDialog(msg_[(int)type], true);
	}

	public void buttonEvent(int buttonId, int subId) {
	  // Ids below the offset are ignored. With an offset of 2000, id 2001 gives local id 1
	  // (CLOSE), and any other local value matches no case.
	  if (buttonId < this.offsetButtonId_) {
		return;
	  }
	  int localButtonId = (buttonId - this.offsetButtonId_);
	  switch ((eButtonId)localButtonId) {
		case eButtonId.CLOSE: {
		  this.SwitchDialog(false);
		  PlaySECancel();
		  break;
		}
	  }
	}

	private void PlaySECancel() {
		SystemRoot.SoundManagerScript.SePlay(SoundManager.eSe.BUTTON_CANCEL, 1f);
	}

	private void PlaySEWindowOpen() {
		SystemRoot.SoundManagerScript.SePlay(SoundManager.eSe.WINDOW_OPEN, 1f);
	}
};
