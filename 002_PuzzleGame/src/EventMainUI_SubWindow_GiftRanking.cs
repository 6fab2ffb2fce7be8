/*
 * Gift-ranking version of the ranking sub-window. It limits the ranking type to TotalPoint or
 * HighScore and puts the gift texture on its icons. It requests ranking pages with a server view
 * type taken from a per-tab table. The player's own rank and point come from the give-point data
 * or the receive-point data, depending on the view kind. The crown sprites, bottom UI and
 * friend-sum rank are left as empty overrides, and no tab or view counts as a friend one.
 */
using UnityEngine;

public class EventMainUI_SubWindow_GiftRanking : EventMainUI_SubWindow_Ranking
{
	#region SerializeField

	[ObjectSet("title_giftranking_bg/item_icon_UItexture", "eventpoint_mine/item_icon_UItexture") ]
	[SerializeField]
	private UITexture[] giftIcons;

	#endregion

	#region Table
	/// <summary>
	/// Indexed by tab number, so tab 0 sends 5, tab 1 sends 6 and tab 2 sends 7; the table only
	/// covers tabs 0 to 2.
	/// </summary>
	private static readonly int[] sc_iViewType_Server = new int[]
	{
		5,
		6,
		7,
	};
	#endregion

	#region Function

	//================================================
	// ランキング種類の設定
	//================================================
	protected override void SetRankingType(int iSequence, EventInfo.eRankingType eType)
	{
		// Any other ranking type is turned into TotalPoint before the base class uses it, so this
		// window only ever shows one of these two boards.
		if(eType != EventInfo.eRankingType.TotalPoint && eType != EventInfo.eRankingType.HighScore)
		{
			eType = EventInfo.eRankingType.TotalPoint;
		}

		base.SetRankingType(iSequence, eType);
	}


	//================================================
	// イベントデータ設定
	//================================================
	public override void SetEventInfo(EventInfo scrEventInfo)
	{
		base.SetEventInfo(scrEventInfo);

		// Each non-null entry gets the gift texture; null slots are skipped rather than stopping
		// the loop.
		foreach(UITexture uiTexture in giftIcons)
		{
			if(uiTexture == null)
				continue;
			
			scrEventInfo.SetTexture(EventInfo.eTextureKind.Gift, uiTexture);
		}
	}

	//================================================
	// ネットワーク:初期化
	//================================================
	protected override void NetWork_Init()
	{
		// Sends the event ID, the current ranking type's value plus five, the server view type for
		// the current tab and the current sequence; for example, tab 1 sends view type 6.
		SystemRoot.Network_Ctrl_.EventRanking(m_iEventID, (int)m_eNowRanking + 5, GetViewType_Server(m_iNowTab), m_iNowSeq);
	}

	//================================================
	// 文章系ラベルの設定
	//================================================
	protected override void SetCommonLabel()
	{
		// The base labels are set first, then label 9 is overwritten and labels 5 and 8 are
		// blanked until UpdateLabel fills them with rank and point.
		base.SetCommonLabel();

		m_scrLabelList[9]	.text = Message.Instance.getMessage("eventui", 32);
		m_scrLabelList[5]	.text = string.Empty;
		m_scrLabelList[8]	.text = string.Empty;	
	}

	//================================================
	// UIラベルの更新
	//================================================
	protected override void UpdateLabel(int iSequence, int iView)
	{
		int iRank	= 0;
		int iPoint	= 0;

		// Point views read the give-point data and HighScore views read the receive-point data;
		// any other view kind, or missing data, leaves both values at 0.
		switch((eViewRankingKind)iView)
		{
		case eViewRankingKind.PointTop:
		case eViewRankingKind.PointMyself:
		case eViewRankingKind.PointFriend:
			if(UserInfo_Event.GiftRankingGivePoint != null)
			{
				iRank	= UserInfo_Event.GiftRankingGivePoint.my_gift_give_point_rank;
				iPoint	= UserInfo_Event.GiftRankingGivePoint.my_gift_give_point;
			}
			break;

		case eViewRankingKind.HighScoreTop:
		case eViewRankingKind.HighScoreMyself:
		case eViewRankingKind.HighScoreFriendSum:
			if(UserInfo_Event.GiftRankingReceivePoint != null)
			{
				iRank	= UserInfo_Event.GiftRankingReceivePoint.my_gift_receive_point_rank;
				iPoint	= UserInfo_Event.GiftRankingReceivePoint.my_gift_receive_point;
			}
			break;
		}

		// Both labels are rewritten on every call, so they show the zero-value text whenever the
		// data is missing.
		m_scrLabelList[5]	.text = UserInfo_Event.GetRankText(iRank);
		m_scrLabelList[8]	.text = UserInfo_Event.GetPointText(iPoint);
	}

	//================================================
	// UI Spriteの更新
	//================================================
	protected override void UpdateSprite(int iView)
	{
		// 空処理(クラウン画像は使用しない)
	}

	//================================================
	// 下段のUIの更新
	//================================================
	protected override void UpdateBottomUI(int iView)
	{
		// 空処理(下段UIは使用しない)
	}

	//================================================
	// FriendSum表示用のランキング順位設定
	//================================================
	protected override void SetRankText_FriendSum(int iRank, int iView)
	{
		// 拘束のためのオーバーライド
	}

	//================================================
	// サーバーリクエスト用のView表示種類取得
	//================================================
	protected override int GetViewType_Server(int iTab)
	{
		return sc_iViewType_Server[iTab];
	}

	//================================================
	// タブがフレンドのものかどうか取得
	//================================================
	protected override bool IsFriendTab(int iTab)
	{
		// Returning false for every tab means the base class never handles a tab as a friend
		// ranking here.
		return false;
	}

	//================================================
	// View表示種類がFriendSum表示か取得
	//================================================
	protected override bool IsFriendSumView(int iView)
	{
		// Because this returns false for every view, the empty SetRankText_FriendSum override
		// above is never needed for display.
		return false;
	}
	#endregion
}
