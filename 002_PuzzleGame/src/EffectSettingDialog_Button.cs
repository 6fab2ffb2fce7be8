/*
 * Passes a click on the UIButton of this object to the owning EffectSettingDialog as a button
 * kind. It also lets callers enable, disable, show or hide the button.
 */
using UnityEngine;

public class EffectSettingDialog_Button : MonoBehaviour {

	//=========================================================================
	//	メンバ宣言
	//=========================================================================
	private UIButton m_scrUIButton;
	public EffectSettingDialog m_scrParent;
	/// <summary>
	/// If left at EnumMax, a click is still passed on, but the dialog ignores it because only Close
	/// ends its wait.
	/// </summary>
	public EffectSettingDialog.eButtonKind m_eButtonKind = EffectSettingDialog.eButtonKind.EnumMax;
	
	
	//=========================================================================
	//	Unity関連
	//=========================================================================
	void Awake() {
		m_scrUIButton = gameObject.GetComponent<UIButton>();
		// Without a UIButton nothing is registered, so clicks here never reach the dialog.
		if( null == m_scrUIButton ) return;
		
		EventDelegate.Add( m_scrUIButton.onClick, Decide );
		
		Init();
	}
	
	
	void Init() {
	}
	
	
	//=========================================================================
	//	　内部メソッド
	//=========================================================================
	// ボタンを押した時の処理.
	void Decide() {
		if( m_scrParent ) m_scrParent.ClickedButton( m_eButtonKind );
	}
	
	
	// ボタン 有効, 無効.
	public void SetEnable( bool bEnable ){
		if( m_scrUIButton ) m_scrUIButton.isEnabled = bEnable;
	}
	
	
	// ボタン アクティブ状態.
	public void SetActive( bool bEnable ){
		gameObject.SetActive( bEnable );		
	}
}
