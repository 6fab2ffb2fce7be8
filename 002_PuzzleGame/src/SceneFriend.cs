/*
 * Shows pages of user doors, either random users or friends, loads the furniture assets those
 * doors need, and lets the player open a door to visit that user's room. update runs a phase state
 * machine: it loads and plays BGM, fetches random users, waits for door assets, builds the door
 * pages, and may run a tutorial and a yes/no dialog before idling in Wait. receiveButtonMessage
 * turns button IDs into phase changes, opening or closing an admin child manager, dialog answers,
 * or joining a room. Door buttons carry RoomOffset plus an index into the parallel lists roomList_
 * and doorList_. The friend list's scroll position is saved to UserInfo before leaving and
 * restored when the friend list is rebuilt.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class SceneFriend : ManageObject
{
	// ボタン一覧
	public enum eButtonIdFriend
	{
		None							= 0,	// なし
		
		Random							= 1, //< ランダムボタン
		Friend							= 2, //< フレンドボタン
		Admin							= 3, //< ドアの管理ボタン
		Reload							= 4, //< ランダム更新ボタン
		Home							= 5, //< ホームに戻る

		GoStageSelect					= 6, // ステージセレクトへのボタン
		

		Dialog_Yes						= 10000, // ダイヤログOK
		Dialog_No						= 10001, // ダイヤログCancel
		Dialog_Close					= 10002, // ダイヤログClose

		/// <summary>
		/// Door buttons are numbered RoomOffset plus the door's index, and any ID at or above this
		/// value is handled as a door, so 100003 means the door at index 3.
		/// </summary>
		RoomOffset						= 100000, //
	};

	//*************************************************************
	// 定数定義
	//--------------------------------------------------------------
	//*************************************************************
	private const int RANDOM_MATCH_MAX = 8;
	// =============================================================
	// 種別
	// =============================================================
	/// <summary>子オブジェクトのID</summary>
	private enum eObject
	{
		/// <summary>
		/// getChildObject is called with these values after setChildObjectList receives
		/// objectNameList, so this enum's order is paired with the array's order; for example
		/// BUTTON_RANDOM is 8 and entry 8 is "friend_menu_rdm_btn".
		/// </summary>
		FRIEND_DOORS = 0x00,
		FRIEND_DOORS_BASE,
		FRIEND_DOORS_GRID,
		FRIEND_ADMIN,

		BUTTON_RELOAD,

		FRIEND_CURSOR,
		FRIEND_CURSOR_L,
		FRIEND_CURSOR_R,

		BUTTON_RANDOM,
		BUTTON_FRIEND,
		BUTTON_ADMIN,
		BUTTON_GOSTAGESELECT,

		DIALOG_PARENT,
		DIALOG_YES,
		DIALOG_NO,
		DIALOG_CLOSE,
		DIALOG_MESSAGE,
		DIALOG_YES_MESSAGE,
		DIALOG_NO_MESSAGE,
		DIALOG_CLOSE_MESSAGE,
		
	};
	
	// 選択モード
	private enum eSelectMode
	{
		/// <summary>
		/// These values 0 to 2 also index buttonLamp_ in updateLamp, matching the order the lamps
		/// are set up in initialize.
		/// </summary>
		Random,
		Friend,
		Admin,
	};

	/// <summary>シーンのフェイズ</summary>
	private enum ePhase
	{
		/// <summary>
		/// Asset_Init is 0, the default of phase_, so each new scene starts by loading BGM.
		/// </summary>
		Asset_Init = 0,
		Asset_Wait,

		Tutorial_Init,
		Tutorial_Wait,
		GotoFaceBookCoop,
		
		Wait ,	// 待機中
		Random,
		Random_NetInit,	// ランダムを更新
		Random_NetWait,	// ランダムを更新
		Random_AssetWait,

		Friend,
		Friend_NetInit,	// フレンド一覧を読み込み
		Friend_NetWait,	// フレンド一覧を読み込み
		Friend_AssetWait,	// フレンド一覧を読み込み

		Admin,
		JoinRoom,	// 他人の部屋へ
		
		GotoGiftStageSelect_NetInit, // ステージセレクトへのボタン処理と同じ事をする
		GotoGiftStageSelect_NetWait, 
		StageAssetDL_Init,
		StageAssetDL_Wait,

		EventEnd_Dialog_Init,
		EventEnd_Dialog_Wait,

		End,
		
	};
	// =============================================================
	// メンバ変数
	// =============================================================
	private ePhase	phase_;
	
	/// <summary>
	/// InitRooms fills both lists in step, so the same index gives a door's user ID and its
	/// FriendDoor; JoinRoom depends on this.
	/// </summary>
	private List<long> roomList_ = new List<long>();
	private List<FriendDoor> doorList_ = new List<FriendDoor>();
	
	// コンボボックスのライト
	private GameObject[] buttonLamp_;
	private eSelectMode selectMode_;
	/// <summary>
	/// Holds the mode in effect before the last real change, so CloseAdmin can restore the lamp and
	/// the reload button.
	/// </summary>
	private eSelectMode prevSelectMode_;
	// ページ数
	private int pageMax_;

	/// <summary>
	/// Set only while the admin panel is open; while set, button messages go to it before this
	/// scene handles them.
	/// </summary>
	private ManageObject	childManager_;

 	// オブジェクトの子供の名前リスト
	private string[] objectNameList = {
		"friend_dr_view",
		"friend_dr_page_base",
		"friend_dr_grid",
		"friend_admi",
		"friend_menu_reload_btn",
		"friend_cursor",
		"friend_cursor_l",
		"friend_cursor_r",
		"friend_menu_rdm_btn",
		"friend_menu_go_btn",
		"friend_menu_frd_btn",
		"friend_stage_btn",
		"friend_common_dialog",
		"friend_common_dialog_win_btn_00",
		"friend_common_dialog_win_btn_01",
		"friend_common_dialog_win_back_btn",
		"friend_common_dialog_win_txt",
		"friend_common_dialog_win_btn_00_txt",
		"friend_common_dialog_win_btn_01_txt",
		"friend_common_dialog_win_back_btn_txt",
	};
	/// <summary>
	/// Cleared only by JoinRoom, so release keeps the gift stage flag when leaving for a friend's
	/// room and removes it on every other exit.
	/// </summary>
	private bool isRemoveGiftStageFlag = true;

	private static readonly eTutorialLabel[] helpList_ = { eTutorialLabel.AC_01, eTutorialLabel.FRIEND_Clap_01, };

	/// <summary>
	/// AssetErrorDialog_ is the asset load error dialog checked by checkAssetLoadError; Dialog_
	/// holds the event-ended dialog.
	/// </summary>
	CommonDialog AssetErrorDialog_ = null;
	CommonDialog Dialog_ = null;


	/// <summary>
	/// setChildObjectList must run first, because every later getChildObject call depends on it.
	/// </summary>
	public override void initialize()
	{
		// オブジェクトリストのインスタンスを生成
		setChildObjectList(objectNameList);
		HelpManager.getInst().SetTutorialList(helpList_);

		// セレクトボタンのライトをセットアップ
		buttonLamp_ = new GameObject[3];
		buttonLamp_[0] = Common.GetChildObject(getChildObject((int)eObject.BUTTON_RANDOM), "select_sprite");
		buttonLamp_[1] = Common.GetChildObject(getChildObject((int)eObject.BUTTON_FRIEND), "select_sprite");
		buttonLamp_[2] = Common.GetChildObject(getChildObject((int)eObject.BUTTON_ADMIN), "select_sprite");
		updateLamp(eSelectMode.Random);


		// ダイヤログのボタン処理を登録
		ButtonMessage.Attach(getChildObject((int)eObject.DIALOG_YES), (int)eButtonIdFriend.Dialog_Yes);
		ButtonMessage.Attach(getChildObject((int)eObject.DIALOG_NO), (int)eButtonIdFriend.Dialog_No);
		ButtonMessage.Attach(getChildObject((int)eObject.DIALOG_CLOSE), (int)eButtonIdFriend.Dialog_Close);

		// ステージセレクト移動画面へ飛ぶボタンに処理を登録する
		ButtonMessage.Attach(getChildObject((int)eObject.BUTTON_GOSTAGESELECT), (int)eButtonIdFriend.GoStageSelect);
		// The stage select button is visible only while GIFT_STAGE_04_WILL_LEAD is set.
		getChildObject((int)eObject.BUTTON_GOSTAGESELECT).SetActive( Common.Flag.Get( Common.eFlag.GIFT_STAGE_04_WILL_LEAD ) );

		// ダイヤログは非表示にしておく
		getChildObject((int)eObject.DIALOG_PARENT).SetActive( false );
	}

	public override void update()
	{
		switch( phase_ )
		{
			// -------------
			// アセットの読み込み待ち
			case ePhase.Asset_Init: 
				SystemRoot.SoundManagerScript.BgmAssetbundleLoad( SoundManager.eBgm.HOME_MORNING );
				phase_ = ePhase.Asset_Wait;
				break;
				
				
			case ePhase.Asset_Wait:
				// Waits for every asset request, including the BGM bundle requested in Asset_Init,
				// before playing the BGM.
				if( SystemRoot.AssetManagerScript.IsRequestEndAll() )
				{
					SystemRoot.SoundManagerScript.BgmPlay( SoundManager.eBgm.HOME_MORNING );
					
					phase_ = ePhase.Random_NetInit;
				}
				break;

			case ePhase.Random_NetInit:

				// Sends one request; the next phase polls NetworkConnect_END on each update.
				SystemRoot.Network_Ctrl_.FriendSearchRandom();
				phase_ = ePhase.Random_NetWait;
				break;
				
			case ePhase.Random_NetWait:
				if( SystemRoot.Network_Ctrl_.NetworkConnect_END() )
				{
					// The result is stored in FriendData before initAsset runs, because initAsset
					// reads the list back from FriendData according to phase_.
					FriendData.SetList(
						SystemRoot.Network_Ctrl_.paramReceiveFriendRandom.friend ,
						FriendData.eType.eRandom );

					// アセットの読み込み
					if( initAsset() )
					{
						// initAsset returns true when some door asset is still loading, so the
						// doors are built later in Random_AssetWait.
						phase_ = ePhase.Random_AssetWait;
					}
					else
					{
						// Everything was already loaded, so the doors are built in this same
						// update and the loading overlay is hidden.
						SystemRoot.SetLoadingObjectActive( false );
						// 読み込み済み
						CreateRandom();
						
						// チュートリアルを読む？
						if( TutorialManager.IsSee( eTutorialLabel.AC_01 ) )
						{
							phase_ = ePhase.Wait;
						}
						else
						{
							phase_ = ePhase.Tutorial_Init;
						}
						
					}
				}
				break;
				
				
			case ePhase.Random_AssetWait:
				// While an error dialog exists, or a new error has just opened one, this phase
				// makes no progress.
				if( !checkAssetLoadError() )break;
				
				if( !SystemRoot.AssetManagerScript.IsRequestEndAll() )break;

				SystemRoot.SetLoadingObjectActive( false );
				CreateRandom();

				// チュートリアルを読む？
				if( TutorialManager.IsSee( eTutorialLabel.AC_01 ) )
				{
					phase_ = ePhase.Wait;
				}
				else
				{
					phase_ = ePhase.Tutorial_Init;
				}

				break;
			
			
				

			// -----------------------
			// チュートリアル待ち
			case ePhase.Tutorial_Init:
				// Runs the AC_01 tutorial only when it has not been seen; the next phase waits
				// until no tutorial is running.
				TutorialManager.SetReqDialog(eTutorialLabel.AC_01, false, false, true);
				phase_ = ePhase.Tutorial_Wait;
				break;
				
			case ePhase.Tutorial_Wait:
				if( !TutorialManager.IsExecAny() )
				{
					// The yes/no dialog is answered in receiveButtonMessage, which acts only while
					// phase_ is GotoFaceBookCoop.
					SetDialogMessage(GameCommon.FB_FRIEND_COOPERATION);
					SetDialogMessage_YN(
						Message.Instance.getMessage("common", 2),
						Message.Instance.getMessage("common", 42));
					SetDialog( true , true );

					phase_ = ePhase.GotoFaceBookCoop;
				}
				break;

			// FaceBook連携での遷移を待つ
			case ePhase.GotoFaceBookCoop:
				// Idle here; only the dialog answers in receiveButtonMessage leave this phase.
				break;
			
			case ePhase.Wait:	
				// Wait only refreshes the page arrows; the user's button presses drive the other
				// changes.
				updateCursor();
				break;
			
			// -------------
			case ePhase.Friend_NetInit:
				SystemRoot.Network_Ctrl_.FriendListAll( 2 );
				phase_ = ePhase.Friend_NetWait;
				break;
				
			case ePhase.Friend_NetWait:
				if( SystemRoot.Network_Ctrl_.NetworkConnect_END() )
				{
					FriendData.SetList(
						SystemRoot.Network_Ctrl_.paramReceiveFriendListAll.friend ,
						FriendData.eType.eFriendDoor );

					// As in the random path, a true result means assets are still loading and the
					// doors are built in Friend_AssetWait.
					if( initAsset() )
					{
						phase_ = ePhase.Friend_AssetWait;
						break;
					}
					else
					{
						SystemRoot.SetLoadingObjectActive( false );
						CreateFriend();
						phase_ = ePhase.Wait;
					}
				}
				break;
				
			case ePhase.Friend_AssetWait:
				if( !checkAssetLoadError() )break;
				
				if( !SystemRoot.AssetManagerScript.IsRequestEndAll() )break;

				SystemRoot.SetLoadingObjectActive( false );
				CreateFriend();
				phase_ = ePhase.Wait;

				break;
			

			// Random and Friend only pass through here, so ChangePhase can clear the rooms and the
			// network fetch starts on the next update.
			case ePhase.Random:
				phase_ = ePhase.Random_NetInit;
				break;

			case ePhase.Friend:
				phase_ = ePhase.Friend_NetInit;
				break;

			// Admin and JoinRoom do nothing on update; JoinRoom also makes receiveButtonMessage
			// ignore all input.
			case ePhase.Admin:	// お知らせ画面
				break;

			case ePhase.JoinRoom:	//他人の部屋へ
				break;
				
			// ステージセレクトへ上げる読み込み
			case ePhase.GotoGiftStageSelect_NetInit:
				// Requests event world info; StageAssetDL_Init then reads the current gift event
				// through EventListMng and UserInfo.
				SystemRoot.Network_Ctrl_.MapWorldInfo( WorldInfo.eWorldType.Event );
				phase_ = ePhase.GotoGiftStageSelect_NetWait;
				break;

			// ステージセレクトへ上げる読み込み
			case ePhase.GotoGiftStageSelect_NetWait:
				if( SystemRoot.Network_Ctrl_.NetworkConnect_END() )
				{
					phase_ = ePhase.StageAssetDL_Init;
				}
				break;
			
			case ePhase.StageAssetDL_Init:
				{
					// 今のイベントの取得
					EventInfo eventInfo_ = EventListMng.GetGiftEvent_OnlyOne();
					// With no current gift event, or no world info for it, the player gets the
					// event-ended dialog instead of the stage select.
					if( eventInfo_ != null )
					{
						// プレイデータの作成
						UserInfo.PlayWorld = eventInfo_.WorldID;
						UserInfo.PlayWorldType =  WorldInfo.eWorldType.Event;
						UserInfo.PlayEvent = eventInfo_.EventID;
						
						// 存在チェック
						if( UserInfo.GetWorldInfo( UserInfo.PlayWorld, UserInfo.PlayWorldType, UserInfo.PlayEvent ) == null )
						{
							// おわり
							phase_ = ePhase.EventEnd_Dialog_Init;
						}
						else
						{
							// リストの取得
							string[] names = AssetManager.getPlayWorldAssetNameList();
							// A load is started only when the play world names some assets;
							// otherwise StageAssetDL_Wait moves on once IsRequestEndAll reports
							// true.
							if ( names != null && names.Length > 0 )
							{
								SystemRoot.AssetManagerScript.AssetBandleDataLoad( names , true, true);
							}
							
							phase_ = ePhase.StageAssetDL_Wait;
						}
						
					}
					else
					{
						// おわり
						phase_ = ePhase.EventEnd_Dialog_Init;
					}
				}
				break;
				
			case ePhase.StageAssetDL_Wait:
				if( SystemRoot.AssetManagerScript.IsRequestEndAll() )
				{
					// The scene change is requested only after the stage assets are loaded.
					SystemRoot.SceneManagerScript.sendMessage( SceneManager.eSendMessage.ChangeScene, define.eScenes.StageSelect );
					phase_ = ePhase.End;
					
				}
				break;

			case ePhase.EventEnd_Dialog_Init:
				// ダイヤログ表示
				CreateCommonDialog( Message.Instance.getMessage("eventui", 14), null);
				phase_ = ePhase.EventEnd_Dialog_Wait;
				break;

			case ePhase.EventEnd_Dialog_Wait:
				// phase_ goes back to Wait on this update either way; Dialog_ is destroyed here
				// only when it is no longer open, and otherwise stays until CreateCommonDialog
				// replaces it.
				if( !Dialog_.isOpen() )
				{
					Dialog_.Destroy();		// 表示が消えるため消す。
					Dialog_ = null;
				}
				phase_ = ePhase.Wait;
				break;
		}

	}


	//---------------------------------
	// フェードしながらシーンを変更
	//---------------------------------
	private void forceSceneChange( define.eScenes scene, FadeScreen.eType fadeType=FadeScreen.eType.BLACK)
	{
		// The scene and the fade type travel together as an object array in the ForceChangeScene
		// message.
		sendMessage( SceneManager.eSendMessage.ForceChangeScene,new object[]{scene, fadeType} );
	}
	
	
	//-------------------------------
	// アセットのダウンロード
	//-------------------------------
	private bool initAsset()
	{
		// 必要なアセット郡の取得
		List<string> names = new List<string>();
		List<FriendData.Data> doors = null;
		// The door list is chosen from the current phase, so this must be called from
		// Random_NetWait or Friend_NetWait; from any other phase it loads nothing and returns
		// false.
		switch(phase_)
		{
		case ePhase.Random_NetWait:
			doors = FriendData.randomList_;
			break;
		case ePhase.Friend_NetWait:
			doors = FriendData.friendDoorList_;
			break;
		}
		if( doors == null ) return false;

		// ドアのアセットのみ、重複したドア検知する
		List<int> doorIDList = new List<int>();
		for( int i = 0; i < doors.Count; i++ )
		{
			if (doorIDList.Contains(doors[i].door))
			{
				continue;
			}
			else
			{
				doorIDList.Add(doors[i].door);
			}
		}
		
		names.AddRange( SystemRoot.AssetManagerScript.getFurnitureAssetNames( doorIDList) );
		
		// 共通のアセット
		names.Add("decoration");
		
		// アセットの読み込み
		SystemRoot.AssetManagerScript.AssetBandleDataLoad(names.ToArray() , false , true );
		
		// The loading overlay is shown here and hidden by the caller once the doors are built.
		SystemRoot.SetLoadingObjectActive( true );
		if( AssetErrorDialog_ != null ) AssetErrorDialog_.Destroy();
		// Returns true only if some requested asset is not loaded yet, which sends the caller to
		// an AssetWait phase.
		return !SystemRoot.AssetManagerScript.IsAssetsLoaded( names.ToArray() );
	}
	
	//--------------------------------
	// エラーのチェック
	//--------------------------------
	private bool checkAssetLoadError()
	{
		if (AssetErrorDialog_ != null )
		{
			// Once the player closes the dialog, the error state and pending requests are reset
			// and the tips stop; false is still returned, so the check runs again on the next
			// update.
			if( AssetErrorDialog_.Result == CommonDialog.eResult.CLOSE)
			{
				AssetErrorDialog_.Destroy();
				AssetErrorDialog_ = null;
				SystemRoot.AssetManagerScript.errorRefresh();
				SystemRoot.AssetManagerScript.resetRequestLoad();
				SystemRoot.TipsScript.StopTips();
			}
			return false;
		}
		else if( SystemRoot.AssetManagerScript.isError )
		{
			if( AssetErrorDialog_ != null )AssetErrorDialog_.Destroy();
			AssetErrorDialog_ = SystemRoot.AssetManagerScript.CreateCommonDialog("データの読み込みに失敗しました。");
			return false;
		}
		return true;
	}
	
		//------------------------------
	// 破棄
	//------------------------------
	public override bool isEnd(){return base.isEnd();}
	public override void release()
	{
		if(isRemoveGiftStageFlag)
		{
			Common.Flag.Remove( Common.eFlag.GIFT_STAGE_04_WILL_LEAD );
		}
		
		// Removes the admin child manager if the scene ends while the panel is open.
		if( childManager_ != null ){
			
			childManager_.RemoveManage();
			childManager_ = null;
		}
		
		base.release();
	}

	// =================================================================================================
	// 内部処理
	// =================================================================================================
	/// <summary>SE再生</summary>
	private void playSE( SoundManager.eSe seId )
	{
		SystemRoot.SoundManagerScript.SePlay( seId, 1.0f );
	}

	/// <summary>ボタンのサウンドエフェクトを再生</summary>
	private void playButtonSound( eButtonIdFriend btnId )
	{
		// Buttons not listed here, such as GoStageSelect, play no sound from this switch.
		switch( btnId )
		{
		case eButtonIdFriend.Random:
		case eButtonIdFriend.Friend:
		case eButtonIdFriend.Reload:
		case eButtonIdFriend.Dialog_Yes:
		case eButtonIdFriend.Dialog_Close:
			playSE( SoundManager.eSe.BUTTON_INPUT );
			break;
			
		case eButtonIdFriend.Home:
		case eButtonIdFriend.Dialog_No:
			playSE( SoundManager.eSe.BUTTON_CANCEL );
			break;

		case eButtonIdFriend.Admin:
			playSE( SoundManager.eSe.WINDOW_OPEN );
			break;
		}
		// A door button plays both the input sound and the door-open sound.
		if((int)btnId >= (int)eButtonIdFriend.RoomOffset)
		{
			playSE( SoundManager.eSe.BUTTON_INPUT );
			playSE( SoundManager.eSe.START_DOOR_OPEN );
		}
	}
	
	public override void receiveButtonMessage(int sceneId,int buttonId,int subId)
	{
		// Once a room is being joined, every button is ignored until the scene changes.
		if( phase_ == ePhase.JoinRoom ) return;

		// ボタンメッセージを子供に手渡す
		if( childManager_ != null )
		{
			// With the admin panel open, the child sees the message first: Admin closes the panel
			// and stops here, Random and Friend close it and then go on to normal handling, Home
			// goes on unchanged, and any other ID stops here.
			childManager_.receiveButtonMessage( sceneId, buttonId, subId );
			switch((eButtonIdFriend)buttonId)
			{
				case eButtonIdFriend.Admin:	//管理者以外が閉じるボタンを押したらこの画面を閉じる
				{
					playSE( SoundManager.eSe.BUTTON_CANCEL );
					CloseAdmin();
					return;
				}
				case eButtonIdFriend.Random:
				case eButtonIdFriend.Friend:
					CloseAdmin();
					break;
				case eButtonIdFriend.Home:
					break;
				default:
					return;
			}
		}

		// IsDialog checks the dialog's active state; while it is shown, only Yes and No during
		// GotoFaceBookCoop do anything, and other buttons only get their sound.
		if( IsDialog() )
		{
			switch( (eButtonIdFriend)buttonId )
			{
			case eButtonIdFriend.Dialog_Yes:
				// 	フェイスブック連携のスタート
				if(phase_ == ePhase.GotoFaceBookCoop )
				{
					sendMessage( SceneManager.eSendMessage.ChangeScene, define.eScenes.Decoration );
					Common.Flag.Set( Common.eFlag.DECO_FACEBOOK );
					Common.Flag.Remove( Common.eFlag.GIFT_STAGE_04_WILL_LEAD );
				}
				break;
			case eButtonIdFriend.Dialog_No:
				// フェイスブック連携のスキップ
				if(phase_ == ePhase.GotoFaceBookCoop )
				{
					// ダイヤログを消して待機へ戻る
					SetDialog( false );
					phase_ = ePhase.Wait;
				}
				break;
			default:
				break;
			}
		}
		else
		{
			// ボタン通知で処理を分岐
			if(buttonId >= (int)eButtonIdFriend.RoomOffset)
			{
				// For example, ID 100002 gives room index 2.
				int roomIndex = (int)buttonId - (int)eButtonIdFriend.RoomOffset;
				JoinRoom(roomIndex);

				// Returns early so the common playButtonSound call below does not play the door
				// sounds a second time.
				playButtonSound( (eButtonIdFriend)buttonId );
				return;
			}

			switch( (eButtonIdFriend)buttonId )
			{
				case eButtonIdFriend.Random:
					ChangePhase( ePhase.Random );
					break;
				case eButtonIdFriend.Friend:
					ChangePhase( ePhase.Friend );
					break;
				case eButtonIdFriend.Admin:
					OpenAdmin();
					break;
				case eButtonIdFriend.Reload:
					// Reload sets phase_ directly instead of calling ChangePhase; the old doors
					// are still cleared when InitRooms runs after the new fetch.
					phase_ = ePhase.Random;
					break;
				case eButtonIdFriend.Home:
					sendMessage( SceneManager.eSendMessage.ChangeScene, define.eScenes.Decoration );
					break;
				case eButtonIdFriend.GoStageSelect:
					ChangePhase( ePhase.GotoGiftStageSelect_NetInit );
					break; 
			}
		}
		
		playButtonSound( (eButtonIdFriend)buttonId );
	}

	private void JoinRoom( int roomIndex )
	{
		// An index past the end of roomList_ is ignored, leaving the phase unchanged.
		if ( roomList_.Count <= roomIndex ) return;

		phase_ = ePhase.JoinRoom;
		FriendRoom.UserId = roomList_[roomIndex];
		FriendData.MoveRoomData = FriendData.GetUserData(FriendRoom.UserId,
			( selectMode_ == eSelectMode.Random ) ? FriendData.eType.eRandom : FriendData.eType.eFriendDoor );
		FriendRoom.RoomId = FriendData.MoveRoomData.room_id;

		// ドアを開けるアニメーション
		doorList_[roomIndex].PlayDoorAnim();

		//友達の部屋へ、移動する前に座標を保持しておく
		sendMessage( SceneManager.eSendMessage.ChangeScene, define.eScenes.FriendRoom );
		// Keeps the gift stage flag alive through release, because the player is going to a
		// friend's room.
		isRemoveGiftStageFlag = false;

		SaveFriend_door_Pos();
	}

	// コンボボックスのランプを更新
	private void updateLamp( eSelectMode next )
	{
		// Repeating the current mode does nothing, so prevSelectMode_ is not overwritten with the
		// same value.
		if( selectMode_ == next ) return;
		
		// モードを更新（マルチボタン、SAVEデータ内の番号が変わってしまうので変更したとき以外にライトの変更をしない様に
		prevSelectMode_ = selectMode_;
		selectMode_ = next;

		// ライトを更新
		for( int i = 0; i < buttonLamp_.Length; i++ )
		{
			// Lamp i is lit only when i equals the mode; Admin (2) lights buttonLamp_[2] and turns
			// off the other two.
			buttonLamp_[i].SetActive( selectMode_ == (eSelectMode)i );
		}
	}

	void ChangePhase( ePhase phase )
	{
		// Asking for the current phase again does nothing, so the rooms are not cleared.
		if( phase == phase_ ) return;
		
		// This acts on the phase being left; leaving Friend disables the reload button.
		switch( phase_ )
		{
		case ePhase.Random:
			break;
		case ePhase.Friend:
			{
				// 選択不可にする、CSみたいにセーブして復帰時に色変換も試したけどuibotanはまず切り替えとかの関数もないので
				getChildObject((int)eObject.BUTTON_RELOAD).GetComponent<UIButton>().isEnabled = false;
				break;
			}
		}

		// The current doors are removed before the new phase starts its fetch.
		ClearRooms();
		phase_ = phase;
		
	}
	
	void InitRooms( List<FriendData.Data> doors )
	{
		ClearRooms();

		GameObject doors_base = getChildObject((int)eObject.FRIEND_DOORS_BASE);

		// 下地のドアから1ページあたりの表示数を算出
		var doorsPerPage = doors_base.GetComponentsInChildren<FriendDoor>(true).Length;

		if (doorsPerPage <= 0) return;

		// ページ数を算出
		pageMax_ = Mathf.CeilToInt((float)doors.Count / doorsPerPage);

		UIGrid grid = getChildObject((int)eObject.FRIEND_DOORS_GRID).GetComponent<UIGrid>();

		int doorsNum = 0;

		// ページ分のドアリストをつくる
		for ( int page = 0; page < pageMax_; page++ )
		{
			GameObject pageDoors = Object.Instantiate( doors_base,Vector3.zero,Quaternion.identity ) as GameObject;

			grid.AddChild(pageDoors.transform);
			pageDoors.transform.localScale = Vector3.one;
			pageDoors.SetActive( true );

			var doorScripts = pageDoors.GetComponentsInChildren<FriendDoor>(true);

			// ドアにデータを与えて初期化する
			foreach( FriendDoor door in doorScripts )
			{
				if( doors.Count > doorsNum)
				{
					// The button ID carries the door's index, which receiveButtonMessage turns
					// back into an index into roomList_.
					int _buttonId_ = doorsNum + (int)eButtonIdFriend.RoomOffset;
					door.Init( _buttonId_, doors[doorsNum].name,doors[doorsNum].nameFB,doors[doorsNum].idFB_,
						doors[doorsNum].door, doors[doorsNum].accessory );
					roomList_.Add( doors[doorsNum].user_id );
					doorList_.Add(door);
				}
				else
				{
					// ドア数名に満たない場合は表示をしない様にする
					door.gameObject.SetActive(false);
				}
				// The counter also advances for hidden slots, but those slots add nothing to the
				// lists, so the indices stay in line with roomList_.
				doorsNum++;
			}
		}

		// 子供のドアを整頓
		grid.Reposition();
		grid.enabled = true;

		// スクロールビューの位置を先頭に戻す
		UIScrollView scroll_view = getChildObject((int)eObject.FRIEND_DOORS).GetComponent<UIScrollView>();
		// Each rebuild starts the scroll view at the first page.
		scroll_view.ResetPosition();
	}

	
	void updateCursor()
	{
		// The page arrows are updated only in friend mode, and only when there is more than one
		// page.
		if( selectMode_ != eSelectMode.Friend ) return;
		
		if( pageMax_ > 1 )
		{
			UIScrollView scroll_view = getChildObject((int)eObject.FRIEND_DOORS).GetComponent<UIScrollView>();

			// また押しカンの表示切替
			float flag = 1.0f / pageMax_;
			getChildObject( (int)eObject.FRIEND_CURSOR_L ).SetActive( scroll_view.horizontalScrollBar.value > flag );
			getChildObject( (int)eObject.FRIEND_CURSOR_R ).SetActive( scroll_view.horizontalScrollBar.value < (1.0f - flag) );
		}
	}

	void ClearRooms()
	{
		roomList_.Clear();
		doorList_.Clear();

		UIGrid grid = getChildObject((int)eObject.FRIEND_DOORS_GRID).GetComponent<UIGrid>();
		foreach( Transform doors in grid.transform )
		{
			doors.gameObject.SetActive( false );
			// The page is deactivated first because Destroy takes effect only at the end of the
			// frame, and this makes the old doors disappear at once.
			Object.Destroy( doors.gameObject );
		}
	}

	void CreateRandom()
	{
		// Random mode resets the saved scroll position, so the next friend list built by
		// CreateFriend starts at the origin.
		UserInfo.Friend_dr_localPosition = new Vector3(0,0,0);
		UserInfo.Friend_dr_clipOffset = new Vector2(0,0);
		//読み込み後にボタンを選択可能にする
		getChildObject((int)eObject.BUTTON_RELOAD).GetComponent<UIButton>().isEnabled = true;

		InitRooms( FriendData.randomList_ );

		// また押しカンの表示切替
		getChildObject( (int)eObject.FRIEND_CURSOR ).SetActive( false );
		// Random results do not scroll.
		getChildObject( (int)eObject.FRIEND_DOORS ).GetComponent<UIScrollView>().enabled = false;	// スクロール可否
		updateLamp( eSelectMode.Random );
	}
	
	void CreateFriend()
	{
		//ページの読み込みが終わったら選択不可にする
		getChildObject((int)eObject.BUTTON_RELOAD).GetComponent<UIButton>().isEnabled = false;

		getChildObject( (int)eObject.FRIEND_DOORS ).GetComponent<UIScrollView>().enabled = true;	// スクロール可否
		InitRooms( FriendData.friendDoorList_ );

		// また押しカンの表示切替
		getChildObject( (int)eObject.FRIEND_CURSOR ).SetActive( pageMax_ > 1 );
		
		// 初期化
		GameObject view_object = GameObject.Find("friend_dr_view");
		// Restores the position saved by SaveFriend_door_Pos or reset by CreateRandom.
		view_object.transform.localPosition = UserInfo.Friend_dr_localPosition;
		view_object.GetComponent<UIPanel>().clipOffset = UserInfo.Friend_dr_clipOffset;

		updateLamp( eSelectMode.Friend );
	}

	void OpenAdmin()
	{
		// Only one admin panel can be open at a time.
		if( childManager_ != null ) return;
		
		// Saves the scroll position before the panel opens.
		SaveFriend_door_Pos();

		getChildObject( (int)eObject.FRIEND_ADMIN ).SetActive(true);
	
		FriendAdmin admin = new FriendAdmin();
		admin.setupObject( define.eManages.FRIEND_ADMIN, getChildObject((int)eObject.FRIEND_ADMIN) );
		childManager_ = admin;

		// 選択不可にする、CSみたいにセーブして復帰時に色変換も試したけどuibotanはまず切り替えとかの関数もないので
		getChildObject((int)eObject.FRIEND_CURSOR).SetActive( false );
		getChildObject((int)eObject.BUTTON_RELOAD).GetComponent<UIButton>().isEnabled = false;
		getChildObject((int)eObject.BUTTON_RANDOM).GetComponent<UIButton>().isEnabled = false;
		getChildObject((int)eObject.BUTTON_FRIEND).GetComponent<UIButton>().isEnabled = false;
		updateLamp( eSelectMode.Admin );
	}
	
	bool CloseAdmin()
	{
		// With no child manager, only the lamp is restored; the buttons are left as they are.
		getChildObject((int)eObject.FRIEND_ADMIN).SetActive(false);
		if( childManager_ == null )
		{
			updateLamp(prevSelectMode_);
			return true;
		}
		
		childManager_.RemoveManage();
		childManager_ = null;

		// 選択可能にする、CSみたいにセーブして復帰時に色変換も試したけどuibotanはまず切り替えとかの関数もないので
		getChildObject((int)eObject.BUTTON_RANDOM).GetComponent<UIButton>().isEnabled = true;
		getChildObject((int)eObject.BUTTON_FRIEND).GetComponent<UIButton>().isEnabled = true;

		// ランダム選択時しか選択できない
		if( prevSelectMode_ == eSelectMode.Random )
		{
			getChildObject((int)eObject.BUTTON_RELOAD).GetComponent<UIButton>().isEnabled = true;
		}
		updateLamp( prevSelectMode_ );
		return true;
	}


	/// <summary>与えられた配列から指定個数のランダムな要素を取得する</summary>
	private List<T> ArrayRandMulti<T>( List<T> array, int num )
	{
		var ret = new List<T>();
		// Works on a copy, so the caller's list is unchanged, and removes each picked item so it
		// cannot be picked twice; at most num items come back.
		var arr = new List<T>(array);
		int restNum = arr.Count;
		int targetNum = Mathf.Min( num, restNum );
		for ( int i = 0; i < targetNum; i++ )
		{
			int idx = Random.Range(0,restNum-1);
			ret.Add(arr[idx]);
			arr.RemoveAt(idx);
			--restNum;
		}
		return ret;
	}
	
	//家の座標を保存する
	void SaveFriend_door_Pos()
	{
		// The scroll position is saved only if the view object is found by this name.
		GameObject view_object = GameObject.Find("friend_dr_view");
		if(view_object!=null)
		{
			UserInfo.Friend_dr_localPosition = view_object.transform.localPosition;
			UserInfo.Friend_dr_clipOffset = view_object.GetComponent<UIPanel>().clipOffset;
		}
	}

	
	// ================================
	// ダイヤログ周りの関数
	// ================================
	bool IsDialog(){ return getChildObject((int)eObject.DIALOG_PARENT).activeSelf;}
	/// <summary>
	/// bYN shows either the Yes/No pair or the Close button; hiding the dialog leaves the button
	/// states as they were.
	/// </summary>
	void SetDialog( bool bAppear , bool bYN = true){

		// YNで分ける
		if(bAppear){
			getChildObject((int)eObject.DIALOG_YES).SetActive( bYN );
			getChildObject((int)eObject.DIALOG_NO).SetActive( bYN );
			getChildObject((int)eObject.DIALOG_CLOSE).SetActive( !bYN );
		}
		getChildObject((int)eObject.DIALOG_PARENT).SetActive( bAppear );
	}
	
	/// <summary>YNダイヤログに表示するラベルを設定します。</summary>
	void SetDialogMessage_YN(string strY, string strN)
	{
		UILabel temporary = null;
		temporary = getChildObject((int)eObject.DIALOG_YES_MESSAGE).GetComponent<UILabel>();
		// The text is set only if the label component exists.
		if(temporary)temporary.text = strY;

		temporary = getChildObject((int)eObject.DIALOG_NO_MESSAGE).GetComponent<UILabel>();
		if(temporary)temporary.text = strN;

	}

	/// <summary>Closeダイヤログに表示するラベルを設定します。</summary>
	void SetDialogMessage_OK(string strOK)
	{
		UILabel temporary = null;
		temporary = getChildObject((int)eObject.DIALOG_CLOSE_MESSAGE).GetComponent<UILabel>();
		if(temporary)temporary.text = strOK;
	}

	/// <summary>すべてのダイヤログに表示するラベルを設定します。</summary>
	void SetDialogMessage( string strMessage )
	{
		UILabel temporary = null;
		temporary = getChildObject((int)eObject.DIALOG_MESSAGE).GetComponent<UILabel>();
		if(temporary)temporary.text = strMessage;
	}


	/// <summary>共通ダイアログ1</summary>
	void CreateCommonDialog(string mes, GameObject parent = null)
	{
		// Any earlier dialog is destroyed first, so only one common dialog is open at a time.
		if( Dialog_ != null )Dialog_.Destroy();

		// 親設定
		if( parent == null )parent = getGameObject();


		Dialog_ = GameCommon.CreateCommonDialogClose( string.Empty, mes, parent, true, parent.layer);
	}
}
