/*
 * Groups an event's reward tiers under a key of list type, reward type and sequence id, which
 * IsMatch compares. The constructors turn a server ranking-reward kind, optionally per event kind,
 * into a list type and reward type, and every path ends in SetData, which adopts the given list
 * and sorts it by iBorder. Kinds a switch does not handle keep list type 0 and reward type None.
 */
using System.Collections;
using System.Collections.Generic;

public class EventRewardList
{
	public enum eRankingRewardType
	{
		None = 0,
		PointAchieve,
		PointRank,
		HighScoreRank,
		FriendSum,
		TeamSum,
		CompanyRank,
		SendGiftRank,
		RecvGiftRank,
	}

	public enum eRewardType
	{
		None = 0,
		Achieve,
		Ranking,
		FriendSum,
	}

	private const int sc_iDefaultSeqId = 1;

	/// <summary>
	/// 1 is also the default in the constructors and IsMatch, so callers that never pass a sequence
	/// id still match each other.
	/// </summary>
	private int seqId = sc_iDefaultSeqId;
	public int SeqId
	{
		get { return seqId; }
	}
	private int listType;
	public int ListType
	{
		get { return listType; }
	}
	/// <summary>
	/// Every constructor overwrites this through SetData.
	/// </summary>
	private eRewardType rewardType = eRewardType.Achieve;
	public eRewardType RewardType
	{
		get { return rewardType; }
	}
	private List<EventReward> rewardList = new List<EventReward>();
	public IList<EventReward> RewardList
	{
		get { return rewardList.AsReadOnly(); }
	}

	/// <summary>
	/// Constructor
	/// </summary>
	public EventRewardList(int iListType, eRewardType eReward, List<EventReward> scrRewardList, int iSeqId = sc_iDefaultSeqId)
	{
		SetData(iListType, eReward, scrRewardList, iSeqId);
	}

	/// <summary>
	/// イベント種別ごとにランキング報酬種別から生成します
	/// </summary>
	public EventRewardList(int iRankingRewardType, List<EventReward> scrRewardList, eEventKind eEventKind)
	{
		int iListType = 0;
		eRewardType eReward = eRewardType.None;
		// The same kind maps differently per event kind: FriendSum gives list 2 Achieve under
		// Ranking events but list 1 FriendSum in the sequence-id constructor. RecvGiftRank under
		// GiftExchangeRanking gives list 2 Ranking; any other event kind falls through to 0 and
		// None.
		switch (eEventKind)
		{
		case global::eEventKind.Ranking:
			switch ((eRankingRewardType)iRankingRewardType)
			{
			case eRankingRewardType.PointAchieve:
				iListType = 1;
				eReward = eRewardType.Achieve;
				break;
			case eRankingRewardType.PointRank:
				iListType = 1;
				eReward = eRewardType.Ranking;
				break;
			case eRankingRewardType.HighScoreRank:
				iListType = 2;
				eReward = eRewardType.Ranking;
				break;
			case eRankingRewardType.FriendSum:
				iListType = 2;
				eReward = eRewardType.Achieve;
				break;
			}
			break;
		case global::eEventKind.TeamRanking:
			switch ((eRankingRewardType)iRankingRewardType)
			{
			case eRankingRewardType.TeamSum:
				iListType = 1;
				eReward = eRewardType.Achieve;
				break;
			case eRankingRewardType.PointRank:
				iListType = 1;
				eReward = eRewardType.Ranking;
				break;
			case eRankingRewardType.HighScoreRank:
				iListType = 2;
				eReward = eRewardType.Ranking;
				break;
			}
			break;
		case global::eEventKind.GiftExchangeRanking:
			switch ((eRankingRewardType)iRankingRewardType)
			{
			case eRankingRewardType.PointAchieve:
				iListType = 1;
				eReward = eRewardType.Achieve;
				break;
			case eRankingRewardType.SendGiftRank:
				iListType = 1;
				eReward = eRewardType.Ranking;
				break;
			case eRankingRewardType.RecvGiftRank:
				iListType = 2;
				eReward = eRewardType.Ranking;
				break;
			}
			break;
		}
		SetData(iListType, eReward, scrRewardList, sc_iDefaultSeqId);
	}

	/// <summary>
	/// ランキング報酬種別から生成します
	/// </summary>
	public EventRewardList(int iRankingRewardType, List<EventReward> scrRewardList, int iSeqId)
	{
		int iListType = 0;
		eRewardType eReward = eRewardType.None;
		// Without an event kind, CompanyRank gets list type 3, while TeamSum, SendGiftRank and
		// RecvGiftRank end as 0 and None.
		switch ((eRankingRewardType)iRankingRewardType)
		{
		case eRankingRewardType.PointAchieve:
			iListType = 1;
			eReward = eRewardType.Achieve;
			break;
		case eRankingRewardType.PointRank:
			iListType = 1;
			eReward = eRewardType.Ranking;
			break;
		case eRankingRewardType.HighScoreRank:
			iListType = 2;
			eReward = eRewardType.Ranking;
			break;
		case eRankingRewardType.FriendSum:
			iListType = 1;
			eReward = eRewardType.FriendSum;
			break;
		case eRankingRewardType.CompanyRank:
			iListType = 3;
			eReward = eRewardType.Ranking;
			break;
		}
		SetData(iListType, eReward, scrRewardList, iSeqId);
	}

	private void SetData(int iListType, eRewardType eReward, List<EventReward> scrRewardList, int iSeqId)
	{
		seqId = iSeqId;
		listType = iListType;
		rewardType = eReward;
		// Stores the caller's list itself, not a copy, so the sort below reorders the caller's
		// list and later changes to it show through RewardList.
		rewardList = scrRewardList;
		// Sorts ascending by border: 500, 100, 300 becomes 100, 300, 500. List.Sort is not stable,
		// so tiers with equal borders may end in any order.
		rewardList.Sort((a, b) => a.iBorder - b.iBorder);
	}

	/// <summary>
	/// Omitting iSeqId compares against 1.
	/// </summary>
	public bool IsMatch(int iListType, eRewardType eReward, int iSeqId = sc_iDefaultSeqId)
	{
		return ((iListType == listType) && (eReward == rewardType) && (iSeqId == seqId));
	}
}
