/*
 * Drives a paged pickel selection window: the user's pickel list is sorted, split into pages of
 * ten, and each visible entry is drawn by one of ten reusable PickelObject slots. Button ids
 * reaching buttonEvent are relative to offsetButtonId_, and ids above the SortDialog value are
 * forwarded to the PickelSortDialog attached by setSortDialog. When selectList_ is null the window
 * keeps a single highlighted selection; otherwise it only records the tapped pickel and highlights
 * the entries in selectList_. Sort type and order are saved in PlayerPrefs under keys built from
 * keyName_ when that name is non-empty.
 */
using UnityEngine;
using System.Collections.Generic;

public class PickelSelect{
	
	/// <summary>
	/// PlayerPrefs keys are these prefixes followed by keyName_, so each window name keeps its own
	/// sort type and order.
	/// </summary>
	private readonly static string cSORT_KEY_PREFIX = "PICKEL_SEL_SORT_";
	private readonly static string cORDER_KEY_PREFIX = "PICKEL_SEL_ORDER_";

	/// <summary>
	/// Values are added to offsetButtonId_ when buttons are attached; SortDialog is the base handed
	/// to the sort dialog, whose Close and Ber buttons then arrive as 51 and 52, above this
	/// window's own range.
	/// </summary>
	private enum eButtonId{
		None = 0,
		Pickel,
		SortLeft,
		SortRight,
		ArrowLeft,
		ArrowRight,
		Back,
		Detail,
		SortDialog = 50,
	}
	
	/// <summary>
	/// Each value indexes objectList_ and pairs with the entry at the same position in
	/// objectNameList.
	/// </summary>
	private enum eObject{
		FRAME = 0,
		LIST_PARENT,
		PARTS_BASE,
		BUTTON_CLOSE,
		BUTTON_SORT_LEFT,
		BUTTON_SORT_RIGHT,
		BUTTON_ARROW_LEFT,
		BUTTON_ARROW_RIGHT,
		BUTTON_DETAIL,
		TEXT_SORT_LEFT,
		TEXT_SORT_RIGHT,
		TEXT_POSSESION_NUM,
		TEXT_POSSESION_MAX,
		TEXT_PAGE_NUM,
		TEXT_PAGE_MAX,
		
		
	}
	
	/// <summary>
	/// Wraps one cloned list entry, looking up its child widgets once and redrawing them when the
	/// data, selection, button state or coin visibility changes.
	/// </summary>
	public class PickelObject{
		
		/// <summary>
		/// Pairs by position with objectNameList below; EVENT_SKILL_1..4 and TEXT_SKILL_1..4 must
		/// stay consecutive because updateData and SetRecommendSkillIdList add the skill index to
		/// the first member.
		/// </summary>
		private enum eObject{
			IMG_PICKEL = 0,
			EMPTY_PICKEL,
			IMG_ATTRI,
			TEXT_SKILL_1,
			TEXT_SKILL_2,
			TEXT_SKILL_3,
			TEXT_SKILL_4,
			TEXT_NAME,
			IMG_RARITY,
			TEXT_DIG_NUM,
			TEXT_LV_NUM,
			TEXT_COIN_NUM,
			SELECT_FRAME,
			COIN_PARENT,
			BASE_COLOR,
			FRAME_RARITY,
			RECOMMEND,
			COSPLAY_ICON,
			
			EVENT_SKILL_1,
			EVENT_SKILL_2,
			EVENT_SKILL_3,
			EVENT_SKILL_4,
			
			TONE_DOWN,
			
			
		}
		
		private string[] objectNameList = {
			"pickel_0000",
			"psw_pb_img",
			"psw_pb_attri",
			"psw_pb_skill_Label1",
			"psw_pb_skill_Label2",
			"psw_pb_skill_Label3",
			"psw_pb_skill_Label4",
			"psw_pb_name",
			"psw_pb_rarity",
			"psw_pb_dig_num",
			"psw_pb_lv_num",
			"psw_pb_coin_num_label",
			"psw_pickel_select_frame",
			"psw_pb_coin",
			"psw_pb_waku_base",
			"psw_pb_waku_rarity",
			"psw_pickel_lucrative",
			"psw_pickel_cosplay_icon",
			
			"psw_pb_skill_event1",
			"psw_pb_skill_event2",
			"psw_pb_skill_event3",
			"psw_pb_skill_event4",
			"psw_tone_down",
			
		};
		
		private GameObject gameObject_;
		private GameObject[] childObjects_;
		
		public GameObject obj{
			get{ return gameObject_; }
		}
	
		private UserPickel pickelData_;
		public UserPickel data{
			get{ return pickelData_; }
			set{
				pickelData_ = value;
				// Every assignment redraws the whole entry, and updateData reads the value's
				// fields without a null check.
				updateData();
			}
		}
	
		private bool isSelect_;
		public bool IsSelect{
			get{ return isSelect_; }
			set{
				isSelect_ = value;
				updateSelectFrame();
			}
		}
		
		private bool buttonEnable_;
		public bool ButtonEnable{
			get{ return buttonEnable_; }
			set{ setButtonEnable(value); }
		}
		
		private bool coinEnable_;
		public bool CoinEnable{
			get{ return coinEnable_; }
			set{ setCoinEnable(value); }
		}

		//--------------------------------------------------------------------------------
		
		public PickelObject( GameObject go ){
			gameObject_ = go;
			childObjects_ = Common.GetChildObjectList( gameObject_, objectNameList );
			
			pickelData_ = null;
			isSelect_ = false;
			
			coinEnable_    = false;
			// Set directly rather than through setButtonEnable, so the UIButton keeps its prefab
			// state and a later ButtonEnable = true returns early without doing anything.
			buttonEnable_ = true;
			updateSelectFrame();
			setToneDown( false );
			childObjects_[ (int)eObject.COIN_PARENT ].SetActive( false );
			
		}
		
		
		public void setToneDown( bool value ){
			childObjects_[ (int)eObject.TONE_DOWN ].SetActive( value );
		}


		//--------------------------------------------------------------------------------
		
		/// <summary>
		/// ピクルのテクスチャを取得
		/// </summary>
		public UITexture pickelTex{
			get{ return childObjects_[ (int)eObject.IMG_PICKEL ].GetComponent<UITexture>(); }
		}
		
		
		private void updateData(){
			
				// Swaps the empty placeholder for the pickel image, loaded at the small picture
				// size.
				childObjects_[ (int)eObject.EMPTY_PICKEL ].SetActive( false );
				childObjects_[ (int)eObject.IMG_PICKEL ].SetActive( true );
				GameCommon.ChangePickelImage( childObjects_[ (int)eObject.IMG_PICKEL ].GetComponent<UITexture>(), pickelData_, AssetManager.ePicType.Small , true);


				childObjects_[ (int)eObject.IMG_RARITY ].GetComponent<UISprite>().spriteName = pickelData_.getRareSprName_Select();
				childObjects_[ (int)eObject.IMG_ATTRI ].GetComponent<UISprite>().spriteName  = pickelData_.getAttriSprName();
				childObjects_[ (int)eObject.TEXT_SKILL_1 ].GetComponent<UILabel>().text = pickelData_.Skill1_Name;
				childObjects_[ (int)eObject.TEXT_SKILL_2 ].GetComponent<UILabel>().text = pickelData_.Skill2_Name;
				childObjects_[ (int)eObject.TEXT_SKILL_3 ].GetComponent<UILabel>().text = pickelData_.Skill3_Name;
				childObjects_[ (int)eObject.TEXT_SKILL_4 ].GetComponent<UILabel>().text = pickelData_.Skill4_Name;
				childObjects_[ (int)eObject.TEXT_NAME ].GetComponent<UILabel>().text = pickelData_.Name;
				
				childObjects_[ (int)eObject.BASE_COLOR ].GetComponent<UISprite>().color = pickelData_.getBaseColor();
				childObjects_[ (int)eObject.FRAME_RARITY ].GetComponent<UISprite>().spriteName = pickelData_.getFrameSprName();
				
				childObjects_[ (int)eObject.TEXT_DIG_NUM ].GetComponent<UILabel>().text = "" + pickelData_.Dig;
				childObjects_[ (int)eObject.TEXT_LV_NUM ].GetComponent<UILabel>().text = "" + pickelData_.Lv;
				// Groups thousands, e.g. a sell value of 1234567 shows as 1,234,567 with a comma
				// separator.
				childObjects_[ (int)eObject.TEXT_COIN_NUM ].GetComponent<UILabel>().text = string.Format("{0:#,0}", pickelData_.SellValue);
				
				childObjects_[ (int)eObject.COSPLAY_ICON ].SetActive(data.IsCosPlay());
				
				
				// The active skill events are fetched once per redraw and passed as an array, or
				// as null when no list comes back, to each per-skill check.
				EventInfo[] aryEventInfo = null;
				List<EventInfo> listEventInfo = EventListMng.GetExistEffectiveSkillEventList(false);
				if( listEventInfo != null ){
					aryEventInfo = listEventInfo.ToArray();
					listEventInfo.Clear();
					listEventInfo = null;
				}
				
				// Skill numbers passed to IsHaveEventEffectiveSkill are one-based, while the
				// widget offsets from EVENT_SKILL_1 and TEXT_SKILL_1 are zero-based.
				for( int i = 0; i < UserPickel.sc_iSkillNumMax; ++i ){
					bool bEventValue = data.IsHaveEventEffectiveSkill( i + 1, aryEventInfo );
					childObjects_[ (int)eObject.EVENT_SKILL_1 + i ].SetActive(bEventValue);
					UserPickel.eSkillUI eSkillUIStatus = bEventValue? UserPickel.eSkillUI.EventEffective: UserPickel.eSkillUI.Normal;
					
					// 文字の装飾のみ
					UserPickel.ChangeSkillUI( eSkillUIStatus, null, null, 
						childObjects_[ (int)eObject.TEXT_SKILL_1 + i ].GetComponent<UILabel>() );
				}
				
		}
		
		/// <summary>
		/// Called after data is set, so its EventEffective styling overrides the label style chosen
		/// by updateData; a null list only hides the recommend marker and leaves the skill labels
		/// unchanged.
		/// </summary>
		public void SetRecommendSkillIdList(int[] iRecommendSkillIdList)
		{
			if( iRecommendSkillIdList == null )
			{
				childObjects_[ (int)eObject.RECOMMEND ].SetActive( false );
			}
			else
			{
				bool bRecommend = false;
				for( int i = 0; i < data.SkillIdList.Length; ++i )
				{
					int iSkillId = data.SkillIdList[i];
					// Array.Find returns 0 when nothing matches, so a skill id of 0 is never
					// treated as recommended.
					if( System.Array.Find( iRecommendSkillIdList, p => p == iSkillId ) != 0 )
					{
						// 文字の装飾のみ
						UserPickel.ChangeSkillUI( UserPickel.eSkillUI.EventEffective, null, null, 
							childObjects_[ (int)eObject.TEXT_SKILL_1 + i ].GetComponent<UILabel>() );
						bRecommend = true;
					}
				}
				childObjects_[ (int)eObject.RECOMMEND ].SetActive( bRecommend );
			}
		}
		
		private void updateSelectFrame(){
			childObjects_[ (int)eObject.SELECT_FRAME ].SetActive( isSelect_ );
		}
		
		
		
		private void setButtonEnable( bool value ){
			// Returns early when the value is unchanged, so the dim overlay and the UIButton are
			// only touched on a real change.
			if( buttonEnable_ == value ) return;
			buttonEnable_ = value;
			
			// A disabled entry is dimmed by the tone-down overlay and its UIButton component is
			// switched off.
			setToneDown( !buttonEnable_ );
			
			UIButton button = gameObject_.GetComponent<UIButton>();
			button.enabled = buttonEnable_;
		}
		
		private void setCoinEnable( bool value ){
			childObjects_[ (int)eObject.COIN_PARENT ].SetActive( value );
		}

		
	}
	
	
/// <summary>
/// Ten entries per page, laid out two per row over five rows by setupPickelObjectList.
/// </summary>
private const int PICKEL_OBJECT_VIEW_NUM = 10;

private readonly int offsetButtonId_;

/// <summary>
/// メインのゲームオブジェクト
/// </summary>
private GameObject gameObject_;
/// <summary>
/// 子のゲームオブジェクトリスト
/// </summary>
private GameObject[] objectList_;

private string[] objectNameList = {
		"psw_bg",
		"psw_pickel_button_list",
		"psw_pickel_button_base",
		"psw_close_button",
		"psw_sort_button1",
		"psw_sort_button2",
		"psw_arrow_l_button",
		"psw_arrow_r_button",
		"psw_pb_detail_btn",
		"psw_sort_button1_txt",
		"psw_sort_button2_txt",
		"psw_pickel_possession_num",
		"psw_pickel_possession_max",
		"psw_page_num",
		"psw_page_max",
	};
	
/// <summary>
/// メインのゲームオブジェクトを取得
/// </summary>
public GameObject gameObject{
	get{ return gameObject_; }
}

private PickelObject[] pickelObjectList_;

private UserPickel selectPickelInfo_;
public UserPickel SelectData{
	get{ return selectPickelInfo_; }
}

private List<UserPickel> pickelList_;
private int pageNum_;
private bool enable_;
public bool Enable{
	
	get{ return enable_; }
	set{ setEnable( value ); }
	
}
/// <summary>
/// Enabling clears the end flag, redraws the current page and hides any open detail window before
/// sliding in; disabling only plays the slide tween backwards.
/// </summary>
private void setEnable( bool value ){
	
	enable_ = value;
	
	if( value ){
		isEnd_ = false;
		updatePickelObject();
		updatePageText();
		if( PicDetail_ != null ) PicDetail_.gameObject.SetActive(false);
	}
	
	tweenPositionReplay( gameObject_.GetComponent<TweenPosition>(), value );
	
}

private void  SetActiveButton ( bool flag ) {
	gameObject_.SetActive( flag );
}

private bool isEnd_;
public bool IsEnd{
	get{
		// True only after requestEnd and only once the closing TweenPosition has stopped, so
		// callers can wait for the slide-out to finish.
		if( isEnd_ && ( ! gameObject_.GetComponent<TweenPosition>().enabled ) ){ return true; }
		return false;
	}
}
/// <summary>
/// When non-null, entries whose UniqueId appears here are highlighted, and a tap no longer changes
/// the highlights.
/// </summary>
private UserPickel[] selectList_;
private int[] recommendSkillIdList_;


private PickelSortDialog sortDialog_;
private PickelSort.eType sortType_;
private PickelSort.eType prevSortType_;
private bool bAscOrder_;
private string keyName_;
/// <summary>
/// Cleared at the start of each buttonEvent and set only when a pickel entry was tapped, so callers
/// can check it right after forwarding an event.
/// </summary>
public bool isSelectEvent;
private PickelDetail PicDetail_;

	//--------------------------------------------------------------------------------
	
	
	public PickelSelect( GameObject obj, int offsetBtnId, bool active = true , string keyName = "" ){

		gameObject_ = obj;
		offsetButtonId_ = offsetBtnId;
		
		selectPickelInfo_ = null;
		
		keyName_ = keyName;
		
		//ゲームオブジェクトの初期化
		objectList_ = Common.GetChildObjectList( gameObject_, objectNameList );
		
		// Each button sends offsetButtonId_ plus its eButtonId value, and buttonEvent subtracts
		// the offset back out.
		ButtonMessage.Attach( objectList_[ (int)eObject.BUTTON_CLOSE ], offsetButtonId_ + (int)eButtonId.Back );
		ButtonMessage.Attach( objectList_[ (int)eObject.BUTTON_SORT_LEFT ], offsetButtonId_ + (int)eButtonId.SortLeft );
		ButtonMessage.Attach( objectList_[ (int)eObject.BUTTON_SORT_RIGHT ], offsetButtonId_ + (int)eButtonId.SortRight );
		ButtonMessage.Attach( objectList_[ (int)eObject.BUTTON_ARROW_LEFT ], offsetButtonId_ + (int)eButtonId.ArrowLeft );
		ButtonMessage.Attach( objectList_[ (int)eObject.BUTTON_ARROW_RIGHT ], offsetButtonId_ + (int)eButtonId.ArrowRight );
		
		setupPickelObjectList();
		
		pickelList_ = UserInfo.getPickel();
		pageNum_ = 1;
		
		// This first draw uses the unsorted list; the list is sorted below and redrawn only
		// through Enable = active, so with active false the slots keep this order until Enable is
		// set true.
		updatePickelObject();
		
		updatePageText();
		updatePossessionText();
		
		bAscOrder_ = false;
		if( !string.IsNullOrEmpty( keyName_ ) ){
			bAscOrder_ = 0 < PlayerPrefs.GetInt( cORDER_KEY_PREFIX + keyName_, 0 );
		}
		
		// Until the pickel-strengthening tutorial has been seen the sort is forced to New and any
		// saved type is ignored; afterwards the saved type is used, defaulting to DigNum.
		if( TutorialManager.IsSee( eTutorialLabel.PICKEL_Strong_01 ) ){
			if( !string.IsNullOrEmpty( keyName_ ) )
				sortType_ = ( PickelSort.eType )PlayerPrefs.GetInt( cSORT_KEY_PREFIX + keyName_, (int)PickelSort.eType.DigNum );
			else
				sortType_ = PickelSort.eType.DigNum;
		}
		else
			sortType_ = PickelSort.eType.New;
		
		prevSortType_ = sortType_;
		PickelSort.Sort( pickelList_, sortType_, bAscOrder_ );
		
		updateSortText();
		
		Enable = active;
		
		updateArrowVisible();
	}
	
	
public void SetActive( bool value ){
	gameObject_.SetActive( value );
}

public void setSelectList( UserPickel[] list ){
	selectList_ = list;
}

public void setRecommendSkillIdList( int[] list ){
	recommendSkillIdList_ = list;
}

/// <summary>
/// スワイプ用のコライダーを取得する
/// </summary>
public Collider getSwipeCollider() {
	return objectList_[ (int)eObject.FRAME ].GetComponent<BoxCollider>();
}

public void updateSortText(){
	
	// Uses message 127 of the decoration category for ascending and 128 for descending; the left
	// label is only filled once a sort dialog exists.
	int id = ( bAscOrder_ )? 127: 128;
	objectList_[ (int)eObject.TEXT_SORT_RIGHT ].GetComponent<UILabel>().text = Message.Instance.getMessage( "decoration", id );
	
	if( sortDialog_ != null ) objectList_[ (int)eObject.TEXT_SORT_LEFT ].GetComponent<UILabel>().text = sortDialog_.sortShortName();
	
}

public void setSortDialog( GameObject obj ){
	// The dialog's ids start at offsetButtonId_ + SortDialog, so its buttons come back through
	// buttonEvent with ids above SortDialog.
	sortDialog_ = new PickelSortDialog( obj, offsetButtonId_ + (int)eButtonId.SortDialog, sortType_ );
	updateSortText();
}

private void setupPickelObjectList(){
	
	pickelObjectList_ = new PickelObject[ PICKEL_OBJECT_VIEW_NUM ];
	
	// Slot i sits in column i % 2 and row i / 2; slot 3, for example, lands at (-157 + 314, 392 -
	// 133) = (157, 259).
	Vector3 posOffset = new Vector3( -157.0f, 392.0f );
	Vector3 diffPos = new Vector3( 314.0f, -133.0f );
	
	// Strips the trailing "_base" from the template name, so the clones are named
	// psw_pickel_button_0 to psw_pickel_button_9.
	string name = objectList_[ (int)eObject.PARTS_BASE ].name.Remove( objectList_[ (int)eObject.PARTS_BASE ].name.Length - "_base".Length );
	// The template is active only while it is being cloned, so the clones start active; it is
	// hidden again after the loop.
	objectList_[ (int)eObject.PARTS_BASE ].SetActive( true );
	for( int i = 0; i < PICKEL_OBJECT_VIEW_NUM; ++i ){
		pickelObjectList_[i] = new PickelObject( NGUITools.AddChild( objectList_[ (int)eObject.LIST_PARENT ], objectList_[ (int)eObject.PARTS_BASE ] ) );
		pickelObjectList_[i].obj.name = name + "_" + i;
		pickelObjectList_[i].obj.transform.localPosition = posOffset + new Vector3( diffPos.x * (i % 2), diffPos.y * (i / 2) );
			
		// The entry itself reports Pickel and its detail child reports Detail, both with the slot
		// index as subId.
		ButtonMessage.Attach( pickelObjectList_[i].obj, offsetButtonId_ + (int)eButtonId.Pickel, i );
		ButtonMessage.Attach( Common.GetChildObject( pickelObjectList_[i].obj, objectList_[ (int)eObject.BUTTON_DETAIL ].name ), offsetButtonId_ + (int)eButtonId.Detail, i );
		
		// チュートリアル ピックル強化
		if( i == 0 ){
			Tutorial_LookingButton tlb = pickelObjectList_[i].obj.AddComponent<Tutorial_LookingButton>();
			tlb.SetButtonID( eTutorialButtonID.Combine_SelectTarget );
		}
	}
	objectList_[ (int)eObject.PARTS_BASE ].SetActive( false );
	
}

/// <summary>
/// 指定位置のピクルを選択状態にし、情報を渡す
/// </summary>
/// <param name="idx">位置</param>
private void selectPickel( int idx ){
	
	// In single-selection mode only the tapped slot stays highlighted; with a selectList_ the
	// tapped pickel is only recorded, and highlighting is left to updatePickelObject.
	if( selectList_ == null ){
		selectClear_ViewObject();
		selectPickelInfo_ = pickelObjectList_[idx].data;
		pickelObjectList_[idx].IsSelect = true;
	}else{
		selectPickelInfo_ = pickelObjectList_[idx].data;
	}
	
}

/// <summary>
/// 全ての選択状態を解除する
/// </summary>
private void selectClear_ViewObject(){
	for( int i = 0; i < pickelObjectList_.Length; ++i ){
		if( ! pickelObjectList_[i].IsSelect ) continue;
		pickelObjectList_[i].IsSelect = false;
	}
}

/// <summary>
/// 見ているページの情報をオブジェクトに渡す
/// </summary>
private void updatePickelObject(){
	
	// Highlights are cleared first because the slots are reused across pages.
	selectClear_ViewObject();
	
	// First list index of the page, e.g. page 3 shows pickelList_ entries 20 to 29; slots past the
	// end of the list are hidden.
	int top = ( pageNum_ - 1 ) * PICKEL_OBJECT_VIEW_NUM;
	
	for( int i = 0; i < PICKEL_OBJECT_VIEW_NUM; ++i ){
		
		int pos = top + i;
		if( pos < pickelList_.Count ){
			
			pickelObjectList_[i].data = pickelList_[ pos ];
			pickelObjectList_[i].SetRecommendSkillIdList( recommendSkillIdList_ );
			
			pickelObjectList_[i].obj.SetActive( true );

			if(selectList_ == null ){
				
				if( selectPickelInfo_ == null ) continue;
				// Single-selection mode re-highlights the remembered pickel when it appears on
				// this page, matched with Equals.
				if( selectPickelInfo_.Equals( pickelObjectList_[i].data ) ){
					pickelObjectList_[i].IsSelect = true;
				}
				
			}else{
			
				// Multi-selection mode matches by UniqueId and skips null entries.
				for( int j = 0; j < selectList_.Length; ++j ){
					if( selectList_[j] == null ) continue;
					if( selectList_[j].UniqueId == pickelObjectList_[i].data.UniqueId ){
						pickelObjectList_[i].IsSelect = true;
					}
				}
				
			}
			
		}else{
			pickelObjectList_[i].obj.SetActive( false );
		}
		
	}
	
}
/// <summary>
/// ピックルの情報を再取得
/// </summary>
public void resetPickelObject(){
	
	pickelList_ = UserInfo.getPickel();
	PickelSort.Sort( pickelList_, sortType_, bAscOrder_ );
	
	// The list may have shrunk, so the page is clamped to the new last page; an empty list still
	// counts as one page because -1 / 10 is 0 in C#.
	int maxPage = ( pickelList_.Count - 1 ) / PICKEL_OBJECT_VIEW_NUM + 1;
	if( pageNum_ > maxPage ) pageNum_ = maxPage;
	
	updatePickelObject();
	updateArrowVisible();
	updatePageText();
	updatePossessionText();
	
}
/// <summary>
/// ページの所領テキストを更新
/// </summary>
private void updatePageText(){
	objectList_[ (int)eObject.TEXT_PAGE_NUM ].GetComponent<UILabel>().text = "" + pageNum_;
	// Same page count formula as pageEvent, e.g. 25 pickels give 24 / 10 + 1 = 3 pages.
	objectList_[ (int)eObject.TEXT_PAGE_MAX ].GetComponent<UILabel>().text = "" + ( ( pickelList_.Count - 1 ) / PICKEL_OBJECT_VIEW_NUM + 1 );
}
private void updatePossessionText(){
	objectList_[ (int)eObject.TEXT_POSSESION_NUM ].GetComponent<UILabel>().text = "" + pickelList_.Count;
	objectList_[ (int)eObject.TEXT_POSSESION_MAX ].GetComponent<UILabel>().text = "" + UserInfo.PickelMaxNum;
}


/// <summary>
/// Runs after every sort dialog button, closing the dialog and saving its type even when the user
/// only pressed close; the list is re-sorted and redrawn only when the type differs from the last
/// applied one.
/// </summary>
private void updateSortDialog(){
	
	sortDialog_.Close();
	
	sortType_ = sortDialog_.ActiveType;
	
	if( !string.IsNullOrEmpty( keyName_ ) ){
		PlayerPrefs.SetInt( cSORT_KEY_PREFIX + keyName_, ( int )sortType_ );
		PlayerPrefs.Save();
	}
	
	if( sortType_ != prevSortType_ ){
		
		PickelSort.Sort( pickelList_, sortType_, bAscOrder_ );
		updatePickelObject();
		updateSortText();
		
		prevSortType_ = sortType_;
	}
	
}

private void tweenPositionReplay( TweenPosition tp, bool forward = true ){
	if( forward ) tp.PlayForward();
	else          tp.PlayReverse();
}

	//--------------------------------------------------------------------------------
	
public void buttonEvent( int buttonId, int subId ){
	
	// Input is ignored while the window is closing and for ids below this window's range.
	if( isEnd_ ) return;
	if( buttonId < offsetButtonId_ ) return;
	// まだ詳細が表示されている場合もダメ
	if( PicDetail_ != null && PicDetail_.gameObject.activeInHierarchy ) return;
	
	isSelectEvent = false;
	
	int id = buttonId - offsetButtonId_;
	switch( (eButtonId)id ){
	case eButtonId.Pickel:
		SystemRoot.SoundManagerScript.SePlay(SoundManager.eSe.BUTTON_INPUT,1.0f);
		selectPickel( subId );
		isSelectEvent = true;
		break;
	
	case eButtonId.SortLeft:
		SystemRoot.SoundManagerScript.SePlay(SoundManager.eSe.WINDOW_OPEN,1.0f);
		// Needs setSortDialog to have been called first.
		sortDialog_.Open();
		break;
	
	case eButtonId.SortRight:
		SystemRoot.SoundManagerScript.SePlay(SoundManager.eSe.BUTTON_INPUT,1.0f);
		// Toggling the order always re-sorts and redraws the list, and saves the choice when
		// keyName_ is set.
		bAscOrder_ = !bAscOrder_;
		
		if( !string.IsNullOrEmpty( keyName_ ) ){
			PlayerPrefs.SetInt( cORDER_KEY_PREFIX + keyName_, ( bAscOrder_ )? 1: 0 );
			PlayerPrefs.Save();
		}
		
		PickelSort.Sort( pickelList_, sortType_, bAscOrder_ );
		updatePickelObject();
		updateSortText();
		break;
	
	case eButtonId.ArrowLeft:
		SystemRoot.SoundManagerScript.SePlay(SoundManager.eSe.BUTTON_INPUT,1.0f);
		pageEvent( false );
		break;
	
	case eButtonId.ArrowRight:
		SystemRoot.SoundManagerScript.SePlay(SoundManager.eSe.BUTTON_INPUT,1.0f);
		pageEvent( true );
		break;
	
	case eButtonId.Back:
		SystemRoot.SoundManagerScript.SePlay(SoundManager.eSe.BUTTON_CANCEL,1.0f);
		requestEnd();
		break;
		
	case eButtonId.Detail:
		SystemRoot.SoundManagerScript.SePlay(SoundManager.eSe.WINDOW_OPEN,1.0f);
		DetailOpen(subId);
		break;	
	}
	
	// Ids strictly above SortDialog belong to the sort dialog; the full id is forwarded because
	// the dialog subtracts its own offset.
	if( id > (int)eButtonId.SortDialog ){
		sortDialog_.buttonEvent( buttonId, subId );
		updateSortDialog();
	}
	
}
/// <summary>
/// 終了を他クラスから要請
/// </summary>
public void requestEnd(){
	isEnd_ = true;
	tweenPositionReplay( gameObject_.GetComponent<TweenPosition>(), false );
}

/// <summary>
/// ページの左右ボタンのイベント
/// </summary>
/// <param name="right">右向きならtrue</param>
public void pageEvent( bool right ){
	
	// Left stops at page 1 and right at the last page, e.g. with 25 pickels a right press on page
	// 3 returns without change.
	int limit = 1;
	int diff = -1;
	if( right ){
		limit = ( pickelList_.Count - 1 ) / PICKEL_OBJECT_VIEW_NUM + 1;
		diff = 1;
	}
	
	if( pageNum_ == limit ) return;
	
	pageNum_ += diff;
	
	updatePageText();
	updatePickelObject();
	updateArrowVisible();
	// Unloads assets that are no longer referenced after the slots switch to the new page's
	// pickels.
	Resources.UnloadUnusedAssets();
	
}

public void ClearSelectPickel(){
	selectPickelInfo_ = null;
}

/// <summary>
/// このクラスが持っている、ピックルのリストを削除
/// </summary>
public void deleteListObject(){
	
	if( pickelObjectList_ != null ){
		for( int i = 0; i < pickelObjectList_.Length; ++i ){
			// Destroys the slot objects at once; the pickelObjectList_ array itself is kept.
			Object.DestroyImmediate( pickelObjectList_[i].obj );
		}
	}
	
}
/// <summary>
/// 頭出しボタンの表示非表示の制御
/// </summary>
private void updateArrowVisible(){
	
	int maxpage = ( pickelList_.Count - 1 ) / PICKEL_OBJECT_VIEW_NUM + 1;

	// Each arrow shows only when there is a page in its direction.
	bool active = ( maxpage > 1 && pageNum_ > 1 );
	objectList_[ (int)eObject.BUTTON_ARROW_LEFT ].SetActive( active );
	active = ( maxpage > 1 && pageNum_ < maxpage );
	objectList_[ (int)eObject.BUTTON_ARROW_RIGHT ].SetActive( active );

}

public void DetailOpen( int idx )
{
	// The detail window prefab is instantiated under this window on first use and reused
	// afterwards, and buttonEvent ignores input while it is active.
	if( PicDetail_ == null )
	{
		GameObject grbPrefab;
		grbPrefab = Common.resourceLoad( "Prefabs/stageselect/pickel_detail_window" );
		GameObject grbTmp;
		grbTmp = NGUITools.AddChild( this.gameObject_, grbPrefab );
		this.PicDetail_ = grbTmp.GetComponent<PickelDetail>();
	}

	PicDetail_.Init(pickelObjectList_[ idx ].data );
}
}
