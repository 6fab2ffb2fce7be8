/*
 * Holds a tutorial chosen in the Inspector and lets subclasses request its dialog from
 * TutorialManager with fixed flags.
 */
using UnityEngine;

public class TutorialAppearBase : MonoBehaviour
{
	public eTutorialLabel	targetStep;

	//============================================================================
	protected void SetDialog()
	{
		TutorialManager.SetReqDialog( targetStep, false, false, true );
	}
}
