/*
 * Runs the platinum-gacha pickel selection screen as a step machine that Update advances once per
 * frame after Init. Init reads the platinum schedule for the rarity to fix how many pickels must
 * be chosen. It then loads the owned pickels of that rarity into the scroll table and registers
 * UpdateIconList as the selection callback. The flow shows the screen, enables input and waits for
 * ClickedButton. Tapjoy opens its view and returns to input, while Back or Decide saves sort
 * settings and reaches End. Owners poll IsEnd and GetClickedButton, and can reopen input with
 * SetBackControl_Init.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// ピックル操作(プラチナガチャ)
/// </summary>
public class Gacha_PickelSelect : MonoBehaviour
{
	public enum eButtonKind
	{
		Back,
		Decide,
		Tapjoy,
		EnumMax,
	}
	public enum eLabelKind
	{
		Explain,
		Gem_Num,
		FreeGem_Num,
        Explain_Lv,
		EnumMax,
	}
	public enum eSpriteKind
	{
		SelectRarity,
		GetRarity,
		EnumMax,
	}
	/// <summary>
	/// Steps run in pairs: each Init step runs once, then its Wait step repeats every frame until
	/// it returns true.
	/// </summary>
	public enum eMainStep
	{
		First_Init = 0,
		First_Wait,
		Control_Init,
		Control_Wait,
		Tapjoy_Init,
		Tapjoy_Wait,
		Last_Init,
		Last_Wait,
		End,
	}

	/// <summary>
	/// Number of selected-icon frames. m_scrSelectedPickelIconList must hold at least this many
	/// entries.
	/// </summary>
	static readonly int sc_iSelectPickelNumMax_UI= 10;			// 画面上に並ぶ最大数

	static readonly string sc_strSortOrderKey = "GACHA_PICKEL_SORT_ORDER";
	static readonly string sc_strSortKindKey = "GACHA_PICKEL_SORT_KIND";

	/// <summary>
	/// Init overwrites both with the schedule's pickel_cost, so after Init the minimum and maximum
	/// are equal.
	/// </summary>
	int m_iPickelNumMin = 10;									// 最小Pickel使用数
	int m_iPickelNumMax = 10;									// 最大Pickel使用数

	eMainStep m_eMainStep;
	bool m_bBackControlInit;
	/// <summary>
	/// EnumMax means no button has been pressed yet.
	/// </summary>
	eButtonKind m_eClickedButton = eButtonKind.EnumMax;
	bool m_bInitialized;
	List<UserPickel> m_clsOwnRarityPickelList = new List<UserPickel>();		// 所持しているレアリティのピックルリスト
	List<UserPickel> m_clsSelectedPickelList = new List<UserPickel>();		// 選択したピックルリスト

	public GameObject m_goRoot;									// 親ルート
	public PickelSelectTable m_scrPickelSelectTable;			// スクロールテーブル
	public PickelFrame[] m_scrSelectedPickelIconList = new PickelFrame[sc_iSelectPickelNumMax_UI];		// 選択したピックルフレーム
	public GameObject m_goDecideButtonRoot;						// 変身ボタン
	public GachaButton_Mono m_scrGachaButton;
	public UILabel[] m_scrLabelList = new UILabel[(int)eLabelKind.EnumMax];
	public UISprite[] m_scrSpriteList = new UISprite[(int)eSpriteKind.EnumMax];
	public GameObject m_goTapjoyButtonRoot;

	/// <summary>
	/// Awake moves the root to x = -1000 so the screen stays out of view until First_Wait returns
	/// it to the origin.
	/// </summary>
	void Awake()
	{
		// 非表示位置にしておく
		m_goRoot.transform.localPosition = Vector3.left * 1000f;
	}

	//=============================================================================

	void Update()
	{
		// Nothing runs until Init completes. If Init finds no schedule, the flag stays false and
		// the screen remains out of view.
		if (!m_bInitialized)
		{ 	return; }

		// The next step is collected in eStep and committed at the end, so exactly one step runs
		// per frame.
		eMainStep eStep = m_eMainStep;
		
		switch(m_eMainStep)
		{
			case eMainStep.First_Init:
				First_Init();
				eStep = eMainStep.First_Wait;
				break;
				
			case eMainStep.First_Wait:
				if (First_Wait())
				{
					eStep = eMainStep.Control_Init;
				}
				break;
				
			case eMainStep.Control_Init:
				Control_Init();
				eStep = eMainStep.Control_Wait;
				break;
				
			case eMainStep.Control_Wait:
				if (Control_Wait())
				{
					// Back and Decide both lead to Last_Init and differ only in sound, so callers
					// tell them apart with GetClickedButton.
					switch(m_eClickedButton)
					{
						case eButtonKind.Back:
							PlaySECancel();
							eStep = eMainStep.Last_Init;
							break;
						case eButtonKind.Decide:
							PlaySEInput();
							eStep = eMainStep.Last_Init;
							break;
						case eButtonKind.Tapjoy:
							eStep = eMainStep.Tapjoy_Init;
							break;
					}
					// Table input is turned off on every press. Control_Init turns it back on when
					// input resumes.
					m_scrPickelSelectTable.SetControlOK( false );
				}
				break;
				
			case eMainStep.Tapjoy_Init:
				Tapjoy_Init();
				eStep = eMainStep.Tapjoy_Wait;
				break;
				
			case eMainStep.Tapjoy_Wait:
				if( Tapjoy_Wait() )
				{
					eStep = eMainStep.Control_Init;
				}
				break;

			case eMainStep.Last_Init:
				Last_Init();
				eStep = eMainStep.Last_Wait;
				break;
				
			case eMainStep.Last_Wait:
				if (Last_Wait())
				{
					eStep = eMainStep.End;
				}
				break;
				
			case eMainStep.End:
				// End holds until SetBackControl_Init sets the flag. It then re-enters
				// Control_Init with the current selection kept.
				if(m_bBackControlInit)
				{
					eStep = eMainStep.Control_Init;
					m_bBackControlInit = false;
				}
				break;
		}

		if (m_eMainStep != eStep)
		{	m_eMainStep = eStep; }
	}

	//=============================================================================
	private void First_Init()
	{
		// Tapjoy
		m_goTapjoyButtonRoot.SetActive( Common.Flag.Get( 25 ) );

        // 石を更新
        SetLabelText(eLabelKind.Gem_Num, "" + UserInfo.JemNum_Disp);
        // Gem counts are written only in First_Init, so later returns to Control_Init do not
        // refresh them.
        SetLabelText(eLabelKind.FreeGem_Num, "" + UserInfo.FreeJemNum_Disp);
        SetLabelText(eLabelKind.Explain_Lv, Message.Instance.getMessage("pickelmanage", 37));
		
		// アイコン更新
		UpdateIconList( m_clsSelectedPickelList );
	}

	/**
	 * 表示してくる
	*/
	private bool First_Wait()
	{
		// 表示位置に戻しておく
		m_goRoot.transform.localPosition = Vector3.zero;

		return true;
	}

	/**
	 * 操作許可
	*/
	private void Control_Init()
	{
		// The recorded press is cleared before input is enabled, so the previous button cannot end
		// Control_Wait at once.
		m_eClickedButton = eButtonKind.EnumMax;
		m_scrPickelSelectTable.SetControlOK( true );
    }

	/**
	 * 操作取得
	*/
	private bool Control_Wait()
	{
		// どっかのボタンが押されるのを待つ
		return eButtonKind.EnumMax != m_eClickedButton;
	}

	/**
	 * Tapjoy画面
	*/
	private void Tapjoy_Init()
	{
		// Tapjoy
		if( Common.Flag.Get( 25 ) )
		{
			// Tapjoy_Wait returns true on the next frame without waiting for CloseContent, which
			// ignores its result.
			TapjoyObserver.Disp( ETapjoyKind.eGACHA, CloseContent );
		}
	}

	/**
	 * Tapjoy画面
	*/
	private bool Tapjoy_Wait()
	{
		return true;
	}

	private void Last_Init()
	{
		// ソートの仕掛けを保存しておく
		m_scrPickelSelectTable.SaveSortKind();
		// Sort settings are saved on both Back and Decide.
		m_scrPickelSelectTable.SaveSortOrder();
	}

	private bool Last_Wait()
	{
		return true;
	}

	/**
	 * Labelの設定
	*/
	private void SetLabelText( eLabelKind eLabel, string strText )
	{
		// Out-of-range kinds and unassigned inspector slots are ignored instead of throwing.
		if( (int)eLabel < 0 || (int)eLabel >= m_scrLabelList.Length ) { return; }
		if( null == m_scrLabelList[(int)eLabel] ) { return; }
		m_scrLabelList[(int)eLabel].text = strText;
	}

	/**
	 * Spriteの設定
	*/
	private void SetSpriteName( eSpriteKind eSprite, string strSpriteName )
	{
		if( (int)eSprite < 0 || (int)eSprite >= m_scrSpriteList.Length ) { return; }
		if( null == m_scrSpriteList[(int)eSprite] ) { return; }
		m_scrSpriteList[(int)eSprite].spriteName = strSpriteName;
	}

	/**
	 *  アイコンリストを更新する
	*/
	private void UpdateIconList( List<UserPickel> clsSelectedPickelList )
	{
		// Called by the table as the selection callback registered in Init, and by First_Init. The
		// list is taken by reference, not copied.
		m_clsSelectedPickelList = clsSelectedPickelList;

		// 上の方にあるアイコンを更新
		for (int i = 0; i < sc_iSelectPickelNumMax_UI; ++i)
		{
			// Frames past the list's end or holding null entries are cleared. Selections after the
			// tenth are not shown.
			if (i < m_clsSelectedPickelList.Count && m_clsSelectedPickelList[i] != null)
			{
                m_scrSelectedPickelIconList[i].SetPickelData_OnlyDisplay(m_clsSelectedPickelList[i], null);
			}
			else
			{
                m_scrSelectedPickelIconList[i].SetPickelData_OnlyDisplay(null, null);
			}
		}

		// 変身ボタンの表示/非表示
		m_goDecideButtonRoot.SetActive( m_clsSelectedPickelList.Count >= m_iPickelNumMin && m_clsSelectedPickelList.Count <= m_iPickelNumMax );
	}

	/**
	 * Tapjoy画面を閉じた
	*/
	private void CloseContent( bool result )
	{
	}

	private void PlaySEInput()
	{
		SystemRoot.SoundManagerScript.SePlay( SoundManager.eSe.BUTTON_INPUT, 1f );
	}

	private void PlaySECancel()
	{
		SystemRoot.SoundManagerScript.SePlay( SoundManager.eSe.BUTTON_CANCEL, 1f );
	}

	/**
	 * 初期化
	*/
	public void Init( Camera scrSwipeCamera, GachaInfo clsGacha, UserPickel.eRare eRarity = UserPickel.eRare.eNone )
	{
		apiData_PlatinumGachaSchedule schedule = clsGacha.GetPlatinumSchedule( eRarity );
		// With no schedule, Init returns before m_bInitialized is set, so Update never advances.
		if( schedule == null ) { return; }
		
		m_iPickelNumMax = schedule.pickel_cost;
		m_iPickelNumMin = schedule.pickel_cost;

		if( m_iPickelNumMax == m_iPickelNumMin )
		{
			SetLabelText( eLabelKind.Explain, string.Format( Message.Instance.getMessage("pickelmanage", 31), m_iPickelNumMax ) );
		}
		else
		{
			SetLabelText( eLabelKind.Explain, string.Format( Message.Instance.getMessage("pickelmanage", 32), m_iPickelNumMin, m_iPickelNumMax ) );
		}

		SetSpriteName( eSpriteKind.SelectRarity, UserPickel.getRareSpriteName_Gacha( (int)eRarity ) );
		// The second sprite shows the rarity one above the selected one.
		SetSpriteName( eSpriteKind.GetRarity, UserPickel.getRareSpriteName_Gacha( (int)eRarity + 1 ) );

		// 所持ピックルのレアリティリスト作る(すごい当たり前に見えるけどどこめくってもなかった)
		m_clsOwnRarityPickelList.Clear();
		int iRarity = (int)eRarity;
		// A rarity of 0 or below, or 6 or above, lists every owned pickel. A rarity of 3 lists
		// only pickels whose master rare is 3.
		bool bAllRarity = (int)eRarity <= 0 || (int)eRarity >= 6;
		List<UserPickel> clsUserPickelList = UserInfo.getPickel();
		for( int i=0; i<clsUserPickelList.Count; i++ )
		{
			if( bAllRarity || clsUserPickelList[i].MasterData.rare == iRarity )
			{
				m_clsOwnRarityPickelList.Add( clsUserPickelList[i] );
			}
		}

		// スクロールテーブルの初期化
		m_scrPickelSelectTable.Init( scrSwipeCamera, m_clsOwnRarityPickelList, m_iPickelNumMin, m_iPickelNumMax, sc_strSortKindKey, sc_strSortOrderKey, UpdateIconList, false );

		// ガチャボタン更新
		if( m_scrGachaButton )
		{
			// The button is refreshed only when the component is assigned, using Unity's null
			// check.
			m_scrGachaButton.m_clsGachaButton.SetBadgeButton_Rarity( clsGacha, eRarity );
			m_scrGachaButton.m_clsGachaButton.SetButtonCostUI_Rarity( clsGacha, eRarity );
		}

		m_bInitialized = true;
	}

	/**
	 * ボタン押した
	*/
	public void ClickedButton( eButtonKind eButton )
	{
		// Presses outside Control_Wait are dropped, so taps during transitions cannot overwrite
		// the recorded button.
		if (m_eMainStep != eMainStep.Control_Wait)
		{	return; }
	
		m_eClickedButton = eButton;
	}

	/**
	 *  ボタンからのメッセージを受取
	*/
	public void ReceiveButtonID(int iButtonId, int iSubId)
	{
		if (null != m_scrPickelSelectTable)
		{
			// Table button messages are forwarded only while input is enabled.
			if (m_eMainStep != eMainStep.Control_Wait)
			{	return; }
		
			m_scrPickelSelectTable.ReceiveButtonID(iButtonId, iSubId);
		}
	}
	
	public void SetBackControl_Init()
	{
		// Only a screen that has reached End can be sent back to input.
		if (m_eMainStep != eMainStep.End)
		{	return; }
	
		m_bBackControlInit = true;
	}

	public bool IsEnd() { return eMainStep.End == m_eMainStep; }
	public eButtonKind GetClickedButton() { return m_eClickedButton; }
	
	public void Kill() { Destroy(gameObject); }
	/// <summary>
	/// Wraps the current list. After UpdateIconList swaps lists, earlier wrappers still read the
	/// old one.
	/// </summary>
	public System.Collections.Generic.IList<UserPickel> GetSelectedPickelList() { return m_clsSelectedPickelList.AsReadOnly(); }
}
