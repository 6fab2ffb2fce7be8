/*
 * Button that, after the base Decide handling, reports its inspector-set kind and sub id to the
 * TicketUIManager instance; a kind left at EnumMax reads to the manager as no click.
 */
using UnityEngine;

//==============================================
//[Class]
// (NGUIボタン機能)補完クラス
//==============================================
public class TicketButton : NGUI_UIButtonWrapper
{
	//===============================
	//[Public](InspectorViewに表示)
	//===============================
	public TicketUIManager.eButtonKind m_eButtonKind = TicketUIManager.eButtonKind.EnumMax;

	public int m_iSubId = -1;

	//===============================
	//[Protected]
	//===============================
	protected override void	Decide()
	{
		base.Decide();
		TicketUIManager.GetInst().ClickedButton( m_eButtonKind, m_iSubId );
	}
}
