/*
 * When clicked, this button sends its configured kind to the current furniture-creation scene
 * through that scene's static instance.
 */
using UnityEngine;

/// <summary>
/// ポスター獲得シーンのボタン.
/// </summary>
public class Result_CreateFurniture_Button : NGUI_UIButtonWrapper
{
	public Result_CreateFurniture.eButtonKind m_eButtonKind = Result_CreateFurniture.eButtonKind.EnumMax;

	/// <summary>
	/// ボタンクリック後処理.
	/// </summary>
	protected override void Decide()
	{
		Result_CreateFurniture.GetInst().ClickedButton( m_eButtonKind );
	}
}
