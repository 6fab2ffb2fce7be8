/*
 * Maps each game-side request to a server endpoint: every public method takes one parameter object
 * held on SystemRoot.Network_Ctrl_, turns it into a JSON string with LitJson's JsonMapper, and
 * hands the endpoint path and that string to the private CallApi. CallApi clears m_errorCode and
 * calls Network_Cmn.ResetData() before passing both on to CallAPI, so each request starts from
 * that reset state. Callers fill the matching Network_Ctrl_ object before calling a method, since
 * its state is captured as text at that moment. Many endpoints share one object, such as
 * paramSendUser; UserCreate, UserStartLogin and GetTokenCountList write some fields themselves
 * just before serializing.
 */
using UnityEngine;
using LitJson;

public class Network_Base : INetwork_Base
{

    /// <summary>
    /// Serializes paramSendApplauseSend as it stands now; edits made after this returns are not
    /// part of the request string.
    /// </summary>
    public void ApplauseSend()
    {
        CallApi("applause/send", JsonMapper.ToJson(SystemRoot.Network_Ctrl_.paramSendApplauseSend));
    }

    /// <summary>
    /// Sends only the shared paramSendUser object, the same one many list and status calls in this
    /// class send.
    /// </summary>
    public void BannerGachaList()
    {
        CallApi("banner/gachaList", JsonMapper.ToJson(SystemRoot.Network_Ctrl_.paramSendUser));
    }

    /// <summary>
    /// The values in paramSendConfigSetStatus must be set before this call, because serialization
    /// reads them immediately.
    /// </summary>
    public void ConfigSetStatus()
    {
        CallApi("config/setStatus", JsonMapper.ToJson(SystemRoot.Network_Ctrl_.paramSendConfigSetStatus));
    }

    /// <summary>
    /// Lists dmission entries using just paramSendUser; this method writes no extra fields.
    /// </summary>
    public void D_missionListAll()
    {
        CallApi("dmission/listAll", JsonMapper.ToJson(SystemRoot.Network_Ctrl_.paramSendUser));
    }

    /// <summary>
    /// Sends paramSendDMissionSetA exactly as the caller assembled it beforehand.
    /// </summary>
    public void D_missionSetAchieve()
    {
        CallApi("dmission/setAchieve", JsonMapper.ToJson(SystemRoot.Network_Ctrl_.paramSendDMissionSetA));
    }

    /// <summary>
    /// paramSendEventInfo is read as is; nothing in this method fills or clears it.
    /// </summary>
    public void EventInfo()
    {
        CallApi("event/info", JsonMapper.ToJson(SystemRoot.Network_Ctrl_.paramSendEventInfo));
    }

    public void EventIsReward()
    {
        CallApi("event/isReward", JsonMapper.ToJson(SystemRoot.Network_Ctrl_.paramSendEventIsReward));
    }

    /// <summary>
    /// The caller sets the fields of paramSendEventListAll, since this method writes none.
    /// </summary>
    public void EventListAll()
    {
        CallApi("event/listAll", JsonMapper.ToJson(SystemRoot.Network_Ctrl_.paramSendEventListAll));
    }

    public void EventLoginBonusList()
    {
        CallApi("event/eventLoginBonusList", JsonMapper.ToJson(SystemRoot.Network_Ctrl_.paramSendEventLoginBonusList));
    }

    /// <summary>
    /// My-ranking and ranking requests use different objects, paramSendEventMyRanking and
    /// paramSendEventRanking, so each must be filled separately.
    /// </summary>
    public void EventMyRanking()
    {
        CallApi("event/myRanking", JsonMapper.ToJson(SystemRoot.Network_Ctrl_.paramSendEventMyRanking));
    }

    public void EventPointItemExchange()
    {
        CallApi("event/point_item_exchange", JsonMapper.ToJson(SystemRoot.Network_Ctrl_.paramSendEventPointItemExchange));
    }

    public void EventRanking()
    {
        CallApi("event/ranking", JsonMapper.ToJson(SystemRoot.Network_Ctrl_.paramSendEventRanking));
    }

    /// <summary>
    /// Uses the same paramSendEventSendPoint object as EventSendPoint; only the endpoint path
    /// differs.
    /// </summary>
    public void EventSendPointRanking()
    {
        CallApi("event/sendPointRanking", JsonMapper.ToJson(SystemRoot.Network_Ctrl_.paramSendEventSendPoint));
    }

    /// <summary>
    /// paramSendFriend is shared by allow, delete, reject, request and search, so whatever the
    /// previous friend call left in it is sent again unless the caller overwrites it first.
    /// </summary>
    public void FriendAllow()
    {
        CallApi("friend/allow", JsonMapper.ToJson(SystemRoot.Network_Ctrl_.paramSendFriend));
    }

    /// <summary>
    /// Same shared paramSendFriend object as FriendAllow.
    /// </summary>
    public void FriendDelete()
    {
        CallApi("friend/delete", JsonMapper.ToJson(SystemRoot.Network_Ctrl_.paramSendFriend));
    }

    public void FriendGetSNStemplate()
    {
        CallApi("friend/getSNStemplate", JsonMapper.ToJson(SystemRoot.Network_Ctrl_.paramSendUser));
    }

    /// <summary>
    /// Sends paramSendFriendListAll, a separate object from the shared paramSendFriend.
    /// </summary>
    public void FriendListAll()
    {
        CallApi("friend/listAll", JsonMapper.ToJson(SystemRoot.Network_Ctrl_.paramSendFriendListAll));
    }

    /// <summary>
    /// Uses paramSendFriendRank, not the shared paramSendFriend.
    /// </summary>
    public void FriendRanking()
    {
        CallApi("friend/ranking", JsonMapper.ToJson(SystemRoot.Network_Ctrl_.paramSendFriendRank));
    }

    /// <summary>
    /// Same shared paramSendFriend object as FriendAllow.
    /// </summary>
    public void FriendReject()
    {
        CallApi("friend/reject", JsonMapper.ToJson(SystemRoot.Network_Ctrl_.paramSendFriend));
    }

    /// <summary>
    /// Same shared paramSendFriend object as FriendAllow.
    /// </summary>
    public void FriendRequest()
    {
        CallApi("friend/request", JsonMapper.ToJson(SystemRoot.Network_Ctrl_.paramSendFriend));
    }

    /// <summary>
    /// Same shared paramSendFriend object as FriendAllow and the other friend actions.
    /// </summary>
    public void FriendSearch()
    {
        CallApi("friend/search", JsonMapper.ToJson(SystemRoot.Network_Ctrl_.paramSendFriend));
    }

    /// <summary>
    /// Random and rank-based searches both send only paramSendUser, so they differ by endpoint path
    /// alone.
    /// </summary>
    public void FriendSearchRandom()
    {
        CallApi("friend/searchRandom", JsonMapper.ToJson(SystemRoot.Network_Ctrl_.paramSendUser));
    }

    public void FriendSearchRandomByRank()
    {
        CallApi("friend/searchRandomByRank", JsonMapper.ToJson(SystemRoot.Network_Ctrl_.paramSendUser));
    }

    public void FurnitureCatalog()
    {
        CallApi("furniture/catalog", JsonMapper.ToJson(SystemRoot.Network_Ctrl_.paramSendUser));
    }

    /// <summary>
    /// Serializes paramSendFurnitureCreate whole at this moment; the caller fills it beforehand.
    /// </summary>
    public void FurnitureCreate()
    {
        CallApi("furniture/create", JsonMapper.ToJson(SystemRoot.Network_Ctrl_.paramSendFurnitureCreate));
    }

    /// <summary>
    /// Sends paramSendFurnitureExtend as the caller left it.
    /// </summary>
    public void FurnitureExtend()
    {
        CallApi("furniture/extend", JsonMapper.ToJson(SystemRoot.Network_Ctrl_.paramSendFurnitureExtend));
    }

    public void FurnitureGetPos()
    {
        CallApi("furniture/getPos", JsonMapper.ToJson(SystemRoot.Network_Ctrl_.paramSendFurnitureGetPos));
    }

    /// <summary>
    /// Serializes paramSendFurnitureSell at call time; entries added afterwards belong to the next
    /// request only.
    /// </summary>
    public void FurnitureSell()
    {
        CallApi("furniture/sell", JsonMapper.ToJson(SystemRoot.Network_Ctrl_.paramSendFurnitureSell));
    }

    /// <summary>
    /// Sends paramSendFurnitureUpdate, which the caller populates before calling.
    /// </summary>
    public void FurnitureUpdate()
    {
        CallApi("furniture/update", JsonMapper.ToJson(SystemRoot.Network_Ctrl_.paramSendFurnitureUpdate));
    }

    /// <summary>
    /// Serializes parmGachaDraw, which unlike most fields read here has no paramSend prefix.
    /// </summary>
    public void GachaDraw()
    {
        CallApi("gacha/draw", JsonMapper.ToJson(SystemRoot.Network_Ctrl_.parmGachaDraw));
    }

    /// <summary>
    /// Stone draws send paramSendGachaDrawStone, a separate object from parmGachaDraw.
    /// </summary>
    public void GachaDrawStone()
    {
        CallApi("gacha/draw_stone", JsonMapper.ToJson(SystemRoot.Network_Ctrl_.paramSendGachaDrawStone));
    }

    public void GachaListAll()
    {
        CallApi("gacha/listAll", JsonMapper.ToJson(SystemRoot.Network_Ctrl_.paramSendUser));
    }

    /// <summary>
    /// home/integrate needs only paramSendUser; the method adds nothing to it.
    /// </summary>
    public void HomeIntegrate()
    {
        CallApi("home/integrate", JsonMapper.ToJson(SystemRoot.Network_Ctrl_.paramSendUser));
    }

    public void HomeStatusAll()
    {
        CallApi("home/statusAll", JsonMapper.ToJson(SystemRoot.Network_Ctrl_.paramSendUser));
    }

    /// <summary>
    /// Sends paramSendInfoCheckBadge as filled by the caller.
    /// </summary>
    public void InfoCheckBadge()
    {
        CallApi("info/checkBadge", JsonMapper.ToJson(SystemRoot.Network_Ctrl_.paramSendInfoCheckBadge));
    }

    /// <summary>
    /// Sends paramSendPresent as filled by the caller.
    /// </summary>
    public void InfoGetPresent()
    {
        CallApi("info/getPresent", JsonMapper.ToJson(SystemRoot.Network_Ctrl_.paramSendPresent));
    }

    public void InfoNewCount()
    {
        CallApi("info/newCount", JsonMapper.ToJson(SystemRoot.Network_Ctrl_.paramSendUser));
    }

    /// <summary>
    /// Sends paramSendInfo, whose fields the caller sets first.
    /// </summary>
    public void InfoPage()
    {
        CallApi("info/page", JsonMapper.ToJson(SystemRoot.Network_Ctrl_.paramSendInfo));
    }

    public void InheritGetPassword()
    {
        CallApi("inherit/getPassword", JsonMapper.ToJson(SystemRoot.Network_Ctrl_.paramSendUser));
    }

    /// <summary>
    /// Sends paramSendSetPassword as the caller filled it; unlike UserCreate, this method writes no
    /// IDs.
    /// </summary>
    public void InheritSetPassword()
    {
        CallApi("inherit/setPassword", JsonMapper.ToJson(SystemRoot.Network_Ctrl_.paramSendSetPassword));
    }

    /// <summary>
    /// Open-stage and stage-info requests read two different objects, paramSendMapGetOpenStage and
    /// paramSendMapStageInfo.
    /// </summary>
    public void MapGetOpenStage()
    {
        CallApi("map/getOpenStage", JsonMapper.ToJson(SystemRoot.Network_Ctrl_.paramSendMapGetOpenStage));
    }

    public void MapStageInfo()
    {
        CallApi("map/stageInfo", JsonMapper.ToJson(SystemRoot.Network_Ctrl_.paramSendMapStageInfo));
    }

    public void MapWorldInfo()
    {
        CallApi("map/worldInfo", JsonMapper.ToJson(SystemRoot.Network_Ctrl_.paramSendMapWorldInfo));
    }

    public void MaterialListAll()
    {
        CallApi("material/listAll", JsonMapper.ToJson(SystemRoot.Network_Ctrl_.paramSendUser));
    }

    /// <summary>
    /// Sends paramSendMaterialSell as filled by the caller.
    /// </summary>
    public void MaterialSell()
    {
        CallApi("material/sell", JsonMapper.ToJson(SystemRoot.Network_Ctrl_.paramSendMaterialSell));
    }

    public void PickelExtend()
    {
        CallApi("pickel/extend", JsonMapper.ToJson(SystemRoot.Network_Ctrl_.paramSendPickelExtend));
    }

    /// <summary>
    /// Serializes paramSendPickelGrow at call time.
    /// </summary>
    public void PickelGrow()
    {
        CallApi("pickel/grow", JsonMapper.ToJson(SystemRoot.Network_Ctrl_.paramSendPickelGrow));
    }

    public void PickelListAll()
    {
        CallApi("pickel/listAll", JsonMapper.ToJson(SystemRoot.Network_Ctrl_.paramSendUser));
    }

    public void PickelSell()
    {
        CallApi("pickel/sell", JsonMapper.ToJson(SystemRoot.Network_Ctrl_.paramSendPickelGrow));
    }

    /// <summary>
    /// Each puzzle step (giveup, goal, start, useGem) has its own Network_Ctrl_ object; review
    /// sends only paramSendUser.
    /// </summary>
    public void PuzzleGiveup()
    {
        CallApi("puzzle/giveup", JsonMapper.ToJson(SystemRoot.Network_Ctrl_.paramSendPuzzleGiveup));
    }

    public void PuzzleGoal()
    {
        CallApi("puzzle/goal", JsonMapper.ToJson(SystemRoot.Network_Ctrl_.paramSendPuzzleGoal));
    }

    public void PuzzleReview()
    {
        CallApi("puzzle/review", JsonMapper.ToJson(SystemRoot.Network_Ctrl_.paramSendUser));
    }

    public void PuzzleStart()
    {
        CallApi("puzzle/start", JsonMapper.ToJson(SystemRoot.Network_Ctrl_.paramSendPuzzleStart));
    }

    public void PuzzleUseGem()
    {
        CallApi("puzzle/useGem", JsonMapper.ToJson(SystemRoot.Network_Ctrl_.paramSendPuzzleUseGem));
    }

    /// <summary>
    /// Sends paramSendQuestionAnswer as filled by the caller.
    /// </summary>
    public void QuestionAnswer()
    {
        CallApi("question/answer", JsonMapper.ToJson(SystemRoot.Network_Ctrl_.paramSendQuestionAnswer));
    }

    /// <summary>
    /// Check and set both send paramSendRewardAchieve, so one filled object can drive both calls
    /// without being rebuilt.
    /// </summary>
    public void RewardCheckAchieve()
    {
        CallApi("reward/checkAchieve", JsonMapper.ToJson(SystemRoot.Network_Ctrl_.paramSendRewardAchieve));
    }

    public void RewardListAll()
    {
        CallApi("reward/listAll", JsonMapper.ToJson(SystemRoot.Network_Ctrl_.paramSendUser));
    }

    /// <summary>
    /// Same paramSendRewardAchieve object as RewardCheckAchieve.
    /// </summary>
    public void RewardSetAchieve()
    {
        CallApi("reward/setAchieve", JsonMapper.ToJson(SystemRoot.Network_Ctrl_.paramSendRewardAchieve));
    }

    public void ShopListAll()
    {
        CallApi("shop/listAll", JsonMapper.ToJson(SystemRoot.Network_Ctrl_.paramSendUser));
    }

    /// <summary>
    /// Init sends paramSendSystemInit, while SystemStart below sends only paramSendUser.
    /// </summary>
    public void SystemInit()
    {
        CallApi("system/init", JsonMapper.ToJson(SystemRoot.Network_Ctrl_.paramSendSystemInit));
    }

    public void SystemStart()
    {
        CallApi("system/start", JsonMapper.ToJson(SystemRoot.Network_Ctrl_.paramSendUser));
    }

    public void TutorialListAll()
    {
        CallApi("tutorial/listAll", JsonMapper.ToJson(SystemRoot.Network_Ctrl_.paramSendUser));
    }

    /// <summary>
    /// Sends paramSendTutorialSetAchieve, which the caller fills first.
    /// </summary>
    public void TutorialSetAchieve()
    {
        CallApi("tutorial/setAchieve", JsonMapper.ToJson(SystemRoot.Network_Ctrl_.paramSendTutorialSetAchieve));
    }

    public void TutorialTipsListAll()
    {
        CallApi("tutorial/tipsListAll", JsonMapper.ToJson(SystemRoot.Network_Ctrl_.paramSendUser));
    }

    /// <summary>
    /// Overwrites user_id, device_uuid and os_type with values from Network_Cmn just before
    /// serializing, so anything the caller put in those three fields is replaced.
    /// </summary>
    public void UserCreate()
    {
        // These assignments must come before the ToJson call below, or the request would carry the
        // old values.
        SystemRoot.Network_Ctrl_.paramSendUserCreate.user.user_id = Network_Cmn.GetGUID();
        SystemRoot.Network_Ctrl_.paramSendUserCreate.user.device_uuid = Network_Cmn.GetUUID();
        SystemRoot.Network_Ctrl_.paramSendUserCreate.user.os_type = Network_Cmn.GetPlatformID();
        CallApi("user/create", JsonMapper.ToJson(SystemRoot.Network_Ctrl_.paramSendUserCreate));
    }

    /// <summary>
    /// Each user/log and user/set endpoint below reads its own dedicated Network_Ctrl_ object.
    /// </summary>
    public void UserInvite()
    {
        CallApi("user/invite", JsonMapper.ToJson(SystemRoot.Network_Ctrl_.paramSendUserInvite));
    }

    public void UserLogMovie()
    {
        CallApi("user/logMovie", JsonMapper.ToJson(SystemRoot.Network_Ctrl_.paramSendUserLogMovie));
    }

    public void UserLogSNS()
    {
        CallApi("user/logSNS", JsonMapper.ToJson(SystemRoot.Network_Ctrl_.paramSendUserLogSNS));
    }

    public void UserLoginBonusList()
    {
        CallApi("user/loginBonusList", JsonMapper.ToJson(SystemRoot.Network_Ctrl_.paramSendUser));
    }

    /// <summary>
    /// Sends paramSendUserRecoveryStamina as filled by the caller.
    /// </summary>
    public void UserRecoveryStamina()
    {
        CallApi("user/recoveryStamina", JsonMapper.ToJson(SystemRoot.Network_Ctrl_.paramSendUserRecoveryStamina));
    }

    public void UserSetBirthday()
    {
        CallApi("user/setBirthday", JsonMapper.ToJson(SystemRoot.Network_Ctrl_.paramSendUserSetBirthday));
    }

    public void UserSetDeviceToken()
    {
        CallApi("user/setDeviceToken", JsonMapper.ToJson(SystemRoot.Network_Ctrl_.paramSendUserSetDeviceToken));
    }

    public void UserSetExtcoop()
    {
        CallApi("user/setExtcoop", JsonMapper.ToJson(SystemRoot.Network_Ctrl_.paramSendUserSetExtcoop));
    }

    public void UserSetName()
    {
        CallApi("user/setName", JsonMapper.ToJson(SystemRoot.Network_Ctrl_.paramSendUserSetName));
    }

    public void UserSetProfile()
    {
        CallApi("user/setProfile", JsonMapper.ToJson(SystemRoot.Network_Ctrl_.paramSendUserSetProfile));
    }

    /// <summary>
    /// Refreshes only user_id and os_type; every other field is sent as the caller left it.
    /// </summary>
    public void UserStartLogin()
    {
        SystemRoot.Network_Ctrl_.paramSendUserStartLogin.user.user_id = Network_Cmn.GetGUID();
        SystemRoot.Network_Ctrl_.paramSendUserStartLogin.user.os_type = Network_Cmn.GetPlatformID();
        CallApi("user/startLogin", JsonMapper.ToJson(SystemRoot.Network_Ctrl_.paramSendUserStartLogin));
    }

    public void UserStatusAll()
    {
        CallApi("user/statusAll", JsonMapper.ToJson(SystemRoot.Network_Ctrl_.paramSendUser));
    }

    /// <summary>
    /// Sends paramSendRewardCountUpAchieve, separate from the object used by the check and set
    /// calls.
    /// </summary>
    public void RewardCountUpAchieve()
    {
        CallApi("reward/countUpAchieve", JsonMapper.ToJson(SystemRoot.Network_Ctrl_.paramSendRewardCountUpAchieve));
    }

    /// <summary>
    /// Sends paramSendFriendSearchExtcoop, not the shared paramSendFriend.
    /// </summary>
    public void FriendSearchExtcoop()
    {
        CallApi("friend/searchExtcoop", JsonMapper.ToJson(SystemRoot.Network_Ctrl_.paramSendFriendSearchExtcoop));
    }

    /// <summary>
    /// Sends paramSendGachaDrawPickelExchange, separate from the other gacha objects.
    /// </summary>
    public void GachaDrawPickelExchange()
    {
        CallApi("gacha/draw_pickel_exchange", JsonMapper.ToJson(SystemRoot.Network_Ctrl_.paramSendGachaDrawPickelExchange));
    }

    /// <summary>
    /// Buy and the payment-limit check send the same paramSendShop object.
    /// </summary>
    public void ShopBuy()
    {
        CallApi("shop/buy", JsonMapper.ToJson(SystemRoot.Network_Ctrl_.paramSendShop));
    }

    /// <summary>
    /// Same paramSendShop object as ShopBuy.
    /// </summary>
    public void ShopPaymentLimit()
    {
        CallApi("shop/paymentLimit", JsonMapper.ToJson(SystemRoot.Network_Ctrl_.paramSendShop));
    }

    public void EventSendPoint()
    {
        CallApi("event/sendPoint", JsonMapper.ToJson(SystemRoot.Network_Ctrl_.paramSendEventSendPoint));
    }

    /// <summary>
    /// Sends paramSendEventSendContestScore as filled by the caller.
    /// </summary>
    public void EventSendContestScore()
    {
        CallApi("event/sendContestScore", JsonMapper.ToJson(SystemRoot.Network_Ctrl_.paramSendEventSendContestScore));
    }

    /// <summary>
    /// Sends paramSendEventGiftReceiveList as filled by the caller.
    /// </summary>
    public void EventGiftReceiveList()
    {
        CallApi("event/giftReceiveList", JsonMapper.ToJson(SystemRoot.Network_Ctrl_.paramSendEventGiftReceiveList));
    }

    /// <summary>
    /// Sends paramSendSerialSetCode, which the caller fills first.
    /// </summary>
    public void SerialSetCode()
    {
        CallApi("serial/setCode", JsonMapper.ToJson(SystemRoot.Network_Ctrl_.paramSendSerialSetCode));
    }

    /// <summary>
    /// Sends paramSendTutorialGiveStone as filled by the caller.
    /// </summary>
    public void TutorialGiveStone()
    {
        CallApi("tutorial/giveStone", JsonMapper.ToJson(SystemRoot.Network_Ctrl_.paramSendTutorialGiveStone));
    }

    /// <summary>
    /// Posts paramSetTokenCount to user/setTokenCount exactly as the caller filled it.
    /// </summary>
    public void SetTokenCounter()
    {
        CallApi("user/setTokenCount", JsonMapper.ToJson(SystemRoot.Network_Ctrl_.paramSetTokenCount));
    }

    /// <summary>
    /// Copies rsv_player_id into player_id and sets os_type before serializing, so the request
    /// carries the stored player id rather than one the caller set.
    /// </summary>
    public void GetTokenCountList()
    {
        SystemRoot.Network_Ctrl_.paramGetTokenCountList.user.player_id = SystemRoot.Network_Ctrl_.rsv_player_id;
        SystemRoot.Network_Ctrl_.paramGetTokenCountList.user.os_type = Network_Cmn.GetPlatformID();
        CallApi("user/getTokenCountList", JsonMapper.ToJson(SystemRoot.Network_Ctrl_.paramGetTokenCountList));
    }

    /// <summary>
    /// Sends paramResetGacha as filled by the caller.
    /// </summary>
    public void GachaReset()
    {
        CallApi("gacha/reset", JsonMapper.ToJson(SystemRoot.Network_Ctrl_.paramResetGacha));
    }

    /// <summary>
    /// The trade endpoints go through ChangeShop-named methods: list sends paramChangeShop and buy
    /// sends paramChangeShopBuy.
    /// </summary>
    public void GetChangeShopList()
    {
        CallApi("trade/list", JsonMapper.ToJson(SystemRoot.Network_Ctrl_.paramChangeShop));
    }

    public void GetChangeShopBuy()
    {
        CallApi("trade/buy", JsonMapper.ToJson(SystemRoot.Network_Ctrl_.paramChangeShopBuy));
    }

    /// <summary>
    /// Sends paramSendQuestionInfo, separate from the object used for answers.
    /// </summary>
    public void QuestionInfo()
    {
        CallApi("question/info", JsonMapper.ToJson(SystemRoot.Network_Ctrl_.paramSendQuestionInfo));
    }

    #region Private
    /// <summary>
    /// WEBAPI呼び出し
    /// </summary>
    private void CallApi(string APIName, string JsonString)
    {
        // Clearing the error code first means a code left by an earlier request is gone before
        // this one starts.
        m_errorCode = EErrorCode.eNone;
        // Runs after the error reset and before CallAPI, so the request begins with Network_Cmn in
        // its reset state.
        Network_Cmn.ResetData();
        // Passes the path and JSON through unchanged, with true as the third argument on every
        // call.
        CallAPI(APIName, JsonString, true);
    }

    #endregion
}
