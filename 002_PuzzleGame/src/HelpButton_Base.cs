/*
 * Shared click handling for help buttons. Awake finds the UIButton, hooks Decide_Base to its
 * onClick, picks up an optional Tutorial_LookingButton and then calls the subclass Init, which
 * sets the button kind. On an accepted click HelpManager records the kind first and the subclass
 * Decide hook runs after it.
 */
using UnityEngine;

public class HelpButton_Base : MonoBehaviour
{
	//============================================================================
	protected UIButton					m_scrUIButton;
	protected Tutorial_LookingButton	m_scrLokkingButton;
	/// <summary>
	/// Default kind, kept by any subclass whose Init does not overwrite it.
	/// </summary>
	protected HelpManager.eButtonKind	m_eButtonKind	= HelpManager.eButtonKind.TutorialButton;

	//============================================================================
	void Awake()
	{
		m_scrUIButton	= gameObject.GetComponent<UIButton>();
		// Without a UIButton no click handler is added and Init is never called, so the kind stays
		// at the default.
		if(null == m_scrUIButton ){
			return;
		}

		//----------------------------------------
		EventDelegate.Add( m_scrUIButton.onClick, Decide_Base );

		//----------------------------------------
		m_scrLokkingButton	= m_scrUIButton.GetComponent<Tutorial_LookingButton>();

		//----------------------------------------
		Init();
	}

	protected virtual void Init()
	{
	}

	//============================================================================
	void Decide_Base()
	{
		//----------------------------------------
		bool bDecideOK	= ( false == TutorialManager.IsExecNavi() );
		// When a Tutorial_LookingButton is attached, its verdict replaces the navigation check
		// entirely, so a press can be accepted even while navigation runs.
		if( m_scrLokkingButton ){
			bDecideOK	= m_scrLokkingButton.IsDecideOK();
		}
		
		//----------------------------------------
		if( bDecideOK ){
			// The looking button is told first and HelpManager gets the kind next, so a subclass
			// Decide already sees the kind recorded.
			if( m_scrLokkingButton ){
				m_scrLokkingButton.Decide();
			}

			//----------------------------------------
			HelpManager.getInst().ClickedButton( m_eButtonKind );

			//----------------------------------------
			Decide();
		}
	}

	protected virtual void Decide()
	{
	}
}
