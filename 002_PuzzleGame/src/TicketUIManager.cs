/*
 * Runs the ticket screen as a step machine advanced once per Update. It waits for a button click;
 * on a cockpit click it disables the help button and opens the ticket list dialog. When any button
 * is clicked in the dialog, it destroys the dialog and restores the help button before waiting
 * again. Buttons report clicks through the static instance set in Awake, so the last awakened
 * manager receives them. Hiding or disabling the cockpit button sets a force-close flag that the
 * next Update handles.
 */
using UnityEngine;

//==============================================
//[Class, Enum, Struct]
// チケットUIマネージャー
//==============================================
public class TicketUIManager : MonoBehaviour
{
	//===============================
	//[Enum]
	//===============================
	//■メイン工程
	public enum eMainStep
	{
		First_Init = 0,							//■初回初期化
		First_Wait,

		Control_Init,							// コントロール処理初期化
		Control_Wait,							// コントロール処理待機

		Net_OwnNum_Init,						// 所持チケット情報取得通信初期化
		Net_OwnNum_Wait,						// 所持チケット情報取得通信待機

		TicketList_Init,						// チケットリストウィンドウ初期化
		TicketList_Wait,						// チケットリストウィンドウ待機

		End,									// 終了
	}

	public enum eButtonKind
	{
		Cockpit,		// コックピットボタン
		Close,			// 閉じるボタン
		GotoGacha,		// ガチャへ移動ボタン

		EnumMax
	}

	//===============================
	//[Private]
	//===============================
	private eMainStep			m_eMainStep	= eMainStep.First_Init;

	private TicketWindow		m_scrTicketList;

	/// <summary>
	/// EnumMax means no click yet; Control_Init and TicketList_Init reset to it, and the wait steps
	/// treat any other value as a click.
	/// </summary>
	private eButtonKind			m_eClickedButton = eButtonKind.EnumMax;

	private bool				m_bActive_GachaButton = false;

	private bool				m_bForceCloseWindow = false;

	/// <summary>
	/// Holds the help button's enabled state from before the dialog opened, so End can restore it.
	/// </summary>
	private bool				m_bEnableQuestionButton_Log = true;

	//===============================
	//[Public](InspectorViewに表示)
	//===============================
	public GameObject			m_goDialogRoot;
	public TicketButton_Cockpit	m_scrCockpitButton;
	public UIWidget[]			m_scrChangeColorList;

	//======================================================
	//シーン制御ゲームループ
	//======================================================
	private static TicketUIManager g_Instance = null;
	//----------------------------------------------
	//開始時コールバック関数
	//----------------------------------------------
	void Awake()
	{
		//インスタンス取得
		g_Instance = this;
	}

	void Update()
	{
		eMainStep eNextStep	= this.m_eMainStep;

		// チケット画面強制終了
		if( this.m_bForceCloseWindow )
		{
			// If a dialog step is running, the window is destroyed and the step jumps to End
			// within the same frame, so the help button is restored; the flag is cleared whether
			// or not anything was open.
			if( IsOpenTicketList() )
			{
				KillTicketListWindow();
				eNextStep = eMainStep.End;
			}

			this.m_bForceCloseWindow = false;
		}

		switch(eNextStep)
		{
		case eMainStep.First_Init:
			{
				First_Init();
				eNextStep = eMainStep.First_Wait;
			}
			break;

		case eMainStep.First_Wait:
			{
				if( true == First_Wait() )
				{
					eNextStep = eMainStep.Control_Init;
				}
			}
			break;

		case eMainStep.Control_Init:
			{
				Control_Init();
				eNextStep = eMainStep.Control_Wait;
			}
			break;

		case eMainStep.Control_Wait:
			{
				if( true == Control_Wait() )
				{
					// Only a cockpit click opens the dialog; any other click goes back to
					// Control_Init, which clears it.
					switch( m_eClickedButton )
					{
						case eButtonKind.Cockpit:
							{
								// 所持チケット情報更新
								eNextStep = eMainStep.Net_OwnNum_Init;
							}
							break;

						default:
							{
								eNextStep = eMainStep.Control_Init;
							}
							break;
					}
				}
			}
			break;

		case eMainStep.Net_OwnNum_Init:
			{
				Net_OwnNum_Init();
				eNextStep = eMainStep.Net_OwnNum_Wait;
			}
			break;

		case eMainStep.Net_OwnNum_Wait:
			{
				if( true == Net_OwnNum_Wait() )
				{
					eNextStep = eMainStep.TicketList_Init;
				}
			}
			break;

		case eMainStep.TicketList_Init:
			{
				TicketList_Init();
				eNextStep = eMainStep.TicketList_Wait;
			}
			break;

		case eMainStep.TicketList_Wait:
			{
				if( true == TicketList_Wait() )
				{
					eNextStep = eMainStep.End;
				}
			}
			break;

		case eMainStep.End:
			{
				End();
				eNextStep = eMainStep.Control_Init;
			}
			break;
		}

		if(eNextStep != this.m_eMainStep)
		{
			// 遷移時のメソッドを切り替えたいだけなので、特別な処理は無し
			this.m_eMainStep = eNextStep;
		}
	}

	private void First_Init()
	{
	}

	private bool First_Wait()
	{
		return true;
	}

	private void Control_Init()
	{
		this.m_eClickedButton = eButtonKind.EnumMax;
	}

	private bool Control_Wait()
	{
		return ( eButtonKind.EnumMax != this.m_eClickedButton );
	}

	private void Net_OwnNum_Init()
	{
		// ハテナボタンの操作を無効化
		this.m_bEnableQuestionButton_Log = HalpButton_Question.IsEnable();
		HalpButton_Question.SetEnable( false );
	}

	/// <summary>
	/// Completes at once, so the flow passes straight on to opening the list.
	/// </summary>
	private bool Net_OwnNum_Wait()
	{
		return true;
	}

	private void TicketList_Init()
	{
		// The dialog is instantiated from a Resources prefab under m_goDialogRoot and built with
		// the stored gacha button setting.
		GameObject go = NGUITools.AddChild( m_goDialogRoot, Resources.Load("Prefabs/decoration/gacha_coupon_list_dialog") as GameObject );
		m_scrTicketList = go.GetComponent<TicketWindow>();

		m_scrTicketList.SetUI( this.m_bActive_GachaButton );

		// Clearing here drops any click made while the earlier steps ran, so only a click after
		// the dialog exists closes it.
		this.m_eClickedButton = eButtonKind.EnumMax;
	}

	private bool TicketList_Wait()
	{
		// Any button kind closes the dialog; for GotoGacha, ClickedButton has already stored the
		// sub id in Common.ForceMoveID.
		if( eButtonKind.EnumMax != this.m_eClickedButton )
		{
			KillTicketListWindow();
			return true;
		}

		return false;
	}

	private void End()
	{
		// ハテナボタン操作レベルを復元
		HalpButton_Question.SetEnable( this.m_bEnableQuestionButton_Log );
	}

	private void KillTicketListWindow()
	{
		if( m_scrTicketList )
		{
			GameObject.Destroy( m_scrTicketList.gameObject );
		}
		m_scrTicketList = null;
	}

	//演出色 設定
	private void ChangeColor_CockPitButton( Color clsChangeColor )
	{
		// A null array and null entries are skipped, so the inspector list may be empty or partly
		// filled.
		if( null == m_scrChangeColorList ){ return; }

		for( int i = 0; i < m_scrChangeColorList.Length; i++ )
		{
			if( null == m_scrChangeColorList[i] ){ continue; }

			m_scrChangeColorList[i].color = clsChangeColor;
		}
	}

	//======================================================
	//外部公開用メソッド
	//======================================================
	public static TicketUIManager GetInst()
	{
		// Returns null until some instance's Awake has run.
		return g_Instance;
	}

	public void	ClickedButton( eButtonKind eButton, int iSubId = -1 )
	{
		this.m_eClickedButton = eButton;

		switch( this.m_eClickedButton )
		{
		case eButtonKind.GotoGacha:
			{
				Common.ForceMoveID = iSubId;
			}
			break;
		}
	}

	public eButtonKind GetClickedButton()
	{
		return this.m_eClickedButton;
	}

	// 強制終了が必要な工程か?, TRUE:必要
	public bool IsOpenTicketList()
	{
		// True from the network step through the list wait, the steps in which a window is open or
		// about to be.
		switch( this.m_eMainStep )
		{
		case eMainStep.Net_OwnNum_Init:
		case eMainStep.Net_OwnNum_Wait:
		case eMainStep.TicketList_Init:
		case eMainStep.TicketList_Wait:
			return true;

		default:
			{
				return false;
			}
		}
	}

	public void	SetActiveGachaButton( bool bActive )
	{
		this.m_bActive_GachaButton = bActive;
	}

	/// <summary>
	/// 使用可能なものが1つでもあれば、エフェクトを出している
	/// </summary>
	public void	UpdateEffect_CokcpitButton()
	{
		// The effect is only updated while the cockpit button is enabled; disabling turns it off
		// in SetEnable_CockpitButton.
		if( IsEnable_CockpitButton() )
		{
			m_scrCockpitButton.SetActive_Effect( TicketListMng.IsExistEnableGachaTicket() );
		}
	}

	public void	SetActive_CockpitButton( bool bActive )
	{
		m_scrCockpitButton.SetActive( bActive );

		if( false == bActive )
		{
			// 非表示にした場合はチケット画面も閉じる
			this.m_bForceCloseWindow = true;
		}
	}

	public void	SetEnable_CockpitButton( bool bEnable )
	{
		m_scrCockpitButton.SetEnable( bEnable );

		if( null != m_scrCockpitButton.GetUIButton() )
		{
			// Enabled tints the listed widgets white; disabled uses the button's disabledColor,
			// and nothing is tinted when the button has no UIButton.
			ChangeColor_CockPitButton( ( bEnable == true ) ? Color.white : m_scrCockpitButton.GetUIButton().disabledColor );
		}

		if( bEnable )
		{
			UpdateEffect_CokcpitButton();
		}
		else
		{
			// 閉じる
			this.m_bForceCloseWindow = true;

			// エフェクトオフ
			m_scrCockpitButton.SetActive_Effect( false );
		}
	}

	public bool	IsEnable_CockpitButton()
	{
		return m_scrCockpitButton.IsEnable();
	}
}
