/*
 * Reports a click on the UIButton of this object to the StageSelectFurniture_Manager singleton as
 * a button kind. It also lets callers enable, disable, show or hide the button.
 */
using UnityEngine;

public class StageSelectFurniture_Button : MonoBehaviour {

	//=========================================================================
	//	メンバ宣言	
	//=========================================================================
	private UIButton m_scrButton;
	/// <summary>
	/// Defaults to Close when no kind is set on the object.
	/// </summary>
	public StageSelectFurniture_Manager.eButtonKind m_eButtonKind = StageSelectFurniture_Manager.eButtonKind.Close;

	
	//=========================================================================
	//	Unity関連
	//=========================================================================
	void Awake() {
		m_scrButton = this.gameObject.GetComponent<UIButton>();
		if( null == m_scrButton ){
			return;
		}
		EventDelegate.Add( m_scrButton.onClick, Decide_Base );
		
	}
	
	
	void Decide_Base() {
		// No furniture is tied to this button, so 0 goes as the ID; list entries pass their own
		// furniture ID instead.
		StageSelectFurniture_Manager.GetInst().ClickedButton( m_eButtonKind, 0 );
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
