/*
 * One row of the list window: a number label formatted from a message string, and a PickelBar that
 * is filled with the pickel when one is assigned.
 */
using UnityEngine;


public class PickelFrame_ListWindow_ListChild : MonoBehaviour {
    public enum eLabelKind {
        FloorNum,

        EnumMax
    }
    public UILabel[] m_scrLabelList = new UILabel[(int)eLabelKind.EnumMax];

    public PickelBar m_scrPickelBar;

    void SetLabel(int iFloorNum) {
        m_scrLabelList[(int)eLabelKind.FloorNum].text
            = string.Format(
                Message.Instance.getMessage("friend", 39),
                iFloorNum
            );
    }

    public void SetPickelData(UserPickel clsPickel, int iFloorNum) {
        SetLabel(iFloorNum);
        if (null != m_scrPickelBar) {
            m_scrPickelBar.SetPickel( clsPickel );
        }
    }
}
