/*
 * Runs the sort type picker: Open builds one button per sort type and lights the lamp of the
 * active type, and Close destroys those buttons and hides the panel. Separate active types are
 * kept for pickel lists and material lists, and IsListModePickel decides which one ActiveType
 * reads and writes, which button set is built, and how button indexes map to types. Button ids are
 * relative to offsetButtonId_. buttonEvent sets IsEnd after the close button or any type button,
 * and sets isChangeType only when the chosen type differs from the current one.
 */
using UnityEngine;

/// <summary>
/// ピクルのソートダイアログ
/// </summary>
public class PickelSortDialog{
	
	/// <summary>
	/// 開き、閉じるアニメーションのゲームオブジェクト名
	/// </summary>
	public readonly static string SORT_OBJECT_NAME = "pickel_select_sort_panel";
	
	/// <summary>
	/// 一行に表示するボタンの数
	/// </summary>
	private const int BUTTON_ROW_MAX    = 10;
	/// <summary>
	/// 一列に表示するボタンの数
	/// </summary>
	private const int BUTTON_COLUMN_MAX = 3;
	
	/// <summary>
	/// ゲームオブジェクトを分解して使う際に指定するオブジェクトの名前のリスト
	/// </summary>
	private string[] objectNameList = {
		"pickel_select_sort_button",
		"pickel_select_sort_ber_list",
		"pickel_select_sort_ber_grid",
		"pickel_select_sort_ber",
	};
	
	/// <summary>
	/// ゲームオブジェクトを分解して使う際の配列の添え字
	/// </summary>
	private enum eObject{
		BUTTON_CLOSE = 0,
		BUTTON_LIST,
		BUTTON_GRID,
		BUTTON_OBJECT,
	}
	/// <summary>
	/// IDの先頭に付けるコード
	/// </summary>
	private readonly int offsetButtonId_;
	
	private GameObject gameObject_;
	
	private GameObject[] objectList_;
	
	private bool enable_;
	
	private bool isEnd_;
	
	/// <summary>
	/// Kept apart, so switching IsListModePickel brings back each mode's own choice.
	/// </summary>
	private PickelSort.eType activeTypePic_;
	private PickelSort.eType activeTypeMat_;
	
	private BerButtonObject[] buttonList_;
	private bool isListModePickel_;
	
	public bool isChangeType;
	
	/// <summary>
	/// Both constructors expect the button to have children named pickel_select_sort_txt and
	/// pickel_select_ber_on.
	/// </summary>
	private class BerButtonObject{
		
		private GameObject gameObject_;
		
		// ボタンのテキスト
		private UILabel buttonText_;
		
		// sort_ber_on済
		private GameObject selectBerObject_;
		
		public BerButtonObject( Transform tr ){
			gameObject_ = tr.gameObject;
			buttonText_ = gameObject_.transform.Find( "pickel_select_sort_txt" ).GetComponent<UILabel>();
			selectBerObject_ = gameObject_.transform.Find( "pickel_select_ber_on" ).gameObject;
		}
		
		public BerButtonObject( GameObject go ){
			gameObject_ = go;
			buttonText_ = gameObject_.transform.Find( "pickel_select_sort_txt" ).GetComponent<UILabel>();
			selectBerObject_ = gameObject_.transform.Find( "pickel_select_ber_on" ).gameObject;
		}
		
		public GameObject gameObject{
			get{ return gameObject_; }
		}
		
		public GameObject lampObject{
			get{ return selectBerObject_; }
		}
		
		public UILabel textObject{
			get{ return buttonText_; }
		}
		
		public string buttonText{
			set{ buttonText_.text = value; }
		}
	}
	
	//--------------------------------------------------------------------------------
	
	/// <summary>
	/// コンストラクタ
	/// </summary>
	/// <param name="obj">このダイアログのルートオブジェクト</param>
	/// <param name="offsetBtnId">ボタンのIDに付けるオフセットの値</param>
	/// <param name="initTypePic">ソートのキー</param>
	public PickelSortDialog( GameObject obj, int offsetBtnId, PickelSort.eType initTypePic, PickelSort.eType initTypeMat = PickelSort.eType.MaterialFirst, bool modePickel = true ){
		
		gameObject_ = obj;
		
		activeTypePic_ = initTypePic;
		activeTypeMat_ = initTypeMat;
		
		offsetButtonId_ = offsetBtnId;
		
		isListModePickel_ = modePickel;
		
		//ゲームオブジェクトの初期化
		objectList_ = Common.GetChildObjectList( gameObject_, objectNameList );
		
		ButtonMessage.Attach( objectList_[ (int)eObject.BUTTON_CLOSE ], offsetButtonId_ + (int)eButtonId.Close );
		
		// Records whether the panel was already showing when the dialog was built.
		enable_ = gameObject_.activeInHierarchy;
		
	}
			
	private enum eButtonId{
		None = 0,
		Close,
		Ber,
	}
	
	// 	--------------------------------------------------------------------------------
	
	public bool IsEnd{
		get{ return isEnd_; }
	}
	public bool Enable{
		get{ return enable_; }
	}
	
	public bool IsListModePickel{
		get{ return isListModePickel_; }
		set{ isListModePickel_ = value; }
	}
	
	public PickelSort.eType ActiveType{
		get{ return isListModePickel_ ? activeTypePic_ : activeTypeMat_; }
		set{
			if( isListModePickel_ ) activeTypePic_ = value;
			else activeTypeMat_ = value;
			// updateLamp walks buttonList_, so this setter expects the buttons built by Open to
			// exist.
			updateLamp();
		}
	}
	
	
	public void Open(){
	
		gameObject_.SetActive( true );
		enable_ = true;
		isEnd_ = false;
		createButtonList();
		updateLamp();
		
	}
	
	public void Close(){
		
		enable_ = false;
		// The buttons are destroyed on every Close and rebuilt on every Open.
		deleteButtonList();
		gameObject_.SetActive( false );
		
	}
	
	
	// 	--------------------------------------------------------------------------------
	
	private void createButtonList(){
		
		// ボタンリストクリア
		foreach( Transform t in objectList_[ (int)eObject.BUTTON_GRID ].transform ){
			// Object.Destroy is deferred to the end of the frame, so these children still exist
			// while the new list is built.
			GameObject.Destroy( t.gameObject );
		}
		
		objectList_[ (int)eObject.BUTTON_OBJECT ].SetActive( true );
		if( isListModePickel_ ){
			
			// ユーザのワールド数取得
			int iWorldNum = 26;
			if( UserInfo.WorldList != null ){
				iWorldNum += UserInfo.NormalWorldList.Count;
			}
			
			buttonList_ = new BerButtonObject[ iWorldNum ];
			
			for( int i = 0; i < buttonList_.Length; i++ ){
				
				// An existing child named after the type is reused; otherwise the hidden template
				// is cloned.
				Transform tr = objectList_[ (int)eObject.BUTTON_LIST ].transform.Find( objectList_[ (int)eObject.BUTTON_OBJECT ].name + "_" + (PickelSort.eType)i );
				if( tr == null ) buttonList_[i] = new BerButtonObject( NGUITools.AddChild( objectList_[ (int)eObject.BUTTON_LIST ], objectList_[ (int)eObject.BUTTON_OBJECT ] ) );
				else             buttonList_[i] = new BerButtonObject( tr );
				
				buttonList_[i].lampObject.SetActive( ( int )activeTypePic_ == i );
				
				// subId carries the button index, which buttonEvent casts straight to the sort
				// type.
				ButtonMessage.Attach( buttonList_[i].gameObject, offsetButtonId_ + (int)eButtonId.Ber, i );
				buttonList_[i].gameObject.name = createButtonObjectName( i );
				
				buttonList_[i].buttonText = PickelSort.getSortName( i, true );
				objectList_[ (int)eObject.BUTTON_GRID ].GetComponent<UIGrid>().AddChild( buttonList_[i].gameObject.transform );
				
			}
			
		}else{
			
			// Material mode has eight sort types, valued 1000 to 1007, and each button's subId is
			// that value.
			buttonList_ = new BerButtonObject[ 8 ];
			
			for( int i = 0; i < buttonList_.Length; i++ ){
				
				PickelSort.eType type = (PickelSort.eType)( 1000 + i );
				Transform tr = objectList_[ (int)eObject.BUTTON_LIST ].transform.Find( objectList_[ (int)eObject.BUTTON_OBJECT ].name + "_" + type );
				if( tr == null ) buttonList_[i] = new BerButtonObject( NGUITools.AddChild( objectList_[ (int)eObject.BUTTON_LIST ], objectList_[ (int)eObject.BUTTON_OBJECT ] ) );
				else             buttonList_[i] = new BerButtonObject( tr );
				
				buttonList_[i].lampObject.SetActive( activeTypeMat_ == type );
				
				ButtonMessage.Attach( buttonList_[i].gameObject, offsetButtonId_ + (int)eButtonId.Ber, 1000 + i );
				buttonList_[i].gameObject.name = createButtonObjectName( (int)type );
				
				buttonList_[i].buttonText = PickelSort.getSortName( type, true );
				objectList_[ (int)eObject.BUTTON_GRID ].GetComponent<UIGrid>().AddChild( buttonList_[i].gameObject.transform );
				
			}
			
		}
		
		objectList_[ (int)eObject.BUTTON_GRID ].GetComponent<UIGrid>().Reposition();
		objectList_[ (int)eObject.BUTTON_GRID ].GetComponent<UIGrid>().enabled = true;
		// The list only scrolls when it holds more than 33 buttons.
		objectList_[ (int)eObject.BUTTON_LIST ].GetComponent<UIScrollView>().enabled = buttonList_.Length > 33;
		// The template is active only while the buttons are being cloned.
		objectList_[ (int)eObject.BUTTON_OBJECT ].SetActive( false );
		
	}
	
	private string createButtonObjectName( int idx ){
		string str = "" + (PickelSort.eType)idx;
		// Values from 26 up to but not including 1000 are world sorts named by a one-based world
		// number, e.g. 28 gives World_3; every other value keeps its enum name.
		if( idx >= 26 && idx < 1000 ){
			str = "" + PickelSort.eType.World + "_" +
			( idx - 26 + 1 );
		}
		return objectList_[ (int)eObject.BUTTON_OBJECT ].name + "_" + str;
	}
	
	private void deleteButtonList(){
		
		if( buttonList_ == null ) return;
		
		for( int i = 0; i < buttonList_.Length; i++ ){
			if( buttonList_[i] == null ) continue;
			GameObject.Destroy( buttonList_[i].gameObject );
			buttonList_[i] = null;
		}
		
		buttonList_ = null;
		
	}

	
	/// <summary>
	/// ソートのランプ表示を更新
	/// </summary>
	private void updateLamp(){
		for( int i = 0; i < buttonList_.Length; i++ ){
			// Material buttons map to type 1000 + index, so index 2 is compared with type 1002.
			int c = isListModePickel_ ? i : i + 1000;
			buttonList_[i].lampObject.SetActive( ActiveType == (PickelSort.eType)c );
		}
	}
	
	/// <summary>
	/// このダイアログの状態を使ってソート名を返す
	/// </summary>
	public string sortShortName(){
		// Passes false as the second argument, where the button labels pass true.
		return PickelSort.getSortName( isListModePickel_ ? activeTypePic_: activeTypeMat_, false );
	}
	
	// 	--------------------------------------------------------------------------------
	
	public void buttonEvent( int buttonId, int subId ){
		
		// Ids below this dialog's range are ignored, and the rest are reduced to eButtonId values.
		if( buttonId < offsetButtonId_ ) return;
		buttonId -= offsetButtonId_;
		
		switch( (eButtonId)buttonId ){
		case eButtonId.Close:
			SystemRoot.SoundManagerScript.SePlay(SoundManager.eSe.BUTTON_CANCEL,1.0f);
			isEnd_ = true;
			break;
		}
		
		// Reset on every event, so it reports only this event's outcome.
		isChangeType = false;
		if( buttonId == (int)eButtonId.Ber ){
			changeActiveSortType( (PickelSort.eType)subId );
			// Any type button ends the dialog, even when the same type is picked again.
			isEnd_ = true;
		}
		
	}
	
	private void changeActiveSortType( PickelSort.eType type ){
		
		SystemRoot.SoundManagerScript.SePlay(SoundManager.eSe.BUTTON_INPUT,1.0f);
		// The click sound plays even when the type is unchanged, but in that case isChangeType
		// stays false.
		if( ActiveType == type ) return;
		
		ActiveType = type;
		
		isChangeType = true;
		
	}
	
}
