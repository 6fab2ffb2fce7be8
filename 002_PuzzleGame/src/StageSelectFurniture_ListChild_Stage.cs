/*
 * Holds the label of one stage icon in a furniture list entry and sets its text to a stage number
 * or ALL.
 */
using UnityEngine;

public class StageSelectFurniture_ListChild_Stage : MonoBehaviour {
	// 出現ステージラベルの指定
	public UILabel m_scrStageLabel = null;
		
		
	//================================================
	// ステージ番号設定.
	//================================================
	public void SetStageLabel( string strStage ){
			m_scrStageLabel.text = strStage;
	}

}
