/*
 * Runs name entry frame by frame: the player types a name, confirms it with Yes or No, the name is
 * sent through the network controller, and once accepted it is stored in UserInfo and a tutorial
 * flag is requested. Button handlers only record a choice in buttonKind_; Update reads it in the
 * matching phase, and most Init phases clear it. If the tutorial label was already seen, the flow
 * ends at once. Callers poll IsEnd.
 */
using UnityEngine;

public class EntryUserName : MonoBehaviour
{
	public UIInput nameInput;
	
	public UILabel nameLabel;
	public UILabel serifLabel;
	public GameObject buttonSet_OK;
	public GameObject buttonSet_YN;
	
	public enum eButton
	{
		OK = 0,
		Yes,
		No,
		None
	};
	private eButton buttonKind_;
	
	// 名前
	public static readonly int nameLengthMax = 10;
	
	enum ePhase
	{
		InputName_Init = 0,
		InputName_Wait,
		Confirm_Init,
		Confirm_Wait,
		NetWork_Init,
		NetWork_Wait,
		LetsGo_Init,
		LetsGo_Wait,
		SetFlag_Init,
		SetFlag_Wait,
		End

	}
	ePhase phase_;

	/// <summary>
	/// Default texts, each overwritten in Awake by "nameentry" messages 0 to 4.
	/// </summary>
	string serif_tellme_  = "君の名前を\n教えてよ！";
	string serif_allert_  = "文字以内でね";
	string serif_confirm_ = "\nっていうんだね？";
	string serif_letsgo_  = "これから\nよろしくね！\nジェリーおじさん\nたちと楽しく\n遊んでいこう！";
	string serif_ng_      = "使えない\n文字が\n入ってるよ！";

	// ============================================================

	void Awake()
	{
		serif_tellme_  = Message.Instance.getMessage("nameentry", 0);
		serif_allert_  = Message.Instance.getMessage("nameentry", 1);
		serif_confirm_ = Message.Instance.getMessage("nameentry", 2);
		serif_letsgo_  = Message.Instance.getMessage("nameentry", 3);
		serif_ng_      = Message.Instance.getMessage("nameentry", 4);


		phase_ = ePhase.InputName_Init;
		buttonKind_ = eButton.None;

		// Shows the limit before the suffix text, so it reads "10" followed by serif_allert_.
		nameLabel.text = "" + nameLengthMax + "" + serif_allert_;
		// Typing is capped at the limit; the OK check repeats the length test for values set by
		// other means.
		nameInput.characterLimit = nameLengthMax;
		nameInput.value = UserInfo.Name;

		serifLabel.text = "" + serif_tellme_;

		// 謎の文字がきても、取り除くように。
		EventDelegate.Add(nameInput.onChange, RemoveUnnecessary);
	}

	void Update()
	{
		switch( phase_)
		{
		case ePhase.InputName_Init:
			// Already seen, so the input is never shown and the flow ends.
			if(TutorialManager.IsSee(eTutorialLabel.STAGESELECT_SetNameEntry_01)){
				phase_ = ePhase.End;
			}else{
				buttonKind_ = eButton.None;
				nameInput.enabled = true;
				buttonSet_OK.SetActive(true);
				buttonSet_YN.SetActive(false);
				phase_ = (ePhase.InputName_Wait);
			}
			break;

		case ePhase.InputName_Wait:
			switch(buttonKind_)
			{
			case eButton.OK:
				// Empty or too long: the prompt gains the limit line and the choice is cleared, so
				// the phase stays in InputName_Wait until OK is pressed again; Yes and No are
				// ignored here.
				if( string.IsNullOrEmpty(nameInput.value) || (nameInput.value.Length > nameLengthMax) )
				{
					serifLabel.text = "" + serif_tellme_ + "\n" + nameLengthMax + "" + serif_allert_;
					buttonKind_ = eButton.None;
				}
				else
				{
					SystemRoot.SoundManagerScript.SePlay(SoundManager.eSe.BUTTON_INPUT, 1.0f);
					phase_ = (ePhase.Confirm_Init);
				}
				break;
			}
			break;

		case ePhase.Confirm_Init:
			buttonKind_ = eButton.None;
			// Confirmation is the typed name followed by serif_confirm_.
			serifLabel.text = "" + nameInput.value + "" + serif_confirm_ + "";
			nameInput.enabled = false;
			buttonSet_OK.SetActive(false);
			buttonSet_YN.SetActive(true);
			phase_ = (ePhase.Confirm_Wait);
			break;
		case ePhase.Confirm_Wait:
			switch(buttonKind_)
			{
			case eButton.Yes:
				SystemRoot.SoundManagerScript.SePlay(SoundManager.eSe.BUTTON_INPUT, 1.0f);
				phase_ = (ePhase.NetWork_Init);
				break;
			case eButton.No:
				SystemRoot.SoundManagerScript.SePlay(SoundManager.eSe.BUTTON_CANCEL, 1.0f);
				serifLabel.text = "" + serif_tellme_;
				// Goes back through InputName_Init, re-enabling input; the typed text is kept.
				phase_ = (ePhase.InputName_Init);
				break;
			default:
				break;
			}
			break;

		case ePhase.NetWork_Init:
			// UserInfo.Name is only updated later, in LetsGo_Init, after the server result is
			// checked.
			SystemRoot.Network_Ctrl_.UserSetName(nameInput.value);
			phase_ = (ePhase.NetWork_Wait);
			break;
		case ePhase.NetWork_Wait:
			if(SystemRoot.Network_Ctrl_.NetworkConnect_END())
			{
				// Any positive NGWardFlag shows the warning and returns to InputName_Init, which
				// does not rewrite serifLabel, so the warning stays visible.
				if (UserInfo.NGWardFlag > 0) {
					serifLabel.text = serif_ng_;
					phase_ = ePhase.InputName_Init;
				} else {
					phase_ = (ePhase.LetsGo_Init);
				}
			}
			break;

		case ePhase.LetsGo_Init:
			buttonKind_ = eButton.None;
			serifLabel.text = "" + serif_letsgo_;
			buttonSet_OK.SetActive(true);
			buttonSet_YN.SetActive(false);

			UserInfo.Name = nameInput.value;
			phase_ = (ePhase.LetsGo_Wait);
			break;
		case ePhase.LetsGo_Wait:
			switch(buttonKind_)
			{
			case eButton.OK:
				SystemRoot.SoundManagerScript.SePlay(SoundManager.eSe.BUTTON_INPUT, 1.0f);
				phase_ = (ePhase.SetFlag_Init);
				break;
			}
			break;

		case ePhase.SetFlag_Init:
			TutorialManager.SetReqDialog(eTutorialLabel.STAGESELECT_SetNameEntry_01, false, false, true);
			phase_ = (ePhase.SetFlag_Wait);
			break;
		case ePhase.SetFlag_Wait:
			// Waits until no tutorial dialog is running before ending.
			if(!TutorialManager.IsExecAny()){
				phase_ = (ePhase.End);
			}
			break;
		}
	}

	public bool IsEnd()
	{
		return (ePhase.End == phase_);
	}

	void RemoveUnnecessary()
	{
		// Runs on every input change; pictograms are removed through Common.RemovePictogram, then
		// line breaks.
		string text = nameInput.value;
		text = Common.RemovePictogram(text);
		text = RemoveNewLine(text);
		nameInput.value = text;
	}

	string RemoveNewLine(string text)
	{
		// Both CR and LF are removed, so "ab\r\ncd" becomes "abcd".
		text = text.Replace("\n", string.Empty);
		text = text.Replace("\r", string.Empty);
		
		return text;
	}
	
	/// <summary>
	/// Only the phase that reads the stored choice reacts to it.
	/// </summary>
	public void ClickedOK()
	{
		buttonKind_ = eButton.OK;
	}
	
	public void ClickedYes()
	{
		buttonKind_ = eButton.Yes;
	}
	
	public void ClickedNo()
	{
		buttonKind_ = eButton.No;
	}

}
