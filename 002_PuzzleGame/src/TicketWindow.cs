/*
 * Builds the ticket list dialog. SetUI fills the fixed labels from the common message table and
 * clones a hidden row template into the grid once for each gacha ticket held, showing a no-ticket
 * object instead when none qualify. The grid is laid out in the next Update, which also refreshes
 * the scroll arrows.
 */
using System.Collections.Generic;
using UnityEngine;

//==============================================
//[Class,Enum,Struct]
//==============================================
public class TicketWindow : MonoBehaviour
{
	public enum eLabelKind
	{
		Title = 0,
		CloseButton,
		NoEnableTicket,

		EnumMax
	}

	//===============================
	//[Public](InspectorViewに表示)
	//===============================
	public GameObject	m_goTicketBase;
	public UIGrid		m_scrGrid;
	public GameObject	m_goGachaButton;

	public GameObject m_goNoEnableTicketObj; //チケットが存在しない時に表示する。

	public UILabel[]	m_scrLabelList = new UILabel[(int)eLabelKind.EnumMax];

	[SerializeField] private	UIScrollView				scrollView;
	[SerializeField] private	GameObject[] goArrows;

	//===============================
	//[Private]
	//===============================
	private bool		m_bOrderReposition;
	// Arrows of position
	private ScrollViewArrowMng	scrollViewMng = new ScrollViewArrowMng();

	void Awake()
	{
		// The row template starts hidden so it never shows as a row of its own.
		this.m_goTicketBase.SetActive( false );
		scrollViewMng.SetObject(goArrows, scrollView, null);
	}

	void Update()
	{
		// Layout waits for Update because Destroy in KillChild removes old rows only at frame end,
		// so repositioning later sees just the new rows.
		if( this.m_bOrderReposition )
		{
			this.m_scrGrid.Reposition();
			this.m_bOrderReposition = false;
		}
		scrollViewMng.UpdateArrow();
	}

	//===============================
	//[Private]
	//===============================
	private void SetLabel()
	{
		SetLabelText( eLabelKind.Title, Message.Instance.getMessage( "common", 106 ) );
		SetLabelText( eLabelKind.CloseButton, Message.Instance.getMessage( "common", 4 ) );
		SetLabelText( eLabelKind.NoEnableTicket, Message.Instance.getMessage( "common", 108 ) );
	}

	private void SetLabelText( eLabelKind eLabel, string strText )
	{
		int iIndex = (int)eLabel;

		// Out-of-range kinds or missing labels are ignored, so a shorter inspector array leaves
		// some labels untouched.
		if( null == this.m_scrLabelList || iIndex < 0 || m_scrLabelList.Length <= iIndex ){ return; }
		if( null == this.m_scrLabelList[iIndex] ){ return; }

		this.m_scrLabelList[iIndex].text = strText;
	}

	private void		MakeChild( bool bActiveGachaButton )
	{
		KillChild();

		// The template is active while cloning so the clones come out active, then it is hidden
		// again below.
		this.m_goTicketBase.SetActive( true );
		this.m_scrGrid.gameObject.SetActive( true );

		List<TicketInfo> clsTicketList = TicketListMng.GetTicketList( TicketInfo.eTicket.Gacha );

		bool bPut = false;
		if( 0 < clsTicketList.Count )
		{
			GameObject goChild = null;
			TicketWindow_ListChild scrChild = null;

			for( int i = 0; i < clsTicketList.Count; i++ )
			{
				if (clsTicketList[i].iNum <= 0) {
					//所持数が0のチケットは表示しない。
					continue;
				}


				goChild = NGUITools.AddChild( this.m_scrGrid.gameObject, this.m_goTicketBase );
				scrChild = goChild.GetComponent<TicketWindow_ListChild>();

				scrChild.SetTicket( clsTicketList[i], bActiveGachaButton );

				bPut = true;
			}
		}

		if( this.m_goNoEnableTicketObj )
		{
			// Either the no-ticket object or the grid shows: with three tickets of which two have
			// a count of 0, one row is made and the grid stays visible.
			this.m_goNoEnableTicketObj.SetActive( !bPut );
		}

		this.m_scrGrid.gameObject.SetActive( bPut );

		this.m_goTicketBase.SetActive( false );

		this.m_bOrderReposition = bPut;
	}

	private void		KillChild()
	{
		foreach( Transform tr in this.m_scrGrid.transform )
		{
			Destroy( tr.gameObject );
		}
	}

	//外部公開用メソッド
	public void		SetUI( bool bActiveGachaButton )
	{
		SetLabel();
		MakeChild( bActiveGachaButton );
	}
}
