/*
 * Connects a UIButton's click to advancing the linked TutorialPopup.
 */
using UnityEngine;

public class TutorialButton : MonoBehaviour
{
	public TutorialPopup	popup;

	//============================================================================
	void Awake()
	{
		UIButton	scrButton	= gameObject.GetComponent<UIButton>();
		// Without a UIButton no handler is added, though buttonPressCallback can still be called
		// directly.
		if(null == scrButton ){
			return;
		}

		//----------------------------------------
		EventDelegate.Add( scrButton.onClick, buttonPressCallback );
	}

	//============================================================================
	public void buttonPressCallback()
	{
		popup.SetNext();
	}
}
