/*
 * Shared driver for the event reward list windows. It registers itself as the static instance and
 * requests the asset bundles that the reward list needs. It then builds and aligns the scrolling
 * list, shows the scroll arrows and closes on a button press. Subclasses supply the header labels,
 * the child rows and the scroll view, bar and grid through virtual hooks; with none supplied,
 * alignment and arrows do nothing. The window also owns a pickel detail window, created on demand,
 * which reward items open through GetInst.
 */
using System.Linq;
using System.Collections.Generic;
using UnityEngine;


//==========================
// ■リワード報酬一覧
//==========================
public class EventMainUI_SubWindow_Reward_Base : EventMainUI_SubWindow_Base
{
    //======================================================================
    // ● 定義
    //======================================================================

    //======================================================================
    // ● 定数
    //======================================================================

    //======================================================================
    // ● 変数
    //======================================================================
    private PickelDetail m_scrPicDetail;

    //======================================================================
    // ● オブジェクト
    //======================================================================
    public GameObject m_goRoot;         // 「ルート」

    /// <summary>
    /// Indexed by eArrowKind, so it needs at least two entries: Up at 0 and Down at 1.
    /// </summary>
    public GameObject[] m_goArrow;      // 「矢印」配列

    //======================================================================
    // ● 関数(イベント)
    //======================================================================
    // 名前
    private static EventMainUI_SubWindow_Reward_Base g_Inst = null;
    //----------
    // パブリック
    //----------
    // 取得
    protected EventInfo m_scrInfo { get { return m_scrEventInfo; } }
    //----------
    // スタティック
    //----------
    public static EventMainUI_SubWindow_Reward_Base GetInst() { return g_Inst; }

    // 初期設定
    protected override void Init()
    {
        // Set on every Init, so a window opened later replaces an earlier one as the target of
        // GetInst.
        g_Inst = this;
        base.Init();

        // 非アクティブ化
        m_goRoot.SetActive(false);

        m_goArrow[(int)eArrowKind.Up].SetActive(false);
        m_goArrow[(int)eArrowKind.Down].SetActive(false);

        // ピックルのマスターデータを読み込む
        UserPickel.mountPickelMasterDataList();
    }
    //------------------------
    // アセット読み込み
    //------------------------
    protected override void AssetDL_Init()
    {
        base.AssetDL_Init();
        // With no event info nothing is downloaded, and First_Init takes the NoInfoInit path
        // later.
        if(null == m_scrInfo){return;}

        List<string> strAssetBundleList = new List<string>();
        if(null != m_scrInfo.RewardList)
        {
            strAssetBundleList = EventInfo.GetAssetBundleNameList(m_scrInfo.RewardList);
        }

        // DL対象を検索する
        if(0 < strAssetBundleList.Count)
        {
            // DLを行う
            string[] strAssetBundleNameList = strAssetBundleList.ToArray();
            // The load request and the loading indicator are skipped when IsAssetsLoaded reports
            // the bundles as already present.
            if (false == SystemRoot.AssetManagerScript.IsAssetsLoaded(strAssetBundleNameList))
            {
                SystemRoot.AssetManagerScript.AssetBandleDataLoad(strAssetBundleNameList, false, true);
                SystemRoot.SetLoadingObjectActive(true);
            }
        }
    }
    // DL終了待ち
    protected override bool AssetDL_Wait()
    {
        // Completes only when the base wait and the asset manager's IsRequestEndAll check both
        // pass. At that point the loading indicator turned on in AssetDL_Init is hidden.
        if (base.AssetDL_Wait() && SystemRoot.AssetManagerScript.IsRequestEndAll())
        {
            SystemRoot.SetLoadingObjectActive(false);
            return true;
        }
        return false;
    }

    //--------------------------
    // 通常
    //--------------------------
    protected override void First_Init()
    {
        base.First_Init();

        // With no event info only placeholder text is filled, and m_goRoot stays hidden as Init
        // left it.
        if (null == m_scrInfo)
        {
            NoInfoInit();
            return;
        }

        // スクロールに必要な情報をセットする
        SetUIInit();

        // Rows are built after SetUIInit has filled the header. The root is shown only after both
        // steps.
        MakeChild();

        m_goRoot.SetActive(true);
    }
    protected override bool First_Wait()
    {
        if (base.First_Wait())
        {
            // Layout waits for the base First_Wait, so the rows created in MakeChild exist before
            // the grid is repositioned.
            Align();
            return true;
        }
        return false;
    }

    /// <summary>
    /// UIの整列
    /// </summary>
    protected void Align()
    {
        if (GetEnableGridWrapper() != null)
        {
            // The grid is repositioned before the scroll view is reset, so the reset works from
            // the new layout.
            GetEnableGridWrapper().Reposition();
        }

        // スクロール座標リセット
        if (GetEnableScrollView())
        {
            GetEnableScrollView().ResetPosition();
        }
    }
    // 子オブジェクト生成
    protected virtual void MakeChild() { }

    // 初期設定
    protected virtual void NoInfoInit() { }
    // スクロール用のデータセット
    protected virtual void SetUIInit() { }

    //--------------------------
    // 操作(オーバーライド)
    //--------------------------
    protected override void Control_Init()
    {
        base.Control_Init();
    }
    protected override bool Control_Wait()
    {
        // Arrows are refreshed on every pass while the window is in control.
        UpdateArrow();

        switch (m_eButtonKind)
        {
            case eButtonKind.Yes:
            case eButtonKind.No:
            case eButtonKind.Close:
                // Yes, No and Close all end control. The press is cleared to EnumMax so a later
                // pass does not see it again.
                m_eButtonKind = eButtonKind.EnumMax;
                return true;
        }

        if(null == m_scrInfo)
        {
            // Missing event info counts as a Close press, so the window ends control on its own.
            m_eButtonKind = eButtonKind.Close;
            return true;
        }

        return false;
    }

    //--------------------------
    // 最終
    //--------------------------
    protected override void Last_Init()
    {
        base.Last_Init();

        if (m_scrPicDetail)
        {
            // The detail window is a child that OpenDetail created on demand, so it is destroyed
            // together with this window's closing step.
            Destroy(m_scrPicDetail.gameObject);
            m_scrPicDetail = null;
        }
    }
    //--------------------------
    // その他
    //--------------------------
    // 情報取得
    public EventInfo GetEventInfo() { return m_scrInfo; }

    // 矢印表示処理
    protected void UpdateArrow()
    {
        if (null == GetEnableScrollBar() || m_goArrow == null)
        {
            return;
        }

        // Both arrows are hidden when the scroll view is inactive or its content does not need
        // vertical scrolling.
        if (!GetEnableScrollView().gameObject.activeInHierarchy || false == GetEnableScrollView().shouldMoveVertically)
        {
            m_goArrow[(int)eArrowKind.Up].SetActive(false);
            m_goArrow[(int)eArrowKind.Down].SetActive(false);
            return;
        }

        float fScrollRate = GetEnableScrollBar().value;
        // The up arrow shows while the bar value is above the top threshold, and the down arrow
        // while it is below the bottom threshold. In the middle of the range both are visible.
        m_goArrow[(int)eArrowKind.Up].SetActive(fScrollRate > Common.sc_fScrollTh_Top);
        m_goArrow[(int)eArrowKind.Down].SetActive(fScrollRate < Common.sc_fScrollTh_Bottom);
    }

    // 使用状況によるScrollView取得
    protected virtual UIScrollView GetEnableScrollView() { return null; }
    protected virtual UIScrollBar GetEnableScrollBar() { return null; }
    /// <summary>
    /// The base returns null for all three. Align and UpdateArrow then skip their work unless a
    /// subclass returns widgets.
    /// </summary>
    protected virtual GridTable_Wrapper GetEnableGridWrapper() { return null; }

    //----------------
    // ピックル詳細
    //----------------
    public void OpenDetail(UserPickel scrPickel)
    {
        if (null == m_scrPicDetail)
        {
            // The detail prefab is attached once and reused for every later pickel. Each call only
            // re-initialises it.
            GameObject scrObj = NGUITools.AddChild(gameObject, Common.resourceLoad("Prefabs/stageselect/pickel_detail_window"));
            m_scrPicDetail = scrObj.GetComponent<PickelDetail>();
        }
        m_scrPicDetail.Init(scrPickel);

        PlaySEInput();
    }

    //=========
    // 列挙型
    //=========
    // 矢印関連
    private enum eArrowKind
    {
        Up,     // 上
        Down,   // 下
    }
}
