/*
 * Displays one questionnaire question and builds its option rows. SetInit sets the fixed labels
 * once. Each SetQuestion stores the question, fills the number and query labels, and raises
 * m_bNeedMakeOption. Update then handles one step per frame: it rebuilds the option UI in
 * MakeOption on one frame and repositions the grid on the next. The window reads the result back
 * through IsCollectSelected and GetAnswerList, which work on m_scrOptionUIList.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// 質問アンケートScr
/// 質問部分のプレハブ管理を行う
/// </summary>
public class QuestionnaireWindow_Question : MonoBehaviour
{
	/// <summary>
	/// The steps cycle Wait, MakeOption, Reposition and back to Wait. MakeOption relies on eStep++
	/// reaching Reposition.
	/// </summary>
	public enum eMainStep
	{
		Wait,
		MakeOption,
		Reposition,
	}
	public enum eLabelKind
	{
		QuestionNum,
		QuestionQuery,			//問題内容
		QuestionPer,
		Next,					//次に進む
		Inteerupt,				//中断
		Explain_BottomFreeward,	//一つだけのチェックボックスの時の説明文

		EnumMax
	}

	///===== クラス変数宣言 =====
	public GameObject 						m_goGrid;				///< グリッド
	public GameObject 						m_goOptionBase;			///< 選択肢の素
	public QuestionnaireWindow_Question_Option	m_scrFreeward_Bottom;	///< 下部表示の自由回答用

	public UILabel[]					m_scrLabelList = new UILabel[ (int)eLabelKind.EnumMax ];

	private QuestionnaireUI.QuestionInfo					m_clsQuestionInfo;			///< この質問の情報
	/// <summary>
	/// Set by SetQuestion and cleared right after MakeOption runs, so each question builds its
	/// options once.
	/// </summary>
	private bool							m_bNeedMakeOption;			///< オプションを作る必要があるか

	/// <summary>
	/// The rows built for the current question, in option order. This can include
	/// m_scrFreeward_Bottom, which is not a child of the grid.
	/// </summary>
	private List<QuestionnaireWindow_Question_Option>		m_scrOptionUIList			= new List<QuestionnaireWindow_Question_Option>();		///< 作られたオプションUIのインスタンス
	private GridTable_Wrapper				m_scrGridTable				= new GridTable_Wrapper();					///< グリッド制御用の部品

	private eMainStep						m_eMainStep;				///< 処理進行用

	/// <summary>
	/// 起動時に呼ばれる
	/// </summary>
	private void Awake()
	{
		// The grid wrapper is bound once at Awake, and KillOption and Reposition use it
		// afterwards.
		m_scrGridTable.SetObject( m_goGrid );
	}

	/// <summary>
	/// 更新処理
	/// </summary>
	void Update()
	{
		eMainStep	eStep = m_eMainStep;
		switch( m_eMainStep )
		{
			case eMainStep.Wait:
				if( m_bNeedMakeOption )
				{
					eStep = eMainStep.MakeOption;
				}
				break;

			case eMainStep.MakeOption:
				MakeOption();
				m_bNeedMakeOption = false;
				eStep++;
				break;

			case eMainStep.Reposition:
				//情報をグリッドに適応
				m_scrGridTable.Reposition();
				//待機
				eStep = eMainStep.Wait;
				break;
		}

		//ステップ終了
		if( eStep != m_eMainStep )
		{
			m_eMainStep = eStep;
		}
	}

	/// <summary>
	/// 表示情報を設定
	/// </summary>
	private void SetLabel()
	{
		SetLabelText( eLabelKind.Next               , Message.Instance.getMessage( "common", 105 ) );
		SetLabelText( eLabelKind.Inteerupt          , Message.Instance.getMessage( "questionnaire" , 0 ) );
		SetLabelText( eLabelKind.Explain_BottomFreeward, Message.Instance.getMessage( "questionnaire" , 13 ) );
	}

	/// <summary>
	/// 表示情報を設定
	/// </summary>
	private void SetQuestionText( int iQuestionSum )
	{
		// The first format string takes the question number. The second takes the number and the
		// total, for example 2 and 5 for the second of five questions.
		SetLabelText( eLabelKind.QuestionNum      , string.Format( Message.Instance.getMessage( "questionnaire" , 6 ), m_clsQuestionInfo.iNumber ) );
		SetLabelText( eLabelKind.QuestionPer      , string.Format( Message.Instance.getMessage( "questionnaire" , 7 ), m_clsQuestionInfo.iNumber, iQuestionSum ) );
		SetLabelText( eLabelKind.QuestionQuery    , m_clsQuestionInfo.strQuery );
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
	/// 選択肢を作る
	/// </summary>
	private void MakeOption()
	{
		//全オブジェクトを削除しておく
		KillOption();

		//キル後に活性化
		m_scrFreeward_Bottom.gameObject.SetActive( false );
		m_goOptionBase      .SetActive( true );

		// Group 1 makes the toggles mutually exclusive like radio buttons. Group 0 leaves each
		// checkbox independent.
		int	iGroupNo	= 0;
		if( QuestionnaireUI.eOptionType.RadioButton == m_clsQuestionInfo.eType )
		{
			iGroupNo	= 1;		//グループ番号１でラジオボタンにする
		}
		else
		{
			iGroupNo	= 0;		//グループ０はチェックボックスでどれでもいい
		}

		//オプションを作成
		GameObject	goOption	= null;
		QuestionnaireWindow_Question_Option	scrOption = null;
		// A question with exactly one option, where that option is FreeWord and the question is
		// CheckBox, uses the fixed bottom slot. Every other case clones the template into the
		// grid.
		for( int i = 0; m_clsQuestionInfo.clsOptionList.Count > i; i++ )
		{
			//選択肢の数が少なくて(=1)、自由回答用で、チェックボックスの時 下部に表示
			if(  m_clsQuestionInfo.clsOptionList.Count <= 1 &&
				 m_clsQuestionInfo.clsOptionList[ i ].eType == QuestionnaireUI.eAnswerType.FreeWord &&
				 m_clsQuestionInfo.eType == QuestionnaireUI.eOptionType.CheckBox )
			{
				m_scrFreeward_Bottom.gameObject.SetActive( true );
				scrOption	= m_scrFreeward_Bottom;
			}
			else
			{
				// The template was activated before the loop, so its clones start active. The
				// template itself is hidden again after the loop.
				goOption	= NGUITools.AddChild( m_scrGridTable.GetGameObject(), m_goOptionBase );
				scrOption	= goOption.GetComponent<QuestionnaireWindow_Question_Option>();
			}


			scrOption.SetOptionInfo( m_clsQuestionInfo.clsOptionList[ i ], iGroupNo );
			m_scrOptionUIList.Add( scrOption );
		}

		//雛形は非表示
		m_goOptionBase.SetActive( false );
	}

	/// <summary>
	/// グリッドには子があるのでそれを削除
	/// </summary>
	private void KillOption()
	{
		// The row list is emptied first, and then every direct child of the grid is destroyed. The
		// bottom slot is not a grid child, so it is only hidden.
		m_scrOptionUIList.Clear();

		foreach( Transform t in m_scrGridTable.GetTransform() )
		{
			Destroy( t.gameObject );
		}
	}

	/// <summary>
	/// アンケートウィンドウから最初に呼ばれる
	/// </summary>
	public void SetInit()
	{
		//静的情報の設定
		SetLabel();

		//固有オブジェクトの非表示
		m_goOptionBase.SetActive( false );
		m_scrFreeward_Bottom.gameObject.SetActive( false );
	}

	/// <summary>
	/// 質問設定情報を使って表示物を設定
	/// </summary>
	public void SetQuestion( QuestionnaireUI.QuestionInfo clsQuestionInfo, int iQuestionSum )
	{
		m_clsQuestionInfo = clsQuestionInfo;

		//表示物の設定
		SetQuestionText( iQuestionSum );
		m_bNeedMakeOption = true;
	}

	/// <summary>
	/// 選択されたか
	/// </summary>
	public bool IsCollectSelected()
	{
		// Counts the selected rows. A radio question passes only with exactly one selected; for
		// example, 0 selected returns false and the window opens its no-answer dialog.
		int	iSelectedSum	= 0;
		for( int i = 0; m_scrOptionUIList.Count > i; i++ )
		{
			if( m_scrOptionUIList[ i ].IsSelected() )
			{
				iSelectedSum++;
			}
		}
		//回答形式による成功条件が違う
		if( m_clsQuestionInfo.eType == QuestionnaireUI.eOptionType.RadioButton )
		{
			//ラジオボタンならば、選択肢は１つだけ
			return ( ( 1 == iSelectedSum ) );
		}
		//チェックボックスならば、０を回答なしにする
		else
		{
			return ( ( 0 <= iSelectedSum ) );
		}
	}

	/// <summary>
	/// 回答する内容情報を取得
	/// </summary>
	public	List<QuestionnaireUI.AnswerInfo> GetAnswerList()
	{
		// Only selected rows produce an AnswerInfo, and they are kept in row order.
		List<QuestionnaireUI.AnswerInfo>	clsAnswerList = new List<QuestionnaireUI.AnswerInfo>();
		for( int i = 0; m_scrOptionUIList.Count > i; i++ )
		{
			if( m_scrOptionUIList[ i ].IsSelected() )
			{
				clsAnswerList.Add( m_scrOptionUIList[ i ].GetAnswerInfo() );
			}
		}

		return clsAnswerList;
	}
}
