/*
 * Plain data holders for the questionnaire UI. QuestionInfo owns an ordered list of OptionInfo
 * entries that is filled through AddOption, and AnswerInfo is the per-option record that is built
 * for sending. All properties have private setters, so the values change only through
 * constructors, SetInfo and AddOption.
 */
using System.Collections.Generic;

namespace QuestionnaireUI
{
	/// <summary>
	/// 送信する回答一つ分の情報
	/// </summary>
	public class AnswerInfo
	{
		public int			iId			{ get; private set; }	///< 選択肢ID
		public string		strFreeWord	{ get; private set; }	///< 自由記述の内容
		public eAnswerType	eType		{ get; private set; }	///< 回答形式

		public AnswerInfo( int iId, string strFreeWord, eAnswerType eType )
		{
			this.iId			= iId;
			this.strFreeWord	= strFreeWord;
			this.eType			= eType;
		}
	}

	/// <summary>
	/// 選択肢一つ分の情報
	/// </summary>
	public class OptionInfo
	{
		public int			iId				{ get; private set; }	///< 選択肢ID
		public string		strOption		{ get; private set; }	///< 選択肢名
		public eAnswerType	eType			{ get; private set; }	///< 回答形式
		public int			iFreeWordMax	{ get; private set; }	///< 自由記述の最大文字数

		/// <summary>
		/// The constructor fixes the ID and then delegates to SetInfo, so first creation and a
		/// later overwrite by AddOption fill the fields the same way.
		/// </summary>
		public OptionInfo( int iId, string strOption, eAnswerType eType, int iFreeWordMax )
		{
			this.iId	= iId;
			SetInfo( strOption, eType, iFreeWordMax );
		}

		/// <summary>
		/// 選択肢の内容を設定
		/// </summary>
		public void SetInfo( string strOption, eAnswerType eType, int iFreeWordMax )
		{
			this.strOption		= strOption;
			this.eType			= eType;
			this.iFreeWordMax	= iFreeWordMax;
		}
	}

	/// <summary>
	/// 質問一つ分の情報
	/// </summary>
	public class QuestionInfo
	{
		public int				iId				{ get; private set; }	///< 質問ID
		public int				iNumber			{ get; private set; }	///< 質問番号
		public string			strQuery		{ get; private set; }	///< 質問内容
		public List<OptionInfo>	clsOptionList	{ get; private set; }	///< 選択肢リスト
		public eOptionType		eType			{ get; private set; }	///< 選択形式

		public QuestionInfo( int iId, int iNumber, string strQuery, eOptionType eType )
		{
			this.iId		= iId;
			this.iNumber	= iNumber;
			this.strQuery	= strQuery;
			this.eType		= eType;
			// The list starts empty so that AddOption can be called right after construction.
			clsOptionList	= new List<OptionInfo>();
		}

		/// <summary>
		/// 選択肢を追加する
		/// 同じIDがあれば内容を上書きする
		/// </summary>
		public void AddOption( int iId, string strOption, eAnswerType eType, int iFreeWordMax )
		{
			// This is a linear search by option ID. A duplicate ID overwrites that entry in place
			// and keeps its list position. For example, with IDs 3 and 5 present, AddOption(5,
			// ...) rewrites the second entry and the count stays 2, while AddOption(7, ...)
			// appends a third entry.
			for( int i = 0; clsOptionList.Count > i; i++ )
			{
				if( iId == clsOptionList[ i ].iId )
				{
					clsOptionList[ i ].SetInfo( strOption, eType, iFreeWordMax );
					return;
				}
			}
			clsOptionList.Add( new OptionInfo( iId, strOption, eType, iFreeWordMax ) );
		}
	}
}
