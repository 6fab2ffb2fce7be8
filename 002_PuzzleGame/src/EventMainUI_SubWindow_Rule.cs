/*
 * Shows an event's rule or hint page in a web view. NetWork_Init creates the view and loads
 * URL_Rule when IsRule is set, otherwise URL_Hint. Control_Wait holds until the view reports its
 * end, and Last_Init destroys it.
 */
using UnityEngine;

/// <summary>
/// ヘルプ
/// </summary>
public class EventMainUI_SubWindow_Rule : EventMainUI_SubWindow_Base
{
	private WebviewWrapper m_scrWebview = null;

	/// <summary>
	/// ルール画面か否か
	/// </summary>
	public bool IsRule
	{
		// IsRule must be set before NetWork_Init, which is the only place it is read.
		private get;
		set;
	}
	
	protected override void NetWork_Init()
	{
		base.NetWork_Init();

		this.m_scrWebview = NGUITools.AddChild( this.gameObject, Resources.Load("Prefabs/webviewObject") as GameObject ).GetComponent<WebviewWrapper>();	

		EventInfo eventInfo = EventListMng.GetEventInfo( m_iEventID, true );

		string strURL = "https://www.publisher.example/";
		// Without event info, the view is created but never initialised.
		if( eventInfo != null )
		{
			if( IsRule )
			{
				// ルールを表示
				strURL = eventInfo.URL_Rule;
			}
			else
			{
				// ヒントを表示
				strURL = eventInfo.URL_Hint;
			}
			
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
