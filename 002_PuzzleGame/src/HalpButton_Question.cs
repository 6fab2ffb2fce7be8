/*
 * Question-mark help button whose enabled state comes from one static flag shared by every
 * instance. HelpManager sets that flag when a tutorial list is set or cleared, and each instance
 * copies it onto its UIButton in its next Update.
 */
using UnityEngine;

public class HalpButton_Question : HelpButton_Base
{
	private	bool	m_bEnable_Log = true;

	//============================================================================
	private static bool m_bEnable = true;


	//============================================================================
	void Update(){
		// Both the cached value and the shared flag start true, so isEnabled is only written once
		// the shared flag actually changes from the last value applied.
		if( m_bEnable_Log != m_bEnable ){
			m_scrUIButton.isEnabled	= m_bEnable;
			m_bEnable_Log			= m_bEnable;
		}
	}

	//============================================================================
	protected override void Init()
	{
		base.Init();

		//----------------------------------------
		m_eButtonKind = HelpManager.eButtonKind.Questuion;
	}



	//============================================================================
	public static void SetEnable( bool bEnable )
	{
		m_bEnable	= bEnable;
	}

	public static bool IsEnable()
	{
		return m_bEnable;
	}
}
