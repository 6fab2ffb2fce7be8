/*
 * After the base handling, forwards a click to the parent PickelFrame with this button's kind, but
 * only when a parent is set.
 */
using UnityEngine;

public class PickelFrame_Button : NGUI_UIButtonWrapper {
    public PickelFrame m_scrParent = null;

    public PickelFrame.eButtonKind m_eButtonKind = PickelFrame.eButtonKind.EnumMax;

    override protected void Decide() {
        base.Decide();
        if (m_scrParent) {
            m_scrParent.ClickedButton(m_eButtonKind);
        }
    }
}
