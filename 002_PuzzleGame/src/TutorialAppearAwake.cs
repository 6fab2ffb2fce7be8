/*
 * Requests the dialog for its target tutorial as soon as the object awakes.
 */
using UnityEngine;

public class TutorialAppearAwake : TutorialAppearBase
{
	//============================================================================
	void Awake()
	{
		SetDialog();
	}
}
