/*
 * Shared base for the event ranking sub-window. It runs a step machine that fetches a ranking from
 * the server and builds one row object per entry, spreading the rows over several frames. It also
 * handles the Prev/Next sequence arrows and the type toggles, and moves to a friend's room.
 * Ranking lists arrive through AddRankingTabData and are cached by sequence, ranking type and tab;
 * MakeChild later looks them up with the same key. The static instance lets each row call back
 * into this window. Subclasses fill in the view, label, tab and server-tab rules through the
 * virtual hooks, whose defaults do nothing or return fixed values.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using UnityEngine;

public abstract class EventMainUI_SubWindow_Ranking_Base : EventMainUI_SubWindow_Base
{
	/* ----- 定数 ----- */

	/// <summary>
	/// 表彰台の種類
	/// </summary>
	public enum eBannerType
	{
		/// <summary>
		/// Values double as indices into the row component's banner colour table, so order and
		/// count must match that table.
		/// </summary>
		Mine,
		Friend,
		FriendBest5,
		Others,
		EnumMax	// 最大数
	}

	public enum eSeqArrowKind
	{
		Prev,
		Next,
		EnumMax // 最大数
	};
		
	/* ----- クラス ----- */

	/// <summary>
	/// ランキングタブデータアクセス用
	/// </summary>
	private class RankingTabData
	{
		/// <summary>
		/// タイプ
		/// </summary>
		public EventInfo.eRankingType eType;
		/// <summary>
		/// タブ番号
		/// </summary>
		public int iTab;
		/// <summary>
		/// シーケンス
		/// </summary>
		public int iSequence = EventInfo.sc_iMinGroupRankingSeq;
		/// <summary>
		/// ランキングデータリスト
		/// </summary>
		public List<RankingData> scrDataList = new List<RankingData>();
	};

	/// <summary>
	/// ランキングデータ
	/// </summary>
	public class RankingData
	{
		/* ----- プロパティ ----- */

		/// <summary>
		/// 順位
		/// </summary>
		public int iRank { get; private set; }
		/// <summary>
		/// ユーザーID
		/// </summary>
		public int iUserId { get; private set; }

		/// <summary>
		/// ユーザーネーム
		/// </summary>
		public string strUserName { get; private set; }

		/// <summary>
		/// ユーザーのランクの数値
		/// </summary>
		public int iUserRank { get; private set; }

		/// <summary>
		/// FacebookID
		/// </summary>
		public string strFBId { get; private set; }

		/// <summary>
		/// FacebookName
		/// </summary>
		public string strFBName { get; private set; }

		/// <summary>
		/// お気持ち
		/// </summary>
		public string strMessage { get; private set; }

		/// <summary>
		/// ポイント
		/// </summary>
		public int iPoint { get; private set; }

		/// <summary>
		/// フレンド状態
		/// </summary>
		public FriendData.eFriendStatus eFriendStatus { get; private set; }

		/// <summary>
		/// 王冠
		/// </summary>
		public eCrownKind eCrown { get; private set; }

		/// <summary>
		/// 所持ピッケルリスト
		/// </summary>
		public List<apiData_UserPickel> clsPickelList { get; private set; }	

		/// <summary>
		/// 王冠関連
		/// </summary>
		public enum eCrownKind
		{
			/// <summary>
			/// Values index sc_strCrownSpriteName, so Gold..None must stay at 0..3.
			/// </summary>
			Gold,
			Silver,
			Copper,
			None,
			EnumMax	// 最大数
		};
		public static readonly string[] sc_strCrownSpriteName = new string[]{"stageselect_crown01_00", "stageselect_crown01_01", "stageselect_crown01_02", "stageselect_crown01_03"};

		/* ----- パブリック関数 ----- */

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="iRank">順位</param>
		/// <param name="iUserId">ユーザーID</param>
		/// <param name="strUserName">ユーザー名</param>
		/// <param name="iUserRank">ユーザーのランク</param>
		/// <param name="strFBId">FacebookのID</param>
		/// <param name="strFBName">FacebookのName</param>
		/// <param name="strMessage">お気持ちメッセージ</param>
		/// <param name="iPoint">ポイント</param>
		/// <param name="iFriendStatus">フレンド状態</param>
		public RankingData(int iRank, int iUserId, string strUserName, int iUserRank, string strFBId, string strFBName, string strMessage, int iPoint, int iFriendStatus, List<apiData_UserPickel> clsPickelList)
		{
			// The crown always starts as None; only SetCrown changes it.
			this.iRank = iRank;
			this.iUserId = iUserId;
			this.strUserName = strUserName;
			this.iUserRank = iUserRank;
			this.strFBId = strFBId;
			this.strFBName = strFBName;
			this.strMessage = strMessage;
			this.iPoint = iPoint;
			this.eFriendStatus = (FriendData.eFriendStatus)iFriendStatus;
			this.eCrown = eCrownKind.None;
			this.clsPickelList = clsPickelList;
		}

		/// <summary>
		/// クラウン設定
		/// </summary>
		public void SetCrown(int[] iThresholdRank)
		{
			// A rank of zero or less means the rank is unknown, so no crown is shown.
			if(0 >= iRank)
			{// 順位不明
				this.eCrown = eCrownKind.None;
				return;
			}

			//値を昇順にソートする
			Array.Sort(iThresholdRank);

			// The loop reads four thresholds, so the array needs at least four entries. The crown
			// becomes the index of the first threshold that is at least the rank. With {1,2,3,4},
			// rank 1 gives Gold, rank 3 gives Copper and rank 4 gives None. Rank 5 matches
			// nothing, so the crown keeps its earlier value.
			for(int i = 0;i < (int)eCrownKind.EnumMax;++i)
			{
				if(iRank > iThresholdRank[i])
				{// 順位が基準を超えていません
					continue;
				}

				this.eCrown = (eCrownKind)i;
				break;
			}
		}

		/// <summary>
		/// 王冠のスプライト名を取得
		/// </summary>
		/// <returns>スプライト名</returns>
		public string GetCrownSpriteName()
		{
			// This relies on eCrown staying within 0..3, the four entries of the sprite name
			// array.
			return sc_strCrownSpriteName[(int)this.eCrown];
		}

		/// <summary>
		/// フレンドか判定
		/// </summary>
		/// <returns>フレンドならtrue</returns>
		public bool IsFriend()
		{
			return FriendData.IsFriend(eFriendStatus);
		}
	};

	/* ----- private変数 ----- */

	static EventMainUI_SubWindow_Ranking_Base g_Instance = null;		// 自身

	/// <summary>
	/// 制御状態
	/// </summary>
	enum eControlStep
	{
		Init,
		Wait,

		Ranking_NetInit,
		Ranking_NetWait,
		MakeChild_Wait,

		FriendSearch_Init,
		FriendSearch_Wait,
	}

	List<RankingTabData> m_scrRankingTabDataList;	// ランキングタブデータリスト
	eControlStep m_eControlStep;					// 制御状態
	bool m_bEnableGoFriendRoom = true;				// フレンドルームへ行けるかどうか
	ScrollViewArrowMng m_scrScrollArrowMng = new ScrollViewArrowMng();	// 上下矢印制御
	bool m_bEndMakeChild = true; // 子供生成終了したか

	int m_iNowSeq_Log = EventInfo.sc_iMinGroupRankingSeq;			// シーケンスログ
	int m_iMaxSeq = EventInfo.sc_iMinGroupRankingSeq;				// シーケンスの最大値

	/* ----- protected変数 ----- */

	protected int m_iNowTab;										// タブ番号
	protected EventInfo.eRankingType m_eNowRanking = EventInfo.eRankingType.TotalPoint;	// ランキング種別
	protected int m_iNowSeq = EventInfo.sc_iMinGroupRankingSeq;		// シーケンス

	/* ----- public変数 ----- */

	public UIGrid m_scrGrid;				// グリッド
	public UIScrollView m_scrScrollView;	// スクロールビュー
	public UIScrollBar m_scrScrollBar;		// スクロールバー
	public GameObject m_goRoot;				// ルート
	public GameObject[] m_goArrowList = new GameObject[2];			// 上下矢印

	public UIToggle[] m_scrTypeToggleList = new UIToggle[4];						// ランキング種別のトグルリスト
	public UITweener[] m_scrTweenList_TypeChanged = new UITweener[4];			// ランキング種別切替時演出リスト

	public UILabel[] m_scrPointLabelList;				// ポイントラベルリスト
	public UILabel[] m_scrHighScoreLabelList;			// 最高得点ラベルリスト
	public UILabel[] m_scrContributeLabelList;			// 貢献度ラベルリスト
	public UIButton[] m_scrSeqArrowList = new UIButton[(int)eSeqArrowKind.EnumMax];	// シーケンス変更ボタン

	/* ----- パブリック関数 ----- */

	/// <summary>
	/// 初期化
	/// </summary>
	protected override void Init()
	{
		// The instance is registered first so rows created later can reach it through GetInst.
		// OnDestroy clears it only if it still points to this object.
		g_Instance = this;

		// リストを生成
		m_scrRankingTabDataList = new List<RankingTabData>();

		// The tab cache must exist before any ranking data is added or looked up.
		base.Init();

		// 共通ラベルの設定
		SetCommonLabel();

		// 上下矢印にデータ所持
		m_scrScrollArrowMng.SetObject(m_goArrowList, m_scrScrollView, m_scrScrollBar);

		// ランキングの種別を変える
		SetRankingType(GameCommon.EventUISequence, GameCommon.EventUIRankingType);

		// シーケンスボタンの処理登録
		if(null != m_scrSeqArrowList[(int)eSeqArrowKind.Prev]
		&& null != m_scrSeqArrowList[(int)eSeqArrowKind.Next])
		{
			// Handlers are registered only when both arrow buttons are assigned.
			EventDelegate.Add(m_scrSeqArrowList[(int)eSeqArrowKind.Prev].onClick, ClickedPrevArrow);
			EventDelegate.Add(m_scrSeqArrowList[(int)eSeqArrowKind.Next].onClick, ClickedNextArrow);
		}

		// フラグ初期化
		Common.Flag.Remove((int)Common.eFlag.UP_TO_FRIEND_ROOM);
		// These flags are cleared here so a stale friend-room request does not carry over;
		// ClickedGoFriendRoomButton sets the first two again.
		Common.Flag.Remove((int)Common.eFlag.FLAG_PLACEMENT_ROOM);
		Common.Flag.Remove((int)Common.eFlag.IsEventGoldRush_Goal);
	}

	protected override void OnDestroy()
	{
		base.OnDestroy();

		if (g_Instance == this)
		{
			g_Instance = null;
		}
	}

	/// <summary>
	/// 共通ラベルの設定
	/// </summary>
	protected virtual void SetCommonLabel()
	{
		// Each label array is optional, and a null array is skipped.
		string strValue = string.Empty;
		if(null != m_scrPointLabelList)
		{
			strValue = Message.Instance.getMessage("eventui", (int)message.e_eventui.TEXT_MAIN_RANKINGPOINT);
			for(int i = 0; i < m_scrPointLabelList.Length; ++i)
			{
				m_scrPointLabelList[i].text = strValue;
			}
		}

		if(null != m_scrHighScoreLabelList)
		{
			strValue = Message.Instance.getMessage("eventui", (int)message.e_eventui.TEXT_MAIN_RANKINGHIGHSCORE);
			for(int i = 0; i < m_scrHighScoreLabelList.Length; ++i)
			{
				m_scrHighScoreLabelList[i].text = strValue;
			}
		}

		if(null != m_scrContributeLabelList)
		{
			strValue = Message.Instance.getMessage("eventui", (int)message.e_eventui.SWITCHBUTTON_CONTRIBUTE);
			for(int i = 0; i < m_scrContributeLabelList.Length; ++i)
			{
				m_scrContributeLabelList[i].text = strValue;
			}
		}
	}

	/// <summary>
	/// ランキングの種別を変える
	/// </summary>
	/// <param name="iSequence">シーケンス</param>
	/// <param name="eType">ランキング種別</param>
	protected virtual void SetRankingType(int iSequence, EventInfo.eRankingType eType)
	{
		m_eNowRanking = eType;

		// ランキング種別切替
		for(int i = 0;i < 4;++i)
		{
			if(i >= m_scrTypeToggleList.Length)
			{
				break;
			}
			if(null == m_scrTypeToggleList[i])
			{// 割り当てを検出できないならば
				continue;
			}

			if(m_scrTypeToggleList[i])
			{// トグルが存在するならば
				if((int)eType == i)
				{// 選択中のものと一致するならば
					m_scrTypeToggleList[i].value = true;
				}
			}
		}

		// The log is set equal to the sequence so IsChangedSequence does not report a change that
		// would trigger a second fetch.
		m_iNowSeq = iSequence;
		m_iNowSeq_Log = iSequence;
	}

	protected override void NetWork_Init()
	{
		base.NetWork_Init();

		// ランキングの通信
		SystemRoot.Network_Ctrl_.EventRanking(m_iEventID, (int)m_eNowRanking, GetViewType_Server(m_iNowTab), m_iNowSeq);
	}

	protected override bool NetWork_Wait()
	{
		// This returns true only once the connection has ended and the ranking has been stored.
		// While that flag is still unset, the loading indicator is kept on.
		if(SystemRoot.Network_Ctrl_.NetworkConnect_END())
		{// 通信が終了しているならばtrue
			if(SystemRoot.Network_Ctrl_.isEnd_SetRanking)
			{
				return true;
			}

			// 通信ロード表示開始
			if(false == SystemRoot.IsLoadingObjectActive())
			{
				SystemRoot.SetLoadingObjectActive(true);
			}
		}

		return false;
	}

	protected override void First_Init()
	{
		base.First_Init();

		// The first display builds its rows without going through the control step machine.
		UpdateUI_ModeChange();
	}

	/// <summary>
	/// UIの更新し、子供も作る
	/// </summary>
	private void UpdateUI_ModeChange()
	{
		// UI更新する
		UpdateUI();

		// Row creation runs as a coroutine, so m_bEndMakeChild is the only signal that it has
		// finished.
		StartCoroutine(MakeChild());
	}

	/// <summary>
	/// UI更新
	/// </summary>
	protected virtual void UpdateUI()
	{
		// ビューを指定する
		int iView = GetViewRankingKind(m_eNowRanking, m_iNowTab);

		// ラベルの更新
		UpdateLabel(m_iNowSeq, iView);
		// スプライトの更新
		UpdateSprite(iView);
		// 下部のUIを更新
		UpdateBottomUI(iView);
		// 矢印の更新
		UpdateArrow(m_iNowSeq);
	}

	/// <summary>
	/// ラベル更新
	/// </summary>
	/// <param name="iSequence">シーケンス</param>
	/// <param name="iView">ビュー</param>
	protected virtual void UpdateLabel(int iSequence, int iView)
	{
	}

	/// <summary>
	/// スプライト更新
	/// </summary>
	/// <param name="iView">ビュー</param>
	protected virtual void UpdateSprite(int iView)
	{
	}

	/// <summary>
	/// 下部のUI更新
	/// </summary>
	/// <param name="iView">ビュー</param>
	protected virtual void UpdateBottomUI(int iView)
	{
	}

	/// <summary>
	/// 矢印更新
	/// </summary>
	/// <param name="iSequence">シーケンス</param>
	protected virtual void UpdateArrow(int iSequence)
	{
		// Prev is shown only above the minimum sequence, and Next only below m_iMaxSeq. When
		// m_iMaxSeq equals the minimum, both arrows are hidden.
		if(null != m_scrSeqArrowList[(int)eSeqArrowKind.Prev]
		&& null != m_scrSeqArrowList[(int)eSeqArrowKind.Next])
		{
			m_scrSeqArrowList[(int)eSeqArrowKind.Prev].gameObject.SetActive(iSequence > EventInfo.sc_iMinGroupRankingSeq);
			m_scrSeqArrowList[(int)eSeqArrowKind.Next].gameObject.SetActive(iSequence < m_iMaxSeq);
		}	
	}

	/// <summary>
	/// 中身生成
	/// </summary>
	/// <returns>コルーチン</returns>
	protected virtual IEnumerator MakeChild()
	{
		// 生成終了させない
		m_bEndMakeChild = false;

		// ロード表示
		SystemRoot.SetLoadingObjectActive(true);

		// データリストを取得
		List<RankingData> scrDataList = null;
		// The cache is looked up by the current sequence, type and tab; a list added under a
		// different key is not found.
		EventMainUI_SubWindow_Ranking_Base.RankingTabData scrTabData = GetRankingTabData(m_iNowSeq, m_eNowRanking, m_iNowTab);
		if(null != scrTabData)
		{
			scrDataList = scrTabData.scrDataList;
		}

		// With no cached list, the loading indicator is turned off and the routine ends at once,
		// so waiting steps do not stall.
		if(null == scrDataList)
		{// データがないならば
			SystemRoot.SetLoadingObjectActive(false);
			m_bEndMakeChild = true;	// 生成終了
			yield break;
		}

		// クラウン基準順位を取得
		int [] iCrownThresholdList = GetCrownThreshold(m_eNowRanking, m_iNowTab);

		//StopWatch
		Stopwatch clsSW = new Stopwatch();

		GameObject goChild = null;
		EventMainUI_SubWindow_Ranking_ListChild scrChild = null;

		// This counts friend rows in list order so GetBannerType can mark the first few as
		// FriendBest5.
		int iFriendNum = 0; // フレンド数
		eBannerType eBanner = eBannerType.Others;	// バナータイプ
		int iNowView = GetViewRankingKind(m_eNowRanking, m_iNowTab);	// ビュー

		bool bFriend = false;	// フレンド判定
		// Five is only the fallback; the event's FriendSum_Num replaces it when the ranking info
		// exists.
		int iFriendSum_Num = 5;	// フレンド順位上位5位以内判定用

		EventInfo scrEvent = EventListMng.GetEventInfo(m_iEventID, true);
		if (scrEvent != null && scrEvent.RankingEventInfo != null)
		{
			iFriendSum_Num = scrEvent.RankingEventInfo.FriendSum_Num;
		}
		
		clsSW.Start();
		for(int i = 0;i < scrDataList.Count; ++i)
		{
			// 子供生成
			goChild = NGUITools.AddChild(m_scrGrid.gameObject, Resources.Load("Prefabs/event/rankboard_player_bar_00") as GameObject);
			if(null == goChild)
			{// 子供が生成できないならば
				continue;
			}

			// 見えないとこに
			goChild.transform.localPosition = Vector3.up * 500f;

			// コンポーネント取得
			scrChild = goChild.GetComponent<EventMainUI_SubWindow_Ranking_ListChild>();
			// Rows that failed to create or lack the component are skipped before the friend
			// count, so they do not use up a FriendBest5 slot.
			if(null == scrChild)
			{// コンポーネントをアタッチできないならば
				continue;
			}
			
			// フレンド
			bFriend = scrDataList[i].IsFriend();
			eBanner = GetBannerType(iNowView, scrDataList[i].iUserId, bFriend, iFriendNum, iFriendSum_Num);
			if(bFriend)
			{// フレンドならば
				++iFriendNum;
			}

			// クラウン設定
			scrDataList[i].SetCrown(iCrownThresholdList);

			// 子供のセット
			scrChild.SetData(scrDataList[i], eBanner, m_eNowRanking, IsEnableGoFriendRoom(), m_scrEventInfo.EventKind, (m_scrEventInfo.EventKind == eEventKind.GiftExchangeRanking) ? m_scrEventInfo.Tex_Gift : null);

			// 自分のであれば、共有文章ラベルに反映させる
			if(scrDataList[i].iUserId == UserInfo.Id)
			{
				// The own-rank text is set from whichever row carries the logged-in user's ID.
				SetRankText_FriendSum(scrDataList[i].iRank, iNowView);
			}

			// 次のフレームに処理を回す
			if(IsYieldReturn(clsSW))
			{
				// Control returns to the engine about every 66.7 ms (1000/15) of work, keeping the
				// frame rate near 15 while rows build.
				yield return null;
			}
		}

		// 通信ロード表示終了
		SystemRoot.SetLoadingObjectActive(false);
		m_bEndMakeChild = true; // 生成終了
	}

	/// <summary>
	/// 共有文章ラベルの更新
	/// </summary>
	/// <param name="iRank">順位</param>
	/// <param name="iView">ビュー</param>
	protected virtual void SetRankText_FriendSum(int iRank, int iView)
	{
	}

	/// <summary>
	/// クラウン基準順位を取得
	/// </summary>
	/// <param name="eType">ランキングタイプ</param>
	/// <param name="iTab">タブ番号</param>
	/// <returns>クラウン基準順位</returns>
	private int[] GetCrownThreshold(EventInfo.eRankingType eType, int iTab)
	{
		// If the event is missing, all four thresholds stay 0. Any positive rank is then greater
		// than every threshold, so no crown is set.
		int [] ret = new int[4];

		// イベント情報取得
		EventInfo clsEvent = EventListMng.GetEventInfo(m_iEventID, true);
		if(null == clsEvent)
		{
			return ret;
		}

		if(IsFriendTab(iTab))
		{// フレンドタブならば
			for(int i = 0;i < ret.Length;++i)
			{
				// Friend tabs use the fixed thresholds {1,2,3,4}: the top three ranks get Gold,
				// Silver and Copper, and rank 4 gets None.
				ret[i] = i + 1;
			}
		}
		else
		{// 他
			// ランキング報酬リストを基準としたクラウン
			IList<EventReward> list = clsEvent.GetSpecifyMultiRewardList((int)eType, EventRewardList.eRewardType.Ranking);
			int iMax = int.MaxValue;
			if(null != list)
			{
				for(int i = 0;i < ret.Length;++i)
				{
					if(i < list.Count)
					{
						// Reward borders fill the slots in list order. Missing slots repeat the
						// last border. For example, borders {10,50} become {10,50,50,50}, so rank
						// 30 gets Silver. If the list is null, all slots stay 0.
						ret[i] = list[i].iBorder;
						iMax = list[i].iBorder;
					}
					else
					{
						ret[i] = iMax;
					}
				}
			}
		}

		return ret;
	}

	/// <summary>
	/// バナータイプを取得(順位表示リストで使用)
	/// </summary>
	/// <param name="iView">ビュー</param>
	/// <param name="iUserId">ユーザーID</param>
	/// <param name="bFriend">フレンド判定</param>
	/// <param name="iFriendNum">フレンド数</param>
	/// <param name="iFriendSum_Num">フレンド集計順位表示数</param>
	/// <returns>バナータイプ</returns>
	private eBannerType GetBannerType(int iView, int iUserId, bool bFriend, int iFriendNum, int iFriendSum_Num)
	{
		eBannerType eBanner = eBannerType.Others;

		// The player's own row takes precedence over the friend check.
		if(iUserId == UserInfo.Id)
		{// ログイン中のユーザーと同じIDならば
			eBanner = eBannerType.Mine;
		}
		else if(bFriend)
		{// フレンド
			eBanner = eBannerType.Friend;
			// iFriendNum counts friend rows placed before this one. With a limit of 5, the first
			// five friends in list order get FriendBest5 in a friend-sum view.
			if(IsFriendSumView(iView)
			&& iFriendNum < iFriendSum_Num)
			{// 上位指定のビューであり、上位人数以内
				eBanner = eBannerType.FriendBest5;
			}
		}

		return eBanner;
	}
	
	/// <summary>
	/// 待機
	/// </summary>
	/// <returns>終了ならばtrue</returns>
	protected override bool First_Wait()
	{
		// The first phase also waits until the coroutine building the rows has finished.
		return base.First_Wait() && m_bEndMakeChild;
	}

	protected override void Control_Init()
	{
		base.Control_Init();

		m_eControlStep = eControlStep.Init;
	}

	protected override bool Control_Wait()
	{
		// 初期状態を保存
		eControlStep eDefaultControl = m_eControlStep;
		switch(m_eControlStep)
		{
		case eControlStep.Init:
			// ステップ初期化
			this.ControlStep_Init();

			// ++ relies on declaration order: Init goes to Wait, Ranking_NetInit to
			// Ranking_NetWait, and FriendSearch_Init to FriendSearch_Wait.
			++ eDefaultControl;
			break;

		case eControlStep.Wait:
			// 上下矢印の更新
			m_scrScrollArrowMng.UpdateArrow();

			// Checks run in order: ranking type, then tab, then sequence, then button. Only the
			// first change found per frame triggers a reload.
			if(this.IsChangedRankingType())
			{// ランキングの種類が変更されたならば
				eDefaultControl = eControlStep.Ranking_NetInit;
			}
			else if(this.IsChangedTab())
			{
				eDefaultControl = eControlStep.Ranking_NetInit;
			}
			else if(this.IsChangedSequence())
			{// シーケンスが変更されたならば
				eDefaultControl = eControlStep.Ranking_NetInit;
			}
			else
			{
				switch(m_eButtonKind)
				{
				case eButtonKind.GoFriend:
					eDefaultControl = eControlStep.FriendSearch_Init;
					break;
				case eButtonKind.Close:
				case eButtonKind.GoRankingReward:
					// Returning true ends the control loop for Close and for the ranking reward
					// button.
					return true;
				}
			}
			break;

		// ランキング関連
		case eControlStep.Ranking_NetInit:
			// ランキングリセット
			this.KillChild();
			
			// 通信開始
			this.NetWork_Init();

			++ eDefaultControl;
			break;
		case eControlStep.Ranking_NetWait:
			// 通信待機
			if(this.NetWork_Wait())
			{
				// UI更新開始
				this.UpdateUI_ModeChange();

				// 子供の生成開始
				eDefaultControl = eControlStep.MakeChild_Wait;
			}
			break;
		case eControlStep.MakeChild_Wait:
			// 子供生成の終了待ち
			if(this.m_bEndMakeChild)
			{
				// Going back to Init repositions the grid around the new rows and clears the
				// button state.
				eDefaultControl = eControlStep.Init;
			}
			break;

		case eControlStep.FriendSearch_Init:
			this.FriendSearch_Init();
			++ eDefaultControl;
			break;
		case eControlStep.FriendSearch_Wait:
			if(FriendSearch_Wait())
			{// 終了
				return true;
			}
			break;
		}

		if(eDefaultControl != m_eControlStep)
		{// 状態が変わったならば
			m_eControlStep = eDefaultControl;
		}

		return false;
	}

	/// <summary>
	/// コントロールステップの初期化
	/// </summary>
	protected virtual void ControlStep_Init()
	{
		// グリッドのリセット
		m_scrGrid.Reposition();

		// スクロールビューのリセット
		m_scrScrollView.ResetPosition();

		// ボタン種別リセット
		m_eButtonKind = eButtonKind.EnumMax;
	}

	/// <summary>
	/// ビューを指定する
	/// </summary>
	/// <param name="eType">ランキングタイプ</param>
	/// <param name="iTab">設定されているタブ(０から)</param>
	/// <returns>ビュー</returns>
	protected virtual int GetViewRankingKind(EventInfo.eRankingType eType, int iTab)
	{
		// The base has a single view, 0.
		return 0;
	}

	/// <summary>
	/// ランキングの種類が変更されたか
	/// </summary>
	/// <returns>変更されたならtrue</returns>
	private bool IsChangedRankingType()
	{
		for(int i = 0;i < 4;++i)
		{
			if(i >= m_scrTypeToggleList.Length)
			{
				break;
			}
			if(null == m_scrTypeToggleList[i])
			{// 割り当てを検出できないならば
				continue;
			}

			// The first toggle that is on and differs from the shown type becomes the new type.
			// Its transition tween is replayed if that index has a tween slot.
			if(m_scrTypeToggleList[i].value	// オンになっているならば
			&& ((int)m_eNowRanking) != i)	// かつ表示されているものと違うならば
			{
				// 新しい表示されているものを設定
				m_eNowRanking = (EventInfo.eRankingType)i;

				if(i < m_scrTweenList_TypeChanged.Length)
				{
					// ランキングの種別切替演出
					m_scrTweenList_TypeChanged[i].ResetToBeginning();
					m_scrTweenList_TypeChanged[i].PlayForward();
				}

				return true;
			}
		}

		return false;
	}

	/// <summary>
	/// タブが変更されたか
	/// </summary>
	/// <returns>変更されたならtrue</returns>
	protected virtual bool IsChangedTab()
	{
		// 継承先でクラスタブの切替で使う(グループランキング)
		return false;
	}

	/// <summary>
	/// シーケンスが変更されたか
	/// </summary>
	/// <returns>変更されたならtrue</returns>
	private bool IsChangedSequence()
	{
		// Reading a change also records it, so each sequence change triggers only one reload.
		if(m_iNowSeq != m_iNowSeq_Log)
		{
			m_iNowSeq_Log = m_iNowSeq;
			return true;
		}
		
		return false;
	}

	private void FriendSearch_Init()
	{
		// The user ID comes from the room target set by ClickedGoFriendRoomButton.
		SystemRoot.Network_Ctrl_.FriendSearch((int)FriendData.MoveRoomData.user_id);
	}

	private bool FriendSearch_Wait()
	{
		if (SystemRoot.Network_Ctrl_.NetworkConnect_END())
		{// 通信終了したならば
			// Only the first match is used; the room target is only rewritten when the list is
			// present and not empty, but the wait still ends either way.
			if (null != SystemRoot.Network_Ctrl_.paramReceiveFriendSearch.friend.list
				&& SystemRoot.Network_Ctrl_.paramReceiveFriendSearch.friend.list.Count > 0)
			{
				apiData_Friend data = SystemRoot.Network_Ctrl_.paramReceiveFriendSearch.friend.list[0];

				FriendData.Data saveData = new FriendData.Data(
							data.friend_id
							, data.status
							, data.facebook_id
							, data.facebook_name
							);

				saveData.name = data.name;
				saveData.comment = data.message;
				saveData.rank = data.rank;
				saveData.room_id = data.room_id;
				// The server sends these as counts; any value above zero means true.
				saveData.isTodayApplause = (data.is_today_applause > 0);
				saveData.isTodayGift = (data.is_today_gift > 0);
				saveData.AddPickel(data.used_pickel);

				// If parsing fails, TryParse sets lastLogin to the default DateTime instead of
				// throwing.
				DateTime.TryParse(data.last_login, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out saveData.lastLogin);

				// The searched friend data replaces the partial record made on the button press,
				// and the friend room IDs are taken from it.
				FriendData.MoveRoomData = saveData;
				FriendRoom.UserId = saveData.user_id;
				FriendRoom.RoomId = FriendData.MoveRoomData.room_id;
			}

			return true;
		}

		return false;
	}
	
	/// <summary>
	/// ランキングタブデータを取得
	/// </summary>
	/// <param name="iSequence">シーケンス</param>
	/// <param name="eType">ランキングタイプ</param>
	/// <param name="iTab">ランキングタブ番号</param>
	/// <returns>一致データ。無ければNULL</returns>
	private RankingTabData GetRankingTabData(int iSequence, EventInfo.eRankingType eType, int iTab)
	{
		return m_scrRankingTabDataList.Find(
		delegate(RankingTabData d)
		{			
			// All three fields must match; if none does, Find returns null.
			return (iSequence  == d.iSequence
				 && eType      == d.eType
				 && iTab       == d.iTab);
		}
		);
	}

	/// <summary>
	/// 子供を殺す
	/// </summary>
	protected virtual void KillChild()
	{
		foreach(Transform child in m_scrGrid.transform)
		{
			// Unity's Destroy takes effect at the end of the frame, so the children are still
			// listed until then.
			Destroy(child.gameObject);
		}

		for(int i = 0;i < m_goArrowList.Length;++i)
		{
			// The scroll arrows are hidden until ScrollViewArrowMng updates them again.
			m_goArrowList[i].SetActive(false);
		}
	}

	protected override void Last_Init()
	{
		base.Last_Init();

		switch(m_eButtonKind)
		{
		case eButtonKind.GoRankingReward:
			// 前の表示を記憶する
			GameCommon.EventUIRankingType = m_eNowRanking;
			GameCommon.EventUISequence = m_iNowSeq;
			break;
		default:
			// リセット
			GameCommon.EventUIRankingType = EventInfo.eRankingType.TotalPoint;
			GameCommon.EventUISequence = EventInfo.sc_iMinGroupRankingSeq;
			break;
		}

		// All mounted pickel data is cleared whenever this window closes.
		UserPickel.removeMountAll();
	}

	private void ClickedPrevArrow()
	{
		// A click counts only when no sequence change is pending, so a second click before the
		// reload starts is ignored.
		if(m_iNowSeq == m_iNowSeq_Log)
		{
			// The sequence is clamped to the allowed range. For example, at the minimum sequence
			// Prev leaves the value unchanged, and no reload happens.
			m_iNowSeq = Mathf.Clamp(m_iNowSeq - 1, EventInfo.sc_iMinGroupRankingSeq, m_iMaxSeq);
		}
	}

	private void ClickedNextArrow()
	{
		if(m_iNowSeq == m_iNowSeq_Log)
		{
			m_iNowSeq = Mathf.Clamp(m_iNowSeq + 1, EventInfo.sc_iMinGroupRankingSeq, m_iMaxSeq);
		}
	}

	/// <summary>
	/// ユニティちゃんに処理を戻すか
	/// </summary>
	/// <param name="clsSW">Stopwatch</param>
	/// <returns>処理を戻すか</returns>
	private bool IsYieldReturn(Stopwatch clsSW)
	{	
		// The threshold is about 66.7 ms. The stopwatch restarts only when it is crossed, so time
		// is measured from the last yield.
		if(clsSW.ElapsedMilliseconds > 1000f / 15f)
		{// FPS 15
			clsSW.Reset();
			clsSW.Start();
			return true;
		}

		return false;
	}

	/// <summary>
	/// サーバーで使用するタブ番号を取得
	/// </summary>
	/// <param name="iTab">クライアントのタブ番号</param>
	/// <returns>サーバータブ番号</returns>
	protected virtual int GetViewType_Server(int iTab)
	{
		// Every local tab maps to server tab 1 unless a subclass overrides this.
		return 1;
	}

	/// <summary>
	/// フレンドのタブか判定
	/// </summary>
	/// <param name="iTab">タブ番号(０から)</param>
	/// <returns>フレンドのタブならtrue</returns>
	protected virtual bool IsFriendTab(int iTab)
	{
		return false;
	}

	/// <summary>
	/// フレンド集計順位のビューか判定
	/// </summary>
	/// <param name="iView">ビュー</param>
	/// <returns>フレンド集計順位のビューならtrue</returns>
	protected virtual bool IsFriendSumView(int iView)
	{
		return false;
	}

	/// <summary>
	/// 自インスタンスの取得
	/// </summary>
	/// <returns>自インスタンス</returns>
	public static EventMainUI_SubWindow_Ranking_Base GetInst()
	{
		return g_Instance;
	}

	/// <summary>
	/// フレンドルームへ行けるか設定
	/// </summary>
	/// <param name="bEnable">行けるならtrue</param>
	public void SetEnableGoFriendRoom(bool bEnable)
	{
		m_bEnableGoFriendRoom = bEnable;
	}

	/// <summary>
	/// フレンドルームへ行けるか
	/// </summary>
	/// <returns>行けるならtrue</returns>
	public bool IsEnableGoFriendRoom()
	{
		return m_bEnableGoFriendRoom;
	}

	public override bool IsBack_ControlInit()
	{
		switch(m_eButtonKind)
		{
		case eButtonKind.Close:
			// Only Close sends the caller back to its control initialisation.
			return true;
		}

		return false;
	}

	/// <summary>
	/// ランキング用のデータを代入する
	/// </summary>
	/// <param name="scrDataList">ユーザーデータリスト</param>
	public void AddRankingTabData(List<RankingData> scrDataList)
	{
		// The key is taken from the current state, so this must be called while type, tab and
		// sequence still match the request that produced the list.
		EventInfo.eRankingType eType = m_eNowRanking;
		int iTab = m_iNowTab;
		int iSeq = m_iNowSeq;

		EventMainUI_SubWindow_Ranking_Base.RankingTabData scrData = GetRankingTabData(iSeq, eType, iTab);
		if(null != scrData)
		{// 存在するならば
			// An existing entry has its list replaced rather than getting a duplicate entry.
			scrData.scrDataList = scrDataList;
		}
		else
		{// ランキング用ビューデータを生成
			scrData = new EventMainUI_SubWindow_Ranking_Base.RankingTabData();
			scrData.eType = eType;
			scrData.iTab = iTab;
			scrData.scrDataList = scrDataList;
			scrData.iSequence = iSeq;
			m_scrRankingTabDataList.Add(scrData);
		}
	}

	/// <summary>
	/// フレンドルームボタンを押したならば
	/// </summary>
	/// <param name="scrData">ユーザーデータ</param>
	public void ClickedGoFriendRoomButton(EventMainUI_SubWindow_Ranking_Base.RankingData scrData)
	{
		// Only one button press is accepted until ControlStep_Init resets the button kind.
		if(m_eButtonKind != eButtonKind.EnumMax)
		{
			return; //既にボタン押されている
		}

		m_eButtonKind = eButtonKind.GoFriend;
		
		// Only ID, friend status and Facebook fields are known here; FriendSearch_Wait later
		// replaces this record with the full search result.
		FriendData.Data data = new FriendData.Data(
				scrData.iUserId,
				(int)scrData.eFriendStatus,
				scrData.strFBId,
				scrData.strFBName
				);
		FriendData.MoveRoomData = data;

		Common.Flag.Set((int)Common.eFlag.UP_TO_FRIEND_ROOM);
		// Gift-exchange rankings set only the room flag, not the placement flag.
		if(m_scrEventInfo.EventKind != eEventKind.GiftExchangeRanking)
		{
			Common.Flag.Set((int)Common.eFlag.FLAG_PLACEMENT_ROOM);
		}
	}

	/// <summary>
	/// イベント情報を設定する
	/// </summary>
	/// <param name="scrEventInfo">イベント情報</param>
	public override void SetEventInfo(EventInfo scrEventInfo)
	{
		base.SetEventInfo(scrEventInfo);

		if (scrEventInfo != null)
		{
			// Group rankings allow up to the event's configured sequence count, and company
			// rankings up to the current sequence. For other kinds m_iMaxSeq keeps its earlier
			// value, the minimum unless set before, so both arrows stay hidden.
			if (scrEventInfo.EventKind == eEventKind.GroupRanking)
			{
				m_iMaxSeq = scrEventInfo.RankingSeqenceNum;
			}
			else if (scrEventInfo.EventKind == eEventKind.CompanyRanking)
			{
				m_iMaxSeq = scrEventInfo.GetNowSequence();
			}
		}
	}
}
