/*
 * Runs the questionnaire window as a per-frame state machine. Nothing happens until
 * SetQuestionnaire supplies the questionnaire and sets m_bInited. From then on, Update moves from
 * the top page through a button wait, a server request for the questions, and one answer-and-send
 * cycle per question. It ends at a reward page, or after an interrupt or error dialog, and then
 * reaches End. Button components report clicks through the static instance into ClickedButton. The
 * Wait steps poll m_eClickedButton, which the Init steps reset to EnumMax. Outside code supplies
 * the question list through SetQuestionList, flags the final question through SetAllEnd, and polls
 * IsEnd.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// アンケート用ウィンドウ制御
/// </summary>
public class QuestionnaireWindow : MonoBehaviour
{
	/// <summary>
	/// EnumMax also serves as the "no button pressed" value in m_eClickedButton.
	/// </summary>
	public enum eButtonKind
	{
		StartAnswer,	//回答開始押した
		NextOption,		//回答押した
		Interrupt,		//中断選択
		Close,
		EnumMax
	}

	public enum eLabelKind
	{
		Title,
		EnumMax
	}

	/// <summary>
	/// These inspector references are cleared in Last_Init, so they are only usable before the
	/// window finishes.
	/// </summary>
	public GameObject				m_goRoot;
	public QuestionnaireWindow_Top	m_scrTop;		//トップ部分
	public QuestionnaireWindow_Question	m_scrQuestion;	//回答
	public QuestionnaireWindow_Reward	m_scrReward;	//報酬

	/// <summary>
	/// The array is indexed by eLabelKind and sized to its EnumMax, so it has one slot per label
	/// kind.
	/// </summary>
	public UILabel[]				m_scrLabelList = new UILabel[(int)eLabelKind.EnumMax];

	///===== クラス変数宣言 =====
	private static QuestionnaireWindow		g_Instance;					///< アクセス用
	private QuestionnaireInfo				m_clsQuestionnaire;			///< 対象アンケート情報
	private List<QuestionnaireUI.QuestionInfo>		m_clsQuestionList = new List<QuestionnaireUI.QuestionInfo>();	///< アンケートに必要な質問リスト
	/// <summary>
	/// This is the index into m_clsQuestionList. It goes up by one after each successful send that
	/// is not the last one.
	/// </summary>
	private int								m_iQuestionIndex_Now;		///< 現在表示している質問の配列番号
	private eButtonKind						m_eClickedButton = eButtonKind.EnumMax;	///< クリックされたボタン
	/// <summary>
	/// The value is in seconds and is compared against m_fAnswerWaitTime, which accumulates
	/// Time.deltaTime.
	/// </summary>
	private static readonly float			sc_fAnswerWaitTime	= 1.0f;	///< 次回答先へ行くとき、再クリック防止用
	private eMainStep						m_eMainStep;				///< ウィンドウ内の処理状態
	private CommonDialog					m_clsCommonDialog;			///< ダイアログ
	private float							m_fAnswerWaitTime;			///< 回答終了ボタンを押したらすぐに次のページに飛ばさないようにする処理の処理カウント
	private bool							m_bInited;					///< 初期化が完了したか
	/// <summary>
	/// Set only through SetAllEnd. After a successful send, it decides whether the next step is the
	/// reward page or the next question.
	/// </summary>
	private bool							m_bEndQuestionAll;			///< これ回答したら全回答終わりか

	/// <summary>
	/// 起動時に呼ばれる
	/// </summary>
	private void Awake()
	{
		// The static slot holds the most recently awakened window. The root stays hidden until
		// First_Init shows it.
		g_Instance	= this;

		//最初は消しておく
		m_goRoot.SetActive( false );
	}

	/// <summary>
	/// ウィンドウが削除されたとき
	/// </summary>
	private void OnDestroy()
	{
		g_Instance = null;
	}

	/// <summary>
	/// 現在の質問を返す
	/// </summary>
	private QuestionnaireUI.QuestionInfo GetNowQuestion()
	{
		// Returns null for a missing list or an out-of-range index. For example, index 3 with
		// three questions gives null. Net_SendAnswer_Init skips sending when it gets null.
		if( null == m_clsQuestionList || 0 > m_iQuestionIndex_Now || m_iQuestionIndex_Now >= m_clsQuestionList.Count )
		{
			return null;
		}
		return m_clsQuestionList[ m_iQuestionIndex_Now ];
	}

	/// <summary>
	/// 更新処理
	/// </summary>
	void Update()
	{
		// Before SetQuestionnaire is called, Update returns here, so the step stays at its default
		// of First_Init.
		if( !m_bInited )
		{
			return;
		}

		// The next step is computed locally and only committed at the end, so each frame runs at
		// most one step handler. eStep++ relies on every _Init value being directly followed by
		// its _Wait value in eMainStep.
		eMainStep	eStep = m_eMainStep;
		switch( m_eMainStep )
		{
			case eMainStep.First_Init:
				// A null questionnaire jumps straight to the closing steps without showing
				// anything.
				if( null != m_clsQuestionnaire )
				{
					First_Init();
					eStep++;
				}
				//アンケート情報がない
				else
				{
					eStep = eMainStep.Last_Init;
				}
				break;

			case eMainStep.First_Wait:
				if( First_Wait() )
				{
					eStep++;
				}
				break;

			case eMainStep.Control_Init:
				Control_Init();
				eStep++;
				break;

			case eMainStep.Control_Wait:
				if( Control_Wait() )
				{
					// Only StartAnswer goes on to fetch the questions. Any other button, such as
					// Close or Interrupt, ends the window.
					switch( m_eClickedButton )
					{
						//回答開始ボタン
						case eButtonKind.StartAnswer:
							//アンケート項目取得 サーバー通信へ
							eStep = eMainStep.Net_GetQuestion_Init;
							break;

						//途中で抜けた
						default:
							eStep = eMainStep.Last_Init;
							break;
					}
				}
				break;

			case eMainStep.Net_GetQuestion_Init:
				Net_GetQuestion_Init();
				eStep++;
				break;
			case eMainStep.Net_GetQuestion_Wait:
				if( Net_GetQuestion_Wait() )
				{
					// Status values other than OK and ERR leave the step at Net_GetQuestion_Wait,
					// so the check runs again next frame.
					switch( SystemRoot.Network_Ctrl_.Status )
					{
						case ENetworkStatus.OK:
							eStep = eMainStep.Answer_Init;
							break;
						// Only the questionnaire-specific codes get a message dialog. Any other
						// error code closes the window without one.
						case ENetworkStatus.ERR:
							//共通で使われるエラーか判定
							if( IsNetworkError_This() )
							{
								eStep = eMainStep.Net_ErrorDialog_Init;
							}
							else
							{
								//原因不明エラー
								eStep	= eMainStep.Last_Init;
							}
							break;
					}
				}
				break;

			case eMainStep.Answer_Init:
				Answer_Init();
				eStep++;
				break;

			case eMainStep.Answer_Wait:
				if( Answer_Wait() )
				{
					// NextOption is sent only if the current selection passes IsCollectSelected,
					// and otherwise the no-answer dialog opens. Every other button goes to the
					// interrupt confirmation.
					switch( m_eClickedButton )
					{
						//回答して次へボタン
						case eButtonKind.NextOption:
							//何かに回答してるか
							if( IsCollectSelected() )
							{
								eStep = eMainStep.Net_SendAnswer_Init;
							}
							else
							{
								eStep = eMainStep.NoAnswerDialog_Init;
							}
							break;

						//途中で抜けた
						default:
							eStep = eMainStep.Interrupt_Init;
							break;
					}
				}
				break;

			case eMainStep.NoAnswerDialog_Init:
				NoAnswerDialog_Init();
				eStep++;
				break;

			case eMainStep.NoAnswerDialog_Wait:
				if( NoAnswerDialog_Wait() )
				{
					// This returns to Answer_Wait rather than Answer_Init, so the current page and
					// its built options stay as they are. NoAnswerDialog_Wait has already cleared
					// the click and restarted the lockout timer.
					eStep = eMainStep.Answer_Wait;
				}
				break;

			case eMainStep.Net_SendAnswer_Init:
				Net_SendAnswer_Init();
				eStep++;
				break;
			case eMainStep.Net_SendAnswer_Wait:
				if( Net_SendAnswer_Wait() )
				{
					switch( SystemRoot.Network_Ctrl_.Status )
					{
						// SetAllEnd must have been called before the last send completes, or the
						// index advances past the list. For example, with three questions, a
						// successful send at index 0 shows index 1 next frame.
						case ENetworkStatus.OK:
							//回答が全て終わったとき
							if( m_bEndQuestionAll )
							{
								eStep = eMainStep.Reward_Init;
							}
							else
							{
								eStep = eMainStep.Answer_Init;
								m_iQuestionIndex_Now++;
							}
							break;
						case ENetworkStatus.ERR:
							//共通で使われるエラーか判定
							if( IsNetworkError_This() )
							{
								eStep = eMainStep.Net_ErrorDialog_Init;
							}
							else
							{
								//原因不明エラー
								eStep	= eMainStep.Last_Init;
							}
							break;
					}
				}
				break;

			case eMainStep.Interrupt_Init:
				Interrupt_Init();
				eStep++;
				break;

			case eMainStep.Interrupt_Wait:
				if( Interrupt_Wait() )
				{
					eStep = eMainStep.Last_Init;
				}
				break;

			case eMainStep.Net_ErrorDialog_Init:
				Net_ErrorDialog_Init();
				eStep++;
				break;

			case eMainStep.Net_ErrorDialog_Wait:
				if( Net_ErrorDialog_Wait() )
				{
					eStep = eMainStep.Last_Init;
				}
				break;

			case eMainStep.Reward_Init:
				Reward_Init();
				eStep++;
				break;

			case eMainStep.Reward_Wait:
				if( Reward_Wait() )
				{
					eStep = eMainStep.Last_Init;
				}
				break;

			case eMainStep.Last_Init:
				Last_Init();
				eStep++;
				break;

			case eMainStep.Last_Wait:
				if( Last_Wait() )
				{
					eStep++;
				}
				break;

			case eMainStep.End:
				break;
			default:
				break;
		}

		//ステップ終了
		if( eStep != m_eMainStep )
		{
			// Committing the step here makes the new step's handler run on the next frame.
			m_eMainStep = eStep;
		}
	}

	/// <summary>
	/// 外部アクセス用関数
	/// </summary>
	public static QuestionnaireWindow GetInst()
	{
		return g_Instance;
	}

	/// <summary>
	/// 外部から移動時の状況を設定
	/// </summary>
	public void SetQuestionnaire( QuestionnaireInfo clsQuestionnaire )
	{
		// Passing null is accepted: Update then goes straight to Last_Init.
		m_clsQuestionnaire = clsQuestionnaire;
		// Setting this flag is what lets Update start running the steps.
		m_bInited = true;
	}

	/// <summary>
	/// アンケートの質問情報リストを設定
	/// </summary>
	public void SetQuestionList( List<QuestionnaireUI.QuestionInfo> clsQuestionList)
	{
		m_clsQuestionList = clsQuestionList;
	}

	/// <summary>
	/// ボタンイベントを受ける
	/// </summary>
	public void ClickedButton( eButtonKind eButton )
	{
		m_eClickedButton = eButton;
	}

	/// <summary>
	/// 回答内容を送信する最後の回答を選択したことを登録
	/// </summary>
	public void SetAllEnd()
	{
		m_bEndQuestionAll = true;
	}
	/// <summary>
	/// このウィンドウの仕事が終わったか
	/// </summary>
	public bool IsEnd()
	{
		// Becomes true once Last_Wait has let the step advance to End.
		return ( eMainStep.End == m_eMainStep );
	}

	public void UpdateAnsweredNum( int iNum )
	{
		// This needs a non-null questionnaire from SetQuestionnaire.
		m_clsQuestionnaire.SetAnsweredNum( iNum );
	}

#region ステップごとの処理
	//===== 初期化 1 =====
	private void First_Init()
	{
		//表示物の設定
		SetLabelText( eLabelKind.Title, m_clsQuestionnaire.strTitle );
		// The top section is shown and the others are hidden. The root, which Awake hid, is then
		// made visible.
		m_scrTop           .gameObject.SetActive( true );
		m_scrQuestion      .gameObject.SetActive( false );
		m_scrReward        .gameObject.SetActive( false );
		m_goRoot.SetActive( true );
		//要素に設定
		m_scrTop.SetInit( m_clsQuestionnaire );
		// Prepares the question section's fixed labels and hides its template before any question
		// is set.
		m_scrQuestion.SetInit();
	}
	private bool First_Wait()
	{
		return true;
	}

	//===== 選択待ち =====
	private void Control_Init()
	{
		// Clearing the click here means a press made before this step is not taken as a choice.
		m_eClickedButton = eButtonKind.EnumMax;
	}
	private bool Control_Wait()
	{
		return ( eButtonKind.EnumMax != m_eClickedButton );
	}

	//=========== 質問回答ページ ===========
	//===== アンケート質問情報取得 サーバー通信層 =====
	private void Net_GetQuestion_Init()
	{
		// Requests the questions for this questionnaire's ID. Update judges the outcome from
		// Status once the wait below ends.
		SystemRoot.Network_Ctrl_.QuestionInfo( m_clsQuestionnaire.iId );
	}
	private bool Net_GetQuestion_Wait()
	{
		// The wait ends as soon as the connection reports either success or error.
		return SystemRoot.Network_Ctrl_.NetworkConnect_OK() || 
				SystemRoot.Network_Ctrl_.NetworkConnect_ERR();
	}

	//===== アンケート回答フェーズ =====
	private void Answer_Init()
	{
		//要素が持つ表示物の設定
		m_scrTop.gameObject.SetActive( false );
		// The question section receives the current question together with the questionnaire's
		// iQuestionNum, which it uses for its number-of-total label. The click is cleared and the
		// lockout timer restarts at 0.
		m_scrQuestion.gameObject.SetActive( true );
		m_scrReward.gameObject.SetActive( false );

		//要素に設定
		m_scrQuestion.SetQuestion( GetNowQuestion(), m_clsQuestionnaire.iQuestionNum );

		//クリックしたボタンを空に
		m_eClickedButton = eButtonKind.EnumMax;
		//多重クリック防止処理 カウント初期化
		m_fAnswerWaitTime = 0f;
	}
	private bool Answer_Wait()
	{
		//多重クリック防止処理
		if( m_fAnswerWaitTime < sc_fAnswerWaitTime )
		{
			// For the first sc_fAnswerWaitTime seconds (about 60 frames at 60 fps), every click is
			// thrown away each frame, so a press made during that time never counts later.
			m_fAnswerWaitTime += Time.deltaTime;
			m_eClickedButton = eButtonKind.EnumMax;
			return false;
		}
		return ( eButtonKind.EnumMax != m_eClickedButton );
	}

	//===== 選択なしダイアログ =====
	private void NoAnswerDialog_Init()
	{
		// Opens the "nothing selected" message. When the dialog closes, the step returns to
		// Answer_Wait.
		OpenCommonDialog( Message.Instance.getMessage( "questionnaire" , 2 ) );
	}
	private bool NoAnswerDialog_Wait()
	{
		// The dialog object stays until it reports closed. It is then destroyed here.
		if( !m_clsCommonDialog.isOpen() )
		{
			// Besides closing the dialog, the click that closed it is cleared and the lockout is
			// restarted, so the answer page does not act on it.
			CloseCommonDialog();

			//クリックしたボタンを空に
			m_eClickedButton = eButtonKind.EnumMax;
			//多重クリック防止処理 カウント初期化
			m_fAnswerWaitTime = 0f;
			return true;
		}
		return false;
	}

	//===== アンケート回答送信 =====
	private void Net_SendAnswer_Init()
	{
		QuestionnaireUI.QuestionInfo	clsQuestionInfo = GetNowQuestion();
		if( null != clsQuestionInfo )
		{
			// Sends the questionnaire ID, question ID, option type, and the answers currently
			// selected in the question section.
			SystemRoot.Network_Ctrl_.QuestionAnswer( m_clsQuestionnaire.iId, clsQuestionInfo.iId, clsQuestionInfo.eType, m_scrQuestion.GetAnswerList() ); 
		}
	}
	private bool Net_SendAnswer_Wait()
	{
		return SystemRoot.Network_Ctrl_.NetworkConnect_OK() || 
				SystemRoot.Network_Ctrl_.NetworkConnect_ERR();
	}


	//===== 途中で終了ダイアログ =====
	private void Interrupt_Init()
	{
		OpenCommonDialog( Message.Instance.getMessage( "questionnaire" , 14 ) );
	}
	private bool Interrupt_Wait()
	{
		if( !m_clsCommonDialog.isOpen() )
		{
			CloseCommonDialog();
			return true;
		}
		return false;
	}

	//===== エラーダイアログ =====
	private void Net_ErrorDialog_Init()
	{
		// Maps each questionnaire error code to its message ID. These are the same codes that
		// IsNetworkError_This accepts before this step is entered.
		string	strMessage = string.Empty;
		switch( SystemRoot.Network_Ctrl_.Code )
		{
			case ENetworkCode.eErrorId_Question_Not_Exist:
				strMessage	= Message.Instance.getMessage( "questionnaire" , 3 );
				break;
			case ENetworkCode.eErrorId_Question_Already_All_Answer:
				strMessage	= Message.Instance.getMessage( "questionnaire" , 4 );
				break;
			case ENetworkCode.eErrorId_Question_Already_Answer_Seqid:
				strMessage	= Message.Instance.getMessage( "questionnaire" , 8 );
				break;
			case ENetworkCode.eErrorId_Question_Note_Empty:
				strMessage	= Message.Instance.getMessage( "questionnaire" , 9 );
				break;
			case ENetworkCode.eErrorId_Question_Answer_Empty:
				strMessage	= Message.Instance.getMessage( "questionnaire" , 10 );
				break;
			case ENetworkCode.eErrorId_Question_detail_Not_Exist:
				strMessage	= Message.Instance.getMessage( "questionnaire" , 11 );
				break;
			case ENetworkCode.eErrorId_Question_Answer_Seq_id_Error:
				strMessage	= Message.Instance.getMessage( "questionnaire" , 12 );
				break;
			case ENetworkCode.eErrorId_Question_Choice_Type_Mismatch:
				strMessage	= Message.Instance.getMessage( "questionnaire" , 22 );
				break;
			case ENetworkCode.eErrorId_Question_Choice_Count_Over:
				strMessage	= Message.Instance.getMessage( "questionnaire" , 23 );
				break;
			default:
				strMessage	= "原因不明のエラー";
				break;
		}
		OpenCommonDialog( strMessage );
	}
	private bool Net_ErrorDialog_Wait()
	{
		if( !m_clsCommonDialog.isOpen() )
		{
			CloseCommonDialog();
			return true;
		}
		return false;
	}

	//===== 報酬render初期化 =====
	private void Reward_Init()
	{
		//表示物の設定
		m_scrTop.gameObject.SetActive( false );
		// Only the reward section is shown, filled from the questionnaire's GetReward. The click
		// is then cleared, so any button pressed on this page finishes the window.
		m_scrQuestion.gameObject.SetActive( false );
		m_scrReward.gameObject.SetActive( true );
		//要素が持つ情報の設定
		m_scrReward.SetReward( m_clsQuestionnaire.GetReward() );

		//クリックしたボタンを空に
		m_eClickedButton = eButtonKind.EnumMax;
	}
	private bool Reward_Wait()
	{
		return ( eButtonKind.EnumMax != m_eClickedButton );
	}

	//===== 終了 =====
	private void Last_Init()
	{
		// Releases the question list and inspector references. After this, SetLabelText returns
		// early and GetNowQuestion returns null.
		m_clsQuestionList	= null;
		m_scrLabelList = null;
		m_goRoot = null;
		m_scrTop = null;
		m_scrQuestion = null;
		m_scrReward = null;
	}
	private bool Last_Wait()
	{
		return true;
	}

	/// <summary>
	/// UILabelにテキスト設定
	/// </summary>
	private void SetLabelText( eLabelKind eLabel, string strText )
	{
		//配列がnull
		if( null == m_scrLabelList )
		{
			return;
		}
		
		// The label kind's numeric value is used as the array index. For example, Title is 0.
		int	iIndex	= ( int )eLabel;
		//配列外のラベル指定
		if( 0 > iIndex || iIndex >= m_scrLabelList.Length )
		{
			return;
		}
		//参照が切れてる
		if( null == m_scrLabelList[ iIndex ] )
		{
			return;
		}

		m_scrLabelList[ iIndex ].text	= strText;
	}

	/// <summary>
	/// １つでも回答したか
	/// </summary>
	private bool IsCollectSelected()
	{
		return m_scrQuestion.IsCollectSelected();
	}

	/// <summary>
	/// 共通ダイアログを開く
	/// </summary>
	private void OpenCommonDialog( string strMessage, bool bAnimeSkip = true )
	{
		//非表示になっているものがあったら削除する
		if( m_clsCommonDialog != null )
		{
			// Any dialog already held is destroyed first, so only one is kept at a time.
			m_clsCommonDialog.Destroy();
		}

		// Creates the shared dialog prefab under this window. It then copies this window's layer
		// onto every child, inactive ones included, so the dialog is drawn on the same layer.
		GameObject	goDialog		= NGUITools.AddChild( gameObject, Resources.Load( "Prefabs/common_dialog/common_dialog" ) as GameObject );
		Transform[]	childTransforms	= goDialog.GetComponentsInChildren<Transform>(true);
		foreach( Transform t in childTransforms)
		{
			t.gameObject.layer = this.gameObject.layer;
		}
		m_clsCommonDialog           = goDialog.GetComponent<CommonDialog>();
		m_clsCommonDialog.anmSkip   = bAnimeSkip;
		// Init runs before the text fields are assigned, so the main text and the close-button
		// label are set on an initialized dialog.
		m_clsCommonDialog.Init();
		m_clsCommonDialog.mainText  = strMessage;
		m_clsCommonDialog.closeBtnText        = Message.Instance.getMessage( "common", 4 );
	}

	/// <summary>
	/// 共通ダイアログを閉じる
	/// </summary>
	private void CloseCommonDialog()
	{
		// Does nothing when no dialog is held, and clears the reference so that isOpen is not
		// queried on a destroyed dialog.
		if( null != m_clsCommonDialog )
		{
			m_clsCommonDialog.Destroy();
			m_clsCommonDialog	= null;
		}
	}

	/// <summary>
	/// 通信で返ってきたエラーがこのファイルでエラー表示していいものか調べる
	/// </summary>
	private	bool	IsNetworkError_This()
	{
		// Returns true only for the nine questionnaire codes that Net_ErrorDialog_Init has
		// messages for.
		switch( SystemRoot.Network_Ctrl_.Code )
		{
			case ENetworkCode.eErrorId_Question_Not_Exist:
			case ENetworkCode.eErrorId_Question_Already_All_Answer:
			case ENetworkCode.eErrorId_Question_Already_Answer_Seqid:
			case ENetworkCode.eErrorId_Question_Note_Empty:
			case ENetworkCode.eErrorId_Question_Answer_Empty:
			case ENetworkCode.eErrorId_Question_detail_Not_Exist:
			case ENetworkCode.eErrorId_Question_Answer_Seq_id_Error:
			case ENetworkCode.eErrorId_Question_Choice_Type_Mismatch:
			case ENetworkCode.eErrorId_Question_Choice_Count_Over:
				return true;
		}
		return false;
	}

	/// <summary>
	/// ウィンドウの状態遷移用の変数
	/// </summary>
	private enum eMainStep
	{
		/// <summary>
		/// The order matters: Update moves each _Init to its _Wait and Last_Wait to End with
		/// eStep++.
		/// </summary>
		First_Init,
		First_Wait,

		Control_Init,
		Control_Wait,

		//===== 回答制御 =====
		Net_GetQuestion_Init,
		Net_GetQuestion_Wait,

		Answer_Init,
		Answer_Wait,

		NoAnswerDialog_Init,
		NoAnswerDialog_Wait,

		Net_SendAnswer_Init,
		Net_SendAnswer_Wait,

		Interrupt_Init,
		Interrupt_Wait,

		Net_ErrorDialog_Init,
		Net_ErrorDialog_Wait,

		//報酬
		Reward_Init,
		Reward_Wait,

		Last_Init,
		Last_Wait,

		End
	}
#endregion
}
