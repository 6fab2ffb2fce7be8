/*
 * Shows the reward list for a gift-ranking event in three tabs: rewards by gifts sent, rewards by
 * gifts received, and achievement rewards for the total sent. GetMode returns the tab index
 * unchanged, so the tab index doubles as the eRewardMode value. That mode selects the reward list,
 * the child layout, the icon, the score text and which bottom panel is visible. When the network
 * call finishes, each achievement reward is marked as obtained by comparing
 * UserInfo_Event.SendGiftSum with its border. Asset loading collects the bundles for all three
 * modes at once. Last_Init writes a ranking type and sequence into GameCommon for the screen that
 * opens next.
 */
using System.Collections.Generic;
using UnityEngine;

public class EventMainUI_SubWindow_Reward_GiftRanking : EventMainUI_SubWindow_Reward_Ranking_Base
{
	#region ENUM

	/// <summary>
	/// These values index goBottomRoot, and Max sets its length.
	/// </summary>
	public enum BottomUI
	{
		MyRank = 0,
		MyPoint,

		Max,
	};

	/// <summary>
	/// These values are used both as tab indices and as modes; EnumMax (3) sets the tab count and
	/// the toggle array length.
	/// </summary>
	public enum eRewardMode
	{
		SendGift_Ranking = 0,	// ギフトランキング(贈った数)
		RecvGift_Ranking,		// ギフトランキング(贈られた数)
		Achieve,				// 達成(贈った合計)

		EnumMax,
	};
	#endregion

	#region Serialize Variable

	[ObjectSet("rankreward_list_title_label")		] [SerializeField] private UILabel labelTitle;
	[ObjectSet("rankreward_tab_btn01_label")		] [SerializeField] private UILabel labelTabButton01;
	[ObjectSet("rankreward_tab_btn02_label")		] [SerializeField] private UILabel labelTabButton02;
	[ObjectSet("rankreward_tab_btn03_label")		] [SerializeField] private UILabel labelTabButton03;
	[ObjectSet("rank_mine_txt00")					] [SerializeField] private UILabel labelRankMine00;
	[ObjectSet("ranking_btn_label")					] [SerializeField] private UILabel labelRankingButton;
	[ObjectSet("rankreward_btn_cls_txt")			] [SerializeField] private UILabel labelButtonClose;
	[ObjectSet("point_mine_txt00")					] [SerializeField] private UILabel labelPointMine00;
	[ObjectSet("rank_mine_txt01")					] [SerializeField] private UILabel labelRankMine01;
	[ObjectSet("rank_value")						] [SerializeField] private UILabel labelRankValue;
	[ObjectSet("eventpoint_mine_label")				] [SerializeField] private UILabel labelEventpointMine;
	[ObjectSet("eventpoint_bg/item_icon_UItexture")	] [SerializeField] private UITexture textureIcon;
	#endregion

	#region Variable

	/// <summary>
	/// Indexed directly by BottomUI with no null checks, so both entries must be assigned in the
	/// inspector.
	/// </summary>
	public GameObject[]		goBottomRoot	= new GameObject[(int)BottomUI.Max];

	/// <summary>
	/// Each toggle is read or written by index on every tab sync, so all three must be assigned.
	/// </summary>
	public UIToggle[]		m_scrTabToggleList	= new UIToggle[(int)eRewardMode.EnumMax];

	#endregion

	#region Table
	
	//==============================
	// 子ファイルの名前
	//==============================
	private static readonly string[] sc_strChildFileName = new string[]
	{
		"reward_list_multi",// ギフトランキング(贈った数)
		"reward_list_multi",// ギフトランキング(贈られた数)
		"reward_list",		// 達成(贈った合計)
	};

	#endregion

	#region Function

	//================================================
	// 文章系ラベルの設定(ここでの設定は全子ファイルで使い回せるものだけ
	//================================================
	protected override void SetCommonLabel()
	{
		UIBase.SetText(labelTitle,			Message.Instance	.getMessage("eventui", 66));
		UIBase.SetText(labelTabButton01,	Message.Instance	.getMessage("eventui", 67));
		UIBase.SetText(labelTabButton02,	Message.Instance	.getMessage("eventui", 68));
		UIBase.SetText(labelTabButton03,	Message.Instance	.getMessage("eventui", 25));
		UIBase.SetText(labelRankMine00,		Message.Instance	.getMessage("eventui", 23));
		UIBase.SetText(labelRankingButton,	Message.Instance	.getMessage("eventui", 18));
		UIBase.SetText(labelButtonClose,	Message.Instance	.getMessage("common", 4));	// 常駐化までの暫定
		UIBase.SetText(labelPointMine00,	Message.Instance	.getMessage("eventui", 16));
		UIBase.SetText(labelRankMine01,		Message.Instance	.getMessage("eventui", 24));
		// The rank and point values start blank; UpdateLabel fills them after the list data is
		// shown.
		UIBase.SetText(labelRankValue,		string.Empty);
		UIBase.SetText(labelEventpointMine,	string.Empty);
	}

	//================================================
	// ランキング種類の設定
	//================================================
	protected override void SetRankingType(int iSequence, EventInfo.eRankingType eType)
	{
		base.SetRankingType(iSequence, eType);

		for(int i = 0; i < (int)eRewardMode.EnumMax; i++)
		{
			// Turns on only the toggle at the ranking type's integer value minus one; for example,
			// a type value of 2 selects tab 1.
			m_scrTabToggleList[i].value = (i == (int)eType - 1);
		}

		// Keeping m_iNowTab in step with the toggle just set stops IsChangedTab from reporting
		// this change as a user tab switch.
		m_iNowTab = (int)eType - 1;
	}

	//================================================
	// ネットワーク終了待機
	//================================================
	protected override bool NetWork_Wait()
	{
		// Returning false keeps the caller waiting. Once the call ends, each achievement reward's
		// bGet is recomputed; for example, a send total of 120 marks a border of 100 as obtained
		// and a border of 150 as not.
		if(SystemRoot.Network_Ctrl_.NetworkConnect_END())
		{
			IList<EventReward> scrRewardList = GetRewardList(m_iNowSeq, (int)eRewardMode.Achieve);

			if(null != scrRewardList)
			{
				foreach(EventReward scrReward in scrRewardList)
				{
					scrReward.bGet = (UserInfo_Event.SendGiftSum >= scrReward.iBorder);
				}
			}

			return true;
		}
		
		return false;
	}

	//================================================
	// アセット関連の初期化
	//================================================
	protected override void AssetDL_Init()
	{
		// Collects bundle names from every mode, not just the current tab, so switching tabs later
		// needs no new download.
		IList<EventReward>	scrRewardList = null;
		List<string>		scrAssetList = new List<string>();
		List<string>		scrNowAssetList = new List<string>();
		
		for(int e = 0; e < (int)eRewardMode.EnumMax; e ++)
		{
			scrRewardList = GetRewardList(m_iNowSeq, e);

			if(null == scrRewardList)
			{
				continue;
			}

			scrNowAssetList = EventInfo.GetAssetBundleNameList(scrRewardList);
			
			for(int i = 0; i < scrNowAssetList.Count; i ++)
			{
				// Contains skips names already collected, so a bundle shared by several modes is
				// requested once.
				if(scrAssetList.Contains(scrNowAssetList[i]))
				{
					continue;
				}

				scrAssetList.Add(scrNowAssetList[i]);
			}
		}

		if(0 < scrAssetList.Count)
		{
			string[]			strAssets = scrAssetList.ToArray();
			
			// Only when some bundle is not yet loaded does it start a load and show the loading
			// indicator; if all are loaded, nothing is shown.
			if(false == SystemRoot.AssetManagerScript.IsAssetsLoaded(strAssets))
			{
				SystemRoot.AssetManagerScript.AssetBandleDataLoad(strAssets, false, true);

				// ローディングの待機	// ローディングマークがくるくる回っている状態。
				SystemRoot.SetLoadingObjectActive(true);
			}
		}
	}

	//================================================
	// 下段のUI Active設定
	//================================================
	protected override void UpdateBottomUIActive(int iMode)
	{
		// Ranking modes show the player's rank and hide the point panel; the achievement mode does
		// the reverse.
		switch((eRewardMode)iMode)
		{
		case eRewardMode.SendGift_Ranking:
		case eRewardMode.RecvGift_Ranking:
			goBottomRoot[(int)BottomUI.MyRank	].SetActive(true);
			goBottomRoot[(int)BottomUI.MyPoint	].SetActive(false);
			break;

		case eRewardMode.Achieve:
			goBottomRoot[(int)BottomUI.MyRank	].SetActive(false);
			goBottomRoot[(int)BottomUI.MyPoint	].SetActive(true);
			break;
		}
	}

	//================================================
	// ラベル更新(showData後に呼ばれる)
	//================================================
	protected override void UpdateLabel(int iSeq, int iMode)
	{
		int iRank	= 0;
		int iScore	= 0;

		// Each mode fills only one of rank or score, and the other stays 0, so both labels are
		// always rewritten.
		switch((eRewardMode)iMode)
		{
		case eRewardMode.RecvGift_Ranking:
			iRank	= UserInfo_Event.GiftRankingReceivePoint		!= null ? UserInfo_Event.GiftRankingReceivePoint	.my_gift_receive_point_rank	: 0;
			break;

		case eRewardMode.SendGift_Ranking:
			iRank	= UserInfo_Event.GiftRankingGivePoint			!= null ? UserInfo_Event.GiftRankingGivePoint		.my_gift_give_point_rank	: 0;
			break;
			
		case eRewardMode.Achieve:
			iScore	= UserInfo_Event.SendGiftSum;
			break;
		}

		UIBase.SetText(labelRankValue,		UserInfo_Event.GetRankText (iRank));
		UIBase.SetText(labelEventpointMine,	UserInfo_Event.GetPointText(iScore));
	}

	//================================================
	// 子ファイル名の取得
	//================================================
	protected override string GetChildName(int iMode)
	{
		// The base class's directory prefix is joined with the file name for the mode.
		return sc_strChildDirectory + sc_strChildFileName[iMode];
	}

	//================================================
	// 画像の取得
	//================================================
	protected override Texture GetTexture(int iMode)
	{
		// Ranking modes have no texture and fall through to null; only the achievement mode uses
		// the gift texture.
		switch((eRewardMode)iMode)
		{
		case eRewardMode.SendGift_Ranking:
		case eRewardMode.RecvGift_Ranking:
			break;

		case eRewardMode.Achieve:
			return m_scrEventInfo.Tex_Gift;
		}
		
		return null;
	}

	//================================================
	// リスト表示アイコンの取得
	//================================================
	protected override string GetIconSpriteName(int iMode, int iIndex)
	{
		string				strName	= string.Empty;

		switch((eRewardMode)iMode)
		{
		case eRewardMode.SendGift_Ranking:
		case eRewardMode.RecvGift_Ranking:
			// The reward index picks a crown: the Gold, Silver and Copper positions use their own
			// sprite name by index, and any other index uses the None sprite.
			switch((EventMainUI_SubWindow_Ranking_Base.RankingData.eCrownKind)iIndex)
			{
			case EventMainUI_SubWindow_Ranking_Base.RankingData.eCrownKind.Gold:
			case EventMainUI_SubWindow_Ranking_Base.RankingData.eCrownKind.Silver:
			case EventMainUI_SubWindow_Ranking_Base.RankingData.eCrownKind.Copper:
				strName	= EventMainUI_SubWindow_Ranking_Base.RankingData.sc_strCrownSpriteName[iIndex];
				break;

			default:
				strName	= EventMainUI_SubWindow_Ranking_Base.RankingData.sc_strCrownSpriteName[(int)EventMainUI_SubWindow_Ranking_Base.RankingData.eCrownKind.None];
				break;
			}

			break;

		case eRewardMode.Achieve:
			// The fallback sprite name is used only when no gift texture exists; otherwise the
			// name stays empty and the texture is shown instead.
			if(null == m_scrEventInfo.Tex_Gift)
			{
				strName	= EventInfo.GetRankingIconSpriteName(EventInfo.eRankingType.TotalPoint, eEventKind.GiftExchangeRanking);
			}
			break;
		}
		
		return strName;
	}
	
	//================================================
	// リスト要素の取得
	//================================================
	protected override IList<EventReward> GetRewardList(int iSeq, int iMode)
	{
		switch((eRewardMode)iMode)
		{
		// Sent rewards read the HighScore lists and received rewards read the TotalPoint lists.
		// This matches Last_Init, which maps the receive tab to TotalPoint and the other tabs to
		// HighScore.
		case eRewardMode.SendGift_Ranking:	return m_scrInfo.GetSpecifyMultiRewardList((int)EventInfo.eRankingType.HighScore, EventRewardList.eRewardType.Ranking);
		case eRewardMode.RecvGift_Ranking:	return m_scrInfo.GetSpecifyMultiRewardList((int)EventInfo.eRankingType.TotalPoint, EventRewardList.eRewardType.Ranking);
		case eRewardMode.Achieve:			return m_scrInfo.GetSpecifyMultiRewardList((int)EventInfo.eRankingType.HighScore, EventRewardList.eRewardType.Achieve);
		}
		
		return null;
	}

	//================================================
	// ポイントテキスト取得
	//================================================
	protected override string GetScoreText(int iMode, int iScore, int iScore_Prev)
	{
		// The achievement mode formats with thousands separators, for example 12345 as 12,345.
		// Ranking modes show one rank with its unit when both bounds match, or "previous ～
		// current" with units when they differ; for example, 4 and 10 give "4 ～ 10" with the unit
		// after each. An unknown mode gives 0.
		switch((eRewardMode)iMode)
		{
		case eRewardMode.Achieve:
			return iScore	.ToString("N0");
			
		case eRewardMode.SendGift_Ranking:
		case eRewardMode.RecvGift_Ranking:
			if(iScore == iScore_Prev)
			{
				return iScore + m_strRankingUnit;
			}
			return iScore_Prev + m_strRankingUnit + " ～ " + iScore + m_strRankingUnit;
		}

		return 0.ToString("N0");
	}

	//================================================
	// タブ数の取得
	//================================================
	protected override int GetTabMax()
	{
		return (int)eRewardMode.EnumMax;
	}

	//================================================
	// モードの取得
	//================================================
	protected override int GetMode(EventInfo.eRankingType eType, int iTab)
	{
		// The ranking type is ignored; the tab alone decides the mode.
		return iTab;
	}

	//================================================
	// タブが帰られたか？
	//================================================
	protected override bool IsChangedTab()
	{
		// The first toggle that is on and differs from the stored tab becomes the new tab and
		// returns true once; later calls return false until the user picks another tab.
		for(int i = 0; i < (int)eRewardMode.EnumMax; i ++)
		{
			if(m_scrTabToggleList[i].value && m_iNowTab != i)
			{
				m_iNowTab = i;
				return true;
			}
		}

		return false;
	}

	//================================================
	// 終了前に初期化
	//================================================
	protected override void Last_Init()
	{
		base.Last_Init();

		
		// The ranking button passes on the board and sequence matching the current tab, so the
		// ranking screen opens on them; any other exit resets to TotalPoint and the minimum group
		// sequence.
		switch(m_eButtonKind)
		{
		case eButtonKind.GoRanking:
			GameCommon.EventUIRankingType	= m_iNowTab == (int)eRewardMode.RecvGift_Ranking ? EventInfo.eRankingType.TotalPoint : EventInfo.eRankingType.HighScore;
			GameCommon.EventUISequence		= m_iNowSeq;
			break;

		default:
			GameCommon.EventUIRankingType	= EventInfo.eRankingType.TotalPoint;
			GameCommon.EventUISequence		= EventInfo.sc_iMinGroupRankingSeq;
			break;
		}
	}

	//================================================
	// イベントデータ設定
	//================================================
	public override void SetEventInfo(EventInfo scrEventInfo)
	{
		base.SetEventInfo(scrEventInfo);
		
		// The base class runs first, then the gift texture is put on this window's own icon.
		scrEventInfo.SetTexture(EventInfo.eTextureKind.Gift, textureIcon);
	}
	#endregion
}
