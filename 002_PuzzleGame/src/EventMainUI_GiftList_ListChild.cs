/*
 * Fills one row of the gift list. Awake sets the fixed captions from the "friend" message table.
 * SetData, called by the list just after cloning this row, writes the sender's time, name, gift
 * count and message, then sets the event's gift texture, the new, returned and friend icons, and
 * the friend-room button with its user id.
 */
using UnityEngine;

public class EventMainUI_GiftList_ListChild : MonoBehaviour
{
	public enum eLabelKind
	{
		ReceiveTime,
		UserName,
		GiftNum,
		Message,
		
		EnumMax,
	}
	/// <summary>
	/// Indexed by eLabelKind; empty slots are skipped rather than causing an error.
	/// </summary>
	public UILabel[] m_scrLabelList = new UILabel[(int)eLabelKind.EnumMax];
	
	public enum eStaticLabelKind
	{
		Send,
		SendName,
		Introduction,
		Return,
		GoFriendRoom,
		
		EnumMax,
	}
	public UILabel[] m_scrStaticLabelList = new UILabel[(int)eStaticLabelKind.EnumMax];
	
	public UITexture m_scrGiftTexture = null;
	
	public GameObject m_goNewIcon = null;
	public GameObject m_goReturnedIcon = null;
	
	public EventMainUI_GiftList_Button m_scrGoFriendButton = null;
	public GameObject m_goFriendIcon = null;
	
	void Awake()
	{
		// The captions are set in Awake, so they are in place before the list calls SetData.
		SetStaticLabel();
	}
	
	private void SetStaticLabel()
	{
		SetStaticLabelText(eStaticLabelKind.Send, Message.Instance.getMessage("friend", 34));
		SetStaticLabelText(eStaticLabelKind.SendName, Message.Instance.getMessage("friend", 35));
		SetStaticLabelText(eStaticLabelKind.Introduction, Message.Instance.getMessage("friend", 36));
		SetStaticLabelText(eStaticLabelKind.Return, Message.Instance.getMessage("friend", 37));
		SetStaticLabelText(eStaticLabelKind.GoFriendRoom, Message.Instance.getMessage("friend", 38));
	}
	
	private void SetStaticLabelText(eStaticLabelKind eLabel, string strLabel)
	{
		if(null == m_scrStaticLabelList)
		{
			return;
		}
		
		if(null == m_scrStaticLabelList[(int)eLabel])
		{
			return;
		}
		
		m_scrStaticLabelList[(int)eLabel].text = strLabel;
	}
	
	private void SetLabel(EventMainUI_GiftList.SenderData clsData)
	{
		SetLabelText(eLabelKind.ReceiveTime, clsData.strReceiveTime);
		SetLabelText(eLabelKind.UserName, clsData.strUserName);
		// The count is turned into text by string concatenation; for example, 3 becomes "3".
		SetLabelText(eLabelKind.GiftNum, (string.Empty + clsData.iGiftNum));
		SetLabelText(eLabelKind.Message, clsData.strMessage);
	}
	
	private void SetLabelText(eLabelKind eLabel, string strLabel)
	{
		if(null == m_scrLabelList)
		{
			return;
		}
		
		if(null == m_scrLabelList[(int)eLabel])
		{
			return;
		}
		
		m_scrLabelList[(int)eLabel].text = strLabel;
	}
	
	private void SetTexture(EventInfo clsEventInfo)
	{
		clsEventInfo.SetTexture(EventInfo.eTextureKind.Gift, m_scrGiftTexture);
	}
	
	private void SetIcon(EventMainUI_GiftList.SenderData clsData)
	{
		// Unlike the labels, the icon objects are used without a null check, so all three must be
		// assigned.
		m_goNewIcon.SetActive(clsData.bNew);
		m_goReturnedIcon.SetActive(clsData.bReturned);
		m_goFriendIcon.SetActive(FriendData.IsFriend(clsData.eFriendStatus));
	}
	
	private void SetButton(EventMainUI_GiftList.SenderData clsData, bool bButtonActive)
	{
		// The button is hidden when friend navigation is turned off, but it still gets the user
		// id.
		m_scrGoFriendButton.gameObject.SetActive(bButtonActive);
		m_scrGoFriendButton.SetUserId(clsData.iUserId);
	}
	
	public void SetData(EventMainUI_GiftList.SenderData clsData, EventInfo clsEventInfo, bool bButtonActive)
	{
		SetLabel(clsData);
		SetTexture(clsEventInfo);
		SetIcon(clsData);
		SetButton(clsData, bButtonActive);
	}
}
