/*
 * Back button in the help panel that only tags its clicks as Back, which HelpManager's step
 * machine treats as closing the list.
 */
using UnityEngine;

public class HelpButton_Back : HelpButton_Base
{
	//============================================================================
	protected override void Init()
	{
		base.Init();

		//----------------------------------------
		m_eButtonKind = HelpManager.eButtonKind.Back;
	}
}
