/*
 * Runs the kids-mode world selection screen as a phase machine: Update calls one step per frame,
 * and button clicks and the tutorial manager move it between phases. On a first entry it shows the
 * password window and, after a tutorial, stores what was typed once the decide button is pressed;
 * otherwise it writes the stored password back unchanged. From the main loop, a book button
 * records the chosen world in UserInfo, and the password button opens a timed prompt whose correct
 * entry closes the screen. WindowClose_ is the flag that ButtonPress and the polling loops share.
 */
using UnityEngine;

///////////////////////////////////////////////////////////////////////////////
/// <summary>
/// 子供モード：ワールド選択画面：パスワード確認
/// </summary>
public class KidsPassword : MonoBehaviour {
	/// <summary>
	/// Holds -1 until a book button is pressed; MainInit and On reset it.
	/// </summary>
	public int SelectWorld { get { return SelectWorld_; } }

	/// <summary>
	/// Seconds allowed for the password prompt, counted down in PassInputLoop and shown as two
	/// digit sprites.
	/// </summary>
	private const float PASWORD_TIME = 20f ;
	private const float DECID_BTN_POS= 70f ;
	private const float RET_BTN_POS = 170f ;
	/// <summary>
	/// Set once the child objects have been looked up, so starting the screen again does not
	/// register ButtonPress on the buttons a second time.
	/// </summary>
	private bool Init_ ;
	/// <summary>
	/// When false, MainInit skips the password setting window and goes straight to writing the
	/// stored password back.
	/// </summary>
	private bool FirstIn_ ;
	private UIButton Book1_ ;
	private UIButton Book2_ ;
	private UIButton Decide_ ;
	private UIButton Ret_ ;
	private UIButton OpenPassword_ ;
	/// <summary>
	/// True while a password window waits for input; the decide button clears it, and the setting
	/// and input loops poll for that change.
	/// </summary>
	private bool WindowClose_ ;
	private Vector2 TouchStartPos_;

	/// <summary>
	/// Passed to HelpManager on every MainInit.
	/// </summary>
	private static readonly eTutorialLabel[] helpList_ = new[]{
		eTutorialLabel.KIDS_Password_01,
		eTutorialLabel.BOOKSHELF_01,
		} ;
	
	/// <summary>
	/// フェーズ
	/// </summary>
	private enum ePhase {
		/// <summary>
		/// WAIT is the enum's default value, so a fresh component idles until KidsWorldSelectStart
		/// moves it to MAIN_INIT.
		/// </summary>
		WAIT = 0,
		MAIN_INIT,
		MAIN_IN,
		PASS_SETTING_IN,	// パスワード設定インフォメーション
		TUTORIAL_INIT,		// チュートリアル：パスワード設定時
		TUTORIAL_WAIT,		// チュートリアル：パスワード設定時
		
		PASS_SETTING_LOOP,	// パスワード設定ループ
		PASS_SETTING_OUT,	// パスワード設定アウト

		MAIN_LOOP,
		NEXT,
		
		PASS_INPUT_IN,		// パスワード入力
		PASS_INPUT_LOOP,
		PASS_INPUT_OUT,
		MAIN_OUT,
		CLOSE,

		TUTORIAL2_INIT,		// チュートリアル：ワールド選択時
		TUTORIAL2_WAIT,		// チュートリアル：ワールド選択時
		
	}
	private ePhase Phase_ ;
	private UIInput PasswordInput_ ;
	private UISprite Time10_ ;
	private UISprite Time01_ ;
	private float PassTime_ ;
	private GameObject Clock_;
	
	private int SelectWorld_ ;


	void Start() {
	}
	
	void Update() {

		switch( Phase_ ) {
		case ePhase.WAIT :			break ;
		case ePhase.MAIN_INIT :		MainInit() ;		break ;
		case ePhase.MAIN_IN :		MainIn() ;			break ;
		case ePhase.PASS_SETTING_IN:PassSettingIn() ;	break ;

		case ePhase.TUTORIAL_INIT:	TutorialOpen() ;	break;
		case ePhase.TUTORIAL_WAIT:	TutorialLoop() ;	break;
			
		case ePhase.PASS_SETTING_LOOP:	PassSettingLoop() ;	break ;
		case ePhase.PASS_SETTING_OUT:	PassSettingOut() ;	break ;

		case ePhase.MAIN_LOOP :		MainLoop() ;		break ;
		case ePhase.NEXT :			break ;

		case ePhase.PASS_INPUT_IN:	PassInputIn() ;		break ;
		case ePhase.PASS_INPUT_LOOP:PassInputLoop() ;	break ;
		case ePhase.PASS_INPUT_OUT:	PassInputOut() ;	break ;
		case ePhase.MAIN_OUT :		break ;
		case ePhase.CLOSE:			Close() ;		break ;

		case ePhase.TUTORIAL2_INIT:Tutorial2Open() ;	break;
		case ePhase.TUTORIAL2_WAIT:Tutorial2Loop() ;	break;
		}
	}
	
	/// <summary>
	/// Activates the object and arms MAIN_INIT; first decides whether the password setting window
	/// is shown.
	/// </summary>
	public void KidsWorldSelectStart(
		bool first
		){
		FirstIn_ = first ;
		gameObject.SetActive(true);
		Phase_ = ePhase.MAIN_INIT;
	}
	
	private void MainInit(){
		if( Init_ == false ) {
			Init_ = true ;
			Book1_ = transform.Find("kids_world_select_bg/kids_stage_book/kids001_book/kids001_btn").GetComponent<UIButton>() ;
			Book2_ = transform.Find("kids_world_select_bg/kids_stage_book/kids002_book/kids002_btn").GetComponent<UIButton>();
			Decide_ = transform.Find("password_window/password_decide_btn").GetComponent<UIButton>() ;
			Ret_ = transform.Find("password_window/password_re_btn").GetComponent<UIButton>() ;
			OpenPassword_ = transform.Find("kids_world_select_bg/kids_stage_book_pass_but").GetComponent<UIButton>() ;
			EventDelegate.Add( Book1_.onClick, ButtonPress );
			EventDelegate.Add( Book2_.onClick, ButtonPress );
			EventDelegate.Add( Decide_.onClick, ButtonPress );
			EventDelegate.Add( Ret_.onClick, ButtonPress );
			EventDelegate.Add( OpenPassword_.onClick, ButtonPress );
			
			PasswordInput_ = transform.Find( "password_window/password_box" ).GetComponent<UIInput>();
			Time10_ = transform.Find( "password_window/password_timer/password_sec10" ).GetComponent<UISprite>();
			Time01_ = transform.Find( "password_window/password_timer/password_sec01" ).GetComponent<UISprite>();
			Clock_ = transform.Find( "password_window/password_timer" ).gameObject;
		}
		
		transform.Find("password_window/password_decide_btn/password_decide_btn_text").GetComponent<UILabel>().text =  Message.Instance.getMessage("common",0);
		transform.Find("password_window/password_re_btn/password_re_btn_text").GetComponent<UILabel>().text =  Message.Instance.getMessage("common",1);

		SelectWorld_ = -1 ;
		WindowClose_ = false ;
		Clock_.SetActive(false);
		// The saved password goes into the input so that PassSettingOut writes the same value
		// back, then the second tutorial phases lead on to MAIN_LOOP.
		if( FirstIn_ == false ) {
			PasswordInput_.value = UserInfo.KidsPassword ;
			Phase_ = ePhase.PASS_SETTING_OUT ;
		}
		else {
			Phase_ = ePhase.MAIN_IN ;
		}
		
		HelpManager.getInst().SetTutorialList( helpList_ );
	}

	private void MainIn() {
		transform.Find("password_window/password_message").GetComponent<UILabel>().text = Message.Instance.getMessage("decoration",2);
		transform.Find("password_window/warning_message/warning_text").GetComponent<UILabel>().text = Message.Instance.getMessage("decoration",3);
		transform.Find("password_window/password_box/password_text").GetComponent<UILabel>().text = UserInfo.KidsPassword ;
		PasswordWindowOpen() ;
		Clock_.SetActive(false);
		Phase_ = ePhase.PASS_SETTING_IN ;
	}
	
	private void PassSettingIn(){
		Phase_ = ePhase.TUTORIAL_INIT ;
	}
	
	/// <summary>
	/// Moves on only after the decide button has cleared WindowClose_; in this phase the return
	/// button closes the screen instead.
	/// </summary>
	private void PassSettingLoop() {
		if( WindowClose_ == false ) {
			Phase_ = ePhase.PASS_SETTING_OUT ;
		}
	}
	
	private void PassSettingOut(){
		// Whatever the input holds becomes the stored password, an empty string included; the
		// input is then cleared so the later check prompt starts blank.
		UserInfo.KidsPassword = PasswordInput_.value ;
		transform.Find("password_window").gameObject.SetActive(false);
		Phase_ = ePhase.TUTORIAL2_INIT ;
		PasswordInput_.value = string.Empty;
	}
	
	/// <summary>
	/// Idle phase: everything that happens here is driven by ButtonPress.
	/// </summary>
	private void MainLoop(){
	}

	private void ButtonPress(){
		// Clicks are told apart by the clicked object's name, so renaming those objects in the
		// scene stops them from matching.
		UIButton b = UIButton.current ;
		switch( b.name ) {
		case "kids001_btn" :
		case "kids002_btn" :
			// Characters 4 to 6 of the name are the world number: "kids002_btn" gives "002", so
			// SelectWorld_ becomes 2.
			int temp = 0 ;
			int.TryParse(b.name.Substring(4,3), out temp) ; 
			SelectWorld_ = temp ;
			UserInfo.PlayWorld = SelectWorld_ ;
			UserInfo.PlayWorldType = WorldInfo.eWorldType.Kids ;
			UserInfo.PlayEvent = 0 ;
			break;
		case "password_decide_btn" :
			PasswordWindowClose() ;
			WindowClose_ = false ;
			break ;
		case "password_re_btn":
			// While the password is first being set, return closes the whole screen without
			// saving; from the check prompt it drops the entry and goes back to the main loop.
			if( Phase_ == ePhase.PASS_SETTING_LOOP ) {
				Phase_ = ePhase.CLOSE ;
			}
			else {
				PasswordInput_.value = string.Empty;
				transform.Find("password_window").gameObject.SetActive(false);
				Phase_ = ePhase.TUTORIAL2_INIT ;
			}
			break ;
		case "kids_stage_book_pass_but" :
			// Reuses the setting window for the check prompt, with other message texts, an empty
			// box, and the timer and return button shown.
			transform.Find("password_window/password_message").GetComponent<UILabel>().text = Message.Instance.getMessage("decoration",0);
			transform.Find("password_window/warning_message/warning_text").GetComponent<UILabel>().text = Message.Instance.getMessage("decoration",1);
			transform.Find("password_window/password_box/password_text").GetComponent<UILabel>().text = string.Empty ;
			Clock_.SetActive(true);
			Ret_.gameObject.SetActive(true);
			// Moves the decide button to x = DECID_BTN_POS on the return button's row while the
			// return button is shown for the book prompt.
			Decide_.gameObject.transform.localPosition = new Vector3( DECID_BTN_POS, Ret_.gameObject.transform.localPosition.y, 0f ) ;
			
			PasswordWindowOpen();
			Phase_ = ePhase.PASS_INPUT_IN ;
			break;
		}
	}
	
	private void PassInputIn(){
		PassTime_ = PASWORD_TIME ;
		Phase_ = ePhase.PASS_INPUT_LOOP ;
	}
	
	private void PassInputLoop() {
		// Each decide press gets one comparison with the stored password: a match ends the screen,
		// while a mismatch sets WindowClose_ again so the prompt stays open for another try.
		if( WindowClose_ == false ) {

			if( PasswordInput_.value.Equals( UserInfo.KidsPassword ) ) {
				Phase_ = ePhase.PASS_INPUT_OUT ;
			}
			else{
				WindowClose_ = true ;
			}
		}

		PassTime_ -= Time.deltaTime ;
		// The cast is applied before dividing, so with 13.7 seconds left the sprites become
		// "pz_pl_count_01" and "pz_pl_count_03".
		Time10_.spriteName = "pz_pl_count_" + ( ( int ) PassTime_ / 10 ).ToString("00") ;
		Time01_.spriteName = "pz_pl_count_" + ( ( int ) PassTime_ % 10 ).ToString("00")   ;
		
		// When time runs out the entry is thrown away and the screen returns to the main loop
		// through the second tutorial phases.
		if( PassTime_ <= 0.0 ) {
			PasswordInput_.value = string.Empty ;
			transform.Find("password_window").gameObject.SetActive(false);
			Phase_ = ePhase.TUTORIAL2_INIT ;
		}
	}
	
	private void PassInputOut(){
		Phase_ = ePhase.CLOSE ;
	}

	/// <summary>
	/// Deactivating the object also stops Update, so the WAIT phase matters only once the object is
	/// activated again.
	/// </summary>
	private void Close(){
		Phase_ = ePhase.WAIT ;
		gameObject.SetActive(false);
	}
	
	private void TutorialOpen(){
		TutorialManager.SetReqDialog(eTutorialLabel.KIDS_Password_01,false,false,true); // 見ないチュートリアルの場合.
		Phase_ = ePhase.TUTORIAL_WAIT;
	}
	
	private void TutorialLoop(){
		// Keeps the setting window up until the tutorial manager reports that no tutorial is
		// running.
		if( TutorialManager.IsExec() == false ) {
			Phase_ = ePhase.PASS_SETTING_LOOP;
		}
	}

	/// <summary>
	/// Requests no dialog; these phases only wait for any running tutorial to finish before
	/// MAIN_LOOP.
	/// </summary>
	private void Tutorial2Open(){
		Phase_ = ePhase.TUTORIAL2_WAIT;
	}
	private void Tutorial2Loop(){
		if( TutorialManager.IsExec() == false ) {
			Phase_ = ePhase.MAIN_LOOP;
		}
	}
	private void PasswordWindowOpen() {
		transform.Find("password_window").gameObject.SetActive(true);
		WindowClose_ = true ;
	}
	
	private void PasswordWindowClose() {
	}

	public void Off(){
		gameObject.SetActive(false) ;
	}

	public void On(){
		// Clears the previous choice so that a caller reading SelectWorld sees -1 until a book is
		// pressed again.
		SelectWorld_ = -1 ;
		gameObject.SetActive(true) ;
	}
	
	/// <summary>
	/// 開いているかどうかを取得
	/// </summary>
	/// <returns>開いているなら<c>true</c>、閉じているなら<c>false</c>.</returns>
	public bool isOpen() {
		return gameObject.activeSelf;
	}
}
