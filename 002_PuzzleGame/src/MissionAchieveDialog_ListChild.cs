/*
 * Fills one row of the achievement list. SetTextData looks up the condition and reward texts by
 * their message IDs and writes them into the two labels, skipping any slot that is missing from
 * the label array.
 */
using UnityEngine;

/// <summary>
/// ミッション控えEzリボン以外達成ダイアログの子.
/// </summary>
public class MissionAchieveDialog_ListChild : MonoBehaviour
{
	/// <summary>
	/// ラベル種別.
	/// </summary>
	public enum eLabelKind
	{
		Condition = 0,
		Reward,

		EnumMax,			// ここに来たら誤動作なので再チェック.
	}
	public UILabel[] m_scrLabelList = new UILabel[ (int)eLabelKind.EnumMax ];

	/// <summary>
	/// 文字表示.
	/// </summary>
	private void SetLabel( eLabelKind eLabel, string strText )
	{
		if( null == m_scrLabelList )
		{
			return;
		}

		int iIndex = (int)eLabel;

		if( iIndex >= m_scrLabelList.Length )
		{
			return;
		}

		if( null == m_scrLabelList[ iIndex ] )
		{
			return;
		}

		m_scrLabelList[ iIndex ].text = strText;
	}

	public void SetTextData( ObjectMissionAchieve.AchieveMissionUIData strctData )
	{
		// The message IDs come from the row data, and the category strings choose which message
		// table is read.
		SetLabel( eLabelKind.Condition, Message.Instance.getMessage( "conditionsmes", strctData.iConditionMesId ) );
		SetLabel( eLabelKind.Reward, Message.Instance.getMessage( "rewardmes", strctData.iRewardMesId ) );
	}
}
