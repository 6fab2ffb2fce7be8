/*
 * A dialog whose parts are assigned in the Inspector. It shows OK/NO, select or close buttons,
 * stretches its frame to fit the message, and exposes the pressed button through Result. Each Init
 * or InitSelect overload fixes the window type and texts, then InitStatus resets phase and result,
 * shows the matching button groups and resizes the frame. Update waits for the opening tween
 * before the On handlers accept input. A handler records the result and, with auto-close on, plays
 * the tween in reverse and moves to END, after which Update hides the object once the tween stops.
 */
using UnityEngine;

public class CommonDialogResize : MonoBehaviour
{
	#region enum
	//---------------------------------------------------------------
	/// フェーズ
	private enum ePhase
	{
		INIT,
		IN_WAIT,
		LOOP,
		OUT_WAIT,
		END
	}
	
	/// リザルト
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

	/// ウィンドウのタイプ
	public enum eType
	{
		CLOSE_ONLY,				// 閉じるボタンのみ
		OK_NO,					// OK NOボタン
		TWO_SELECT,				// 2択（閉じるボタンなし）
		TWO_SELECT_AND_CLOSE,	// 2択＆閉じるボタン
		THREE_SELECT_AND_CLOSE,	// 3択＆閉じるボタン
		NONE_SELECT,			// 閉じるボタンもなし

	}
	//---------------------------------------------------------------
	#endregion enum

	#region child_struct
	[System.Serializable]
	public class ButtonInfo
	{
		/// <summary>
		/// A button and its label as one Inspector pair. Disp toggles the button's object and Text
		/// writes the label.
		/// </summary>
		public UIButton sButton;
		public UILabel sText;

		public bool Disp { set{ sButton.gameObject.SetActive( value ); } }
		public string Text { set{ sText.text = value; } }
	}
	[System.Serializable]
	public class ButtonSetBase
	{
		/// <summary>
		/// Root of a button group; Disp shows or hides the whole group.
		/// </summary>
		public GameObject goRoot;
		public bool Disp { set{ goRoot.SetActive( value ); } }
	}
	[System.Serializable]
	public class NormalButton : ButtonSetBase
	{
		public ButtonInfo sOK;
		public ButtonInfo sNO;
	}
	[System.Serializable]
	public class SelectButton : ButtonSetBase
	{
		public ButtonInfo[] sSelect;

		/// <summary>
		/// num is clamped so that at least one and at most all entries show. Example: with 4
		/// entries and num 2, entries 0 and 1 are shown and 2 and 3 are hidden.
		/// </summary>
		public void InitNum(int num)
		{
			num = Mathf.Clamp( num, 1, sSelect.Length );
			for( int i = 0; i < sSelect.Length; i++ ) {
				sSelect[i].Disp = (i < num);
			}
		}
		/// <summary>
		/// Needs at least two entries in sSelect; the three-text overload needs three.
		/// </summary>
		public void Init(string sel1, string sel2)
		{
			InitNum( 2 );
			sSelect[0].Text = sel1;
			sSelect[1].Text = sel2;
		}
		public void Init(string sel1, string sel2, string sel3)
		{
			InitNum( 3 );
			sSelect[0].Text = sel1;
			sSelect[1].Text = sel2;
			sSelect[2].Text = sel3;
		}
	}
	[System.Serializable]
	public class CloseButton : ButtonSetBase
	{
		public ButtonInfo sClose;
	}
	#endregion child_struct

	#region inspector
	/// ウィンドウ本体
	public GameObject goWindow;
	/// <summary>
	/// Frame whose height InitWindowSize sets from the message height.
	/// </summary>
	public UISprite m_sWindowSprite;
	/// タイトルテキスト
	public UILabel sTitleText;
	/// メッセージテキスト
	public UILabel sContentText;
	/// ボタン ［OK］［NO］
	public NormalButton btnNormalSet;
	/// ボタン ［選択×2～4］
	public SelectButton btnSelectSet;
	/// ボタン ［閉じる］
	public CloseButton btnClose;

	/// ウィンドウのアニメ
	public TweenPosition inoutAnim;
	#endregion inspector

	ePhase		m_ePhase;			// 現在のフェイズ
	eResult		m_eResult;			// 出力する結果
	eType		m_eWindowType;		// 表示タイプ
	bool		m_bAutoClose;		// ボタンを押したら自動的に終了するか
	bool		m_bAnimSkip;		// アニメーションスキップするか
	/// <summary>
	/// Captured once in Awake, so each resize starts from the original position rather than from a
	/// shifted one.
	/// </summary>
	float		m_fDefaultContentOffset;	// 元のテキスト位置を保持

	#region property
	/// ウィンドウが開いているか
	public bool isOpen { get { return (m_ePhase != ePhase.END); } }

	/// 結果の取得
	public eResult Result { get{ return m_eResult; } }

	public void SetSortingOrder(int value) { this.GetComponent<UIPanel>().sortingOrder = value; }
	#endregion property

	#region life script
	void Awake()
	{
		m_fDefaultContentOffset = sContentText.transform.localPosition.y;
	}

	void Update()
	{
		// 状態に応じて処理を分けるべ

		switch( m_ePhase ) {
		case ePhase.INIT:	// 初期化
			m_ePhase = ePhase.IN_WAIT;
			break;
		case ePhase.IN_WAIT:// 出現アニメ
			if( inoutAnim.enabled == false ) {
				m_ePhase = ePhase.LOOP;
			}
			break;
		case ePhase.LOOP:	// 表示ループ

			break;
		case ePhase.OUT_WAIT:	// 消失アニメ
			break;
		case ePhase.END:	// ウィンドウ削除
			// This only hides the object; nothing is destroyed or notified, so callers check
			// isOpen or Result.
			if( (inoutAnim.gameObject.activeSelf == true) && inoutAnim.enabled == false ) {
				base.gameObject.SetActive(false);
			}
			break;
		}
	}
	#endregion logic script

	#region interface
	/// 初期化
	public void Init( string title_txt, string main_txt, string ok_txt, string no_txt, string close_txt, bool anmSkip=false, bool autoClose=true )
	{
		// This overload always uses OK_NO, which shows the OK/NO group and the close button.
		m_eWindowType = eType.OK_NO;
		// テキスト設定
		sTitleText.text = title_txt;
		sContentText.text = main_txt;
		btnClose.sClose.Text = close_txt;
		btnNormalSet.sOK.Text = ok_txt;
		btnNormalSet.sNO.Text = no_txt;
		// オプション
		m_bAnimSkip = anmSkip;
		m_bAutoClose = autoClose;
		// とりあえずその他の初期化
		InitStatus();
	}
	public void Init( string title_txt, string main_txt, bool anmSkip=false, bool autoClose=true )
	{
		// NONE_SELECT shows no buttons, so this dialog can close only through Close.
		m_eWindowType = eType.NONE_SELECT;
		// テキスト設定
		sTitleText.text = title_txt;
		sContentText.text = main_txt;
		// オプション
		m_bAnimSkip = anmSkip;
		m_bAutoClose = autoClose;
		// とりあえずその他の初期化
		InitStatus();
	}
	public void Init( string title_txt, string main_txt, string close_txt, bool anmSkip=false, bool autoClose=true )
	{
		m_eWindowType = eType.CLOSE_ONLY;
		// テキスト設定
		sTitleText.text = title_txt;
		sContentText.text = main_txt;
		btnClose.sClose.Text = close_txt;
		// オプション
		m_bAnimSkip = anmSkip;
		m_bAutoClose = autoClose;
		// とりあえずその他の初期化
		InitStatus();
	}

	public void InitSelect( string title_txt, string main_txt, string sel1_txt, string sel2_txt, string close_txt, bool anmSkip=false, bool autoClose=true )
	{
		m_eWindowType = eType.TWO_SELECT_AND_CLOSE;
		// テキスト設定
		sTitleText.text = title_txt;
		sContentText.text = main_txt;
		btnClose.sClose.Text = close_txt;
		btnSelectSet.Init( sel1_txt, sel2_txt );
		// オプション
		m_bAnimSkip = anmSkip;
		m_bAutoClose = autoClose;
		// とりあえずその他の初期化
		InitStatus();
	}

	public void InitSelect( string title_txt, string main_txt, string sel1_txt, string sel2_txt, string sel3_txt, string close_txt, bool anmSkip=false, bool autoClose=true )
	{
		m_eWindowType = eType.THREE_SELECT_AND_CLOSE;
		// テキスト設定
		sTitleText.text = title_txt;
		sContentText.text = main_txt;
		btnClose.sClose.Text = close_txt;
		btnSelectSet.Init( sel1_txt, sel2_txt, sel3_txt );
		// オプション
		m_bAnimSkip = anmSkip;
		m_bAutoClose = autoClose;
		// とりあえずその他の初期化
		InitStatus();
	}

	//-----------------
	// ボタンイベント

	// [OK]ボタン
	public void OnOK() {
		// Each handler ignores presses outside LOOP, including during either tween.
		if( m_ePhase != ePhase.LOOP ) { return; }
		m_eResult = eResult.OK;
		DecideButton();
	}
	// [NO]ボタン
	public void OnNO() {
		if( m_ePhase != ePhase.LOOP ) { return; }
		m_eResult = eResult.NO;
		DecideButton();
	}
	// [閉じる]ボタン
	public void OnClose() {
		if( m_ePhase != ePhase.LOOP ) { return; }
		m_eResult = eResult.CLOSE;
		DecideButton();
	}
	// [選択X]ボタン
	public void OnSelect( string btnName ) {
		if( m_ePhase != ePhase.LOOP ) { return; }
		// Names are matched by substring in this order, so a name containing "00" gives BTN_0 even
		// if it also contains "01". A name matching none leaves the result unchanged but still
		// closes when auto-close is on.
		if( -1 != btnName.IndexOf("00") ) {
			m_eResult = eResult.BTN_0;
		} else if( -1 != btnName.IndexOf("01") ) {
			m_eResult = eResult.BTN_1;
		} else if( -1 != btnName.IndexOf("02") ) {
			m_eResult = eResult.BTN_2;
		}
		DecideButton();
	}
	#endregion interface

	#region logic
	/// 各ボタン入力時
	private void DecideButton()
	{
		// With auto-close off the result is recorded and the dialog stays in LOOP until Close is
		// called.
		if( m_bAutoClose == true ) {	// 自動で終了するなら
			if( m_bAnimSkip == true ) {	// 終了アニメスキップ
				inoutAnim.tweenFactor = 0.0f;
			}
			inoutAnim.PlayReverse();	// アニメスタート
			m_ePhase = ePhase.END;
		}
	}

	/// 再表示する
	public void Restart()
	{
		// m_eResult is not reset here, so Result keeps the last press.
		if( m_bAnimSkip == true ) {	// 開始アニメスキップ
			inoutAnim.tweenFactor = 1.0f;
		}
		base.gameObject.SetActive(true);
		inoutAnim.PlayForward();	// アニメスタート
		m_ePhase = ePhase.INIT;
	}

	/// 非表示にする
	public void Close()
	{
		if( m_bAnimSkip == true ) {	// 終了アニメスキップ
			inoutAnim.tweenFactor = 0.0f;
		}
		inoutAnim.PlayReverse();	// アニメスタート
		m_ePhase = ePhase.END;
	}

	/// 本クラスの破壊
	public void Destroy()
	{
		// Unity destroys the object at the end of the current frame, not immediately.
		GameObject.Destroy( this.gameObject );
	}

	/// ステータス初期化
	void InitStatus()
	{
		// 初期値設定
		m_ePhase = ePhase.INIT;
		m_eResult = eResult.NON;
		// 開始アニメスキップ
		if( m_bAnimSkip == true ) {
			// A factor of 1 is the end position, so the opening tween finishes at once.
			inoutAnim.tweenFactor = 1.0f;
		}
		// ボタン表示状態の初期化
		InitButton();
		// ウインドウのサイズを初期化
		InitWindowSize();
	}

	/// ボタンの表示状態を初期化する
	void InitButton()
	{
		// OK_NO and CLOSE_ONLY hide the select group; the select types hide the OK/NO group.
		switch( m_eWindowType )
		{
		case eType.OK_NO:		// OK/NO
			btnNormalSet.Disp = true;
			btnSelectSet.Disp = false;
			btnClose.Disp = true;
			break;
		case eType.CLOSE_ONLY:	// 閉じる
			btnNormalSet.Disp = false;
			btnSelectSet.Disp = false;
			btnClose.Disp = true;
			break;
		case eType.TWO_SELECT:	// 二択(キャンセルなし)
			btnNormalSet.Disp = false;
			btnSelectSet.Disp = true;
			btnClose.Disp = false;
			break;
		case eType.TWO_SELECT_AND_CLOSE:	// 二択+閉じる
			btnNormalSet.Disp = false;
			btnSelectSet.Disp = true;
			btnClose.Disp = true;
			break;
		case eType.NONE_SELECT:	// 閉じるボタンなし
			btnNormalSet.Disp = false;
			btnSelectSet.Disp = false;
			btnClose.Disp = false;
			break;
		case eType.THREE_SELECT_AND_CLOSE:	// 三択+閉じる
			btnNormalSet.Disp = false;
			btnSelectSet.Disp = true;
			btnClose.Disp = true;
			break;
		default:
			break;
		}
	}

	/// ウインドウサイズを初期化する
	void InitWindowSize()
	{
		// テキストが何行表示されるか分ける行の大きさを取得する
		int oneLine = sContentText.fontSize;
		// add is how much taller the label is than one line of its font size.
		int add = sContentText.height - oneLine;
		// もともとの表示位置を行数で修正した位置を設定
		int defaultSize = 450;
		// Example: fontSize 30 and height 120 give add = 90 and nextPos = offset + 45. Integer
		// division means 91 also gives 45. For OK_NO the height becomes clamp(450 + 90, 450, 1000)
		// = 540.
		float nextPos = m_fDefaultContentOffset + add/2;
		// ボタン表示状態で位置を修正する
		switch( m_eWindowType )
		{
		case eType.OK_NO:
		case eType.TWO_SELECT:
		case eType.TWO_SELECT_AND_CLOSE:
		case eType.THREE_SELECT_AND_CLOSE:
			break;
		default:
			// Types without OK/NO or select buttons move the text 56 lower and make the frame 112
			// shorter. The same example gives offset − 11 and height 338 + 90 = 428.
			nextPos = m_fDefaultContentOffset + (add/2) - 56.0f;
			defaultSize = defaultSize-112;
			break;
		}
		
		sContentText.transform.localPosition = new Vector3( sContentText.transform.localPosition.x, nextPos, sContentText.transform.localPosition.z );
		// The clamp keeps at least defaultSize even when the label is shorter than one line, and
		// caps the frame at 1000.
		m_sWindowSprite.height = Mathf.Clamp( defaultSize+add, defaultSize, 1000 );
	}
	#endregion logic
}
