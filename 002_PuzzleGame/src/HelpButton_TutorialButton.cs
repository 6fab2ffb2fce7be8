/*
 * One row of the help list, created by HelpManager from a prefab. SetTutorialKind stores the
 * tutorial, writes its title into the label and passes the kind to a linked view button. Each time
 * the row is enabled it shows either the label or a lock overlay, depending on whether
 * TutorialManager reports that tutorial as seen.
 */
using UnityEngine;

public class HelpButton_TutorialButton : HelpButton_Base
{
	//============================================================================
	public UILabel		m_scrLabel;
	public GameObject	m_goLock;
	public HelpButton_TutorialView	m_scrView;

	/// <summary>
	/// EnumMax means no tutorial has been assigned yet.
	/// </summary>
	private eTutorialLabel	m_eTutorial	= eTutorialLabel.EnumMax;

	//============================================================================
	protected override void Init()
	{
		base.Init();

		//----------------------------------------
		m_eButtonKind = HelpManager.eButtonKind.TutorialButton;
	}

	//============================================================================
	void OnEnable()
	{
		// An OnEnable that runs before SetTutorialKind finds EnumMax and leaves the lock and label
		// as they are until the row is enabled again.
		if( m_eTutorial != eTutorialLabel.EnumMax ){
			SetEnable( TutorialManager.IsSee( m_eTutorial ) );
		}
	}

	//============================================================================
	public void SetTutorialKind( eTutorialLabel eKind )
	{
		m_eTutorial	= eKind;

		//----------------------------------------
		if( null == m_scrLabel ){
			// Returning here also skips passing the kind to the view button.
			return;
		}

		//----------------------------------------
		m_scrLabel.text	= "" + TutorialManager.GetTitle( m_eTutorial );

		//----------------------------------------
		if( null == m_scrView ){
			return;
		}

		//----------------------------------------
		m_scrView.SetTutorialKind( m_eTutorial );
	}

	//============================================================================
	protected override void Decide()
	{
		// Only forwards to the base hook, which is empty.
		base.Decide();
	}

	//============================================================================
	public void SetEnable( bool bFlag )
	{
		// True shows the label and hides the lock, false does the reverse; if either object is
		// missing, nothing changes.
		if( null == m_goLock || null == m_scrLabel ){
			return;
		}

		//----------------------------------------
		m_goLock.SetActive( false == bFlag );
		m_scrLabel.gameObject.SetActive( bFlag );
	}
}
