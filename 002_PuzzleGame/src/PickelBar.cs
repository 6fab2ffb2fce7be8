/*
 * Shows one UserPickel as a row: its name, a frame display, and up to four skill labels, each
 * flagged when an active event makes that skill effective. SetPickel is the entry point. It shows
 * or hides the skill rows and stops any earlier fill pass. It then runs SetSkill as a coroutine on
 * the scene manager, so the work is spread over frames. Because that coroutine runs on another
 * object, OnDestroy stops it explicitly. A null pickel shows "-" as the name, hides the skill rows
 * and passes null on to the frame.
 */
using UnityEngine;
using System.Collections;

public class PickelBar : MonoBehaviour {
    public enum eLabelKind {
        PickelName,

        EnumMax
    }
    public UILabel[] m_scrLabelList = new UILabel[(int)eLabelKind.EnumMax];

    private static readonly int sc_iSkillNum = 4;           // スキル数.

    public UILabel[] m_scrSkillLabel = new UILabel[sc_iSkillNum];
    public GameObject[] m_goEventEffectiveIcon = new GameObject[sc_iSkillNum];

    /// <summary>
    /// Handle of the running SetSkill pass, kept so that a new SetPickel call or OnDestroy can stop
    /// it.
    /// </summary>
    Coroutine m_corMadeSkill = null;

    public GameObject m_goSkillRoot;

    public PickelFrame m_scrPickelFrameRoot = null;

    public GameObject m_goSelectObj;
    public GameObject m_goGrayObj;

    private void OnDestroy() {
        if (null != m_corMadeSkill && null != SystemRoot.SceneManagerScript) {
            SystemRoot.SceneManagerScript.StopCoroutine(m_corMadeSkill);
        }
    }

    void SetActive(bool bActive) {
        for (int i = 0; i < sc_iSkillNum; ++i) {
            m_scrSkillLabel[i].gameObject.SetActive(bActive);
            m_goEventEffectiveIcon[i].SetActive(bActive);
        }
    }

    /// <summary>
    /// Hides the skill root while rows are filled and shows it only after all four are done. It
    /// waits frame by frame until UserPickel.SkillList is loaded, then yields after every row and
    /// every event checked. With 2 skills and 3 events, rows 0 and 1 get names and rows 2 and 3 are
    /// hidden.
    /// </summary>
    IEnumerator SetSkill(UserPickel clsPickel) {
        m_goSkillRoot.SetActive(false);

        Cskill[] clsSkillList = null;
        EventInfo[] clsEventList = null;

        UserPickel.MountSkillList_Async();
        while (null == UserPickel.SkillList) {
            yield return null;
        }

        clsSkillList = clsPickel.SkillDataList;

        var clsEventListTemp = EventListMng.GetExistEffectiveSkillEventList();
        if (null != clsEventListTemp) {
            clsEventList = clsEventListTemp.ToArray();
            clsEventListTemp.Clear();
            clsEventListTemp = null;
        }

        yield return null;

        for (int i = 0; i < sc_iSkillNum; ++i) {
            if (i >= clsSkillList.Length) {
                m_scrSkillLabel[i].gameObject.SetActive(false);
                m_goEventEffectiveIcon[i].SetActive(false);
                yield return null;
                continue;
            }

            m_scrSkillLabel[i].gameObject.SetActive(true);
            m_scrSkillLabel[i].text = UserPickel.getSkillName(clsSkillList[i]);

            bool bEventEffective = false;
            // Stops at the first event that makes this skill effective; with no event list the
            // loop is skipped and the skill stays Normal.
            for (int iE = 0; null != clsEventList && iE < clsEventList.Length; ++iE) {
                yield return null;

                if (UserPickel.IsEventEffectiveSkill(clsSkillList[i].id, clsEventList[iE])) {
                    bEventEffective = true;
                    break;
                }
            }
            UserPickel.eSkillUI eSkillUI = bEventEffective ?
                UserPickel.eSkillUI.EventEffective
                : UserPickel.eSkillUI.Normal;
            UserPickel.ChangeSkillUI(
                eSkillUI,
                null,
                null,
                m_scrSkillLabel[i]
            );
            m_goEventEffectiveIcon[i].SetActive(bEventEffective);
            yield return null;
        }

        m_goSkillRoot.SetActive(true);
    }

    void SetLabel(UserPickel clsPickel) {
        string strText = "-";
        if (null != clsPickel) {
            strText = clsPickel.Name;
        }

        m_scrLabelList[(int)eLabelKind.PickelName].text = strText;
    }

    void MakePickelFrame(UserPickel clsPickel) {
        m_scrPickelFrameRoot.SetPickelData_OnlyDisplay(clsPickel);
    }

    /// <summary>
    /// Any earlier SetSkill pass is stopped before a new one starts, so rows from a previous pickel
    /// cannot be written after this call.
    /// </summary>
    public void SetPickel(UserPickel clsPickel) {
        bool bActive = (null != clsPickel);

        SetActive(bActive);
        if (null != m_corMadeSkill) {
            SystemRoot.SceneManagerScript.StopCoroutine(m_corMadeSkill);
            m_corMadeSkill = null;
        }
        if (bActive) {
            m_corMadeSkill = SystemRoot.SceneManagerScript.StartCoroutine(SetSkill(clsPickel));
        }

        SetLabel(clsPickel);
        MakePickelFrame(clsPickel);
    }

    public void SetActive_SelectObj(bool bActive) {
        if (m_goSelectObj) {
            m_goSelectObj.SetActive(bActive);
        }
    }
    public void SetActive_GrayObj(bool bActive) {
        if (m_goGrayObj) {
            m_goGrayObj.SetActive(bActive);
        }
    }
}
