/*
 * Drives a gift icon whose refresh runs only when SetInit is called. Awake gathers every UITweener
 * under m_goTweenRoot into the wrapper and hides the New marker. Update polls the flag that
 * SetInit raises, clears it and runs OrderInitIcon once per request. That refresh shows the New
 * marker and plays the tweens while UserInfo reports an unseen ReceiveGift time, or hides it and
 * resets the tweens otherwise. It then puts the single gift event's texture on m_scrGiftTexture,
 * or deactivates the whole object when there is no event.
 */
using UnityEngine;

public class DecoGiftIcon : MonoBehaviour
{
	//--------------------------------------------------------
	// 列挙

	enum eMainStep
	{
		Wait,
	}

	//--------------------------------------------------------

	private stNGUI_UITweenerWrapper			m_clsTweenWrapper = new stNGUI_UITweenerWrapper();

	private eMainStep						m_eMainStep;
	private bool							m_bOrderInit;
	public	GameObject						m_goNewIcon;
	public	GameObject						m_goTweenRoot;

	public UITexture						m_scrGiftTexture;

	//----------------------------------------------
	void Awake()
	{
		// リソースにTweenが含まれるのでワークに取得しておく
		m_clsTweenWrapper.SetTweener(m_goTweenRoot.GetComponentsInChildren<UITweener>());

		m_goNewIcon.SetActive(false);
	}

	//-------------------------------------------------------
	//更新.
	void Update()
	{
		eMainStep eNextStep = m_eMainStep;

		switch(m_eMainStep )
		{
		case eMainStep.Wait:
			if(Wait() == true )
			{
				// Cleared before the refresh so each SetInit call triggers exactly one refresh,
				// not one per frame.
				m_bOrderInit = false;
				OrderInitIcon();
			}
			break;
		}

		if(eNextStep != m_eMainStep )
		{
			m_eMainStep = eNextStep;
		}
	}	
	//-------------------------------------------------------
	bool Wait()
	{
		return m_bOrderInit;
	}

	//-------------------------------------------------------
	//アイコンの初期処理
	void OrderInitIcon()
	{
		if(UserInfo.IsNewLatestTime(UserInfo.eLatestTimeKind.ReceiveGift) == true )
		{
			//ギフトを開いていない
			//New表示
			m_goNewIcon.SetActive( true );
			m_clsTweenWrapper.SetPlayAll(true);
		}
		else
		{
			//ギフトを開いた
			//New非表示
			m_goNewIcon.SetActive( false );
			m_clsTweenWrapper.SetInitStatusAll();
		}

		//アイコンに登録されるギフトイベント取得 ※ あったら
		EventInfo clsEvent = EventListMng.GetGiftEvent_OnlyOne( false );
		// Without a gift event the object is deactivated, and Update no longer runs until
		// something reactivates it.
		if(clsEvent != null )
		{
			clsEvent.SetTexture(EventInfo.eTextureKind.Gift, m_scrGiftTexture);
		}
		else
		{
			//ギフト無しなので非表示
			this.gameObject.SetActive(false);
		}
	}

	//-------------------------------------------------------
	// 外部からの初期化指示
	public void SetInit()
	{
		// Only raises the flag; the refresh itself happens on the next Update of an active object.
		m_bOrderInit = true;
	}
}
