/*
 * Drives a scrollable list of furniture for the current world through a step machine advanced from
 * Update. An outside caller runs MakeList, which filters and counts decoration data into an ID
 * list and sets m_bMadeList. Update waits for that flag, then First_Init starts the MakeChild
 * coroutine, which clones one grid item per ID, one per frame. Once the items exist, the view is
 * shown and may detour through a tutorial. It then stays in Control_Wait, updating the scroll
 * arrows, until SetClose is called. Last_Init then destroys the items and hides the root, and the
 * machine waits for MakeList to clear m_bClose before looping back to Init.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

//=================================================================================================
// <summary>家具選択の制御</summary>
//=================================================================================================
public class StageSelectFurniture_Main_Base : MonoBehaviour
{
	/*----------------------------------------------------------------*/
	/*
	 * 定数
	 * 
	 */
	/*----------------------------------------------------------------*/
	public enum eArrowKind	// 矢印のGameObject
	{		
		 /// <summary>
		 /// Values index m_goArrowList; the code relies on Up being 0 and Down being 1.
		 /// </summary>
		 Up = 0		//!< 上
		,Down		//!< 下

		,EnumMax
	};

	public enum eLabelKind	// ラベルのUILabel
	{
		FurnitureNum = 0	//!< 家具の数

		,EnumMax
	};

	/// <summary>
	/// Each *_Init step runs once and each *_Wait step polls every frame; several transitions use
	/// eNextStep++, so the declared order of these values is part of the flow.
	/// </summary>
	private enum eMainStep
	{
		 Init = 0	// 初期化
		,Wait		// 待つ

		,Asset_Init		// 素材初期化
		,Asset_Wait		// 素材待ち

		,First_Init		// 最初だけの初期化
		,First_Wait		// 最初だけの初期化待ち

		,Control_Init		// 操作初期化
		,Control_Wait		// 操作中

		,Tutorial_Init		// チュートリアル初期化
		,Tutorial_Wait		// チュートリアル完了待ち

		,Last_Init		// 最後の処理
		,Last_Wait		// 最後の処理待ち

	}




	/*----------------------------------------------------------------*/
	/*
	 * 変数
	 * 
	 */
	/*----------------------------------------------------------------*/
	private bool m_bMadeList;						// リスト作成完了フラグ
	private bool m_bMadeChild;						// 子供作成完了フラグ
	private bool m_bShouldMove;						// スクロールビューの中身の移動可能フラグ

	private eMainStep m_eMainStep;					// ステップ

	private bool m_bClose;							// 終了命令フラグ
	private int m_iFurnitureSum;					// 家具の総数
	private int m_iMakeFurnitureSum;				// 作っている家具の数
	private bool m_bGoTutorial;						// チュートリアルへ移行するか

	protected string[] m_strBundleNameList;						// ロードするアセットバンドルのリスト
	protected List<int> m_iFurnitureIdList;						// 家具IDのリスト
	protected WorldKindData m_scrNowWorldData = new WorldKindData();	// 現在のワールド情報
	protected int m_iNowStageId;					// 現在のステージ番号

	// 外部設定
	public GameObject	m_goRoot;								// ルートオブジェクト
	public GameObject[]	m_goArrowList = new GameObject[(int)eArrowKind.EnumMax];	// 矢印オブジェクトリスト
	public UILabel[]	m_scrLabelList = new UILabel[(int)eLabelKind.EnumMax];		// ラベルのUILabelの配列

	public UIScrollView		m_scrScrollView;		// スクロールビュー
	public UIGrid			m_scrGrid;				// グリッド
	public GameObject		m_goChildBase;			// 子供の作成元
	public UIScrollBar		m_scrScrollBar;			// スクロールバー




	/*----------------------------------------------------------------*/
	/*
	 *
	 * 初期化以下メイン処理
	 * 
	 */
	// 毎フレーム呼ばれるかんすう
	void Update( )
	{
		// The next step defaults to the current one, so a Wait step that returns false repeats
		// next frame.
		eMainStep eNextStep = m_eMainStep;

		// STEP別に処理
		switch( m_eMainStep ){
		case eMainStep.Init:				Init();				eNextStep++;										break;
		case eMainStep.Wait:				if( Wait() ){		eNextStep++;	}									break;

		case eMainStep.Asset_Init:			Asset_Init();		eNextStep++;										break;
		case eMainStep.Asset_Wait:			if( Asset_Wait() ){	eNextStep++;	}									break;

		case eMainStep.First_Init:			First_Init();		eNextStep++;										break;
		case eMainStep.First_Wait:			if( First_Wait() ){	eNextStep++;	}									break;

		// Control_Init sets m_bGoTutorial in this same frame, so the branch below sees the fresh
		// value.
		case eMainStep.Control_Init:		Control_Init();

											if( m_bGoTutorial ){
												m_bGoTutorial = false;
												eNextStep = eMainStep.Tutorial_Init;
											}
											else{
												eNextStep++;
											}
																							break;
		case eMainStep.Control_Wait:		if( Control_Wait() ){
												// This jumps past the tutorial steps, which follow
												// Control_Wait in enum order.
												eNextStep = eMainStep.Last_Init;
											}
																							break;

		case eMainStep.Tutorial_Init:		Tutorial_Init(); eNextStep++;										break;
		case eMainStep.Tutorial_Wait:		if( Tutorial_Wait() ){
												// The machine returns to Control_Wait rather than
												// Control_Init, so layout and the tutorial check are
												// not repeated.
												eNextStep = eMainStep.Control_Wait;
											}
																							break;

		case eMainStep.Last_Init:			Last_Init();		eNextStep++;										break;
		case eMainStep.Last_Wait:			if( Last_Wait() ){
												// Looping to Init lets the same component build the
												// list again for the next opening.
												eNextStep = eMainStep.Init;
											}
																							break;
		}

		// ステップ遷移の更新
		if( m_eMainStep != eNextStep ){
			m_eMainStep = eNextStep;
		}
	}



	// 初期化
	private void Init()
	{
		// The arrows are hidden until Control_Wait decides which ones apply.
		m_goArrowList[0].SetActive( false );
		m_goArrowList[1].SetActive( false );
	}


	// リスト作成完了を待つ
	private bool Wait()
	{
		// This is set only by MakeFurnitureList, so the machine holds here until MakeList is
		// called.
		return m_bMadeList;
	}


	// 素材初期化
	private void Asset_Init()
	{
	}


	// 素材待ち
	private bool Asset_Wait()
	{
		// No assets are loaded, so the Asset steps pass through in two frames.
		return true;
	}


	// 最初だけの初期化
	private void First_Init()
	{
		// MakeChild turns this loading indicator off on both its early-exit and normal paths.
		SystemRoot.SetLoadingObjectActive( true );
		// The label uses counts from MakeFurnitureList, which the Wait step guarantees have been
		// made.
		InitLabel();
		m_bMadeChild = false;
		StartCoroutine( MakeChild() );
	}


	// 子供作成の完了を待つ
	private bool First_Wait()
	{
		return m_bMadeChild;
	}


	// 操作系の初期化
	private void Control_Init()
	{
		m_bClose = false;

		SetActive_ViewRoot( true );

		// The grid is laid out after the root is shown, so shouldMoveVertically below reflects
		// whether the new items overflow the view.
		m_scrGrid.Reposition();
		m_scrScrollView.ResetPosition();

		m_bShouldMove = m_scrScrollView.shouldMoveVertically;
		
		m_bGoTutorial = IsNeedTutorial();
	}


	// 操作中の処理
	private bool Control_Wait()
	{
		UpdateScrollArrow();

		// ここでは閉じるかどうか
		return m_bClose;
	}


	// チュートリアルの初期化
	protected virtual void Tutorial_Init()
	{

	}
	// チュートリアルの初期化待ち
	private bool Tutorial_Wait()
	{
		// This finishes as soon as no tutorial is running.
		return (false == TutorialManager.IsExecAny() );
	}



	// 最後の処理
	private void Last_Init()
	{
		// 全て削除
		foreach( Transform child in m_scrGrid.transform ){
			// The items are removed so that the next MakeChild pass does not add to an old list.
			Destroy( child.gameObject );
		}

		// 親を封印
		m_goRoot.SetActive( false );
	}
	// 最後の処理待ち
	private bool Last_Wait()
	{
		// Only MakeList clears m_bClose once this step is reached, so the machine idles here until
		// the list is requested again.
		return (false == m_bClose );
	}



	/* 
	 * チュートリアルに飛ぶ必要があるかどうか
	 *
	 * 有る時はtrueで帰ってくる
	 */
	protected virtual bool IsNeedTutorial()
	{
		return false;
	}


	// スクロール矢印の表示更新
	private void UpdateScrollArrow()
	{
		if( null == m_scrScrollBar ){
			return;
		}

		if( ( null == m_goArrowList[0] ) || ( null == m_goArrowList[1] ) ){
			return;
		}

		if( false == m_bShouldMove ){
			m_goArrowList[0].SetActive( false );
			m_goArrowList[1].SetActive( false );
			return;
		}

		var fNowValue = m_scrScrollBar.value;

		// The thresholds come from Common; each arrow shows only while the bar value is past its
		// threshold, hinting at more content in that direction.
		m_goArrowList[0].SetActive( ( fNowValue > Common.sc_fScrollTh_Top ) );
		m_goArrowList[1].SetActive( ( fNowValue < Common.sc_fScrollTh_Bottom ) );
	}


	// 親の表示のオンオフ
	private void SetActive_ViewRoot( bool bFlag )
	{
		if( m_goRoot ){
			m_goRoot.SetActive( bFlag );
		}
	}


	// ワールド情報のセット(protectedで隠蔽)
	protected virtual void SetNowWorldData()
	{
		// A stage id of 0 turns off the per-stage filter in MakeFurnitureList.
		m_iNowStageId = 0;
	}


	// 家具リストの作成
	protected void MakeFurnitureList()
	{
		m_iFurnitureSum = 0;
		m_iMakeFurnitureSum = 0;

	 	List< int > ret = new List< int >();
		List< DecorationData > scrDecorationDataList = new List<DecorationData>();

		// An entry is kept only if world id, world type and event all match; the stage check
		// applies only when a positive stage id is set.
		foreach( var decoration in DecorationDataList.Instance.getDecorationDataList_().Values ){

			// ワールド一致しないのは抜く
			if( decoration.world != m_scrNowWorldData.worldId ){
				continue;
			}

			// 世界のタイプが一致しないのは抜く
			if( decoration.w_type != m_scrNowWorldData.worldType ){
				continue;
			}

			// イベントが一致しないのは抜く
			if( decoration.w_event != m_scrNowWorldData.eventId ){
				continue;
			}

			// ステージ番号が入ってるとき、判定がfalseならはじく
			if( ( m_iNowStageId > 0 ) && !decoration.IsStageFurniture( m_iNowStageId ) ){
				continue;
			}


			// 条件に合う家具のリスト
			scrDecorationDataList.Add( decoration );
		}

		DecorationData[] decorationlist = GetSortedDecorationDataList( scrDecorationDataList );

		for( int i = 0; i < decorationlist.Length; i++ ){
			var decoration = decorationlist[ i ];

			ret.Add( decoration.id );

			// Every match counts toward the total, but only entries with a count above 0 count as
			// made; for example, 5 matches with 2 owned give the label "2/5".
			m_iFurnitureSum++;

			if( decoration.count > 0 ){
				m_iMakeFurnitureSum++;
			}
		}

		m_iFurnitureIdList = ret;
		m_bMadeList = true;
	}


	// Protectedで隠蔽はここまで

	protected virtual DecorationData[] GetSortedDecorationDataList( List< DecorationData > scrDecorationDataList )
	{
		// The base class keeps the filtered order unchanged.
		return scrDecorationDataList.ToArray(); 
	}


	// ラベルの初期化
	protected virtual void InitLabel()
	{
		m_scrLabelList[ (int)eLabelKind.FurnitureNum ].text = m_iMakeFurnitureSum.ToString() + "/" + m_iFurnitureSum.ToString();
	}


	/*----------------------------------------------------------------*/
	/*
	 *
	 * 初期化以下パブリック
	 * 
	 */

	/*
	 * リストの作成
	 */
	public void MakeList()
	{
		// Clearing the flag releases Last_Wait and stops a fresh opening from closing at once.
		m_bClose = false;

		// The root stays hidden until Control_Init shows it.
		SetActive_ViewRoot( false );

		SetNowWorldData();
		MakeFurnitureList();
	}
	// 子供作成管理
	public IEnumerator MakeChild()
	{
		// 必要な要素が全部揃ってなきゃ弾く
		if( ( null == m_scrScrollView ) || ( null == m_scrGrid ) || ( null == m_goChildBase ) || ( null == m_iFurnitureIdList ) ){
			// With parts missing, no items are made, but the flag is still set so First_Wait does
			// not stall.
			SystemRoot.SetLoadingObjectActive( false );
			m_bMadeChild = true;
			yield break;
		}

		GameObject goChild = null;
		StageSelectFurniture_ListChild scrChild = null;

		// The template is activated so that its clones start active, and it is hidden again
		// afterward.
		m_goChildBase.SetActive( true );

		foreach( var iFurnitureID in m_iFurnitureIdList ){
			goChild = NGUITools.AddChild( m_scrGrid.gameObject, m_goChildBase );

			scrChild = goChild.GetComponent< StageSelectFurniture_ListChild >();

			if( null == scrChild ){
				// A clone without the component stays in the grid with no ID and does not wait a
				// frame.
				continue;
			}

			scrChild.SetFurnitureID( iFurnitureID );

			// Creating one item per frame spreads the instantiation cost across frames.
			yield return null;
		}

		m_goChildBase.SetActive( false );


		SystemRoot.SetLoadingObjectActive( false );
		m_bMadeChild = true;
		yield break;

	}

	/*
	 * 初期化終了待ち
	 */
	public bool IsInitialized()
	{
		// This returns false during the tutorial steps, even though the view is already shown.
		switch( m_eMainStep ){
		case eMainStep.Control_Init:
		case eMainStep.Control_Wait:
			return true;
		}

		return false;
	}


	/*
	 * 終了命令
	 */
	public void SetClose()
	{
		m_bClose = true;
	}


	/*
	 * 完全終了
	 */
	public bool IsEnd()
	{
		switch( m_eMainStep ){
		// Last_Wait starts one frame after Last_Init, when the items are gone and the root is
		// hidden.
		case eMainStep.Last_Wait:
			return true;
		}

		return false;
	}
}
