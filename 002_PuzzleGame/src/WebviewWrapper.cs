/*
 * Runs a web page display as a step machine that Update advances once per frame. The steps are
 * setup, a wait, a control phase that waits for a close, then teardown, ending at End. Nothing
 * runs until SetInit supplies the URL, and an empty URL jumps straight to End. Each step is a
 * virtual hook that subclasses can replace. Setup turns the shop, help and ticket cockpit buttons
 * off, and teardown turns them back on.
 */
using UnityEngine;

public class WebviewWrapper : MonoBehaviour {
  // "閉じる"("いいえ"、"はい"も同等に扱う.).
  public enum eButtonKind {
    Yes,
    No,
    Close,

    EnumMax,
  }

  // メインステップ.
  protected enum eMainStep {
    First_Init,
    First_Wait,
    Control_Init,
    Control_Wait,
    Last_Init,
    Last_Wait,
    End,
  }

  // コントロールIDのオフセット.
  private static readonly int sc_iIdOffset = -555;

  // **********************************************************************

  private ObjectWebView m_scrWebview;

  protected string m_strURL = string.Empty;
  private string m_strTitle = string.Empty;

  private bool m_bInitialized;
  private bool m_bAutoKill;

  protected eMainStep m_eMainStep;

  /// <summary>
  /// EnumMax means no press is pending; ClickedButton sets this field, and Control_Wait consumes
  /// it.
  /// </summary>
  protected eButtonKind m_eButtonKind = eButtonKind.EnumMax;
  protected bool m_bTicketButtonEnable_Log;
  private bool m_bCockpitButtonDisabled;

  // 参照.
  public GameObject m_goWebview;  // Webview.

  // **********************************************************************
  // virtual.
  // **********************************************************************

  private void Awake() {
    // Default title, which SetInit overwrites when it is called after Awake.
    m_strTitle = Message.Instance.getMessage("decoration", 178);
    m_goWebview.SetActive(false);

    Init();
  }

  protected virtual void Init() {}

  private void Update() {
    // Idle until SetInit, so the caller can set the URL and title before the first step.
    if (m_bInitialized == false) {
      return;
    }

    eMainStep eNextStep = m_eMainStep;
    switch (m_eMainStep) {
      case eMainStep.First_Init:
        if (string.IsNullOrEmpty(m_strURL) == true) {
          eNextStep = eMainStep.End;
        } else {
          First_Init();
          eNextStep = eMainStep.First_Wait;
        }
        break;
      case eMainStep.First_Wait:
        if (First_Wait() == true) {
          eNextStep = eMainStep.Control_Init;
        }
        break;

      case eMainStep.Control_Init:
        Control_Init();
        eNextStep = eMainStep.Control_Wait;
        break;
      case eMainStep.Control_Wait:
        if (Control_Wait() == true) {
          eNextStep = eMainStep.Last_Init;
        }
        break;

      case eMainStep.Last_Init:
        Last_Init();
        eNextStep = eMainStep.Last_Wait;
        break;
      case eMainStep.Last_Wait:
        if (Last_Wait() == true) {
          eNextStep = eMainStep.End;
        }
        break;

      case eMainStep.End:
        if (m_bAutoKill == true) {
          // With autoKill, the object is destroyed on the first End frame. Otherwise it stays in
          // place and IsEnd reports true.
          Kill();
        }
        break;
    }

    if (eNextStep != m_eMainStep) {
      m_eMainStep = eNextStep;
    }
  }

  // Webviewセットアップ.
  protected virtual void First_Init() {
    SetEnableCockpitButton(false);
    m_scrWebview = new ObjectWebView();
    // The web view's button IDs are relative to this offset, and Control_Wait sends 1 plus the
    // same offset to request a close.
    m_scrWebview.offsetButtonId = sc_iIdOffset;  // コントロールIDのオフセット.
    m_scrWebview.setupObject(define.eManages.DECO_WEBVIEW, m_goWebview);
    m_scrWebview.SetActive(
        ObjectWebView.eButtonType.CLOSE,  // "閉じる".
        m_strTitle,                       // タイトル.
        m_strURL,                         // URL.
        true);                            // ネット通信するか.
  }

  // Webviewセットアップ終了待ち.
  protected virtual bool First_Wait() {
    // 表示開始.
    m_goWebview.SetActive(true);
    return true;
  }

  // 操作初期化.
  protected virtual void Control_Init() {
    // Help is force-closed when the view becomes operable, and any press made during setup is
    // discarded.
    HelpManager.getInst().ForceClose();
    m_eButtonKind = eButtonKind.EnumMax;
  }

  // 操作待ち.
  protected virtual bool Control_Wait() {
    switch (m_eButtonKind) {
      case eButtonKind.Yes:
      case eButtonKind.No:
      case eButtonKind.Close:
        m_scrWebview.receiveButtonMessage(-1, 1 + sc_iIdOffset, -1);  // "閉じる".
        // Reset so the close is sent once. The step ends only when the web view itself reports
        // that it has finished.
        m_eButtonKind = eButtonKind.EnumMax;
        break;
      default:
        break;
    }

    return m_scrWebview.isEnd();
  }  // protected virtual bool Control_Wait() {

  // 後始末.
  protected virtual void Last_Init() {
    // Guarded so that teardown does nothing when no view was created or the view was already
    // removed.
    if (m_scrWebview != null) {
      m_scrWebview.RemoveManage();
      m_scrWebview = null;
    }
  }

  // 後始末終了待ち.
  protected virtual bool Last_Wait() {
    SetEnableCockpitButton(true);
    return true;
  }

  /// <summary>
  /// Disabling saves the ticket cockpit button's current state, and enabling restores that saved
  /// state, so disable must run before enable. The flag lets Kill restore the buttons if the object
  /// is destroyed in the middle of the flow.
  /// </summary>
  protected void SetEnableCockpitButton(bool bEnable) {
    Common.enableShopOpen = bEnable;
    HalpButton_Question.SetEnable(bEnable);
    m_bCockpitButtonDisabled = !bEnable;

    if (bEnable == true) {
      if (TicketUIManager.GetInst() != null) {
        TicketUIManager.GetInst().SetEnable_CockpitButton(m_bTicketButtonEnable_Log);
      }
    } else {
      if (TicketUIManager.GetInst() != null) {
        m_bTicketButtonEnable_Log = TicketUIManager.GetInst().IsEnable_CockpitButton();
        TicketUIManager.GetInst().SetEnable_CockpitButton(false);
      }
    }
  }

  // **********************************************************************
  // external.
  // **********************************************************************

  public virtual bool IsEnd() { return eMainStep.End == m_eMainStep; }

  public eButtonKind GetButtonKind() { return m_eButtonKind; }

  public void SetInit(
      string strTitle,
      string strURL,
      bool bAutoKill = false)
  {
    this.m_strTitle = strTitle;
    this.m_strURL = strURL;
    // Starts the step machine on the next Update. With bAutoKill, the object destroys itself after
    // reaching End.
    this.m_bInitialized = true;
    this.m_bAutoKill = bAutoKill;
  }

  public void ClickedButton(eButtonKind eButton) { m_eButtonKind = eButton; }

  public void Kill(bool bImmediate = false) {
    // Turns the cockpit buttons back on if setup disabled them and teardown has not restored them
    // yet.
    if (m_bCockpitButtonDisabled == true) {
      SetEnableCockpitButton(true);
    }
    if (bImmediate == true) {
      DestroyImmediate(this.gameObject);
    } else {
      Destroy(this.gameObject);
    }
  }
}  // public class WebviewWrapper : MonoBehaviour {
