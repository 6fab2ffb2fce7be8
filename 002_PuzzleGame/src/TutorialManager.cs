using UnityEngine;

/// <summary>
/// Which tutorial entries the player has seen, the tutorial dialog and the guided buttons that
/// follow it. The seen flags are two 64-bit words (entry n is bit n % 64 of word n / 64), the
/// tutorial_flag and tutorial_flag2 of the user status: they are kept in the save data and sent
/// to the server with tutorial/setAchieve.
/// </summary>
public static class TutorialManager
{
	private static readonly string SAVE_KEY = "TUTORIAL_FLAG";
	private static readonly string EVENT_SAVE_KEY = "TUTORIAL_EVENT_";
	private static readonly string POPUP_PREFAB = "Prefabs/tutorial/tutorial_popup";
	private static readonly string ARROW_PREFAB = "Prefabs/tutorial/tutorial_arrow";
	private static readonly int FLAG_BITS = 64;

	/// <summary>
	/// True while SetTutorialList loads the dialog asset.
	/// </summary>
	public static bool isAssetLoading_ = false;

	private static long[] flag_ = null;

	private static Object popupAsset_ = null;
	private static TutorialPopup popup_ = null;
	private static eTutorialLabel execLabel_ = eTutorialLabel.EnumMax;	//!< 表示中のダイアログ
	private static bool execHelp_ = false;
	private static bool execSave_ = false;

	private static eTutorialLabel naviLabel_ = eTutorialLabel.EnumMax;	//!< ボタン誘導中のチュートリアル
	private static int naviIndex_ = 0;
	private static GameObject arrow_ = null;

	//============================================================================
	private static long[] Flag
	{
		get
		{
			if (flag_ == null)
			{
				flag_ = new long[2];
				for (int i = 0; i < flag_.Length; ++i)
				{
					long.TryParse(PlayerPrefs.GetString(SAVE_KEY + i, "0"), out flag_[i]);
				}
			}
			return flag_;
		}
	}

	private static void SaveFlag()
	{
		for (int i = 0; i < Flag.Length; ++i)
		{
			PlayerPrefs.SetString(SAVE_KEY + i, Flag[i].ToString());
		}
		PlayerPrefs.Save();
	}

	public static bool IsSee(eTutorialLabel label)
	{
		int index = (int)label;
		if (index < 0 || index >= (int)eTutorialLabel.EnumMax)
		{
			return false;
		}
		return (Flag[index / FLAG_BITS] & (1L << (index % FLAG_BITS))) != 0;
	}

	/// <summary>
	/// Sets or clears the flag of entry index; bSave writes the flags to the save data.
	/// </summary>
	public static void SetFlag(int index, bool bFlag, bool bSave)
	{
		if (index < 0 || index >= (int)eTutorialLabel.EnumMax)
		{
			return;
		}
		long bit = 1L << (index % FLAG_BITS);
		if (bFlag)
		{
			Flag[index / FLAG_BITS] |= bit;
		}
		else
		{
			Flag[index / FLAG_BITS] &= ~bit;
		}
		if (bSave)
		{
			SaveFlag();
		}
	}

	public static void SetFlag(eTutorialFlag flag)
	{
		SetFlag((int)flag, true, true);
	}

	public static void SetAllFlag(bool bFlag)
	{
		for (int i = 0; i < (int)eTutorialLabel.EnumMax; ++i)
		{
			SetFlag(i, bFlag, false);
		}
		SaveFlag();
	}

	/// <summary>
	/// Takes the flags of the user status the server sent.
	/// </summary>
	public static void SetFlag_Server(long tutorialFlag, long tutorialFlag2)
	{
		Flag[0] = tutorialFlag;
		Flag[1] = tutorialFlag2;
		SaveFlag();
	}

	/// <summary>
	/// Sends the flags with tutorial/setAchieve; the caller waits on NetworkConnect_END.
	/// </summary>
	public static void SendFlag_Server()
	{
		SystemRoot.Network_Ctrl_.paramSendTutorialSetAchieve.user.status.tutorial_flag = Flag[0];
		SystemRoot.Network_Ctrl_.paramSendTutorialSetAchieve.user.status.tutorial_flag2 = Flag[1];
		SystemRoot.Network_Ctrl_.TutorialSetAchieve();
	}

	//============================================================================
	// イベントチュートリアル(イベントごとに保存)
	private static string GetEventKey(int eventId, eTutorialLabel label)
	{
		return EVENT_SAVE_KEY + eventId + "_" + (int)label;
	}

	public static bool IsSeeEvent(int eventId, eTutorialLabel label)
	{
		return PlayerPrefs.GetInt(GetEventKey(eventId, label), 0) > 0;
	}

	public static void SaveFlagEvent(int eventId, eTutorialLabel label)
	{
		PlayerPrefs.SetInt(GetEventKey(eventId, label), 1);
		PlayerPrefs.Save();
	}

	//============================================================================
	/// <summary>
	/// Loads the tutorial dialog asset.
	/// </summary>
	public static void SetTutorialList()
	{
		isAssetLoading_ = true;
		popupAsset_ = Resources.Load(POPUP_PREFAB);
		isAssetLoading_ = false;
	}

	public static string GetTitle(eTutorialLabel label)
	{
		return Tutorial_Define.tutorialTitleList[(int)label];
	}

	/// <summary>
	/// Where the tutorial pictures are: the tutorial folder of the asset server.
	/// </summary>
	public static string GetTextureURLRoot()
	{
		string root = (SystemRoot.AssetManagerScript != null) ? SystemRoot.AssetManagerScript.BundleURL : string.Empty;
		return root + "tutorial/";
	}

	//============================================================================
	/// <summary>
	/// Asks for the dialog of label. Refused (false) while another dialog is open. A seen entry
	/// shows nothing unless bForce; a flag-only (dummy) entry is only recorded. bHelp is the help
	/// book: no guided buttons follow and a chained entry goes on to the next of its chain. bSave
	/// records the entry as seen when its dialog closes.
	/// </summary>
	public static bool SetReqDialog(eTutorialLabel label, bool bForce = false, bool bHelp = false, bool bSave = true)
	{
		if (IsExec())
		{
			return false;
		}
		int index = (int)label;
		if (index < 0 || index >= (int)eTutorialLabel.EnumMax)
		{
			return true;
		}
		if (!bForce && IsSee(label))
		{
			return true;
		}
		if (Tutorial_Define.tutorialDummyFlagList[index])
		{
			if (bSave)
			{
				SetFlag(index, true, true);
			}
			return true;
		}
		OpenDialog(label, bHelp, bSave);
		return true;
	}

	private static void OpenDialog(eTutorialLabel label, bool bHelp, bool bSave)
	{
		EndNavi();
		execLabel_ = label;
		execHelp_ = bHelp;
		execSave_ = bSave;

		if (popupAsset_ == null)
		{
			popupAsset_ = Resources.Load(POPUP_PREFAB);
		}
		GameObject obj = (popupAsset_ != null) ? Object.Instantiate(popupAsset_) as GameObject : null;
		if (obj == null)
		{
			obj = new GameObject("tutorial_popup");
		}
		popup_ = obj.GetComponent<TutorialPopup>();
		if (popup_ == null)
		{
			popup_ = obj.AddComponent<TutorialPopup>();
		}
		popup_.Open(Tutorial_Define.tutorialDataList[(int)label]);
	}

	/// <summary>
	/// Called by the popup after its last page.
	/// </summary>
	public static void CloseDialog()
	{
		if (popup_ != null)
		{
			Object.Destroy(popup_.gameObject);
			popup_ = null;
		}
		eTutorialLabel label = execLabel_;
		execLabel_ = eTutorialLabel.EnumMax;
		if (execSave_)
		{
			SetFlag((int)label, true, true);
		}

		if (execHelp_)
		{
			eTutorialLabel next = GetChainNext(label);
			if (next != eTutorialLabel.EnumMax)
			{
				OpenDialog(next, true, execSave_);
			}
			return;
		}
		if (Tutorial_Define.tutorialButtonIDList_[(int)label].Length > 0)
		{
			naviLabel_ = label;
			naviIndex_ = 0;
		}
	}

	private static eTutorialLabel GetChainNext(eTutorialLabel label)
	{
		foreach (eTutorialLabel[] chain in Tutorial_Define.tutorialChainList)
		{
			int pos = System.Array.IndexOf(chain, label);
			if (pos >= 0 && pos + 1 < chain.Length)
			{
				return chain[pos + 1];
			}
		}
		return eTutorialLabel.EnumMax;
	}

	/// <summary>
	/// A tutorial dialog is open.
	/// </summary>
	public static bool IsExec()
	{
		return popup_ != null;
	}

	/// <summary>
	/// The player is being led to press the buttons of the last tutorial.
	/// </summary>
	public static bool IsExecNavi()
	{
		return naviLabel_ != eTutorialLabel.EnumMax;
	}

	public static bool IsExecAny()
	{
		return IsExec() || IsExecNavi();
	}

	//============================================================================
	// ボタン誘導
	private static eTutorialButtonID GetNaviButton()
	{
		if (!IsExecNavi())
		{
			return eTutorialButtonID.EnumMax;
		}
		return Tutorial_Define.tutorialButtonIDList_[(int)naviLabel_][naviIndex_];
	}

	public static bool IsLookingButtonID(eTutorialButtonID id)
	{
		return IsExecNavi() && GetNaviButton() == id;
	}

	/// <summary>
	/// No button works under a dialog; while leading, only the button asked for.
	/// </summary>
	public static bool IsClickOK(eTutorialButtonID id)
	{
		if (IsExec())
		{
			return false;
		}
		if (IsExecNavi())
		{
			return GetNaviButton() == id;
		}
		return true;
	}

	public static bool IsAllowMakeArrow(eTutorialButtonID id)
	{
		return !IsExec() && IsLookingButtonID(id);
	}

	/// <summary>
	/// During a dialog, the first button its tutorial will ask for.
	/// </summary>
	public static bool IsAllowMakeArrow_DuringMessage(eTutorialButtonID id)
	{
		if (!IsExec() || execHelp_)
		{
			return false;
		}
		eTutorialButtonID[] list = Tutorial_Define.tutorialButtonIDList_[(int)execLabel_];
		return list.Length > 0 && list[0] == id;
	}

	public static void SetArrow(UIButton button)
	{
		if (arrow_ == null)
		{
			Object asset = Resources.Load(ARROW_PREFAB);
			arrow_ = (asset != null) ? Object.Instantiate(asset) as GameObject : null;
			if (arrow_ == null)
			{
				arrow_ = new GameObject("tutorial_arrow");
			}
		}
		arrow_.transform.position = button.transform.position;
		arrow_.SetActive(true);
	}

	/// <summary>
	/// The button asked for was pressed: go on to the next one, or end the leading.
	/// </summary>
	public static void ClickedLookingButton()
	{
		if (!IsExecNavi())
		{
			return;
		}
		++naviIndex_;
		if (naviIndex_ >= Tutorial_Define.tutorialButtonIDList_[(int)naviLabel_].Length)
		{
			EndNavi();
		}
		else if (arrow_ != null)
		{
			arrow_.SetActive(false);
		}
	}

	private static void EndNavi()
	{
		naviLabel_ = eTutorialLabel.EnumMax;
		naviIndex_ = 0;
		if (arrow_ != null)
		{
			arrow_.SetActive(false);
		}
	}
}
