using UnityEngine;

//==============================================
//[Class]
// チケット一覧の1行
//==============================================
public class TicketWindow_ListChild : MonoBehaviour
{
	//===============================
	//[Public](InspectorViewに表示)
	//===============================
	public UILabel		m_scrNameLabel;
	public UILabel		m_scrNumLabel;
	public UILabel		m_scrExplainLabel;
	public TicketButton	m_scrGachaButton;

	/// <summary>
	/// The row's gacha button moves to the ticket's gacha, and only shows when bActiveGachaButton.
	/// </summary>
	public void		SetTicket( TicketInfo clsTicket, bool bActiveGachaButton )
	{
		this.m_scrNameLabel.text	= clsTicket.strName;
		this.m_scrNumLabel.text		= "" + clsTicket.iNum;
		this.m_scrExplainLabel.text	= clsTicket.strExplain;

		this.m_scrGachaButton.m_iSubId = clsTicket.iGachaId;
		this.m_scrGachaButton.SetActive( bActiveGachaButton );
	}
}
