/*
 * Shows event rewards one item at a time. Once the reward bundles have finished downloading,
 * Control_Wait walks every item of every reward in the list. For each item it spawns a dialog
 * prefab under the tweener, plays the tween, waits for a click and destroys the dialog.
 * SetGetReward must supply the list first, because First_Wait holds until it is set. The tween's
 * finish callback sets m_bTweenFinished, which links the animation to the step machine, and
 * m_iRewardIndex with m_iItemIndex keeps the position between frames.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class EventMainUI_SubWindow_GetReward : EventMainUI_SubWindow_Base
{
	////////////////
	//public変数. //
	////////////////
	public UITweener m_scrTweener;		//演出用.



	///////////////
	//private変数//
	///////////////
	private bool m_bTweenFinished							= false;	//演出再生が終了したかどうか.
	/// <summary>
	/// Set only through SetGetReward; each entry's scrItemList yields one dialog per item.
	/// </summary>
	private List<EventReward> m_scrRewardList				= null;		//報酬情報リスト.
	private eSubStep m_eSubStep								= eSubStep.SubFirst_Init;	//サブステップ.
	/// <summary>
	/// Together with m_iItemIndex, marks the dialog being shown; for rewards with 2 and 1 items the
	/// pairs run (0,0), (0,1), (1,0), and then Control_Wait returns true.
	/// </summary>
	private int m_iRewardIndex								= 0;		//報酬リストの添え字
	private int m_iItemIndex								= 0;
	private EventMainUI_RewardDialog m_scrRewardDialog = null;
	private GameObject m_goReward							= null;
	private eEventKind m_eEventKind;



	////////////
	//列挙型. //
	////////////
	//サブステップ.
	private enum eSubStep
	{
		SubFirst_Init = 0,		//開始直後処理初期化.
		SubFirst_Wait,			//開始直後処理待ち.
		Tween_Init,				//演出開始.
		Tween_Wait,				//演出終了待ち.
		SubControl_Init,		//操作可能状態開始.
		SubControl_Wait,		//操作可能状態待ち.
		SubEnd_Init,			//終了直前初期化.
		SubEnd_Wait,			//終了直前待ち.
	}



	///////////
	//関数. //
	///////////
	/*
	 * @brief 初期化.
	 */
	protected override void Init()
	{
		base.Init();
		
		//折りたたんとく.
		m_scrTweener.SetOnFinished( this.TweenFinished );
		m_scrTweener.ResetToBeginning();
	}
	
	protected override void AssetDL_Init()
	{
		base.AssetDL_Init();
		
		// Null means there is nothing to fetch, so neither the load request nor the loading
		// indicator starts.
		string[] asset_list = GetAssetNameList();
		if( null != asset_list )
		{
			SystemRoot.AssetManagerScript.AssetBandleDataLoad( asset_list, false, true );
			SystemRoot.SetLoadingObjectActive( true );
		}
	}
	
	protected override bool AssetDL_Wait()
	{
		// Both the base download step and every asset request must have ended before the indicator
		// is hidden.
		if( ( true == base.AssetDL_Wait() ) &&
			( SystemRoot.AssetManagerScript.IsRequestEndAll() == true ) )
		{
			SystemRoot.SetLoadingObjectActive( false );
			return true;
		}
		
		return false;
	}
	
	/*
	 * @brief 初回初期化.
	 */
	protected override void First_Init()
	{
		m_iRewardIndex	= 0;
		m_iItemIndex	= 0;
	}
	
	/*
	 * @brief 初回初期化待ち.
	 */
	protected override bool First_Wait()
	{
		// Holds the window here until SetGetReward has stored a list; First_Init has already reset
		// both indexes to 0.
		return ( null != m_scrRewardList );
	}
	
	/*
	 * @brief 報酬情報を設定.
	 */
	public void SetGetReward( List<EventReward> scrRewardList, eEventKind eKind )
	{
		m_scrRewardList = scrRewardList;
		m_eEventKind	= eKind;
	}
	
	/// <summary>
	/// Copies the entries into a new list; a null argument leaves any earlier list in place and
	/// only updates the event kind.
	/// </summary>
	public void SetGetReward( IList<EventReward> scrRewardList, eEventKind eKind )
	{
		if( null != scrRewardList )
		{
			m_scrRewardList = new List<EventReward>();
			
			for (int i = 0 ; i < scrRewardList.Count; i++)
			{
				m_scrRewardList.Add( scrRewardList[ i ] );
			}
		}
		m_eEventKind	= eKind;
	}
	
	/*
	 * @brief 操作中.
	 */
	protected override bool Control_Wait()
	{
		//サブステップ変更直前のステップ取得.
		eSubStep eNext = m_eSubStep;
		
		//サブステップ.
		switch( m_eSubStep )
		{
		//開始直後処理初期化.
		case eSubStep.SubFirst_Init:
			// A null reward entry skips straight to SubEnd_Init; SubEnd_Wait then moves on to
			// the next reward without reading that entry. An empty
			// list fails this indexing because index 0 does not exist.
			if( null != m_scrRewardList[ m_iRewardIndex ] )
			{
				SubFirst_Init();
				eNext = m_eSubStep + 1;
			}
			else
			{
				eNext = eSubStep.SubEnd_Init;
			}
			
			break;
			
		//開始直後処理待ち.
		case eSubStep.SubFirst_Wait:	if( true == SubFirst_Wait() ) eNext = m_eSubStep + 1;	break;
		
		//演出開始.
		case eSubStep.Tween_Init:	Tween_Init();			eNext = m_eSubStep + 1;	break;
		
		//演出終了待ち.
		case eSubStep.Tween_Wait:	if( true == Tween_Wait() )	eNext = m_eSubStep + 1;	break;
		
		//操作可能状態開始.
		case eSubStep.SubControl_Init:	SubControl_Init();	eNext = m_eSubStep + 1;	break;
		
		//操作可能状態待ち.
		case eSubStep.SubControl_Wait:	if( true == SubControl_Wait() ) eNext = m_eSubStep + 1;	break;
		
		//終了直前初期化.
		case eSubStep.SubEnd_Init:	SubEnd_Init();	eNext = m_eSubStep + 1;	break;
		
		//終了直前待ち.
		case eSubStep.SubEnd_Wait:
			// Moves to the next item, or to the next reward once the items run out or the entry is
			// null; after the last reward the method returns true.
			if( true == SubEnd_Wait() )
			{
				m_iItemIndex++;
				if( ( null == m_scrRewardList[ m_iRewardIndex ] ) ||
					( m_iItemIndex >= m_scrRewardList[ m_iRewardIndex ].scrItemList.Count ) )
				{
					m_iItemIndex = 0;
					m_iRewardIndex++;
					
					if( m_iRewardIndex >= m_scrRewardList.Count )
					{
						return true;
					}
					else
					{
						eNext = eSubStep.SubFirst_Init;
					}
				}
				else
				{
					eNext = eSubStep.SubFirst_Init;
				}
			}
			
			break;
		}
		
		//サブステップ変更.
		if( eNext != m_eSubStep )	m_eSubStep = eNext;
		
		// False means the walk through the rewards is not finished yet.
		return false;
	}
	
	private void SubFirst_Init()
	{
		m_scrTweener.ResetToBeginning();
		
		// Stays 0 except in furniture contests, where the reward's own border value is passed to
		// the dialog.
		int iBorder = 0;
		switch ( m_eEventKind )
		{
		case eEventKind.FurnitureContest:
			// The dialog is added as a child of the tweener's object, so it moves with the tween.
			m_goReward = NGUITools.AddChild( m_scrTweener.gameObject, Resources.Load( "Prefabs/event/contest_reward_get_win" ) as GameObject );
			iBorder = m_scrRewardList[ m_iRewardIndex ].iBorder;
			break;
		default:
			m_goReward = NGUITools.AddChild( m_scrTweener.gameObject, Resources.Load( "Prefabs/event/reward_get_win" ) as GameObject );
			break;
		}
		
		m_scrRewardDialog = m_goReward.GetComponent< EventMainUI_RewardDialog >();
		m_scrRewardDialog.SetItem( m_scrRewardList[ m_iRewardIndex ].scrItemList[ m_iItemIndex ], iBorder );
	}
	
	/// <summary>
	/// Keeps the machine in SubFirst_Wait until the new dialog reports that it has been set up.
	/// </summary>
	private bool SubFirst_Wait()
	{
		// ダイアログが初期化されてなかったら
		if( ! m_scrRewardDialog.IsInited() )
		{
			return false;
		}
		return true;
	}
	
	private void Tween_Init()
	{
		// Cleared before playing, so a finish from the previous item is not read as this item's
		// finish.
		m_bTweenFinished	= false;
		m_scrTweener.PlayForward();
	}
	
	private bool Tween_Wait()
	{
		return m_bTweenFinished;
	}
	
	private void SubControl_Init()
	{
		m_scrRewardDialog.SetButtonFlag( false );
	}
	
	private bool SubControl_Wait()
	{
		// Polled each frame; the item advances only after the dialog reports a button click.
		return m_scrRewardDialog.IsClickedButton();
	}
	
	private void SubEnd_Init()
	{
		if( null != m_goReward )
		{
			// Unity removes the object after the current update loop, after which the reference
			// compares equal to null and SubEnd_Wait passes.
			GameObject.Destroy( m_goReward );
		}
	}
	
	private bool SubEnd_Wait()
	{
		return ( null == m_goReward ) ? true : false;
	}
	
	private void TweenFinished()
	{
		m_bTweenFinished	= true;
	}
	
	string[] GetAssetNameList()
	{
		List<string> assetList = EventInfo.GetAssetBundleNameList( m_scrRewardList );
		
		if( assetList != null &&
		    assetList.Count > 0 )
		{
			string[] assets = assetList.ToArray();
			// Returns the whole name list when IsAssetsLoaded is false for the set, and otherwise
			// null.
			if( ! SystemRoot.AssetManagerScript.IsAssetsLoaded( assets ) )
			{
				return assets;
			}
		}
		return null;
	}
};
