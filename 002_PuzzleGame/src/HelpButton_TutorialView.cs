/*
 * Button that reports itself as the TutorialButton kind and, on an accepted click, hands its
 * stored tutorial to HelpManager as the tutorial to show.
 */
using UnityEngine;

public class HelpButton_TutorialView : HelpButton_Base
{
	//============================================================================
	private eTutorialLabel	m_eTutorial	= eTutorialLabel.EnumMax;

	//============================================================================
	protected override void Init()
	{
		base.Init();

		//----------------------------------------
		m_eButtonKind = HelpManager.eButtonKind.TutorialButton;
	}

	//============================================================================
	public void SetTutorialKind( eTutorialLabel eKind )
	{
		m_eTutorial	= eKind;
	}

	//============================================================================
	protected override void Decide()
	{
		base.Decide();

		// By now the base click handler has already recorded TutorialButton. ScrollList_Wait then
		// moves to TutorialWindow_Init, which opens this tutorial, or returns to the list if it is
		// still EnumMax.
		HelpManager.getInst().SetViewTutorial( m_eTutorial );
	}
}
