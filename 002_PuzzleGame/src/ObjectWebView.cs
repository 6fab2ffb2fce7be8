using UnityEngine;
using System;

public class ObjectWebView : ManageObject {
	// ボタンID.
	private enum eButtonId{
		CLOSE = 1,
		YES,
		NO,
	};
	// 結果.
	public enum eButtonResult
	{
		NONE=0,
		YES,
		NO
	};
	// ボタンのタイプ.
	public enum eButtonType {
		NONE=0,
		CLOSE,
		YES_NO,
	};
	// オブジェクトの配列.
	private enum eObjects {
		WEBVIEW = 0,		// Webビュー
		YES_BUT,			// はいボタン
		NO_BUT,				// いいえボタン
		CLOSE_BUT,			// 閉じるボタン
		CLOSE_BUT_TEXT,		// 閉じるボタンのテキスト
		YES_BUT_TEXT,		// はいボタンのテキスト
		NO_BUT_TEXT,		// いいえボタンのテキスト
	};
	// フェイズ.
	private enum ePhase {
		INVALID=0,
		INIT,
		SELECT,
		END
	};
	// フェイズ.
	private ePhase phase_;
	// 管理してるオブジェクトの名前だよ.
	private string[] objectNameList = new string[]{
		"option_a",
		"option_btn_consent_yes",
		"option_btn_consent_no",
		"option_btn_cls",
		"option_btn_cls_txt",
		"option_btn_consent_yes_txt",
		"option_btn_consent_no_txt"
	};

	UILabel webViewTitle_;
	UILabel webViewTitle_s_;
	UnityEngine.Camera camera_;
	WebViewDisplay webview_;

	int offsetButtonId_;
	int shopMode_ = -1;

	eButtonResult butResult_;

	/**
	 * ボタンのIDのオフセット.
	 */
	public int offsetButtonId {
		set {
			offsetButtonId_ = value;
		}
	}
	public int shopMode {
		set {
			shopMode_ = value;
		}
	}
	public eButtonResult ButResult {
		get {
			return butResult_;
		}

		set {
			butResult_ = value;
		}
	}
	/**
	 * リザルトリセット.
	 */
	public void ButtonResultReset() {
		butResult_ = eButtonResult.NONE;
	}
	/**
	 * 初期化.
	 */
	public override void initialize(){
		setChildObjectList( objectNameList );
		
		define.eScenes CurrentScene = (define.eScenes)(int)sendMessage(SceneManager.eSendMessage.GetCurrent);
	
		GameObject cameraObject = null;
		
		if(CurrentScene == define.eScenes.Decoration) {
			cameraObject = GameObject.Find("DecorationRoot/Camera");
		}
		
		if( (UnityEngine.Object)cameraObject == (UnityEngine.Object)null ) {
			cameraObject = GameObject.Find("StartupRoot/Camera");
		}

		if( (UnityEngine.Object)cameraObject == (UnityEngine.Object)null ) {
			cameraObject = GameObject.Find("EventMenuRoot(Clone)/Camera");
		}
		
		if ((UnityEngine.Object)cameraObject == (UnityEngine.Object)null)
		{
			cameraObject = GameObject.Find("SystemRoot/Camera");
		}
		
		camera_ = cameraObject.GetComponent<Camera>();
		SetupWebView();
		SetupText();
		phase_ = ePhase.INIT;
	}
	/**
	 * 更新.
	 */
	public override void update() {
		switch(phase_) {
		case ePhase.INIT:
			break;
		case ePhase.SELECT:
			break;
		case ePhase.END:
			break;
		}
	}
	/**
	 * 終了しているか.
	 */
	public override bool isEnd() {
		return base.isEnd();
	}
	/**
	 * 破棄.
	 */
	public override void release() {
		base.release();
	}
	
	/**
	 * ボタンのメッセージを受け取る.
	 */
	public override void receiveButtonMessage(int sceneId, int buttonId, int subId){
		if((int)phase_ < (int)ePhase.SELECT) {
			return;
		}		
		buttonId -= offsetButtonId_; 
		switch (buttonId) {
		case (int)eButtonId.YES:
			PlaySEInput ();
			butResult_ = eButtonResult.YES;
			SetActive (false);
			isClose_ = true;
			break;
		case (int)eButtonId.NO:
			butResult_ = eButtonResult.NO;
			PlaySECancel ();
			SetActive (false);
			isClose_ = true;
			break;
		case (int)eButtonId.CLOSE:
			PlaySECancel ();
			SetActive (false);
			isClose_ = true;
			break;
		}
	}

	public bool IsVisivle()
	{
		return getGameObject ().activeInHierarchy;
	}

	#region Setup Function
	/**
	 * Webビュー用のセットアップ.
	 */
	void SetupWebView()
	{
		if(shopMode_ < 0)
		{
			ButtonMessage.Attach(getChildObject((int)eObjects.CLOSE_BUT), offsetButtonId_+(int)eButtonId.CLOSE);
			ButtonMessage.Attach(getChildObject((int)eObjects.YES_BUT), offsetButtonId_+(int)eButtonId.YES);
			ButtonMessage.Attach(getChildObject((int)eObjects.NO_BUT), offsetButtonId_+(int)eButtonId.NO);
		}
		else
		{
			ButtonMessage.Attach(getChildObject((int)eObjects.CLOSE_BUT), offsetButtonId_+(int)eButtonId.CLOSE,0,shopMode_);
			ButtonMessage.Attach(getChildObject((int)eObjects.YES_BUT), offsetButtonId_+(int)eButtonId.YES,0,shopMode_);
			ButtonMessage.Attach(getChildObject((int)eObjects.NO_BUT), offsetButtonId_+(int)eButtonId.NO,0,shopMode_);
	
		}

		// タイトルのセットアップ.
		var win = getChildObject((int)eObjects.WEBVIEW).transform.FindChild("option_a_win");
		if(win) {
			Transform target;
			target = win.FindChild("option_a_win_title");
			if(target) {
				webViewTitle_ = target.GetComponent<UILabel>();
			}
			target = win.FindChild("option_a_win_title_s");
			if(target) {
				webViewTitle_s_ = target.GetComponent<UILabel>();
			}
			target = win.FindChild("webview");
			if(target) {
				// webview取得
				webview_ = target.GetComponent<WebViewDisplay>();
#if !(UNITY_EDITOR || UNITY_IPHONE) // アタッチされてない場合
				if(!webview_) {
					// ON!
					webview_ = target.gameObject.AddComponent<WebViewDisplay>();
					
					// Mergin調整.
					var webviewSize = win.FindChild("webview_size");
					webview_.SetupMargins(camera_, webviewSize);
				}
#endif
			}
		}
	}
	/**
	 * WebViewのオープンとタイトルの付与.
	 */
	private void SwitchSubWindowWebView(string url, string title, bool enable){
		
		// ラベルがあればセット
		if(webViewTitle_) {
			webViewTitle_.text = string.Empty+title;
		}
		// ラベルがあればセット
		if(webViewTitle_s_) {
			webViewTitle_s_.text = string.Empty+title;
		}
		getChildObject((int)eObjects.WEBVIEW).SetActive(enable);
		
		// 音も追加
		if(enable)
		{
			PlaySEWindowOpen();	
		}
		if(webview_) {
			webview_.OpenURL(url);
			// ON
			webview_.SetVisibility(enable);
		}
	}
	/**
	 * WebViewのオープン.
	 */
	private void SwitchSubWindowWebView(bool enable){
		getChildObject((int)eObjects.WEBVIEW).SetActive(enable);
		
		// 音も追加
		if(enable)
		{
			PlaySEWindowOpen();	
		}
		if(webview_) {
			// ON
			webview_.SetVisibility(enable);
		}
	}


	/**
	 * テキストのセットアップ.
	 */
	void SetupText()
	{
		UILabel label;
		label = getChildObject((int)eObjects.CLOSE_BUT_TEXT).GetComponent<UILabel>();
		if(label) {
			label.text = "閉じる";
		}
		label = getChildObject((int)eObjects.YES_BUT_TEXT).GetComponent<UILabel>();
		if(label) {
			label.text = "同意する";
		}
		label = getChildObject((int)eObjects.NO_BUT_TEXT).GetComponent<UILabel>();
		if(label) {
			label.text = "同意しない";
		}
	}

	#endregion
	
	#region Active Function
	/**
	 * 活性化の設定.
	 */
	public void SetActive(eButtonType type, string title, string url, bool enable) {
		switch(type) {
		case eButtonType.NONE:
		case eButtonType.CLOSE:
			getChildObject((int)eObjects.YES_BUT).SetActive(false);
			getChildObject((int)eObjects.NO_BUT).SetActive(false);
			getChildObject((int)eObjects.CLOSE_BUT).SetActive(true);
			break;
		case eButtonType.YES_NO:
			getChildObject((int)eObjects.YES_BUT).SetActive(true);
			getChildObject((int)eObjects.NO_BUT).SetActive(true);
			getChildObject((int)eObjects.CLOSE_BUT).SetActive(false);
			break;
		}
		SwitchSubWindowWebView(url, title, enable);
		
		if(enable) {
			phase_ = ePhase.SELECT;
		} else {
			phase_ = ePhase.INVALID;
		}

		isClose_ = false;
		HelpManager.getInst().ForceClose();
	}
	
	/**
	 * 活性化の設定.
	 */
	public void SetActive( bool enable ){
		if(enable) {
			phase_ = ePhase.SELECT;
		} else {
			phase_ = ePhase.INVALID;
		}
		SwitchSubWindowWebView(enable);
	}
	#endregion
	#region SE
	void PlaySEInput()
	{
			// 決定音
			SoundManager manager = SystemRoot.SoundManagerScript;
			manager.SePlay( SoundManager.eSe.BUTTON_INPUT, 1.0f );
	}
	void PlaySECancel()
	{
		
			// キャンセル音
			SoundManager manager = SystemRoot.SoundManagerScript;
			manager.SePlay( SoundManager.eSe.BUTTON_CANCEL, 1.0f );
	}
	void PlaySEWindowOpen()
	{
		
			// ウィンドウオープン音
			SoundManager manager = SystemRoot.SoundManagerScript;
			manager.SePlay( SoundManager.eSe.WINDOW_OPEN, 1.0f );
	}
	#endregion
}
