/*
 * Fills up to five parameter rows of a furniture detail panel from the item's sorted contest pairs
 * and the current contest event, then repositions the grid once it can be laid out. SetParameter
 * shows and fills the rows and raises a flag. Update clears that flag and repositions the grid on
 * the first frame the grid is active in the hierarchy. Reset hides every row and is meant to run
 * right after the prefab is created.
 */
using UnityEngine;
using System.Collections.Generic;

public class FurnitureDetail_Contest : MonoBehaviour 
{
	// スクリプトのインスタンス
	public FurnitureDetail_Contest_ListChild[] m_scrParameterScriptList = new FurnitureDetail_Contest_ListChild[FurnitureDetail_Contest.sc_iParameterMax];
	public UIGrid m_scrParamGrid;
	
	private bool m_bUpdateGrid;
	
	/// <summary>
	/// 定数定義
	/// </summary>
	private static readonly int sc_iParameterMax = 5;
	
	/// <summary>
	/// The flag stays raised while the grid is inactive, so the reposition happens on the first
	/// frame the grid becomes visible. With no grid assigned, the flag is simply dropped.
	/// </summary>
	void Update()
	{
		if( m_bUpdateGrid )
		{
			if( m_scrParamGrid )
			{
				if( m_scrParamGrid.gameObject.activeInHierarchy )
				{
					m_bUpdateGrid = false;
					m_scrParamGrid.Reposition();
				}
			}
			else
			{
				m_bUpdateGrid = false;
			}
		}
	}
	
	public void SetParameter( int iFurnitureID )
	{
		DecorationData t_decoData = DecorationDataList.Instance.getDecorationData( iFurnitureID );
		if( t_decoData == null ) return;			// 家具がないので、戻る
		
		// ソートされたリストをもらう。
		KeyValuePair<int,int>[] t_arrayFunParamList = t_decoData.GetContestPair_Sorted();
		EventInfo.FurnitureContest t_furnitureContestInfo = null;
		// With no contest event the contest info stays null, which makes each row hide its rate
		// icon.
		EventInfo t_contestEventInfo = EventListMng.GetContestEventInfo( false );
		if( t_contestEventInfo != null ) t_furnitureContestInfo = t_contestEventInfo.FurnitureContestInfo;
		
		// リストに合わせて設定する。
		for( int ii = 0; ii < sc_iParameterMax; ii++ )
		{
			// A row is shown only if a pair exists at that position and its key is positive. For
			// example, pairs keyed 4, 2, 0 show rows 0 and 1 and hide rows 2 to 4. Pairs past the
			// fifth are ignored.
			if( false == ( ii < t_arrayFunParamList.Length && 0 < t_arrayFunParamList[ii].Key ) )
			{
				m_scrParameterScriptList[ii].gameObject.SetActive( false );
				continue;
			}
				
			m_scrParameterScriptList[ii].gameObject.SetActive( true );
			m_scrParameterScriptList[ii].SetParameterUI( t_arrayFunParamList[ii], t_furnitureContestInfo );
		}
		
		m_bUpdateGrid = true;
	}
	
	/// <summary>
	/// プレハブ生成直後に呼んでおくこと。
	/// </summary> 
	public void Reset()
	{
		if( m_scrParameterScriptList == null ) return;
		// 表示を全て消しておく。
		for( int ii = 0; ii < m_scrParameterScriptList.Length; ii++ )
		{
			if( null == m_scrParameterScriptList[ii] ) continue;
			m_scrParameterScriptList[ii].gameObject.SetActive( false );
		}
	}
}
