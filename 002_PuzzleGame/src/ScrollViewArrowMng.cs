/*
 * Shows or hides two scroll-hint arrows for a UIScrollView, depending on how far the view has
 * scrolled. SetObject stores the arrows, the view and an optional scroll bar, and hides every
 * arrow. UpdateArrow must then be called whenever the position may have changed. It reads a 0–1
 * position from the scroll bar if one was given, or computes it from the panel's clip region in
 * GetScrollPos. The Head arrow is shown once the position is past the top threshold, and the Tail
 * arrow while it is still below the bottom threshold.
 */
using UnityEngine;

public class ScrollViewArrowMng
{
	/// <summary>
	/// Values double as indices into m_goArrowList: Head is slot 0 and Tail is slot 1, so
	/// UpdateArrow expects at least two slots.
	/// </summary>
	public enum eArrowKind
	{
		Head,
		Tail,
		EnumMax,
	}

	private UIScrollView	m_scrScrollView;
	private UIScrollBar		m_scrScrollBar;

	public GameObject[]		m_goArrowList = null;

	public ScrollViewArrowMng()
	{
	}

	/// <summary>
	/// Arrows start hidden so that none shows before the first UpdateArrow; null slots are skipped.
	/// </summary>
	public void SetObject(GameObject[] goArrowList, UIScrollView scrView, UIScrollBar scrBar = null)
	{
		m_goArrowList	= goArrowList;
		m_scrScrollView	= scrView;
		m_scrScrollBar	= scrBar;
		if(null != m_goArrowList)
		{
			for(int i = 0; i < m_goArrowList.Length; i++)
			{
				if(null != m_goArrowList[i])
				{
					m_goArrowList[i].SetActive(false);
				}
			}
		}
	}

	/// <summary>
	/// The front arrow becomes Head (slot 0) and the behind arrow becomes Tail (slot 1).
	/// </summary>
	public void SetObject(GameObject goFrontArrow, GameObject goBehindArrow, UIScrollView scrView, UIScrollBar scrBar = null)
	{
		m_goArrowList = new GameObject[2];
		m_goArrowList[0] = goFrontArrow;
		m_goArrowList[1] = goBehindArrow;

		SetObject(m_goArrowList, scrView, scrBar);
	}

	/// <summary>
	/// 矢印の表示更新
	/// </summary>
	public void UpdateArrow()
	{
		// 未設定で使おうとするとエラー
		if(null == m_scrScrollView || null == m_goArrowList)
		{ 
			return;
		}

		// 移動判定で矢印「表示」「非表示」を判定
		bool bMove = true;
		// Only single-axis views are handled; any other movement mode returns and leaves the
		// arrows as they were.
		switch(m_scrScrollView.movement)
		{
			case UIScrollView.Movement.Horizontal:
				bMove = m_scrScrollView.shouldMoveHorizontally;
				break;
			case UIScrollView.Movement.Vertical:
				bMove = m_scrScrollView.shouldMoveVertically;
				break;
			default:
				return;
		}
		// Content that fits inside the view cannot scroll, so both arrows are hidden.
		if(!bMove)
		{
			if(null != m_goArrowList[0])
			{
				m_goArrowList[0].SetActive(false);
			}
			if(null != m_goArrowList[1])
			{
				m_goArrowList[1].SetActive(false);
			}
			return;
		}

		// ポジション取得
		float fPos = 0.0f;
		if(m_scrScrollBar)
		{
			fPos = m_scrScrollBar.value;
		}
		else
		{
			fPos = GetScrollPos();
		}

		// 棒のポジションの上部、下部閾値以内ならば矢印を表示しない
		if(null != m_goArrowList[(int)eArrowKind.Head])
		{
			m_goArrowList[(int)eArrowKind.Head].SetActive(Common.sc_fScrollTh_Top < fPos);
		}
		if(null != m_goArrowList[(int)eArrowKind.Tail])
		{
			m_goArrowList[(int)eArrowKind.Tail].SetActive(fPos < Common.sc_fScrollTh_Bottom);
		}
	}

	/// <summary>
	/// The clip region holds centre x, y and size z, w. Vertical example: bounds y from -500 to 100
	/// and clip height 200 give a half-height of 100 and a centre range of -400..0. A centre at y 0
	/// gives (0 - 0) / 400 = 0, the top; a centre at -400 gives 400 / 400 = 1, the bottom.
	/// </summary>
	private float GetScrollPos()
	{
		float fScroll = 0.0f;
		Bounds bd = m_scrScrollView.bounds;
		Vector4 v4 = m_scrScrollView.panel.finalClipRegion;
		v4.x = Mathf.Round(v4.x);
		v4.y = Mathf.Round(v4.y);
		v4.z = Mathf.Round(v4.z);
		v4.w = Mathf.Round(v4.w);

		float fOffHf = v4.z * 0.5f;
		float fOffVr = v4.w * 0.5f;
		float fMinXa = bd.min.x + fOffHf;
		float fMaxXa = bd.max.x - fOffHf;
		float fMinYa = bd.min.y + fOffVr;
		float fMaxYa = bd.max.y - fOffVr;
		// Horizontal is measured from the left limit and vertical from the top limit, so 0 means
		// the start on either axis.
		float fPosHr = (v4.x - fMinXa) / (fMaxXa - fMinXa);
		float fPosVr = (fMaxYa - v4.y) / (fMaxYa - fMinYa);

		switch(m_scrScrollView.movement)
		{
			case UIScrollView.Movement.Horizontal:	
				fScroll = fPosHr;
				break;
			case UIScrollView.Movement.Vertical:		
				fScroll = fPosVr;
				break;
			default:							
				fScroll = Mathf.Clamp01(fPosHr * fPosVr);
				break;
		}
		return fScroll;
	}
}
