/*
 * Builds and runs a score-bonus window that lists each unlocked world's multiplier and shows the
 * rank and total multipliers. SetActive(true) sets the phase to INIT, and update then moves
 * through the phases. If no world list is held yet, it requests one from the network and waits for
 * the reply. It then builds one row per unlocked world from cached or newly cloned template
 * objects. Closing moves the rows back under the template holder so the next opening can reuse
 * them.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 評価。
/// </summary>
public class ObjectScoreBonus : ManageObject {
	/// <summary>
	/// フェーズ。
	/// </summary>
	private enum ePhase {
		/// <summary>
		/// INVALID is the idle phase: initialize and SetActive(false) set it, and update does
		/// nothing in it.
		/// </summary>
		INVALID = 0,	//!< 無効
		INIT,			//!< 初期化
		
		WORLDINFO_NET_INIT,		//!< ワールド情報の通信待ち初期化
		WORLDINFO_NET_WAIT,		//!< ワールド情報の通信待ち
		
		SELECT,			//!< 選択中
		END,			//!< 終了
	};
	
	/// <summary>
	/// 範囲内の表示数。
	/// </summary>
	private static readonly int VISIBLE_ITEM_NUM = 2;
	
	/// <summary>
	/// オブジェクト名。
	/// </summary>
	private string[] objectNameList = {
		"option_p_win_num_integer_10",
		"option_p_win_num_integer_00",
		"option_p_win_num_decimal_10",
		"option_p_win_num_decimal_00",
		"option_p_runk_num_integer",
		"option_p_runk_num_decimal",
		"option_btn_cls",
		"option_p_panel_all",
		"option_p_panel",
		"option_p_temp",
		"option_p_scrollbar",
		"option_p_win_cursor_up",
		"option_p_win_cursor_dw",
		"option_p_win_txt_00",
		"option_p_panel_num_bai",
		"option_p_runk_num_bai"
    };
	
	/// <summary>
	/// ボタンID。
	/// </summary>
    private enum eButtonId {
		/// <summary>
		/// Button IDs sent by this window are offset by offsetButtonId_, and receiveButtonMessage
		/// subtracts the offset again before matching.
		/// </summary>
		CLOSE = 1,
    }
	
	/// <summary>
	/// オブジェクト。
	/// </summary>
	private enum eObjects {
		TOTAL_INTEGER10 = 0,		//!< 全計倍率・整数 10の位
		TOTAL_INTEGER01,			//!< 全計倍率・整数 1の位
		TOTAL_DECIMAL10,			//!< 全計倍率・小数 1/10の位
		TOTAL_DECIMAL01,			//!< 全計倍率・小数 1/100の位
		
		RANK_INTEGER01,				//!< ランク倍率・整数
		RANK_DECIMAL,				//!< ランク倍率・小数
		
		CLOSE_BUT,					//!< 閉じるボタン
		
		SCROLL_VIEW,				//!< スクロールビュー
		VIEW_ITEM,					//!< 表示物
		ITEM_TEMP,					//!< 表示物のテンプレ
		SCROLLBAR,					//!< スクロールバー
		CURSOR_UP,					//!< カーソル up
		CURSOR_DW,					//!< カーソル down
		
		TEXT1,			//!< 説明文言1
		TEXT2,			//!< 説明文言2
		TEXT3,			//!< 説明文言3
    }
	
	/// <summary>
	/// UI 数値データ。
	/// </summary>
	private class UIDataMf {
		public GameObject			obj_ = null;		//!< オブジェクト
		public UILabel				integer_ = null;	//!< 整数
		public UILabel				decimal_ = null;	//!< 小数点
	};
	/// <summary>
	/// UI データ。
	/// </summary>
	private class UIData {
		public GameObject			obj = null;			//!< オブジェクト
		public UILabel				description1 = null;//!< 説明文言1
		public UILabel				description2 = null;//!< 説明文言2
		public UILabel				description3 = null;//!< 説明文言3
		public UILabel				description4 = null;//!< 説明文言4
		public UILabel				description5 = null;//!< 説明文言5
		public UILabel				num = null;			//!< 数量
		public UIDataMf				nowMf = new UIDataMf();//!< 今の倍率
		public UIDataMf				nextMf = new UIDataMf();//!< 増えたあとの倍率
	};
	
	/// <summary>
	/// 種別。
	/// </summary>
	public enum eType {
		NONE = 0,
		ALL,
		PLAYWORLD,
	};
	
	private ePhase				phase_;								//!< フェーズ
	/// <summary>
	/// Digit sprites for the total multiplier; TotalMagnificationValue picks each one's sprite name
	/// by digit.
	/// </summary>
	private UISprite			integer01_;							//!< 全計倍率・整数 1の位
	private UISprite			integer10_;							//!< 全計倍率・整数 10の位
	private UISprite			decimal01_;							//!< 全計倍率・小数 1/100の位
	private UISprite			decimal10_;							//!< 全計倍率・小数 1/10の位
	private UIScrollBar			scrollBar_;							//!< スクロールバー
	/// <summary>
	/// Must be set before initialize, because initialize uses it when attaching the close button.
	/// </summary>
	private int					offsetButtonId_;					//!< ボタンIDのオフセット
	/// <summary>
	/// Counts only the rows actually built, so locked worlds are not included.
	/// </summary>
	private int					openWorldNum_;						//!< 表示しているワールド数
	/// <summary>
	/// Row objects parked under ITEM_TEMP that SetupItemData reuses by index before it clones new
	/// ones.
	/// </summary>
	private List<GameObject>	objCache_ = new List<GameObject>();	//!< 表示物のキャッシュ
	private List<UIData>		uidataList_ = new List<UIData>();	//!< UIデータ一覧
	/// <summary>
	/// ALL shows the rank multiplier as the total; PLAYWORLD lists only the world being played and
	/// adds its multiplier to the rank.
	/// </summary>
	private eType				type_ = eType.ALL;					//!< 倍率の表示方法
	
	/// <summary>
	/// ボタンIDのオフセット。
	/// </summary>
	public int offsetButtonId {
		set { offsetButtonId_ = value; }
	}
	
	/// <summary>
	/// 倍率の表示方法。
	/// </summary>
	public eType Type {
		set { type_ = value; }
	}

	/// <summary>
	/// 初期化。
	/// </summary>
	public override void initialize() {
		// Registers the named children first, since every getChildObject call below depends on
		// this list.
		setChildObjectList( objectNameList );

		//ボタンのメッセージ設定
		ButtonMessage.Attach(getChildObject((int)eObjects.CLOSE_BUT), offsetButtonId_ + (int)eButtonId.CLOSE);
		
		integer01_ = getChildObject ((int)eObjects.TOTAL_INTEGER01).GetComponent<UISprite>();
		integer10_ = getChildObject ((int)eObjects.TOTAL_INTEGER10).GetComponent<UISprite>();
		decimal01_ = getChildObject ((int)eObjects.TOTAL_DECIMAL01).GetComponent<UISprite>();
		decimal10_ = getChildObject ((int)eObjects.TOTAL_DECIMAL10).GetComponent<UISprite>();
		
		scrollBar_ = getChildObject ((int)eObjects.SCROLLBAR).GetComponent<UIScrollBar>();
		
		// テキスト関連
		SetupText();
		
		// Sets every total digit sprite to 00 until data arrives.
		TotalMagnificationClear();
		
		// キャッシュ
		objCache_.Clear ();
		// Rows left under the template holder from an earlier build become the reuse cache.
		for ( int i = 0; i < getChildObject ( (int)eObjects.ITEM_TEMP ).transform.childCount; ++ i ) {
			objCache_.Add ( getChildObject ( (int)eObjects.ITEM_TEMP ).transform.GetChild(i).gameObject );
		}
		
		// スクロールアイコン
		getChildObject ( (int)eObjects.CURSOR_UP ).SetActive ( false );
		getChildObject ( (int)eObjects.CURSOR_DW ).SetActive ( false );
		
		// The window stays idle until SetActive(true) sets the phase to INIT.
		phase_ = ePhase.INVALID;
	}

	/// <summary>
	/// 更新。
	/// </summary>
	public override void update() {
		switch( phase_ ) {
		// 初期化
		case ePhase.INIT:
			// INIT only advances, so network handling starts on the next update.
			phase_ = ePhase.WORLDINFO_NET_INIT;
			break;
			
		// ワールド情報 通信待ち初期化
		case ePhase.WORLDINFO_NET_INIT:
			// The world list is only requested when none is held, so a list that is already loaded
			// is reused without a network call.
			if( UserInfo.WorldList == null ) {
				//world一覧を取得
				SystemRoot.Network_Ctrl_.MapWorldInfo(WorldInfo.eWorldType.Normal);
			}
			phase_ = ePhase.WORLDINFO_NET_WAIT;
			break;
		
		// ワールド情報 通信待ち
		case ePhase.WORLDINFO_NET_WAIT:
			// If the list was already present, the code falls straight through to building the
			// rows on this same frame.
			if( UserInfo.WorldList == null )
			{
				//まだ通信中なので待つ
				if( !SystemRoot.Network_Ctrl_.NetworkConnect_END() ) {
					break;
				}
				// Runs only after the network reports completion, and it turns the received
				// response into the shared world list.
				SetWorldInfo ();
			}
			// ResetScoreBonus runs before the rows are built, so the multiplier calculations in
			// SetupItemData use the refreshed values.
			SetupData();
			SetupItemData ();
			phase_ = ePhase.SELECT;
			break;

		// 選択中
		case ePhase.SELECT:
			break;
		// 終了
		case ePhase.END:
			// 閉じていいよ
			isClose_ = true;
			break;
		}
		
		// スクロールバー
		Scrollbar ();
	}

	/// <summary>
	/// 閉じられるか。
	/// @retval true 閉じられる
	/// </summary>
	public override bool isEnd() {
		return base.isEnd();
	}

	/// <summary>
	/// 開放。
	/// </summary>
	public override void release() {
		base.release();
	}

	public override void receiveButtonMessage(int sceneId, int buttonId, int subId) {
		buttonId -= offsetButtonId_;
		switch( (eButtonId)buttonId ) {
		// 閉じる
		case eButtonId.CLOSE:
		{
			// Presses made before the rows are built are ignored, so RemoveAll never works on a
			// half-built list.
			if( phase_ < ePhase.SELECT ) {
				break;
			}
			PlaySECancel ();
			// RemoveAll runs before the window is hidden, so the row objects go back to the cache
			// for the next opening.
			RemoveAll ();
			SetActive ( false );
			isClose_ = true;
		}
			break;
		}
	}
	
	/// <summary>
	/// 表示されているか？
	/// @retval true 表示
	/// </summary>
	public bool IsVisible() {
		// Uses activeInHierarchy, so this is false whenever an inactive parent hides the window,
		// even if its own object is active.
		return getGameObject().activeInHierarchy;
	}
	
	/// <summary>
	/// ワールド一覧設定。
	/// </summary>
	private void SetWorldInfo() {
		// Clears the stored world info before rebuilding it entirely from the latest map-world
		// response.
		UserInfo.ClearWorldInfo(WorldInfo.eWorldType.None);
		List<WorldInfo> world = new List<WorldInfo> ();
		for(int i=0;i<SystemRoot.Network_Ctrl_.paramReceiveMapWorldInfo.world.list.Count;i++) {
			apiData_World player = SystemRoot.Network_Ctrl_.paramReceiveMapWorldInfo.world.list[i];
			// unlock_flag becomes true only when it equals 1; any other value counts as locked.
			world.Add( new WorldInfo( player.world_id, player.world_name, player.world_type, player.event_id, ( player.unlock_flag == 1 ) ? true : false ) );
		}
		UserInfo.SetWorldInfo(world, WorldInfo.eWorldType.None);
	}
	
	/// <summary>
	/// 項目退避。
	/// </summary>
	private void RemoveAll() {
		// Moves each row back under ITEM_TEMP and puts it back at the origin, so it can be reused
		// in any slot.
		for ( int i = 0; i < uidataList_.Count; ++ i ) {
			// リンク外し
			uidataList_[i].obj.transform.parent = getChildObject ( (int)eObjects.ITEM_TEMP ).transform;
			// 位置リセット
			uidataList_[i].obj.transform.localPosition = Vector3.zero;
		}
		
		// キャッシュ
		objCache_.Clear ();
		// Rebuilds the cache in child order, which SetupItemData then takes by list index.
		for ( int i = 0; i < getChildObject ( (int)eObjects.ITEM_TEMP ).transform.childCount; ++ i ) {
			objCache_.Add ( getChildObject ( (int)eObjects.ITEM_TEMP ).transform.GetChild(i).gameObject );
		}
	}
	
	/// <summary>
	/// 小数点の所を取得
	/// </summary>
	private int CalcDecmal ( float val ) {
		// Takes the fractional part times 100 and rounds it to the nearest integer using the F0
		// format, for example 2.35 gives 0.35 × 100 = about 35.0, which becomes 35.
		return int.Parse ( ( val % 1.0f * 100.0f ).ToString ( "F0" ) );
	}
	
	/// <summary>
	/// ランク倍率 設定
	/// </summary>
	private void RankMagnificationValue ( float mfValue ) {
		// The whole part goes to one label and the two-digit fraction to the other, for example
		// 1.05 shows "1" and "05".
		int val = (int)Mathf.Floor ( mfValue );
		UILabel label = getChildObject ( (int)eObjects.RANK_INTEGER01 ).GetComponent<UILabel>();
		if ( label != null ) {
			label.text = "" + val;
		}
		val = CalcDecmal ( mfValue );
		label = getChildObject ( (int)eObjects.RANK_DECIMAL ).GetComponent<UILabel>();
		if ( label != null ) {
			label.text = "" + val.ToString("D2");
		}
	}
	
	/// <summary>
	/// 総全倍率値 設定
	/// </summary>
	private void TotalMagnificationValue( float mfValue ) {
		string headStr = "pz_pl_count_";
		// Each digit becomes a two-digit sprite suffix; for 12.34 the ones sprite is
		// pz_pl_count_02, tens _01, hundredths _04 and tenths _03.
		int val = (int)Mathf.Floor ( mfValue );
		// 整数
		if ( integer01_ != null ) {
			integer01_.spriteName = headStr + ( val%10 ).ToString("D2");
		}
		if ( integer10_ != null ) {
			integer10_.spriteName = headStr + ( val/10 ).ToString("D2");
		}
		val = CalcDecmal ( mfValue );
		if ( decimal01_ != null ) {
			decimal01_.spriteName = headStr + ( val%10 ).ToString("D2");
		}
		if ( decimal10_ != null ) {
			decimal10_.spriteName = headStr + ( val/10 ).ToString("D2");
		}
	}
	
	/// <summary>
	/// 倍率値 設定
	/// </summary>
	private void MagnificationValue( UIDataMf data, float mfValue ) {
		// A null row holder is skipped, and missing labels inside it are skipped one by one.
		if ( data == null ) {
			return;
		}
		int val = (int)Mathf.Floor ( mfValue );
		// 整数
		if ( data.integer_ != null ) {
			data.integer_.text = "" + val;
		}
		val = CalcDecmal ( mfValue );
		if ( data.decimal_ != null ) {
			data.decimal_.text = "" + val.ToString("D2");
		}
	}
	
	/// <summary>
	/// 総倍率 リセット
	/// </summary>
	private void TotalMagnificationClear () {
		TotalMagnificationValue ( 0.0f );
	}

	/// <summary>
	/// 項目設定。
	/// </summary>
	/// <param name="data">データ</param>
	/// <param name="wi">ワールド情報</param>
	private void SetParameter( UIData data, WorldInfo wi ) {
		// ワールドID
		float mf = UserInfo.CalcScoreBonusMagnification ( wi.WorldID, wi.Type, wi.EventID );
		// The object count shown on the row comes from the same world ID, type and event ID as the
		// multiplier.
		int num = UserInfo.CalcFurnitureTypeWorld( wi.WorldID, wi.Type, wi.EventID );
		if( data.description1 != null ) {
			data.description1.text = Message.Instance.getMessage("sb_worldname_prm1",wi.WorldID);
		}
		// ○世界で増る倍率
		if ( data.description2 != null ) {
			// The per-world increase text is filled in with UserInfo.SbFurnitureMf, which is also
			// the amount added to get the next multiplier below.
			data.description2.text = string.Format(Message.Instance.getMessage("decoration",147),UserInfo.SbFurnitureMf);
		}
		// 置物数
		if ( data.num != null ) {
			data.num.text = "" + num;
		}
		// Xコのもよう
		if ( data.description3 != null ) {
			data.description3.text = Message.Instance.getMessage("decoration", 148);
		}
		// 今の倍率
		if ( data.description4 != null ) {
			data.description4.text = Message.Instance.getMessage("sb_worldname_prm2",wi.WorldID);
		}
		// 次の倍率
		if ( data.description5 != null ) {
			data.description5.text = Message.Instance.getMessage("sb_worldname_prm2",wi.WorldID);
		}
		MagnificationValue ( data.nowMf, mf );
		// The next multiplier is the current one plus SbFurnitureMf, for example 1.50 + 0.10 shows
		// 1 and 60.
		MagnificationValue ( data.nextMf, mf + UserInfo.SbFurnitureMf );
	}
	
	/// <summary>
	/// UIデータ登録。
	/// </summary>
	private UIData SetUIdata( GameObject obj ) {
		// A null object gives a null UIData, and callers then get a null row in uidataList_.
		if ( obj == null ) {
			return null;
		}
		UIData data = new UIData();
		data.obj = obj;
		
		Transform tr = null;
		// ○世界
		tr = obj.transform.FindChild ( "option_p_panel_txt_00" );
		// Text labels are optional: a missing child leaves that field null, and SetParameter skips
		// it.
		if ( tr != null ) data.description1 = tr.GetComponent<UILabel>();
		// ○世界で増える倍率
		tr = obj.transform.FindChild ( "option_p_panel_txt_01" );
		if ( tr != null ) data.description2 = tr.GetComponent<UILabel>();
		// Xコのもよう
		tr = obj.transform.FindChild ( "option_p_panel_txt_02" );
		if ( tr != null ) data.description3 = tr.GetComponent<UILabel>();
		// 置物数
		tr = obj.transform.FindChild ( "option_p_panel_txt_03" );
		if ( tr != null ) data.num = tr.GetComponent<UILabel>();
		// 今の倍率
		tr = obj.transform.FindChild ( "option_p_panel_title3" );
		if ( tr != null ) data.description4 = tr.GetComponent<UILabel>();
		// 次の倍率
		tr = obj.transform.FindChild ( "option_p_panel_title3_s" );
		if ( tr != null ) data.description5 = tr.GetComponent<UILabel>();
		
		// Unlike the labels, the two number containers are dereferenced directly, so every row
		// object must contain them.
		SetUIdataNum ( obj.transform.FindChild ( "option_p_panel_num" ).gameObject, data.nowMf );
		SetUIdataNum ( obj.transform.FindChild ( "option_p_panel_next_num" ).gameObject, data.nextMf );
		return data;
	}
	
	/// <summary>
	/// UIデータ 数値登録。
	/// </summary>
	private void SetUIdataNum ( GameObject obj, UIDataMf data ) {
		if ( obj == null ) {
			return;
		}
		if ( data == null ) {
			return;
		}
		Transform tr = null;
		data.obj_ = obj;
		// 整数
		tr = obj.transform.FindChild ( "option_p_panel_num_integer" );
		if ( tr !=  null ) data.integer_ = tr.GetComponent<UILabel>();
		// 小数
		tr = obj.transform.FindChild ( "option_p_panel_num_decimal" );
		if ( tr !=  null ) data.decimal_ = tr.GetComponent<UILabel>();
	}
	
	/// <summary>
	/// 項目設定。
	/// </summary>
	private void SetupItemData() {
		GameObject itemObj = null;
		uidataList_.Clear();
		
		// 間隔
		float offsetY = 0.0f;
		// The row spacing is the template panel's height, made negative so rows stack downward
		// from the top.
		UIWidget widget = getChildObject ( (int)eObjects.VIEW_ITEM ).transform.FindChild ( "option_p_panel_tex" ).GetComponent<UIWidget>();
		if ( widget != null ) {
			offsetY = -widget.localSize.y;
		}

		List<WorldInfo> worldList = new List<WorldInfo>();
		
		openWorldNum_ = 0;
		if ( type_ == eType.PLAYWORLD ) {
			worldList.Add ( UserInfo.GetWorldInfo(UserInfo.PlayWorld, UserInfo.PlayWorldType, UserInfo.PlayEvent) );
		}
		else {
			// This takes the shared list object itself, not a copy.
			worldList = UserInfo.NormalWorldList;
		}

		for ( int i = 0; i < worldList.Count; ++ i ) {
			WorldInfo wi = worldList[i];
			// Locked worlds are skipped, but the loop index still counts them, and that index sets
			// both the cache slot and the row position.
			if( wi.IsUnlock==false) {
				//解除していない機能は一覧に出さない
				continue; 
			}
			
			// A clone is made only when the cache has no object at this index.
			if ( i >= objCache_.Count) {
				//データが足りなければデータを作る
				itemObj = NGUITools.AddChild ( getChildObject ( (int)eObjects.SCROLL_VIEW ), getChildObject ( (int)eObjects.VIEW_ITEM ) );
				//ビュー貼り付けの設定で全てのチェックを外さないと非表示になるそうです
				itemObj.SetActive(true);
			}
			else {
				//データがあったら表示に移動させる
				itemObj = objCache_[i];
				itemObj.transform.parent = getChildObject ( (int)eObjects.SCROLL_VIEW ).transform;
			}
			// 名前変更
			itemObj.name = getChildObject ( (int)eObjects.VIEW_ITEM ).name + i;
			// 座標設定
			itemObj.transform.localPosition = new Vector3 ( 0.0f , offsetY * i, 0.0f );
			UIData data = SetUIdata ( itemObj );
			uidataList_.Add ( data );
			SetParameter ( data, wi );
			// The count goes up only for rows actually built, and it drives the cursor checks
			// below and in Scrollbar.
			openWorldNum_ ++;
		}

		//スクロールビューを再計算する
		//ビュー貼り付けの設定で全てのチェックを外さないと非表示になるそうです
		getChildObject((int)eObjects.SCROLL_VIEW).GetComponent<UIScrollView>().ResetPosition();
		// Toggling the scroll view off and on after ResetPosition makes it refresh its layout with
		// the new rows.
		getChildObject((int)eObjects.SCROLL_VIEW).SetActive(false);
		getChildObject((int)eObjects.SCROLL_VIEW).SetActive(true);
		
		// スクロールアイコン
		getChildObject ( (int)eObjects.CURSOR_DW ).SetActive ( openWorldNum_ > VISIBLE_ITEM_NUM );
		
		RankMagnificationValue ( UserInfo.CalcScoreBonusRank () );
		if ( type_ == eType.ALL ) {
			TotalMagnificationValue ( UserInfo.CalcScoreBonusRank () );
		}
		else {
			// Any type other than ALL adds the world's score-bonus multiplier to the rank
			// multiplier, for example 1.20 + 1.50 shows 02.70 on the sprites.
			TotalMagnificationValue ( UserInfo.CalcScoreBonusMagnification () + UserInfo.CalcScoreBonusRank () );
		}
	}
	
	/// <summary>
	/// データ設定。
	/// </summary>
	private void SetupData() {
		UserInfo.ResetScoreBonus();
	}

	/// <summary>
	/// 表示設定。
	/// </summary>
	public void SetActive( bool enable ) {
		getGameObject().SetActive ( enable );
		// The open sound plays on every show, even if the window was already active.
		if( enable )PlaySEWindowOpen();
		if ( enable ) {
			// Showing the window restarts the whole flow from INIT, so the world info and rows are
			// rebuilt each time it opens.
			phase_ = ePhase.INIT;
		}
		else {
			phase_ = ePhase.INVALID;
		}
	}
	
	/// <summary>
	/// スクロールバー。
	/// </summary>
	private void Scrollbar () {
		// Cursor updates wait until the rows exist, since openWorldNum_ is only valid after
		// SetupItemData.
		if( phase_ < ePhase.SELECT ) {
			return;
		}
		if ( scrollBar_ == null ) {
			return;
		}
		// The up cursor shows once the bar moves past 0.02, and the down cursor hides past 0.98,
		// so small offsets near either end don't toggle them.
		getChildObject ( (int)eObjects.CURSOR_UP ).SetActive ( scrollBar_.value > 0.02f );
		// With two or fewer rows, the down cursor keeps the hidden state set in SetupItemData.
		if ( openWorldNum_ > VISIBLE_ITEM_NUM ) {
			getChildObject ( (int)eObjects.CURSOR_DW ).SetActive ( scrollBar_.value < 0.98f );
		}
	}
	
	/// <summary>
	/// テキスト関連設定
	/// </summary>
	private void SetupText() {
		UILabel label = null;
		// ○倍ボーナスげっと
		label = getChildObject ( (int)eObjects.TEXT1 ).GetComponent<UILabel>();
		if ( label != null ) {
			// The fixed explanation texts are filled once in initialize from the "decoration"
			// message table, not on every opening.
			label.text = Message.Instance.getMessage("decoration",149);
		}
		// ○かいの増加でこんにち
		label = getChildObject ( (int)eObjects.TEXT2 ).GetComponent<UILabel>();
		if ( label != null ) {
			label.text = Message.Instance.getMessage("decoration",151);
		}
		// ○かいの増加...
		label = getChildObject ( (int)eObjects.TEXT3 ).GetComponent<UILabel>();
		if ( label != null ) {
			label.text = Message.Instance.getMessage("decoration",151);
		}
	}

	private void PlaySEInput() {
		// Button-input sound at full volume, through the shared sound manager.
		SystemRoot.SoundManagerScript.SePlay(SoundManager.eSe.BUTTON_INPUT, 1f);	//SE再生
	}
	private void PlaySECancel() {
		// Cancel sound, played when the close button is accepted.
		SystemRoot.SoundManagerScript.SePlay(SoundManager.eSe.BUTTON_CANCEL, 1f);	//SE再生
	}
	private void PlaySEWindowOpen() {
		// Window-open sound, played from SetActive(true).
		SystemRoot.SoundManagerScript.SePlay( SoundManager.eSe.WINDOW_OPEN, 1.0f);	//SE再生
	}
}
