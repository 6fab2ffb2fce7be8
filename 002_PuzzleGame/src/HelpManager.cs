/*
 * Runs the in-game help panel as a per-frame step machine on a single registered instance. Callers
 * supply the tutorials for the current scene through SetTutorialList, which rebuilds the scroll
 * rows and toggles the question button. Button scripts report presses through ClickedButton and
 * SetViewTutorial, and Update reads those fields to move between steps. A question press opens the
 * dialog directly when exactly one tutorial is listed; otherwise it shows the scroll list and
 * hides the cockpit ticket button until End restores it. ForceClose routes the next Update to End
 * from any step.
 */
using UnityEngine;

public class HelpManager : MonoBehaviour {
	
	//============================================================================
	public enum eHelpStep {
		Wait_List = 0,
		Wait_UserWait,
		ScrollList_Set,
		ScrollList_Init,
		ScrollList_Wait,
		TutorialWindow_Init,
		TutorialWindow_Wait,
		End,
	}

	public enum eButtonKind{
		Back = 0,
		TutorialButton,
		Questuion,
		EnumMax
	}

	//============================================================================
	public UIScrollView	scrollView_;
	public UIGrid		grid_;
	public GameObject	listRoot_;
	public GameObject	upArrow_;
	public GameObject	dwArrow_;


	//============================================================================
	private eTutorialLabel[]	m_eTutorialList;
	/// <summary>
	/// Tutorial chosen through SetViewTutorial; EnumMax means none is selected.
	/// </summary>
	private eTutorialLabel		m_eSelectTutorial	= eTutorialLabel.EnumMax;
	/// <summary>
	/// Last reported button press; EnumMax means no press is pending. ResetSelect clears this and
	/// the selection together.
	/// </summary>
	private eButtonKind			m_eButtonKind		= eButtonKind.EnumMax;
	private eHelpStep			m_eHelpStep			= eHelpStep.Wait_List;

	/// <summary>
	/// Cached by SetEnable(true) from shouldMoveVertically; when false, ScrollCheck hides both
	/// arrows.
	/// </summary>
	private bool				m_bShouldMove					= true;

	/// <summary>
	/// Set by ForceClose and consumed at the start of the next Update.
	/// </summary>
	private bool				m_bForceEnd						= false;

	private bool				m_bTicketButtonEnable_Log		= true;	//!< 呼ばれたときコクピットのチケットボタンの表示状態
	//============================================================================
	private static HelpManager g_instance = null;
	public static HelpManager getInst()
	{
		return g_instance;
	}

	void Awake()
	{
		// A later Awake overwrites the registered instance.
		g_instance = this;
	}

	void OnDestroy()
	{
		// Clears the reference only if it still points here, so a newer instance's registration
		// survives.
		if( g_instance == this){
			g_instance = null;
		}
	}

	//============================================================================
	void Start()
	{
		// Removes any rows already under the grid, then hides the list root.
		if( grid_ ){
			KillScrollChild();
		}
		//----------------------------------------
		SetEnable( false );
	}

	//============================================================================
	// Update is called once per frame
	void Update()
	{
		// Each frame runs the case of the current step once and stores the resulting step at the
		// end, so a frame advances by at most one step.
		eHelpStep	eCurrent	= m_eHelpStep;
		// A forced end overrides whatever step is current, and End runs in this same frame.
		if( m_bForceEnd ){
			m_bForceEnd		= false;
			eCurrent		= eHelpStep.End;
		}

		//----------------------------------------
		switch( eCurrent ){
			case eHelpStep.Wait_List :{
				// Waits until a list array is stored; ResetSelect then discards presses made while
				// waiting.
				if( Wait_List() ){
					ResetSelect();

					eCurrent	= eHelpStep.Wait_UserWait;
				}
			}break;

			case eHelpStep.Wait_UserWait :{
				// Only a question press acts here. A Back or tutorial press is left recorded and
				// does nothing until a later press overwrites it.
				switch( m_eButtonKind ){
					case eButtonKind.Back :{
					}break;

					//----------------------------------------
					case eButtonKind.Questuion :{
						//----------------------------------------
						if( IsOnlyOne() ){
							SetViewTutorial( m_eTutorialList[ 0 ] );
							eCurrent	= eHelpStep.TutorialWindow_Init;
						}else{
							// The question press is still recorded here; ScrollList_Init clears it
							// before ScrollList_Wait reads presses.
							grid_.Reposition();

							eCurrent	= eHelpStep.ScrollList_Set;
						}

						//----------------------------------------
						PlaySEInput();

					}break;
				}

			}break;

			//----------------------------------------
			case eHelpStep.ScrollList_Set :{
				// Remembers the ticket button's visibility before hiding it, so End can restore
				// it.
				SetEnable( true );

				//----------------------------------------
				if( TicketUIManager.GetInst() ){
					m_bTicketButtonEnable_Log	= TicketUIManager.GetInst().IsEnable_CockpitButton();
					TicketUIManager.GetInst().SetEnable_CockpitButton( false );
				}

				//----------------------------------------
				eCurrent	= eHelpStep.ScrollList_Init;
			}break;

			// Clears the press and selection, both on first entry and after returning from a
			// dialog, so ScrollList_Wait starts with no pending press.
			case eHelpStep.ScrollList_Init :{
				//----------------------------------------
				ResetSelect();

				//----------------------------------------
				eCurrent	= eHelpStep.ScrollList_Wait;
			}break;

			case eHelpStep.ScrollList_Wait :{
				//----------------------------------------
				ScrollCheck();

				//----------------------------------------
				switch( m_eButtonKind ){
					// A second question press closes the list the same way Back does.
					case eButtonKind.Back :
					case eButtonKind.Questuion : {
						eCurrent	= eHelpStep.End;

						PlaySECancel();
					}break;

					// The row's view button has already stored the selection that
					// TutorialWindow_Init will open.
					case eButtonKind.TutorialButton :{
						eCurrent	= eHelpStep.TutorialWindow_Init;
						PlaySEInput();
					}break;
				}
			}break;

			//----------------------------------------
			case eHelpStep.TutorialWindow_Init :{
				// Without a selection, no dialog is requested and the list is shown again.
				if( m_eSelectTutorial != eTutorialLabel.EnumMax ){
					TutorialManager.SetReqDialog( m_eSelectTutorial, true, true, true );
					eCurrent	= eHelpStep.TutorialWindow_Wait;
				}else{
					eCurrent	= eHelpStep.ScrollList_Init;
				}
			}break;

			case eHelpStep.TutorialWindow_Wait :{
				// Waits until TutorialManager reports it is no longer running, then ends or
				// returns to the list.
				if( false == TutorialManager.IsExec() ){
					if( IsOnlyOne() ){
						eCurrent	= eHelpStep.End;
					}else{
						eCurrent	= eHelpStep.ScrollList_Init;
					}
				}
			}break;

			//----------------------------------------
			case eHelpStep.End :{
				// End always returns true, so the machine goes back to waiting for a list on the
				// next frame.
				if( End() ){
					eCurrent	= eHelpStep.Wait_List;
				}
			}break;
		}

		//----------------------------------------
		if( eCurrent != m_eHelpStep ){
			m_eHelpStep	= eCurrent;
		}
	}

	//============================================================================
	private bool Wait_List()
	{
		// Ready as soon as any list array has been stored.
		return ( null != m_eTutorialList );
	}

	private bool End()
	{
		ResetSelect();

		// Restores the ticket button only while the list is shown. End also runs after the
		// single-tutorial path or a forced close, where ScrollList_Set never saved the state.
		if( null != listRoot_ && listRoot_.activeInHierarchy ){
			if( TicketUIManager.GetInst() ){
				TicketUIManager.GetInst().SetEnable_CockpitButton( m_bTicketButtonEnable_Log );
			}
		}

		SetEnable( false );
		return true;
	}

	private void ResetSelect()
	{
		m_eSelectTutorial	= eTutorialLabel.EnumMax;
		m_eButtonKind		= eButtonKind.EnumMax;
	}

	//============================================================================
	private void KillScrollChild()
	{
		if( null == grid_ ){
			return;
		}

		//----------------------------------------
		foreach ( Transform child in grid_.transform) {
			// Unity's Destroy takes effect at the end of the frame, so the rows stay under the
			// grid until then.
			Object.Destroy( child.gameObject );
		} 
	}

	//============================================================================
	private bool IsOnlyOne()
	{
		if( null == m_eTutorialList ){
			return false;
		}

		// Counts the raw array, including entries that AddScrollList skips as dummies.
		return ( 1 == m_eTutorialList.Length );
	}

	//============================================================================
	private void AddScrollList()
	{
		if( null == grid_ ){
			return;
		}

		if( null == m_eTutorialList ){
			return;
		}

		//----------------------------------------
		foreach( eTutorialLabel eTutorial in m_eTutorialList ){
			//----------------------------------------
			if( Tutorial_Define.tutorialDummyFlagList[ (int)eTutorial ] ){
				continue;
			}
			
			//----------------------------------------
			GameObject	goChild	= NGUITools.AddChild( grid_.gameObject, Resources.Load( "Prefabs/tutorial/tutorial_list_panel_00" ) as GameObject );
			goChild.SetActive( true );

			HelpButton_TutorialButton	scrButton	= goChild.GetComponent< HelpButton_TutorialButton >();
			if( null != scrButton ){
				scrButton.SetTutorialKind( eTutorial );
			}
		}
	}

	//============================================================================
	private void ScrollCheck()
	{
		//----------------------------------------		
		if( null == upArrow_ || null == dwArrow_ || null == scrollView_ ){
			return;
		}
		
		//----------------------------------------
		if( false == m_bShouldMove ){
			upArrow_.SetActive( false );
			dwArrow_.SetActive( false );

			return;
		}
		
		//----------------------------------------
		float	fPos	= GetScrollPos();
		
		// The up arrow shows once the view has moved past the top threshold, and the down arrow
		// while it is short of the bottom threshold.
		upArrow_.SetActive( fPos > Common.sc_fScrollTh_Top );
		dwArrow_.SetActive( fPos < Common.sc_fScrollTh_Bottom );
	}

	//============================================================================
	// スクロール位置を取得する
	private float GetScrollPos()
	{	
		// Returns a normalised scroll position, 0 at the top or left and 1 at the bottom or right.
		// For example, vertical bounds from -500 to 0 with clip height 200 give a drag range from
		// -400 to -100. A clip centre at -100 yields (-100 - -100) / 300 = 0, and a centre at -400
		// yields 1.
		UIPanel	cPanel			= scrollView_.panel;
		Vector4	v4ClipRegion	= cPanel.finalClipRegion;
		// Rounds the clip region to whole units before the ratios are taken.
		v4ClipRegion.x			= Mathf.Round( v4ClipRegion.x );
		v4ClipRegion.y			= Mathf.Round( v4ClipRegion.y );
		v4ClipRegion.z			= Mathf.Round( v4ClipRegion.z );
		v4ClipRegion.w			= Mathf.Round( v4ClipRegion.w );

		Bounds	bDrag			= scrollView_.bounds;
		float	fHalfW			= v4ClipRegion.z * 0.5f;
		float	fHalfH			= v4ClipRegion.w * 0.5f;
		
		float	fMinDragX		= bDrag.min.x + fHalfW;
		float	fMaxDragX		= bDrag.max.x - fHalfW;
		
		float	fMinDragY		= bDrag.min.y + fHalfH;
		float	fMaxDragY		= bDrag.max.y - fHalfH;

		float	fPosX	= (v4ClipRegion.x - fMinDragX) / (fMaxDragX - fMinDragX);
		float	fPosY	= (fMaxDragY - v4ClipRegion.y) / (fMaxDragY - fMinDragY);
		
		switch (scrollView_.movement)
		{
			case UIScrollView.Movement.Horizontal: return fPosX;
			case UIScrollView.Movement.Vertical: return fPosY;
			// For any other movement the two axis ratios are multiplied and clamped to 0..1.
			default: return Mathf.Clamp01(fPosX * fPosY);
		}
	}

	//============================================================================
	private void	PlaySEInput()
	{
		SystemRoot.SoundManagerScript.SePlay( SoundManager.eSe.BUTTON_INPUT, 1.0f );
	}

	private void	PlaySECancel()
	{
		SystemRoot.SoundManagerScript.SePlay( SoundManager.eSe.BUTTON_CANCEL, 1.0f );
	}

	//============================================================================
	public void SetEnable( bool bFlag )
	{
		// Without the scroll view and the list root, neither showing nor hiding happens.
		if( null == scrollView_ || null == listRoot_ ){
			return;
		}

		//----------------------------------------
		listRoot_.SetActive( bFlag );

		//----------------------------------------
		if( bFlag ){
			// Resets the view to its start position before reading whether the content is tall
			// enough to scroll vertically.
			scrollView_.ResetPosition();

			m_bShouldMove	= scrollView_.shouldMoveVertically;
		}else{
			// Stops any spring motion still running on the hidden view.
			scrollView_.DisableSpring();
		}
	}

	//============================================================================
	public void ClickedButton( eButtonKind eButton )
	{
		m_eButtonKind	= eButton;
	}

	//============================================================================
	public void SetTutorialList( eTutorialLabel eTutorial )
	{
		// If the same single tutorial is already set, nothing happens. Otherwise each call would
		// build a new array, fail the reference check in the array overload and rebuild every row.
		if(
			 null != m_eTutorialList
		&& 1 == m_eTutorialList.Length
		&& m_eTutorialList[ 0 ] == eTutorial ){
			return;
		}

		//----------------------------------------
		SetTutorialList( new eTutorialLabel[]{ eTutorial } );
	}

	public void SetTutorialList( eTutorialLabel[] eList )
	{
		//----------------------------------------
		if( eList == m_eTutorialList ){
			return;
		}

		//----------------------------------------
		ReleaseScrollList();

		//----------------------------------------
		m_eTutorialList	= eList;
		// A null or empty list disables the question button and closes the panel on the next
		// frame.
		if( eList == null || eList.Length <= 0 ){
			HalpButton_Question.SetEnable( false );
			ForceClose();

			return;
		}

		//----------------------------------------
		HalpButton_Question.SetEnable( true );
			
		//----------------------------------------
		AddScrollList();

		// If the panel is past its waiting steps, it is closed so it does not keep showing the
		// previous list.
		if( IsExec() ){
			ForceClose();
		}
	}

	//============================================================================
	public void SetViewTutorial( eTutorialLabel eTutorial )
	{
		//----------------------------------------
		m_eSelectTutorial	= eTutorial;
	}

	//============================================================================
	private void ReleaseScrollList()
	{
		//----------------------------------------
		m_eTutorialList	= null;

		//----------------------------------------
		KillScrollChild();
	}

	//============================================================================
	public bool IsExec()
	{
		// Only the two waiting steps count as idle.
		switch( m_eHelpStep ){
			case eHelpStep.Wait_List :
			case eHelpStep.Wait_UserWait : {
				return false;
			}

			default : {
				return true;
			}
		}
	}

	//============================================================================
	public void ForceClose()
	{
		// Takes effect on the next Update.
		m_bForceEnd		= true;
	}
}
