/*
 * A window listing pickels, one child row per entry, titled with a user's name. SetPickelList sets
 * the labels and starts MakeChild on the scene manager. MakeChild clones a template row into the
 * grid over several frames while the loading object is shown. The window root appears only after
 * every row is made. The close button destroys the window, and OnDestroy stops an unfinished build
 * and hides the loading object.
 */
using System.Collections;
using UnityEngine;

public class PickelFrame_ListWindow : MonoBehaviour {
    public enum eLabelKind {
        Title,
        CloseButton,

        EnumMax
    }
    public UILabel[] m_scrLabelList = new UILabel[(int)eLabelKind.EnumMax];

    public GameObject m_goRoot;
    public UIGrid m_scrGrid;
    public GameObject m_goPickelBase;
    public UIButton m_scrCloseButton;

    /// <summary>
    /// Cleared when MakeChild finishes, so OnDestroy acts only on an unfinished build.
    /// </summary>
    Coroutine m_corMakeChild = null;

    private void Awake() {
        EventDelegate.Add( m_scrCloseButton.onClick, new EventDelegate.Callback(ClickedCloseButton) );

        m_goRoot.SetActive(false);
    }

    private void OnDestroy() {
        if (null != m_corMakeChild
            && null != SystemRoot.SceneManagerScript) {

            SystemRoot.SceneManagerScript.StopCoroutine(m_corMakeChild);
            SystemRoot.SetLoadingObjectActive(false);
        }
    }

    void SetLabel(string strUserName) {
        SetLabelText(
            eLabelKind.Title,
            string.Format(Message.Instance.getMessage("friend", 40), strUserName)
        );
        SetLabelText(
            eLabelKind.CloseButton,
            Message.Instance.getMessage("common", 4)
        );
    }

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

    /// <summary>
    /// Yields twice per row, once after cloning it and once after filling it. Each row gets a
    /// 1-based number, so entry 0 is shown as 1. The template is active while cloning and hidden
    /// afterwards, and then the grid repositions.
    /// </summary>
    IEnumerator MakeChild(UserPickel[] clsPickelList) {
        SystemRoot.SetLoadingObjectActive(true);
        GameObject goChild = null;
        m_goPickelBase.SetActive(true);

        for (int i = 0; i < clsPickelList.Length; ++i) {
            if (i >= clsPickelList.Length) {
                continue;
            }

            goChild = NGUITools.AddChild(
                m_scrGrid.gameObject,
                m_goPickelBase
            );
            yield return null;

            goChild.GetComponent<PickelFrame_ListWindow_ListChild>().SetPickelData(
                clsPickelList[i],
                i+1
            );
            yield return null;
        }

        m_goPickelBase.SetActive(false);
        m_goRoot.SetActive(true);
        m_scrGrid.Reposition();
        SystemRoot.SetLoadingObjectActive(false);
        m_corMakeChild = null;
    }

    void ClickedCloseButton() {
        Destroy(gameObject);
    }

    public void SetPickelList(UserPickel[] clsPickelList, string strUserName) {
        SetLabel(strUserName);
        m_corMakeChild = SystemRoot.SceneManagerScript.StartCoroutine(
            MakeChild(clsPickelList)
        );
    }
}
