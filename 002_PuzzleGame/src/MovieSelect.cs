/*
 * Runs a movie-selection screen as a state machine stepped in Update. First_Init builds one list
 * row per entry in GameCommon.MovieFileInfo and turns off shop opening and the help button.
 * First_Wait shows the root, and Control_Wait polls for a button press recorded by ClickedButton.
 * Last_Wait turns shop and help back on before reaching End. The FreeJem button first passes
 * through a yes/no dialog that can show a reward advert. The result is exposed through
 * GetButtonKind, GetMovieID and IsEnd, and the step methods are virtual so a subclass can change
 * each phase.
 */
using UnityEngine;

public class MovieSelect : MonoBehaviour
{
	public enum eArrowKind
	{
		Up,
		Down,
		EnumMax
	}
	public enum eLabelKind
	{
		Title,
		Title_s,
		Close,
		EnumMax
	}

	public enum eButtonKind
	{
		View,
		Close,
		FreeJem,
		EnumMax
	}

	protected enum eMainStep
	{
		First_Init = 0,
		First_Wait,

		Control_Init,
		Control_Wait,

		Last_Init,
		Last_Wait,

		// タップジョイ広告
		TapjoyInit,
		TapjoyWait,

		End
	}

	bool m_bAutoKill = false;
	int  m_iMovieID = 0;

	// ダイアログ
	private CommonDialog m_dialog;

	// 矢印管理
	private ScrollViewArrowMng	m_scrArrowMng = new ScrollViewArrowMng();

	// Step
	protected	eMainStep		m_eMainStep    = eMainStep.First_Init;
	// ボタン種別
	protected	eButtonKind		m_eButtonKind  = eButtonKind.EnumMax;

	// ルート
	public	GameObject			m_goRoot = null;

	// スクロールビュー
	public UIScrollView         m_scrScrollView;
	public UIScrollBar          m_scrScrollBar;
	public GameObject			m_goScrollChildBase;
	public UIGrid               m_scrGrid;

	// 矢印
	public	GameObject[]		m_goArrowList = new GameObject[2];
	public GameObject           m_goFreeJemButton;

	// ラベル
	public	UILabel[]		m_scrLabelList = new UILabel[3];

	/// <summary>
	/// Holds the most recent instance to run Awake. OnDestroy clears it only while it still points
	/// at the object being destroyed, so a newer instance is kept.
	/// </summary>
	private static MovieSelect g_Instance = null;
	private void Awake()
	{
		//非表示
		m_goRoot.SetActive( false );
		// The arrows, scroll view and scroll bar are handed over once here, so ArrowUpdate can
		// later refresh the arrows without arguments.
		m_scrArrowMng.SetObject( m_goArrowList, m_scrScrollView, m_scrScrollBar );

		// Instance生成
		g_Instance = this;
	}

	private void OnDestroy()
	{
		if( g_Instance == this )
		{
			g_Instance = null;
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Works on a local copy of the step and writes it back at the end, so each frame runs at
		// most one step's handler and a transition acts on the next frame.
		eMainStep eStep = m_eMainStep;
		switch( eStep )
		{
		case eMainStep.First_Init:
			// Without the row template or the scroll view nothing is built and the screen goes
			// straight to End, so shop opening and the help button are never switched off or back
			// on.
			if( ( null != m_goScrollChildBase ) && ( null != m_scrScrollView ) )
			{
				First_Init();
				eStep = eMainStep.First_Wait;
			}
			else
			{
				eStep = eMainStep.End;
			}
			break;
		case eMainStep.First_Wait:
			if( First_Wait() == true )
			{
				eStep = eMainStep.Control_Init;
			}
			break;

		case eMainStep.Control_Init:
			Control_Init();
			eStep = eMainStep.Control_Wait;
			break;
		case eMainStep.Control_Wait:
		{
			eMainStep eStepNext = Control_Wait();
			// Control_Wait returns the current step until a button is recorded, so a different
			// result means a press just happened and its sound plays once.
			if( eStep != eStepNext )
			{
				// 入力音再生（エディタ上で来た来ないがあったため、ここで）
				PlaySound();
				eStep = eStepNext;
			}
		}
			break;

		case eMainStep.Last_Init:
			Last_Init();
			eStep = eMainStep.Last_Wait;
			break;
		case eMainStep.Last_Wait:
			if( Last_Wait() == true )
			{
				eStep = eMainStep.End;
			}
			break;

		case eMainStep.TapjoyInit:
		{
			// Message 94 of the common table is shown in a yes/no dialog before the advert, and
			// Tapjoy_Wait polls its result.
			string text = Message.Instance.getMessage( "common", 94 );

			m_dialog = GameCommon.CreateCommonDialog( string.Empty, text,  "はい", "いいえ", gameObject, true, -1 );
			eStep = eMainStep.TapjoyWait;
		}
			break;
		case eMainStep.TapjoyWait:
			if( Tapjoy_Wait() == true )
			{
				eStep = eMainStep.Last_Init;
			}
			break;

		case eMainStep.End:
			// With auto-kill off the object stays in End, and IsEnd keeps returning true.
			if( m_bAutoKill == true )
			{
				Kill();
			}
			break;
		}
		
		if( eStep != m_eMainStep )
		{
			m_eMainStep = eStep;
		}
	}

	//-------------------------------------------------------------------------------------
	// 初期化
	protected virtual void First_Init()
	{
		// ショップ画面遷移フラグをOFF
		Common.enableShopOpen = false;
		//ヘルプボタン消す
		HalpButton_Question.SetEnable( false );

		// スクロールビューの子供を生成
		MakeMovieChild();

		// ラベル
		InitLabel();

		// ボタン
		InitGetFreeJemButton();
	}

	/// <summary>
	/// ジェム獲得ボタン初期化。
	/// </summary>
	private void InitGetFreeJemButton()
	{
		if ( null != m_goFreeJemButton)
		{
			// The free-gem button is shown only when the reward-advertising init flag is set. With
			// no button assigned, nothing happens.
			bool visible = Common.Flag.Get( (int)Constant.eINIT_FLAG.REWARD_ADVERTISING );
			m_goFreeJemButton.SetActive( visible );
		}
	}
	
	//------------------------------------------------------------------------------
	//スクロールビューの子供を生成
	void MakeMovieChild()
	{
		if( null == m_goScrollChildBase )
		{
			return;
		}
		GameCommon.MovieInfo[] aMovieInfo = GameCommon.MovieFileInfo;
		GameObject goMovieInfo = null;
		MovieChild   scrChild  = null;
		
		//コピー元ベースを表示する
		m_goScrollChildBase.SetActive( true );
		// The template is activated first so clones made from it start active, and it is destroyed
		// after the loop so only the clones remain. A clone without a MovieChild component stays
		// in the grid but gets no movie ID.
		for( int i = 0; i < aMovieInfo.Length; i++ )
		{
			goMovieInfo = NGUITools.AddChild( m_scrGrid.gameObject, m_goScrollChildBase );
			if( null == goMovieInfo )
			{
				continue;
			}
			scrChild = goMovieInfo.GetComponent<MovieChild>();
			if( null == scrChild )
			{
				continue;
			}
			scrChild.SetMovieID( aMovieInfo[i].id );
		}
		
		//ベースのゲームオブジェクトを破棄する
		Destroy( m_goScrollChildBase );
	}
	
	//--------------------------------------------------------------------------------------
	//ラベルの初期化
	private void InitLabel()
	{
		if( null == m_scrLabelList )
		{
			return;
		}
		
		SetLabel( m_scrLabelList[0], Message.Instance.getMessage( "decoration", 190 ) );//再生する動画を選択してください
		SetLabel( m_scrLabelList[1], Message.Instance.getMessage( "decoration", 190 ) );//同上
		SetLabel( m_scrLabelList[2], Message.Instance.getMessage( "common",    4 ) ); // 閉じる
	}

	private void SetLabel( UILabel scrLabel, string strText )
	{
		// Null text becomes an empty string, and a null label is skipped.
		if( null == strText )
		{
			strText = "";
		}
		if( null != scrLabel )
		{
			scrLabel.text = strText; 
		}
	}
	
	protected virtual bool First_Wait()
	{
		//表示
		m_goRoot.SetActive( true );
		HelpManager.getInst().ForceClose();
		// The grid is repositioned after the root is shown, when the rows created in First_Init
		// are already children of it.
		m_scrGrid.Reposition();
		
		return true;
	}
	
	protected virtual void Control_Init()
	{
		m_scrScrollView.ResetPosition();
		m_iMovieID			= 0;
		// Clearing the kind to EnumMax re-arms ClickedButton, which ignores presses while any kind
		// is recorded.
		m_eButtonKind 		= eButtonKind.EnumMax;
	}

	protected virtual eMainStep Control_Wait()
	{
		//矢印更新
		ArrowUpdate();
		
		// View and Close both lead to Last_Init, and the recorded kind and movie ID stay stored
		// for GetButtonKind and GetMovieID.
		switch( m_eButtonKind )
		{
		// 再生
		case eButtonKind.View:
			// 閉じる
		case eButtonKind.Close:
			return eMainStep.Last_Init;
			
			// ジェム獲得
		case eButtonKind.FreeJem:
			return eMainStep.TapjoyInit;
		}

		return m_eMainStep;
	}

	// 広告Start前のダイアログ待ち
	protected virtual bool Tapjoy_Wait()
	{
		bool bRet = false;
		
		// Returns false while there is no dialog or its result is anything but OK, NO or CLOSE. OK
		// plays the input sound and shows the reward advert, NO or CLOSE plays the cancel sound,
		// and either way the screen moves on to Last_Init.
		if( null != m_dialog )
		{
			switch( m_dialog.Result )
			{
            case CommonDialog.eResult.OK:
                bRet = true;

				SystemRoot.SoundManagerScript.SePlay( SoundManager.eSe.BUTTON_INPUT );
                TapjoyObserver.Disp(ETapjoyKind.eTV, CloseAdvertising);

                break;
            case CommonDialog.eResult.NO:
            case CommonDialog.eResult.CLOSE:

				SystemRoot.SoundManagerScript.SePlay( SoundManager.eSe.BUTTON_CANCEL );
                bRet = true;
                break;
			}
		}

		return bRet;
	}
	
	//矢印更新
	private void ArrowUpdate()
	{
		m_scrArrowMng.UpdateArrow();
	}

    private void CloseAdvertising( bool result )
    {
    }
	
	protected virtual void Last_Init()
	{
	}
	
	protected virtual bool Last_Wait()
	{
		//ショップボタンの処理再開
		Common.enableShopOpen = true;
		//ヘルプボタン表示
		HalpButton_Question.SetEnable( true );
		return true;
	}

	private void PlaySound()
	{
		switch( m_eButtonKind )
		{
			// 再生
			case eButtonKind.View:
				SystemRoot.SoundManagerScript.SePlay( SoundManager.eSe.BUTTON_INPUT );
				break;
			case eButtonKind.Close:
				SystemRoot.SoundManagerScript.SePlay( SoundManager.eSe.BUTTON_CANCEL );
				break;
			case eButtonKind.FreeJem:
				SystemRoot.SoundManagerScript.SePlay( SoundManager.eSe.BUTTON_INPUT );
				break;
		}
	}
	
	//----------------------------------------------------------------
	//スタティック系
	public static MovieSelect GetInst()
	{
		return g_Instance; 
	}
	
	//----------------------------------------------------------------
	//ダイアログ 
	public virtual bool IsEnd()
	{
		return ( ( m_eMainStep == eMainStep.End ) ? true : false );
	}
	
	//--------------------------------------------------------------------------
	//ボタンがクリックされたかどうか
	public eButtonKind GetButtonKind()
	{
		return m_eButtonKind;
	}

	public int GetMovieID()
	{
		return m_iMovieID;
	}

	public void ClickedButton( eButtonKind eButton, int iMovieID )
	{
		// Only the first press counts, and later calls are dropped until Control_Init resets the
		// kind to EnumMax.
		if( m_eButtonKind != eButtonKind.EnumMax )
		{
			return;
		}

		m_eButtonKind = eButton;
		m_iMovieID = iMovieID;
	}

	//--------------------------------------------------------------------------
	//破棄
	public void Kill( bool bImmediate = false )
	{
		// DestroyImmediate removes the object at once, while Destroy waits until the end of the
		// frame.
		if( bImmediate )
			DestroyImmediate( gameObject );
		else
			Destroy( gameObject );
	}
}
