/*
 * Sub-window that adds a webview prefab as a child during the network step and opens the event's
 * collabo URL in it. It stays in the control step until the webview reports it has ended, then
 * destroys the webview in Last_Init. The event is looked up by m_iEventID, so SetEventInfo must
 * come before the first Update.
 */
using UnityEngine;

public class EventMainUI_SubWindow_Collabo : EventMainUI_SubWindow_Base
{
	private WebviewWrapper m_scrWebview;

	protected override void NetWork_Init()
	{
		base.NetWork_Init();
		GameObject gameObject = NGUITools.AddChild(base.gameObject, Resources.Load("Prefabs/webviewObject") as GameObject);
		this.m_scrWebview = gameObject.GetComponent<WebviewWrapper>();
		EventInfo eventInfo = EventListMng.GetEventInfo(this.m_iEventID, true);
		string url = "https://collabo.example/";
		// The webview is initialized only when the event is found, so this path is the only one
		// that passes a URL to SetInit.
		if (eventInfo != null)
		{
			url = eventInfo.URL_Collabo;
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
