using UnityEngine;

/// <summary>
/// Plays or resets a set of tweens together.
/// </summary>
public class stNGUI_UITweenerWrapper
{
	private UITweener[] m_scrTweenerList = new UITweener[0];

	public void SetTweener( UITweener[] scrTweenerList )
	{
		m_scrTweenerList = scrTweenerList;
	}

	/// <summary>
	/// 全て最初から再生.
	/// </summary>
	public void SetPlayAll( bool bForward )
	{
		foreach( UITweener scrTweener in m_scrTweenerList ){
			scrTweener.ResetToBeginning();
			if( bForward ){
				scrTweener.PlayForward();
			}
			else{
				scrTweener.PlayReverse();
			}
		}
	}

	/// <summary>
	/// 全て初期状態に戻して止める.
	/// </summary>
	public void SetInitStatusAll()
	{
		foreach( UITweener scrTweener in m_scrTweenerList ){
			scrTweener.ResetToBeginning();
			scrTweener.enabled = false;
		}
	}
}
