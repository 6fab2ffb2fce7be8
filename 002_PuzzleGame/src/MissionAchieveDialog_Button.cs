/*
 * After the base click handling, this button forwards its configured kind to the parent
 * achievement dialog, if one is assigned.
 */
using UnityEngine;

/// <summary>
/// ミッション控えEzリボン以外達成ダイアログのボタン.
/// </summary>
public class MissionAchieveDialog_Button : NGUI_UIButtonWrapper
{
	public MissionAchieveDialog m_scrParent = null;
	public MissionAchieveDialog.eButtonKind m_eButtonKind = MissionAchieveDialog.eButtonKind.EnumMax;

	/// <summary>
	/// ボタンクリック後処理.
	/// </summary>
	protected override void Decide()
	{
		base.Decide();

		if( m_scrParent )
		{
			m_scrParent.ClickedButton( m_eButtonKind );
		}
	}
}
