/*
 * Runs an event screen as a state machine that Update advances once per frame. It fetches event
 * data from the server, shows the root object for the event kind, waits for a button, and opens a
 * prefab sub-window or leaves via a fade. EventMainUI_Button instances report presses through the
 * static instance to ClickedButton, which latches one button in m_eSelectedButton until
 * ResetSelected clears it. Nothing runs until SetEventInfo supplies the event and sets m_bStart.
 * Callers poll IsFadeOut, IsEnd, IsGotoOtherScene and GetButtonKind to learn how the screen
 * closed, and EventMainUIBase gives each event's own component Init and UpdateView hooks.
 */
using UnityEngine;
using System.Collections.Generic;

/*
 *  簡易説明
 *  
 *  ・処理の流れの記載　
        ▼サーバーから情報を受取る処理
        NetWork_Init
        NetWork_Wait
        Connect_Network_sub_GetEventInfo_response拡張

        ▼オブジェクトの設定
        First_Init
        Control_Init
        Control_Wait

        ▼サブウインドウ処理
        SubWindow_Init
        SubWindow_Wait

        ▼終了
        EventEnd_Init
        EventEnd_Wait
        Last_Init
        Last_Wait_Init
        Last_Wait_Wait
 *
 *  ・注意！！
 *  　基本的なイベント処理ループはここです！
 *  　これ以外を追加する場合は必ず！内容を確認し、影響が無いか確認して下さい！
 *  
 * */
public class EventMainUI : MonoBehaviour
{
    //	定数
    private static readonly string sc_strSubWindowPath		= "Prefabs/event/";
    /// <summary>
    /// Indexed by (int)eButtonKind, so entry order must match that enum: 22 entries for the 22
    /// values before EnumMax. An empty entry means the button opens no sub-window. A non-empty
    /// entry is appended to sc_strSubWindowPath and loaded with Resources.Load, e.g. Reward gives
    /// "Prefabs/event/reward_list_dialog".
    /// </summary>
    private static readonly string []sc_strSubWindowName	=
	{
	    string.Empty,				// Play,
	    "webview_R",				// Rule,			//ルール説明ウインドウ
	    string.Empty,				// Gacha,			//ガシャ表示(暗転後の演出も含め)
	    string.Empty,				// ViewMaterial,	//素材アイテムリスト
	    string.Empty,				// GoFurniture,		//家具取得画面に遷移
	    string.Empty,				// GoFriend,		//フレンド申請画面に遷移
	    string.Empty,				// Back,			//前の画面に戻るから外部
	    "webview_C",				// CollaboHP			//コラボHPを開く
	    "reward_list_dialog",		// Reward,			//報酬リストダイアログを開く
        "event_rankboard_root",	    // ViewRanking      //ランキング
        string.Empty,               // GoFriendRoom     //フレンドorフレンドの部屋に戻る
        "rankreward_list_dialog",	// RankingReward    //ランキングの報酬
        "event_rankboard_root2",	// ViewGroupRanking    //グループランキング
        "rankreward_list_dialog2",	// GroupRankingReward  //グループランキング報酬

        "event_rankboard_root3",	// ViewTeamRanking		//チームランキング
        "rankreward_list_dialog3",	// TeamRankingReward	//チームランキング報酬
        "event_rankboard_root4",	// ViewCompanyRanking	//社ランキング
        "rankreward_list_dialog4",	// CompanyRankingReward	//社ランキング報酬
        "webview_H",				// TuffyHelp			//Tuffy HELP

        "event_rankboard_root5",	// ViewGiftExcangeRanking				//プレゼント交換ランキング
        "rankreward_list_dialog5",	// GiftExchangeRankingReward			//プレゼント交換ランキング報酬

        "eventpoint_item_change_dialog",// PointExchange	//ポイント引き換えアイテム選択
	};

    //	保持情報
    private static EventMainUI g_Inst = null;

    /// <summary>
    /// Filled by SetEventInfo and fetched again after the server response. Null means the event was
    /// not found, which routes Update to the event-end dialog.
    /// </summary>
    private EventInfo m_scrEventInfo = null;
    private eEventStep m_eMainStep = eEventStep.NetWork_Init;
    private eNetStep m_eNetStep;
    /// <summary>
    /// EnumMax means no press is pending. Any other value makes Control_Wait return true and blocks
    /// further presses.
    /// </summary>
    private eButtonKind m_eSelectedButton = eButtonKind.EnumMax;
	/// <summary>
	/// The sub-window opened in SubWindow_Init. Update destroys it and nulls it once it reports
	/// IsEnd.
	/// </summary>
	private EventMainUI_SubWindow_Base m_scrSubWindow = null;
    /// <summary>
    /// Component on the active event root. First_Init assigns it, and the label, tab and sprite
    /// updates go through it.
    /// </summary>
    private EventMainUI_ObjectWrapper m_scrWrapper = null;

    /// <summary>
    /// Copied into the wrapper's title label in First_Init when that label exists.
    /// </summary>
    private string m_strTitle = string.Empty;

    /// <summary>
    /// Gates Update entirely. SetEventInfo sets it, and reaching the End step clears it.
    /// </summary>
    private bool m_bStart = false;

    /// <summary>
    /// Keeps the requested ID across the request, because the response step replaces m_scrEventInfo
    /// and may set it to null.
    /// </summary>
    private int m_iEventID;
    /// <summary>
    /// When set, the next Update jumps to EventEnd_Init whatever step is current, then clears the
    /// flag.
    /// </summary>
    private bool m_bEventEnd = false;
    private CommonDialog m_scrDialog;
    /// <summary>
    /// Recorded only when Play is pressed. Callers read it through GetTouchPos.
    /// </summary>
    private Vector2 m_v2TouchPos = Vector2.zero;

    public enum eEventStep
    {// 基本の読み込み順です。
        NetWork_Init,														// ネットワーク開始
		NetWork_Wait,														// ネットワーク終了待ち(Connect_Network_sub_GetEventInfo_response拡張)

		First_Init,															// オブジェクトを作成
		First_Wait,															// オブジェクトの作成が終わるのを待つ
		Control_Init,														// ボタン操作
		Control_Wait,														// ボタン操作終了待ち

		SubWindow_Init,														// サブウインドウ作成
		SubWindow_Wait,														// サブウインドウ操作終了待ち

		EventEnd_Init,														// イベント終了
		EventEnd_Wait,														// イベント終了待ち
		Last_Init,															// 最後の処理
		Last_Wait_Init,														// 最後の処理の待ち開始
		Last_Wait_Wait,														// 最後に処理の待ち
		End,																// 終了
    };

    /// <summary>
    /// Values double as indices into sc_strSubWindowName, so a new kind needs a matching entry at
    /// the same position. EnumMax serves as "nothing selected".
    /// </summary>
    public enum eButtonKind
    {
        Play,                   //インターバルを縮め、体力を回復して再度プレーする
        Rule,                   //ルール説明ウインドウ
        Gacha,                  //ガシャ表示(暗転後の演出も含め)
        ViewMaterial,           //素材アイテムリスト
        GoFurniture,            //家具取得画面に遷移
        GoFriend,               //フレンド申請画面に遷移
        Back,                   //前の画面に戻る
        CollaboHP,              //コラボHPを開く
        Reward,                 //報酬
        ViewRanking,            //ランキング
        GoFriendRoom,           //フレンドorフレンドの部屋に戻る
        RankingReward,          //ランキングの報酬
        ViewGroupRanking,		//グループランキング
        GroupRankingReward,		//グループランキング報酬
        ViewTeamRanking,		//チームランキング
        TeamRankingReward,		//チームランキング報酬
        ViewCompanyRanking,		//社ランキング
        CompanyRankingReward,	//社ランキング報酬
        TuffyHelp,				//Tuffy HELP
		ViewGiftExcangeRanking,			//プレゼント交換ランキング
		GiftExchangeRankingReward,		//プレゼント交換ランキング報酬
		PointExchange,			//ポイント交換
        EnumMax,
    };

	/// <summary>
	/// A tab's value plus one is its group-ranking sequence number, e.g. Alpha is 1 and Delta is 4.
	/// </summary>
	public enum eGroupRankingTab
	{// グループランキング
		Alpha,	// Ａ
		Bravo,	// Ｂ
		Charlie,// Ｃ
		Delta,	// Ｄ
		EnumMax,
	};

    /// <summary>
    /// Sub-steps walked only by NetWork_Wait while the main step is NetWork_Wait.
    /// </summary>
    public enum eNetStep
    {
        GetEventInfo_Init,			// ネットワーク開始
		GetEventInfo_Wait,			// ネットワーク終了待ち
		GetMyRanking_Init,			// マイランキングの取得
		GetMyRanking_Wait,			// マイランキング取得終了待ち
        GetCompanyIcon_Init,        // 企業ランキング用アイコン
        GetCompanyIcon_Wait,        // 企業ランキング用アイコン待ち
        End,						// 終了
    };

	/// <summary>
	/// m_eGroupRankingTab is the tab last clicked. The _Log copy is the tab last applied to the
	/// wrapper, and ClickedTab compares the two to avoid redundant refreshes.
	/// </summary>
	private eGroupRankingTab m_eGroupRankingTab				= eGroupRankingTab.Alpha;
	private eGroupRankingTab m_eGroupRankingTab_Log			= eGroupRankingTab.Alpha;

	// UI用
	public GameObject[]	m_goEventRootList;

    // 各イベントのベースクラス
    private EventMainUIBase baseUI;

	/// <summary>
	/// Registers the static instance used by GetInst and hides every event root, so only the one
	/// First_Init activates is visible.
	/// </summary>
	private void Awake()
    {
        g_Inst = this;

        // オブジェクトの表示を戻しておく
        foreach (GameObject obj in m_goEventRootList)
        {
            if (null != obj)
                obj.SetActive(false);
        }

        m_v2TouchPos = Vector2.zero;
    }

    /// <summary>
    /// Clears the static instance, so GetInst returns null once this object is destroyed.
    /// </summary>
    void OnDestroy()
    {
        g_Inst = null;
        m_scrEventInfo = null;
		m_scrSubWindow = null;
        m_scrWrapper = null;
        m_scrDialog = null;
    }

    //	static呼出し
    //	説明					:static呼出し
    //	引数001					:なし
    //	返却値					:なし
    public static EventMainUI GetInst()
    {
        return g_Inst;
    }

    void Update()
    {
        if (!m_bStart)
            return;

        //8790:EVENT_ID_ERROR イベント開催時間終了
        //該当イベントが存在しない場合 || 該当イベントが開催中ではない
        if (m_bEventEnd)
        {
            m_eMainStep = eEventStep.EventEnd_Init;
            m_bEventEnd = false;
            //イベント終了時は、下記のフラグを強制解除する
            Common.Flag.Remove((int)Common.eFlag.UP_TO_FRIEND_ROOM);
            Common.Flag.Remove((int)Common.eFlag.BOARD_UPDATE);
            Common.Flag.Remove((int)Common.eFlag.UP_TO_VIEW_RANKING);
        }

        // Each *_Init step runs once and moves to its *_Wait step. Each *_Wait step is polled
        // every frame until it returns true.
        switch (m_eMainStep)
        {
            case eEventStep.NetWork_Init:
                NetWork_Init();
                m_eMainStep = eEventStep.NetWork_Wait;
                break;
            case eEventStep.NetWork_Wait:
                if (NetWork_Wait())
                {
                    m_eMainStep = eEventStep.First_Init;
                }
                break;
            case eEventStep.First_Init:
                First_Init();
                m_eMainStep = eEventStep.First_Wait;
                break;
            case eEventStep.First_Wait:
                // First_Wait becomes true once the fade from NetWork_Wait's End step finishes.
                if (First_Wait())
                {
                    // オブジェクトがなかったら
                    if (null == m_goEventRootList[(int)m_scrEventInfo.EventKind])
                    {
                        // Skips Last_Init, so no fade is started here. First_Init returned early
                        // for this kind, so there is no root to hide.
                        m_eMainStep = eEventStep.Last_Wait_Init;
                        break;
                    }

                    m_eMainStep = eEventStep.Control_Init;
                }
                break;
            case eEventStep.Control_Init:
                Control_Init();
                m_eMainStep = eEventStep.Control_Wait;
                break;
            case eEventStep.Control_Wait:
                if (Control_Wait())
                {
                    // Buttons that leave the screen go to Last_Init, CollaboHP opens its URL and
                    // returns to waiting, and every other button is routed by its sub-window name.
                    // GoFurniture also ends here, but IsGotoOtherScene returns false for it, so
                    // Last_Init fades to black and Last_Wait_Init hides the root.
                    switch (m_eSelectedButton)
                    {
                        case eButtonKind.Play:
                        case eButtonKind.Gacha:
                        case eButtonKind.GoFurniture:
                        case eButtonKind.GoFriend:
                        case eButtonKind.GoFriendRoom:
                            PlaySEInput();
                            m_eMainStep = eEventStep.Last_Init;
                            break;
                        case eButtonKind.Back:
                            PlaySECancel();
                            m_eMainStep = eEventStep.Last_Init;
                            break;
                        case eButtonKind.CollaboHP:
                            PlaySEInput();
                            m_eMainStep = eEventStep.Control_Init;
                            Application.OpenURL(GetEventInfo().URL_Collabo);
                            break;
                        // Example: Rule maps to "webview_R", which is non-empty, so a sub-window
                        // opens with the input sound. ViewMaterial maps to an empty entry, so
                        // Control_Init runs again silently, clearing the selection and refreshing
                        // the view.
                        default:
                            if (string.IsNullOrEmpty(sc_strSubWindowName[(int)m_eSelectedButton]))
                            {
                                m_eMainStep = eEventStep.Control_Init;
                            }
                            else
                            {
                                PlaySEInput();
                                m_eMainStep = eEventStep.SubWindow_Init;
                            }
                            break;
                    }
                }
                break;
            case eEventStep.SubWindow_Init:
                SubWindow_Init();
				m_eMainStep = eEventStep.SubWindow_Wait;
                break;
            case eEventStep.SubWindow_Wait:
                if(SubWindow_Wait())
                {
                    // The next step is read before the sub-window is destroyed, because
                    // GetNextStep_SubWindow_Wait queries it.
                    m_eMainStep = GetNextStep_SubWindow_Wait();

                    if(null != m_scrSubWindow)
                        Destroy(m_scrSubWindow.gameObject);
                    m_scrSubWindow = null;
                }
                break;
            case eEventStep.EventEnd_Init:
                EventEnd_Init();
                m_eMainStep = eEventStep.EventEnd_Wait;
                break;
            case eEventStep.EventEnd_Wait:
                if (EventEnd_Wait())
                {
                    m_eMainStep = eEventStep.Last_Wait_Init;
                }
                break;
            case eEventStep.Last_Init:
				Last_Init();
                m_eMainStep = eEventStep.Last_Wait_Init;
                break;
            case eEventStep.Last_Wait_Init:
                Last_Wait_Init();
				m_eMainStep = eEventStep.Last_Wait_Wait;
                break;
            case eEventStep.Last_Wait_Wait:
				if (Last_Wait_Wait())
				{
					m_eMainStep = eEventStep.End;
				}
				break;
			// Clearing m_bStart stops further Update work, while IsEnd keeps returning true.
			case eEventStep.End:
				m_bStart = false;
                break;
        }
    }

    void NetWork_Init()
    {
		m_eNetStep = eNetStep.GetEventInfo_Init;
    }
    /// <summary>
    /// Returns true only from the End sub-step. Example: a Ranking event goes GetEventInfo, then
    /// GetMyRanking, then GetCompanyIcon_Init, which goes straight to End because the kind is not
    /// CompanyRanking. Non-ranking kinds skip the my-ranking request.
    /// </summary>
    bool NetWork_Wait()
    {
        switch (m_eNetStep)
        {
			case eNetStep.GetEventInfo_Init:
				{
					// Requires m_scrEventInfo to be non-null. If SetEventInfo found nothing,
					// Update has already diverted to EventEnd_Init before this step runs.
					SystemRoot.Network_Ctrl_.GetEventInfo(m_scrEventInfo.EventID);
                    m_iEventID = m_scrEventInfo.EventID;
					m_eNetStep = eNetStep.GetEventInfo_Wait;
				}
				break;
			case eNetStep.GetEventInfo_Wait:
				if(SystemRoot.Network_Ctrl_.NetworkConnect_END())
				{
					m_scrEventInfo = EventListMng.GetEventInfo(m_iEventID, true);


                    //8790:EVENT_ID_ERROR イベント開催時間終了
                    if (m_scrEventInfo == null)
                    {
                        m_bEventEnd = true;
                        m_eNetStep = eNetStep.End;
                    }
                    else
                    {
                        switch (m_scrEventInfo.EventKind)
                        {
                            case eEventKind.GroupRanking:
                            case eEventKind.TeamRanking:
                            case eEventKind.CompanyRanking:
                            case eEventKind.GiftExchangeRanking:
                            case eEventKind.Ranking:
                                m_eNetStep = eNetStep.GetMyRanking_Init;
                                break;
                            default:
                                m_eNetStep = eNetStep.GetCompanyIcon_Init;
                                break;
                        }
                    }
				}
				break;
			case eNetStep.GetMyRanking_Init:
				{
					SystemRoot.Network_Ctrl_.EventMyRanking(m_scrEventInfo.EventID);
					m_eNetStep = eNetStep.GetMyRanking_Wait;
				}
				break;
			case eNetStep.GetMyRanking_Wait:
				if(SystemRoot.Network_Ctrl_.NetworkConnect_END())
				{
					m_eNetStep = eNetStep.GetCompanyIcon_Init;
				}
				break;
            case eNetStep.GetCompanyIcon_Init:
                {
                    // The bundle is loaded only for CompanyRanking events and only when it is not
                    // already loaded. Otherwise the network phase finishes immediately.
                    string bundle_name = "chara_team_icon";
                    if ((null != m_scrEventInfo) &&
                        (eEventKind.CompanyRanking == m_scrEventInfo.EventKind) &&
                        (false == SystemRoot.AssetManagerScript.IsAssetLoaded(bundle_name)))
                    {
                        SystemRoot.AssetManagerScript.AssetBandleDataLoad(bundle_name, false, true);
                        // The loading indicator stays shown until every asset request has ended,
                        // then GetCompanyIcon_Wait hides it.
                        SystemRoot.SetLoadingObjectActive(true);
                        m_eNetStep = eNetStep.GetCompanyIcon_Wait;
                    }
                    else
                    {
                        m_eNetStep = eNetStep.End;
                    }
                }
                break;
            case eNetStep.GetCompanyIcon_Wait:
                {
                    if (true == SystemRoot.AssetManagerScript.IsRequestEndAll())
                    {
                        SystemRoot.SetLoadingObjectActive(false);
                        m_eNetStep = eNetStep.End;
                    }
                }
                break;
			case eNetStep.End:
                {
                    // First_Wait waits for this fade to complete before buttons become active.
                    SystemRoot.SceneManagerScript.FadeIn(FadeScreen.eType.BLACK);
                    return true;
                }
        }

		return false;
	}
	/// <summary>
	/// Activates the root for the event kind and fills it through its wrapper. The wrapper
	/// component is assumed to exist on any non-null root.
	/// </summary>
	void First_Init()
    {
        if (
            (null == m_goEventRootList[(int)m_scrEventInfo.EventKind])
            )
        {
            // Update checks the same null entry after First_Wait and skips to the last steps.
            return;
        }

        m_goEventRootList[(int)m_scrEventInfo.EventKind].SetActive(true);

        m_scrWrapper = m_goEventRootList[(int)m_scrEventInfo.EventKind].GetComponent<EventMainUI_ObjectWrapper>();

        if (null != m_scrWrapper.m_scrTitle)
        {
            m_scrWrapper.m_scrTitle.text = m_strTitle;
        }

        m_scrWrapper.SetTexture(m_scrEventInfo);
        m_scrWrapper.SetNormalLabel(m_scrEventInfo);
        m_scrWrapper.SetButtonLabel();
        m_scrWrapper.SetButtonEnable(m_scrEventInfo);
        m_scrWrapper.SetObject(m_scrEventInfo);
        m_scrWrapper.SetSprite(m_scrEventInfo);
		// Defaults are total-point ranking at the minimum group sequence. The kind-specific cases
		// below override them.
		GameCommon.EventUIRankingType = EventInfo.eRankingType.TotalPoint;
		GameCommon.EventUISequence = EventInfo.sc_iMinGroupRankingSeq;
		switch(m_scrEventInfo.EventKind)
		{
		case eEventKind.GroupRanking:
			{
				int iNowSequence = m_scrEventInfo.GetNowSequence();
				m_scrWrapper.SetTab(m_scrEventInfo, iNowSequence);
				GameCommon.EventUISequence = iNowSequence;
				// The current sequence picks the initial tab: sequence 1 gives Alpha and 3 gives
				// Charlie.
				m_eGroupRankingTab = (eGroupRankingTab)(iNowSequence-1);
			}
			break;
        case eEventKind.CompanyRanking:
            GameCommon.EventUISequence = m_scrEventInfo.GetNowSequence();
            GameCommon.EventUIRankingType = EventInfo.eRankingType.CompanyRanking;
            break;
		}

        // Optional per-event component. It receives Init here and UpdateView on each ordinary
        // Control_Init.
        baseUI = m_scrWrapper.gameObject.GetComponent<EventMainUIBase>();
        if (baseUI != null)
        {
            baseUI.Init(m_scrEventInfo);
        }

        // Also syncs the applied-tab record to the tab chosen above.
        ResetSelected();
    }

	bool First_Wait()
	{
		return !SystemRoot.SceneManagerScript.isFade();
	}
	/// <summary>
	/// Prepares for input. A pending UP_TO_VIEW_RANKING flag preselects that event's ranking
	/// button, so Control_Wait succeeds on the next frame and the ranking opens without a tap. For
	/// kinds not listed, the selection stays EnumMax and the screen waits normally.
	/// </summary>
	void Control_Init()
    {
        ResetSelected();

        if (Common.Flag.Get((int)Common.eFlag.UP_TO_VIEW_RANKING))
        {
            switch (m_scrEventInfo.EventKind)
            {
                case eEventKind.Ranking:
                    m_eSelectedButton = eButtonKind.ViewRanking;
                    break;
                case eEventKind.GroupRanking:
                    m_eSelectedButton = eButtonKind.ViewGroupRanking;
                    break;
                case eEventKind.TeamRanking:
                    m_eSelectedButton = eButtonKind.ViewTeamRanking;
                    break;
                case eEventKind.CompanyRanking:
                    m_eSelectedButton = eButtonKind.ViewCompanyRanking;
                    break;
            }
            Common.Flag.Remove((int)Common.eFlag.UP_TO_VIEW_RANKING);
        }
        else if (Common.Flag.Get((int)Common.eFlag.POINT_EXCHANGE_TO_SHOP))
        {
            // GoShop is called only when the event's component is the point-exchange type. The
            // flag is removed in either case.
            EventMainUI_PointExchange pointExchangeUI = baseUI as EventMainUI_PointExchange;
            if (pointExchangeUI != null)
            {
                pointExchangeUI.GoShop();
            }
            Common.Flag.Remove((int)Common.eFlag.POINT_EXCHANGE_TO_SHOP);
        }
        else
        {
            // Without a redirect flag, the view is refreshed. This branch runs on first entry and
            // again each time a sub-window returns here.
            switch (m_scrEventInfo.EventKind)
            {
                case eEventKind.TeamRanking:
                    {
                        // A TeamRanking event adds a grade dialog each time this branch runs. It
                        // uses the wrapper's first sprite, so that list needs at least one
                        // element.
                        GameObject obj = NGUITools.AddChild(gameObject);
                        EventMainUI_TeamGradeDialog dialog = obj.AddComponent<EventMainUI_TeamGradeDialog>();
                        dialog.SetInfo(m_scrEventInfo,
                            UserInfo_Event.GetLatestTeamPoint(m_scrEventInfo.EventID),
                            UserInfo_Event.EventTotalPointSum_Team,
                            UserInfo_Event.EventTotalPoint,
                            m_scrWrapper.m_scrSpriteList[0]);
                        m_scrWrapper.SetNormalLabel(m_scrEventInfo);
                        break;
                    }
                case eEventKind.Ranking:
                    m_scrWrapper.SetNormalLabel(m_scrEventInfo);
                    break;
                case eEventKind.GroupRanking:
                    UpdateTab();
                    break;
                case eEventKind.CompanyRanking:
                    m_scrWrapper.SetNormalLabel(m_scrEventInfo);
                    break;
            }

            if (baseUI != null)
            {
                baseUI.UpdateView(m_scrEventInfo);
            }
        }
    }

    bool Control_Wait()
    {
        return IsAnyClicked();
    }
	void SubWindow_Init()
    {
        // Example: ViewRanking gives "Prefabs/event/event_rankboard_root".
        string strPath = sc_strSubWindowPath + sc_strSubWindowName[(int)m_eSelectedButton];

        GameObject objSubWindow = NGUITools.AddChild(gameObject, Resources.Load(strPath) as GameObject);
        // If no object or no sub-window component results, m_scrSubWindow stays null.
        // SubWindow_Wait then returns true at once, and the next step defaults to Last_Init.
        if (null == objSubWindow)
        {
            return;
        }

        m_scrSubWindow = objSubWindow.GetComponent<EventMainUI_SubWindow_Base>();
        if (null == m_scrSubWindow)
        {
            return;
        }

        switch (m_eSelectedButton)
        {
            // These casts assume the prefab for each button carries the matching sub-window
            // subclass.
            case eButtonKind.ViewRanking:
                (m_scrSubWindow as EventMainUI_SubWindow_Ranking_Base).SetEnableGoFriendRoom(true);

                //FromRewardフラグでランキングを表示する前の場所を判定する。
                if (AdjustManager.Instance.bFromReward)
                {//ランキング報酬からきた場合
                    //報酬からの戻りなので、form値を消す。
                    AdjustManager.Instance.RewardRankingBtn();
                }
                else
                {//イベントビュー画面からきた場合
                    AdjustManager.Instance.RankingEventBtn();
                }

                AdjustManager.Instance.bFromReward = false;
                break;
            case eButtonKind.ViewGroupRanking:
                (m_scrSubWindow as EventMainUI_SubWindow_Ranking_Base).SetEnableGoFriendRoom(true);
                break;
            case eButtonKind.Rule:
                (m_scrSubWindow as EventMainUI_SubWindow_Rule).IsRule = true;
                break;
            case eButtonKind.TuffyHelp:
                (m_scrSubWindow as EventMainUI_SubWindow_Rule).IsRule = false;
                break;
        }
        m_scrSubWindow.SetEventInfo(m_scrEventInfo);
    }

    /// <summary>
    /// Treats a missing sub-window as already finished.
    /// </summary>
    bool SubWindow_Wait()
    {
        if (null != m_scrSubWindow)
        {
            return m_scrSubWindow.IsEnd();
        }

        return true;
    }

    /// <summary>
    /// Picks where to go after a sub-window closes, defaulting to Last_Init. A plain back (not a
    /// web-view return) goes to Control_Init, and a group ranking restores its sequence from the
    /// tab, e.g. Bravo gives 2. A pending friend-room flag selects GoFriendRoom, which then leaves
    /// the scene.
    /// </summary>
    eEventStep GetNextStep_SubWindow_Wait()
    {
        eEventStep eNextStep = eEventStep.Last_Init;

        if (null != m_scrSubWindow)
        {
            if (m_scrSubWindow.IsBack_ControlInit() && !m_scrSubWindow.IsReturnWebView())
            {
                switch (m_scrEventInfo.EventKind)
                {
                    case eEventKind.GroupRanking:
                        GameCommon.EventUISequence = ((int)m_eGroupRankingTab)+1;
                        break;
                }

                eNextStep = eEventStep.Control_Init;
            }
			else if (Common.Flag.Get((int)Common.eFlag.UP_TO_FRIEND_ROOM))
			{
				m_eSelectedButton = eButtonKind.GoFriendRoom;
				Common.Flag.Remove((int)Common.eFlag.UP_TO_FRIEND_ROOM);
			}
            else
            {
                // Ranking and reward windows can switch to each other. Example: on a Ranking
                // event, GoRanking from the reward list selects ViewRanking, sets bFromReward, and
                // reopens through SubWindow_Init.
                switch (m_scrSubWindow.GetButtonKind())
                {
                    case EventMainUI_SubWindow_Base.eButtonKind.GoRanking:
                        switch (m_scrEventInfo.EventKind)
                        {
                            case eEventKind.Ranking:
                                m_eSelectedButton = eButtonKind.ViewRanking;
                                //ReturnByRanking関数内でリワードからランキングに戻ってきたかを判定しているのでフラグセット
                                AdjustManager.Instance.bFromReward = true;
                                break;
                            case eEventKind.GroupRanking:
                                m_eSelectedButton = eButtonKind.ViewGroupRanking;
                                break;
                            case eEventKind.TeamRanking:
                                m_eSelectedButton = eButtonKind.ViewTeamRanking;
                                break;
                            case eEventKind.CompanyRanking:
                                m_eSelectedButton = eButtonKind.ViewCompanyRanking;
                                break;
                            case eEventKind.GiftExchangeRanking:
                                m_eSelectedButton = eButtonKind.ViewGiftExcangeRanking;
                                break;
                        }

                        eNextStep = eEventStep.SubWindow_Init;
                        break;
                    case EventMainUI_SubWindow_Base.eButtonKind.GoRankingReward:
                        switch (m_scrEventInfo.EventKind)
                        {
                            case eEventKind.Ranking:
                                m_eSelectedButton = eButtonKind.RankingReward;
                                break;
                            case eEventKind.GroupRanking:
                                m_eSelectedButton = eButtonKind.GroupRankingReward;
                                break;
                            case eEventKind.TeamRanking:
                                m_eSelectedButton = eButtonKind.TeamRankingReward;
                                break;
                            case eEventKind.CompanyRanking:
                                m_eSelectedButton = eButtonKind.CompanyRankingReward;
                                break;
                            case eEventKind.GiftExchangeRanking:
                                m_eSelectedButton = eButtonKind.GiftExchangeRankingReward;
                                break;
                        }

                        eNextStep = eEventStep.SubWindow_Init;
                        break;
                }
            }
        }

        return eNextStep;
    }

	void EventEnd_Init()
	{
        // The close dialog is parented to this object on its layer. EventEnd_Wait destroys it once
        // it reports closed.
        m_scrDialog = GameCommon.CreateCommonDialogClose(string.Empty, Message.Instance.getMessage("eventui", 14), base.gameObject, true, base.gameObject.layer);
	}
	bool EventEnd_Wait()
	{
		// After this, Update goes to Last_Wait_Init. m_scrEventInfo may be null on this path,
		// which Last_Wait_Init checks for.
		if (false == m_scrDialog.isOpen())
		{
			m_scrDialog.Destroy();
            m_scrDialog = null;
			return true;
		}

		return false;
	}
    /// <summary>
    /// Starts a fade only when the selected button does not leave the scene.
    /// </summary>
    void Last_Init()
    {
        if (false == IsGotoOtherScene())
        {
            SystemRoot.SceneManagerScript.FadeIn(FadeScreen.eType.BLACK);
        }
    }
    /// <summary>
    /// Hides the event root only when staying in this scene. Leaving-scene buttons keep it visible.
    /// </summary>
    void Last_Wait_Init()
    {
        if (false == IsGotoOtherScene() && null != m_scrEventInfo && null != m_goEventRootList[(int)m_scrEventInfo.EventKind])
        {
            m_goEventRootList[(int)m_scrEventInfo.EventKind].SetActive(false);
        }
    }
    bool Last_Wait_Wait()
    {
        if (false == SystemRoot.SceneManagerScript.isFade())
            return true;

        return false;
    }

    /// <summary>
    /// Clears the button latch so ClickedButton accepts the next press, and marks the current tab
    /// as applied.
    /// </summary>
    void ResetSelected()
	{
		m_eSelectedButton = eButtonKind.EnumMax;
		m_eGroupRankingTab_Log = m_eGroupRankingTab;
	}

	bool IsOpen()
	{
		return m_scrEventInfo.IsOpen(1);
	}
	void PlaySEInput()
	{
		SystemRoot.SoundManagerScript.SePlay(SoundManager.eSe.BUTTON_INPUT, 1f);
	}
	void PlaySECancel()
	{
		SystemRoot.SoundManagerScript.SePlay(SoundManager.eSe.BUTTON_CANCEL, 1f);
	}

    bool IsAnyClicked()
    {
        return (eButtonKind.EnumMax != m_eSelectedButton);
    }
    /// <summary>
    /// Ignored while an earlier press is still latched, so only the first press between resets
    /// counts. A button whose kind is EnumMax leaves nothing selected.
    /// </summary>
    public void ClickedButton(eButtonKind eKind)
    {
        if (IsAnyClicked())
            return;

        if (eButtonKind.Play == eKind)
        {
            m_v2TouchPos = InputManager.Position();
        }
        m_eSelectedButton = eKind;
    }
	/// <summary>
	/// Stores the tab and refreshes only when it differs from the tab last applied.
	/// </summary>
	public void ClickedTab(eGroupRankingTab eTab)
	{
		m_eGroupRankingTab = eTab;
		if(m_eGroupRankingTab != m_eGroupRankingTab_Log)
		{
			UpdateTab();
		}
	}
	void UpdateTab()
	{
		// Converts the tab to its sequence number, e.g. Delta (3) gives 4, and updates both the
		// wrapper and GameCommon.EventUISequence.
		int iTabSeqNo = (int)m_eGroupRankingTab + 1;
		m_scrWrapper.UpdateTab(m_scrEventInfo, iTabSeqNo);
		m_eGroupRankingTab_Log = m_eGroupRankingTab;
		GameCommon.EventUISequence = iTabSeqNo;
	}

	/// <summary>
	/// True during the last two steps. These are reached after a normal exit, after the event-end
	/// dialog, and when the event kind has no root.
	/// </summary>
	public bool IsFadeOut()
	{
		switch(m_eMainStep)
		{
			case eEventStep.Last_Wait_Init:
			case eEventStep.Last_Wait_Wait:
				return true;
			default:
				return false;
		}
	}
	
    public bool IsEnd()
    {
        return (eEventStep.End == m_eMainStep);
    }

    /// <summary>
    /// Based on the latched button. Only Play, Gacha, GoFriend and GoFriendRoom count, and the last
    /// steps skip the fade and the hide for them.
    /// </summary>
    public bool IsGotoOtherScene()
    {
        switch (GetButtonKind())
        {
            case eButtonKind.Play:
            case eButtonKind.Gacha:
            case eButtonKind.GoFriend:
            case eButtonKind.GoFriendRoom:
                return true;
            default:
                return false;
        }
    }

    public eButtonKind GetButtonKind()
    {
        return m_eSelectedButton;
    }

    /// <summary>
    /// Starts the state machine. A null lookup result sets m_bEventEnd, so the first Update shows
    /// the event-end dialog instead of contacting the server.
    /// </summary>
    public void SetEventInfo(int iId)
    {
        m_scrEventInfo = EventListMng.GetEventInfo(iId, true);

        m_bStart = true;

        //8790:EVENT_ID_ERROR イベント開催時間終了
        //該当イベントが存在しない場合 || 該当イベントが開催中ではない
        m_bEventEnd = (null == m_scrEventInfo);
    }

    public EventInfo GetEventInfo()
    {
        return m_scrEventInfo;
    }
    public Vector2 GetTouchPos()
    {
        return m_v2TouchPos;
    }

    /// <summary>
    /// Drops the references and destroys this object. OnDestroy then clears the static instance.
    /// </summary>
    public void Kill()
    {
        m_scrEventInfo = null;
        m_scrSubWindow = null;
        m_scrWrapper = null;

        Destroy(gameObject);
    }
}

/// <summary>
/// Base for the optional per-event component on an event root. Init runs once from First_Init, and
/// UpdateView runs from each ordinary Control_Init.
/// </summary>
public class EventMainUIBase : UIBase
{
    protected int eventId;

	public virtual void Init(EventInfo eventInfo) 
	{
		this.eventId = eventInfo.EventID;
	}

	public virtual void UpdateView(EventInfo eventInfo) { }

}

/// <summary>
/// Forwards its press to the screen as its configured m_eButtonKind.
/// </summary>
public class EventMainUI_Button : NGUI_UIButtonWrapper
{
	public EventMainUI.eButtonKind m_eButtonKind = EventMainUI.eButtonKind.EnumMax;

    /// <summary>
    /// Needs a live EventMainUI instance, since it goes through the static instance that Awake sets
    /// and OnDestroy clears.
    /// </summary>
    protected override void Decide()
    {
        EventMainUI.GetInst().ClickedButton(m_eButtonKind);
    }

    public EventMainUI.eButtonKind GetButtonKind()
    {
        return m_eButtonKind;
    }
}
