/*
 * Sub-window that works like the collabo window but opens the event's furniture collabo URL. It
 * adds a webview prefab child during the network step, waits in the control step for the webview
 * to end, and destroys it in Last_Init. The event is found through m_iEventID, so SetEventInfo is
 * needed before the first Update.
 */
using UnityEngine;

public class EventMainUI_SubWindow_FCollabo : EventMainUI_SubWindow_Base
{
	private WebviewWrapper m_scrWebview;

	protected override void NetWork_Init()
	{
		base.NetWork_Init();
		GameObject gameObject = NGUITools.AddChild(base.gameObject, Resources.Load("Prefabs/webviewObject") as GameObject);
		this.m_scrWebview = gameObject.GetComponent<WebviewWrapper>();
		EventInfo eventInfo = EventListMng.GetEventInfo(this.m_iEventID, true);
		string url = "https://collabo.example/";
		// SetInit runs only when the event lookup succeeds, and it uses URL_FurnitureCollabo.
		if (eventInfo != null)
		{
			url = eventInfo.URL_FurnitureCollabo;
			this.m_scrWebview.SetInit(string.Empty, url, false);
		}
	}

	protected override bool Control_Wait()
	{
		return this.m_scrWebview.IsEnd();
	}

	protected override void Last_Init()
	{
		base.Last_Init();
		if (null != this.m_scrWebview)
		{
			this.m_scrWebview.Kill(false);
			this.m_scrWebview = null;
		}
	}
}
