/*
 * Forwards clicks on the UIButton of the same object to the assigned ContinueDialog as the
 * configured eButtonKind. Without a UIButton, no click handler is registered and SetEnable does
 * nothing.
 */
using UnityEngine;

public class ContinueDialog_Button : MonoBehaviour
{
	private UIButton m_scrUIButton;
	
	public ContinueDialog m_scrSubWindow;

	public ContinueDialog.eButtonKind m_eButtonKind = ContinueDialog.eButtonKind.EnumMax;
	
	private void Awake()
	{
		m_scrUIButton = this.gameObject.GetComponent<UIButton>();
		if( null == m_scrUIButton ){
			return;
		}
		EventDelegate.Add( m_scrUIButton.onClick, Decide );
	}
	
	private void Decide()
	{
		if( m_scrSubWindow )
		{
			m_scrSubWindow.ClickedButton( m_eButtonKind );
		}
	}
	
	public void SetEnable( bool bEnable )
	{
		if( m_scrUIButton ){
			m_scrUIButton.isEnabled = bEnable;
		}
	}
	
	public void SetActive( bool bEnable )
	{
		this.gameObject.SetActive( bEnable );
	}
}
