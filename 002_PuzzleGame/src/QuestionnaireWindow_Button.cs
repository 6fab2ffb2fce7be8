using UnityEngine;

/// <summary>
/// 質問アンケートScr
/// ボタン制御
///
/// ボタンの飛ばす方向指定の為、このクラス
/// </summary>
public class QuestionnaireWindow_Button : NGUI_UIButtonWrapper
{
	///===== クラス変数宣言 =====
	public QuestionnaireWindow.eButtonKind	m_eButtonKind	= QuestionnaireWindow.eButtonKind.EnumMax;	///< ボタン情報

	///===== メソッド =====
	/// <summary>
	/// 決定された
	/// </summary>
	override protected void Decide()
	{
		// Passes the button's kind to the single window instance; this throws if no window exists.
		base.Decide();

		//アンケート側に押したボタンを教える
		QuestionnaireWindow.GetInst().ClickedButton( m_eButtonKind );
	}
}
