/*
 * Concrete ranking reward window with two tabs and four reward modes. GetMode maps the chosen
 * ranking type (total point or high score) and the tab to a mode. That mode decides which bottom
 * panel is shown, which labels and tab titles are filled, which child prefab is loaded, which
 * reward list is read from m_scrInfo, and how each row's border text and icon are built.
 * NetWork_Wait marks the point rewards already reached once the request finishes, and AssetDL_Init
 * preloads the asset bundles of all four modes' lists in one request.
 */
using UnityEngine;
using System.Collections.Generic;


/// <summary>
/// イベント・ランキング報酬画面_基礎系
/// </summary>
public class EventMainUI_SubWindow_Reward_Ranking : EventMainUI_SubWindow_Reward_Ranking_Base
{
    /// <summary>
    /// Indexed by eBottonUIKind; UpdateBottomUIActive turns on exactly one of these three roots for
    /// each known mode.
    /// </summary>
    public GameObject[] m_goBottomUIRootList = new GameObject[(int)eBottonUIKind.EnumMax];
    /// <summary>
    /// Indexed by eTabKind; IsChangedTab reads these toggle states each frame to detect a tab
    /// switch.
    /// </summary>
    public UIToggle[] m_scrTabToggleList = new UIToggle[(int)eTabKind.EnumMax]; // ランキングのタブの種類
    /// <summary>
    /// Indexed by eLabelKind; every slot written by SetCommonLabel, NoInfoInit and UpdateLabel must
    /// be assigned in the inspector, since those methods write to it without null checks.
    /// </summary>
    public UILabel[] m_scrLabelList = new UILabel[(int)eLabelKind.EnumMax]; // 管理しているラベルたち
    public UITexture[] m_scrTextureList = new UITexture[(int)eTextureKind.EnumMax]; // 管理しているテクスチャたち



    #region 定数設定

    /// <summary>
    /// 下部UIの種類
    /// </summary>
    public enum eBottonUIKind
    {
        Point, // 自分のスコア
        Rank, // 自分の位置
        FriendSum, // 友人合計値

        EnumMax
    }


    /// <summary>
    /// ラベルの種類
    /// </summary>
    public enum eLabelKind
    {
        LeftTab, // 左タブに表示するテキスト
        RightTab, // 右タブに表示するテキスト
        PointExplain, // ポイント説明テキスト
        Point, // ポイント
        RankExplain, // 順位説明テキスト
        Rank, // 順位
        RankUnit, // 順位単位テキスト
        FriendSumExplain, // フレンド合計説明テキスト
        FriendSum, // フレンド合計
        CloseButton, // 終了ボタンのラベル
        Text_Point, // 自分のポイントテキスト
        Text_PointList, // 獲得数テキスト(ポイント)
        Text_HighScore, // 自分のハイスコアテキスト
        Text_HighScoreList, // 最高記録テキスト(ハイスコア)

        EnumMax
    }
    

    /// <summary>
    /// 表示報酬モード
    /// </summary>
    public enum eRewardMode
    {
        /// <summary>
        /// The numeric value of each mode indexes sc_strChildFileName and is the int iMode passed
        /// to every override below, so reordering these entries changes which prefab and list each
        /// mode uses.
        /// </summary>
        TotalPoint_Achieve, // 合計ポイント到達報酬
        TotalPont_Ranking, // 合計ポイントランキング報酬
        HighScore_Ranking, // ハイスコアランキング報酬
        HighScore_Friend, // ハイスコアフレンド報酬

        EnumMax
    }


    /// <summary>
    /// [データ群]タブの種類
    /// </summary>
    public enum eTabKind
    {
        /// <summary>
        /// Left is 0 and Right is 1, matching both the m_scrTabToggleList slots and the tab number
        /// stored in m_iNowTab.
        /// </summary>
        Left, // 左側タブ
        Right, // 右側タブ

        EnumMax
    }


    /// <summary>
    /// [データ群]テクスチャの種類
    /// </summary>
    public enum eTextureKind
    {
        PointOrRankIcon, // ポイント獲得数アイコンか、順位アイコンどちらかのテクスチャ

        EnumMax,
    }


    // 子供の参照先
    private static readonly string[] sc_strChildFileName = new string[(int)eRewardMode.EnumMax]
    {
        // 合計ポイント到達報酬
        "reward_list",

        // 合計ポイントランキング報酬
        "reward_list_multi",

        // ハイスコアランキング報酬
        "reward_list_multi",

        // ハイスコアフレンド報酬
        "reward_list"
    };

    #endregion // 定数設定




    #region 派生先でオーバーライドするタイミング

    /// <summary>
    /// [派生先でオーバーライドしてね]ラベルの共通設定
    /// </summary>
    protected override void SetCommonLabel()
    {
        // These texts do not depend on the mode; the base Init calls this method once.
        m_scrLabelList[(int)eLabelKind.PointExplain].text = Message.Instance.getMessage("eventui", 16); // スタンプ到達報酬
        m_scrLabelList[(int)eLabelKind.RankExplain].text = Message.Instance.getMessage("eventui", 23); // スタンプ獲得数：
        m_scrLabelList[(int)eLabelKind.RankUnit].text = Message.Instance.getMessage("eventui", 24); // 順位 位
        m_scrLabelList[(int)eLabelKind.FriendSumExplain].text = Message.Instance.getMessage("eventui", 32); // ハイスコア合計：
        m_scrLabelList[(int)eLabelKind.CloseButton].text = Message.Instance.getMessage("common", 4); // とじる

        // 各枠の説明部分
        m_scrLabelList[(int)eLabelKind.Text_Point].text = Message.Instance.getMessage("eventui", 27); // スタンプ数
        m_scrLabelList[(int)eLabelKind.Text_PointList].text = Message.Instance.getMessage("eventui", 35); // 獲得数
        m_scrLabelList[(int)eLabelKind.Text_HighScore].text = Message.Instance.getMessage("eventui", 28); // ハイスコア
        m_scrLabelList[(int)eLabelKind.Text_HighScoreList].text = Message.Instance.getMessage("eventui", 36); // 最高記録
    }


    /// <summary>
    /// [派生先でオーバーライドしてね]ネットワーク：　空待ち処理
    /// </summary>
    /// <returns>true → 完了時、　false → 未完了時</returns>
    protected override bool NetWork_Wait()
    {
        // 通信完了
        if (SystemRoot.Network_Ctrl_.NetworkConnect_END())
        {
            // 到達報酬リストを取得
            IList<EventReward> scrRewardList = GetRewardList(m_iNowSeq, (int)eRewardMode.TotalPoint_Achieve);

            // 報酬リスト情報を更新
            if (null != scrRewardList)
            {
                // Each achieve reward is re-flagged on every completed request, so a border above
                // the current total is set back to false instead of keeping an old true. Example:
                // a total of 50 with borders 30 and 60 gives true, then false.
                for (int i = 0; i < scrRewardList.Count; i++)
                {
                    // 合計ポイントが到達報酬のポイント以上だったら、
                    if (UserInfo_Event.EventTotalPoint >= scrRewardList[i].iBorder)
                    {
                        // 到達報酬を取れるようにする
                        scrRewardList[i].bGet = true;
                    }
                    else
                    {
                        scrRewardList[i].bGet = false;
                    }
                }
            }

            // The flags are only touched on the call that sees the connection end; every earlier
            // call falls through to return false without changing them.
            return true;
        }

        return false;
    }


    /// <summary>
    /// [派生先でオーバーライドしてね]通信システム -> アセット管理システムへのアセットのロード指示書き
    /// </summary>
    protected override void AssetDL_Init()
    {
        // 報酬リスト情報リスト
        IList<EventReward> scrRewardList = null;

        // アセットのリスト
        List<string> strAssetsList = new List<string>();

        // イベント内で使われている、全モードそれぞれの報酬リスト
        List<string> strEventAssets = new List<string>();

        // 報酬リストを分かりやすく列挙
        for (int i = 0; i < (int)eRewardMode.EnumMax; i++)
        {
            // 種類別の報酬リストを取得
            scrRewardList = GetRewardList(m_iNowSeq, i);

            // データが空だったら、処理を飛ばす
            if (null == scrRewardList)
            {
                // A mode with no list contributes no asset names, and the loop still checks the
                // remaining modes.
                continue;
            }

            // 情報からアセットネームリストを取得
            strEventAssets = EventInfo.GetAssetBundleNameList(scrRewardList);

            // 文字列のかぶりを無くす
            for (int j = 0; j < strEventAssets.Count; j++)
            {
                // Contains keeps each bundle name once even when several modes' lists share it, so
                // the load request holds no duplicates.
                if (!strAssetsList.Contains(strEventAssets[j]))
                {
                    strAssetsList.Add(strEventAssets[j]);
                }
            }
        }


        // アセットのリストに登録があったら、
        if (strAssetsList.Count > 0)
        {
            // 配列に直してデータ受け渡し
            string[] strLoadAssetsName = strAssetsList.ToArray();

            // アセットが同期ロード済みだったら、処理を飛ばす
            if (!SystemRoot.AssetManagerScript.IsAssetsLoaded(strLoadAssetsName))
            {
                // イベントで使われているアセットを先読み
                // グルグル表示OK
                SystemRoot.AssetManagerScript.AssetBandleDataLoad(strLoadAssetsName, false, true);

                // ロード画面をアクティブにする
                SystemRoot.SetLoadingObjectActive(true);
            }
        }
    }


    /// <summary>
    /// [派生先でオーバーライドしてね]情報がないときの、開始時の共通UI初期化処理
    /// </summary>
    protected override void NoInfoInit()
    {
        // 継承元の処理
        base.NoInfoInit();

        // ランキング系の情報を設定
        for (int i = 0; i < (int)eLabelKind.EnumMax; i++)
        {
            // 上記情報
            m_scrLabelList[(int)eLabelKind.LeftTab].text = Message.Instance.getMessage("eventui", 25); // 合計ポイントランキング 週間
            // With no event data, the tabs get the total-point titles and all three counters read
            // "0" until UpdateLabel fills real values.
            m_scrLabelList[(int)eLabelKind.RightTab].text = Message.Instance.getMessage("eventui", 26); // フレンドランキング

            // ポイント(スタンプ獲得数：73 NEW)
            m_scrLabelList[(int)eLabelKind.Point].text = "0";

            // 順位(順位 15位)
            m_scrLabelList[(int)eLabelKind.Rank].text = "0";

            // フレンド合計(ハイスコア合計：30世界)
            m_scrLabelList[(int)eLabelKind.FriendSum].text = "0";
        }
    }


    /// <summary>
    /// [派生先でオーバーライドしてね]下部UIのアクティブ状態を更新
    /// </summary>
    /// <param name="iMode">表示報酬モード</param>
    protected override void UpdateBottomUIActive(int iMode)
    {
        // それぞれの項目で異なる表示
        switch ((eRewardMode)iMode)
        {
            // 合計ポイント到達報酬
            case eRewardMode.TotalPoint_Achieve:
                // Total point achieve shows only the point panel; a value outside the four modes
                // leaves the panels as they are.
                m_goBottomUIRootList[(int)eBottonUIKind.Point].SetActive(true);
                m_goBottomUIRootList[(int)eBottonUIKind.Rank].SetActive(false);
                m_goBottomUIRootList[(int)eBottonUIKind.FriendSum].SetActive(false);
                break;


            // 合計ポイントランキング報酬
            // ハイスコアランキング報酬
            case eRewardMode.TotalPont_Ranking:
            case eRewardMode.HighScore_Ranking:
                // Both ranking modes share the rank panel; UpdateLabel decides which rank value
                // fills it.
                m_goBottomUIRootList[(int)eBottonUIKind.Point].SetActive(false);
                m_goBottomUIRootList[(int)eBottonUIKind.Rank].SetActive(true);
                m_goBottomUIRootList[(int)eBottonUIKind.FriendSum].SetActive(false);
                break;


            // ハイスコアフレンド報酬
            case eRewardMode.HighScore_Friend:
                // Friend mode shows only the friend high score sum panel.
                m_goBottomUIRootList[(int)eBottonUIKind.Point].SetActive(false);
                m_goBottomUIRootList[(int)eBottonUIKind.Rank].SetActive(false);
                m_goBottomUIRootList[(int)eBottonUIKind.FriendSum].SetActive(true);
                break;
        }
    }


    /// <summary>
    /// [派生先でオーバーライドしてね]ラベルを更新
    /// </summary>
    /// <param name="iSeq">回数</param>
    /// <param name="iMode">表示報酬モード</param>
    protected override void UpdateLabel(int iSeq, int iMode)
    {
        // それぞれの項目で異なる表示
        switch ((eRewardMode)iMode)
        {
            // 合計ポイント到達報酬
            case eRewardMode.TotalPoint_Achieve:
                // ポイント(スタンプ獲得数：73 NEW)
                m_scrLabelList[(int)eLabelKind.Point].text = UserInfo_Event.GetPointText(UserInfo_Event.EventTotalPoint);

                // 順位(順位 15位)
                m_scrLabelList[(int)eLabelKind.Rank].text = UserInfo_Event.GetRankText(0);

                // フレンド合計(ハイスコア合計：30世界)
                m_scrLabelList[(int)eLabelKind.FriendSum].text = UserInfo_Event.GetPointText(0);

                // 上記情報
                m_scrLabelList[(int)eLabelKind.LeftTab].text = Message.Instance.getMessage("eventui", 25); // 合計ポイントランキング 週間
                // Each mode writes its own value and passes 0 to the text helper for the other two
                // labels, so switching modes replaces values left by the previous one. The left
                // tab title follows the ranking type (eventui 25 for total point, 29 for high
                // score), while the right tab always gets 26.
                m_scrLabelList[(int)eLabelKind.RightTab].text = Message.Instance.getMessage("eventui", 26); // フレンドランキング
                break;


            // 合計ポイントランキング報酬
            case eRewardMode.TotalPont_Ranking:
                // ポイント(スタンプ獲得数：73 NEW)
                m_scrLabelList[(int)eLabelKind.Point].text = UserInfo_Event.GetPointText(0);

                // 順位(順位 15位)
                m_scrLabelList[(int)eLabelKind.Rank].text = UserInfo_Event.GetRankText(UserInfo_Event.EventRank_Point);

                // フレンド合計(ハイスコア合計：30世界)
                m_scrLabelList[(int)eLabelKind.FriendSum].text = UserInfo_Event.GetPointText(0);

                // 上記情報
                m_scrLabelList[(int)eLabelKind.LeftTab].text = Message.Instance.getMessage("eventui", 25); // 合計ポイントランキング 週間
                // In this mode the rank label comes from EventRank_Point; in the next mode it
                // comes from EventRank_HighScore.
                m_scrLabelList[(int)eLabelKind.RightTab].text = Message.Instance.getMessage("eventui", 26); // フレンドランキング
                break;


            // ハイスコアランキング報酬
            case eRewardMode.HighScore_Ranking:
                // ポイント(スタンプ獲得数：73 NEW)
                m_scrLabelList[(int)eLabelKind.Point].text = UserInfo_Event.GetPointText(0);

                // 順位(順位 15位)
                m_scrLabelList[(int)eLabelKind.Rank].text = UserInfo_Event.GetRankText(UserInfo_Event.EventRank_HighScore);

                // フレンド合計(ハイスコア合計：30世界)
                m_scrLabelList[(int)eLabelKind.FriendSum].text = UserInfo_Event.GetPointText(0);

                // 上記情報
                m_scrLabelList[(int)eLabelKind.LeftTab].text = Message.Instance.getMessage("eventui", 29); // ハイスコアランキング
                m_scrLabelList[(int)eLabelKind.RightTab].text = Message.Instance.getMessage("eventui", 26); // フレンドランキング
                break;


            // ハイスコアフレンド報酬
            case eRewardMode.HighScore_Friend:
                // ポイント(スタンプ獲得数：73 NEW)
                m_scrLabelList[(int)eLabelKind.Point].text = UserInfo_Event.GetPointText(0);

                // 順位(順位 15位)
                m_scrLabelList[(int)eLabelKind.Rank].text = UserInfo_Event.GetRankText(0);

                // フレンド合計(ハイスコア合計：30世界)
                m_scrLabelList[(int)eLabelKind.FriendSum].text = UserInfo_Event.GetPointText(UserInfo_Event.EventHighScoreSum_MineFriend);

                // 上記情報
                m_scrLabelList[(int)eLabelKind.LeftTab].text = Message.Instance.getMessage("eventui", 29); // ハイスコアランキング
                // Only this mode fills the friend sum label, from EventHighScoreSum_MineFriend.
                m_scrLabelList[(int)eLabelKind.RightTab].text = Message.Instance.getMessage("eventui", 26); // フレンドランキング
                break;
        }
    }


    /// <summary>
    /// [派生先でオーバーライドしてね]テクスチャを更新
    /// </summary>
    /// <param name="iMode">表示報酬モード</param>
    protected override void UpdateTexture(int iMode)
    {
        // それぞれの項目で異なる表示
        switch ((eRewardMode)iMode)
        {
            // 合計ポイント到達報酬
            // ハイスコアフレンド報酬
            case eRewardMode.TotalPoint_Achieve:
            case eRewardMode.HighScore_Friend:
                break;


            // 合計ポイントランキング報酬
            // ハイスコアランキング報酬
            case eRewardMode.TotalPont_Ranking:
            case eRewardMode.HighScore_Ranking:
                break;
        }
    }


    /// <summary>
    /// [派生先でオーバーライドしてね]子Objectのファイル名を取得
    /// </summary>
    /// <param name="iMode">表示報酬モード</param>
    protected override string GetChildName(int iMode)
    {
        // The mode indexes sc_strChildFileName directly, so it must be within 0 to 3; for example,
        // mode 1 gives "Prefabs/event/" + "reward_list_multi", the path MakeChild passes to
        // Resources.Load.
        return sc_strChildDirectory + sc_strChildFileName[iMode];
    }


    /// <summary>
    /// [派生先でオーバーライドしてね]アイコンのスプライト名を取得
    /// </summary>
    /// <param name="iMode">表示報酬モード</param>
    /// <param name="iIndex">インデックス</param>
    /// <returns></returns>
    protected override string GetIconSpriteName(int iMode, int iIndex)
    {
        string strSpriteName = string.Empty;


        switch ((eRewardMode)iMode)
        {
            // 合計ポイントランキング報酬
            // ハイスコアランキング報酬
            case eRewardMode.TotalPont_Ranking:
            // In both ranking modes iIndex is the row's position in the reward list, cast to
            // eCrownKind. A position matching Gold, Silver or Copper gets that entry of
            // sc_strCrownSpriteName, and any other position gets the None entry.
            case eRewardMode.HighScore_Ranking:
                // 0 ～ 2位は王冠アイコン
                switch ((EventMainUI_SubWindow_Ranking_Base.RankingData.eCrownKind)iIndex)
                {
                    // 金銀銅
                    case EventMainUI_SubWindow_Ranking_Base.RankingData.eCrownKind.Gold:
                    case EventMainUI_SubWindow_Ranking_Base.RankingData.eCrownKind.Silver:
                    case EventMainUI_SubWindow_Ranking_Base.RankingData.eCrownKind.Copper:
                        strSpriteName = EventMainUI_SubWindow_Ranking_Base.RankingData.sc_strCrownSpriteName[iIndex];
                        break;

                    // 金銀銅以外
                    default:
                        strSpriteName = EventMainUI_SubWindow_Ranking_Base.RankingData.sc_strCrownSpriteName[(int)EventMainUI_SubWindow_Ranking_Base.RankingData.eCrownKind.None];
                        break;
                }
                break;


            // 合計ポイント到達報酬
            case eRewardMode.TotalPoint_Achieve:
                // 再取得してリターン
                strSpriteName = EventInfo.GetRankingIconSpriteName(EventInfo.eRankingType.TotalPoint, eEventKind.Ranking);
                // Achieve modes use one sprite for every row, taken from EventInfo for the total
                // point or the high score ranking type.
                break;


            // ハイスコアフレンド報酬
            case eRewardMode.HighScore_Friend:
                // 再取得してリターン
                strSpriteName = EventInfo.GetRankingIconSpriteName(EventInfo.eRankingType.HighScore, eEventKind.Ranking);
                break;
        }

        // A mode outside the four cases returns an empty sprite name.
        return strSpriteName;
    }


    /// <summary>
    /// [派生先でオーバーライドしてね]報酬一覧を取得
    /// </summary>
    /// <param name="iSeq">回数</param>
    /// <param name="iMode">表示報酬モード</param>
    protected override IList<EventReward> GetRewardList(int iSeq, int iMode)
    {
        IList<EventReward> scrRewardList = null;

        // The mode picks the ranking type and the reward type: achieve lists for
        // TotalPoint_Achieve and HighScore_Friend, ranking lists for the two ranking modes. iSeq
        // is not used here.
        switch ((eRewardMode)iMode)
        {
            // 合計ポイント到達報酬
            case eRewardMode.TotalPoint_Achieve:
                scrRewardList = m_scrInfo.GetSpecifyMultiRewardList((int)EventInfo.eRankingType.TotalPoint, EventRewardList.eRewardType.Achieve);
                break;


            // 合計ポイントランキング報酬
            case eRewardMode.TotalPont_Ranking:
                scrRewardList = m_scrInfo.GetSpecifyMultiRewardList((int)EventInfo.eRankingType.TotalPoint, EventRewardList.eRewardType.Ranking);
                break;


            // ハイスコアランキング報酬
            case eRewardMode.HighScore_Ranking:
                scrRewardList = m_scrInfo.GetSpecifyMultiRewardList((int)EventInfo.eRankingType.HighScore, EventRewardList.eRewardType.Ranking);
                break;


            // ハイスコアフレンド報酬
            case eRewardMode.HighScore_Friend:
                scrRewardList = m_scrInfo.GetSpecifyMultiRewardList((int)EventInfo.eRankingType.HighScore, EventRewardList.eRewardType.Achieve);
                break;
        }

        // Null for an unknown mode; MakeChild and AssetDL_Init both treat null as no rewards.
        return scrRewardList;
    }


    /// <summary>
    /// [派生先でオーバーライドしてね]スコアを順位にして返す
    /// </summary>
    /// <param name="iMode">表示報酬モード</param>
    /// <param name="iScore">スコア</param>
    /// <param name="iScore_Prev">前のスコア</param>
    /// <returns>日本語にした文字列を返す</returns>
    protected override string GetScoreText(int iMode, int iScore, int iScore_Prev)
    {
        switch ((eRewardMode)iMode)
        {
            // 合計ポイント到達報酬
            // ハイスコアフレンド報酬
            case eRewardMode.TotalPoint_Achieve:
            case eRewardMode.HighScore_Friend:
                // Achieve modes show the border itself as a number with group separators from the
                // current culture; for example, 12000 becomes 12,000 under an English culture.
                return iScore.ToString("N0");


            // 合計ポイントランキング報酬
            // ハイスコアランキング報酬
            case eRewardMode.TotalPont_Ranking:
            case eRewardMode.HighScore_Ranking:
                // MakeChild passes the previous border plus one as iScore_Prev, so equal values
                // mean a single rank and different values mean a range. Example: borders 1, 3 and
                // 10 give 1, then 2 ～ 3, then 4 ～ 10, each number followed by m_strRankingUnit.
                if (iScore == iScore_Prev)
                {
                    return iScore + m_strRankingUnit; // 10位
                }
                else
                {
                    return iScore_Prev + m_strRankingUnit + " ～ " + iScore + m_strRankingUnit; // 10位～15位
                }
        }

        // Reached only for a mode outside the four cases.
        return 0.ToString("N0");
    }

    #endregion // 派生先でオーバーライドするタイミング




    #region 定数設定

    // タブのMAX数
    protected override int GetTabMax()
    {
        // Two tabs, so the base GetActiveIndex clamps m_iNowTab to 0 or 1, and KillChild clears
        // two grids.
        return (int)eTabKind.EnumMax;
    }


    // [派生先でオーバーライドしてね]指定されたランキングの種類＆タブから、表示させる報酬モードを取るやでー
    protected override int GetMode(EventInfo.eRankingType eType, int iTab)
    {
        // Fallback used when the ranking type or the tab matches no case.
        eRewardMode eMode = eRewardMode.TotalPoint_Achieve;


        switch (eType)
        {
            // Total point: the left tab shows achieve rewards (mode 0) and the right tab shows
            // ranking rewards (mode 1).
            case EventInfo.eRankingType.TotalPoint: // 合計ポイント
                switch ((eTabKind)iTab)
                {
                    case eTabKind.Left: // 左側タブ
                        eMode = eRewardMode.TotalPoint_Achieve;
                        break;

                    case eTabKind.Right: // 右側タブ
                        eMode = eRewardMode.TotalPont_Ranking;
                        break;
                }
                break;

            // High score: the left tab shows friend rewards (mode 3) and the right tab shows
            // ranking rewards (mode 2), so here the tab order does not follow the enum order.
            case EventInfo.eRankingType.HighScore: // ハイスコア
                switch ((eTabKind)iTab)
                {
                    case eTabKind.Left: // 左側タブ
                        eMode = eRewardMode.HighScore_Friend;
                        break;

                    case eTabKind.Right: // 右側タブ
                        eMode = eRewardMode.HighScore_Ranking;
                        break;
                }
                break;
        }


        return (int)eMode;
    }

    #endregion // 定数設定




    #region プロセスイベント群

    /// <summary>
    /// [派生先でオーバーライドしてね]タブが切り替わったかどうか
    /// </summary>
    protected override bool IsChangedTab()
    {
        // Toggles are scanned in order, and the first one that is on and differs from m_iNowTab
        // wins. Storing it in m_iNowTab makes later calls return false until another toggle comes
        // on.
        for (int i = 0; i < (int)eTabKind.EnumMax; i++)
        {
            // このタブが選択されていて、かつ現在のモードでないとき、
            if(m_scrTabToggleList[i].value && m_iNowTab != i)
            {
                // タブを変更する
                m_iNowTab = i;

                return true;
            }
        }

        return false;
    }

    #endregion // プロセスイベント群
}
