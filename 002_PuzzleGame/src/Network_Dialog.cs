/*
 * Shows network status: a loading indicator while a request runs, and a common dialog for the
 * retry, restart and unknown-error cases. Open records the type and builds a dialog from the
 * common_dialog_resize child only when no other dialog type is pending. Update waits for the
 * user's answer. It then either asks the network controller to retry, or stops all BGM, removes
 * the previous scene and forces a change to the Empty scene. Close hides both the dialog and the
 * indicator.
 */
using UnityEngine;

public class Network_Dialog : MonoBehaviour {
	
	// 表示ダイアログタイプ
	public enum eDialogType
	{
		NONE = 0,		// 表示なし
		RETRY,			// 再送ダイアログを「通信エラー、再送確認ダイアログ」表示
		GO_STARTUP,		// うまくうごかないので再起動して欲しいダイアログを表示
		UNKNOWN_ERROR,	// 謎のエラー発生ダイアログを表示
	};

	//　ダイアログ用アタッチ
	private CommonDialogResize	Dialog_;
	//　ダイアログタイプ
	private eDialogType			dialogType_;
	//　コピー対象
	private GameObject			org_;
	// 通信中くるくる用オブジェクト
	private GameObject			cObj_;
	
	//　共通ダイアログ生成
	private void CreateCommonDialog( string title,string mes,string buttonMes )
	{
		// Any existing dialog is destroyed first so only one copy exists; the template child is
		// found once and kept in org_.
		if( Dialog_ != null ){
			Dialog_.Destroy();
		}
		
		if( org_ == null ) {
			org_ = transform.FindChild("common_dialog_resize").gameObject;
		}
		
		// The template is cloned under this object, activated and given sorting order 10.
		GameObject dialog = NGUITools.AddChild(this.gameObject,org_ );
		dialog.SetActive(true);
		Dialog_ = dialog.GetComponent<CommonDialogResize>( );
		Dialog_.Init( title,mes,buttonMes,false,false );
		Dialog_.SetSortingOrder(10);
		SystemRoot.SoundManagerScript.SePlay( SoundManager.eSe.WINDOW_OPEN , 1f );
	}
	
	// Use this for initialization
	void Awake () {
		cObj_ = transform.FindChild( "loading_Panel_small").gameObject;
	}
	
	// Update is called once per frame
	void Update () {
	
		// Acts only once the dialog has a result; NONE does nothing.
		if( Dialog_ && Dialog_.Result != CommonDialogResize.eResult.NON  ){
			switch( dialogType_ ){
			case eDialogType.NONE:
				break;
			// リトライ要求
			case eDialogType.RETRY:
				SystemRoot.SoundManagerScript.SePlay( SoundManager.eSe.BUTTON_INPUT , 1f );
				Dialog_.Destroy();
				Dialog_ = null;
				// dialogType_ is reset before the retry call, so a retry that fails again can open
				// a new dialog through Open.
				dialogType_ = eDialogType.NONE;
				SystemRoot.Network_Ctrl_.NetworkConnect_RETRY();
				break;
				// セッション不正だったら起動しなおしてね
			case eDialogType.GO_STARTUP:
			case eDialogType.UNKNOWN_ERROR:
				SystemRoot.SoundManagerScript.SePlay( SoundManager.eSe.BUTTON_INPUT , 1f );
				Dialog_.Destroy();
				Dialog_ = null;
				dialogType_ = eDialogType.NONE;
				SystemRoot.SoundManagerScript.BgmStopAll();
				// The previous scene id comes back from sendMessage as an object and is cast to
				// define.eScenes before that scene is removed.
				define.eScenes prev = (define.eScenes)(int)SystemRoot.SceneManagerScript.sendMessage(SceneManager.eSendMessage.GetPrevious, null);
				SystemRoot.SceneManagerScript.sendMessage(SceneManager.eSendMessage.RequestRemoveScene, prev);
				SystemRoot.SceneManagerScript.sendMessage(SceneManager.eSendMessage.ForceChangeScene,  define.eScenes.Empty);
				break;
		
			}
		}
	}
	
	// 通信確認中
	private void ConnectOpen()
	{
		if( !cObj_ )
			return;
		
		cObj_.SetActive( true );
	}
	// 通信終了
	private void ConnectClose()
	{
		if( !cObj_ ){
			return;
		}
		cObj_.SetActive( false );
	}
	
	public void Open( eDialogType type )
	{
		//　確認用だけど特に処理しない
		if( type == eDialogType.NONE ){
			// NONE only shows the loading indicator; it still sets dialogType_ to NONE below,
			// which lets a later error open its dialog.
			ConnectOpen();
		}
		else if( IsDialogTypeNone() ){
			//　共通部分だけ書いてる
			switch( type ){
			case eDialogType.RETRY:
				CreateCommonDialog(GameCommon.NETWORK_ERROR_TITLE_MSG,GameCommon.NETWORK_ERROR_MSG,GameCommon.NETWORK_ERROR_BUT_MSG);
				ConnectClose();
				break;
			case eDialogType.GO_STARTUP:
				CreateCommonDialog(GameCommon.NETWORK_SES_ERROR_TITLE_MSG,GameCommon.NETWORK_SES_ERROR_MSG,"閉じる");
				ConnectClose();
				break;
			case eDialogType.UNKNOWN_ERROR:
				CreateCommonDialog(GameCommon.NETWORK_UNKNOWN_ERROR_TITLE_MSG,GameCommon.NETWORK_UNKNOWN_ERROR_MSG,"閉じる");
				ConnectClose();
				break;
			}
		}
		
		dialogType_ = type;
	}
	
	public void Close()
	{
		if( Dialog_ ){
			Dialog_.Close();
		}
		ConnectClose();
	}
	
	public bool IsDialog()
	{
		// When a dialog exists, its isOpen alone gives the answer; the indicator is only checked
		// when there is no dialog.
		if( Dialog_ ){
			return Dialog_.isOpen;
		}
		
		if( cObj_ ){
			return cObj_.activeInHierarchy;
		}

		return false;
	}
	
	public bool IsDialogTypeNone()
	{
		return (dialogType_ == eDialogType.NONE);
	}
}
