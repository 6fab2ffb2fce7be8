/*
 * Each public call method follows one pattern. It fills a reused send object, then Send stores the
 * Network_Base route and a reader lambda and posts the request. OnSucceed records the answer's
 * code, runs the reader, closes the dialog and finishes, while OnError picks a dialog by Code and
 * finishes with an error. Only one call is tracked at a time, through request_, receive_ and
 * OnConnectFinished. The readers share the Apply helpers, which copy answer blocks into UserInfo
 * and the other managers. ApplyUser consults goalItems_ so that a puzzle goal answer leaves rank,
 * experience and gold untouched.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;

/// <summary>
/// The game's side of the server API, on the "Network" object. Each call fills its send object
/// (common user block included) and posts it through Network (Network_Base); when the answer
/// arrives it is read into the receive object of that call and its data is put into the game's
/// state. Screens poll NetworkConnect_END()/Status/Code; a failed call goes to OnError, which
/// Network_Base reaches through its error delegate.
/// </summary>
public class Network_Ctrl : MonoBehaviour
{
	// サーバー切り捨て中: the service end date the server announced has passed.
	public static bool IsServerRemoval
	{
		// True only when a non-empty value is stored under KEY_SERVER_REMOVAL_DATE and
		// GameCommon.ServerRemovalDate is not later than the current server time. The stored
		// string is only tested for emptiness here, not parsed.
		get { return PlayerPrefs.GetString(KEY_SERVER_REMOVAL_DATE, string.Empty) != string.Empty && GameCommon.ServerRemovalDate <= Common.nowServerTime; }
	}
	private static readonly string KEY_SERVER_REMOVAL_DATE = "KEY_SERVER_REMOVAL_DATE";

	/// <summary>
	/// Created together with the component. Awake gives it the success and error handlers before
	/// any call is posted.
	/// </summary>
	public Network_Base Network = new Network_Base();

	/// <summary>
	/// Player id written into requests built by SetRequestUser. It stays 0 until ApplyUser sees a
	/// player_id above 0 in some answer.
	/// </summary>
	public int rsv_player_id;
	/// <summary>
	/// CONNECT from the moment a call is posted, then OK or ERR once Finish runs. Screens waiting
	/// on a call read this.
	/// </summary>
	public ENetworkStatus Status = ENetworkStatus.OK;
	/// <summary>
	/// Reset to OK for each post. OnSucceed sets it from the answer's api.code, so it can hold a
	/// non-OK outcome while Status is OK.
	/// </summary>
	public ENetworkCode Code = ENetworkCode.OK;
	// Called once with Code when the current call ends, then cleared.
	public System.Action<ENetworkCode> OnConnectFinished;
	/// <summary>
	/// Cleared when EventRanking starts and set only at the end of its reader, so it stays false
	/// after a failed ranking call.
	/// </summary>
	public bool isEnd_SetRanking;
	/// <summary>
	/// Until the first gift list arrives it holds the default DateTime, and the first list is
	/// compared against that value.
	/// </summary>
	private System.DateTime giftListTime_;	// when the gift list was last received: later gifts show as new

	#region 送信データ
	/// <summary>
	/// Shared by the calls that send nothing but the common user block. SetRequestParameter refills
	/// that block before each use.
	/// </summary>
	public CPostUser paramSendUser = new CPostUser();
	public CPostSystemInit paramSendSystemInit = new CPostSystemInit();
	public CPostUserCreate paramSendUserCreate = new CPostUserCreate();
	public CPostUserStartLogin paramSendUserStartLogin = new CPostUserStartLogin();
	public CPostUserInvite paramSendUserInvite = new CPostUserInvite();
	public CPostUserLogMovie paramSendUserLogMovie = new CPostUserLogMovie();
	public CPostUserLogSNS paramSendUserLogSNS = new CPostUserLogSNS();
	public CPostUserRecoveryStamina paramSendUserRecoveryStamina = new CPostUserRecoveryStamina();
	public CPostUserSetBirthday paramSendUserSetBirthday = new CPostUserSetBirthday();
	public CPostUserSetDeviceToken paramSendUserSetDeviceToken = new CPostUserSetDeviceToken();
	public CPostUserSetExtcoop paramSendUserSetExtcoop = new CPostUserSetExtcoop();
	public CPostUserSetName paramSendUserSetName = new CPostUserSetName();
	public CPostUserSetProfile paramSendUserSetProfile = new CPostUserSetProfile();
	public CPostInheritSetPassword paramSendSetPassword = new CPostInheritSetPassword();
	public CPostConfigSetStatus paramSendConfigSetStatus = new CPostConfigSetStatus();
	public CPostApplauseSend paramSendApplauseSend = new CPostApplauseSend();
	public CPostDMissionAchieve paramSendDMissionSetA = new CPostDMissionAchieve();
	public CPostRewardAchieve paramSendRewardAchieve = new CPostRewardAchieve();
	public CPostRewardSetAchieve paramSendRewardCountUpAchieve = new CPostRewardSetAchieve();
	public CPostEventBase paramSendEventInfo = new CPostEventBase();
	public CPostEventIsReward paramSendEventIsReward = new CPostEventIsReward();
	public CPostEventListAll paramSendEventListAll = new CPostEventListAll();
	public CPostEventBase paramSendEventLoginBonusList = new CPostEventBase();
	public CPostEventBase paramSendEventMyRanking = new CPostEventBase();
	public CPostEventPointItemExchange paramSendEventPointItemExchange = new CPostEventPointItemExchange();
	public CPostEventRanking paramSendEventRanking = new CPostEventRanking();
	public CPostEventSendPoint paramSendEventSendPoint = new CPostEventSendPoint();
	public CParamEventGetPoint paramSendEventSendContestScore = new CParamEventGetPoint();
	public CPostEventBase paramSendEventGiftReceiveList = new CPostEventBase();
	public CPostFriend paramSendFriend = new CPostFriend();
	public CPostFriendListAll paramSendFriendListAll = new CPostFriendListAll();
	public CPostFriendRanking paramSendFriendRank = new CPostFriendRanking();
	public CPostUserSetExtcoop paramSendFriendSearchExtcoop = new CPostUserSetExtcoop();
	public CPostFurnitureCreate paramSendFurnitureCreate = new CPostFurnitureCreate();
	public CPostFurnitureExtend paramSendFurnitureExtend = new CPostFurnitureExtend();
	public CPostFurnitureGetPos paramSendFurnitureGetPos = new CPostFurnitureGetPos();
	public CPostFurnitureSell paramSendFurnitureSell = new CPostFurnitureSell();
	public CPostFurnitureUpdate paramSendFurnitureUpdate = new CPostFurnitureUpdate();
	public CPostGachaDraw parmGachaDraw = new CPostGachaDraw();
	public CPostGachaDrawStone paramSendGachaDrawStone = new CPostGachaDrawStone();
	public CPostGachaDrawPickelExchange paramSendGachaDrawPickelExchange = new CPostGachaDrawPickelExchange();
	/// <summary>
	/// The gacha reset request reuses the stone draw's send type, and only gacha_id is set on it.
	/// </summary>
	public CPostGachaDrawStone paramResetGacha = new CPostGachaDrawStone();
	public CPostInfoCheckBadge paramSendInfoCheckBadge = new CPostInfoCheckBadge();
	public CPostInfoGetPresent paramSendPresent = new CPostInfoGetPresent();
	public CPostInfoPage paramSendInfo = new CPostInfoPage();
	public CPostMapGetOpenStage paramSendMapGetOpenStage = new CPostMapGetOpenStage();
	public CPostMapStageInfo paramSendMapStageInfo = new CPostMapStageInfo();
	public CPostWorldInfo paramSendMapWorldInfo = new CPostWorldInfo();
	public CPostMaterialSell paramSendMaterialSell = new CPostMaterialSell();
	public CPostPickelExtend paramSendPickelExtend = new CPostPickelExtend();
	public CPostPickelGrow paramSendPickelGrow = new CPostPickelGrow();
	public CPostPuzzleStart paramSendPuzzleStart = new CPostPuzzleStart();
	public CPostPuzzleGoal paramSendPuzzleGoal = new CPostPuzzleGoal();
	public CPostPuzzleGiveup paramSendPuzzleGiveup = new CPostPuzzleGiveup();
	public CPostPuzzleUseGem paramSendPuzzleUseGem = new CPostPuzzleUseGem();
	public CParamQuestionnaire_Send paramSendQuestionInfo = new CParamQuestionnaire_Send();
	public CPostQuestionAnswer paramSendQuestionAnswer = new CPostQuestionAnswer();
	public CParamSerial paramSendSerialSetCode = new CParamSerial();
	public CParamShop paramSendShop = new CParamShop();
	public CPostTutorialSetAchieve paramSendTutorialSetAchieve = new CPostTutorialSetAchieve();
	/// <summary>
	/// The tutorial stone gift sends only the user block, but in its own object.
	/// </summary>
	public CPostUser paramSendTutorialGiveStone = new CPostUser();
	public CParamSendEventToken paramSetTokenCount = new CParamSendEventToken();
	public CParamGetTokenCountList paramGetTokenCountList = new CParamGetTokenCountList();
	// trade/list and trade/buy send these and get their answers back in them.
	public CParamChangeShop paramChangeShop = new CParamChangeShop();
	public CParamChangeShopBuy paramChangeShopBuy = new CParamChangeShopBuy();
	#endregion

	#region 受信データ
	/// <summary>
	/// Readers such as those of SystemInit, GachaListAll and the friend searches assign a freshly
	/// parsed object here. A reference taken before a call therefore keeps the earlier answer, so
	/// read the field again after the call ends.
	/// </summary>
	public CParamReceiveSystemInit paramReceiveSystemInit = new CParamReceiveSystemInit();
	public CParamSystemStart paramReceiveSystemStart = new CParamSystemStart();
	public CParamTips paramTutorialTipsListAll = new CParamTips();
	public CParamSerial paramReceiveSerialSetCode = new CParamSerial();
	public CParamPuzzle paramReceivePuzzleStart = new CParamPuzzle();
	public CParamPuzzle paramReceivePuzzleGoal = new CParamPuzzle();
	public CParamWorldInfo paramReceiveMapWorldInfo = new CParamWorldInfo();
	public CParamFriend paramReceiveFriendListAll = new CParamFriend();
	public CParamFriend paramReceiveFriendSearch = new CParamFriend();
	public CParamFriend paramReceiveFriendRandom = new CParamFriend();
	public CParamFriend paramReceiveFriendRandomByRank = new CParamFriend();
	public CParamFriend paramReceiveFriendSearchExtcoop = new CParamFriend();
	public CParamFriendRanking paramReceiveFriendRanking = new CParamFriendRanking();
	public CParamUser paramReceiveApplauseSend = new CParamUser();
	public CParamRewardListAll paramReceiveRewardCheckAchieve = new CParamRewardListAll();
	public CParamGacha paramReceiveGacha = new CParamGacha();
	public CParamShop paramReceiveShop = new CParamShop();
	public CParamBanner paramReceiveGachaBanner = new CParamBanner();
	public CParamBanner paramReceiveHomeBanner = new CParamBanner();
	public CParamInfo paramReceiveInfoGetNewBadge = new CParamInfo();
	public CParamInfo paramReceiveInfoPage = new CParamInfo();
	public CParamHomeStatauAll paramHomeStatus = new CParamHomeStatauAll();
	public CParamGachaDrawPickelExchange gacha_pickel = new CParamGachaDrawPickelExchange();
	#endregion

	// The Network_Base route of the current call (sent again on retry), and what reads its answer.
	private System.Action request_;
	/// <summary>
	/// Kept so that NetworkConnect_RETRY can post the same route again and the later answer is read
	/// by the same reader.
	/// </summary>
	private System.Action receive_;
	// The items of the stage reported with puzzle/goal. SceneResult adds its gold, exp (with the
	// rank it makes) and materials to UserInfo itself: they stay as before the goal until it
	// clears PuzzleResultSave, or until user/statusAll (two of its ways to the home don't clear it).
	private List<PuzzleGame.GetItem> goalItems_;

	/// <summary>
	/// OnError is handed over by name together with this GameObject, so renaming that method also
	/// means changing this string.
	/// </summary>
	void Awake()
	{
		Network.SetDelegate(OnSucceed);
		Network.SetErrorDelegate(gameObject, "OnError");
	}

	#region 通信状態
	/// <summary>
	/// This is the same test as NetworkConnect_OK: it is true only when Status is OK. It is false
	/// while a call is in flight and after a failure, and NetworkConnect_ERR tells the failure
	/// apart.
	/// </summary>
	public bool NetworkConnect_END()
	{
		return Status == ENetworkStatus.OK;
	}

	public bool NetworkConnect_OK()
	{
		return Status == ENetworkStatus.OK;
	}

	public bool NetworkConnect_ERR()
	{
		return Status == ENetworkStatus.ERR;
	}

	/// <summary>
	/// Posts the current call again, as built (the retry dialog's button).
	/// </summary>
	public void NetworkConnect_RETRY()
	{
		// Status and Code are reset before posting. If no answer comes back, OnError then sees
		// Code OK and offers another retry.
		Status = ENetworkStatus.CONNECT;
		Code = ENetworkCode.OK;
		SystemRoot.Network_Dialog_.Open(Network_Dialog.eDialogType.NONE);
		// request_ is set by Send; before any Send has run it is null.
		request_();
	}

	/// <summary>
	/// The first post and each retry both go through NetworkConnect_RETRY. A second Send before the
	/// first answer replaces request_ and receive_, so the earlier answer would then be read by the
	/// later call's reader.
	/// </summary>
	private void Send(System.Action request, System.Action receive)
	{
		request_ = request;
		receive_ = receive;
		NetworkConnect_RETRY();
	}

	// An answer can also carry an outcome code with status 0 (e.g. an unknown invite code); the
	// screens read it from Code after NetworkConnect_END().
	private void OnSucceed()
	{
		// Code is read from api.code with LitJson's int conversion before the reader runs, so both
		// the reader and OnConnectFinished see it.
		Code = (ENetworkCode)(int)Network.ResultJson["api"]["code"];
		// Runs the stored reader, which parses Network.ResultText itself.
		receive_();
		SystemRoot.Network_Dialog_.Close();
		Finish(ENetworkStatus.OK);
	}

	// Network_Base's error delegate. Code is still OK when no answer came (time-out, HTTP error):
	// that one can be retried. An answer with an error code is left to the screen.
	private void OnError(INetwork_Base network)
	{
		Debug.Log("API error " + Code + ": " + network.ErrorMessage);
		// Code OK (no answer) offers RETRY. A parse error shows UNKNOWN_ERROR, and an expired
		// session sends the player back to startup. Any other code just closes the dialog and is
		// left to the screen.
		switch (Code)
		{
		case ENetworkCode.OK:
			SystemRoot.Network_Dialog_.Open(Network_Dialog.eDialogType.RETRY);
			break;
		case ENetworkCode.JSON_PARSE_ERROR:
			SystemRoot.Network_Dialog_.Open(Network_Dialog.eDialogType.UNKNOWN_ERROR);
			break;
		case ENetworkCode.eErrorId_Session_has_Expired:
			SystemRoot.Network_Dialog_.Open(Network_Dialog.eDialogType.GO_STARTUP);
			break;
		default:
			SystemRoot.Network_Dialog_.Close();
			break;
		}
		// Status becomes ERR in every branch, and then OnConnectFinished gets the code.
		Finish(ENetworkStatus.ERR);
	}

	private void Finish(ENetworkStatus status)
	{
		// Status is set before the callback runs, so the callback sees the final state.
		Status = status;
		if (OnConnectFinished != null)
		{
			// The callback is taken out and cleared before it is invoked. A callback that starts
			// the next call and registers a new OnConnectFinished therefore keeps that new one.
			System.Action<ENetworkCode> callback = OnConnectFinished;
			OnConnectFinished = null;
			callback(Code);
		}
	}

	private T Receive<T>()
	{
		// Parses the whole answer text on each call. The readers of user/startLogin parse the same
		// text into two different types this way.
		return JsonMapper.ToObject<T>(Network.ResultText);
	}

	// Answers that only change the user block.
	private void ReceiveUser()
	{
		ApplyUser(Receive<CParamUser>().user);
	}

	// The common user block of a request built on a receive class.
	private void SetRequestUser(CAPIData_User user, CAPIData_Session session)
	{
		// Used for send objects that are receive classes without SetRequestParameter. The player
		// id comes from rsv_player_id, which is 0 before any answer supplied one, and the session
		// id comes from Network.
		user.player_id = rsv_player_id;
		session.id = Network.SessionID;
	}
	#endregion

	#region system / user
	public void SystemInit(int clientVersion)
	{
		paramSendSystemInit.sendSystemInit.client_version = clientVersion;
		paramSendSystemInit.sendSystemInit.os_type = Network_Cmn.GetPlatformID();
		Send(Network.SystemInit, () => paramReceiveSystemInit = Receive<CParamReceiveSystemInit>());
	}

	public void SystemStart()
	{
		paramSendUser.SetRequestParameter();
		Send(Network.SystemStart, () =>
		{
			paramReceiveSystemStart = Receive<CParamSystemStart>();
			CAPIData_SystemStart system = paramReceiveSystemStart.system;
			UserInfo.Option.KiyakuURL = system.url_kiyaku;
			UserInfo.Option.HelpURL = system.url_help;
			UserInfo.Option.CreditURL = system.url_credit;
			UserInfo.Option.ReferenceURL = system.url_contact;
			SystemRoot.AssetManagerScript.BundleURL = system.url_assets;
			// These addresses are kept for later screens. UserStatusAll also restores MovieURLBase
			// from this saved answer.
			GameCommon.MovieURLBase = system.url_movie;
		});
	}

	public void UserCreate()
	{
		paramSendUserCreate.SetRequestParameter();
		Send(Network.UserCreate, ReceiveUser);
	}

	public void UserStartLogin()
	{
		Send(Network.UserStartLogin, () =>
		{
			// ReceiveTutorialFlag applies the user block and tutorial flags first. The same text
			// is then read again as CParamUserStartLogin for the config and system blocks.
			ReceiveTutorialFlag();
			CParamUserStartLogin param = Receive<CParamUserStartLogin>();
			// Volumes arrive as 0 to 100 and are stored as 0 to 1, so 75 becomes 0.75;
			// ConfigSetStatus converts back.
			UserInfo.Option.BgmVolume = param.config.bgm / 100f;
			UserInfo.Option.SeVolume = param.config.se / 100f;
			UserInfo.Option.Safe = param.config.payment;
			UserInfo.Option.StaminaPush = param.config.push_stamina;
			UserInfo.Option.InfoPush = param.config.push_info;
			UserInfo.Option.HomeIcon = param.config.homeicon;
			GameCommon.PurchaseReturnInfo = param.system.info;
			// 返金対応中 once the server names the service end date.
			GameCommon.IsServiceEnd = !string.IsNullOrEmpty(param.system.info.service_end_date);
			// When service_end_date is empty, ServerRemovalDate keeps its earlier value. Otherwise
			// it is converted with GameCommon.DefaultServerRemovalDate passed as the fallback
			// argument.
			if (GameCommon.IsServiceEnd)
			{
				GameCommon.ServerRemovalDate = Common.ConvertToDateTime(param.system.info.service_end_date, GameCommon.DefaultServerRemovalDate);
			}
		});
	}

	public void UserStatusAll()
	{
		paramSendUser.SetRequestParameter();
		Send(Network.UserStatusAll, () =>
		{
			CParamStatusAll param = Receive<CParamStatusAll>();
			// Cleared before ApplyUser, so rank, exp and gold are taken from this answer again
			// after a puzzle goal had held them back.
			goalItems_ = null;
			ApplyUser(param.user);
			ApplyPickel(param.pickel);
			ApplyMaterial(param.material);
			ApplyFurniturePos(param.furniturePos);
			ApplyFurniture(param.furniture);
			// The title clears the movie list and address (GameCommon.MovieClear) before it asks for the status.
			if (GameCommon.MovieURLBase == string.Empty)
			{
				// Only an exactly empty string triggers this. The address then comes from the
				// SystemStart answer saved earlier, and the movie list is taken from MasterData
				// again.
				GameCommon.MovieURLBase = paramReceiveSystemStart.system.url_movie;
				GameCommon.MovieFileInfo = MasterData.Movie;
			}
			// Applied only when positive, overriding the grade that ApplyUser just set from the
			// status block.
			if (param.room.room_grade_max > 0) UserInfo.RoomGrade = UserInfo.ServerRoomGrade = param.room.room_grade_max;
			// The status answer carries no event block, so worlds get no material or exp bonus
			// from here.
			if (param.world.list != null) ApplyWorld(param.world, null);
			// Converts percent to a multiplier: furniture_bonus 150 gives 1.5.
			UserInfo.SbFurnitureMf = param.scoreBonus.furniture_bonus / 100f;
		});
	}

	public void UserInvite(string code)
	{
		paramSendUserInvite.SetRequestParameter();
		paramSendUserInvite.user.status.invite_code = code;
		Send(Network.UserInvite, ReceiveUser);
	}

	public void UserLogMovie(string fileName)
	{
		paramSendUserLogMovie.SetRequestParameter();
		paramSendUserLogMovie.log.file_name = fileName;
		// The answer is parsed and dropped, so only Code and Status tell the outcome.
		Send(Network.UserLogMovie, () => Receive<CParamLog>());
	}

	public void UserLoginBonusList()
	{
		paramSendUser.SetRequestParameter();
		Send(Network.UserLoginBonusList, () =>
		{
			CParamLoginBonus param = Receive<CParamLoginBonus>();
			LoginBonusInfo bonus = UserInfo.LoginBonus;
			bonus.dayNum = param.lbonus.days;
			bonus.newStamp = param.lbonus.stamp;
			// Cleared before the null check, so an answer without a list leaves no days.
			bonus.data.Clear();
			if (param.lbonus.list == null) return;
			foreach (apiData_LoginBonus data in param.lbonus.list)
			{
				LoginBonusData day = new LoginBonusData(data.day, data.type, data.item_id, data.num);
				day.isStanp = data.is_get;
				bonus.data.Add(day);
			}
		});
	}

	public void UserRecoveryStamina(bool useFreeJem)
	{
		paramSendUserRecoveryStamina.SetRequestParameter();
		// purchase_type is 2 when free gems are used and 1 otherwise.
		paramSendUserRecoveryStamina.user.purchase_type = useFreeJem ? 2 : 1;
		Send(Network.UserRecoveryStamina, ReceiveUser);
	}

	public void UserSetDeviceToken(string token)
	{
		paramSendUserSetDeviceToken.SetRequestParameter();
		paramSendUserSetDeviceToken.user.device_token = token;
		Send(Network.UserSetDeviceToken, ReceiveUser);
	}

	public void UserSetExtcoop(GameCommon.eExtCoopID id, GameCommon.eExtCoopStatus status, string snsId, string snsName)
	{
		paramSendUserSetExtcoop.SetRequestParameter();
		paramSendUserSetExtcoop.user.extcoop.extcoop_id = (int)id;
		paramSendUserSetExtcoop.user.extcoop.is_coop = (int)status;
		paramSendUserSetExtcoop.user.extcoop.sns_id = snsId;
		paramSendUserSetExtcoop.user.extcoop.sns_name = snsName;
		Send(Network.UserSetExtcoop, ReceiveUser);
	}

	public void UserSetName(string name)
	{
		paramSendUserSetName.SetRequestParameter();
		paramSendUserSetName.user.name = name;
		// The name is not applied from this answer; only the NG word flag is read.
		Send(Network.UserSetName, ReceiveNameCheck);
	}

	public void UserSetProfile(string comment, string name, int facebookShow)
	{
		paramSendUserSetProfile.SetRequestParameter();
		paramSendUserSetProfile.user.message = comment;
		paramSendUserSetProfile.user.name = name;
		paramSendUserSetProfile.user.facebook_show_flg = facebookShow;
		Send(Network.UserSetProfile, ReceiveNameCheck);
	}

	// The server's verdict on the name and comment sent; the screens store them once accepted.
	private void ReceiveNameCheck()
	{
		UserInfo.NGWardFlag = Receive<CParamUser>().user.ng_word_flag;
	}

	public void InheritGetPassword()
	{
		paramSendUser.SetRequestParameter();
		Send(Network.InheritGetPassword, ReceiveUser);
	}

	public void InheritSetPassword(string password)
	{
		paramSendSetPassword.SetRequestParameter();
		// The GUID and the device UUID are sent with the password, on top of the common block.
		paramSendSetPassword.user.user_id = Network_Cmn.GetGUID();
		paramSendSetPassword.user.device_uuid = Network_Cmn.GetUUID();
		paramSendSetPassword.user.inherit.password = password;
		Send(Network.InheritSetPassword, ReceiveUser);
	}

	public void ConfigSetStatus(double bgm, double se, int staminaPush, int infoPush, int safe, int homeIcon)
	{
		paramSendConfigSetStatus.SetRequestParameter();
		CPostConfigSetStatus.CPostConfig config = paramSendConfigSetStatus.config;
		// Math.Round rounds halves to even, so 0.8 gives 80 and 0.125 gives 12.5, which becomes
		// 12.
		config.bgm = (int)System.Math.Round(bgm * 100);
		config.se = (int)System.Math.Round(se * 100);
		config.push_stamina = staminaPush;
		config.push_info = infoPush;
		config.payment = safe;
		config.homeicon = homeIcon;
		Send(Network.ConfigSetStatus, () =>
		{
			ApplyUser(Receive<CParamConfig>().user);
			// The push and home icon options are stored from the values sent, not from the answer.
			// The volumes and payment setting are not stored here.
			UserInfo.Option.StaminaPush = staminaPush;
			UserInfo.Option.InfoPush = infoPush;
			UserInfo.Option.HomeIcon = homeIcon;
		});
	}

	public void SerialSetCode(string serialCode, string campaignCode)
	{
		// The serial send object is a receive class, so SetRequestUser fills its user and session.
		SetRequestUser(paramSendSerialSetCode.user, paramSendSerialSetCode.session);
		paramSendSerialSetCode.serial.serial_code = serialCode;
		paramSendSerialSetCode.serial.campaign_code = campaignCode;
		Send(Network.SerialSetCode, () =>
		{
			paramReceiveSerialSetCode = Receive<CParamSerial>();
			ApplyUser(paramReceiveSerialSetCode.user);
		});
	}

	// AdjustManager fills paramSetTokenCount.token first.
	public void SetTokenCounter()
	{
		SetRequestUser(paramSetTokenCount.user, paramSetTokenCount.session);
		Send(Network.SetTokenCounter, () => ApplyUser(Receive<CParamSendEventToken>().user));
	}

	public void GetTokenCountList()
	{
		// Only the session id is sent; no player id goes with this request.
		paramGetTokenCountList.session.id = Network.SessionID;
		Send(Network.GetTokenCountList, () =>
		{
			CParamGetTokenCountList param = Receive<CParamGetTokenCountList>();
			// A missing token list leaves EventCountManager as it was.
			if (param.token.token_list != null) EventCountManager.getInstance().SetTokenList(param.token.token_list);
		});
	}
	#endregion

	#region tutorial
	public void TutorialListAll()
	{
		paramSendUser.SetRequestParameter();
		// Uses the same reader as the tutorial part of user/startLogin.
		Send(Network.TutorialListAll, ReceiveTutorialFlag);
	}

	public void TutorialTipsListAll()
	{
		paramSendUser.SetRequestParameter();
		Send(Network.TutorialTipsListAll, () => paramTutorialTipsListAll = Receive<CParamTips>());
	}

	// TutorialManager fills paramSendTutorialSetAchieve.user.status first.
	public void TutorialSetAchieve()
	{
		paramSendTutorialSetAchieve.SetRequestParameter();
		Send(Network.TutorialSetAchieve, ReceiveUser);
	}

	// The user status of tutorial/listAll and user/startLogin also carries the tutorial flags.
	private void ReceiveTutorialFlag()
	{
		CAPIData_User user = Receive<CParamUser>().user;
		ApplyUser(user);
		// The flags are set only when the answer carries a status block; ApplyUser also stops
		// early without one.
		if (user.status != null) TutorialManager.SetFlag_Server(user.status.tutorial_flag, user.status.tutorial_flag2);
	}

	public void TutorialGiveStone()
	{
		paramSendTutorialGiveStone.SetRequestParameter();
		Send(Network.TutorialGiveStone, ReceiveUser);
	}
	#endregion

	#region map / puzzle
	public void MapWorldInfo(WorldInfo.eWorldType worldType)
	{
		paramSendMapWorldInfo.SetRequestParameter();
		paramSendMapWorldInfo.world.world_type = (int)worldType;
		Send(Network.MapWorldInfo, () =>
		{
			paramReceiveMapWorldInfo = Receive<CParamWorldInfo>();
			ApplyUser(paramReceiveMapWorldInfo.user);
			ApplyWorld(paramReceiveMapWorldInfo.world, paramReceiveMapWorldInfo.event0);
		});
	}

	public void MapStageInfo(int worldId, WorldInfo.eWorldType worldType, int eventId)
	{
		paramSendMapStageInfo.SetRequestParameter();
		paramSendMapStageInfo.stage.world_id = worldId;
		paramSendMapStageInfo.stage.world_type = (int)worldType;
		paramSendMapStageInfo.stage.event_id = eventId;
		Send(Network.MapStageInfo, () => ApplyStage(Receive<CParamStageInfo>().stage, false));
	}

	public void MapGetOpenStage(int worldType, int eventId)
	{
		paramSendMapGetOpenStage.SetRequestParameter();
		paramSendMapGetOpenStage.stage.world_type = worldType;
		paramSendMapGetOpenStage.stage.event_id = eventId;
		Send(Network.MapGetOpenStage, () => ApplyStage(Receive<CParamStageInfo>().stage, true));
	}

	public void PuzzleStart()
	{
		paramSendPuzzleStart.SetRequestParameter();
		SetPuzzleStage(paramSendPuzzleStart.puzzle);
		// The send object is reused, so its list is emptied before it is refilled. Null party
		// slots are skipped.
		paramSendPuzzleStart.pickel.list.Clear();
		foreach (UserPickel pickel in UserInfo.GetPuzzlePickel())
		{
			if (pickel == null) continue;
			CPostPuzzleStart.CPostPickelList.CPostPickel data = new CPostPuzzleStart.CPostPickelList.CPostPickel();
			data.pickel_id = pickel.PickelId;
			data.level = pickel.Lv;
			data.rebirth_count = pickel.LimitOverCount;
			paramSendPuzzleStart.pickel.list.Add(data);
		}
		EventInfo rankingEvent = EventListMng.GetRankingEvent_OnlyOne(true);
		// Recorded before sending, even if the call then fails. It holds the company id of the
		// single ranking event, or 0 when there is none or the event has no ranking info.
		GameCommon.MyCompanyIdBeforePuzzleStart = (rankingEvent != null && rankingEvent.RankingEventInfo != null) ? rankingEvent.RankingEventInfo.MyCompanyId : 0;
		Send(Network.PuzzleStart, () =>
		{
			paramReceivePuzzleStart = Receive<CParamPuzzle>();
			ApplyUser(paramReceivePuzzleStart.user);
		});
	}

	/// <summary>
	/// Reports the cleared stage from PuzzleResultSave. rpRatio (%) turns the event points into
	/// ranking points; eventBonusRatio is 100 plus the skills' event point bonus.
	/// </summary>
	public void PuzzleGoal(bool specialStar1, bool specialStar2, int rpRatio, int eventBonusRatio)
	{
		paramSendPuzzleGoal.SetRequestParameter();
		CPostPuzzleGoal.CPostPuzzle puzzle = paramSendPuzzleGoal.puzzle;
		puzzle.world_id = UserInfo.PlayWorld;
		puzzle.world_type = (int)UserInfo.PlayWorldType;
		puzzle.stage_id = UserInfo.PlayStage;
		puzzle.event_id = UserInfo.PlayEvent;
		puzzle.score = PuzzleGame.PuzzleResultSave.Score;
		// The gold sent is the sum of the normal and bonus gold.
		puzzle.gold = PuzzleGame.PuzzleResultSave.Gold + PuzzleGame.PuzzleResultSave.BonusGold;
		puzzle.star = PuzzleGame.PuzzleResultSave.Star;
		puzzle.exp = PuzzleGame.PuzzleResultSave.Exp;
		puzzle.gacha_pt = PuzzleGame.PuzzleResultSave.GetGachaPoint;
		// Integer arithmetic truncates: 250 points at 120 % give 300, and 7 points at 50 % give 3.
		puzzle.event_point = UserInfo_Event.EventPoint * rpRatio / 100;
		puzzle.special_star1 = specialStar1 ? 1 : 0;
		puzzle.special_star2 = specialStar2 ? 1 : 0;
		// Only the bonus part is sent: a ratio of 130 sends 30, and a plain 100 sends 0.
		puzzle.boost_value = eventBonusRatio - 100;
		paramSendPuzzleGoal.pickel.list.Clear();
		paramSendPuzzleGoal.material.list.Clear();
		// The lists were cleared above because AddGoalItem only appends. Normal and bonus items
		// end up in the same material and pickel lists.
		AddGoalItem(PuzzleGame.PuzzleResultSave.ItemList);
		AddGoalItem(PuzzleGame.PuzzleResultSave.BonusItemList);
		Send(Network.PuzzleGoal, () =>
		{
			// Set before ApplyUser so this answer already skips rank, exp and gold. ApplyUser
			// compares by reference, so the guard lasts only while PuzzleResultSave.ItemList is
			// this same list object.
			goalItems_ = PuzzleGame.PuzzleResultSave.ItemList;
			paramReceivePuzzleGoal = Receive<CParamPuzzle>();
			ApplyUser(paramReceivePuzzleGoal.user);
			UserInfo_Event.EventRewardGetList = EventInfo.MakeRewardList(paramReceivePuzzleGoal.reward.list);
			ApplyGift(paramReceivePuzzleGoal.event_info);
			// Worlds are replaced only when the answer includes a world list.
			if (paramReceivePuzzleGoal.world.list != null) ApplyWorld(paramReceivePuzzleGoal.world, null);
		});
	}

	public void PuzzleGiveup()
	{
		paramSendPuzzleGiveup.SetRequestParameter();
		CPostPuzzleGiveup.CPostPuzzle puzzle = paramSendPuzzleGiveup.puzzle;
		// Giveup and UseGem fill the same four stage fields inline, because their send types
		// differ from PuzzleStart's.
		puzzle.world_id = UserInfo.PlayWorld;
		puzzle.world_type = (int)UserInfo.PlayWorldType;
		puzzle.stage_id = UserInfo.PlayStage;
		puzzle.event_id = UserInfo.PlayEvent;
		Send(Network.PuzzleGiveup, ReceiveUser);
	}

	public void PuzzleUseGem(int purchaseType)
	{
		paramSendPuzzleUseGem.SetRequestParameter();
		paramSendPuzzleUseGem.user.purchase_type = purchaseType;
		CPostPuzzleUseGem.CPostPuzzle puzzle = paramSendPuzzleUseGem.puzzle;
		puzzle.world_id = UserInfo.PlayWorld;
		puzzle.world_type = (int)UserInfo.PlayWorldType;
		puzzle.stage_id = UserInfo.PlayStage;
		puzzle.event_id = UserInfo.PlayEvent;
		Send(Network.PuzzleUseGem, ReceiveUser);
	}

	public void PuzzleReview()
	{
		paramSendUser.SetRequestParameter();
		Send(Network.PuzzleReview, ReceiveUser);
	}

	private void SetPuzzleStage(CPostPuzzleStart.CPostPuzzle puzzle)
	{
		puzzle.world_id = UserInfo.PlayWorld;
		puzzle.world_type = (int)UserInfo.PlayWorldType;
		puzzle.stage_id = UserInfo.PlayStage;
		puzzle.event_id = UserInfo.PlayEvent;
	}

	// Weekly stages drop pickels, the others materials.
	private void AddGoalItem(List<PuzzleGame.GetItem> items)
	{
		// Each item becomes one entry, so an id that appears twice is sent twice.
		foreach (PuzzleGame.GetItem item in items)
		{
			if (item.IsMaterial)
			{
				CPostPuzzleGoal.CPostMaterialList.CPostMaterial material = new CPostPuzzleGoal.CPostMaterialList.CPostMaterial();
				material.material_id = item.DatabaseId;
				material.material_num = item.Num;
				paramSendPuzzleGoal.material.list.Add(material);
			}
			else
			{
				CPostPuzzleGoal.CPostPickelList.CPostPickel pickel = new CPostPuzzleGoal.CPostPickelList.CPostPickel();
				pickel.pickel_id = item.DatabaseId;
				pickel.pickel_num = item.Num;
				paramSendPuzzleGoal.pickel.list.Add(pickel);
			}
		}
	}
	#endregion

	#region pickel / material / furniture
	public void PickelListAll()
	{
		paramSendUser.SetRequestParameter();
		Send(Network.PickelListAll, () =>
		{
			CParamPickel param = Receive<CParamPickel>();
			ApplyUser(param.user);
			// ApplyPickel replaces the whole pickel list when the answer has one.
			ApplyPickel(param.pickel);
		});
	}

	public void PickelExtend(int purchaseType)
	{
		paramSendPickelExtend.SetRequestParameter();
		paramSendPickelExtend.pickel.purchase_type = purchaseType;
		Send(Network.PickelExtend, ReceiveUser);
	}

	public void PickelGrow(UserPickel basePickel, List<UserPickel> materials)
	{
		paramSendPickelGrow.SetRequestParameter();
		paramSendPickelGrow.pickel.list.Clear();
		// The base pickel goes first, then the materials. UniqueId is cast to int for sending.
		paramSendPickelGrow.pickel.Add((int)basePickel.UniqueId);
		foreach (UserPickel pickel in materials)
		{
			paramSendPickelGrow.pickel.Add((int)pickel.UniqueId);
		}
		Send(Network.PickelGrow, () =>
		{
			CParamPickel param = Receive<CParamPickel>();
			ApplyUser(param.user);
			foreach (UserPickel pickel in materials)
			{
				// Material pickels are removed locally only after success. The returned pickels
				// are then updated in place by their unique id.
				UserInfo.removePickel(pickel);
			}
			foreach (apiData_Pickel data in param.pickel.list)
			{
				UserInfo.updatePickel((uint)data.own_pickel_id, data.level, data.exp, data.rebirth_count);
			}
		});
	}

	public void PickelSell(List<UserPickel> pickels)
	{
		// Selling fills the same pickel id list in the grow send object, without a base pickel.
		paramSendPickelGrow.SetRequestParameter();
		paramSendPickelGrow.pickel.list.Clear();
		foreach (UserPickel pickel in pickels)
		{
			paramSendPickelGrow.pickel.Add((int)pickel.UniqueId);
		}
		Send(Network.PickelSell, () =>
		{
			// The answer's gold holds the sale, which ObjectPickelSell.sellProc adds itself.
			int gold = UserInfo.Gold;
			ApplyUser(Receive<CParamPickel>().user);
			// The gold read before ApplyUser is put back, while the other user fields keep what
			// the answer gave.
			UserInfo.Gold = gold;
			foreach (UserPickel pickel in pickels)
			{
				UserInfo.removePickel(pickel);
			}
		});
	}

	public void MaterialListAll()
	{
		paramSendUser.SetRequestParameter();
		Send(Network.MaterialListAll, () =>
		{
			CParamMaterial param = Receive<CParamMaterial>();
			ApplyUser(param.user);
			ApplyMaterial(param.material);
		});
	}

	public void MaterialSell(int materialId, int num, int price)
	{
		paramSendMaterialSell.SetRequestParameter();
		paramSendMaterialSell.material.list.Clear();
		// Each sale is one entry of id, count and price.
		paramSendMaterialSell.material.Add(materialId, num, price);
		Send(Network.MaterialSell, () =>
		{
			CParamMaterial param = Receive<CParamMaterial>();
			ApplyUser(param.user);
			ApplyMaterial(param.material);
		});
	}

	public void FurnitureCatalog()
	{
		paramSendUser.SetRequestParameter();
		Send(Network.FurnitureCatalog, ReceiveUser);
	}

	public void FurnitureCreate(int furnitureId)
	{
		paramSendFurnitureCreate.SetRequestParameter();
		paramSendFurnitureCreate.furniture.list.Clear();
		paramSendFurnitureCreate.furniture.Add(furnitureId);
		Send(Network.FurnitureCreate, () =>
		{
			CParamFurnitureCreate param = Receive<CParamFurnitureCreate>();
			ApplyUser(param.user);
			// The answer's material counts are applied through ApplyMaterial.
			ApplyMaterial(param.material);
		});
	}

	public void FurnitureExtend(int purchaseType)
	{
		paramSendFurnitureExtend.SetRequestParameter();
		paramSendFurnitureExtend.user.purchase_type = purchaseType;
		Send(Network.FurnitureExtend, ReceiveUser);
	}

	public void FurnitureGetPos(int otherPlayerId, int roomId)
	{
		paramSendFurnitureGetPos.SetRequestParameter();
		paramSendFurnitureGetPos.user.other_player_id = otherPlayerId;
		paramSendFurnitureGetPos.furniturePos.room_id = roomId;
		Send(Network.FurnitureGetPos, () =>
		{
			// The visited room is FriendData.MoveRoomData.
			CParamFurnitureGetPos param = Receive<CParamFurnitureGetPos>();
			FriendData.Data room = FriendData.MoveRoomData;
			// The room's furniture is cleared first and then rebuilt. A null list leaves the room
			// empty, with its grade and id already set.
			room.ClearFurniture();
			room.ServerRoomGrade = param.room.room_grade_max;
			room.RoomID = param.furniturePos.room_id;
			if (param.furniturePos.list == null) return;
			foreach (apiData_FurniturePos data in param.furniturePos.list)
			{
				room.AddFurniture(data.set_furniture_id, data.furniture_id, data.rotate, data.set_type, data.pos_idx, data.parent_furniture_id, data.is_set != 0);
			}
		});
	}

	public void FurnitureSell(int furnitureId, int num, int price)
	{
		paramSendFurnitureSell.SetRequestParameter();
		paramSendFurnitureSell.furniture.list.Clear();
		paramSendFurnitureSell.furniture.Add(furnitureId, num, price);
		Send(Network.FurnitureSell, () =>
		{
			CParamFurnitureSell param = Receive<CParamFurnitureSell>();
			ApplyUser(param.user);
			ApplyFurniture(param.furniture);
		});
	}

	public void FurnitureUpdate(List<apiData_FurniturePos> list)
	{
		paramSendFurnitureUpdate.SetRequestParameter();
		// door_id: the furniture id of the placed door, as a visit reads it (FriendData.SetDoorSprite).
		paramSendFurnitureUpdate.furniturePos.door_id = 0;
		// Every held piece is checked. If several placed doors are found, the last one is sent; if
		// none is placed, 0 stays.
		foreach (UserFurniture furniture in UserInfo.Furniture)
		{
			DecorationData data = DecorationDataList.Instance.getDecorationData(furniture.FurnitureID);
			if (furniture.IsSet && data != null && data.category == (int)DecorationData.eCategory.Door)
			{
				paramSendFurnitureUpdate.furniturePos.door_id = furniture.FurnitureID;
			}
		}
		// The caller's list object is sent as it is.
		paramSendFurnitureUpdate.furniturePos.list = list;
		Send(Network.FurnitureUpdate, ReceiveUser);
	}
	#endregion

	#region gacha / shop
	public void GachaListAll()
	{
		paramSendUser.SetRequestParameter();
		Send(Network.GachaListAll, () =>
		{
			paramReceiveGacha = Receive<CParamGacha>();
			ApplyUser(paramReceiveGacha.user);
		});
	}

	public void BannerGachaList()
	{
		paramSendUser.SetRequestParameter();
		Send(Network.BannerGachaList, () => paramReceiveGachaBanner = Receive<CParamBanner>());
	}

	public void GachaDraw(int num, int gachaId, int purchaseType, bool useTicket)
	{
		parmGachaDraw.SetRequestParameter();
		parmGachaDraw.user.purchase_type = purchaseType;
		SetGacha(parmGachaDraw.gacha, num, gachaId, useTicket);
		// All three draw kinds share ReceiveGachaPickel, which stores the answer in gacha_pickel.
		Send(Network.GachaDraw, ReceiveGachaPickel);
	}

	public void GachaDrawStone(int num, int gachaId, bool useTicket)
	{
		paramSendGachaDrawStone.SetRequestParameter();
		SetGacha(paramSendGachaDrawStone.gacha, num, gachaId, useTicket);
		Send(Network.GachaDrawStone, ReceiveGachaPickel);
	}

	public void GachaDrawPickelExchange(int gachaId, int purchaseType, UserPickel.eRare rarity, List<ObjectGacha.SacrificePickel> sacrifice, bool useTicket)
	{
		paramSendGachaDrawPickelExchange.SetRequestParameter();
		paramSendGachaDrawPickelExchange.user.purchase_type = purchaseType;
		// An exchange always draws once.
		SetGacha(paramSendGachaDrawPickelExchange.gacha, 1, gachaId, useTicket);
		paramSendGachaDrawPickelExchange.pickel.rarity = (int)rarity;
		paramSendGachaDrawPickelExchange.pickel.list.Clear();
		foreach (ObjectGacha.SacrificePickel pickel in sacrifice)
		{
			CPostGachaDrawPickelExchange.CPostPickel.CPostPickelData data = new CPostGachaDrawPickelExchange.CPostPickel.CPostPickelData();
			data.own_pickel_id = (int)pickel.uniqueId;
			data.pickel_id = pickel.pickelId;
			paramSendGachaDrawPickelExchange.pickel.list.Add(data);
		}
		Send(Network.GachaDrawPickelExchange, ReceiveGachaPickel);
	}

	public void GachaReset(int gachaId)
	{
		paramResetGacha.SetRequestParameter();
		paramResetGacha.gacha.gacha_id = gachaId;
		Send(Network.GachaReset, ReceiveUser);
	}

	private void SetGacha(CPostGachaData gacha, int num, int gachaId, bool useTicket)
	{
		gacha.num = num;
		gacha.gacha_id = gachaId;
		// ticket_use_flg is 1 or 0.
		gacha.ticket_use_flg = useTicket ? 1 : 0;
	}

	private void ReceiveGachaPickel()
	{
		gacha_pickel = Receive<CParamGachaDrawPickelExchange>();
		ApplyUser(gacha_pickel.user);
	}

	public void ShopListAll()
	{
		paramSendUser.SetRequestParameter();
		Send(Network.ShopListAll, () =>
		{
			paramReceiveShop = Receive<CParamShop>();
			ApplyUser(paramReceiveShop.user);
		});
	}

	// ObjectShop fills paramSendShop.shop with the store's receipt first.
	public void ShopBuy()
	{
		SetRequestUser(paramSendShop.user, paramSendShop.session);
		Send(Network.ShopBuy, () => ApplyUser(Receive<CParamShop>().user));
	}

	public void ChangeShopList()
	{
		SetRequestUser(paramChangeShop.user, paramChangeShop.session);
		// The answer replaces paramChangeShop, so the next trade/list writes its user block into
		// the object this answer produced.
		Send(Network.GetChangeShopList, () => paramChangeShop = Receive<CParamChangeShop>());
	}

	public void ChangeShopBuy(int tradeId, int goodsId)
	{
		SetRequestUser(paramChangeShopBuy.user, paramChangeShopBuy.session);
		paramChangeShopBuy.trade.trade_id = tradeId;
		paramChangeShopBuy.trade.goods_id = goodsId;
		Send(Network.GetChangeShopBuy, () =>
		{
			// The same swap happens for trade/buy: the answer becomes the next request's object.
			paramChangeShopBuy = Receive<CParamChangeShopBuy>();
			ApplyUser(paramChangeShopBuy.user);
		});
	}
	#endregion

	#region home / info / mission
	public void HomeIntegrate()
	{
		paramSendUser.SetRequestParameter();
		Send(Network.HomeIntegrate, () =>
		{
			CParamHomeIntegrate param = Receive<CParamHomeIntegrate>();
			ApplyUser(param.user);
			// Unlike InfoNewCount, this fills fields of the existing receive objects instead of
			// replacing them.
			paramReceiveHomeBanner.banner = param.banner;
			paramReceiveInfoGetNewBadge.info = param.info;
			paramReceiveInfoGetNewBadge.badge = param.badge;
			ApplyTicket(param.ticket);
			ApplyQuestionnaire(param);
		});
	}

	public void HomeStatusAll()
	{
		paramSendUser.SetRequestParameter();
		Send(Network.HomeStatusAll, () =>
		{
			paramHomeStatus = Receive<CParamHomeStatauAll>();
			ApplyUser(paramHomeStatus.user);
			ApplyMaterial(paramHomeStatus.material);
			ApplyTicket(paramHomeStatus.ticket);
			// Any non-zero value means the once-a-day gem gacha has been used.
			UserInfo.IsExecuteJemOnceADay = paramHomeStatus.gacha.jem_once_a_day_is_execute != 0;
			GameCommon.ExtendPickelNumCount = paramHomeStatus.pickel.extend_count;
			UserInfo.ExpandPickelUseJem = paramHomeStatus.pickel.extend_cost_jem;
			UserInfo.ExpandPickelUseFreeJem = paramHomeStatus.pickel.extend_cost_rainbow;
			GameCommon.ExtendFurnitureNumCount = paramHomeStatus.furniture.extend_count;
			UserInfo.ExpandFurnitureUseJem = paramHomeStatus.furniture.extend_cost_jem;
			UserInfo.ExpandFurnitureUseFreeJem = paramHomeStatus.furniture.extend_cost_rainbow;
		});
	}

	public void InfoNewCount()
	{
		paramSendUser.SetRequestParameter();
		// Replaces the whole object that HomeIntegrate filled field by field.
		Send(Network.InfoNewCount, () => paramReceiveInfoGetNewBadge = Receive<CParamInfo>());
	}

	public void InfoPage(int tab, int page)
	{
		paramSendInfo.SetRequestParameter();
		paramSendInfo.info.page.tab = tab;
		paramSendInfo.info.page.current = page;
		Send(Network.InfoPage, () => paramReceiveInfoPage = Receive<CParamInfo>());
	}

	public void InfoGetPresent(List<int> presentIds)
	{
		paramSendPresent.SetRequestParameter();
		paramSendPresent.present.list.Clear();
		foreach (int id in presentIds)
		{
			paramSendPresent.present.Add(id);
		}
		Send(Network.InfoGetPresent, () =>
		{
			CParamPresent param = Receive<CParamPresent>();
			ApplyUser(param.user);
			ApplyPickel(param.pickel);
			ApplyFurniture(param.furniture);
			// Tickets are rebuilt only when the answer has a ticket list.
			ApplyTicket(param.ticket);
		});
	}

	public void InfoCheckBadge(int attentionId)
	{
		paramSendInfoCheckBadge.SetRequestParameter();
		paramSendInfoCheckBadge.badge.list.Clear();
		paramSendInfoCheckBadge.badge.Add(attentionId);
		Send(Network.InfoCheckBadge, () => paramReceiveInfoGetNewBadge = Receive<CParamInfo>());
	}

	public void D_missionListAll()
	{
		paramSendUser.SetRequestParameter();
		Send(Network.D_missionListAll, () => ApplyDMission(Receive<CParamDMission>().dmission));
	}

	public void D_missionSetAchieve()
	{
		paramSendDMissionSetA.SetRequestParameter();
		paramSendDMissionSetA.dmission.list.Clear();
		DailyMission mission = UserInfo.dailyMissonList;
		// Each id reported needs its row in MissionData, which ApplyDMission fills from the list
		// answer. The table id is taken from that row.
		foreach (long id in mission.AchievePostList)
		{
			CPostDMissionAchieve.CPostDMissionList.CPostDMission data = new CPostDMissionAchieve.CPostDMissionList.CPostDMission();
			data.dmission_id = id;
			data.dmission_tbl_id = mission.MissionData[id].dmission_tbl_id;
			paramSendDMissionSetA.dmission.list.Add(data);
		}
		Send(Network.D_missionSetAchieve, () =>
		{
			CParamDMission param = Receive<CParamDMission>();
			ApplyUser(param.user);
			// ApplyDMission then rebuilds the missions from the answer.
			ApplyDMission(param.dmission);
		});
	}

	public void RewardListAll()
	{
		paramSendUser.SetRequestParameter();
		Send(Network.RewardListAll, () =>
		{
			CAPIData_Reward reward = Receive<CParamRewardListAll>().reward;
			AchieveReward achieve = UserInfo.AchieveRewardList;
			// Reset happens before the null check. Only rewards with is_achieve 0 are added to
			// IdList.
			achieve.Reset();
			if (reward.list == null) return;
			foreach (apiData_Reward data in reward.list)
			{
				achieve.UpdateReward(data.achievement_id, data.achievement_count, data.achievement_count_ui, data.achievement_max_ui, data.show_type);
				if (data.is_achieve == 0) achieve.IdList.Add(data.achievement_id);
			}
		});
	}

	public void RewardSetAchieve()
	{
		paramSendRewardAchieve.SetRequestParameter();
		paramSendRewardAchieve.reward.list.Clear();
		foreach (int id in UserInfo.AchieveRewardList.AchievePostList)
		{
			paramSendRewardAchieve.reward.Add(id);
		}
		Send(Network.RewardSetAchieve, () =>
		{
			CParamRewardListAll param = Receive<CParamRewardListAll>();
			ApplyUser(param.user);
			AchieveReward achieve = UserInfo.AchieveRewardList;
			List<int> ids = new List<int>();
			if (param.reward.list != null)
			{
				foreach (apiData_Reward data in param.reward.list)
				{
					achieve.UpdateReward(data.achievement_id, data.achievement_count, data.achievement_count_ui, data.achievement_max_ui, data.show_type);
					ids.Add(data.achievement_id);
				}
			}
			// Every reward returned is passed to UpdateIdList, achieved or not.
			achieve.UpdateIdList(ids);
		});
	}

	public void RewardCheckAchieve(List<int> ids)
	{
		paramSendRewardAchieve.SetRequestParameter();
		paramSendRewardAchieve.reward.list.Clear();
		foreach (int id in ids)
		{
			paramSendRewardAchieve.reward.Add(id);
		}
		// Only stores the answer; UserInfo is not updated.
		Send(Network.RewardCheckAchieve, () => paramReceiveRewardCheckAchieve = Receive<CParamRewardListAll>());
	}

	public void QuestionInfo(int questionId)
	{
		SetRequestUser(paramSendQuestionInfo.user, paramSendQuestionInfo.session);
		paramSendQuestionInfo.question.question_id = questionId;
		Send(Network.QuestionInfo, () =>
		{
			CParamQuestion param = Receive<CParamQuestion>();
			List<QuestionnaireUI.QuestionInfo> list = new List<QuestionnaireUI.QuestionInfo>();
			if (param.question_detail.list != null)
			{
				foreach (apiData_Question detail in param.question_detail.list)
				{
					// Questions are numbered from 1 in answer order. Options are matched to a
					// question by seq_id, scanning the whole choice list for each question.
					QuestionnaireUI.QuestionInfo info = new QuestionnaireUI.QuestionInfo(detail.seq_id, list.Count + 1, detail.note, (QuestionnaireUI.eOptionType)detail.answer_type);
					if (param.question_choice.list != null)
					{
						foreach (apiData_Question_Option option in param.question_choice.list)
						{
							if (option.seq_id != detail.seq_id) continue;
							info.AddOption(option.choice_id, option.note, (QuestionnaireUI.eAnswerType)option.choices_type, option.free_word_length);
						}
					}
					list.Add(info);
				}
			}
			// Called even when no question came, so the window then gets an empty list.
			QuestionnaireWindow.GetInst().SetQuestionList(list);
		});
	}

	public void QuestionAnswer(int questionId, int seqId, QuestionnaireUI.eOptionType answerType, List<QuestionnaireUI.AnswerInfo> answers)
	{
		paramSendQuestionAnswer.SetRequestParameter();
		paramSendQuestionAnswer.question.question_id = questionId;
		paramSendQuestionAnswer.question.seq_id = seqId;
		paramSendQuestionAnswer.question.answer_type = (int)answerType;
		paramSendQuestionAnswer.answer.list.Clear();
		foreach (QuestionnaireUI.AnswerInfo answer in answers)
		{
			paramSendQuestionAnswer.answer.Add(answer.iId, answer.strFreeWord, (int)answer.eType);
		}
		Send(Network.QuestionAnswer, () =>
		{
			CParamQuestionAnswer param = Receive<CParamQuestionAnswer>();
			ApplyUser(param.user);
			// A non-zero is_answer_complete marks the whole questionnaire as finished in the
			// window.
			if (param.question.is_answer_complete != 0) QuestionnaireWindow.GetInst().SetAllEnd();
		});
	}
	#endregion

	#region friend
	public void FriendListAll(int status)
	{
		paramSendFriendListAll.SetRequestParameter();
		paramSendFriendListAll.friend.status = status;
		Send(Network.FriendListAll, () => paramReceiveFriendListAll = ReceiveFriend());
	}

	public void FriendSearch(int friendId)
	{
		SetFriend(friendId);
		Send(Network.FriendSearch, () => paramReceiveFriendSearch = ReceiveFriend());
	}

	public void FriendSearchRandom()
	{
		paramSendUser.SetRequestParameter();
		Send(Network.FriendSearchRandom, () => paramReceiveFriendRandom = ReceiveFriend());
	}

	public void FriendSearchRandomByRank()
	{
		paramSendUser.SetRequestParameter();
		Send(Network.FriendSearchRandomByRank, () => paramReceiveFriendRandomByRank = ReceiveFriend());
	}

	public void FriendSearchExtcoop(GameCommon.eExtCoopID id, string snsId)
	{
		paramSendFriendSearchExtcoop.SetRequestParameter();
		paramSendFriendSearchExtcoop.user.extcoop.extcoop_id = (int)id;
		paramSendFriendSearchExtcoop.user.extcoop.sns_id = snsId;
		Send(Network.FriendSearchExtcoop, () => paramReceiveFriendSearchExtcoop = ReceiveFriend());
	}

	public void FriendRequest(int friendId)
	{
		SetFriend(friendId);
		// Request, allow, reject and delete all parse the answer and drop it, so screens read Code
		// for the outcome.
		Send(Network.FriendRequest, () => Receive<CParamFriendRequest>());
	}

	public void FriendAllow(int friendId)
	{
		SetFriend(friendId);
		Send(Network.FriendAllow, () => Receive<CParamFriendRequest>());
	}

	public void FriendReject(int friendId)
	{
		SetFriend(friendId);
		Send(Network.FriendReject, () => Receive<CParamFriendRequest>());
	}

	public void FriendDelete(int friendId)
	{
		SetFriend(friendId);
		Send(Network.FriendDelete, () => Receive<CParamFriendRequest>());
	}

	public void FriendRanking(int world, WorldInfo.eWorldType world_type, int stage, int eventId)
	{
		paramSendFriendRank.SetRequestParameter();
		paramSendFriendRank.stage.world_id = world;
		paramSendFriendRank.stage.world_type = (int)world_type;
		paramSendFriendRank.stage.stage_id = stage;
		paramSendFriendRank.stage.event_id = eventId;
		// Stores the ranking answer only; the user block is not applied.
		Send(Network.FriendRanking, () => paramReceiveFriendRanking = Receive<CParamFriendRanking>());
	}

	public void FriendgetSNStemplate()
	{
		paramSendUser.SetRequestParameter();
		Send(Network.FriendGetSNStemplate, () => Receive<CParamFriendSNStemplate>());
	}

	public void ApplauseSend(int otherPlayerId, int roomId)
	{
		paramSendApplauseSend.SetRequestParameter();
		paramSendApplauseSend.user.other_player_id = otherPlayerId;
		paramSendApplauseSend.applause.room_id = roomId;
		Send(Network.ApplauseSend, () =>
		{
			paramReceiveApplauseSend = Receive<CParamUser>();
			ApplyUser(paramReceiveApplauseSend.user);
		});
	}

	private void SetFriend(int friendId)
	{
		paramSendFriend.SetRequestParameter();
		paramSendFriend.friend.friend_id = friendId;
	}

	/// <summary>
	/// Applies the user block and returns the whole answer for the caller's field.
	/// </summary>
	private CParamFriend ReceiveFriend()
	{
		CParamFriend param = Receive<CParamFriend>();
		ApplyUser(param.user);
		return param;
	}
	#endregion

	#region event
	public void EventListAll()
	{
		paramSendEventListAll.SetRequestParameter();
		// Sends the event version held now. ApplyEventList updates that version only when the
		// answer has a list.
		paramSendEventListAll.event_info.ver = UserInfo_Event.EventVersion;
		Send(Network.EventListAll, () =>
		{
			CParamEventListAll param = Receive<CParamEventListAll>();
			ApplyUser(param.user);
			ApplyEventList(param.event_info);
		});
	}

	public void GetEventInfo(int eventId)
	{
		paramSendEventInfo.SetRequestParameter();
		paramSendEventInfo.event_info.event_id = eventId;
		Send(Network.EventInfo, () =>
		{
			CParamEventInfo param = Receive<CParamEventInfo>();
			ApplyUser(param.user);
			if (param.event_info.list == null) return;
			foreach (apiData_Event data in param.event_info.list)
			{
				// Known events are updated in place and unknown ones are added. Each event is also
				// passed to ApplyGift.
				EventInfo info = EventListMng.GetEventInfo_FromAll(data.event_id);
				if (info != null) info.SetInfo(data);
				else EventListMng.Add(new EventInfo(data));
				ApplyGift(data);
			}
		});
	}

	public void EventIsReward(int eventId)
	{
		paramSendEventIsReward.SetRequestParameter();
		paramSendEventIsReward.event_info.event_id = eventId;
		Send(Network.EventIsReward, () => ApplyUser(Receive<CParamEvent>().user));
	}

	public void EventLoginBonusList(int eventId)
	{
		paramSendEventLoginBonusList.SetRequestParameter();
		paramSendEventLoginBonusList.event_info.event_id = eventId;
		Send(Network.EventLoginBonusList, () =>
		{
			CAPIData_LoginBonus bonus = Receive<CParamEventLoginBonusList>().leventLoginBonus;
			LoginBonusInfo_Event lbInfo = new LoginBonusInfo_Event();
			lbInfo.eventID = eventId;
			lbInfo.dayNum = bonus.days;
			lbInfo.newStamp = bonus.stamp;
			// The login bonus info is stored even when the event is unknown to EventListMng. The
			// day list is set only for a known event and is emptied before the null check.
			UserInfo_Event.AddLBInfo_Event(lbInfo);
			EventInfo info = EventListMng.GetEventInfo_FromAll(eventId);
			if (info == null) return;
			info.LoginBonusList = new List<LoginBonusData>();
			if (bonus.list == null) return;
			foreach (apiData_LoginBonus data in bonus.list)
			{
				LoginBonusData day = new LoginBonusData(data.day, data.type, data.item_id, data.num);
				day.isStanp = data.is_get;
				info.LoginBonusList.Add(day);
			}
		});
	}

	public void EventMyRanking(int eventId)
	{
		paramSendEventMyRanking.SetRequestParameter();
		paramSendEventMyRanking.event_info.event_id = eventId;
		// Updates my ranking of each event that EventListMng already knows.
		Send(Network.EventMyRanking, () => SetMyRanking(Receive<CParamEventRanking>().event_info));
	}

	public void EventRanking(int eventId, int rankingType, int viewType, int seqId)
	{
		// Cleared here and set at the end of the reader, so screens can wait for the ranking tab
		// data.
		isEnd_SetRanking = false;
		paramSendEventRanking.SetRequestParameter();
		paramSendEventRanking.event_info.event_id = eventId;
		paramSendEventRanking.event_info.ranking_type = rankingType;
		paramSendEventRanking.event_info.view_type = viewType;
		paramSendEventRanking.event_info.ranking_seq_id = seqId;
		Send(Network.EventRanking, () =>
		{
			CAPIData_Event eventInfo = Receive<CParamEventRanking>().event_info;
			SetMyRanking(eventInfo);
			EventMainUI_SubWindow_Ranking_Base window = EventMainUI_SubWindow_Ranking_Base.GetInst();
			if (window != null && eventInfo.list != null)
			{
				foreach (apiData_Event data in eventInfo.list)
				{
					// Entries without a ranking list are skipped. With no open window, only my
					// ranking is updated.
					if (data.ranking == null || data.ranking.ranking_list == null)
					{
						continue;
					}
					window.AddRankingTabData(data.ranking.ranking_list.ConvertAll(x => new EventMainUI_SubWindow_Ranking_Base.RankingData(x.rank,
						x.player_id, x.name, x.user_rank, x.facebook_id, x.facebook_name, x.message, x.score, x.status, x.used_pickel)));
				}
			}
			isEnd_SetRanking = true;
		});
	}

	public void EventPointItemExchange(int eventId, int goodsId)
	{
		paramSendEventPointItemExchange.SetRequestParameter();
		paramSendEventPointItemExchange.event_info.event_id = eventId;
		paramSendEventPointItemExchange.event_info.goods_id = goodsId;
		Send(Network.EventPointItemExchange, () =>
		{
			CParamEventPointItemExchange param = Receive<CParamEventPointItemExchange>();
			EventInfo info = EventListMng.GetEventInfo_FromAll(eventId);
			if (info != null && param.event_info != null)
			{
				info.TotalEventTradePoint = param.event_info.total_event_trade_point;
			}
			// The item's exchange count changes only when both the event and its trade item are
			// found.
			apiData_PointTradeItem item = (info != null && info.PointTradeItems != null)
				? info.PointTradeItems.Find(x => x.goods_id == goodsId) : null;
			if (item != null && param.exchange_item != null)
			{
				item.now_exchange_count = param.exchange_item.now_exchange_count;
			}
		});
	}

	public void EventSendPoint(int eventId, int point, int otherPlayerId)
	{
		// Send point and ranking send point share the send object and the reader; only the route
		// differs.
		SetSendPoint(eventId, point, otherPlayerId);
		Send(Network.EventSendPoint, ReceiveEventSendPoint);
	}

	public void EventSendPointRanking(int eventId, int point, int otherPlayerId)
	{
		SetSendPoint(eventId, point, otherPlayerId);
		Send(Network.EventSendPointRanking, ReceiveEventSendPoint);
	}

	public void EventSendContestScore(int eventId, int score)
	{
		SetRequestUser(paramSendEventSendContestScore.user, paramSendEventSendContestScore.session);
		paramSendEventSendContestScore.event_info.event_id = eventId;
		paramSendEventSendContestScore.event_info.event_point = score;
		Send(Network.EventSendContestScore, () =>
		{
			CParamEventSendContestScore param = Receive<CParamEventSendContestScore>();
			// The rewards earned by the score replace EventRewardGetList.
			ApplyUser(param.user);
			UserInfo_Event.EventRewardGetList = EventInfo.MakeRewardList(param.reward.list);
		});
	}

	public void EventGiftReceiveList()
	{
		paramSendEventGiftReceiveList.SetRequestParameter();
		EventInfo info = EventListMng.GetGiftEvent_OnlyOne();
		// Event id 0 is sent when no gift event is found.
		paramSendEventGiftReceiveList.event_info.event_id = (info != null) ? info.EventID : 0;
		Send(Network.EventGiftReceiveList, () =>
		{
			CParamEventGiftReceiveList param = Receive<CParamEventGiftReceiveList>();
			ApplyUser(param.user);
			UserInfo_Event.ReceiveGiftSum = param.gift.receive_total_point;
			EventMainUI_GiftList window = EventMainUI_GiftList.GetInst();
			if (window != null && param.gift.list != null)
			{
				// Each sender gets the current time and the previous fetch time, and its gift_time
				// is compared against them.
				window.SetSenderDataList(param.gift.list.ConvertAll(x => new EventMainUI_GiftList.SenderData(x.player_id, x.name, x.message,
					x.status, x.gift_point, x.is_today_gift, x.gift_time, Common.nowServerTime, giftListTime_,
					Message.GetMessage(message.e_common.PASSEDTIME))));
			}
			// Updated after the list is built, so the next fetch compares against this one.
			giftListTime_ = Common.nowServerTime;
		});
	}

	// Gift counts of a gift event's answer: held, sent this time, sent in points, the friend bonus.
	private void ApplyGift(apiData_Event data)
	{
		// Counts are taken only from the gift event's own data, and any other event is ignored.
		EventInfo gift = EventListMng.GetGiftEvent_OnlyOne(true);
		if (data == null || gift == null || data.event_id != gift.EventID)
		{
			return;
		}
		UserInfo_Event.HaveGiftNum = data.own_event_point;
		UserInfo_Event.SendGiftNum = data.send_event_point;
		UserInfo_Event.SendGiftSum = data.use_total_event_point;
		UserInfo_Event.SendGiftBonus = data.get_event_point_boost;
	}

	private void SetMyRanking(CAPIData_Event eventInfo)
	{
		// Events that EventListMng does not know are skipped.
		if (eventInfo.list == null) return;
		foreach (apiData_Event data in eventInfo.list)
		{
			EventInfo info = EventListMng.GetEventInfo_FromAll(data.event_id);
			if (info != null) info.SetMyRanking(data);
		}
	}

	private void ReceiveEventSendPoint()
	{
		CParamEventSendPoint param = Receive<CParamEventSendPoint>();
		ApplyUser(param.user);
		// The reward list is replaced with the one from this answer.
		UserInfo_Event.EventRewardGetList = EventInfo.MakeRewardList(param.reward.list);
		ApplyGift(param.event_info);
	}

	private void SetSendPoint(int eventId, int point, int otherPlayerId)
	{
		paramSendEventSendPoint.SetRequestParameter();
		paramSendEventSendPoint.user.other_player_id = otherPlayerId;
		paramSendEventSendPoint.event_info.event_id = eventId;
		paramSendEventSendPoint.event_info.event_point = point;
	}
	#endregion

	#region 受信データの反映
	private void ApplyUser(CAPIData_User user)
	{
		if (user == null)
		{
			return;
		}
		// A player id of 0 or below leaves the stored id alone, and null name, message or inherit
		// blocks leave their values as they were.
		if (user.player_id > 0)
		{
			rsv_player_id = user.player_id;
			UserInfo.Id = user.player_id;
		}
		if (user.name != null)
		{
			UserInfo.Name = user.name;
		}
		if (user.message != null)
		{
			UserInfo.Comment = user.message;
		}
		if (user.inherit != null)
		{
			UserInfo.InheritPassword = user.inherit.password;
		}

		apiData_UserStatus status = user.status;
		// Without a status block, nothing below is applied.
		if (status == null)
		{
			return;
		}
		// counted is false while goalItems_ is the same list object as PuzzleResultSave.ItemList,
		// which PuzzleGoal's reader sets. In that case rank, exp and gold keep their values from
		// before the goal. Once UserStatusAll nulls goalItems_, they are taken again.
		bool counted = goalItems_ != PuzzleGame.PuzzleResultSave.ItemList;
		if (counted)
		{
			UserInfo.Rank = status.rank;
		}
		UserInfo.UnlockToolRank = status.icon_rank;
		if (counted)
		{
			UserInfo.Exp = status.exp;
		}
		UserInfo.Stamina = status.stamina;
		UserInfo.StaminaMax = status.stamina_max;
		UserInfo.StarAllNum = status.star_all;
		UserInfo.HomeRoomId = status.home_room_id;
		// Both the server grade and the current grade take room_grade_max.
		UserInfo.ServerRoomGrade = status.room_grade_max;
		UserInfo.RoomGrade = status.room_grade_max;
		if (counted)
		{
			UserInfo.Gold = status.gold;
		}
		UserInfo.FreeJemNum = status.gem_free;
		UserInfo.JemNum = status.gem_pay;
		UserInfo.GachaP = status.gacha_pt;
		UserInfo.FurnitureMaxNum = status.furniture_max;
		UserInfo.RoomFurnitureMaxNum = status.furniture_set_max;
		UserInfo.PickelMaxNum = status.pickel_max;
		UserInfo.PickelMaterialMaxNum = status.pickel_material_max;
		UserInfo.FriendMaxNum = status.friend_max;
		UserInfo.InvitationId = status.invite_code;
	}

	private void ApplyPickel(CAPIData_Pickel pickel)
	{
		// A null list keeps the current pickels; otherwise the whole list is rebuilt from the
		// answer.
		if (pickel.list == null) return;
		List<UserPickel> list = new List<UserPickel>();
		foreach (apiData_Pickel data in pickel.list)
		{
			UserPickel userPickel = new UserPickel((uint)data.own_pickel_id, data.pickel_id, data.level, data.is_event != 0);
			userPickel.Exp = data.exp;
			userPickel.LimitOverCount = data.rebirth_count;
			list.Add(userPickel);
		}
		UserInfo.Pickel = list;
	}

	private void ApplyMaterial(CAPIData_Material material)
	{
		// Only materials already in the user's list are updated. Ids that are not found are
		// skipped, and materials missing from the answer keep their counts.
		if (material.list == null || UserInfo.ItemMaterialList == null) return;
		foreach (apiData_Material data in material.list)
		{
			ItemMaterial item = UserInfo.SearchUserMaterialData(data.material_id);
			if (item == null) continue;
			item.Num = data.material_num;
			item.IsNew = data.is_new != 0;
		}
	}

	private void ApplyFurniturePos(CAPIData_FurniturePos pos)
	{
		if (pos.list == null) return;
		foreach (apiData_FurniturePos data in pos.list)
		{
			// Each placement is added to UserInfo as received.
			UserInfo.AddFurniture(data.set_furniture_id, data.furniture_id, data.rotate, data.set_type, data.pos_idx, data.parent_furniture_id, data.is_set != 0);
		}
	}

	// furniture_num owned and arrange_num placed of each piece held; a piece not listed is held no more.
	private void ApplyFurniture(CAPIData_Furniture furniture)
	{
		if (furniture.list == null)
		{
			return;
		}
		// Counts of held pieces are zeroed first, so a piece absent from the answer ends with
		// count 0 and set_count 0. Ids unknown to DecorationDataList are skipped.
		foreach (DecorationData data in DecorationDataList.Instance.getPossessionList())
		{
			data.count = 0;
			data.set_count = 0;
		}
		foreach (apiData_Furniture data in furniture.list)
		{
			DecorationData deco = DecorationDataList.Instance.getDecorationData(data.furniture_id);
			if (deco == null)
			{
				continue;
			}
			deco.count = data.furniture_num;
			deco.set_count = data.arrange_num;
		}
	}

	// event0 holds the events of event worlds (material_add, exp_rate).
	private void ApplyWorld(CAPIData_World world, CAPIData_Event event0)
	{
		List<WorldInfo> list = new List<WorldInfo>();
		if (world.list != null)
		{
			foreach (apiData_World data in world.list)
			{
				apiData_Event eventData = null;
				// The world's event is looked up by event_id. Without a match, the material bonus
				// and exp rate are 0.
				if (event0 != null && event0.list != null) eventData = event0.list.Find(x => x.event_id == data.event_id);
				int addMaterial = (eventData != null) ? eventData.material_add : 0;
				int expRate = (eventData != null) ? eventData.exp_rate : 0;
				// unlock_flag 0 is passed as true. The image address is the list's base URL
				// followed by the world's image name.
				list.Add(new WorldInfo(data.world_id, data.world_name, data.world_type, data.event_id, data.unlock_flag == 0, world.furniture_image_url + data.furniture_image, addMaterial, expRate, data.play_stamina));
				UserInfo.UpdateStarInfo(data.star_all, data.special_star_all, data.world_id, (WorldInfo.eWorldType)data.world_type, data.event_id);
			}
		}
		// Runs even without a list, handing SetWorldInfo an empty list for that world type.
		UserInfo.SetWorldInfo(list, (WorldInfo.eWorldType)world.world_type);
	}

	private void ApplyStage(CAPIData_Stage stage, bool material)
	{
		if (stage.list == null) return;
		WorldInfo.eWorldType worldType = (WorldInfo.eWorldType)stage.world_type;
		foreach (apiData_Stage data in stage.list)
		{
			// A world_id of 0 or below falls back to the request's world. Stage ids count from 1,
			// so stage 3 is stored at index 2.
			int worldId = (data.world_id > 0) ? data.world_id : stage.world_id;
			// UserInfo keeps a stage at its index (stage id - 1), as StageMass reads it.
			UserInfo.SetStageOpen(worldId, worldType, data.stage_id - 1, data.event_id, data.unlock_flag == 0, material);
			// The open-stage query only updates open flags; scores and stars come from the stage
			// info query.
			if (material) continue;
			UserInfo.Hiscore(worldId, worldType, data.stage_id - 1, data.event_id, data.score);
			UserInfo.PossetionNormalStar(worldId, worldType, data.stage_id - 1, data.event_id, data.star);
			UserInfo.PossetionSpecialStarArray(worldId, worldType, data.stage_id - 1, data.event_id, data.special_star1 != 0, data.special_star2 != 0);
		}
	}

	private void ApplyTicket(CAPIData_Ticket ticket)
	{
		if (ticket.list == null) return;
		// All tickets are released and rebuilt from the answer. A null list keeps the current
		// ones.
		TicketListMng.ReleaseTicket();
		foreach (APIData_Ticket data in ticket.list)
		{
			TicketListMng.AddTicket(new TicketInfo(data.ticket_id, (TicketInfo.eTicket)data.ticket_type, data.name, data.own_count, data.note, data.start_date, data.end_date, data.gacha_id));
		}
	}

	private void ApplyQuestionnaire(CParamHomeIntegrate param)
	{
		if (param.question.list == null) return;
		// Released and rebuilt like tickets. Each questionnaire takes its answer counts from the
		// answer entry with the same question_id, if there is one.
		QuestionnaireListMng.ReleaseQuestionnaire();
		QuestionnaireListMng.SetBannerURLPath(param.question.url);
		foreach (apiData_Questionnaire data in param.question.list)
		{
			List<string> main = new List<string>();
			List<string> detail = new List<string>();
			if (data.note_main != null) main = data.note_main.ConvertAll(x => x.main_text);
			if (data.note_detail != null) detail = data.note_detail.ConvertAll(x => x.detail_text);
			QuestionnaireInfo info = new QuestionnaireInfo(data.question_id, data.title, data.start_date, data.end_date, data.banner_image, main, detail);
			if (param.question_answer.list != null)
			{
				apiData_QuestionnaireAnswer answer = param.question_answer.list.Find(x => x.question_id == data.question_id);
				if (answer != null) info.SetQuestionNum(answer.question_all_count, answer.already_answer_count);
			}
			QuestionnaireListMng.AddQuestionnaire(info);
		}
	}

	private void ApplyDMission(CAPIData_DMission dmission)
	{
		DailyMission mission = UserInfo.dailyMissonList;
		// Reset and the date are applied before the null check, so an answer without a list leaves
		// no missions for that day.
		mission.Reset();
		mission.Day = dmission.date;
		if (dmission.list == null) return;
		foreach (apiData_DMission data in dmission.list)
		{
			mission.IdList.Add(data.dmission_id);
			// A repeated id overwrites its row but is added to IdList again.
			mission.MissionData[data.dmission_id] = data;
		}
	}

	private void ApplyEventList(CAPIData_Event eventInfo)
	{
		if (eventInfo.list == null) return;
		// The version, texture base and event list change only when the answer has a list.
		// Textures are refreshed after all events are added.
		UserInfo_Event.EventVersion = eventInfo.ver;
		EventListMng.TextureURLBase = eventInfo.url;
		EventListMng.Release();
		foreach (apiData_Event data in eventInfo.list)
		{
			EventListMng.Add(new EventInfo(data));
		}
		EventListMng.UpdateTexture();
	}
	#endregion
}
