/*
 * A button that reports its configured kind to a WebviewWrapper when clicked, then calls a virtual
 * Decide hook for subclasses. Enabling works through the UIButton on the same object.
 */
using UnityEngine;

public class WebviewWrapper_Button : MonoBehaviour {
  UIButton m_scrUIButton;

  public WebviewWrapper m_scrRoot;
  public WebviewWrapper.eButtonKind m_eButtonKind = WebviewWrapper.eButtonKind.EnumMax;

  // **********************************************************************
  // virtual.
  // **********************************************************************

  private void Awake() {
    m_scrUIButton = this.gameObject.GetComponent<UIButton>();
    // Without a UIButton, no click callback is registered, the Init hook is not called, and
    // SetEnable does nothing.
    if (null == m_scrUIButton) {
      return;
    }

    // コールバック登録.
    EventDelegate.Add(m_scrUIButton.onClick, Decide_Base);

    Init();
  }

  protected virtual void Init() {}

  private void Decide_Base() {
    if (m_scrRoot != null) {
      m_scrRoot.ClickedButton(m_eButtonKind);
    }
    Decide();
  }

  protected virtual void Decide() {}

  // **********************************************************************
  // external.
  // **********************************************************************

  public void SetEnable(bool bEnable) {
    if (m_scrUIButton != null) {
      m_scrUIButton.isEnabled = bEnable;
    }
  }

  public void SetActive(bool bEnable) { this.gameObject.SetActive(bEnable); }
}
