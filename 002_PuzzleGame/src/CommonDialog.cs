/*
 * A pop-up dialog that finds its named child objects and shows one of several button layouts, in
 * either a full window or a small one. It reports the pressed button through Result. InitCommon
 * looks up the children once, wires every button to onBtn and applies the current type.
 * updateWindow then points the label, button and tween fields at whichever window that type uses,
 * and carries over any text already set. Update runs a phase machine: it waits for the opening
 * tween to finish before onBtn accepts input. After a press or Close it waits for the reverse
 * tween to stop, hides the object, optionally destroys it and fires OnFinished once. An Init
 * overload must run before the title, text or Type setters, because those rely on the fields Init
 * fills.
 */
using UnityEngine;
using System.Collections.Generic;

public class CommonDialog : MonoBehaviour
{
	#region enum

	/// <summary>
	/// Update steps through these phases, and only LOOP lets onBtn record a result.
	/// </summary>
	private enum ePhase
	{
		INIT,
		IN_WAIT,
		LOOP,
		OUT_WAIT,
		END
	}
	/// <summary>
	/// Callers read this through Result; it stays NON until a button is pressed during LOOP.
	/// </summary>
	public enum eResult
	{
		NON,		// 未選択
		OK,
		NO,			// NOボタンON
		BTN_0,		// ボタン1ON
		BTN_1,		// ボタン2ON
		BTN_2,		// ボタン3ON
		CLOSE,		// 閉じるボタンON
	}

	/// <summary>
	/// The type chooses the window as well as the buttons. CLOSE_ONLY, TWO_SELECT,
	/// TWO_SELECT_AND_CLOSE and THREE_SELECT_AND_CLOSE use WINDOW, while CLOSE_ONLY_MINI and
	/// NONE_SELECT use WINDOW_MINI.
	/// </summary>
	public enum eType
	{
		CLOSE_ONLY,			// 閉じるボタンのみ

		CLOSE_ONLY_MINI,	// 可変サイズの小さい枠
		TWO_SELECT,			// 2択（キャンセルボタンなし）
		TWO_SELECT_AND_CLOSE,	// 2択＆閉じるボタン
		THREE_SELECT_AND_CLOSE,	// 3択＆閉じるボタン
		NONE_SELECT,			// 閉じるボタンもなし
	}

	/// <summary>
	/// Each member is cast to an index into objList_, so its position must match the name at the
	/// same position in objectNameList.
	/// </summary>
	private enum eObject
	{
		WINDOW,					// ウインドウ本体
		TXT_TITLE,				// タイトルテキスト
		TXT_MSG,				// メッセージテキスト
		BTN_GET_FREE_JEM,		// Tapjoy無料ジェム付与ボタン
		SET0_TOP,				// 普通のウインドウにするセット0

		BTN_SET0_OK,			// OKボタン
		BTN_SET0_NO,			// NOボタン
		BTN_SET0_CLOSE,			// 閉じるボタン
		TXT_SET0_OK,			// OKボタン
		TXT_SET0_NO,			// NOボタン

		TXT_SET0_CLOSE,			// 閉じるボタン
		SET1_TOP,				// 普通のウインドウにするセット1
		BTN_SET1_0,				// 1ボタン
		BTN_SET1_1,				// 2ボタン
		BTN_SET1_2,				// 3ボタン

		BTN_SET1_CLOSE,			// 閉じるボタン
		TXT_SET1_0,
		TXT_SET1_1,
		TXT_SET1_2,
		TXT_SET1_CLOSE,
		WINDOW_MINI,			// 枠の小さいウインドウ
		TXT_MINI_TITLE,
		TXT_MINI_MSG,
		BTN_MINI_CLOSE,
		TXT_MINI_CLOSE,
		BTN_MINI_GET_FREE_JEM,	// Tapjoy無料ジェム付与ボタン
	}

	#endregion enum

	private static Dictionary<string,int> ta;

	/// <summary>
	/// InitCommon looks up these child names in this order, which matches eObject. The button names
	/// are also the strings onBtn switches on, so renaming a child means changing both places.
	/// </summary>
	private string[] objectNameList = new string[]{
		"cmn_dlg_win",		// ウインドウ本体
		"cmn_dlg_title",	// タイトルテキスト
		"cmn_dlg_main_msg",	// メッセージテキスト
		"cmn_dlg_sizukufree_ad_btn",	// Tapjoy無料ジェム付与ボタン
		"cmn_dlg_set_0",	// 普通のウインドウにするセット0

		"cmn_dlg_ok_btn",	// OKボタン
		"cmn_dlg_no_btn",	// NOボタン
		"cmn_dlg_close_btn",// 閉じるボタン
		"cmn_dlg_ok_label",	// OKボタン
		"cmn_dlg_no_label",	// NOボタン

		"cmn_dlg_close_label",	// 閉じるボタン
		"cmn_dlg_set_1",	// 普通のウインドウにするセット1
		"cmn_dlg_s1_btn_00",	// 1ボタン
		"cmn_dlg_s1_btn_01",	// 2ボタン
		"cmn_dlg_s1_btn_02",	// 3ボタン

		"cmn_dlg_s1_close_btn",	// 閉じるボタン
		"cmn_dlg_s1_btn_00_label",
		"cmn_dlg_s1_btn_01_label",
		"cmn_dlg_s1_btn_02_label",
		"cmn_dlg_s1_close_label",

		"cmn_dlg_win_mini",			// 枠の小さいウインドウ
		"cmn_dlg_mini_title",
		"cmn_dlg_mini_main_msg",
		"cmn_dlg_mini_close_btn",
		"cmn_dlg_mini_close_label",

		"cmn_dlg_mini_sizukufree_ad_btn",	// Tapjoy無料ジェム付与ボタン
	};

	/// <summary>
	/// Base local Y of the main message; updateMsgPosition adds 40 when the title is empty.
	/// </summary>
	private const int defPosY = 72;

	/// <summary>
	/// Kind passed to TapjoyObserver when free-gem content is loaded and shown.
	/// </summary>
	ETapjoyKind tapjoyKind_ = ETapjoyKind.eNOT_ENOUGH_JEM;	// デフォルトは全・不足ジェム
	
	#region property

	/// <summary>
	/// Shows the free-gem button only when the enable flag reads true, then loads content for the
	/// given kind. updateWindow calls this again after each type change, so the newly selected
	/// window's button gets the same visibility.
	/// </summary>
	public void SetTapjoy( ETapjoyKind kind) {
		tapjoyKind_ = kind;
		getFreeJem_ = Common.Flag.Get(Common.eFlag.TAPJOY_ENABLE_DATE);
		(getFreeJemBtn_.gameObject).SetActive(getFreeJem_);

		// とりあえずロード
		TapjoyObserver.Load(tapjoyKind_);
	}
	/// <summary>
	/// updateWindow also calls this whenever getFreeJem_ is false, so the current window's free-gem
	/// button stays hidden after a type change.
	/// </summary>
	public void DisableTapjoy() {
		getFreeJem_ = false;
		(getFreeJemBtn_.gameObject).SetActive(false);
	}

	/// <summary>
	/// Needs titleLabel_ from Init. Setting the title recomputes message placement because an empty
	/// title centers the message.
	/// </summary>
	public string title {	// ウィンドウタイトル
		set { titleLabel_.text = value; updateMsgPosition(); }
	}
	public string mainText {	// メインとなるメッセージ
		set { mainLabel_.text = value; updateMsgPosition(); }
	}
	/// <summary>
	/// okBtnText and btn0Text write the same label, as do noBtnText and btn1Text. Which child that
	/// label is depends on the current type.
	/// </summary>
	public string okBtnText {	// OKボタンの文字
		set { btn0Label_.text = value; }
	}
	public string noBtnText {	// NOボタンの文字
		set { btn1Label_.text = value; }
	}
	public string btn0Text {	// Btn0ボタンの文字
		set { btn0Label_.text = value; }
	}
	public string btn1Text {	// Btn1ボタンの文字
		set { btn1Label_.text = value; }
	}
	public string btn2Text {	// Btn2ボタンの文字
		set { btn2Label_.text = value; }
	}
	public string closeBtnText {	// closeボタンの文字
		set { closeLabel_.text = value; }
	}

	public eResult Result {	// リザルト
		get { return result_; }
	}

	/// <summary>
	/// Before the first Init this only stores the value, since updateButton returns while objList_
	/// is null. The five-text Init then replaces it with CLOSE_ONLY.
	/// </summary>
	public eType Type {	// タイプ
		set { type_ = value; updateButton(); }
	}
	/// <summary>
	/// InitCommon resets this to true, so set it after Init.
	/// </summary>
	public bool AutoClose {	// 自動終了するかどうか
		set { autoClose_ = value; }
	}
	public bool anmSkip {	// アニメスキップするかどうか
		set { anmSkip_ = value; }
	}

	/// <summary>
	/// Update invokes this once when the closing tween has stopped, then clears it. A listener must
	/// be added again before Restart if it should fire again.
	/// </summary>
	public System.Action		OnFinished;


	/// <summary>
	/// InitCommon resets this to false. When true, the object is destroyed before OnFinished runs.
	/// </summary>
	public bool IsAutoDestroy { get; set; }

	public UILabel	MainLabel { get { return mainLabel_; } }

	/// <summary>
	/// A later Type change or Init reruns updateButton, which can override this.
	/// </summary>
	public void SetCloseButtonVisible( bool flag ) { closeBtn_.gameObject.SetActive( flag ); }
	
	public void SetSortingOrder( int value ) { this.GetComponent<UIPanel>().sortingOrder = value; }

	#endregion property

	#region local

	GameObject[] objList_;

	UILabel titleLabel_;
	UILabel mainLabel_;
	UILabel btn0Label_;
	UILabel btn1Label_;
	UILabel btn2Label_;
	UILabel closeLabel_;

	ePhase phase_;					// 現在のフェイズ
	eResult result_;				// 出力する結果

	UIButton btn0_;
	UIButton btn1_;
	UIButton btn2_;
	UIButton closeBtn_;
	UIButton getFreeJemBtn_;	// Tapjoy無料ジェム付与ボタン

	TweenPosition anm_;	// ウィンドウのアニメ

	eType type_;						// 表示タイプ
	bool autoClose_;				// ボタンを押したら自動的に終了するか
	bool anmSkip_;					// アニメーションスキップするか
	bool getFreeJem_ = false;		// 無料ジェム付与するかどうか

	void Start() {
	}

	/// <summary>
	/// INIT moves to IN_WAIT on the next frame. IN_WAIT waits until the tween disables itself on
	/// finishing, then moves to LOOP.
	/// </summary>
	void Update() {
		switch( phase_ ) {
		case ePhase.INIT:	// 初期化
			phase_ = ePhase.IN_WAIT;
			break;
		case ePhase.IN_WAIT:// 出現アニメ
			if( anm_.enabled == false ) {
				phase_ = ePhase.LOOP;
			}
			break;
		case ePhase.LOOP:	// 表示ループ

			break;
		case ePhase.OUT_WAIT:	// 消失アニメ
			break;
		case ePhase.END:	// ウィンドウ削除
			// Once the tween has stopped, the object is deactivated, so Update no longer runs and
			// this block acts only once per close.
			if( (anm_.gameObject.activeSelf == true) && (anm_.enabled == false) ) {
				base.gameObject.SetActive(false);
				if( IsAutoDestroy ) {
					Destroy();
				}
				// 削除イベント
				if( OnFinished != null ) {
					OnFinished();
					OnFinished = null;
				}
			}
			break;
		}

	}
#endregion local

#region public function

	/** 初期化 */
	public void Init() {
		InitCommon();
	}

	/** 初期化 */
	public void Init( string title_txt, string main_txt, string ok_txt, string no_txt, string close_txt ) {
		// 未初期化だったらタイプをCLOSE_ONLYにしておく
		if (objList_ == null) {
			type_ = eType.CLOSE_ONLY;
		}
		// InitCommon resolves the labels, so the text assignments below must follow it. The button
		// labels are null in the mini types, hence the checks.
		InitCommon();
		titleLabel_.text = title_txt;
		mainLabel_.text = main_txt;
		updateMsgPosition();
		if (btn0Label_ != null ) {
			btn0Label_.text = ok_txt;
		}
		if (btn1Label_ != null) {
			btn1Label_.text = no_txt;
		}
		if (btn2Label_ != null) {
			// Cleared because this overload takes no text for the third button.
			btn2Label_.text = string.Empty;
		}
		closeLabel_.text = close_txt;
	}
	/** 初期化 */
	public void Init( string title_txt, string main_txt, string ok_txt, string no_txt, string close_txt, bool anmSkip ) {
		// Stored before Init so that updateWindow, which runs inside it, can move the tween to its
		// end.
		anmSkip_ = anmSkip;
		Init(title_txt, main_txt, ok_txt, no_txt, close_txt);
	}

	//----------------------------

	/** 初期化共通 */
	void InitCommon() {
		// Going back to INIT makes Update wait for the opening tween again before buttons respond.
		phase_ = ePhase.INIT;
		if (objList_ == null) {
			// Lookup and listener registration happen only once. Later Init calls reuse objList_,
			// so onBtn is never added twice.
			objList_ = Common.GetChildObjectList(gameObject, objectNameList);
			// ボタンにイベント追加
			EventDelegate.Add(objList_[(int)eObject.BTN_SET0_OK].GetComponent<UIButton>().onClick, onBtn);
			EventDelegate.Add(objList_[(int)eObject.BTN_SET0_NO].GetComponent<UIButton>().onClick, onBtn);
			EventDelegate.Add(objList_[(int)eObject.BTN_SET0_CLOSE].GetComponent<UIButton>().onClick, onBtn);
			EventDelegate.Add(objList_[(int)eObject.BTN_SET1_0].GetComponent<UIButton>().onClick, onBtn);
			EventDelegate.Add(objList_[(int)eObject.BTN_SET1_1].GetComponent<UIButton>().onClick, onBtn);
			EventDelegate.Add(objList_[(int)eObject.BTN_SET1_2].GetComponent<UIButton>().onClick, onBtn);
			EventDelegate.Add(objList_[(int)eObject.BTN_SET1_CLOSE].GetComponent<UIButton>().onClick, onBtn);
			EventDelegate.Add(objList_[(int)eObject.BTN_MINI_CLOSE].GetComponent<UIButton>().onClick, onBtn);
			EventDelegate.Add(objList_[(int)eObject.BTN_GET_FREE_JEM].GetComponent<UIButton>().onClick, onBtn );
			EventDelegate.Add( objList_[(int)eObject.BTN_MINI_GET_FREE_JEM].GetComponent<UIButton>().onClick, onBtn );
		}
		// Applies type_ (window swap and button visibility) before the result and options are
		// reset.
		updateButton();
		result_ = eResult.NON;
		// These defaults override any AutoClose value set before Init.
		autoClose_ = true;
		IsAutoDestroy = false;

		// ウインドウスタイルに応じてテキスト位置調整
		updateMsgPosition();
	}

	/** ボタンのスタイルを更新する */
	void updateButton() {
		// UI生成前は参照切れないよう
		if (objList_ == null) {
			return;
		}
		// Runs first because it assigns btn0_, btn1_, btn2_ and closeBtn_ for the type handled
		// below.
		updateWindow();
		switch (type_) {
			case eType.CLOSE_ONLY:
				this.btn0_.gameObject.SetActive(false);
				this.btn1_.gameObject.SetActive(false);
				closeBtn_.gameObject.SetActive(true);
				break;
			// Only closeBtn_ is touched here because updateWindow leaves the other button fields
			// null in the mini types.
			case eType.CLOSE_ONLY_MINI:
				closeBtn_.gameObject.SetActive(true);
				break;
			case eType.TWO_SELECT:
				this.btn0_.gameObject.SetActive(true);
				this.btn1_.gameObject.SetActive(true);
				closeBtn_.gameObject.SetActive(false);
				break;
			case eType.TWO_SELECT_AND_CLOSE:
				this.btn0_.gameObject.SetActive(true);
				this.btn1_.gameObject.SetActive(true);
				closeBtn_.gameObject.SetActive(true);
				break;
			case eType.NONE_SELECT:
				closeBtn_.gameObject.SetActive(false);
				break;
			case eType.THREE_SELECT_AND_CLOSE:
				this.btn0_.gameObject.SetActive(true);
				this.btn1_.gameObject.SetActive(true);
				this.btn2_.gameObject.SetActive(true);
				closeBtn_.gameObject.SetActive(true);
				break;
		}
	}
	
	/** ウインドウスタイルを更新する */
	void updateWindow() {
		// いったん今セットされているテキストを読み取る
		string title_txt = titleLabel_ != null ? titleLabel_.text : string.Empty;
		string main_txt = mainLabel_ != null ? mainLabel_.text : string.Empty;
		string close_txt = closeLabel_ != null ? closeLabel_.text : string.Empty;
		// These start empty, and the mini types never read them, so any button text is dropped
		// when switching to a mini type.
		string ok_txt = string.Empty;
		string no_txt = string.Empty;
		string btn2_txt = string.Empty;
		switch( type_ )	{
		case eType.CLOSE_ONLY:
		case eType.TWO_SELECT:
		case eType.TWO_SELECT_AND_CLOSE:
			ok_txt	= btn0Label_ != null ? btn0Label_.text : string.Empty;
			no_txt	= btn1Label_ != null ? btn1Label_.text : string.Empty;
			
			// 参照の更新
			anm_			= this.objList_[(int)eObject.WINDOW].GetComponent<TweenPosition>();
			titleLabel_	= this.objList_[(int)eObject.TXT_TITLE].GetComponent<UILabel>();
			mainLabel_ 	= this.objList_[(int)eObject.TXT_MSG].GetComponent<UILabel>();
			getFreeJemBtn_	= this.objList_[(int)eObject.BTN_GET_FREE_JEM].GetComponent<UIButton>();
			btn0_ 			= this.objList_[(int)eObject.BTN_SET0_OK].GetComponent<UIButton>();
			btn1_ 			= this.objList_[(int)eObject.BTN_SET0_NO].GetComponent<UIButton>();
			btn2_ 			= null;
			closeBtn_	= this.objList_[(int)eObject.BTN_SET0_CLOSE].GetComponent<UIButton>();
			btn0Label_ 	= this.objList_[(int)eObject.TXT_SET0_OK].GetComponent<UILabel>();
			btn1Label_ 	= this.objList_[(int)eObject.TXT_SET0_NO].GetComponent<UILabel>();
			btn2Label_	= null;
			closeLabel_ = this.objList_[(int)eObject.TXT_SET0_CLOSE].GetComponent<UILabel>();

			// スタイルを使わない側のUIを無効に
			this.objList_[(int)eObject.WINDOW].SetActive(true);
			this.objList_[(int)eObject.WINDOW_MINI].SetActive(false);
			// SET0_TOP and SET1_TOP choose between the OK/NO group and the three-button group
			// inside the normal window.
			this.objList_[(int)eObject.SET0_TOP].SetActive(true);
			this.objList_[(int)eObject.SET1_TOP].SetActive(false);
			break;
		case eType.CLOSE_ONLY_MINI:
		case eType.NONE_SELECT:
			// 参照の更新
			anm_			= this.objList_[(int)eObject.WINDOW_MINI].GetComponent<TweenPosition>();
			titleLabel_	= this.objList_[(int)eObject.TXT_MINI_TITLE].GetComponent<UILabel>();
			mainLabel_ 	= this.objList_[(int)eObject.TXT_MINI_MSG].GetComponent<UILabel>();
			getFreeJemBtn_	= this.objList_[(int)eObject.BTN_MINI_GET_FREE_JEM].GetComponent<UIButton>();
			btn0_ 			= null;
			btn1_ 			= null;
			btn2_			= null;
			closeBtn_	= this.objList_[(int)eObject.BTN_MINI_CLOSE].GetComponent<UIButton>();
			btn0Label_ 	= null;
			btn1Label_ 	= null;
			btn2Label_ 	= null;
			closeLabel_ = this.objList_[(int)eObject.TXT_MINI_CLOSE].GetComponent<UILabel>();

			// スタイルを使わない側のUIを無効に
			this.objList_[(int)eObject.WINDOW].SetActive(false);
			this.objList_[(int)eObject.WINDOW_MINI].SetActive(true);
			break;
		case eType.THREE_SELECT_AND_CLOSE:
			// Reads from whichever labels were current. When switching from a two-button type, the
			// OK/NO texts become the first two select texts.
			ok_txt	= btn0Label_ != null ? btn0Label_.text : string.Empty;
			no_txt	= btn1Label_ != null ? btn1Label_.text : string.Empty;
			btn2_txt = btn2Label_ != null ? btn2Label_.text : string.Empty;
			// Tapjoy無料ジェム付与ボタン取得
			getFreeJemBtn_	= this.objList_[(int)eObject.BTN_GET_FREE_JEM].GetComponent<UIButton>();

			// 参照の更新
			anm_			= this.objList_[(int)eObject.WINDOW].GetComponent<TweenPosition>();
			titleLabel_	= this.objList_[(int)eObject.TXT_TITLE].GetComponent<UILabel>();
			mainLabel_ 	= this.objList_[(int)eObject.TXT_MSG].GetComponent<UILabel>();
			btn0_ 			= this.objList_[(int)eObject.BTN_SET1_0].GetComponent<UIButton>();
			btn1_ 			= this.objList_[(int)eObject.BTN_SET1_1].GetComponent<UIButton>();
			btn2_ 			= this.objList_[(int)eObject.BTN_SET1_2].GetComponent<UIButton>();
			closeBtn_	= this.objList_[(int)eObject.BTN_SET0_CLOSE].GetComponent<UIButton>();
			btn0Label_ 	= this.objList_[(int)eObject.TXT_SET1_0].GetComponent<UILabel>();
			btn1Label_ 	= this.objList_[(int)eObject.TXT_SET1_1].GetComponent<UILabel>();
			btn2Label_ 	= this.objList_[(int)eObject.TXT_SET1_2].GetComponent<UILabel>();
			closeLabel_ = this.objList_[(int)eObject.TXT_SET1_CLOSE].GetComponent<UILabel>();

			// スタイルを使わない側のUIを無効に
			this.objList_[(int)eObject.WINDOW].SetActive(true);
			this.objList_[(int)eObject.WINDOW_MINI].SetActive(false);
			this.objList_[(int)eObject.SET0_TOP].SetActive(false);
			this.objList_[(int)eObject.SET1_TOP].SetActive(true);
			break;
		}

		// 無料ジェム付与するかどうか
		if( !getFreeJem_ ) {
			DisableTapjoy();
		} else {
			SetTapjoy( tapjoyKind_ );
		}

		// 入力されていたテキストを再セットする
		if (titleLabel_ != null) {
			titleLabel_.text = title_txt;
		}
		if (mainLabel_ != null) {
			mainLabel_.text = main_txt;
		}
		if (btn0Label_ != null) {
			btn0Label_.text = ok_txt;
		}
		if (btn1Label_ != null) {
			btn1Label_.text = no_txt;
		}
		if (btn2Label_ != null) {
			btn2Label_.text = btn2_txt;
		}
		if (closeLabel_ != null) {
			closeLabel_.text = close_txt;
		}
		if (anmSkip_ == true) {
			// A factor of 1 is the end position, so the opening tween finishes at once.
			anm_.tweenFactor = 1f;
		}
	}

	// ウインドウスタイルに応じてテキスト位置調整
	void updateMsgPosition() {
		// タイトルなしを判定しておく
		bool isTitleEmpty = string.IsNullOrEmpty( titleLabel_.text );	// キッチリ判定

		// タイトルなしなら縦を80*2にしてセンタリングする
		// タイトルありなら縦を80に戻して上に寄せる
		int modHeight = 80;
		// titleLabel_ and mainLabel_ must already be set by Init. Example with defPosY 72 and
		// modHeight 80: an empty title gives y = 72 + 40 = 112 and height 160, otherwise y = 72
		// and height 80. The mini window keeps its layout.
		switch( type_ )	{
		case eType.CLOSE_ONLY:
		case eType.TWO_SELECT:
		case eType.TWO_SELECT_AND_CLOSE:
		case eType.THREE_SELECT_AND_CLOSE:
			if( isTitleEmpty == true ) {
				mainLabel_.transform.localPosition = new Vector3(mainLabel_.transform.localPosition.x, defPosY + (modHeight/2) );
				mainLabel_.height = modHeight*2;
			} else {
				mainLabel_.transform.localPosition = new Vector3(mainLabel_.transform.localPosition.x, defPosY );
				mainLabel_.height = modHeight;
			}
			break;
		case eType.CLOSE_ONLY_MINI:
		case eType.NONE_SELECT:
			// 特に何もしない
			break;
		}
	}

	//--------------------------

	void onBtn() {
		// Presses during either tween are ignored.
		if( phase_ == ePhase.LOOP ) {
			UIButton curUIBtn = UIButton.current;
			// The pressed button is identified by its child object name, which must match
			// objectNameList.
			switch( curUIBtn.name ) {

			case "cmn_dlg_ok_btn":	// OK
				result_ = eResult.OK;
				break;
			case "cmn_dlg_no_btn":	// NO
				result_ = eResult.NO;
				break;

			case "cmn_dlg_s1_btn_00":	// btn_0
				result_ = eResult.BTN_0;
				break;
			case "cmn_dlg_s1_btn_01":	// btn_1
				result_ = eResult.BTN_1;
				break;
			case "cmn_dlg_s1_btn_02":	// btn_2
				result_ = eResult.BTN_2;
				break;

			case "cmn_dlg_close_btn":		// close
			case "cmn_dlg_s1_close_btn":
			case "cmn_dlg_mini_close_btn":
				result_ = eResult.CLOSE;
				break;
			// Free-gem buttons play a sound and open the content without setting a result or
			// closing the dialog.
			case "cmn_dlg_sizukufree_ad_btn":	// Tapjoy無料ジェム付与
			case "cmn_dlg_mini_sizukufree_ad_btn":
				SystemRoot.SoundManagerScript.SePlay( SoundManager.eSe.BUTTON_INPUT, 1.0f );
				TapjoyObserver.Disp( tapjoyKind_, OnCloseTapjoyContent );
				return;
			}

			// With autoClose_ false the result is recorded but the dialog stays open until Close
			// is called.
			if( autoClose_ == true ) {
				if( anmSkip_ == true ) {	// 終了アニメスキップ
					// A factor of 0 is the start position, so the reverse tween ends at once.
					anm_.tweenFactor = 0.0f;
				}
				anm_.PlayReverse();	// アニメスタート
				phase_ = ePhase.END;
			}
		}
	}

	/** ウィンドウが開いているか */
	public bool isOpen() {
		// Also true during the opening tween; only END counts as closed.
		return (phase_ != ePhase.END);
	}

	/** 再表示する */
	public void Restart() {
		// result_ is not reset here, so Result keeps the last press until another button is
		// pressed.
		phase_ = ePhase.INIT;
		if( anmSkip_ == true ) {	// 開始アニメスキップ
			anm_.tweenFactor = 1.0f;
		}
		this.gameObject.SetActive(true);
		anm_.PlayForward();	// アニメスタート
	}

	public void Close() {
		if( anmSkip_ == true ) {	// 終了アニメスキップ
			anm_.tweenFactor = 0.0f;
		}
		anm_.PlayReverse();	// アニメスタート
		phase_ = ePhase.END;
	}

	// 本クラスの破壊
	public void Destroy() {
		// Unity's bool conversion skips the call when the object is already destroyed.
		if( gameObject ) {
			DestroyImmediate( gameObject );
		}
	}

#endregion public function

	//------------------------------
	// Tapjoyで閉じた時にバックで呼ばれるメソッド
	private void OnCloseTapjoyContent( bool result ) {
	}

}
