/*
 * Shows a popup listing the event gifts the player has received, run by a step machine that
 * advances once per frame in Update. It first sends the gift receive-list request and waits for it
 * to finish. It then shows the root, sets the gift texture and builds one row for each entry
 * passed in earlier through SetSenderDataList. Next it waits until a row or close button reports a
 * press through ClickedButton. Close hides the root and ends. The friend-room button searches for
 * that user and, if the user is found, stores the friend data that the room will use. SetInfo must
 * be called before the rows are built, and callers poll IsEnd and then call Kill.
 */
using UnityEngine;
using System.Collections.Generic;
using System;								//dateTime取得用
public class EventMainUI_GiftList : MonoBehaviour
{
	//便利クラス
	public class SenderData
	{
		public SenderData(int iUserId, string strUserName, string strMessage, int iFriendStatus, int iGiftNum, int iTodaySendStatus, string strSentTime, DateTime dtNowServerTime, DateTime dtLatestViewTime, string strPassedTimeString)
		{
			this.iUserId = iUserId;
			this.strUserName = strUserName;
			this.strMessage = strMessage;
			// The raw status integer is cast straight to the enum, so the server values must match
			// the enum's numbering.
			eFriendStatus = (FriendData.eFriendStatus)iFriendStatus;
			this.iGiftNum = iGiftNum;
			
			// Any positive send status counts as already returned; zero or a negative value does
			// not.
			bReturned = (iTodaySendStatus > 0);
			
			DateTime dtSendTime = Common.ConvertToDateTime(strSentTime, Common.nowServerTime, "yyyy-MM-dd HH:mm:ss");
			// An entry is new only if it was sent strictly after the last view time; a send time
			// equal to the view time is not new.
			bNew = (dtSendTime.CompareTo(dtLatestViewTime) > 0);	//新しくないと、ダメ
			
			JapaneseTimeSpan jpTimeSpan = new JapaneseTimeSpan();
			// The elapsed time is the server time minus the send time, broken into units from days
			// down to seconds.
			jpTimeSpan.SetTime_MaxMin(dtNowServerTime - dtSendTime, eTimeUnit.Day, eTimeUnit.Second);
			strReceiveTime = jpTimeSpan.GetTimeAndUnitString() + strPassedTimeString;
		}
		
		public int iUserId { get; private set; }
		public string strUserName { get; private set; }
		public string strMessage { get; private set; }
		public FriendData.eFriendStatus eFriendStatus { get; private set; }
		public int iGiftNum { get; private set; }
		public string strReceiveTime { get; private set; }
		public bool bNew { get; private set; }
		public bool bReturned { get; private set; }
	}
	
	//定数関連
	public enum eMainStep
	{
		/// <summary>
		/// Update advances each Init step with ++, so every Init must sit directly before its own
		/// Wait in this order.
		/// </summary>
		Net_GetList_Init,
		Net_GetList_Wait,
		First_Init,
		First_Wait,
		Control_Init,
		Control_Wait,
		Net_SearchUser_Init,
		Net_SearchUSer_Wait,
		Last_Init,
		Last_Wait,
		End,
	}
	public enum eButtonKind
	{
		Close,
		GoFriendRoom,
		/// <summary>
		/// EnumMax also means no button has been pressed yet.
		/// </summary>
		EnumMax,
	}
	
	public enum eLabelKind
	{
		ReceiveGiftNum,
		NoGift,
		RecieveGift,
		EnumMax,
	}

	//変数関連
	private eMainStep m_eMainStep = eMainStep.Net_GetList_Init;
	/// <summary>
	/// Holds EnumMax while no press is pending; Control_Init resets it so a new press can be
	/// accepted.
	/// </summary>
	private eButtonKind m_eButtonKind = eButtonKind.EnumMax;
	
	/// <summary>
	/// Supplied by SetSenderDataList; if it is null, no rows are built and the no-gift text is
	/// shown.
	/// </summary>
	private List<SenderData> m_clsDataList = null;
	
	public GameObject m_goRoot = null;
	
	private EventInfo m_clsEventInfo = null;
	public UITexture m_scrGiftTexture = null;
	
	public UIScrollView m_scrScrollView = null;
	public UIScrollBar m_scrScrollBar = null;
	public UIGrid m_scrGrid = null;
	/// <summary>
	/// Template row that is cloned once for each sender and then destroyed.
	/// </summary>
	public GameObject m_goChildBase = null;
	
	private ScrollViewArrowMng m_scrArrowMng = new ScrollViewArrowMng();
	
	//フレンドルーム遷移関連
	bool m_bActiveGoFriendButton = true;
	/// <summary>
	/// Set by SetInfo when the event info is null; the next Update jumps straight to Last_Init.
	/// </summary>
	private bool m_bForceEnd = false;
	/// <summary>
	/// The user id taken from the pressed row button, used by the friend search.
	/// </summary>
	private int m_iGoFriendId = 0;
	/// <summary>
	/// True when the last friend search returned no usable entry, which sends the flow back to the
	/// list.
	/// </summary>
	private bool m_bNullFriendSearch = false;
	
	/// <summary>
	/// Indexed by eLabelKind; empty slots are skipped by SetLabelText.
	/// </summary>
	public UILabel[] m_scrLabelList = new UILabel[(int)eLabelKind.EnumMax];
	
	public GameObject[] m_goArrowList = new GameObject[2];
	
	/// <summary>
	/// Lets row buttons reach the live list without holding a reference to it.
	/// </summary>
	private static EventMainUI_GiftList g_Instance = null;
	
	void Awake()
	{
		g_Instance = this;
		
		m_scrArrowMng.SetObject(m_goArrowList, m_scrScrollView, m_scrScrollBar);
	}
	
	void OnDestroy()
	{
		// Clears the instance only if it is still this one, so a newer instance that registered
		// itself stays in place.
		if(g_Instance == this)
		{
			g_Instance = null;
		}
	}
	
	//更新
	void Update()
	{
		// Works on a local copy of the step so that the forced-end check can override it before
		// the switch runs.
		eMainStep eNextStep = m_eMainStep;
		
		//強制終了
		if(m_bForceEnd == true)
		{
			// The forced end wins over whatever step is current; the flag is cleared so it acts
			// only once.
			eNextStep = eMainStep.Last_Init;
			m_bForceEnd = false;
		}
		
		switch(eNextStep)
		{
		case eMainStep.Net_GetList_Init:
			Net_GetList_Init();
			++eNextStep;
			break;
			
		case eMainStep.Net_GetList_Wait:
			if(true == Net_GetList_Wait())
			{
				eNextStep = eMainStep.First_Init;
			}
			break;
			
		case eMainStep.First_Init:
			First_Init();
			++eNextStep;
			break;
			
		case eMainStep.First_Wait:
			if(true == First_Wait())
			{
				eNextStep = eMainStep.Control_Init;
			}
			break;
			
		case eMainStep.Control_Init:
			Control_Init();
			++eNextStep;
			break;
			
		case eMainStep.Control_Wait:
			if(true == Control_Wait())
			{
				// Only Close or GoFriendRoom can reach here, because Control_Wait returns true
				// only after one of them is stored.
				switch(m_eButtonKind)
				{
				case eButtonKind.Close:
					eNextStep = eMainStep.Last_Init; 
					break;
				
				case eButtonKind.GoFriendRoom:
					eNextStep = eMainStep.Net_SearchUser_Init;
					break;
					
				default:
					eNextStep = eMainStep.Control_Init;
					break;
				}
			}
			break;
		
		
		//フレンドルーム遷移用
		case eMainStep.Net_SearchUser_Init:
			Net_SearchUser_Init();
			++eNextStep;
			break;
		
		case eMainStep.Net_SearchUSer_Wait:
			if(true == Net_SearchUSer_Wait())
			{
				// If the searched friend was not found, the list is reopened for input; otherwise
				// the popup closes with the friend-room data set.
				if(true == m_bNullFriendSearch)
				{
					eNextStep = eMainStep.Control_Init;
				}
				else
				{
					eNextStep = eMainStep.Last_Init;
				}
			}
			break;
			
		case eMainStep.Last_Init:
			Last_Init();
			++eNextStep;
			break;
			
		case eMainStep.Last_Wait:
			if(true == Last_Wait())
			{
				eNextStep = eMainStep.End;
			}
			break;
		}
		
		if(m_eMainStep != eNextStep)
		{
			m_eMainStep = eNextStep;
		}
	}	
	
	//フレンド受信リスト
	private void Net_GetList_Init()
	{
		// Only sends the request; the rows come from the data passed to SetSenderDataList, not
		// from this response.
		SystemRoot.Network_Ctrl_.EventGiftReceiveList();
	}
	
	private bool Net_GetList_Wait()
	{
		// Polled every frame until the connection reports that it has finished.
		return SystemRoot.Network_Ctrl_.NetworkConnect_END();
	}
	
	//最初の初期化
	private void First_Init()
	{
		// The root is shown here, because SetInfo hid it.
		m_goRoot.SetActive(true);
		SetTexture();
		MakeChild();
		SetLabel();
	}
	
	private bool First_Wait()
	{
		return true;
	}
	
	//コントロールの初期か
	private void Control_Init()
	{
		// Lays out the rows that MakeChild placed off to the side; this runs again after a failed
		// friend search.
		m_scrGrid.Reposition();
		
		m_eButtonKind = eButtonKind.EnumMax;
	}
	
	private bool Control_Wait()
	{
		// Refreshes the scroll arrows every frame while waiting for a press.
		m_scrArrowMng.UpdateArrow();
		return m_eButtonKind != eButtonKind.EnumMax;
	}
	
	//フレンドルーム遷移用
	private void Net_SearchUser_Init()
	{
		// Searches by the user id that came with the GoFriendRoom press.
		SystemRoot.Network_Ctrl_.FriendSearch(m_iGoFriendId);
	}

	private bool Net_SearchUSer_Wait()
	{
		if(true == SystemRoot.Network_Ctrl_.NetworkConnect_END())
		{
			MakeFriendData();


			return true;
		}
		
		return false;
	}
	
	//最後の破棄
	private void Last_Init()
	{
		m_goRoot.SetActive(false);
	}
	
	private bool Last_Wait()
	{
		return true;
	}
	
	private void SetTexture()
	{
		m_clsEventInfo.SetTexture(EventInfo.eTextureKind.Gift, m_scrGiftTexture);
	}
	
	private void MakeChild()
	{
		if((null == m_clsDataList) ||
			(null == m_goChildBase))
		{
			KillChildBase();
			return;
		}
			
		EventMainUI_GiftList_ListChild clsListChild = null;
		// New rows start 1000 units up until the grid's Reposition in Control_Init moves them into
		// place.
		Vector3 zeroPos = (Vector3.up * 1000.0f);
		
		for(int i=0; i<m_clsDataList.Count; ++i)
		{
			// Clones the template as a child of the grid.
			clsListChild = NGUITools.AddChild(m_scrGrid.gameObject, m_goChildBase).GetComponent<EventMainUI_GiftList_ListChild>();
			
			// A clone without the row component is left unfilled but stays in the grid.
			if(null == clsListChild)
			{
				continue;
			}
			
			clsListChild.transform.localPosition = zeroPos;
			clsListChild.SetData(m_clsDataList[i], m_clsEventInfo, m_bActiveGoFriendButton);
		}

		// The template is destroyed even when the list is empty, so only the filled clones remain.
		KillChildBase();
	
	}
	
	private void KillChildBase()
	{
		if(null != m_goChildBase)
		{
			Destroy(m_goChildBase);
			m_goChildBase = null;
		}
	}
	
	private void SetLabel()
	{
		// "N0" adds group separators and no decimals; for example, 12345 becomes "12,345" in a
		// culture that uses commas.
		SetLabelText(eLabelKind.ReceiveGiftNum, UserInfo_Event.ReceiveGiftSum.ToString("N0"));
		//static
		SetLabelText(eLabelKind.RecieveGift, Message.Instance.getMessage("friend", 33));
		
		// The no-gift text appears only when the list is null or empty; otherwise it is cleared.
		if((null == m_clsDataList) ||
			(0 >= m_clsDataList.Count))
		{
			SetLabelText(eLabelKind.NoGift, Message.Instance.getMessage("friend", 32));
		}
		else
		{
			SetLabelText(eLabelKind.NoGift, string.Empty);
		}
	}
	
	private void SetLabelText(eLabelKind eLabel, string strText)
	{
		if((null == m_scrLabelList) ||
			(null == m_scrLabelList[(int)eLabel]))
		{
			return;
		}
		
		m_scrLabelList[(int)eLabel].text = strText;
	}
	
	private void MakeFriendData()
	{
		// The search counts as empty if the list is null, has no entries, or its first entry is
		// null; only the first entry is ever used.
		m_bNullFriendSearch = ((null == SystemRoot.Network_Ctrl_.paramReceiveFriendSearch.friend.list) ||
								(0 >= SystemRoot.Network_Ctrl_.paramReceiveFriendSearch.friend.list.Count) ||
								(null == SystemRoot.Network_Ctrl_.paramReceiveFriendSearch.friend.list[0]));
		
		if(false == m_bNullFriendSearch)
		{
			apiData_Friend friend = SystemRoot.Network_Ctrl_.paramReceiveFriendSearch.friend.list[0];
			
			FriendData.Data clsData = new FriendData.Data( friend.friend_id, friend.status, friend.facebook_id, friend.facebook_name );
			
			clsData.name = friend.name;
			clsData.comment = friend.message;
			clsData.rank = friend.rank;
			clsData.room_id = friend.room_id;
			
			//フレンドルーム用
			clsData.isTodayApplause = ( friend.is_today_applause > 0 );
			clsData.isTodayGift = ( friend.is_today_gift > 0 );
			//final登場時間
			DateTime.TryParse( friend.last_login, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out clsData.lastLogin );
			//ピックル上限
			clsData.AddPickel( friend.used_pickel );
			
			// These static values tell the friend room which user and room to open.
			FriendData.MoveRoomData = clsData;
			FriendRoom.UserId = clsData.user_id;
			FriendRoom.RoomId = FriendData.MoveRoomData.room_id;
		}
	}
	
	//便利化
	public static EventMainUI_GiftList GetInst()
	{
		return g_Instance;
	}
	
	/// <summary>
	/// Hides the root until First_Init shows it; a null event info makes the flow skip straight to
	/// Last_Init on the next Update.
	/// </summary>
	public void SetInfo(EventInfo clsEventInfo, bool bActiveGoFriendButton = true)
	{
		m_clsEventInfo = clsEventInfo;
		m_bActiveGoFriendButton = bActiveGoFriendButton;
		
		m_goRoot.SetActive(false);
		
		if(null == m_clsEventInfo)
		{
			m_bForceEnd = true;
		}
	}

	/// <summary>
	/// Must be called before First_Init runs, because rows are built only once.
	/// </summary>
	public void SetSenderDataList(List<SenderData> clsDataList)
	{
		m_clsDataList = clsDataList;
	}
	
	public bool IsEnd()
	{
		return m_eMainStep == eMainStep.End;
	}
	
	public void Kill()
	{
		Destroy(gameObject);
	}
	
	/// <summary>
	/// The first press wins; later presses are ignored until Control_Init resets the kind. The sub
	/// id is stored even for Close.
	/// </summary>
	public void ClickedButton(eButtonKind eButton, int iSubId)
	{
		if(m_eButtonKind != eButtonKind.EnumMax)
		{
			return;
		}
		
		m_eButtonKind = eButton;
		m_iGoFriendId = iSubId;
	}
	
	public eButtonKind GetClickedButton()
	{
		return m_eButtonKind;
	}

	
}
