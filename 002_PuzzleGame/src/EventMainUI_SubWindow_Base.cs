/*
 * Base for event main sub-windows, driven frame by frame from Update through a step machine. Each
 * phase runs in order: network, asset download, first, control and last. A phase's Init hook runs
 * once, and its Wait hook is polled every frame until it returns true, after which the next phase
 * begins; IsEnd reports reaching End. Subclasses override the hooks. Buttons report presses
 * through ClickedButton into m_eButtonKind. The control phase also ends when
 * SystemRoot.UrlSceneChangeStr_ becomes non-empty, and IsReturnWebView then reports true.
 */
using System;
using UnityEngine;

public class EventMainUI_SubWindow_Base : UIBase
{
	public enum eButtonKind
	{
		Yes,
		No,
		Close,
		GoRankingReward,
		GoFriend,
		GoRanking,
		EnumMax
	}

	protected enum eMainStep
	{
		NetWork_Init,
		NetWork_Wait,
		AssetDL_Init,
		AssetDL_Wait,
		First_Init,
		First_Wait,
		Control_Init,
		Control_Wait,
		Last_Init,
		Last_Wait,
		End
	}

	protected EventMainUI_SubWindow_Base.eMainStep m_eMainStep;

	/// <summary>
	/// EnumMax means no button has been pressed yet. IsBack_ControlInit counts it, like every kind
	/// except Yes, as a back result.
	/// </summary>
	protected EventMainUI_SubWindow_Base.eButtonKind m_eButtonKind = EventMainUI_SubWindow_Base.eButtonKind.EnumMax;

	protected int m_iEventID;

	protected EventInfo m_scrEventInfo;

	private bool m_bCheckUrl;

	/// <summary>
	/// Calling Init from Awake lets subclass setup run before the first Update starts the network
	/// step.
	/// </summary>
	private void Awake()
	{
		this.Init();
	}

	protected virtual void Init()
	{
	}

	private void Update()
	{
		// Works on a local copy and writes it back once. End has no case, so the machine stays
		// there and IsEnd stays true.
		EventMainUI_SubWindow_Base.eMainStep eMainStep = this.m_eMainStep;
		switch (eMainStep)
		{
		case EventMainUI_SubWindow_Base.eMainStep.NetWork_Init:
			// Clears the web-URL flag each time the cycle starts from the network step.
			this.m_bCheckUrl = false;
			this.NetWork_Init();
			eMainStep = EventMainUI_SubWindow_Base.eMainStep.NetWork_Wait;
			break;
		case EventMainUI_SubWindow_Base.eMainStep.NetWork_Wait:
			if (this.NetWork_Wait())
			{
				eMainStep = EventMainUI_SubWindow_Base.eMainStep.AssetDL_Init;
			}
			break;
		case EventMainUI_SubWindow_Base.eMainStep.AssetDL_Init:
			this.AssetDL_Init();
			eMainStep = EventMainUI_SubWindow_Base.eMainStep.AssetDL_Wait;
			break;
		case EventMainUI_SubWindow_Base.eMainStep.AssetDL_Wait:
			if (this.AssetDL_Wait())
			{
				eMainStep = EventMainUI_SubWindow_Base.eMainStep.First_Init;
			}
			break;
		case EventMainUI_SubWindow_Base.eMainStep.First_Init:
			this.First_Init();
			eMainStep = EventMainUI_SubWindow_Base.eMainStep.First_Wait;
			break;
		case EventMainUI_SubWindow_Base.eMainStep.First_Wait:
			if (this.First_Wait())
			{
				eMainStep = EventMainUI_SubWindow_Base.eMainStep.Control_Init;
			}
			break;
		case EventMainUI_SubWindow_Base.eMainStep.Control_Init:
			this.Control_Init();
			eMainStep = EventMainUI_SubWindow_Base.eMainStep.Control_Wait;
			break;
		case EventMainUI_SubWindow_Base.eMainStep.Control_Wait:
			// Control_Wait is evaluated first, so checkWebUrl, and its flag, is only reached in
			// frames where Control_Wait returns false.
			if (this.Control_Wait() || this.checkWebUrl())
			{
				eMainStep = EventMainUI_SubWindow_Base.eMainStep.Last_Init;
			}
			break;
		case EventMainUI_SubWindow_Base.eMainStep.Last_Init:
			this.Last_Init();
			eMainStep = EventMainUI_SubWindow_Base.eMainStep.Last_Wait;
			break;
		case EventMainUI_SubWindow_Base.eMainStep.Last_Wait:
			if (this.Last_Wait())
			{
				eMainStep = EventMainUI_SubWindow_Base.eMainStep.End;
			}
			break;
		}
		if (eMainStep != this.m_eMainStep)
		{
			this.m_eMainStep = eMainStep;
		}
	}

	protected virtual void NetWork_Init()
	{
	}

	protected virtual bool NetWork_Wait()
	{
		// By default, waits until the network controller reports its connection finished.
		return SystemRoot.Network_Ctrl_.NetworkConnect_END();
	}

	protected virtual void AssetDL_Init()
	{
	}

	protected virtual bool AssetDL_Wait()
	{
		return true;
	}

	protected virtual void First_Init()
	{
	}

	protected virtual bool First_Wait()
	{
		return true;
	}

	protected virtual void Control_Init()
	{
	}

	protected virtual bool Control_Wait()
	{
		return true;
	}

	protected virtual void Last_Init()
	{
	}

	protected virtual bool Last_Wait()
	{
		return true;
	}

	protected void PlaySEInput()
	{
		SystemRoot.SoundManagerScript.SePlay(SoundManager.eSe.BUTTON_INPUT, 1f);
	}

	protected void PlaySECancel()
	{
		SystemRoot.SoundManagerScript.SePlay(SoundManager.eSe.BUTTON_CANCEL, 1f);
	}

	public virtual bool IsEnd()
	{
		return EventMainUI_SubWindow_Base.eMainStep.End == this.m_eMainStep;
	}

	public EventMainUI_SubWindow_Base.eButtonKind GetButtonKind()
	{
		return this.m_eButtonKind;
	}

	public virtual bool IsBack_ControlInit()
	{
		return EventMainUI_SubWindow_Base.eButtonKind.Yes != this.m_eButtonKind;
	}

	public virtual void ClickedButton(EventMainUI_SubWindow_Base.eButtonKind eButton)
	{
		this.m_eButtonKind = eButton;
	}

	/// <summary>
	/// Keeps the previous m_iEventID when given null. Subclasses read the id in NetWork_Init on the
	/// first Update, so this must be called before then.
	/// </summary>
	public virtual void SetEventInfo(EventInfo scrEventInfo)
	{
		this.m_scrEventInfo = scrEventInfo;
		if (scrEventInfo != null)
		{
			this.m_iEventID = scrEventInfo.EventID;
		}
	}

	/// <summary>
	/// Destroy removes the object at the end of the frame, while DestroyImmediate removes it at
	/// once.
	/// </summary>
	public void Kill(bool bImmediate = false)
	{
		if (bImmediate)
		{
			UnityEngine.Object.DestroyImmediate(base.gameObject);
		}
		else
		{
			UnityEngine.Object.Destroy(base.gameObject);
		}
	}

	/// <summary>
	/// Any non-empty value counts. The flag stays set until the next NetWork_Init step clears it.
	/// </summary>
	private bool checkWebUrl()
	{
		bool result = false;
		if (SystemRoot.UrlSceneChangeStr_ != string.Empty)
		{
			this.m_bCheckUrl = true;
			result = true;
		}
		return result;
	}

	public bool IsReturnWebView()
	{
		return this.m_bCheckUrl;
	}
}
