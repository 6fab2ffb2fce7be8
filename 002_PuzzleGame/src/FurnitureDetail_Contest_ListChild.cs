/*
 * Renders one contest parameter row. The rate kind looked up from the contest for the parameter
 * key picks both the icon sprite and the label color, while the value is shown as plain text.
 * Without contest info, a default-constructed rate info supplies the rate kind for the color and
 * the icon is hidden.
 */
using UnityEngine;
using System.Collections.Generic;

public class FurnitureDetail_Contest_ListChild : MonoBehaviour 
{
	/// 参照インスタンス
	public UISprite m_scrRateIcon;
	public UILabel m_scrParamLabel;
	public UILabel m_scrValueLabel;
	
	/// <summary>
	/// 定数定義
	/// </summary>
	private static readonly Color32[] sc_cParamColorList = new Color32[]
	{
		new Color32( 163, 085, 000, 255 ),
		new Color32( 000, 171, 255, 255 ),
		new Color32( 255, 066, 101, 255 ),
		new Color32( 255, 066, 101, 255 ),
		new Color32( 255, 066, 101, 255 )
	};
	
	private static readonly string[] sc_strParamSpriteList = {
		"",
		"kagu_parameter_icon_04",
		"kagu_parameter_icon_03",
		"kagu_parameter_icon_02",
		"kagu_parameter_icon_01"
	};
	
	/// <summary> 
	/// パラメータ種別と値から設定する。
	/// </summary> 
	public void SetParameterUI( KeyValuePair<int,int> pairType_Value, EventInfo.FurnitureContest scrContest )
	{
		FurnitureRateInfo t_rateInfo;
		if( scrContest != null )
		{
			t_rateInfo = scrContest.GetContestRateInfo( pairType_Value.Key );
		}
		else
		{
			t_rateInfo = new FurnitureRateInfo();
		}
		// アイコン
		if( null != m_scrRateIcon )
		{
			if( scrContest != null )
			{
				// スプライト切り替え
				m_scrRateIcon.spriteName = sc_strParamSpriteList[(int)t_rateInfo.RateKind_];
				m_scrRateIcon.gameObject.SetActive( true );
			}
			else
			{
				m_scrRateIcon.gameObject.SetActive( false );
			}
		}
		// ラベル
		if( null != m_scrParamLabel )
		{
			m_scrParamLabel.text = DecorationData.GetFunName( pairType_Value.Key );
			m_scrParamLabel.color = sc_cParamColorList[ (int)t_rateInfo.RateKind_ ];
		}
		// 値
		if( null != m_scrValueLabel )
		{
			m_scrValueLabel.text = "" + pairType_Value.Value;
		}
	}
}
