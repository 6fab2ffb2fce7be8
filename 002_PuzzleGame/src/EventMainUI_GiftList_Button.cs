/*
 * Button that, when pressed, reports its assigned kind and the stored user id to the live gift
 * list.
 */
using UnityEngine;

public class EventMainUI_GiftList_Button : NGUI_UIButtonWrapper
{
	private int m_iUserId = 0;
	
	public EventMainUI_GiftList.eButtonKind m_eButtonKind = EventMainUI_GiftList.eButtonKind.EnumMax;
	
	//押した
	protected override void Decide()
	{
		base.Decide();
		
		EventMainUI_GiftList.GetInst().ClickedButton(m_eButtonKind, m_iUserId);
	}
	
	public void SetUserId(int iUserId)
	{
		m_iUserId = iUserId;
	}
}
