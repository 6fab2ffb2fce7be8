/*
 * Drives a dialog with a per-frame step machine: opening tweens play forward, it waits for a
 * button choice, and for Others it plays the tweens in reverse before ending. FinishedTween is
 * registered on every child tweener in Awake and counts completions, so each wait step passes only
 * after all started tweens report. Callers open it with SetActive(true), which restarts at
 * First_Init, then poll IsEnd and GetButtonKind. ClickedButton is only accepted while the step is
 * Control_Wait.
 */
using UnityEngine;

public class ContinueDialog : MonoBehaviour
{
	protected enum eMainStep
	{
		First_Init = 0,
		First_Wait,
		Control_Init,
		Control_Wait,
		Last_Init,
		Last_Wait,
		End
	}

	public enum eButtonKind
	{
		WorldSelect = 0,
		Continue,
		Others,
		EnumMax
	}

	public enum eLabelKind
	{
		WorldSelect = 0,
		Continue,
		EnumMax
	}

	private eMainStep m_eMainStep;
	
	public UILabel[] m_scrLabelList;
	
	private int m_iTweenNum;
	private int m_iFinishedTweenNum;
	private bool m_bFinishedTween;
	
	UITweener[] m_scrTweenerList = null;
	public GameObject m_goRoot;
	
	private eButtonKind m_eButtonKind = eButtonKind.EnumMax;
	
	private void Awake()
	{
		// The array index is read as an eLabelKind; labels past Continue keep their existing text.
		for(int i = 0; i < m_scrLabelList.Length; i++) {
			switch((eLabelKind)i) {
			case eLabelKind.Continue:
				m_scrLabelList[i].text = Message.Instance.getMessage("decoration", 176);
				break;
			case eLabelKind.WorldSelect:
				m_scrLabelList[i].text = Message.Instance.getMessage("decoration", 177);
				break;
			}
		}
		if(m_scrTweenerList ==null) {
			// Collected once; without the includeInactive flag, tweeners on inactive children are
			// not included.
			m_scrTweenerList = this.gameObject.GetComponentsInChildren<UITweener>();
			
			foreach( UITweener scrTweener in m_scrTweenerList ){
				scrTweener.SetOnFinished(FinishedTween);
			}
		}
	}
	
	private void Update()
	{
		// Steps are frozen while the root is hidden, so the machine resumes where it was when
		// shown again.
		if( m_goRoot.activeSelf == false )
		{
			return;
		}
		
		eMainStep eNext = m_eMainStep;
		switch( m_eMainStep )
		{
		case eMainStep.First_Init:
			First_Init();
			eNext = eMainStep.First_Wait;
			break;
		case eMainStep.First_Wait:
			if( First_Wait() )
			{
				eNext = eMainStep.Control_Init;			
			}
			break;
			
		case eMainStep.Control_Init:
			Control_Init();
			eNext = eMainStep.Control_Wait;
			break;
		case eMainStep.Control_Wait:
			if( Control_Wait() )
			{
				// WorldSelect and Continue end at once without reverse tweens; only Others goes
				// through Last_Init and the closing animation.
				switch( m_eButtonKind )
				{
				case eButtonKind.WorldSelect:
				case eButtonKind.Continue:
					eNext = eMainStep.End;
					break;
				case eButtonKind.Others:
					eNext = eMainStep.Last_Init;
					break;
				}
			}
			break;
			
		case eMainStep.Last_Init:
			Last_Init();
			eNext = eMainStep.Last_Wait;
			break;
		case eMainStep.Last_Wait:
			if( Last_Wait() )
			{
				eNext = eMainStep.End;
			}
			break;
		case eMainStep.End:
			break;
		}
		
		if( eNext != m_eMainStep ){
			m_eMainStep = eNext;
		}
	}
	
	protected virtual void First_Init()
	{
		ResetTweenStatus();
		
		foreach( UITweener scrTweener in m_scrTweenerList ){
			// Counts started tweens so FinishedTween can tell when the last one has finished.
			++m_iTweenNum;
			scrTweener.ResetToBeginning();
			scrTweener.PlayForward();
		}
	}
	
	protected virtual bool First_Wait()
	{
		return m_bFinishedTween;
	}

	protected virtual void Control_Init()
	{
		// Clears the earlier choice so an old click cannot pass Control_Wait immediately.
		m_eButtonKind = eButtonKind.EnumMax;
	}
	
	protected virtual bool Control_Wait()
	{
		switch( m_eButtonKind )
		{
		case eButtonKind.WorldSelect:
		case eButtonKind.Continue:
		case eButtonKind.Others:
			return true;
		}
		
		return false;
	}
	
	protected virtual void Last_Init()
	{
		ResetTweenStatus();
		
		foreach( UITweener scrTweener in m_scrTweenerList ){
			++m_iTweenNum;
			scrTweener.SetOnFinished(FinishedTween);
			scrTweener.PlayReverse();
		}
	}
	
	protected virtual bool Last_Wait()
	{
		return m_bFinishedTween;
	}
	
	private void ResetTweenStatus()
	{
		m_bFinishedTween = false;
		m_iTweenNum = 0;
		m_iFinishedTweenNum = 0;
	}
	
	public virtual bool IsEnd()
	{
		return eMainStep.End == m_eMainStep;
	}
	
	public eButtonKind GetButtonKind()
	{
		return m_eButtonKind;
	}
	
	public void FinishedTween()
	{
		++m_iFinishedTweenNum;
		// Uses >= so the flag stays set even if more callbacks arrive; with 3 tweens, the third
		// call sets it.
		if( m_iFinishedTweenNum >= m_iTweenNum )
		{
			m_bFinishedTween = true;
		}
	}
	
	public void ClickedButton( eButtonKind eButton )
	{
		// Clicks during the opening or closing tweens are dropped.
		if( m_eMainStep == eMainStep.Control_Wait )
		{
			m_eButtonKind = eButton;
		}
	}
	
	public void SetActive( bool bFlag )
	{
		if( bFlag == false )
		{
			// When hiding, each tween is started forward before the root is deactivated; the step
			// itself is reset only when shown again.
			foreach( UITweener scrTweener in m_scrTweenerList ){
				scrTweener.PlayForward();
			}
		}
		else
		{
			// Showing resets the step and choice, so the next Update replays the opening tweens.
			m_eMainStep = eMainStep.First_Init;
			m_eButtonKind = eButtonKind.EnumMax;
		}
		
		m_goRoot.SetActive( bFlag );
	}

}
