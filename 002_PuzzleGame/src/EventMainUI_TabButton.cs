using UnityEngine;

/// <summary>
/// タブ用ボタン
/// </summary>
public class EventMainUI_TabButton : NGUI_UIButtonWrapper
{
	/// <summary>
	/// タブ用ラベル
	/// </summary>
	public UILabel m_scrTabLabel;

	/// <summary>
	/// トグルスクリプト
	/// </summary>
	public UIToggle m_scrToggle;
	
	/// <summary>
	/// タブ種別
	/// </summary>
	public EventMainUI.eGroupRankingTab m_eTabKind = EventMainUI.eGroupRankingTab.EnumMax;

	protected override void Decide()
	{
		base.Decide();
		
		// メインメニューでタップイベント
		EventMainUI.GetInst().ClickedTab( this.m_eTabKind );
	}
	
	/// <summary>
	/// テキストを設定
	/// </summary>
	/// <param name="strText">テキスト</param>
	public void SetTabText( string strText )
	{
		// The label and toggle may be unassigned in the prefab, so each is checked before use.
		if( this.m_scrTabLabel )
		{
			this.m_scrTabLabel.text = strText;
		}
	}
	
	/// <summary>
	/// トグルの値を設定
	/// </summary>
	/// <param name="bValue">フラグ</param>
	public void SetToggleValue( bool bValue )
	{
		if( this.m_scrToggle )
		{
			this.m_scrToggle.value = bValue;
		}
	}
}
