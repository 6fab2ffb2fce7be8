/*
 * After the base Decide behaviour, passes each press of this NGUI button to m_scrParent as its
 * configured button kind.
 */
using UnityEngine;

/// <summary>
/// トランス画面用ボタン
/// </summary>
public class Gacha_PickelSelect_Button : NGUI_UIButtonWrapper
{
	public Gacha_PickelSelect m_scrParent;
	public Gacha_PickelSelect.eButtonKind m_eButtonKind = Gacha_PickelSelect.eButtonKind.EnumMax;

	protected override void Decide()
	{
		base.Decide();
		
		m_scrParent.ClickedButton( m_eButtonKind );
	}
}
