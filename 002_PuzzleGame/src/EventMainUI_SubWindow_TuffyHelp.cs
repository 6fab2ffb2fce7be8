/*
 * Shows the event's hint page in a web view. NetWork_Init creates the view and loads URL_Hint,
 * Control_Wait holds until the view ends, and Last_Init destroys it.
 */
using UnityEngine;

/// <summary>
/// ためすぎっピーのヘルプ
/// </summary>
public class EventMainUI_SubWindow_TuffyHelp : EventMainUI_SubWindow_Base
{
	private WebviewWrapper m_scrWebview = null;
	
	protected override void NetWork_Init()
	{
		base.NetWork_Init();

		this.m_scrWebview = NGUITools.AddChild( this.gameObject, Resources.Load("Prefabs/webviewObject") as GameObject ).GetComponent<WebviewWrapper>();	

		EventInfo eventInfo = EventListMng.GetEventInfo( this.m_iEventID, true );

		string strURL = "https://www.publisher.example/";
		// Without event info, the view is created but never initialised.
		if( eventInfo != null )
		{
			strURL = eventInfo.URL_Hint;
			
			this.m_scrWebview.SetInit( Message.Instance.getMessage( "eventui", 10 ),
			                           strURL, false );	
		}
	}
	
	protected override bool Control_Wait()
	{
		return this.m_scrWebview.IsEnd();
	}
	

	protected override void Last_Init()
	{
		base.Last_Init();

		// WEBビューは破棄
		if( null != this.m_scrWebview )
		{
			this.m_scrWebview.Kill( false );
			this.m_scrWebview = null;
		}
	}
}
