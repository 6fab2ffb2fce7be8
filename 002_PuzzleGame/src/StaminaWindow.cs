/*
 * Stamina recovery dialog run as a per-frame state machine. Open picks the start phase.
 * receiveButtonMessage stores button presses, and update consumes them in the Wait phase. Later
 * phases check gems, send the recovery request, and show results or errors through the sub window
 * or a shop dialog. When stamina is already at or above the maximum, only the sub window's max
 * message is shown, and the window closes once that message is dismissed. isEnd is true once the
 * phase reaches End.
 */
using UnityEngine;

public class StaminaWindow : ManageObject {
  public enum eButtonId {
    None = 0,
    Back,
    Jem,
    FreeJem,

    /// <summary>
    /// The sub window's own button IDs start from this value plus the offset, which is how
    /// receiveButtonMessage tells the two apart.
    /// </summary>
    SubWindow = 50, // 別ウィンドウ
  }

  // 画面状態
  private enum ePhase {
    Init = 0,
    Wait, // 決定待ち

    StaminaOverDialogInit,
    StaminaOverDialogWait,

    JemCheck,
    NetInit,
    NetWait,
    StaminaRecover,
    ResultDialog,
    GoShopDialogInit,
    GoShopDialogWait,
    NotEnoughJemInit,
    NotEnoughJemWait,

    End,
  }

  // 画面パーツ
  private enum eObject {
    DIALOG_PARENT = 0, // ダイアログ親
    TEXT_TITLE,        // タイトル
    TEXT_MSG,          // メッセージ
    BTN_LEFT,          // ボタン
    BTN_RIGHT,         // ボタン
    BTN_BACK,          // 戻るボタン
    JEM_NUM,           // ジェムの数.
    FREEJEM_NUM,       // 無償ジェムの数.
  }

  private ePhase phase_;
  private eButtonId buttonId_;
  private int offsetBtnId_ = 0;

  private bool useFreeJem_;

  private StaminaSubWindow ssWindow_;
  private GameObject subWindowObject_;

  private UILabel FreeJemNum_Label_;
  private CommonDialog Dialog_;

  /// <summary>
  /// The order must match eObject, since child objects are fetched by casting an eObject value to
  /// an index into this list.
  /// </summary>
  private string[] objectNameList = {
    "stamina_dlog_01_win", "stamina_dlog_01_title", "stamina_dlog_01_msg",
    "stamina_dlog_01_btn_02", "stamina_dlog_01_btn_00", "stamina_dlog_01_btn_01",
    "stamina_dlog_01_btn_02_txt_01", "stamina_dlog_01_btn_00_txt_01"
  };

  /// <summary>
  /// Must be called before initialize, which bakes the offset into every attached button and into
  /// the sub window's ID base.
  /// </summary>
  public void setOffsetButtonId(int id) { offsetBtnId_ = id; }

  /// <summary>
  /// The sub window's panel sits one level above this window so it draws on top. The sub window
  /// must already exist, so initialize has to run first.
  /// </summary>
  public void setPanelDepth(int depth) {
    UIPanel panel = this.getGameObject().GetComponent<UIPanel>();
    if (panel != null) {
      panel.depth = depth;
    }
    panel = subWindowObject_.GetComponent<UIPanel>();
    if (panel != null) {
      panel.depth = depth + 1;
    }
  }

  /// <summary>
  /// Starts in End, so isEnd is true and update does nothing until Open. The window object is
  /// hidden at the end of setup.
  /// </summary>
  public override void initialize() {
    phase_ = ePhase.End;
    buttonId_ = eButtonId.None;

    setChildObjectList(objectNameList);

    setButtonMessage(eObject.BTN_BACK, eButtonId.Back);
    setButtonMessage(eObject.BTN_LEFT, eButtonId.Jem);
    setButtonMessage(eObject.BTN_RIGHT, eButtonId.FreeJem);

    // ウィンドウ.
    this.subWindowObject_ =
        NGUITools.AddChild(this.getGameObject(), Common.resourceLoad("Prefabs/stamina/stamina_dlog_close"));
    this.ssWindow_ = new StaminaSubWindow(this.subWindowObject_, this.offsetBtnId_ + (int)eButtonId.SubWindow, true);   // クローズ可.

    // 無償ジェムの必要数.
    this.FreeJemNum_Label_ = this.getChildObject((int)eObject.FREEJEM_NUM).GetComponent<UILabel>();

    this.getGameObject().SetActive(false);
  }  // public override void initialize() {

  private void setButtonMessage(eObject objId, eButtonId btnId) {
    ButtonMessage.Attach(this.getChildObject((int)objId), this.offsetBtnId_ + (int)btnId);
  }  // private void setButtonMessage() {

  public void Open() {
    if (UserInfo.Stamina >= UserInfo.StaminaMax) {
      // オーバーしていたらダイアログを表示する.
      this.phase_ = ePhase.StaminaOverDialogInit;
      this.getGameObject().SetActive(true);
      this.getChildObject((int)eObject.DIALOG_PARENT).SetActive(false);
      return;
    }

    // 無償ジェムの必要数.
    if (this.FreeJemNum_Label_) {
      // Refreshed on each Open, so the label shows the current free gem cost.
      this.FreeJemNum_Label_.text = "" + UserInfo.GetNeedFreeJemNum_OnClient(UserInfo.eUseFreeJem_OnClient.HealStamina);
    }

    this.phase_ = ePhase.Init;
    this.getGameObject().SetActive(true);
    this.getChildObject((int)eObject.DIALOG_PARENT).SetActive(true);

    // 文章.
    this.getChildObject((int)eObject.TEXT_MSG).GetComponent<UILabel>().text = Message.Instance.getMessage("common", 49);

    this.playSE(SoundManager.eSe.WINDOW_OPEN);
  }  // public void Open()

  public void Close() {
    this.getGameObject().SetActive(false);
    this.phase_ = ePhase.End;
  }

  public override void update() {
    switch (this.phase_) {
      case ePhase.Init:
        // This one-frame phase delays input handling until the frame after Open.
        this.phase_ = ePhase.Wait;
        break;

      case ePhase.Wait:
        // When isClose_ is set, the phase goes straight to End without deactivating the window
        // object.
        if (this.isClose_) {
          this.phase_ = ePhase.End;
          break;
        }

        switch (this.buttonId_) {
          case eButtonId.None:
            break;

          // 戻る.
          case eButtonId.Back:
            this.Close();
            break;

          // ジェム.
          case eButtonId.Jem:
            // 使用チェック
            this.useFreeJem_ = false;
            this.phase_ = ePhase.JemCheck;
            break;

          // 無償ジェム.
          case eButtonId.FreeJem:
            // 使用チェック
            this.useFreeJem_ = true;
            this.phase_ = ePhase.JemCheck;
            break;
        }
        // Cleared on every Wait frame, so one press is handled once. A press recorded during
        // another phase stays stored until the window returns to Wait.
        this.buttonId_ = eButtonId.None;
        break;

      // スタミナがオーバーしていた.
      case ePhase.StaminaOverDialogInit:
        ssWindow_.SwitchDialog(StaminaSubWindow.eMsgType.STAMINA_MAX);
        this.phase_ = ePhase.StaminaOverDialogWait;
        break;

      case ePhase.StaminaOverDialogWait:
        if (this.ssWindow_.IsEnable == false) {
          // 終了.
          this.Close();
        }
        break;

      case ePhase.JemCheck:
        // Enough gems leads to the network request. Otherwise, free-gem attempts get the
        // not-enough message, and so do paid attempts while purchases are stopped; any other paid
        // attempt is offered the shop.
        this.phase_ = this.checkJem() ? ePhase.NetInit :
                     (useFreeJem_ || GameCommon.IsPurchaseStop ? ePhase.NotEnoughJemInit : ePhase.GoShopDialogInit);
        break;

      case ePhase.NetInit:
        SystemRoot.Network_Ctrl_.UserRecoveryStamina(this.useFreeJem_);
        this.phase_ = ePhase.NetWait;
        break;

      case ePhase.NetWait:
        if (SystemRoot.Network_Ctrl_.NetworkConnect_END() == false) {
          break;
        }
        this.phase_ = ePhase.StaminaRecover;
        break;

      case ePhase.StaminaRecover:
        // The recovery message goes into the sub window, and the ResultDialog phase closes the
        // window once the player dismisses it.
        ssWindow_.SwitchDialog(Message.Instance.getMessage("common", 52), true);
        phase_ = ePhase.ResultDialog;
        break;

      case ePhase.ResultDialog:
        if (this.ssWindow_.IsEnable == false) {
          // 終了.
          this.Close();
        }
        break;

      case ePhase.GoShopDialogInit:
        {
          this.CreateCommonDialog(
              Message.Instance.getMessage("common", 2), Message.Instance.getMessage("common", 3),
              Message.Instance.getMessage("common", 9));
          this.phase_ = ePhase.GoShopDialogWait;
        }
        break;

      case ePhase.GoShopDialogWait:
        this.DialogProc();
        break;

      case ePhase.NotEnoughJemInit: {
        ssWindow_.SwitchDialog(StaminaSubWindow.eMsgType.NOT_JEM_DROP);
        phase_ = ePhase.NotEnoughJemWait;
      } break;

      case ePhase.NotEnoughJemWait: {
        if (ssWindow_.IsEnable == false) {
          // After the not-enough message, the window returns to Wait so the player can choose
          // again.
          phase_ = ePhase.Wait;
        }
      } break;

      case ePhase.End:
        break;
    }
  }

  /// <summary>
  /// Free gems must cover the full client-side cost, while a paid recovery needs only one gem.
  /// </summary>
  private bool checkJem() {
    if (this.useFreeJem_) {
      return (UserInfo.FreeJemNum >= UserInfo.GetNeedFreeJemNum_OnClient(UserInfo.eUseFreeJem_OnClient.HealStamina));
    } else {
      return (0 < UserInfo.JemNum);
    }
  }

  private void StaminaRecover() {
    if (useFreeJem_) {
      UserInfo.FreeJemNum -= UserInfo.GetNeedFreeJemNum_OnClient(UserInfo.eUseFreeJem_OnClient.HealStamina);
    } else {
      UserInfo.JemNum -= 1;
    }
    UserInfo.Stamina += UserInfo.StaminaMax;

    base.sendMessage(SceneManager.eSendMessage.UpdateUserInfo);
  }  // private void StaminaRecover() {

  private void playSE(SoundManager.eSe seId) { SystemRoot.SoundManagerScript.SePlay(seId); }

  /// <summary>
  /// Jem and FreeJem play the input sound and Back plays the cancel sound; None and SubWindow play
  /// nothing.
  /// </summary>
  private void playButtonSound() {
    switch (this.buttonId_) {
      case eButtonId.Jem:
      case eButtonId.FreeJem:
        this.playSE(SoundManager.eSe.BUTTON_INPUT);
        break;
      case eButtonId.Back:
        this.playSE(SoundManager.eSe.BUTTON_CANCEL);
        break;
    }
  }

  // ダイアログを表示.
  private void CreateCommonDialog(string param1, string param2, string mes) {
    // Only one shop dialog exists at a time; any earlier one is destroyed first.
    if (this.Dialog_ != null) {
      this.Dialog_.Destroy();
    }

    GameObject parent = this.getGameObject().transform.parent.gameObject;
    GameObject dlog = NGUITools.AddChild(parent, Resources.Load("Prefabs/common_dialog/common_dialog") as GameObject);
    // Every descendant, inactive ones included, takes the parent's layer, so the whole dialog
    // falls under the same layer-based camera culling as the window.
    foreach (Transform t in dlog.GetComponentsInChildren<Transform>(true)) {
      t.gameObject.layer = parent.layer;
    }
    this.Dialog_ = dlog.GetComponent<CommonDialog>();
    this.Dialog_.Init("", mes, param1, param2, "", true);
    this.Dialog_.Type = CommonDialog.eType.TWO_SELECT;

    UIPanel panel = dlog.GetComponent<UIPanel>();
    // Adding this window's panel depth keeps the dialog drawn above the window.
    panel.depth += this.getGameObject().GetComponent<UIPanel>().depth;
  }  // private void CreateCommonDialog() {

  // ダイアログの操作.
  private void DialogProc() {
    // OK opens the shop and returns to Wait; NO just returns to Wait. Any decided result destroys
    // the dialog, while NON leaves it up for the next frame.
    if (this.Dialog_ != null) {
      // 選択されたボタンで分岐させます.
      switch (this.Dialog_.Result) {
        case CommonDialog.eResult.OK:
          SystemRoot.SceneManagerScript.CockpitManager.ShopOpen();
          this.phase_ = ePhase.Wait;
          break;

        case CommonDialog.eResult.NO:
          this.phase_ = ePhase.Wait;
          break;
      }

      if (this.Dialog_.Result != CommonDialog.eResult.NON) {
        this.Dialog_.Destroy();
        this.Dialog_ = null;
      }
    }
  }  // private void DialogProc() {

  public override void receiveButtonMessage(int sceneId, int buttonId, int subId = -1) {
    // IDs are relative to offsetBtnId_. With offset 100, IDs 101 to 150 set buttonId_ (102 is
    // Jem), IDs from 151 go to the sub window, and IDs of 100 or below are ignored.
    if (buttonId <= this.offsetBtnId_) {
      return;
    }
    if (buttonId <= this.offsetBtnId_ + (int)eButtonId.SubWindow) {
      this.buttonId_ = (eButtonId)(buttonId - this.offsetBtnId_);
      this.playButtonSound();
    } else {
      this.ssWindow_.buttonEvent(buttonId, subId);
    }
  }

  public override bool isEnd() { return this.phase_ == ePhase.End; }

  public override void release() { base.release(); }
}  // public class StaminaWindow : ManageObject {
