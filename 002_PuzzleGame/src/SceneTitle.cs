/*
 * Drives the title screen as a per-frame state machine. initialize wires up the buttons and hides
 * them all when the service type is nonzero. update then advances phase_ one step per call: asset
 * loading, a chain of network requests, an idle wait for input, and a final scene change. Most
 * network steps are Init/Wait pairs: the Init phase issues a request on SystemRoot.Network_Ctrl_,
 * and the Wait phase polls NetworkConnect_END before moving on. receiveButtonMessage only sets
 * flags or switches phase_, so a button's work happens in later update calls, including the
 * URL-scheme and Google Play login sub-machines that run on their own phase fields.
 */
using System;
using System.IO;
using UnityEngine;

public class SceneTitle : ManageObject
{
	/// <summary>
	/// Values index both ObjectArray and the child list built from it in initialize, so member
	/// order must match the array's order of names.
	/// </summary>
	private enum eObjects
	{
		MODELCHANGE,
		KISYU_BUT,
		START_BUT,
		GooglePlayBtn,
		CACHE_CLEAR_BUT,
		LABEL_VERSION,
		LABEL_USERID,
		CAMERA
	}

	/// <summary>
	/// Values are passed to ButtonMessage.Attach as button ids and cast back in
	/// receiveButtonMessage; NONE is not attached to any button.
	/// </summary>
	private enum eButtonId
	{
		NONE,
		KISYU_BUT,
		START,
		GooglePlayBtn,
		CacheClear
	}

	/// <summary>
	/// Transitions are all assigned explicitly in update and receiveButtonMessage rather than
	/// derived from member order, but NotReceiveButtonPhase lists the early members by name.
	/// </summary>
	private enum ePhase
	{
		AssetInit,
		AssetWait,
		NetWork_Init,
		NetWork_Wait,
		NetWork_ConfigGetStatusInit,
		NetWork_ConfigGetStatusWait,
		NetWork_GetTutorialFlagInit,
		NetWork_GetTutorialFlagWait,
		NetWork_EventListInit,
		NetWork_EventListWait,
		UserWait,
		NetWork_UserCreateInit,
		NetWork_UserCreateWait,
		Analytics_Wait,
		NetWork_UserPickelInit,
		NetWork_UserPickelWait,
		NetWork_TutorialTipsInit,
		NetWork_TutorialTipsWait,
		NetWork_TutorialInit,
		NetWork_TutorialWait,
		NetWork_PuzzleStartInit,
		NetWork_PuzzleStartWait,
		NetWork_UserStatus_Init,
		NetWork_UserStatus_Wait,
		NetWork_World_Init,
		NetWork_World_Wait,
		NetWork_Stage_Init,
		NetWork_Stage_Wait,
		MovieWait,
		KisyuWait,
		GooglePlayLogin,
		SceneChange,
		UpdateUrlScheme,
		NetMust_UserStatusAll,
		NetMust_UserStatusAllWait,
		GetSnsWording,
		GetSnsWordingWait,
		EventCntInit,
		EventCntWait,
		NetWork_PushDeviceInit,
		NetWork_PushDeviceWait,
		CacheClear,
		MasterLoadWait,
		MasterLoadFailed,
		ServiceEndUpdate,
		End_Init,
		End_Wait
	}

	/// <summary>
	/// Sub-phases of UpdateUrlScheme; it returns true only when it reaches eEnd.
	/// </summary>
	private enum eEventPhase
	{
		eInit,
		eSerialInit,
		eSerialWait,
		eSerialDialogWait,
		eEventInit,
		eEventWait,
		eEnd
	}

	/// <summary>
	/// Sub-phases of UpdateGooglePlayLogin; reset to eInit each time the Google Play button is
	/// accepted.
	/// </summary>
	private enum eGooglePhase
	{
		eInit,
		eCheckUser,
		eUserCreateWait,
		eAnalyticsInit,
		eAnalyticsWait,
		eLogInPhase,
		eWait,
		eServerInit,
		eServerWait,
		eDialogWait,
		eEnd
	}

	/// <summary>
	/// Child names resolved by setChildObjectList; each index matches eObjects, e.g. index 2
	/// "startButton" is START_BUT.
	/// </summary>
	private string[] ObjectArray = new string[8]
	{
		"modelchange",
		"option_Button",
		"startButton",
		"GooglePlay_Button",
		"cache_Button",
		"label_version",
		"label_ID",
		"Camera"
	};

	/// <summary>
	/// Set to None in initialize and NetWork_Init and not changed elsewhere here; release reads it
	/// to decide whether to show the loading object.
	/// </summary>
	private eEventKind mEventKind_;

	private eEventPhase mEventPhase_;

	/// <summary>
	/// Raw URL scheme read from PlayerPrefs in eInit, kept so eSerialInit can parse the serial code
	/// on a later call.
	/// </summary>
	private string urlScheme_;

	/// <summary>
	/// Seconds of idle time in UserWait before the movie scene is added; compared with waitTime_,
	/// which accumulates Time.deltaTime.
	/// </summary>
	private static readonly float WaitTime_ = 30f;

	/// <summary>
	/// Reset to 0 when entering UserWait from EventListWait, GooglePlayLogin or MovieWait, and
	/// again in End_Init.
	/// </summary>
	private float waitTime_;

	private ePhase phase_;

	/// <summary>
	/// int.MinValue makes the first UpdateUserIDText call differ from any ordinary id, so the label
	/// is refreshed on that first call.
	/// </summary>
	private int prevUserId = int.MinValue;

	/// <summary>
	/// Only ever set to true, by the start button; once set it blocks the model-change, Google Play
	/// and cache-clear buttons, and the next UserWait update starts the play sequence.
	/// </summary>
	private bool pressed_;

	private UILabel label_userId;

	/// <summary>
	/// Both CreateCommonDialog overloads destroy the previous dialog before replacing it, so this
	/// scene keeps at most one dialog at a time.
	/// </summary>
	private CommonDialog Dialog_;

	private ObjectModelChange modelChange_;

	/// <summary>
	/// Passed to ChangeScene in End_Init; written by the start logic, the tutorial network steps
	/// and URL-scheme handling, or forced to Startup on a master data error.
	/// </summary>
	private define.eScenes nextScene_;

	/// <summary>
	/// Cached from GameCommon.ServiceType; a nonzero value hides the buttons and parks update in
	/// ServiceEndUpdate.
	/// </summary>
	private GameCommon.eServiceType serviceType;

	private ServiceEnd serviceEnd;

	private eGooglePhase googlePhase_;

	/// <summary>
	/// True when the last eLogInPhase step tried to sign in, false when it signed out; eWait uses
	/// it to decide whether a failed-login dialog applies.
	/// </summary>
	private bool m_bGoogleLogin;

	/// <summary>
	/// Sent to the server by UserSetExtcoop: Enable after a sign-in attempt, Disable after a
	/// sign-out.
	/// </summary>
	private GameCommon.eExtCoopStatus m_CoopStatus;

	/// <summary>
	/// Must run before update, which relies on label_userId, serviceEnd, serviceType and phase_
	/// being set here.
	/// </summary>
	public override void initialize()
	{
		setChildObjectList(ObjectArray);
		// With flag 62 set the model-change button is hidden and modelChange_ stays null, which
		// the null checks in update, receiveButtonMessage and release rely on.
		if (Common.Flag.Get(62))
		{
			getChildObject((int)eObjects.KISYU_BUT).SetActive(false);
		}
		else
		{
			modelChange_ = new ObjectModelChange();
			modelChange_.Type = ObjectModelChange.eType.INPUT_ONLY;
			modelChange_.OffsetButtonId = 10;
			modelChange_.setupObject(define.eManages.MODELCHANGE, getChildObject((int)eObjects.MODELCHANGE));
			ButtonMessage.Attach(getChildObject((int)eObjects.KISYU_BUT), (int)eButtonId.KISYU_BUT);
		}
		ButtonMessage.Attach(getChildObject((int)eObjects.START_BUT), (int)eButtonId.START);
		ButtonMessage.Attach(getChildObject((int)eObjects.CACHE_CLEAR_BUT), (int)eButtonId.CacheClear);
		label_userId = getChildObject((int)eObjects.LABEL_USERID).GetComponent<UILabel>();
		// Called here so the label is correct before the first update; a UserInfo.Id of 0 or less
		// hides it.
		UpdateUserIDText();
		getChildObject((int)eObjects.GooglePlayBtn).SetActive(true);
		ButtonMessage.Attach(getChildObject((int)eObjects.GooglePlayBtn), (int)eButtonId.GooglePlayBtn);
		ChangeGooglePlayText();
		phase_ = ePhase.AssetInit;
		mEventKind_ = eEventKind.None;
		mEventPhase_ = eEventPhase.eInit;
		PushNotificationManager.Instance.Init();
		GameCommon.MovieClear();
		getChildObject((int)eObjects.LABEL_VERSION).GetComponent<UILabel>().text = "Ver " + VersionManager.AppVersion;
		Common.Flag.Set(9);
		serviceType = GameCommon.ServiceType;
		serviceEnd = getChildObject((int)eObjects.CAMERA).GetComponent<ServiceEnd>();
		serviceEnd.Init(serviceType);
		// For a nonzero service type all four buttons are hidden; update moves from AssetInit to
		// ServiceEndUpdate and stays there.
		if (serviceType != 0)
		{
			getChildObject((int)eObjects.GooglePlayBtn).SetActive(false);
			getChildObject((int)eObjects.KISYU_BUT).SetActive(false);
			getChildObject((int)eObjects.CACHE_CLEAR_BUT).SetActive(false);
			getChildObject((int)eObjects.START_BUT).SetActive(false);
		}
	}

	/// <summary>
	/// Each case does one step and usually sets phase_ for the next call, so a request and its wait
	/// never run in the same frame.
	/// </summary>
	public override void update()
	{
		// Runs every frame because user creation, either from the start sequence or from Google
		// Play login, can change UserInfo.Id.
		UpdateUserIDText();
		switch (phase_)
		{
		case ePhase.AssetInit:
			if (serviceType != 0)
			{
				phase_ = ePhase.ServiceEndUpdate;
				break;
			}
			SystemRoot.SoundManagerScript.BgmAssetbundleLoad(SoundManager.eBgm.TITLE);
			phase_ = ePhase.AssetWait;
			break;
		case ePhase.AssetWait:
			// Waits until the title BGM bundle requested in AssetInit is loaded before playing it.
			if (!SystemRoot.AssetManagerScript.IsAssetLoaded(SystemRoot.SoundManagerScript.getAssetbundleName(SoundManager.eBgm.TITLE)))
			{
				break;
			}
			SystemRoot.SoundManagerScript.BgmPlay(SoundManager.eBgm.TITLE);
			phase_ = ePhase.NetWork_Init;
			break;
		case ePhase.NetWork_Init:
			// Clears any scene string left from a previous URL-scheme pass and resets the event
			// sub-machine, so UpdateUrlScheme later starts from eInit.
			SystemRoot.UrlSceneChangeStr_ = string.Empty;
			phase_ = ePhase.NetWork_Wait;
			mEventKind_ = eEventKind.None;
			mEventPhase_ = eEventPhase.eInit;
			break;
		case ePhase.NetWork_Wait:
			if (SystemRoot.Network_Ctrl_.NetworkConnect_END())
			{
				phase_ = ePhase.NetWork_GetTutorialFlagInit;
			}
			break;
		case ePhase.NetWork_GetTutorialFlagInit:
			// The tutorial list request is only sent in DEBUG_3 mode; otherwise the next phase
			// just polls NetworkConnect_END with no new request.
			if (SystemRoot.tutorialDebug_ == eTutorialDebug.DEBUG_3)
			{
				SystemRoot.Network_Ctrl_.TutorialListAll();
			}
			phase_ = ePhase.NetWork_GetTutorialFlagWait;
			break;
		case ePhase.NetWork_GetTutorialFlagWait:
			if (SystemRoot.Network_Ctrl_.NetworkConnect_END())
			{
				phase_ = ePhase.NetWork_EventListInit;
			}
			break;
		case ePhase.NetWork_EventListInit:
			EventListMng.Init();
			phase_ = ePhase.NetWork_EventListWait;
			break;
		case ePhase.NetWork_EventListWait:
			if (SystemRoot.Network_Ctrl_.NetworkConnect_END())
			{
				SystemRoot.SoundManagerScript.SetVolume();
				SystemRoot.SoundManagerScript.ChangeVolume();
				phase_ = ePhase.UserWait;
				waitTime_ = 0f;
				// Drops any escape-dialog request raised during loading so it does not open on
				// entering UserWait.
				ButtonEscapeManager.GetInst().CreateDialogReq = false;
			}
			break;
		case ePhase.UserWait:
			// While the escape dialog is open, the idle timer is frozen and a start press is not
			// processed.
			if (ButtonEscapeManager.GetInst().IsEnableDialog())
			{
				break;
			}
			waitTime_ += Time.deltaTime;
			// Route by tutorial progress: before stage 1 clear, world 1 stage 1 Puzzle, creating a
			// user first when Id is 0; before stage 5 clear, world 1 and Decoration; otherwise
			// Decoration. Later phases can overwrite nextScene_, e.g. NetWork_Stage_Wait sets
			// StageSelect.
			if (pressed_)
			{
				SystemRoot.SoundManagerScript.JinglePlay(SoundManager.eJingle.PERIOD_LINE);
				if (!TutorialManager.IsSee(eTutorialLabel.TUTORIAL_STAGE1_CLEAR))
				{
					UserInfo.PlayWorld = 1;
					UserInfo.PlayWorldType = WorldInfo.eWorldType.Normal;
					UserInfo.PlayStage = 1;
					nextScene_ = define.eScenes.Puzzle;
					if (UserInfo.Id == 0)
					{
						phase_ = ePhase.NetWork_UserCreateInit;
					}
					else
					{
						phase_ = ePhase.NetWork_TutorialTipsInit;
					}
				}
				else if (!TutorialManager.IsSee(eTutorialLabel.TUTORIAL_STAGE5_CLEAR))
				{
					UserInfo.PlayWorld = 1;
					UserInfo.PlayWorldType = WorldInfo.eWorldType.Normal;
					nextScene_ = define.eScenes.Decoration;
					nextScene_ = define.eScenes.Decoration;
					phase_ = ePhase.NetWork_TutorialTipsInit;
				}
				else
				{
					nextScene_ = define.eScenes.Decoration;
					phase_ = ePhase.NetWork_TutorialTipsInit;
				}
				NormalLoadingManager.getInstance().SetActive();
				getChildObject((int)eObjects.START_BUT).SetActive(false);
			}
			// Example: after more than 30 seconds without a press, the BGM stops and the Movie
			// scene is added; this is skipped while the debug display is on. The timer restarts
			// only when MovieWait returns to UserWait.
			if (waitTime_ > WaitTime_ && !SystemRoot.SceneManagerScript.DebugObject.disp_sw_)
			{
				SystemRoot.SoundManagerScript.BgmStop(SoundManager.eBgm.TITLE);
				SystemRoot.SceneManagerScript.sendMessage(SceneManager.eSendMessage.AddScene, define.eScenes.Movie);
				phase_ = ePhase.MovieWait;
				getChildObject((int)eObjects.START_BUT).SetActive(true);
			}
			// phase_ may have changed above, so the escape dialog is only created while still in
			// UserWait.
			bool isUserWait = ePhase.UserWait == phase_;
			if (isUserWait && ButtonEscapeManager.GetInst().CreateDialogReq)
			{
				ButtonEscapeManager.GetInst().CreateDialog(getGameObject());
			}
			break;
		case ePhase.KisyuWait:
			// Returns to UserWait once the model-change UI reports it has ended; waitTime_ keeps
			// its value.
			if (modelChange_ != null && modelChange_.isEnd())
			{
				phase_ = ePhase.UserWait;
			}
			break;
		case ePhase.GooglePlayLogin:
			// The sub-machine advances one step per frame; the timer reset keeps login time from
			// counting toward the movie.
			if (UpdateGooglePlayLogin())
			{
				waitTime_ = 0f;
				phase_ = ePhase.UserWait;
			}
			break;
		case ePhase.NetWork_UserCreateInit:
			// Reached only from UserWait on the first-play route with UserInfo.Id of 0.
			SystemRoot.Network_Ctrl_.UserCreate();
			phase_ = ePhase.NetWork_UserCreateWait;
			break;
		case ePhase.NetWork_UserCreateWait:
			if (SystemRoot.Network_Ctrl_.NetworkConnect_END())
			{
				// After the user is created, an analytics event is sent, and Analytics_Wait polls
				// until it reports completion.
				string adjustToken = AnalyticsTokenList.GetAdjustToken(AnalyticsTokenList.AdjustEventTokenID.eInitUser);
				AdjustManager.Instance.SetEvent(adjustToken);
				phase_ = ePhase.Analytics_Wait;
			}
			break;
		case ePhase.Analytics_Wait:
			if (AdjustManager.Instance.IsEnd())
			{
				phase_ = ePhase.NetWork_TutorialTipsInit;
			}
			break;
		case ePhase.NetWork_TutorialTipsInit:
			SystemRoot.TipsScript.SetTipsList_Asset();
			phase_ = ePhase.NetWork_TutorialTipsWait;
			break;
		case ePhase.NetWork_TutorialTipsWait:
			// ReplaceTips runs only after the tips asset has finished loading.
			if (!SystemRoot.TipsScript.isAssetTipsLoading)
			{
				SystemRoot.TipsScript.ReplaceTips();
				phase_ = ePhase.NetWork_UserPickelInit;
			}
			break;
		case ePhase.NetWork_UserPickelInit:
			SystemRoot.Network_Ctrl_.PickelListAll();
			phase_ = ePhase.NetWork_UserPickelWait;
			break;
		case ePhase.NetWork_UserPickelWait:
			if (SystemRoot.Network_Ctrl_.NetworkConnect_END())
			{
				phase_ = ePhase.NetWork_TutorialInit;
			}
			break;
		case ePhase.NetWork_TutorialInit:
			TutorialManager.SetTutorialList();
			phase_ = ePhase.NetWork_TutorialWait;
			break;
		case ePhase.NetWork_TutorialWait:
			// Branches again on tutorial progress now that the list is loaded: a new player
			// fetches world info, a mid-tutorial player fetches user status then world, and a
			// finished player skips the world and stage requests.
			if (!TutorialManager.isAssetLoading_)
			{
				if (!TutorialManager.IsSee(eTutorialLabel.TUTORIAL_STAGE1_CLEAR))
				{
					phase_ = ePhase.NetWork_World_Init;
				}
				else if (!TutorialManager.IsSee(eTutorialLabel.TUTORIAL_STAGE5_CLEAR))
				{
					phase_ = ePhase.NetWork_UserStatus_Init;
				}
				else
				{
					phase_ = ePhase.NetWork_PushDeviceInit;
				}
			}
			break;
		case ePhase.NetWork_UserStatus_Init:
			SystemRoot.Network_Ctrl_.UserStatusAll();
			phase_ = ePhase.NetWork_UserStatus_Wait;
			break;
		case ePhase.NetWork_UserStatus_Wait:
			if (SystemRoot.Network_Ctrl_.NetworkConnect_END())
			{
				phase_ = ePhase.NetWork_World_Init;
			}
			break;
		case ePhase.NetWork_World_Init:
			// PlayEvent is zeroed before the normal world request, so NetWork_Stage_Init later
			// asks for event 0.
			UserInfo.PlayEvent = 0;
			SystemRoot.Network_Ctrl_.MapWorldInfo(WorldInfo.eWorldType.Normal);
			phase_ = ePhase.NetWork_World_Wait;
			break;
		case ePhase.NetWork_World_Wait:
			if (SystemRoot.Network_Ctrl_.NetworkConnect_END())
			{
				// Only the first two tutorial states set a phase here; the finished state is
				// routed to NetWork_PushDeviceInit by NetWork_TutorialWait and does not pass
				// through this phase.
				if (!TutorialManager.IsSee(eTutorialLabel.TUTORIAL_STAGE1_CLEAR))
				{
					phase_ = ePhase.NetWork_PuzzleStartInit;
				}
				else if (!TutorialManager.IsSee(eTutorialLabel.TUTORIAL_STAGE5_CLEAR))
				{
					phase_ = ePhase.NetWork_Stage_Init;
				}
			}
			break;
		case ePhase.NetWork_PuzzleStartInit:
			SystemRoot.Network_Ctrl_.PuzzleStart();
			phase_ = ePhase.NetWork_PuzzleStartWait;
			break;
		case ePhase.NetWork_PuzzleStartWait:
			if (SystemRoot.Network_Ctrl_.NetworkConnect_END())
			{
				// Stores the chosen world, type, event and stage (1, Normal, 0, 1 on the
				// first-play route) before going to Puzzle.
				UserInfo.PlayerPrefs_PlayWorld = UserInfo.PlayWorld;
				UserInfo.PlayerPrefs_PlayWorldType = UserInfo.PlayWorldType;
				UserInfo.PlayerPrefs_PlayEvent = UserInfo.PlayEvent;
				UserInfo.PlayerPrefs_PlayStage = UserInfo.PlayStage;
				nextScene_ = define.eScenes.Puzzle;
				phase_ = ePhase.NetWork_PushDeviceInit;
			}
			break;
		case ePhase.NetWork_Stage_Init:
			SystemRoot.Network_Ctrl_.MapStageInfo(UserInfo.PlayWorld, UserInfo.PlayWorldType, UserInfo.PlayEvent);
			phase_ = ePhase.NetWork_Stage_Wait;
			break;
		case ePhase.NetWork_Stage_Wait:
			if (SystemRoot.Network_Ctrl_.NetworkConnect_END())
			{
				nextScene_ = define.eScenes.StageSelect;
				phase_ = ePhase.NetWork_PushDeviceInit;
			}
			break;
		case ePhase.MovieWait:
			// Returns to UserWait only once no fade is running and GetCurrent no longer reports
			// 10; the timer is reset and the BGM restarted.
			if (SystemRoot.SceneManagerScript.isFade())
			{
				break;
			}
			if ((int)base.sendMessage(SceneManager.eSendMessage.GetCurrent) == 10)
			{
				break;
			}
			waitTime_ = 0f;
			SystemRoot.SoundManagerScript.BgmPlay(SoundManager.eBgm.TITLE);
			phase_ = ePhase.UserWait;
			break;
		case ePhase.NetWork_PushDeviceInit:
			// The device token is sent only when it is non-empty; otherwise the push step is
			// skipped.
			if (PushNotificationManager.Instance.deviceToken_ != string.Empty)
			{
				SystemRoot.Network_Ctrl_.UserSetDeviceToken(PushNotificationManager.Instance.deviceToken_);
				phase_ = ePhase.NetWork_PushDeviceWait;
			}
			else
			{
				phase_ = ePhase.GetSnsWording;
			}
			break;
		case ePhase.NetWork_PushDeviceWait:
			if (SystemRoot.Network_Ctrl_.NetworkConnect_END())
			{
				phase_ = ePhase.GetSnsWording;
			}
			break;
		case ePhase.GetSnsWording:
			SystemRoot.Network_Ctrl_.FriendgetSNStemplate();
			phase_ = ePhase.GetSnsWordingWait;
			break;
		case ePhase.GetSnsWordingWait:
			if (SystemRoot.Network_Ctrl_.NetworkConnect_END())
			{
				phase_ = ePhase.EventCntInit;
			}
			break;
		case ePhase.EventCntInit:
			SystemRoot.Network_Ctrl_.GetTokenCountList();
			phase_ = ePhase.EventCntWait;
			break;
		case ePhase.EventCntWait:
			if (SystemRoot.Network_Ctrl_.NetworkConnect_END())
			{
				phase_ = ePhase.NetMust_UserStatusAll;
			}
			break;
		case ePhase.NetMust_UserStatusAll:
			// All tutorial routes meet at NetWork_PushDeviceInit, so user status is always fetched
			// again here before URL-scheme handling.
			SystemRoot.Network_Ctrl_.UserStatusAll();
			phase_ = ePhase.NetMust_UserStatusAllWait;
			break;
		case ePhase.NetMust_UserStatusAllWait:
			if (SystemRoot.Network_Ctrl_.NetworkConnect_END())
			{
				phase_ = ePhase.UpdateUrlScheme;
			}
			break;
		case ePhase.UpdateUrlScheme:
			// Stays here until UpdateUrlScheme returns true, which can take several frames when a
			// serial code or event list is requested.
			if (UpdateUrlScheme())
			{
				phase_ = ePhase.MasterLoadWait;
			}
			break;
		case ePhase.CacheClear:
			// Without a dialog the cache clear is abandoned and the title returns to idle; any
			// Result other than OK or NO keeps waiting.
			if (Dialog_ == null)
			{
				phase_ = ePhase.UserWait;
				break;
			}
			switch (Dialog_.Result)
			{
			case CommonDialog.eResult.OK:
				// CacheClear itself changes scene to Startup and calls requestEnd, so End_Wait
				// only idles and End_Init is skipped.
				CacheClear();
				phase_ = ePhase.End_Wait;
				break;
			case CommonDialog.eResult.NO:
				phase_ = ePhase.UserWait;
				break;
			}
			break;
		case ePhase.MasterLoadWait:
			// Keeps the loading object visible while master data loads, polling every frame.
			if (MasterData.IsLoading)
			{
				if (!SystemRoot.IsLoadingObjectActive())
				{
					SystemRoot.SetLoadingObjectActive(true);
				}
				break;
			}
			SystemRoot.SetLoadingObjectActive(false);
			// On a load error a dialog is shown and nextScene_ is forced to Startup;
			// MasterLoadFailed waits for it to close before End_Init.
			if (!string.IsNullOrEmpty(MasterData.Error))
			{
				CreateCommonDialog("ゲームデータの読み込みに失敗しました。");
				nextScene_ = define.eScenes.Startup;
				phase_ = ePhase.MasterLoadFailed;
			}
			else
			{
				phase_ = ePhase.End_Init;
			}
			NormalLoadingManager.getInstance().Close();
			break;
		case ePhase.MasterLoadFailed:
			// A null dialog also proceeds, so the scene can still end if the dialog is missing.
			if (null == Dialog_ || Dialog_.Result == CommonDialog.eResult.CLOSE)
			{
				phase_ = ePhase.End_Init;
			}
			break;
		case ePhase.ServiceEndUpdate:
			// Terminal phase for a nonzero service type; update does nothing further.
			break;
		case ePhase.End_Init:
			// Order: cockpit start, user data reset, results init, observer setup with the user id
			// unless going to Startup, then the scene change and requestEnd; End_Wait idles
			// afterwards.
			SystemRoot.SceneManagerScript.CockpitManager.start();
			UserDataInit();
			ActualResultsManager.Instance.Init();
			if (nextScene_ != define.eScenes.Startup)
			{
				TapjoyObserver.SetPlayerID(UserInfo.Id);
				TapjoyObserver.LoadAll();
			}
			waitTime_ = 0f;
			SystemRoot.SoundManagerScript.BgmStop(SoundManager.eBgm.TITLE, true);
			SystemRoot.SceneManagerScript.sendMessage(SceneManager.eSendMessage.ChangeScene, nextScene_);
			requestEnd();
			phase_ = ePhase.End_Wait;
			break;
		case ePhase.End_Wait:
			break;
		}
	}

	/// <summary>
	/// Runs only after the cache-clear dialog returns OK; deletes downloaded assets, the engine
	/// cache, the app data folder and movies, then restarts at Startup.
	/// </summary>
	private void CacheClear()
	{
		SystemRoot.SoundManagerScript.SePlay(SoundManager.eSe.BUTTON_INPUT);
		SystemRoot.AssetManagerScript.ClearAsset(true);
		Caching.CleanCache();
		// Directory.Delete throws when the path is missing, so existence is checked first; true
		// deletes the folder's contents recursively.
		if (Directory.Exists(GameCommon.APPDATA_PATH))
		{
			Directory.Delete(GameCommon.APPDATA_PATH, true);
		}
		MovieDownloadManager.Instance.MovieDirectoryDelete();
		SystemRoot.SoundManagerScript.BgmStop(SoundManager.eBgm.TITLE, true);
		NormalLoadingManager.getInstance().Close();
		SystemRoot.SceneManagerScript.sendMessage(SceneManager.eSendMessage.ChangeScene, define.eScenes.Startup);
		requestEnd();
	}

	/// <summary>
	/// All buttons are ignored during the early loading and network phases; otherwise input goes to
	/// the model-change UI when it is visible, and then to this scene's own ids.
	/// </summary>
	public override void receiveButtonMessage(int sceneId, int buttonId, int subId)
	{
		if (NotReceiveButtonPhase())
		{
			return;
		}
		if (modelChange_ != null && modelChange_.IsVisible())
		{
			modelChange_.receiveButtonMessage(sceneId, buttonId, subId);
		}
		switch ((eButtonId)buttonId)
		{
		case eButtonId.START:
			pressed_ = true;
			break;
		// KISYU_BUT is only attached when modelChange_ has been created in initialize.
		case eButtonId.KISYU_BUT:
			// Model change, Google Play and cache clear are refused once start has been pressed.
			if (!pressed_)
			{
				modelChange_.SetActive(true);
				phase_ = ePhase.KisyuWait;
			}
			break;
		case eButtonId.GooglePlayBtn:
			if (!pressed_)
			{
				phase_ = ePhase.GooglePlayLogin;
				googlePhase_ = eGooglePhase.eInit;
			}
			break;
		case eButtonId.CacheClear:
			// Cache clear is accepted only in UserWait; the CacheClear phase then polls the
			// dialog's Result.
			if (!pressed_ && phase_ == ePhase.UserWait)
			{
				// Three messages from the "common" group, ids 2, 3 and 51, are passed in the order
				// the overload takes them: two choice labels, then the message text.
				CreateCommonDialog(Message.Instance.getMessage("common", 2), Message.Instance.getMessage("common", 3), Message.Instance.getMessage("common", 51));
				phase_ = ePhase.CacheClear;
			}
			break;
		}
	}

	public override bool isEnd()
	{
		return base.isEnd();
	}

	/// <summary>
	/// The loading object is switched on when no event kind is set, and modelChange_ is removed
	/// only if initialize created it.
	/// </summary>
	public override void release()
	{
		if (mEventKind_ == eEventKind.None)
		{
			SystemRoot.SetLoadingObjectActive(true);
		}
		if (modelChange_ != null)
		{
			modelChange_.RemoveManage();
		}
		base.release();
	}

	/// <summary>
	/// Single-button dialog used for errors and login results; the waiting phases poll its Result
	/// for CLOSE.
	/// </summary>
	private void CreateCommonDialog(string mes)
	{
		if (Dialog_ != null)
		{
			Dialog_.Destroy();
		}
		Dialog_ = GameCommon.CreateCommonDialogClose(string.Empty, mes, getGameObject(), true, getGameObject().layer);
	}

	/// <summary>
	/// Builds a two-choice dialog from the prefab and gives every child, inactive ones included,
	/// the layer of this scene's object.
	/// </summary>
	private void CreateCommonDialog(string param1, string param2, string mes)
	{
		if (null != Dialog_)
		{
			Dialog_.Destroy();
		}
		GameObject gameObject = NGUITools.AddChild(getGameObject(), Resources.Load("Prefabs/common_dialog/common_dialog") as GameObject);
		Transform[] componentsInChildren = gameObject.GetComponentsInChildren<Transform>(true);
		Transform[] array = componentsInChildren;
		foreach (Transform transform in array)
		{
			transform.gameObject.layer = getGameObject().layer;
		}
		Dialog_ = gameObject.GetComponent<CommonDialog>();
		Dialog_.Init(string.Empty, mes, param1, param2, string.Empty, true);
		Dialog_.Type = CommonDialog.eType.TWO_SELECT;
	}

	/// <summary>
	/// Handles a stored URL scheme one step per call and returns true at eEnd; with no key stored,
	/// GetString returns "notfound" and it finishes on the second call.
	/// </summary>
	private bool UpdateUrlScheme()
	{
		bool finished = false;
		switch (mEventPhase_)
		{
		case eEventPhase.eInit:
		{
			urlScheme_ = PlayerPrefs.GetString(GameCommon.URL_SCHEME, "notfound");
			if (urlScheme_ == "notfound")
			{
				mEventPhase_ = eEventPhase.eEnd;
				break;
			}
			switch (GameCommon.GetUrlSchemeType(urlScheme_))
			{
			case GameCommon.URL_SCHEME_TYPE.eScene:
				// Scene links are applied only after the HOME_AllRelease_01 tutorial has been
				// seen; otherwise they are discarded. Either way the key is deleted so the link is
				// not handled again.
				if (TutorialManager.IsSee(eTutorialLabel.HOME_AllRelease_01))
				{
					string scene = string.Empty;
					string param = string.Empty;
					string param2 = string.Empty;
					mEventPhase_ = eEventPhase.eEnd;
					GameCommon.GetScene_urlScheme(urlScheme_, ref scene, ref param, ref param2);
					PlayerPrefs.DeleteKey(GameCommon.URL_SCHEME);
					// Entries 0, 1, 2 and 4 of URL_SCHEME_SCENE_STR pass their name and params on
					// for Decoration; entry 3 opens Gacha with the shop enabled and first requests
					// the event list via eEventInit. An unmatched name leaves nextScene_
					// unchanged.
					if (scene == GameCommon.URL_SCHEME_SCENE_STR[0])
					{
						SystemRoot.UrlSceneChangeStr_ = GameCommon.URL_SCHEME_SCENE_STR[0];
						SystemRoot.UrlSceneChangeStrParam1_ = param;
						SystemRoot.UrlSceneChangeStrParam2_ = param2;
						nextScene_ = define.eScenes.Decoration;
						break;
					}
					if (scene == GameCommon.URL_SCHEME_SCENE_STR[1])
					{
						SystemRoot.UrlSceneChangeStr_ = GameCommon.URL_SCHEME_SCENE_STR[1];
						SystemRoot.UrlSceneChangeStrParam1_ = param;
						SystemRoot.UrlSceneChangeStrParam2_ = param2;
						nextScene_ = define.eScenes.Decoration;
						break;
					}
					if (scene == GameCommon.URL_SCHEME_SCENE_STR[2])
					{
						SystemRoot.UrlSceneChangeStr_ = GameCommon.URL_SCHEME_SCENE_STR[2];
						SystemRoot.UrlSceneChangeStrParam1_ = param;
						SystemRoot.UrlSceneChangeStrParam2_ = param2;
						nextScene_ = define.eScenes.Decoration;
						break;
					}
					if (scene == GameCommon.URL_SCHEME_SCENE_STR[3])
					{
						SystemRoot.UrlSceneChangeStr_ = string.Empty;
						SystemRoot.UrlSceneChangeStrParam1_ = param;
						SystemRoot.UrlSceneChangeStrParam2_ = param2;
						Common.enableShopOpen = true;
						nextScene_ = define.eScenes.Gacha;
						mEventPhase_ = eEventPhase.eEventInit;
						break;
					}
					if (scene == GameCommon.URL_SCHEME_SCENE_STR[4])
					{
						SystemRoot.UrlSceneChangeStr_ = GameCommon.URL_SCHEME_SCENE_STR[4];
						SystemRoot.UrlSceneChangeStrParam1_ = param;
						SystemRoot.UrlSceneChangeStrParam2_ = param2;
						nextScene_ = define.eScenes.Decoration;
					}
				}
				else
				{
					mEventPhase_ = eEventPhase.eEnd;
				}
				PlayerPrefs.DeleteKey(GameCommon.URL_SCHEME);
				break;
			// Serial links stay in PlayerPrefs until the server replies in eSerialWait.
			case GameCommon.URL_SCHEME_TYPE.eSerial:
				mEventPhase_ = eEventPhase.eSerialInit;
				break;
			default:
				mEventPhase_ = eEventPhase.eEnd;
				PlayerPrefs.DeleteKey(GameCommon.URL_SCHEME);
				break;
			}
			break;
		}
		case eEventPhase.eSerialInit:
		{
			string beforeStr = string.Empty;
			string serialCode = string.Empty;
			// Splits urlScheme_ into the serial code and the text before it; both are sent to the
			// server.
			GameCommon.GetSerial_urlScheme(urlScheme_, ref beforeStr, ref serialCode);
			SystemRoot.Network_Ctrl_.SerialSetCode(serialCode, beforeStr);
			mEventPhase_ = eEventPhase.eSerialWait;
			break;
		}
		case eEventPhase.eSerialWait:
			if (SystemRoot.Network_Ctrl_.NetworkConnect_END())
			{
				// Status 0 shows the server's own message, and any other status shows a local
				// message; the key is deleted in both cases.
				if (SystemRoot.Network_Ctrl_.paramReceiveSerialSetCode.serial.status == 0)
				{
					CreateCommonDialog(SystemRoot.Network_Ctrl_.paramReceiveSerialSetCode.serial.message);
				}
				else
				{
					CreateCommonDialog(Message.Instance.getMessage("decoration", 96));
				}
				PlayerPrefs.DeleteKey(GameCommon.URL_SCHEME);
				NormalLoadingManager.getInstance().Close();
				mEventPhase_ = eEventPhase.eSerialDialogWait;
			}
			break;
		case eEventPhase.eEventInit:
			SystemRoot.Network_Ctrl_.EventListAll();
			mEventPhase_ = eEventPhase.eEventWait;
			break;
		case eEventPhase.eEventWait:
			if (SystemRoot.Network_Ctrl_.NetworkConnect_END())
			{
				mEventPhase_ = eEventPhase.eEnd;
			}
			break;
		case eEventPhase.eSerialDialogWait:
			// Finishes only after the result dialog is closed.
			if (Dialog_.Result == CommonDialog.eResult.CLOSE)
			{
				mEventPhase_ = eEventPhase.eEnd;
			}
			break;
		case eEventPhase.eEnd:
			finished = true;
			break;
		}
		return finished;
	}

	/// <summary>
	/// Toggles Google Play sign-in: it creates a user first when Id is 0, signs in or out, reports
	/// the new state to the server, shows a result dialog, and returns true after that dialog
	/// closes.
	/// </summary>
	private bool UpdateGooglePlayLogin()
	{
		bool finished = false;
		switch (googlePhase_)
		{
		case eGooglePhase.eInit:
			NormalLoadingManager.getInstance().SetActive();
			googlePhase_ = eGooglePhase.eCheckUser;
			break;
		case eGooglePhase.eCheckUser:
			if (UserInfo.Id == 0)
			{
				SystemRoot.Network_Ctrl_.UserCreate();
				googlePhase_ = eGooglePhase.eUserCreateWait;
			}
			else
			{
				googlePhase_ = eGooglePhase.eLogInPhase;
			}
			break;
		case eGooglePhase.eUserCreateWait:
			if (SystemRoot.Network_Ctrl_.NetworkConnect_END())
			{
				googlePhase_ = eGooglePhase.eAnalyticsInit;
			}
			break;
		case eGooglePhase.eAnalyticsInit:
		{
			string adjustToken = AnalyticsTokenList.GetAdjustToken(AnalyticsTokenList.AdjustEventTokenID.eInitUser);
			AdjustManager.Instance.SetEvent(adjustToken);
			googlePhase_ = eGooglePhase.eAnalyticsWait;
			break;
		}
		case eGooglePhase.eAnalyticsWait:
			if (AdjustManager.Instance.IsEnd())
			{
				googlePhase_ = eGooglePhase.eLogInPhase;
			}
			break;
		case eGooglePhase.eLogInPhase:
			if (!AchievementManager.IsLogin())
			{
				AchievementManager.GetInstance().SignIn();
				m_bGoogleLogin = true;
				m_CoopStatus = GameCommon.eExtCoopStatus.Enable;
			}
			else
			{
				AchievementManager.GetInstance().SignOut();
				m_bGoogleLogin = false;
				m_CoopStatus = GameCommon.eExtCoopStatus.Disable;
			}
			googlePhase_ = eGooglePhase.eWait;
			break;
		case eGooglePhase.eWait:
			// Polls each frame until ConStatus reads 0 before checking the outcome.
			if (AchievementManager.GetInstance().ConStatus != 0)
			{
				break;
			}
			if (m_bGoogleLogin)
			{
				if (AchievementManager.IsLogin())
				{
					googlePhase_ = eGooglePhase.eServerInit;
					break;
				}
				NormalLoadingManager.getInstance().Close();
				CreateCommonDialog("ログインできませんでした。");
				googlePhase_ = eGooglePhase.eDialogWait;
			}
			else
			{
				googlePhase_ = eGooglePhase.eServerInit;
			}
			break;
		case eGooglePhase.eServerInit:
			SystemRoot.Network_Ctrl_.UserSetExtcoop(GameCommon.eExtCoopID.GooglePlus, m_CoopStatus, string.Empty, string.Empty);
			googlePhase_ = eGooglePhase.eServerWait;
			break;
		case eGooglePhase.eServerWait:
			if (SystemRoot.Network_Ctrl_.NetworkConnect_END())
			{
				NormalLoadingManager.getInstance().Close();
				if (AchievementManager.IsLogin())
				{
					CreateCommonDialog("ログインしました。");
				}
				else
				{
					CreateCommonDialog("ログアウトしました。");
				}
				// Refreshed after the change so the button label shows the opposite action.
				ChangeGooglePlayText();
				googlePhase_ = eGooglePhase.eDialogWait;
			}
			break;
		case eGooglePhase.eDialogWait:
			if (Dialog_.Result == CommonDialog.eResult.CLOSE)
			{
				googlePhase_ = eGooglePhase.eEnd;
			}
			break;
		case eGooglePhase.eEnd:
			finished = true;
			break;
		}
		return finished;
	}

	/// <summary>
	/// Picks the label of the button's child from the current login state; called from initialize
	/// and after each login or logout.
	/// </summary>
	private void ChangeGooglePlayText()
	{
		if (AchievementManager.IsLogin())
		{
			getChildObject((int)eObjects.GooglePlayBtn).transform.FindChild("GooglePlay_login_txt").GetComponent<UILabel>().text = "ログアウト";
		}
		else
		{
			getChildObject((int)eObjects.GooglePlayBtn).transform.FindChild("GooglePlay_login_txt").GetComponent<UILabel>().text = "ログイン";
		}
	}

	/// <summary>
	/// Refreshes only when UserInfo.Id changes; an Id of 0 or below hides the label, and an Id of
	/// 1234 shows "ID.1234".
	/// </summary>
	private void UpdateUserIDText()
	{
		if (null == label_userId)
		{
			return;
		}
		if (prevUserId != UserInfo.Id)
		{
			if (UserInfo.Id <= 0)
			{
				getChildObject((int)eObjects.LABEL_USERID).SetActive(false);
			}
			else
			{
				getChildObject((int)eObjects.LABEL_USERID).SetActive(true);
				label_userId.text = "ID." + UserInfo.Id;
			}
			prevUserId = UserInfo.Id;
		}
	}

	/// <summary>
	/// True for the phases up to NetWork_EventListWait; a press then, e.g. start during
	/// NetWork_Wait, is dropped, not queued.
	/// </summary>
	private bool NotReceiveButtonPhase()
	{
		bool result = false;
		switch (phase_)
		{
		case ePhase.AssetInit:
		case ePhase.AssetWait:
		case ePhase.NetWork_Init:
		case ePhase.NetWork_Wait:
		case ePhase.NetWork_ConfigGetStatusInit:
		case ePhase.NetWork_ConfigGetStatusWait:
		case ePhase.NetWork_GetTutorialFlagInit:
		case ePhase.NetWork_GetTutorialFlagWait:
		case ePhase.NetWork_EventListInit:
		case ePhase.NetWork_EventListWait:
			result = true;
			break;
		}
		return result;
	}

	/// <summary>
	/// Resets the cached user data lists; called only from End_Init, just before the scene change.
	/// </summary>
	private void UserDataInit()
	{
		UserInfo.InitRoomList();
		UserInfo.InitCatalog();
		UserInfo.InitLoginBonus();
		UserInfo.InitAchieveRewardList();
		UserInfo.InitDairyMissionList();
		UserInfo.InitFurniture();
		UserInfo.InitExpand();
		UserInfo.InitInfoData();
		UserInfo.InitItemMaterialList();
	}
}
