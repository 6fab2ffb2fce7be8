/*
 * Single-list reward window with one scroll view, one scroll bar and one grid. The GetEnable
 * overrides return these as they are, so the shared base always works with the same grid. Init
 * wraps the grid. MakeChild then adds one row per entry of m_scrInfo.RewardList and picks the
 * prefab, border text and icon texture by event kind.
 */
using UnityEngine;

/// <summary>
/// イベント報酬画面_単体バージョン_基礎系
/// </summary>
public class EventMainUI_SubWindow_Reward_Single_Base : EventMainUI_SubWindow_Reward_Base
{
    public UIWidgetContainer m_scrGridTable; // 報酬リスト用の表
    public UIScrollView m_scrView; // 管理しているScrollView
    public UIScrollBar m_scrBar; // 管理しているScrollBar
    /// <summary>
    /// Created along with the object, so it exists before Init calls SetObject on it.
    /// </summary>
    protected GridTable_Wrapper m_scrGridWrapper = new GridTable_Wrapper(); // ListClip用グリッドWrapper


    #region プロセスイベント群

    /// <summary>
    /// 準備処理
    /// </summary>
    protected override void Init()
    {
        // 継承元の処理
        base.Init();


        // ScrollView内にあるgridをラップ化
        m_scrGridWrapper.SetObject( m_scrGridTable );
    }


    /// <summary>
    /// 子供を生成する
    /// </summary>
    protected override void MakeChild()
    {
        string strPath = null;
        GameObject goTemp;
        EventMainUI_SubWindow_Reward_ListChild scrChild;

        string strScore;
        string strTeamIcon;
        Texture texIcon;


        // 子供のパスは共通
        strPath = "Prefabs/event/reward_list";


        // イベント別に使う報酬リストを変える
        switch (m_scrInfo.EventKind)
        {
            case eEventKind.FurnitureContest:
                // Furniture contests use their own row prefab; every other event kind uses the
                // common reward_list prefab.
                strPath = "Prefabs/event/contest_reward_list01";
                break;
        }



        // 無駄にnewを行わないように、使いまわす用変数はここで定義しておく
        goTemp = null;
        scrChild = null;

        strScore = string.Empty;
        strTeamIcon = string.Empty;
        texIcon = null;



        // 子供を生成
        for (int i = 0; i < m_scrInfo.RewardList.Count; i++)
        {
            // Rows are added under the single grid in RewardList order. SetReward gets a null
            // callback here, so no completion count is kept.
            goTemp = NGUITools.AddChild(GetEnableGridWrapper().GetGameObject(), Resources.Load(strPath) as GameObject);

            // 子供のスクリプトを取得
            scrChild = goTemp.GetComponent<EventMainUI_SubWindow_Reward_ListChild>();

            // A row without the list-child component gets no data.
            if (null != scrChild)
            {
                // なにかしら情報を持っていたら、
                if (m_scrInfo.RewardList[i] != null)
                {
                    // スコアを取得
                    strScore = GetScoreText(m_scrInfo.RewardList[i].iBorder);
                }


                // アイコン名は使わない
                strTeamIcon = string.Empty;


                // テクスチャを取得
                texIcon = null;


                // イベントの種類別に、送りたい情報を決める
                switch (m_scrInfo.EventKind)
                {
                    // コンテストの場合
                    case eEventKind.FurnitureContest:
                        // 存在チェック
                        if (null != m_scrInfo.FurnitureContestInfo && null != m_scrInfo.RewardList[i])
                        {
                            // 到達回数に応じた王冠画像を取得
                            texIcon = m_scrInfo.FurnitureContestInfo.GetCrownTexture(m_scrInfo.RewardList[i].iBorder);
                        }
                        // Contest rows get a crown texture chosen by the entry's border, but only
                        // when the contest info and the entry both exist.
                        break;

                    // ランキングの場合
                    case eEventKind.Ranking:
                        // スプライトで取得する
                        break;

                    // それ以外
                    default:
                        // 存在チェック
                        if (null != m_scrInfo.Tex_Gift)
                        {
                            // テクスチャを取得する
                            texIcon = m_scrInfo.Tex_Gift;
                        }
                        // Ranking rows pass no texture; other event kinds use the shared gift
                        // texture when one is set.
                        break;
                }



                // 子供に情報を渡して、設定してもらう
                scrChild.SetReward(m_scrInfo.RewardList[i], strScore, strTeamIcon, texIcon, null, EventInfo.eTeamGrade.EnumMax);
            }
        }
    }


    /// <summary>
    /// [派生先でオーバーライドしてね]スコアを順位にして返す
    /// </summary>
    /// <param name="iScore">スコア</param>
    /// <returns>日本語にした文字列を返す</returns>
    protected virtual string GetScoreText(int iScore)
    {
        // The default shows the border with group separators from the current culture; for
        // example, 2500 becomes 2,500 under an English culture.
        return iScore.ToString("N0");
    }


    /// <summary>
    /// [派生先でオーバーライドしてね]有効なScrollViewを取得
    /// </summary>
    /// <returns>該当クラス</returns>
    protected override UIScrollView GetEnableScrollView()
    {
        return m_scrView;
    }


    /// <summary>
    /// [派生先でオーバーライドしてね]有効なScrollBarを取得
    /// </summary>
    /// <returns>該当Class</returns>
    protected override UIScrollBar GetEnableScrollBar()
    {
        return m_scrBar;
    }


    /// <summary>
    /// [派生先でオーバーライドしてね]有効なListGrid作成用の表を取得
    /// </summary>
    /// <returns>該当Class</returns>
    protected override GridTable_Wrapper GetEnableGridWrapper()
    {
        return m_scrGridWrapper;
    }

    #endregion // プロセスイベント群
}
