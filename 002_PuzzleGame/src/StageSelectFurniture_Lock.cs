/*
 * Shows a star requirement as current over goal on a single label; SetStar(7, 10) displays 7/10.
 */
using UnityEngine;

public class StageSelectFurniture_Lock : MonoBehaviour {
	//===============================================
	// ラベルの指定.
	//===============================================
	private enum eLabelKind
	{
		Star,

		EnumMax,
	}
	
	// ラベル.
	public UILabel[] m_scrLabelList = new UILabel[(int)eLabelKind.EnumMax];

	public void SetStar(int iNow, int iGoal)
	{
		m_scrLabelList[(int)eLabelKind.Star].text = "" + iNow + "/" + iGoal;
	}
}
