/*
 * Replaces the base web view with a WebViewDisplay component that is sized to a child area and
 * opened on the URL. The control step ends as soon as any button kind is reported.
 */
using UnityEngine;

public class WebviewWrapper_EventContest : WebviewWrapper {
  private WebViewDisplay webview_;

  // **********************************************************************
  // virtual.
  // **********************************************************************

  protected override void Init() { m_eButtonKind = eButtonKind.EnumMax; }

  // Webviewセットアップ.
  protected override void First_Init() {
    SetEnableCockpitButton(false);

    // Expects a sibling named "Camera", plus a child "event_menu_contest_web" that holds a
    // "webview_size" area used for the margins.
    Transform cameraTransform = transform.parent.FindChild("Camera");
    webview_ = gameObject.AddComponent<WebViewDisplay>();
    Transform po = this.transform.FindChild("event_menu_contest_web");
    webview_.SetupMargins(cameraTransform.GetComponent<Camera>(), po.FindChild("webview_size"));
    webview_.OpenURL("" + m_strURL);
    webview_.SetVisibility(true);
  }

  // 操作待ち.
  protected override bool Control_Wait() {
    // The kind is not reset here, so once set, the step ends on that same frame.
    bool bEnd = false;
    switch (m_eButtonKind) {
      case eButtonKind.Yes:
      case eButtonKind.No:
      case eButtonKind.Close:
        bEnd = true;
        break;
    }

    return bEnd;
  }
}
