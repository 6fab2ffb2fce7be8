/*
 * Shows one pickel in a frame (level, dig count, image, sprites, cosplay icon) and picks which of
 * a user's pickels to show. SetPickelData starts SetPickelFrame_BestPickel on the scene manager.
 * That coroutine first runs MakeUserPickel to turn API records into UserPickel objects over
 * several frames. It then scores each pickel and hands the best to SetPickelData_OnlyDisplay,
 * which refreshes the UI. Running coroutines are tracked in m_corBestPickelList so OnDestroy can
 * stop them. The buttons open a detail window or a window listing all of the user's pickels.
 */
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using UnityEngine;


public class PickelFrame : MonoBehaviour {
    public enum eLabelKind {
        Lv,
        DigNum,

        EnumMax,
    }
    public enum eSpriteKind {
        Frame,
        Base,
        Attri,
        Rare,

        EnumMax,
    }
    public enum eObjectKind {
        PickelRoot,
        NoPickelRoot,

        EnumMax,
    }
    public enum eButtonKind {
        Detail,
        All,

        EnumMax,
    }

    /// <summary>
    /// All pickels built by MakeUserPickel; null until built, or when the API list was null.
    /// </summary>
    UserPickel[] m_clsPickelList = null;

    string m_strUserName = string.Empty;
    UserPickel m_clsPickelData = null;
    /// <summary>
    /// Starts true. MakeUserPickel sets it false while building and back to true when done, and the
    /// best-pickel search waits on it.
    /// </summary>
    bool m_bMadePickelList = true;

    PickelDetail m_scrPickelDetail = null;

    bool m_bEnableListWindow = false;
    PickelFrame_ListWindow m_scrListWindow = null;

    public GameObject[] m_goObjectList = new GameObject[(int)eObjectKind.EnumMax];
    public UILabel[] m_scrLabelList = new UILabel[(int)eLabelKind.EnumMax];
    public UISprite[] m_scrSpriteList = new UISprite[(int)eSpriteKind.EnumMax];
    public UITexture m_scrPickelTex = null;
    public PickelFrame_Button m_scrAllButton = null;

    List<Coroutine> m_corBestPickelList = new List<Coroutine>();

    public GameObject m_goCosPlayIcon;       //!< コスプレソフトへの誘導アイコン

	public GameObject m_goOverLimits;		// 上限値突破のエフェクト表示

    /// <summary>
    /// Both roots start hidden until UpdateUI picks one.
    /// </summary>
    private void Awake() {
        m_goObjectList[(int)eObjectKind.PickelRoot].SetActive(false);
        m_goObjectList[(int)eObjectKind.NoPickelRoot].SetActive(false);
    }
    private void OnDestroy() {
        if (null != m_corBestPickelList
            && null != SystemRoot.SceneManagerScript) {

            for (int i = 0; i < m_corBestPickelList.Count; ++i) {
                if (null != m_corBestPickelList[i]) {
                    SystemRoot.SceneManagerScript.StopCoroutine(m_corBestPickelList[i]);
                }
            }
        }
    }

    /// <summary>
    /// With no pickel, only NoPickelRoot is shown and nothing else is refreshed. The All button is
    /// shown only when the built list is non-empty.
    /// </summary>
    void UpdateUI() {
        bool bActive = (null != m_clsPickelData);

        { // オブジェクト.
            m_goObjectList[(int)eObjectKind.PickelRoot].SetActive(bActive);
            m_goObjectList[(int)eObjectKind.NoPickelRoot].SetActive(!bActive);
        }

        if (false == bActive) {
            return;
        }

        UpdateLabel();
        UpdateTexture();
        UpdateSprite();
        UpdateObject();

        if (m_scrAllButton) {
            m_scrAllButton.SetActive(m_bEnableListWindow);
        }
    }

    void UpdateLabel() {
        SetLabelText(
            eLabelKind.Lv,
            m_clsPickelData.Lv.ToString()
        );
        SetLabelText(
            eLabelKind.DigNum,
            m_clsPickelData.Dig.ToString()
        );
    }

    /// <summary>
    /// Returns quietly when the label array, the index or the entry is missing, so an unassigned
    /// inspector slot does not cause a null access.
    /// </summary>
    void SetLabelText(eLabelKind eLabel, string strText) {
        int iIndex = (int)eLabel;

        if (null == m_scrLabelList) {
            return;
        }

        if (iIndex < 0 || iIndex >= m_scrLabelList.Length) {
            return;
        }
        if (null == m_scrLabelList[iIndex]) {
            return;
        }

        m_scrLabelList[iIndex].text = strText;
    }

    void UpdateTexture() {
        GameCommon.ChangePickelImage( m_scrPickelTex, m_clsPickelData.PickelId, AssetManager.ePicType.Small, true );
    }
    void UpdateSprite() {
        ChangeSpriteName(
            eSpriteKind.Frame,
            m_clsPickelData.getFrameSprName()
        );
        ChangeSpriteName(
            eSpriteKind.Attri,
            m_clsPickelData.getAttriSprName()
        );
        ChangeSpriteName(
            eSpriteKind.Rare,
            m_clsPickelData.getRareSprName_Select()
        );
        ChangeSpriteColor(
            eSpriteKind.Base,
            m_clsPickelData.getBaseColor()
        );
    }

    /// <summary>
    /// Uses the same guards as SetLabelText.
    /// </summary>
    void ChangeSpriteName(eSpriteKind eSprite, string strName) {
        int iIndex = (int)eSprite;
        
        if (null == m_scrSpriteList) {
            return;
        }

        if (iIndex < 0 || iIndex >= m_scrSpriteList.Length) {
            return;
        }
        if (null == m_scrSpriteList[iIndex]) {
            return;
        }

        m_scrSpriteList[iIndex].spriteName = strName;
    }
    void ChangeSpriteColor(eSpriteKind eSprite, Color clsColor) {
        int iIndex = (int)eSprite;

        if (null == m_scrSpriteList) {
            return;
        }

        if (iIndex < 0 || iIndex >= m_scrSpriteList.Length) {
            return;
        }
        if (null == m_scrSpriteList[iIndex]) {
            return;
        }
        
        m_scrSpriteList[iIndex].color = clsColor;
    }

    void UpdateObject() {
        //!< コスプレアイコン.
        m_goCosPlayIcon.SetActive( m_clsPickelData.IsCosPlay() );
    }

    //! @brief 使用ピッケル更新.
    public IEnumerator SetPickelFrame_BestPickel(
        List<apiData_UserPickel> clsPickelList, GameObject goDetailRoot
    ) {
        var clsSW = new Stopwatch();

        int iEvaluation = 0;
        int iEvaluation_Max = 0;
        int iBestIndex = -1;
        EventInfo[] clsEventList = null;

        var corMakePickel = SystemRoot.SceneManagerScript.StartCoroutine(
            MakeUserPickel(clsPickelList)
        );
        m_corBestPickelList.Add( corMakePickel );

        // When the API list is null, MakeUserPickel leaves the flag true. The wait is then skipped
        // and m_clsPickelList is null, which leads to the no-pickel display below.
        while ( false == m_bMadePickelList ) {
            yield return corMakePickel;
        }
        m_corBestPickelList.Remove( corMakePickel );

        //!< ユーザーのピッケルがなかったら.
        if (null == m_clsPickelList) {
            SetPickelData_OnlyDisplay(null, goDetailRoot);
            yield break;
        }

        var clsEventListTemp = EventListMng.GetExistEffectiveSkillEventList();
        if (null != clsEventListTemp) {
            clsEventList = clsEventListTemp.ToArray();
            clsEventListTemp.Clear();
            clsEventListTemp = null;
        }

        clsSW.Start();

        // Scores each non-null pickel: 10000 per skill and event match, 1000 per rarity point,
        // plus its level. For example, rarity 3, level 25 and one matching skill give 10000 + 3000
        // + 25 = 13025. Only a strictly higher score replaces the best, so the first non-null
        // pickel is the default and the earliest one wins ties.
        for (int iP = 0; iP < m_clsPickelList.Length; ++iP) {
            if (null == m_clsPickelList[iP]) {
                continue;
            }

            if (iBestIndex < 0) {
                iBestIndex = iP;
            }

            iEvaluation = 0;

            //!< 効果発動中のイベントのスキルが含まれていたら.
            if (null != clsEventList) {
                for (int iSD = 0; iSD < m_clsPickelList[iP].SkillIdList.Length; ++iSD) {
                    for (int iE = 0; iE < clsEventList.Length; ++iE) {
                        if (UserPickel.IsEventEffectiveSkill(
                                m_clsPickelList[iP].SkillIdList[iSD],
                                clsEventList[iE]
                            )) {
                            //!< +10000.
                            iEvaluation += 10000;
                        }
                        // Yields once per skill and event pair, spreading the scoring over frames.
                        yield return null;
                    }
                }
            }

            //!< レア度.
            iEvaluation += (m_clsPickelList[iP].MasterData.rare * 1000);

            //!< Lv.
            iEvaluation += m_clsPickelList[iP].Lv;
        
            if (iEvaluation > iEvaluation_Max) {
                iEvaluation_Max = iEvaluation;
                iBestIndex = iP;
            }
        }

        // If the list is empty or every entry is null, null is shown and the frame falls back to
        // NoPickelRoot.
        UserPickel clsTargetPickel = null;
        if (iBestIndex >= 0 && iBestIndex < m_clsPickelList.Length) {
            clsTargetPickel = m_clsPickelList[iBestIndex];
        }

        SetPickelData_OnlyDisplay(
            clsTargetPickel,
            goDetailRoot
        );
    }

    /// <summary>
    /// Drops entries whose GetUserPickel returns null. It yields only once more than 33 ms have
    /// passed since the last yield, keeping each frame's share of work short.
    /// </summary>
    public IEnumerator MakeUserPickel(List<apiData_UserPickel> clsPickelList_API) {
        if (null == clsPickelList_API) {
            m_clsPickelList = null;
            yield break;
        }

        var clsSW = new Stopwatch();
        var clsPickelList_List = new List<UserPickel>();
        UserPickel clsPickelTemp = null;

        clsSW.Start();

        m_bMadePickelList = false;
        for (int i = 0; i < clsPickelList_API.Count; ++i) {
            clsPickelTemp = clsPickelList_API[i].GetUserPickel();
            if (null != clsPickelTemp) {
                clsPickelList_List.Add(clsPickelTemp);
            }

            if (IsYieldReturn(clsSW)) {
                yield return null;
            }
        }

        m_clsPickelList = clsPickelList_List.ToArray();
        m_bMadePickelList = true;
    }


    //! @brief 描画情報のみ差し替え.
    public void SetPickelData_OnlyDisplay(UserPickel clsPickel, GameObject goDetailRoot=null) {
        m_clsPickelData = clsPickel;

        // The All button depends on the built list, not on the pickel being shown.
        m_bEnableListWindow = (null != m_clsPickelList)
            && (m_clsPickelList.Length > 0)
        ;

        UpdateUI();
    }

    /// <summary>
    /// Only stores the name for the list window title and starts the search; the frame updates
    /// later, when that coroutine ends.
    /// </summary>
    public void SetPickelData(List<apiData_UserPickel> clsPickelList, string strUserName, GameObject goDetailRoot=null) {
        m_strUserName = strUserName;

        m_corBestPickelList.Add(
            SystemRoot.SceneManagerScript.StartCoroutine(
                SetPickelFrame_BestPickel(
                    clsPickelList,
                    goDetailRoot
                )
            )
        );
    }

    /// <summary>
    /// Ignored while the detail window is open. The detail window is created once and reused. A
    /// list window is created only when none is held; a destroyed one compares equal to null under
    /// Unity's equality, so another can open after it is closed.
    /// </summary>
    public void ClickedButton(eButtonKind eButton) {
        if (null != m_scrPickelDetail && m_scrPickelDetail.isOpen()) {
            return;
        }

        switch (eButton) {
            case eButtonKind.Detail: {
                if (null == m_scrPickelDetail) {
                    var goDetail = NGUITools.AddChild(
                        SystemRoot.SceneManagerScript.GetCurrentManageObject(),
                        Common.resourceLoad("Prefabs/stageselect/pickel_detail_window")
                    );

                    m_scrPickelDetail = goDetail.GetComponent<PickelDetail>();
                }

                m_scrPickelDetail.Init(m_clsPickelData);
                SystemRoot.SoundManagerScript.SePlay(SoundManager.eSe.BUTTON_INPUT, 1.0f);
            }
            break;
            case eButtonKind.All: {
                if (null != m_scrListWindow) {
                    return;
                }

                var goListWindow = NGUITools.AddChild(
                        SystemRoot.SceneManagerScript.GetCurrentManageObject(),
                        Common.resourceLoad("Prefabs/friend/friend_pickel_list")
                    );

                m_scrListWindow = goListWindow.GetComponent<PickelFrame_ListWindow>();
                m_scrListWindow.SetPickelList(m_clsPickelList, m_strUserName);

                AdjustManager.Instance.FriendPickelListBtn();
            }
            break;
        }
    }

    /// <summary>
    /// Returns true and restarts the timer once more than 33 ms have elapsed, so callers yield
    /// about once per 33 ms of work.
    /// </summary>
    private static bool IsYieldReturn(Stopwatch clsSW) {
        if (clsSW.ElapsedMilliseconds > 33.0f) {
            clsSW.Reset();
            clsSW.Start();
            return true;
        }
        return false;
    }

    /// <summary>
    /// True once a detail window has been created, whether or not it is open now.
    /// </summary>
    public bool IsDetail() {
        return (null != m_scrPickelDetail);
    }
}
