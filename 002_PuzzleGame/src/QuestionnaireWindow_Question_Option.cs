/*
 * Handles one option row. SetOptionInfo binds the option data, unchecks the toggle, sets its
 * group, and shows the free-text area only for FreeWord options, with a character limit and
 * counter. Each input change runs RemoveUnnecessary, which strips pictograms and line breaks and
 * refreshes the counter. The question section reads IsSelected and GetAnswerInfo when checking and
 * sending answers.
 */
using UnityEngine;

/// <summary>
/// 質問アンケートScr
/// 選択肢一つ分の処理
/// </summary>
public class QuestionnaireWindow_Question_Option : MonoBehaviour
{
	///===== クラス変数宣言 =====
	public UIToggle		m_scrToggle;			///< この選択肢のチェックボックス

	public UILabel		m_scrOptionLabel;		///< 選択肢名
	public GameObject 	m_goFreewardRoot;		///< 非表示切り替え用
	public UILabel		m_scrFreewardLabel;		///< 入力欄の説明文
	public UIInput		m_scrFreewardInput;		///< 文字入力
	public UILabel		m_scrWardNumLabel;		///< 文字数

	private QuestionnaireUI.OptionInfo	m_clsOption;			///< この選択肢の情報


	/// <summary>
	/// 初期化
	/// </summary>
	private void Start()
	{
		//===== 処理登録 =====
		//文字入力用 文字改行制御
		EventDelegate.Add( m_scrFreewardInput.onChange,	RemoveUnnecessary );
	}

	/// <summary>
	/// 不要な文字を削除する
	/// </summary>
	private void RemoveUnnecessary()
	{
		string	strChange	= m_scrFreewardInput.value;
		//絵文字削除
		strChange		= Common.RemovePictogram( strChange );
		//改行文字は削除
		strChange		= RemoveNewLine( strChange );
		// The cleaned text is written back into the input, and the counter below then measures
		// that cleaned length against iFreeWordMax.
		m_scrFreewardInput.value	= strChange;

		//文字数を再計算
		m_scrWardNumLabel.text	= string.Format( Message.Instance.getMessage( "questionnaire", 24 ), m_scrFreewardInput.value.Length, m_clsOption.iFreeWordMax );
	}

	/// <summary>
	/// 改行文字を削除する
	/// </summary>
	private string  RemoveNewLine(string text)
	{
		// Both characters are removed separately, so "a\r\nb" becomes "ab".
		text = text.Replace("\n", string.Empty );
		text = text.Replace("\r", string.Empty );
		return text;
	}


	/// <summary>
	/// この選択肢の基礎情報を与えて、必要な情報の設定を行う
	/// 選択肢リストから呼ばれる
	/// </summary>
	public void SetOptionInfo( QuestionnaireUI.OptionInfo clsOption, int iToggleGroup )
	{
		m_clsOption		= clsOption;

		//選択肢の設定
		if( null != m_scrToggle )
		{
			// Rows are reused, as with the bottom slot, so the toggle is unchecked again for each
			// new question.
			m_scrToggle.value = false;
			m_scrToggle.group = iToggleGroup;
		}
		//選択肢名
		if( null != m_scrOptionLabel )
		{
			m_scrOptionLabel.text = m_clsOption.strOption;
		}
		//自由記入欄用
		//変数の設定をする前に、オブジェクトの有効無効を制御している
		if( QuestionnaireUI.eAnswerType.FreeWord == m_clsOption.eType )
		{
			//起動
			m_goFreewardRoot.SetActive( true );

			//文字列を削除
			m_scrFreewardInput.value	= string.Empty;
			//文字数制限
			m_scrFreewardInput.characterLimit	= clsOption.iFreeWordMax;
			//文字数の現在数と規定数
			m_scrWardNumLabel.text	= string.Format( Message.Instance.getMessage( "questionnaire", 24 ), m_scrFreewardInput.value.Length, m_clsOption.iFreeWordMax );


			//テキストをプレースホルダーみたいに使う
			m_scrFreewardLabel.text	= string.Format( Message.Instance.getMessage( "questionnaire", 1 ), clsOption.iFreeWordMax );
			// The same formatted hint appears in the label and as the input's placeholder text.
			m_scrFreewardInput.defaultText	= m_scrFreewardLabel.text;
		}
		//通常回答の場合は 自由記述欄のオブジェクトはいらない
		else
		{
			//消去
			m_goFreewardRoot.SetActive( false );
		}
	}

	/// <summary>
	/// この選択肢の情報
	/// </summary>
	public	QuestionnaireUI.OptionInfo	GetOptionInfo()
	{
		return m_clsOption;
	}

	/// <summary>
	/// この回答があるか
	/// </summary>
	public	bool	IsSelected()
	{
		// A row without a toggle counts as selected.
		bool bSelected = true;

		//チェックボックスがあればその状態を返す
		if( null != m_scrToggle )
		{
			bSelected	= m_scrToggle.value;
		}
		return bSelected;
	}

	/// <summary>
	/// 回答結果から回答情報を作る
	/// </summary>
	public	QuestionnaireUI.AnswerInfo	GetAnswerInfo()
	{
		// The text is taken from the input whatever the option's eType is.
		string	strFree		= m_scrFreewardInput.value;

		return new QuestionnaireUI.AnswerInfo( m_clsOption.iId, strFree, m_clsOption.eType );
	}
}
