/*
 * Ticket button with an extra effect object, which TicketUIManager shows or hides to flag that a
 * usable ticket exists.
 */
using UnityEngine;

//==============================================
//[Class]
// 「[TicketButton] + エフェクト」クラス
//==============================================
public class TicketButton_Cockpit : TicketButton
{
	//===============================
	//[Public](InspectorViewに表示)
	//===============================
	public GameObject	m_goEffect;

	//===============================
	//[Public]
	//===============================
	public void	SetActive_Effect( bool bActive )
	{
		m_goEffect.SetActive( bActive );
	}
}
