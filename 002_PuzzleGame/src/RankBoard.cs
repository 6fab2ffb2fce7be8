/*
 * Fills a friend ranking board from the last received friend ranking, sorted from highest score,
 * and reports through isEnd once it has been closed. SetOpen fills and shows the board; the close
 * button, wired in Awake, hides it and sets the end flag.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// ステージのフレンドランキングボード(friend/ranking の答えを上から表示)
/// </summary>
public class RankBoard : MonoBehaviour
{
	public enum eType
	{
		eStageSelect,	// ステージ選択
		eResut,			// リザルト(新記録)
	}

	public UILabel[] m_scrRankLabelList = new UILabel[0];	// 順位
	public UILabel[] m_scrNameLabelList = new UILabel[0];	// 名前
	public UILabel[] m_scrScoreLabelList = new UILabel[0];	// スコア
	public UIButton m_scrCloseButton;		// 閉じる

	private bool m_bEnd = true;

	private void Awake()
	{
		if( null != m_scrCloseButton )
		{
			EventDelegate.Add( m_scrCloseButton.onClick, ClickedCloseButton );
		}
	}

	/// <summary>
	/// 受け取ったフレンドランキングを表示して開く(閉じるボタンが無ければすぐ終了)
	/// </summary>
	public void SetOpen( int iWorld, WorldInfo.eWorldType eWorldType, int iStage, int iEvent, eType eBoardType )
	{
		List<apiData_FriendRanking> list = new List<apiData_FriendRanking>();
		CAPIData_FriendRanking ranking = SystemRoot.Network_Ctrl_.paramReceiveFriendRanking.friend;
		if( null != ranking && null != ranking.list )
		{
			list.AddRange( ranking.list );
		}
		// Sorts by score, highest first. A missing answer or list leaves the list empty, so every
		// row is blanked.
		list.Sort( ( a, b ) => b.score.CompareTo( a.score ) );

		// Rows are counted by the name labels; SetLabel skips any index past the end of a shorter
		// rank or score array.
		for( int i = 0; i < m_scrNameLabelList.Length; ++i )
		{
			bool bExist = ( i < list.Count );
			SetLabel( m_scrRankLabelList, i, bExist ? ( i + 1 ).ToString() : string.Empty );
			SetLabel( m_scrNameLabelList, i, bExist ? list[i].name : string.Empty );
			SetLabel( m_scrScoreLabelList, i, bExist ? list[i].score.ToString( "N0" ) : string.Empty );
		}

		gameObject.SetActive( true );
		// Without a close button nothing could end the board, so it counts as ended at once.
		m_bEnd = ( null == m_scrCloseButton );
	}

	public bool isEnd()
	{
		return m_bEnd;
	}

	private static void SetLabel( UILabel[] scrLabelList, int iIndex, string strText )
	{
		if( null != scrLabelList && iIndex < scrLabelList.Length && null != scrLabelList[iIndex] )
		{
			scrLabelList[iIndex].text = strText;
		}
	}

	private void ClickedCloseButton()
	{
		m_bEnd = true;
		gameObject.SetActive( false );
	}
}
