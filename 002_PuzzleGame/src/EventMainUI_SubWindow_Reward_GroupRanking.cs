/*
 * Drives the team reward window, which offers four reward modes for each event sequence:
 * total-point achievement rewards, total-point ranking rewards, friend total-point rewards and
 * high-score ranking rewards. It overrides hooks for the tab count, the mode chosen by ranking
 * type and tab, the reward lists, row prefab names, icon names and score text. UpdateLabel,
 * UpdateTexture and UpdateBottomUIActive refresh the footer for the chosen mode. Before display it
 * queues asset bundles for every sequence and mode, and flags achievement rewards as earned from
 * the player's total points per sequence.
 */
using System.Collections.Generic;
using UnityEngine;

//==========================
// ■ チーム報酬一覧
//==========================
public class EventMainUI_SubWindow_Reward_GroupRanking : EventMainUI_SubWindow_Reward_Ranking_Base
{
    //======================================================================
    // ● 定義
    //======================================================================

    //======================================================================
    // ● 定数
    //======================================================================
    // 子オブジェクトのファイル名
    private static readonly string[] sc_strChildFileName = new string[]
    {
        "reward_list",
        "reward_list_multi",
        "reward_list",
        "reward_list_multi",
    };


    //======================================================================
    // ● オブジェクト
    //======================================================================
    public GameObject[] m_goBottomUIRootList = new GameObject[(int)eBottonUIKind.EnumMax];  // ボトムUIのルートリスト
    /// <summary>
    /// Shown only while SetUI_NoReward reports that there is nothing to list.
    /// </summary>
    public GameObject m_goPrepareObj;       // 「準備中だよオブジェクト」　
    /// <summary>
    /// Tab toggles indexed by eTabKind. IsChangedTab reads their values, and
    /// ForceChangeTab_ChangedRankingtype hides the ones a ranking type does not use.
    /// </summary>
    public UIToggle[] m_scrTabToggleList = new UIToggle[(int)eTabKind.EnumMax]; // 「タブ切り替え用ボタン配列」
    public UILabel[] m_scrLabelList = new UILabel[(int)eLabelKind.EnumMax];    // 「ラベル配列」
    public UITexture[] m_scrTextureList = new UITexture[(int)eTextureKind.EnumMax]; // 「テクスチャ配列」


    //======================================================================
    // ● 関数(イベント)
    //======================================================================
    /// <summary>
    /// 共通のラベルをセットする
    /// </summary>
    protected override void SetCommonLabel()
    {
        // These captions do not vary with mode or sequence. All come from the eventui message
        // table except the close label, which comes from the common table.
        m_scrLabelList[(int)eLabelKind.PointExplain].text = Message.Instance.getMessage("eventui", 16);  // 「貢献度達成報酬」表記
        m_scrLabelList[(int)eLabelKind.RankExplain].text = Message.Instance.getMessage("eventui", 23);   // 「ランキング報酬」表記
        m_scrLabelList[(int)eLabelKind.RankUnit].text = Message.Instance.getMessage("eventui", 24);      // 「位表記」
        m_scrLabelList[(int)eLabelKind.FriendSumExplain].text = Message.Instance.getMessage("eventui", 32);    // 「フレンドからの貢献度」
        m_scrLabelList[(int)eLabelKind.CloseButton].text = Message.Instance.getMessage("common", 4);            // 「一覧を閉じる」

        m_scrLabelList[(int)eLabelKind.Text_Point].text = Message.Instance.getMessage("eventui", 27);    // 「貢献度」　備考テキスト
        m_scrLabelList[(int)eLabelKind.Text_PointList].text = Message.Instance.getMessage("eventui", 35);    // 「ハイスコア貢献ランキング」　備考テキスト
        m_scrLabelList[(int)eLabelKind.Text_HighScore].text = Message.Instance.getMessage("eventui", 28);    // 「ハイスコア」　備考テキスト
        m_scrLabelList[(int)eLabelKind.Text_HighScoreList].text = Message.Instance.getMessage("eventui", 36);    // 「ハイスコアランキング」　備考テキスト

        m_scrLabelList[(int)eLabelKind.Prepare].text = Message.Instance.getMessage("eventui", 37);    // 「現在準備中です」　備考テキスト
    }

    // 通信待ち
    protected override bool NetWork_Wait()
    {
        // 通信が終了していなければ処理遷移しない
        if (SystemRoot.Network_Ctrl_.NetworkConnect_END())
        {
            // 各GetRewardModeで報酬のGet状態をセットしておく
            IList<EventReward> scrRewardList = null;
            // Sequences run from 1 to m_iMaxSeq inclusive. A sequence without an achievement list
            // is skipped.
            for (int i = 1; i <= m_iMaxSeq; ++i)
            {
                // Mode 0 is TotalPoint_Achieve, so only achievement rewards get their earned flag
                // here.
                scrRewardList = GetRewardList(i, 0);
                if (null == scrRewardList)
                {
                    continue;
                }

                for (int k = 0; k < scrRewardList.Count; ++k)
                {
                    // A reward counts as earned once the player's total points for that sequence
                    // reach its border. For example, 1500 points marks a 1000 border as earned and
                    // a 2000 border as not earned.
                    scrRewardList[k].bGet = UserInfo_Event.GetRankingStatusSpecify(i, UserInfo_Event.eRankingStatus.TotalPoint) >= scrRewardList[k].iBorder;
                }
            }
            // Returns true only after the connection reports completion, so the flags are computed
            // from the status values read after it ends.
            return true;
        }
        return false;
    }
    
    //------------------------
    // アセット読み込み
    //------------------------
    protected override void AssetDL_Init()
    {
        // This override gathers bundle names on its own for every sequence and every mode, not
        // only the visible one. One request therefore covers any tab or sequence the player
        // switches to later.
        IList<EventReward> scrRewardList = null;
        List<string> strAssetBundleNameList = new List<string>();
        List<string> strNameList = new List<string>();

        // アセットの読み込みをするシーケンスの分だけ各報酬UIを検索する
        for (int i = 1; i <= m_iMaxSeq; ++i)
        {
            //======================
            // 貢献度
            //======================
            for (int k = 0; k < (int)eRewardMode.EnumMax; ++k)
            {
                // Every mode calls GetRewardList with the same arguments, so scrRewardList is
                // reassigned on each pass before the null check.
                switch ((eRewardMode)k)
                {
                    case eRewardMode.TotalPoint_Achieve:
                        scrRewardList = GetRewardList(i, k);
                        break;
                    case eRewardMode.TotalPoint_Ranking:
                        scrRewardList = GetRewardList(i, k);
                        break;
                    case eRewardMode.TotalPoint_Friend:
                        scrRewardList = GetRewardList(i, k);
                        break;
                    case eRewardMode.HighScore_Ranking:
                        scrRewardList = GetRewardList(i, k);
                        break;
                }

                // 該当する報酬情報が見つからなかったら検索を止める
                if (null == scrRewardList)
                {
                    // A mode with no list for this sequence is skipped, and the loop continues
                    // with the next mode.
                    continue;
                }

                // プレゼントデータを検索して入手できるテクスチャap名を検索する
                strNameList = EventInfo.GetAssetBundleNameList(scrRewardList);
                for (int j = 0; j < strNameList.Count; ++j)
                {
                    // アセットバンドル名が格納されていなければ格納する
                    if (!strAssetBundleNameList.Contains(strNameList[j]))
                    {
                        // Names are deduplicated across sequences and modes, so each bundle is
                        // requested only once.
                        strAssetBundleNameList.Add(strNameList[j]);
                    }
                }
            }
        }

        // 検索した結果、DL必要なテクスチャのみを調べて読み込む
        if (0 < strAssetBundleNameList.Count)
        {
            // DLを行う
            string[] strCheckAssetBundleNameList = strAssetBundleNameList.ToArray();
            // When the bundles are already reported as loaded, no request is made and the loading
            // indicator is not turned on.
            if (false == SystemRoot.AssetManagerScript.IsAssetsLoaded(strCheckAssetBundleNameList))
            {
                SystemRoot.AssetManagerScript.AssetBandleDataLoad(strCheckAssetBundleNameList, false, true);
                SystemRoot.SetLoadingObjectActive(true);
            }
        }
    }
    // 報酬データが見つからなかった時
    protected override void NoInfoInit()
    {
        // The parent's placeholder setup runs before this window's labels are filled.
        base.NoInfoInit();

        //=======================
        // ラベル
        //=======================
        for (int i = 0; i < (int)eLabelKind.EnumMax; ++i)
        {
            // Tab captions are filled even without event info. The value labels read 0 and the
            // sequence and period labels are cleared. Labels with no case keep their existing
            // text.
            switch ((eLabelKind)i)
            {
                case eLabelKind.LeftTab:         // 「左タブ」ラベル
                    m_scrLabelList[i].text = Message.Instance.getMessage("eventui", 25);
                    break;
                case eLabelKind.CenterTab:       // 「中タブ」ラベル
                    m_scrLabelList[i].text = Message.Instance.getMessage("eventui", 26);
                    break;
                case eLabelKind.RightTab:        // 「右タブ」ラベル
                    m_scrLabelList[i].text = Message.Instance.getMessage("eventui", 29);
                    break;
                case eLabelKind.Point:           // 「貢献度」ラベル
                    m_scrLabelList[i].text = "0";
                    break;
                case eLabelKind.Rank:            // 「今のランキング」ラベル
                    m_scrLabelList[i].text = "0";
                    break;
                case eLabelKind.FriendSum:       // 「フレンドからの貢献度」ラベル
                    m_scrLabelList[i].text = "0";
                    break;
                case eLabelKind.Sequence:           // 「イベントシーケンス名」
                    m_scrLabelList[i].text = string.Empty;
                    break;
                case eLabelKind.Sequence2:           // 「イベントシーケンス名」
                    m_scrLabelList[i].text = string.Empty;
                    break;
                case eLabelKind.Period:           // 「イベント期間」
                    m_scrLabelList[i].text = string.Empty;
                    break;
                case eLabelKind.Period2:           // 「イベント期間」
                    m_scrLabelList[i].text = string.Empty;
                    break;
            }
        }
    }
    // モードによるボトムUIの見た目を変える
    protected override void UpdateBottomUIActive(int iMode)
    {
        // For each of the four modes exactly one bottom section is visible: points for
        // achievement, rank for both ranking modes, and the friend total for the friend mode.
        switch ((eRewardMode)iMode)
        {
            case eRewardMode.TotalPoint_Achieve:
                m_goBottomUIRootList[(int)eBottonUIKind.Point].SetActive(true);
                m_goBottomUIRootList[(int)eBottonUIKind.Rank].SetActive(false);
                m_goBottomUIRootList[(int)eBottonUIKind.FriendSum].SetActive(false);
                break;
            case eRewardMode.TotalPoint_Ranking:
            case eRewardMode.HighScore_Ranking:
                m_goBottomUIRootList[(int)eBottonUIKind.Point].SetActive(false);
                m_goBottomUIRootList[(int)eBottonUIKind.Rank].SetActive(true);
                m_goBottomUIRootList[(int)eBottonUIKind.FriendSum].SetActive(false);
                break;

            case eRewardMode.TotalPoint_Friend:
                m_goBottomUIRootList[(int)eBottonUIKind.Point].SetActive(false);
                m_goBottomUIRootList[(int)eBottonUIKind.Rank].SetActive(false);
                m_goBottomUIRootList[(int)eBottonUIKind.FriendSum].SetActive(true);
                break;
        }
    }

    // モードによる表示するラベルを変える
    protected override void UpdateLabel(int iSeq, int iMode)
    {
        // In each mode only the relevant value label receives a live number. The other two get the
        // zero form of their format.
        switch ((eRewardMode)iMode)
        {
            case eRewardMode.TotalPoint_Achieve:    // 貢献度モード
                // GetNowSeqStatus reads the selected sequence m_iNowSeq, not the iSeq argument.
                m_scrLabelList[(int)eLabelKind.Point].text = UserInfo_Event.GetPointText(GetNowSeqStatus(UserInfo_Event.eRankingStatus.TotalPoint));       // 「貢献度」ラベル
                // GetRankText(0) and GetPointText(0) give the zero form of each format for the
                // labels that do not apply.
                m_scrLabelList[(int)eLabelKind.Rank].text = UserInfo_Event.GetRankText(0);                                          // 「今のランキング」ラベル
                m_scrLabelList[(int)eLabelKind.FriendSum].text = UserInfo_Event.GetPointText(0);                                    // 「フレンドからの貢献度」ラベル
                m_scrLabelList[(int)eLabelKind.LeftTab].text = Message.Instance.getMessage("eventui", 25);     // 「左タブ」ラベル
                m_scrLabelList[(int)eLabelKind.CenterTab].text = Message.Instance.getMessage("eventui", 26);   // 「中タブ」ラベル
                m_scrLabelList[(int)eLabelKind.RightTab].text = Message.Instance.getMessage("eventui", 29);    // 「右タブ」ラベル
                break;
            case eRewardMode.TotalPoint_Ranking:    // 貢献度ランキングモード
                m_scrLabelList[(int)eLabelKind.Point].text = UserInfo_Event.GetPointText(0);                                        // 「貢献度」ラベル
                m_scrLabelList[(int)eLabelKind.Rank].text = UserInfo_Event.GetRankText(GetNowSeqStatus(UserInfo_Event.eRankingStatus.Rank_TotalPoint));  // 「今のランキング」ラベル
                m_scrLabelList[(int)eLabelKind.FriendSum].text = UserInfo_Event.GetPointText(0);                                    // 「フレンドからの貢献度」ラベル
                m_scrLabelList[(int)eLabelKind.LeftTab].text = Message.Instance.getMessage("eventui", 25);     // 「左タブ」ラベル
                m_scrLabelList[(int)eLabelKind.CenterTab].text = Message.Instance.getMessage("eventui", 26);   // 「中タブ」ラベル
                m_scrLabelList[(int)eLabelKind.RightTab].text = Message.Instance.getMessage("eventui", 29);    // 「右タブ」ラベル
                break;
            case eRewardMode.TotalPoint_Friend:    // フレンド貢献度モード
                m_scrLabelList[(int)eLabelKind.Point].text = UserInfo_Event.GetPointText(0);        // 「貢献度」ラベル
                m_scrLabelList[(int)eLabelKind.Rank].text = UserInfo_Event.GetRankText(0);          // 「今のランキング」ラベル
                m_scrLabelList[(int)eLabelKind.FriendSum].text = UserInfo_Event.GetPointText(GetNowSeqStatus(UserInfo_Event.eRankingStatus.FriendSum)); // 「フレンドからの貢献度」ラベル
                m_scrLabelList[(int)eLabelKind.LeftTab].text = Message.Instance.getMessage("eventui", 25);     // 「左タブ」ラベル
                m_scrLabelList[(int)eLabelKind.CenterTab].text = Message.Instance.getMessage("eventui", 26);   // 「中タブ」ラベル
                m_scrLabelList[(int)eLabelKind.RightTab].text = Message.Instance.getMessage("eventui", 29);    // 「右タブ」ラベル
                break;
            case eRewardMode.HighScore_Ranking:    // ハイスコアランキングモード
                m_scrLabelList[(int)eLabelKind.Point].text = UserInfo_Event.GetPointText(0);                                        // 「貢献度」ラベル
                m_scrLabelList[(int)eLabelKind.Rank].text = UserInfo_Event.GetRankText(GetNowSeqStatus(UserInfo_Event.eRankingStatus.Rank_HighScore));  // 「今のランキング」ラベル
                m_scrLabelList[(int)eLabelKind.FriendSum].text = UserInfo_Event.GetPointText(0);                                    // 「フレンドからの貢献度」ラベル
                // High-score ranking keeps only the left tab visible. That tab takes the caption
                // the centre tab uses in the other modes, and the two unused captions are blanked.
                m_scrLabelList[(int)eLabelKind.LeftTab].text = Message.Instance.getMessage("eventui", 26);     // 「左タブ」ラベル

                // 使わないタブの文を空にする
                m_scrLabelList[(int)eLabelKind.CenterTab].text = string.Empty;      // 「中タブ」ラベル
                m_scrLabelList[(int)eLabelKind.RightTab].text = string.Empty;       // 「右タブ」ラベル
                break;
        }

        // イベントシーケンス名と期間をセットする
        m_scrLabelList[(int)eLabelKind.Sequence].text = m_scrInfo.GetRankingSequenceInfo(iSeq).SequenceName;
        m_scrLabelList[(int)eLabelKind.Sequence2].text = m_scrInfo.GetRankingSequenceInfo(iSeq).SequenceName;
        m_scrLabelList[(int)eLabelKind.Period].text = m_scrInfo.GetRankingSequenceInfo(iSeq).PeriodText;
        m_scrLabelList[(int)eLabelKind.Period2].text = m_scrInfo.GetRankingSequenceInfo(iSeq).PeriodText;
    }
    // 選択しているリワードシーケンスの状態数値を返す
    private int GetNowSeqStatus(UserInfo_Event.eRankingStatus eStatus)
    {
        // Returns the given status kind for the selected sequence m_iNowSeq.
        return UserInfo_Event.GetRankingStatusSpecify(m_iNowSeq, eStatus);
    }
    // モードによる表示するテクスチャを変える
    protected override void UpdateTexture(int iMode)
    {
        //==================================
        // モードによるテクスチャをセットする
        //==================================
        switch ((eRewardMode)iMode)
        {
            case eRewardMode.TotalPoint_Achieve:
            case eRewardMode.TotalPoint_Friend:
                break;
            case eRewardMode.TotalPoint_Ranking:
            case eRewardMode.HighScore_Ranking:
                break;
        }
    }

    // 報酬が無い時
    protected override void SetUI_NoReward(bool bNoReward)
    {
        base.SetUI_NoReward(bNoReward);

        // シーケンスを取得する事ができなかったら専用オブジェクトを出す
        if (null != m_goPrepareObj)
        {
            // The preparing message is shown exactly when there is no reward and hidden otherwise.
            // If the object is not assigned, this step is skipped.
            m_goPrepareObj.SetActive(bNoReward);
        }
    }

    // モードによる子オブジェクトファイル名を返す
    protected override string GetChildName(int iMode)
    {
        // File names are indexed by mode. Modes 0 and 2 (achievement, friend) use reward_list and
        // modes 1 and 3 (both rankings) use reward_list_multi, so the array order must follow
        // eRewardMode.
        return sc_strChildDirectory + sc_strChildFileName[iMode];
    }
    // モードによる報酬アイコン画像を返す
    protected override string GetIconSpriteName(int iMode, int iIndex)
    {
        string strSpriteName = string.Empty;    // 画像名

        switch ((eRewardMode)iMode)
        {
            case eRewardMode.TotalPoint_Ranking:                    // 貢献度ランキング用
            case eRewardMode.HighScore_Ranking:                     // ハイスコアランキング用
                // In the ranking modes iIndex is read as a crown kind. Gold, silver and copper
                // take the sprite at that index, and any other value takes the entry at index 3.
                switch ((EventMainUI_SubWindow_Ranking_Base.RankingData.eCrownKind)iIndex)
                {
                    case EventMainUI_SubWindow_Ranking_Base.RankingData.eCrownKind.Gold:    // 王冠インデックスが　金
                    case EventMainUI_SubWindow_Ranking_Base.RankingData.eCrownKind.Silver:  // 王冠インデックスが　銀
                    case EventMainUI_SubWindow_Ranking_Base.RankingData.eCrownKind.Copper:  // 王冠インデックスが　銅
                        strSpriteName =
                            EventMainUI_SubWindow_Ranking_Base.RankingData.sc_strCrownSpriteName[iIndex];
                        break;
                    default:                                                                // それ以下の時
                        strSpriteName =
                            EventMainUI_SubWindow_Ranking_Base.RankingData.sc_strCrownSpriteName[3];
                        break;
                }

                break;
            case eRewardMode.TotalPoint_Achieve:                                                    // 貢献度達成報酬用
            case eRewardMode.TotalPoint_Friend:                                                     // フレンド貢献度用
                // Achievement and friend modes share the total-point ranking icon, whatever the
                // index.
                strSpriteName = EventInfo.GetRankingIconSpriteName(EventInfo.eRankingType.TotalPoint, eEventKind.Ranking);
                break;
        }

        // A mode outside the four cases returns an empty string.
        return strSpriteName;
    }
    // モードによる報酬リストを返す
    protected override IList<EventReward> GetRewardList(int iSeq, int iMode)
    {
        IList<EventReward> scrRewardList = null;
        switch ((eRewardMode)iMode)
        {
            case eRewardMode.TotalPoint_Achieve:            // 貢献度モード
                // The second argument is 1 for the three total-point modes and 2 for high-score
                // ranking. The reward type chooses the achievement, ranking or friend list.
                scrRewardList = m_scrInfo.GetSpecifyMultiRewardList_Group(iSeq, 1, EventRewardList.eRewardType.Achieve);
                break;
            case eRewardMode.TotalPoint_Ranking:            // 貢献度ランキングモード
                scrRewardList = m_scrInfo.GetSpecifyMultiRewardList_Group(iSeq, 1, EventRewardList.eRewardType.Ranking);
                break;
            case eRewardMode.HighScore_Ranking:             // ハイスコアランキングモード
                scrRewardList = m_scrInfo.GetSpecifyMultiRewardList_Group(iSeq, 2, EventRewardList.eRewardType.Ranking);
                break;
            case eRewardMode.TotalPoint_Friend:         // フレンド貢献度ランキングモード
                scrRewardList = m_scrInfo.GetSpecifyMultiRewardList_Group(iSeq, 1, EventRewardList.eRewardType.FriendSum);
                break;
        }
        // Returns null for a mode outside the four cases; callers in this class skip null lists.
        return scrRewardList;
    }
    // モードによる数値文字列を返す
    protected override string GetScoreText(int iMode, int iScore, int iScore_Prev)
    {
        switch ((eRewardMode)iMode)
        {
            case eRewardMode.TotalPoint_Achieve:        // 貢献度達成報酬モード
            case eRewardMode.TotalPoint_Friend:         // フレンド貢献度モード
                // Point thresholds use N0 grouping, so 25000 reads as 25,000 under an English
                // culture.
                return iScore.ToString("N0");
            case eRewardMode.TotalPoint_Ranking:        // 貢献度ランキングモード
            case eRewardMode.HighScore_Ranking:         // ハイスコアランキングモード
                //============================================
                // 前の数値と今の数値が違えば
                // 前の数値から今の数値までという表現を使う
                //============================================
                if (iScore == iScore_Prev)
                {
                    // Equal values show a single place, so 3 and 3 give "3" followed by the rank
                    // unit.
                    return iScore + m_strRankingUnit;
                }
                // Otherwise a range is built starting from iScore_Prev. For example, 4 and 10 give
                // "4", the unit, " ～ ", "10" and the unit. Ranks are not grouped with N0.
                return iScore_Prev + m_strRankingUnit + " ～ " + iScore + m_strRankingUnit;
            default:
                // Any other mode shows a formatted zero.
                return 0.ToString("N0");
        }
    }

    // タブの最大数
    protected override int GetTabMax()
    {
        // Three tabs in total, though high-score ranking hides all but the left one.
        return (int)eTabKind.EnumMax;
    }
    // モードによる報酬表示方法を変える
    protected override int GetMode(EventInfo.eRankingType eType, int iTab)
    {
        // Achievement is the fallback for any type or tab not listed, including the centre and
        // right tabs under HighScore.
        eRewardMode eMode = eRewardMode.TotalPoint_Achieve;
        switch (eType)
        {
            // For example, TotalPoint with the centre tab (1) gives TotalPoint_Ranking (1), and
            // HighScore with the left tab (0) gives HighScore_Ranking (3).
            case EventInfo.eRankingType.TotalPoint:
                switch ((eTabKind)iTab)
                {
                    case eTabKind.Left:
                        eMode = eRewardMode.TotalPoint_Achieve;
                        break;
                    case eTabKind.Center:
                        eMode = eRewardMode.TotalPoint_Ranking;
                        break;
                    case eTabKind.Right:
                        eMode = eRewardMode.TotalPoint_Friend;
                        break;
                }

                break;
            case EventInfo.eRankingType.HighScore:
                switch ((eTabKind)iTab)
                {
                    case eTabKind.Left:
                        eMode = eRewardMode.HighScore_Ranking;
                        break;
                }

                break;
        }

        return (int)eMode;
    }

    // ランキング種類を変更した時にランキングの種類に合わせてタブのアクティブを設定する
    protected override void ForceChangeTab_ChangedRankingtype(EventInfo.eRankingType eRanking)
    {
        switch (eRanking)
        {
            case EventInfo.eRankingType.TotalPoint: // 貢献度ランキング
                // Total-point ranking shows all three tabs without changing the selected tab or
                // any toggle value.
                for (int i = 0; i < (int)eTabKind.EnumMax; ++i)
                {
                    m_scrTabToggleList[i].gameObject.SetActive(true);
                }
                break;
            case EventInfo.eRankingType.HighScore:  // ハイスコアランキング
                // High-score ranking forces the left tab as current, turns its toggle on and hides
                // the other two.
                m_iNowTab = 0;
                //==========================
                // タブの数分繰り返す
                //==========================
                for (int i = 0; i < (int)eTabKind.EnumMax; ++i)
                {
                    // Since m_iNowTab was just set to 0, bActive is true only for index 0.
                    bool bActive = (i == m_iNowTab);
                    if (bActive)
                    {
                        // Only the kept tab's toggle is set. The hidden toggles keep their values.
                        m_scrTabToggleList[i].value = true;
                    }
                    m_scrTabToggleList[i].gameObject.SetActive(bActive);
                }
                break;
        }
    }
    //--------------------------
    // 操作(オーバーライド)
    //--------------------------
    // タブ変更をしている時に処理を分ける
    protected override bool IsChangedTab()
    {
        // Returns true for the first toggle that is on and differs from m_iNowTab, and stores it
        // as the new tab. For example, with m_iNowTab at 0 and toggle 2 on, m_iNowTab becomes 2
        // and the method returns true.
        for (int i = 0; i < (int)eTabKind.EnumMax; ++i)
        {
            if (m_scrTabToggleList[i].value && m_iNowTab != i)
            {
                m_iNowTab = i;
                return true;
            }
        }
        // When the only active toggle is already the current tab, no change is reported.
        return false;
    }


    //=========
    // 列挙型
    //=========
    // ボトムUIの管理
    public enum eBottonUIKind
    {
        /// <summary>
        /// These values index m_goBottomUIRootList.
        /// </summary>
        Point = 0,      // 貢献度達成報酬ボトムUI
        Rank,           // ランキング報酬ボトムUI
        FriendSum,      // フレンド貢献度報酬UI
        EnumMax,        // 列挙数
    }

    // タブ(ボタン)関連
    public enum eTabKind
    {
        /// <summary>
        /// Tab indices arrive as iTab in GetMode and match the positions in m_scrTabToggleList.
        /// </summary>
        Left = 0,               // 左側のボタン
        Center,                 // 中央のボタン
        Right,                  // 右側のボタン
        EnumMax,                // 列挙数
    }

    // ラベル関連
    public enum eLabelKind
    {
        // タブのラベル
        LeftTab = 0,        // 左タブのラベル
        CenterTab,          // 中タブのラベル
        RightTab,           // 右タブのラベル

        // ボトムのラベル
        PointExplain,       // ポイント表記
        Point,              // ポイント年語尾
        RankExplain,        // ランク表記
        Rank,               // ランク年語尾
        RankUnit,           // ランクの表示単位
        FriendSumExplain,   // フレンド表記
        FriendSum,          // フレンド年語尾
        CloseButton,        // 閉じるボタンのラベル
        Text_Point,         // 「貢献度」    備考テキスト
        Text_PointList,     // 「貢献度リスト」備考テキスト
        Text_HighScore,     // 「ハイスコア」    備考テキスト
        Text_HighScoreList, // 「ハイスコアリスト」備考テキスト
        /// <summary>
        /// Sequence and Sequence2 receive the same name, as Period and Period2 receive the same
        /// period text, in UpdateLabel.
        /// </summary>
        Sequence,           // シーケンス名
        Sequence2,           // シーケンス名
        Period,             // 期間
        Period2,            // 期間

        Prepare,            // 「準備中だよ」　テキスト

        /// <summary>
        /// EnumMax sizes m_scrLabelList and bounds the NoInfoInit loop, so new labels belong before
        /// it.
        /// </summary>
        EnumMax,            // 列挙数
    }

    // テクスチャ関連
    public enum eTextureKind
    {
        PointOrRankIcon = 0,    // ポイント行のアイコン
        EnumMax,                // 列挙数
    }

    // ランキングリワードモード
    public enum eRewardMode
    {
        /// <summary>
        /// These values index sc_strChildFileName and select the lists in GetRewardList, so their
        /// order must not change.
        /// </summary>
        TotalPoint_Achieve = 0,     // 貢献度達成報酬
        TotalPoint_Ranking,         // 貢献度ランキング報酬
        TotalPoint_Friend,          // フレンド貢献度報酬
        HighScore_Ranking,          // ハイスコアランキング報酬
        EnumMax,
    }
}
