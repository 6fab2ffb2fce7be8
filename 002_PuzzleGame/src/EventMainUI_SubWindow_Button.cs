/*
 * Button that, after the base press handling, forwards its configured m_eButtonKind to the
 * assigned sub-window. With no window set, only the base handling runs.
 */
using UnityEngine;

public class EventMainUI_SubWindow_Button : NGUI_UIButtonWrapper
{
	public EventMainUI_SubWindow_Base m_scrSubWindow;

	public EventMainUI_SubWindow_Base.eButtonKind m_eButtonKind = EventMainUI_SubWindow_Base.eButtonKind.EnumMax;

	protected override void Decide()
	{
		base.Decide();
		if (this.m_scrSubWindow)
		{
			this.m_scrSubWindow.ClickedButton(this.m_eButtonKind);
		}
	}

	public void SetScript(EventMainUI_SubWindow_Base scrEvent)
	{
		this.m_scrSubWindow = scrEvent;
	}
}
