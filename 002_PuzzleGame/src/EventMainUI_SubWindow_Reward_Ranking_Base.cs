/*
 * Runs the multi-tab ranking reward window as a three-step loop in Control_Wait (Init, Wait,
 * MakeChild). The loop rebuilds the active tab's reward rows whenever the ranking type toggle, the
 * tab or the sequence number changes, then refreshes the UI once every created row has called
 * back. m_eNowRanking, m_iNowTab and m_iNowSeq together pick the mode through the overridable
 * GetMode. Most per-mode work (labels, lists, border texts, icons) is left to virtual hooks that a
 * subclass fills. The last ranking type and sequence pass between visits through GameCommon: Init
 * reads them and Last_Init writes them.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// イベント・ランキング報酬画面_基礎系(ポイント獲得報酬 / ランキング報酬 / フレンドランキング報酬)
/// </summary>
public abstract class EventMainUI_SubWindow_Reward_Ranking_Base : EventMainUI_SubWindow_Reward_Multi_Base
{
    // ランキング種類選択用インターフェース
    public UIToggle[] m_scrTypeToggleList = new UIToggle[(int)EventInfo.eRankingType.EnumMax]; // ランキング種類選択用のトグル
    /// <summary>
    /// Parallel to m_scrTypeToggleList; a missing entry only skips the tween when that type is
    /// picked.
    /// </summary>
    public UITweener[] m_scrTweenList_TypeChanged = new UITweener[(int)EventInfo.eRankingType.EnumMax]; // ランキング種類が選択変更った際のTween

    // 回数用ボタン
    public enum eSeqArrowKind
    {
        Prev,
        Next,

        EnumMax
    }
    /// <summary>
    /// Both arrows must be assigned before Init adds their click callbacks or UpdateArrow changes
    /// them.
    /// </summary>
    public UIButton[] m_scrSeqArrowList = new UIButton[(int)eSeqArrowKind.EnumMax]; // 取得できる報酬を回数別に表示させる際の左右ボタン


    //---------------------------------
    // 定数設定
    //---------------------------------
    protected static readonly string sc_strChildDirectory = "Prefabs/event/"; // 子供の共通フォルダ


    //---------------------------------
    // 各種情報
    //---------------------------------
    protected EventInfo.eRankingType m_eNowRanking = EventInfo.eRankingType.TotalPoint; // 現在のランキングタイプ(合計ポイント総合ランキング)
    /// <summary>
    /// The last sequence that has been rebuilt. Arrow clicks only move m_iNowSeq while it equals
    /// this value, so each click leads to one rebuild before the next click is accepted.
    /// </summary>
    int m_iNowSeq_Log = EventInfo.sc_iMinGroupRankingSeq; // 前の回数
    protected string m_strRankingUnit = string.Empty; // ランキング単位
    /// <summary>
    /// Also used through GetActiveIndex, which clamps it, as the index into the per-tab arrays.
    /// </summary>
    protected int m_iNowTab; // 現在のタブ番号(0 = リセットデフォ)
    protected int m_iNowSeq = EventInfo.sc_iMinGroupRankingSeq; // 現在のシーケンス(1回目)
    /// <summary>
    /// Upper bound for arrow clicks, set in SetEventInfo; for other event kinds it stays at the
    /// minimum.
    /// </summary>
    protected int m_iMaxSeq = EventInfo.sc_iMinGroupRankingSeq; // 最大のシーケンス


    //----------------------------------
    // プロセス関係
    //----------------------------------
    // 管理ステップ
    enum eControlStep
    {
        /// <summary>
        /// The cycle is Init → Wait → MakeChild → Init, and Init repeats until every row made by
        /// MakeChild has called back.
        /// </summary>
        Init,
        Wait,
        MakeChild,
    }
    eControlStep m_eControlStep; // 管理ステップ
    /// <summary>
    /// The number of rows given the MadeChild callback minus the callbacks received; MakeChild
    /// resets it to 0.
    /// </summary>
    int m_iNowMakingChild;



    #region プロセスイベント群

    /// <summary>
    /// 準備処理
    /// </summary>
    protected override void Init()
    {
        // 継承元の処理
        base.Init();

        // 共通ラベル群の設定
        SetCommonLabel();

        // ランキング単位を取得
        m_strRankingUnit = Message.Instance.getMessage("eventui", 24);


        // ゲーム共通情報から、前回使ったイベントグループ回数・ランキング種類を取得し、最後に選んでいた値を表示するようにする
        SetRankingType(GameCommon.EventUISequence, GameCommon.EventUIRankingType);


        // 手動で左右の押しボタンにCallBackを設定
        if (null != m_scrSeqArrowList[(int)eSeqArrowKind.Prev] && null != m_scrSeqArrowList[(int)eSeqArrowKind.Next])
        {
            // [1] 左
            EventDelegate.Add(m_scrSeqArrowList[(int)eSeqArrowKind.Prev].onClick, ClickedPrevArrow);

            // [2] 右
            EventDelegate.Add(m_scrSeqArrowList[(int)eSeqArrowKind.Next].onClick, ClickedNextArrow);
        }
    }


    /// <summary>
    /// [派生先でオーバークラスしてね]共通ラベル群の設定
    /// </summary>
    protected virtual void SetCommonLabel()
    {
    }


    /// <summary>
    /// ランキング種類のセット
    /// </summary>
    protected virtual void SetRankingType(int iSequence, EventInfo.eRankingType eType)
    {
        // ランキング種別更新
        m_eNowRanking = eType;


        // ランキング種類インターフェースを選択状態...
        for (int i = 0; i < (int)EventInfo.eRankingType.EnumMax; i++)
        {
            // 種類が足りていないとき、
            if (i >= m_scrTypeToggleList.Length)
            {
                // Stops early when fewer toggles are assigned than there are ranking types, and
                // skips unassigned slots, so a partly filled toggle array is tolerated.
                break;
            }
            if (null == m_scrTypeToggleList[i])
            {
                continue;
            }

            // 指示されたランキング種類が見つかったとき、
            if ((int)eType == i)
            {
                // Only the requested toggle is switched on; the other toggles are not changed
                // here.
                m_scrTypeToggleList[i].value = true;
            }
        }


        // 現在の回数と回数記録を更新して、情報を強制的に変更させる
        m_iNowSeq = iSequence;
        // Setting the log to the new sequence keeps IsChangedSequence from firing for this jump.
        // m_eNowRanking already equals eType, so IsChangedRankingType also ignores the toggle just
        // switched on.
        m_iNowSeq_Log = iSequence;
        ForceChangeTab_ChangedRankingtype(m_eNowRanking);
    }


    /// <summary>
    /// ネットワーク：　準備処理
    /// </summary>
    protected override void NetWork_Init()
    {
        // 継承元の処理
        base.NetWork_Init();


        // マルチバージョン
        SystemRoot.Network_Ctrl_.EventMyRanking(m_iEventID);
    }


    /// <summary>
    /// UIを初期化
    /// </summary>
    protected override void SetUIInit()
    {
        // それぞれの項目で異なる表示
        int iMode = GetMode(m_eNowRanking, m_iNowTab);


        // パーツのアクティブ状態を更新
        UpdateTopUIActive(iMode); // 上部
        // The mode is computed once and passed to every hook, so all parts reflect the same
        // ranking type and tab; UpdateArrow also takes m_iNowSeq.
        UpdateBottomUIActive(iMode); // 下部


        // ラベルを更新
        UpdateLabel(m_iNowSeq, iMode);

        // テクスチャを更新
        UpdateTexture(iMode);

        // 矢印の表示・非表示を更新
        UpdateArrow(m_iNowSeq, iMode);

        // スプライトを更新
        UpdateSprite(iMode);
    }


    /// <summary>
    /// 上部UIのアクティブ状態を更新
    /// </summary>
    /// <param name="mode">EventSubWindowのMODE</param>
    protected virtual void UpdateTopUIActive(int mode)
    {
    }


    /// <summary>
    /// [派生先でオーバーライドしてね]下部UIのアクティブ状態を更新
    /// </summary>
    /// <param name="iMode">表示報酬モード</param>
    protected virtual void UpdateBottomUIActive(int iMode)
    {
    }


    /// <summary>
    /// [派生先でオーバーライドしてね]ラベルを更新
    /// </summary>
    /// <param name="iSeq">回数</param>
    /// <param name="iMode">表示報酬モード</param>
    protected virtual void UpdateLabel(int iSeq, int iMode)
    {
    }


    /// <summary>
    /// [派生先でオーバーライドしてね]テクスチャを更新
    /// </summary>
    /// <param name="iMode">表示報酬モード</param>
    protected virtual void UpdateTexture(int iMode)
    {
    }


    /// <summary>
    /// [派生先でオーバーライドしてね]スプライトを更新
    /// </summary>
    /// <param name="iMode">表示報酬モード</param>
    protected virtual void UpdateSprite(int iMode)
    {
    }


    /// <summary>
    /// [派生先でオーバーライドしてね]左右矢印を更新
    /// </summary>
    /// <param name="iSequence">現在のシーケンス</param>
    /// <param name="iMode">表示報酬モード</param>
    protected virtual void UpdateArrow(int iSequence, int iMode)
    {
        // Prev is shown only above EventInfo.sc_iMinGroupRankingSeq and Next only below m_iMaxSeq.
        // When m_iNowSeq equals m_iMaxSeq, Next is hidden; when both equal the minimum, both
        // arrows are hidden.
        if (null != m_scrSeqArrowList[(int)eSeqArrowKind.Prev] && null != m_scrSeqArrowList[(int)eSeqArrowKind.Next])
        {
            m_scrSeqArrowList[(int)eSeqArrowKind.Prev].gameObject.SetActive(iSequence > EventInfo.sc_iMinGroupRankingSeq);
            m_scrSeqArrowList[(int)eSeqArrowKind.Next].gameObject.SetActive(iSequence < m_iMaxSeq);
        }
    }


    /// <summary>
    /// 子供を生成
    /// </summary>
    protected override void MakeChild()
    {
        // 前の子供を削除
        KillChild();

        // KillChild has just cleared the rows of every tab, so only the active tab's grid is
        // refilled below.
        string strPath = string.Empty; // パス
        GameObject goTemp = null; // テンポラリー
        EventMainUI_SubWindow_Reward_ListChild scrChild = null; // 子供のクラス情報取得用
        IList<EventReward> scrRewardList = null; // 報酬リスト情報リスト
        // Reset to 0 before the loop, so the first range text starts at rank 1.
        int iPrevBorder = 1; // 前回のボーダー(この数値以下の順位は存在しないから、関係ない人はスキップする)

        string strBorder = string.Empty; // 報酬判定回数テキスト
        int iMode = 0; // 表示報酬モード
        EventInfo.eTeamGrade eGrade = EventInfo.eTeamGrade.EnumMax; // 班のエンブレム
        // Every row gets this delegate, and each call of it lowers m_iNowMakingChild.
        EventMainUI_SubWindow_Reward_ListChild.MakeChiledCallBack MadeChildCallBack = new EventMainUI_SubWindow_Reward_ListChild.MakeChiledCallBack(MadeChild); // 子供を生成し終わったらコールバック呼ぶ用インターフェース

        // 生成し終わったタイミングをチェック
        m_iNowMakingChild = 0;

        // それぞれの項目で異なる表示
        iMode = GetMode(m_eNowRanking, m_iNowTab);

        // パスを指定
        strPath = GetChildName(iMode);

        // 指定の順位別報酬を取得
        scrRewardList = GetRewardList(m_iNowSeq, iMode);

        // 情報が存在しなかったら、
        bool bNoReward = (null == scrRewardList || !(scrRewardList.Count > 0));

        // 報酬がないUIを表示
        SetUI_NoReward(bNoReward);

        // 報酬データが取得できなかったらこれ以上処理はしない(フレンド報酬はたまにデータが取得できないことがある)
        if(bNoReward)
        {
            // With no list, SetUI_NoReward(true) has already run and no rows are made, so
            // m_iNowMakingChild stays 0 and the Init step can proceed at once.
            return;
        }


        // 生成開始時の値を確定させる
        iPrevBorder = 0;

        // 子供を生成
        for (int i = 0; i < scrRewardList.Count; i++)
        {
            // Each row is loaded from the mode's prefab path and parented under the active tab's
            // grid.
            goTemp = NGUITools.AddChild(
                GetEnableGridWrapper().GetGameObject(), Resources.Load(strPath) as GameObject);

            // 座標を一時非表示
            goTemp.transform.localPosition = Vector3.down * (1000 + i * 100);

            // 子供のスクリプトを取得して、親情報を登録
            scrChild = goTemp.GetComponent<EventMainUI_SubWindow_Reward_ListChild>();

            // A row without the list-child component stays in the grid but gets no data and is not
            // counted.
            if (null != scrChild)
            {
                // 表示すべき情報を取得
                if (scrRewardList[i] != null)
                {
                    // 報酬獲得に必要なボーダー回数を取得
                    int iBorder = scrRewardList[i].iBorder;


                    // 報酬獲得に必要な回数・順位表示テキスト確定
                    strBorder = GetScoreText(iMode, iBorder, iPrevBorder + 1);

                    // 現在のボーダーを次回用に記録
                    iPrevBorder = iBorder;


                    // 班のエンブレム取得
                    eGrade = GetTeamGrade(iMode, iBorder);
                }
                else
                {
                    // A null entry gets an empty border text and no grade, and leaves iPrevBorder
                    // as it was for the next range.
                    strBorder = string.Empty;
                    eGrade = EventInfo.eTeamGrade.EnumMax;
                }

                // 現在のモード別で表示させるテクスチャ、スプライトを取得
                Texture texItem = GetTexture(iMode);
                // The icon is chosen by the row position i, not by the border.
                string strIconSpriteName = GetIconSpriteName(iMode, i);


                // 子供に情報を送り込む
                scrChild.SetReward(scrRewardList[i], strBorder, strIconSpriteName, texItem, MadeChildCallBack, eGrade);
                // Counted after SetReward, one per row that received the callback.
                m_iNowMakingChild++;
            }
        }
    }


    /// <summary>
    /// [派生先でオーバーライドしてね]テクスチャを取得
    /// </summary>
    /// <param name="iMode">表示報酬モード</param>
    protected virtual Texture GetTexture(int iMode)
    {
        return null;
    }


    /// <summary>
    /// [派生先でオーバーライドしてね]報酬を表示するUI(赤い〇〇もらえる...これはアイテム表示用 UI)のアクティブ状態を更新
    /// </summary>
    /// <param name="bNoReward">報酬がないならtrue</param>
    protected virtual void SetUI_NoReward(bool bNoReward)
    {
    }


    /// <summary>
    /// [派生先でオーバーライドしてね]子Objectのファイル名を取得
    /// </summary>
    /// <param name="iMode">表示報酬モード</param>
    protected virtual string GetChildName( int iMode )
    {
        // The default is the directory alone; subclasses append a prefab name.
        return sc_strChildDirectory + string.Empty;
    }


    /// <summary>
    /// [派生先でオーバーライドしてね]アイコンのスプライト名を取得
    /// </summary>
    /// <param name="iMode">表示報酬モード</param>
    /// <param name="iIndex">インデックス</param>
    /// <returns></returns>
    protected virtual string GetIconSpriteName(int iMode, int iIndex)
    {
        return string.Empty;
    }


    /// <summary>
    /// 子供を削除
    /// </summary>
    private void KillChild()
    {
        // 子供を削除
        for (int i = 0; i < GetTabMax(); i++)
        {
            // Clears the grids of all tabs, not just the active one, so m_scrGridWrapper must hold
            // at least GetTabMax entries.
            foreach (Transform tfChild in m_scrGridWrapper[i].GetTransform())
            {
                Destroy(tfChild.gameObject);
            }
        }


        // 左右の矢印を非表示にしておく
        foreach (GameObject goArrow in m_goArrow)
        {
            goArrow.SetActive(false);
        }
    }


    /// <summary>
    /// [派生先でオーバーライドしてね]報酬一覧を取得
    /// </summary>
    /// <param name="iSeq">回数</param>
    /// <param name="iMode">表示報酬モード</param>
    protected virtual IList<EventReward> GetRewardList(int iSeq, int iMode)
    {
        IList<EventReward> scrRewardList = null;

        return scrRewardList;
    }


    /// <summary>
    /// [派生先でオーバーライドしてね]スコアを順位にして返す
    /// </summary>
    /// <param name="iMode">表示報酬モード</param>
    /// <param name="iScore">スコア</param>
    /// <param name="iScore_Prev">前のスコア</param>
    /// <returns>日本語にした文字列を返す</returns>
    protected virtual string GetScoreText(int iMode, int iScore, int iScore_Prev)
    {
        return 0.ToString("N0");
    }


    /// <summary>
    /// [派生先でオーバーライドしてね]モードから班のエンブレムを取得
    /// </summary>
    /// <param name="iMode">表示報酬モード</param>
    /// <param name="iScore">スコア</param>
    /// <returns>班エンブレムを返す</returns>
    protected virtual EventInfo.eTeamGrade GetTeamGrade(int iMode, int iScore)
    {
        return EventInfo.eTeamGrade.EnumMax;
    }


    /// <summary>
    /// 操作準備処理
    /// </summary>
    protected override void Control_Init()
    {
        // ボタン種別初期化
        base.Control_Init();
        // EnumMax means no button pressed; Control_Wait only reacts to Close and GoRanking.
        base.m_eButtonKind = eButtonKind.EnumMax;
    }


    /// <summary>
    /// 操作待ち処理
    /// </summary>
    /// <returns>true - 終了。　　　false - 継続</returns>
    protected override bool Control_Wait()
    {
        // Works on a copy of the step and writes it back at the end, so each call advances at most
        // one step.
        eControlStep eNextStep = m_eControlStep;

        // 左右矢印の表示・非表示を更新
        UpdateArrow();


        // ステップ分岐
        switch (eNextStep)
        {
            // 初期化処理
            case eControlStep.Init:
                // 子供を作り終わっていなかったら、こないで
                if (m_iNowMakingChild <= 0)
                {
                    // タブ変更に伴う画像再読込
                    Init_OnSwitchTab();

                    // ボタン初期化
                    m_eButtonKind = eButtonKind.EnumMax;

                    // 次のステップへ
                    eNextStep++;
                }
                break;


            // 待ち時処理
            case eControlStep.Wait:
                // ランキング種類が変更されていたら、
                if(IsChangedRankingType())
                {
                    // The checks run in this order, and only the first change found is handled in
                    // a pass. Each check updates its own stored value, so a later change is caught
                    // when the loop returns to Wait.
                    eNextStep = eControlStep.MakeChild;
                }
                // タブが変更されていたら、
                else if(IsChangedTab())
                {
                    eNextStep = eControlStep.MakeChild;
                }
                // 回数が変更されていたら、
                else if(IsChangedSequence())
                {
                    eNextStep = eControlStep.MakeChild;
                }
                else
                {
                    // ボタンが押されていたら、
                    switch (m_eButtonKind)
                    {
                        // 終了 or  総合ランキングへ
                        case eButtonKind.Close:
                        case eButtonKind.GoRanking:
                            // Returns true and ends this wait; Last_Init and IsBack_ControlInit
                            // branch on the button kind left here.
                            return true;
                    }
                }
                break;


            // 子供を生成
            case eControlStep.MakeChild:
                // 表示中
                if (GetEnableGridWrapper().GetGameObject().activeInHierarchy)
                {
                    // Rows are built only while the active grid is active in the hierarchy; until
                    // then the step stays at MakeChild and is retried on the next call.
                    MakeChild();
                    eNextStep = eControlStep.Init;
                }
                break;
        }


        // 次のステップが更新されていたら
        if (eNextStep != m_eControlStep)
        {
            m_eControlStep = eNextStep;
        }

        // Every path other than a close or ranking button returns false, which keeps the loop
        // running.
        return false;
    }


    /// <summary>
    /// 実際にアクティブなタブインデックスを取得
    /// </summary>
    /// <returns>インデックス</returns>
    protected override int GetActiveIndex()
    {
        // For example, with two tabs an m_iNowTab of 5 gives index 1 and -1 gives 0.
        return Mathf.Clamp(m_iNowTab, 0, GetTabMax() - 1);
    }


    // [派生先でオーバーライドしてね]指定されたランキングの種類＆タブから、表示させる報酬モードを取るやでー
    protected virtual int GetMode(EventInfo.eRankingType eType, int iTab)
    {
        // The default maps every type and tab to mode 0.
        return 0;
    }


    /// <summary>
    /// ランキング種類が切り替わったかどうか
    /// </summary>
    private bool IsChangedRankingType()
    {
        for (int i = 0; i < (int)EventInfo.eRankingType.EnumMax; i++)
        {
            // 種類が足りていないとき、
            if (i >= m_scrTypeToggleList.Length)
            {
                break;
            }
            if (null == m_scrTypeToggleList[i])
            {
                continue;
            }


            // このランキング種類が選択されていて、かつ現在のランキング種類以外のとき、
            if(m_scrTypeToggleList[i].value && m_eNowRanking != (EventInfo.eRankingType)i)
            {
                // ランキング種類を変更する
                m_eNowRanking = (EventInfo.eRankingType)i;

                // ランキング種類別のTween再生
                if (i < m_scrTweenList_TypeChanged.Length && null != m_scrTweenList_TypeChanged[i])
                {
                    // The tween restarts from its beginning each time this type becomes selected;
                    // entries that are out of range or missing are skipped.
                    m_scrTweenList_TypeChanged[i].ResetToBeginning();
                    m_scrTweenList_TypeChanged[i].PlayForward();
                }


                // ランキング種類に合わせて、タブの名前を切り替える
                ForceChangeTab_ChangedRankingtype(m_eNowRanking);

                // Returns after the first newly selected type, so m_eNowRanking and the tab titles
                // change once per call.
                return true;
            }
        }

        return false;
    }


    // ランキング種類に合わせて、タブの名前を切り替える(ハイスコア中に合計ポイントを切り替えて、ハイスコアに戻ってきたときに前の名前状態になっているので、大本の情報から無理やり切り替える)
    protected virtual void ForceChangeTab_ChangedRankingtype(EventInfo.eRankingType eRanking)
    {
    }


    /// <summary>
    /// [派生先でオーバーライドしてね]タブが切り替わったかどうか
    /// </summary>
    protected virtual bool IsChangedTab()
    {
        return false;
    }


    /// <summary>
    /// シーケンスが切り替わったかどうか
    /// </summary>
    private bool IsChangedSequence()
    {
        // 記録したシーケンス番号から変更が入っていたら、
        if (m_iNowSeq != m_iNowSeq_Log)
        {
            // 記録した番号を更新する
            m_iNowSeq_Log = m_iNowSeq;


            // Syncing the log also re-enables the arrow clicks, which only act while the two
            // values match.
            return true;
        }

        return false;
    }


    /// <summary>
    /// [派生先でオーバーライドしてね]最後の準備処理
    /// </summary>
    protected override void Last_Init()
    {
        // 継承元の処理
        base.Last_Init();


        // ボタン別
        switch (base.m_eButtonKind)
        {
            // 総合ランキングへボタンが押されていたら、
            case eButtonKind.GoRanking:
                // 最後に見ていたランキング種類・グループ回数を保存する
                GameCommon.EventUIRankingType = m_eNowRanking;
                // Only GoRanking keeps the current type and sequence in GameCommon, where the next
                // Init reads them through SetRankingType.
                GameCommon.EventUISequence = m_iNowSeq;
                break;


            // それ以外は、
            default:
                // 直前に見ていたランキングタイプ・グループ回数を保存しないで終了させる
                GameCommon.EventUIRankingType = EventInfo.eRankingType.TotalPoint;
                // Any other exit resets to total point and the minimum sequence, so the next
                // opening starts from the default view.
                GameCommon.EventUISequence = EventInfo.sc_iMinGroupRankingSeq;
                break;
        }
    }


    /// <summary>
    /// 左矢印がクリックされた時に処理する箇所
    /// </summary>
    void ClickedPrevArrow()
    {
        // 前の回数に移動できるかチェックする
        if (m_iNowSeq == m_iNowSeq_Log)
        {
            // Ignored while a previous change is still waiting for its rebuild. At the minimum,
            // Clamp leaves the value unchanged, so no rebuild follows.
            m_iNowSeq = Mathf.Clamp(m_iNowSeq - 1, EventInfo.sc_iMinGroupRankingSeq, m_iMaxSeq); // グループランキング報酬の開催回数が、範囲外にならないように調節
        }
    }


    /// <summary>
    /// 右矢印がクリックされた時に処理する箇所
    /// </summary>
    void ClickedNextArrow()
    {
        // 次の回数に移動できるかチェックする
        if (m_iNowSeq == m_iNowSeq_Log)
        {
            // For example, with m_iMaxSeq 3 and m_iNowSeq 3, Clamp(4, min, 3) leaves 3, and
            // IsChangedSequence sees no change.
            m_iNowSeq = Mathf.Clamp(m_iNowSeq + 1, EventInfo.sc_iMinGroupRankingSeq, m_iMaxSeq); // グループランキング報酬の開催回数が、範囲外にならないように調節
        }
    }


    /// <summary>
    /// [派生先でオーバーライドしてね]Back が押された際、EventMenuの管理をコントロールInitに戻して良いか
    /// </summary>
    /// <returns>戻してよい場合、trueを返す</returns>
    public override bool IsBack_ControlInit()
    {
        // ボタン別
        switch (base.m_eButtonKind)
        {
            // 終了ボタン
            case eButtonKind.Close:
                // EventMenuの管理をコントロールInitから再開
                return true;
        }

        // Only the close button returns true; GoRanking and no button return false.
        return false;
    }


    /// <summary>
    /// 子供を生成し終わったら、呼ばれるコールバック
    /// </summary>
    public void MadeChild()
    {
        // Each row calls this through the delegate it was given in SetReward.
        m_iNowMakingChild--;
    }


    /// <summary>
    /// EventInfo情報の取得
    /// </summary>
    /// <param name="scrEventInfo">取得情報</param>
    public override void SetEventInfo(EventInfo scrEventInfo)
    {
        // 継承元の処理
        base.SetEventInfo(scrEventInfo);


        // 存在チェック
        if (null != scrEventInfo)
        {
            // イベント別
            if (scrEventInfo.EventKind == eEventKind.GroupRanking)
            {
                // グループランキングの回数を取得
                m_iMaxSeq = scrEventInfo.RankingSeqenceNum;
            }
            else if(scrEventInfo.EventKind == eEventKind.CompanyRanking)
            {
                // 会社ランキングの回数を取得
                m_iMaxSeq = scrEventInfo.GetNowSequence();
            }
        }
    }

    #endregion // プロセスイベント群
}
