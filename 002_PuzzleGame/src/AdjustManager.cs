using com.adjust.sdk;
using TokenID = AnalyticsTokenList.AdjustEventTokenID;

/// <summary>
/// Sends Adjust events. An event sent with SetEvent is also counted on the server
/// (user/setTokenCount), per token and event, in the counts EventCountManager holds; callers send
/// it only while its count is 0 and wait for IsEnd.
/// </summary>
public class AdjustManager
{
	private static AdjustManager instance_ = null;
	public static AdjustManager Instance
	{
		get
		{
			if (instance_ == null)
			{
				instance_ = new AdjustManager();
			}
			return instance_;
		}
	}

	public bool bFromReward = false;			//!< ランキングを報酬画面から開いた
	public bool bWebLinkEventPage = false;		//!< ランキングをWebのリンクから開いた

	private bool isSending_ = false;

	public void SetEvent(string token)
	{
		SetEvent(token, 0, true);
	}

	/// <summary>
	/// Tracks the event; bCountUp also adds one to its count for eventId on the server. IsEnd
	/// tells when that is done.
	/// </summary>
	public void SetEvent(string token, int eventId, bool bCountUp)
	{
		Adjust.trackEvent(new AdjustEvent(token));
		if (!bCountUp)
		{
			return;
		}

		EventCountManager.CounterToken counter = EventCountManager.getInstance().TokenList.Find(x => x.token == token);
		int count = System.Math.Max(0, EventCountManager.getInstance().GetTokneCnt(token, eventId)) + 1;
		if (counter != null)
		{
			counter.count = count;
			counter.last_event_id = eventId;
		}

		CAPIData_EventToken param = SystemRoot.Network_Ctrl_.paramSetTokenCount.token;
		param.event_id = eventId;
		param.token = token;
		param.token_count = count;
		param.token_id = (counter != null) ? counter.id : 0;
		SystemRoot.Network_Ctrl_.SetTokenCounter();
		isSending_ = true;
	}

	public bool IsEnd()
	{
		if (isSending_ && SystemRoot.Network_Ctrl_.NetworkConnect_END())
		{
			isSending_ = false;
		}
		return !isSending_;
	}

	/// <summary>
	/// Tracks a button event. bUU marks the unique-user token of the pair, which Adjust itself
	/// counts once per user.
	/// </summary>
	public void SendToken(TokenID id, bool bUU)
	{
		Adjust.trackEvent(new AdjustEvent(AnalyticsTokenList.GetAdjustToken(id)));
	}

	private void SendPair(TokenID idUU, TokenID id)
	{
		SendToken(id, false);
		SendToken(idUU, true);
	}

	public void GiveUpGoPickelBtn()				{ SendPair(TokenID.eGiveUpGoPickelUU, TokenID.eGiveUpGoPickel); }
	public void GiveUpGoGachaBtn()				{ SendPair(TokenID.eGiveUpGoGachaUU, TokenID.eGiveUpGoGacha); }
	public void GiveUpGoWorldBtn()				{ SendPair(TokenID.eGiveUpGoWorldUU, TokenID.eGiveUpGoWorld); }
	public void GiveUpGoStageBtn()				{ SendPair(TokenID.eGiveUpGoStageUU, TokenID.eGiveUpGoStage); }
	public void StageSelectWorldCreateBtn()		{ SendPair(TokenID.eStageSelectWorldFurnitureUU, TokenID.eStageSelectWorldFurniture); }
	public void FurnitureMaterialBtn()			{ SendPair(TokenID.eMaterialCollectUU, TokenID.eMaterialCollect); }
	public void HomeRankingBtn()				{ SendPair(TokenID.eHomeRankingUU, TokenID.eHomeRanking); }
	public void LinkRanking()					{ SendPair(TokenID.eLinkRankingUU, TokenID.eLinkRanking); }
	public void RankingEventBtn()				{ SendPair(TokenID.eRankingEventUU, TokenID.eRankingEvent); }
	public void RewardRankingBtn()				{ SendPair(TokenID.eRewardRankingUU, TokenID.eRewardRanking); }
	public void ResultMakeFurnitureBtn()		{ SendPair(TokenID.eMakeFurnitureOnResultUU, TokenID.eMakeFurnitureOnResult); }
	public void GachaGoPickelBtn()				{ SendPair(TokenID.eGotoCombineFromGachaUU, TokenID.eGotoCombineFromGacha); }
	public void ResultGoPickelBtn()				{ SendPair(TokenID.eGotoCombineFromResultUU, TokenID.eGotoCombineFromResult); }
	public void ResultApplyFriendBtn()			{ SendPair(TokenID.eApplyFriendOnResultUU, TokenID.eApplyFriendOnResult); }
	public void FriendPickelListBtn()			{ SendPair(TokenID.eFriendPickelListUU, TokenID.eFriendPickelList); }
	public void StageSelectGoGachaBtn()			{ SendPair(TokenID.eGotoGachaFromStageSelectUU, TokenID.eGotoGachaFromStageSelect); }
	public void PuzzleSkillConfirmBtn()			{ SendPair(TokenID.ePuzzleSkillConfirmUU, TokenID.ePuzzleSkillConfirm); }
	public void ResultGoFrinedBtn()				{ SendPair(TokenID.eGotoFriendFromResultUU, TokenID.eGotoFriendFromResult); }
	public void StageSelectPickelAutoNormal()	{ SendPair(TokenID.ePickelAutoNormalUU, TokenID.ePickelAutoNormal); }
	public void StageSelectPickelAutoTokko()	{ SendPair(TokenID.ePickelAutoTokkoUU, TokenID.ePickelAutoTokko); }
}
