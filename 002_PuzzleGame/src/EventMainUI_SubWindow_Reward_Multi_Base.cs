/*
 * Supplies the shared reward window base with the scroll view, scroll bar and grid wrapper of the
 * active tab. It keeps one of each per tab in parallel arrays, indexed by GetActiveIndex. Init
 * must run before any GetEnable call, because Init builds the wrapper array.
 */
using UnityEngine;

/// <summary>
/// イベント報酬画面_複数バージョン_基礎系
/// </summary>
public class EventMainUI_SubWindow_Reward_Multi_Base : EventMainUI_SubWindow_Reward_Base
{
    // 各ScrollView二対応
    protected GridTable_Wrapper[] m_scrGridWrapper; // ListClip用グリッドWrapper
    public UIWidgetContainer[] m_scrGridTable; // 報酬リスト用の表
    public UIScrollView[] m_scrView; // 管理しているScrollView
    public UIScrollBar[] m_scrBar; // 管理しているScrollBar


    #region プロセスイベント群

    /// <summary>
    /// 準備処理
    /// </summary>
    protected override void Init()
    {
        // 継承元の処理
        base.Init();

        // 各ScrollViewにあるgridをラップ化
        m_scrGridWrapper = new GridTable_Wrapper[m_scrGridTable.Length];
        // There is one wrapper per grid table, so the wrapper array has the same length as
        // m_scrGridTable and uses the same indexes.
        for (int i = 0; i < m_scrGridTable.Length; i++)
        {
            m_scrGridWrapper[i] = new GridTable_Wrapper();
            m_scrGridWrapper[i].SetObject(m_scrGridTable[i]);
        }
    }


    /// <summary>
    /// タブ切り替え時の初期化処理
    /// </summary>
    protected virtual void Init_OnSwitchTab()
    {
        // UIを初期化
        SetUIInit();

        // UIの座標を調整
        Align();
    }

    #endregion // プロセスイベント群




    #region 定数設定

    // [派生先でオーバーライドしてね]タブのMAX数
    protected virtual int GetTabMax()
    {
        return 1;
    }


    // 実際にアクティブなタブインデックス
    protected virtual int GetActiveIndex()
    {
        // With the default tab count of 1 this is Clamp(1, 0, 0) = 0; a subclass that returns 2
        // tabs gets 1.
        return Mathf.Clamp(1, 0, GetTabMax() - 1);
    }


    // 有効なScrollViewを取得
    protected override UIScrollView GetEnableScrollView()
    {
        return m_scrView[GetActiveIndex()];
    }


    // 有効なScrollBarを取得
    protected override UIScrollBar GetEnableScrollBar()
    {
        return m_scrBar[GetActiveIndex()];
    }


    // 有効なListGrid作成用の表を取得
    protected override GridTable_Wrapper GetEnableGridWrapper()
    {
        return m_scrGridWrapper[GetActiveIndex()];
    }

    #endregion // 定数設定
}
