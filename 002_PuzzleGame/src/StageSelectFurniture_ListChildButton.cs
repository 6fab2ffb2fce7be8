/*
 * Passes a click on the UIButton of this object to the list entry in m_scrMyParent as a button
 * kind. The entry turns a Detail click into a manager call carrying its furniture ID. Callers can
 * also enable, disable, show or hide the button.
 */
using UnityEngine;

public class StageSelectFurniture_ListChildButton : MonoBehaviour {

	//=========================================================================
	//	メンバ宣言	
	//=========================================================================
	private UIButton m_scrButton;
	public StageSelectFurniture_ListChild.eButtonKind m_eButtonKind;
	public StageSelectFurniture_ListChild m_scrMyParent;

	
	//=========================================================================
	//	Unity関連
	//=========================================================================
	void Awake() {
		m_scrButton = this.gameObject.GetComponent<UIButton>();
		if( null == m_scrButton ){
			return;
		}
		
		// 家具リスト側の
		EventDelegate.Add(m_scrButton.onClick, Decide_Base );
	}

	
	void Decide_Base() {
		// m_scrMyParent is used without a null check, so it must be assigned on every button that
		// has a UIButton.
		m_scrMyParent.ClickedButton( m_eButtonKind );
	}

	
	//===============================================
	// ボタン 有効, 無効.
	//===============================================
	public void SetEnable( bool bEnable ){
		if( m_scrButton ) m_scrButton.isEnabled = bEnable;
	}
	
	
	//===============================================
	// ボタン アクティブ状態.
	//===============================================
	public void SetActive( bool bEnable ){
		gameObject.SetActive( bEnable );		
	}
}
