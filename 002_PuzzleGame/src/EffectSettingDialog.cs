/*
 * Runs the effect setting dialog as a step machine advanced once per frame. It fills the labels
 * from the message table and sets the slider from UserInfo.EffectSetting, then shows the root
 * object. It waits until a button reports Close through ClickedButton, then writes the slider
 * value back to UserInfo.EffectSetting and stops at End. Owners poll IsEnd to see when it has
 * finished, and call Reset to hide the dialog and run it again.
 */
using UnityEngine;

public class EffectSettingDialog : MonoBehaviour {

	//=========================================================================
	//	メンバ宣言
	//=========================================================================
	protected eMainStep m_eMainStep = eMainStep.First_Init;
	
	// ラベル.
	public UILabel[] m_scrLabelList;
	
	// スライダー.
	public UISlider m_scrSlider;
	
	// 親オブジェクト.
	public GameObject m_goRoot;
	
	/// <summary>
	/// The last button reported by ClickedButton. EnumMax means no press yet; Control_Init and
	/// Reset both clear it back to that value.
	/// </summary>
	protected eButtonKind m_eButtonKind = eButtonKind.EnumMax;
	
// ボタン指定.
	public enum eButtonKind
	{
		Close,
		
		EnumMax
	}
	
	// ラベルの指定.
	public enum eLabelKind{
		
		Title,
		Title_s,
		Paragraph,
		Paragraph_s,
		Explain,
		Close,
		
		EnumMax,
	}


	//=========================================================================
	//	メインプロセス.
	//=========================================================================
	protected enum eMainStep{
		First_Init,
		First_Wait,
		Control_Init,
		Control_Wait,
		Last_Init,
		Last_Wait,
		End,
	}


	/// <summary>
	/// Each Init step runs once and moves on, while each Wait step is polled until it returns true.
	/// End has no case, so the machine stays there until Reset puts it back to First_Init.
	/// </summary>
	void Update(){
		eMainStep eNext = m_eMainStep;
		
		switch( m_eMainStep )
		{
			case eMainStep.First_Init:	First_Init();		eNext = eMainStep.First_Wait;	break;
			case eMainStep.First_Wait:	if( First_Wait() )	eNext = eMainStep.Control_Init;	break;
			
			case eMainStep.Control_Init:	Control_Init();			eNext = eMainStep.Control_Wait;	break;
			case eMainStep.Control_Wait:	if( Control_Wait() )	eNext = eMainStep.Last_Init;	break;
			
			case eMainStep.Last_Init:	Last_Init();		eNext = eMainStep.Last_Wait;	break;
			case eMainStep.Last_Wait:	if( Last_Wait() )	eNext = eMainStep.End;			break;
		}
		
		if( m_eMainStep != eNext )
		{
			m_eMainStep = eNext;
		}
	}


	// 最初.
	protected virtual void First_Init(){
		InitLabel();
		InitSlider();
	}


	protected virtual bool First_Wait(){
		if( m_goRoot ) m_goRoot.SetActive(true);

		return( true );
	}


	protected virtual void Control_Init(){
		// Clearing here drops any click that arrived before the control phase, so only a press
		// made while waiting can close the dialog.
		m_eButtonKind = eButtonKind.EnumMax;
	}


	protected virtual bool Control_Wait(){
		// Only Close ends the wait; EnumMax or any other value keeps the dialog in Control_Wait.
		switch( m_eButtonKind )
		{
		case eButtonKind.Close:
			PlaySECancel();
			return( true );
		}
		
		return( false );
	}
	

	protected virtual void Last_Init(){
		if( null == m_scrSlider ) return;
		
		//==================================
		//設定 反映.
		//==================================
		UserInfo.EffectSetting = Mathf.RoundToInt(m_scrSlider.value);
		

	}
	

	protected virtual bool Last_Wait(){
		return( true );
	}


	protected virtual void InitLabel(){
		// The array is indexed by eLabelKind, so it needs at least six entries in that order.
		// Title and Title_s get the same text, as do Paragraph and Paragraph_s.
		if( null == m_scrLabelList ) return;
		
		m_scrLabelList[(int)eLabelKind.Title].text = Message.Instance.getMessage("stage",0);
		m_scrLabelList[(int)eLabelKind.Title_s].text = Message.Instance.getMessage("stage",0);
		m_scrLabelList[(int)eLabelKind.Paragraph].text = Message.Instance.getMessage("stage",1);
		m_scrLabelList[(int)eLabelKind.Paragraph_s].text = Message.Instance.getMessage("stage",1);
		m_scrLabelList[(int)eLabelKind.Explain].text = Message.Instance.getMessage("stage",2);
		m_scrLabelList[(int)eLabelKind.Close].text = Message.Instance.getMessage("common",4);
	}


	protected virtual void InitSlider(){
		if( null == m_scrSlider ) return;
		
		// 設定値.
		m_scrSlider.value = Mathf.Clamp01( (float)UserInfo.EffectSetting );
	}

	
	//=========================================================================
	//	Other
	//=========================================================================
	protected void PlaySEInput()
	{
		SystemRoot.SoundManagerScript.SePlay( SoundManager.eSe.BUTTON_INPUT, 1.0f );
	}
	
	protected void PlaySECancel()
	{
		SystemRoot.SoundManagerScript.SePlay( SoundManager.eSe.BUTTON_CANCEL, 1.0f );
	}


	public virtual bool IsEnd(){
		return( eMainStep.End == m_eMainStep );
	}
	
	
	// ボタン管理 取得.
	public eButtonKind GetButtonKind(){
		return( m_eButtonKind );
	}
	
	
	// ボタン管理 設定.
	public void ClickedButton( eButtonKind eButton ){
		m_eButtonKind = eButton;
	}
	
	
	// 最初の状態に戻す.
	public void Reset(){
		if( m_goRoot ) m_goRoot.SetActive(false);
		
		m_eButtonKind = eButtonKind.EnumMax;
		m_eMainStep = eMainStep.First_Init;
	}
}
