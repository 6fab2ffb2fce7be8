/*
 * Shows one user's pickels a page at a time in a fixed set of frames, one frame under each
 * position object. SetUserData drops entries with no pickel, resets to page 0, builds the frames
 * and raises a flag that makes Update restart its step machine; Control_Init then draws the page.
 * Swipes and the arrow buttons only move the page number through ChangePage, and Update sees that
 * it differs from the last drawn page and goes back to Control_Init to redraw. While any frame
 * shows its detail view, swiping is off and paging waits in Detail_Wait.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

//=========================================================================
//ペットピックル一覧の制御
//*=========================================================================
public class FriendRoomPickelList : MonoBehaviour
{
	//*
	//定義、列挙
	//*
	//ボタンの方向
	public enum eArrowKind
	{
		Left,
		Right,
		EnumMax
	};
	//ページ変更の方向
	public enum eChangePage
	{
		Prev_1,		//前へ
		Next_1,		//次へ
	};
	//ペットピックルの制御
	public enum eMainStep
	{
		First_Init,		//初期化
		First_Wait,		//初期化待ち

		Control_Init,	//制御
		Control_Wait,	//制御待ち

		Detail_Wait,	//出現させたピックルの解析、カスタマイズを待つ
	};

	//*
	//変数
	//*
	//公開
	public UIButton[] m_scrArrowButtonList = new UIButton[(int)eArrowKind.EnumMax];	//左右ボタンの配列
	public GameObject[] m_goPosList;	//位置一覧

	//プライベート
	private List<apiData_UserPickel> m_clsPickelList;	//ペットピックルのリスト
	/// <summary>
	/// Index of the last entry kept after filtering; with 9 pickels it is 8. It is read only to
	/// derive the highest page.
	/// </summary>
	private int m_iLastPickelIndex;					//最後のペットピックルの配列の最後のインデックス
	private PickelFrame[] m_scrFrameList;	//オブジェクトリスト
	private eMainStep m_eMainStep;					//メインステップ
	/// <summary>
	/// Backing field for m_iPageNow; SetUserData writes it directly, which skips the clamp.
	/// </summary>
	private int m_iPageNow_;						//今のページ番号
	/// <summary>
	/// Page number last drawn by UpdatePage; when it differs from m_iPageNow, a redraw is pending.
	/// </summary>
	private int m_iPageNow_Log;						//ログ用のページ番号

	//スイープのためのコリダーやカメラ
	public Collider m_scrSwipeCollider;
	public Camera m_scrSwipeCamera;

	//初期化しなおす
	private bool m_bInitStep;		//一覧作成

	//プロパティ
	private int m_iPageNow
	{
		get { return m_iPageNow_; }
		// Clamps to 0..m_iPageMax, so a step past either end leaves the page as it was and no
		// redraw follows.
		set { m_iPageNow_ = Mathf.Clamp(value,0,m_iPageMax); }

	}
	private int m_iPageMax
	{
		get
		{
			// Integer division gives the last zero-based page: 4 frames and a last index of 8 give
			// 8 / 4 = 2, so pages 0 to 2, while a last index of 7 gives page 1, exactly two full
			// pages.
			return m_iLastPickelIndex / m_scrFrameList.Length;
		}
	}

	//*
	//関数
	//*
	private void Awake()
	{
		//左右ボタンのリスナー追加
		EventDelegate.Add(m_scrArrowButtonList[(int)eArrowKind.Left].onClick, ClickedLeftButton);
		EventDelegate.Add(m_scrArrowButtonList[(int)eArrowKind.Right].onClick, ClickedRightButton);
	}

	//更新
	private void Update()
	{
		// Works on a copy of the step and writes it back at the end, so each call runs at most one
		// step.
		eMainStep eNext = m_eMainStep;

		//初期化しなおす場合
		if ( m_bInitStep )
		{
			// Consumes the flag raised by SetUserData and restarts from First_Init, whatever step
			// was running.
			m_bInitStep = false;
			eNext = eMainStep.First_Init;
		}

		switch( eNext )
		{
			case eMainStep.First_Init:
				First_Init();
				eNext++;
				break;
			case eMainStep.First_Wait:
				if ( First_Wait() )
				{
					eNext = eMainStep.Control_Init;
				}
				break;

			case eMainStep.Control_Init:
				Control_Init();
				eNext++;
				break;
			// The detail check comes before the swipe is read, so no page change is taken while a
			// detail view is open.
			case eMainStep.Control_Wait:
				//詳細系の表示がない場合のみ
				if ( Control_Wait() )
				{
					//スイープをオフ
					InputManager.Swipe.SetEnable(false);
					eNext = eMainStep.Detail_Wait;
					break;
				}

				//スワイプの取得
				InputManager.Swipe.update();
				switch ( InputManager.Swipe.State )
				{
					case InputManager.CSwipe.eState.Left:
						ChangePage(eChangePage.Next_1);
						break;
					case InputManager.CSwipe.eState.Right:
						ChangePage(eChangePage.Prev_1);
						break;
				}

				//いずれかの変更があったら
				if ( IsChangedPage() )
				{
					// Catches changes from the swipe above and from the arrow button listeners,
					// which run outside Update.
					eNext = eMainStep.Control_Init;
				}

				break;

			case eMainStep.Detail_Wait:
				if ( Detail_Wait() )
				{
					//スイープをオン
					InputManager.Swipe.SetEnable(true);
					eNext = eMainStep.Control_Wait;
				}
				break;
		}

		if ( eNext != m_eMainStep )
		{
			m_eMainStep = eNext;
		}
	}
	
	private void First_Init()
	{
	}

	private bool First_Wait()
	{
		return true;
	}

	private void Control_Init()
	{
		//ページを更新
		UpdatePage();
		// Ends the swipe in progress once the new page has been drawn.
		InputManager.Swipe.end();

	}

	private bool Control_Wait()
	{
		// Before SetUserData has built the frames this returns false, so the machine stays in
		// Control_Wait.
		if ( m_scrFrameList == null ) return false;

		for ( int i = 0; i < m_scrFrameList.Length ; i++ )
		{
			//詳細表示をしていた場合
			if ( m_scrFrameList[i].IsDetail() )
			{
				return true;
			}
		}

		return false;
	}

	/// <summary>
	/// The reverse of Control_Wait: true only once no frame shows its detail view.
	/// </summary>
	private bool Detail_Wait()
	{
		//詳細表示をしていない場合
		for ( int i = 0; i < m_scrFrameList.Length ; i++ )
		{
			//詳細表示をしていた場合
			if ( m_scrFrameList[i].IsDetail() )
			{
				return false;
			}
		}

		return true;
	}

	/// <summary>
	/// Replaces whatever sits under each position with a fresh frame from the prefab and keeps its
	/// PickelFrame, so m_scrFrameList matches m_goPosList index by index.
	/// </summary>
	private void MakeChild()
	{
		//コンポーネント保存配列を初期化
		m_scrFrameList = new PickelFrame[m_goPosList.Length];

		GameObject goFrame = null;
		for ( int i = 0; i < m_goPosList.Length ; i++ )
		{
			//子オブジェクトを全て削除
			foreach ( Transform tran in m_goPosList[i].transform )
			{
				Destroy(tran.gameObject);
			}

			//枠を生成
			goFrame = NGUITools.AddChild(m_goPosList[i], Resources.Load("Prefabs/friend/friend_pickel_root") as GameObject);
			m_scrFrameList[i] = goFrame.GetComponent<PickelFrame>();
			
		}
	}
	//ペットピックルの表示更新
	private void UpdatePage()
	{
		// Frame i of the current page shows entry page * frames + i; with 4 frames, page 1 and
		// frame 2 show entry 6. The page is then stored in m_iPageNow_Log, so IsChangedPage is
		// false until the next page move.
		if ( m_scrFrameList == null )
		{
			return;
		}

		int iArrayNum = m_scrFrameList.Length;
		for ( int i = 0; i < iArrayNum ; i++ )
		{
			if ( null == m_scrFrameList[i] ) continue;

			//ページから最小のペットインデックスを求める
			int iPickelIndex = m_iPageNow * iArrayNum + i;
			// Frames past the end of the list are cleared by passing null.
			if ( iPickelIndex >= m_clsPickelList.Count )
			{
				//作成していいものは０とします
				m_scrFrameList[i].SetPickelData_OnlyDisplay(null,null);
			}
			else
			{
				m_scrFrameList[i].SetPickelData_OnlyDisplay(m_clsPickelList[iPickelIndex].GetUserPickel(),null);
			}

		}

		//左右ボタンの表示切り替え
		m_scrArrowButtonList[(int)eArrowKind.Left].gameObject.SetActive(m_iPageNow  > 0);
		// The left arrow shows on any page after the first, and the right arrow on any page before
		// m_iPageMax.
		m_scrArrowButtonList[(int)eArrowKind.Right].gameObject.SetActive(m_iPageNow   < m_iPageMax );


		//ページを記録
		m_iPageNow_Log = m_iPageNow;
	}

	private void SetPickelLastIndex()
	{
		//最終の配列番号はサイズより小さくなってるはず
		//nullはnullへ
		m_clsPickelList.RemoveAll(delegate(apiData_UserPickel d){ return (null == d.GetUserPickel() ); });
		for ( int i = 0; i < m_clsPickelList.Count; i++ )
		{
			if ( m_clsPickelList[i] == null ) continue;
			m_iLastPickelIndex = i;
		}
	}

	//ページを変更する
	private void ChangePage(eChangePage eChangeKind)
	{
		// A page move is ignored while another is still waiting to be drawn, so a redraw takes at
		// most one step.
		if ( IsChangedPage() ) return;

		int iChangeNum = 0;
		switch ( eChangeKind )
		{
			case eChangePage.Prev_1:
				iChangeNum = -1;
				break;
			case eChangePage.Next_1:
				iChangeNum = 1;
				break;
		}

		m_iPageNow += iChangeNum;
	}

	//ページが変更されたかどうかを返す
	private bool IsChangedPage()
	{
		return !( m_iPageNow == m_iPageNow_Log );
	}

	//左右ボタンのリスナー
	private void ClickedLeftButton()
	{
		//ページ捲り
		ChangePage(eChangePage.Prev_1);
	}

	private void ClickedRightButton()
	{
		//ページ捲り
		ChangePage(eChangePage.Next_1);
	}

	//初期化
	private void Init(Collider scrCollider, Camera scrSwipeCamera)
	{
		//スイープリセット
		InputManager.Swipe.initialize();
		InputManager.Swipe.setDistance(70.0f);
		InputManager.Swipe.setCollider(m_scrSwipeCollider, m_scrSwipeCamera);


		//左右ボタンを見れないに
		for ( int i = 0; i < m_scrArrowButtonList.Length ; i++ )
		{
			// The arrows stay hidden until UpdatePage shows the ones that apply to the current
			// page.
			m_scrArrowButtonList[i].gameObject.SetActive(false);
		}

		//配置系を生成
		MakeChild();
	}

	//ユーザーデータを設定
	public void SetUserData(FriendData.Data clsUserData, Collider scrCollider, Camera scrSwipeCamera)
	{
		m_clsPickelList = clsUserData.GetPickelList();

		//総数を割り出す
		SetPickelLastIndex();

		// Back to the first page for the new user
		m_iPageNow_ = 0;
		// Both fields are set together, so no change is pending. The clamping setter is bypassed
		// because m_iPageMax reads the frame array, which Init has not built yet on the first
		// call.
		m_iPageNow_Log = 0;

		// Init must run before the flag is raised: the restarted machine's Control_Init reads the
		// new frames.
		Init(scrCollider, scrSwipeCamera);

		//初期化しなおす
		m_bInitStep = true;
	}
}
