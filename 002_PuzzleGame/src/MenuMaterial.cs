/*
 * Drives a menu screen that lists owned furniture materials one group per page, lets the player
 * sell a chosen amount through a four-digit drum dialog, and can send the player to the stage
 * where a material drops. update() runs a phase machine: it loads world assets, optionally
 * requests open-stage info for the normal map and then for each event, builds materialData_, and
 * settles in SELECT. In SELECT, SwipeCheck and MaterialSellUpdate run each frame, and the
 * sub-phase subPhase_ moves through the sell dialog, the confirmation dialog, the sell request and
 * the cell refresh. Button presses from receiveButtonMessage only set fields such as
 * dialogResult_, selectId_ or phase_, and update() reacts to them on a later frame. matDataInfo_
 * maps an integer index to each displayed cell, and that same index is the subId carried by the
 * cell's buttons.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Furniture;

public class MenuMaterial : ManageObject
{
	#region フィールドメンバ
	/// <summary>
	/// Top-level screen phase stepped by update(); ReturnMemu and STAGE_GO_BUT also write it.
	/// </summary>
	private ePhase phase_;
	/// <summary>
	/// Holds an eMatSellPhase stored as int, read by MaterialSellUpdate and used by
	/// receiveButtonMessage to decide whether input is accepted.
	/// </summary>
	private int subPhase_;

	/// <summary>
	/// Key into matDataInfo_ of the material chosen for selling, taken from an ITEM button's subId;
	/// the sell dialog callbacks and the sell request read it.
	/// </summary>
	private int selectId_		= -1;
	/// <summary>
	/// Current page of the main list; each page shows one group from CreateGroupObject, so it runs
	/// from 0 to pageMax_ - 1.
	/// </summary>
	private int pageNo_;
	/// <summary>
	/// Current six-item page of the stage-material dialog, reset to 0 each time that dialog opens.
	/// </summary>
	private int dialogPageNo_;
	private int worldId_ = -1;
	private int stageId_ = -1;
	private int eventId_ = -1;
	/// <summary>
	/// Set once the world-info request for the chosen stage has finished; ReturnMemu clears it.
	/// </summary>
	private bool isGoStage_;
	
	/// <summary>
	/// Holds the owned count, the amount picked on the drums and the per-digit maximum for the open
	/// sell dialog.
	/// </summary>
	private DialogData dialogData_		= new DialogData();
	/// <summary>
	/// Written by the YES and NO buttons and consumed and cleared by MaterialSellUpdate on the next
	/// frame.
	/// </summary>
	private eDialogType dialogResult_	= eDialogType.NONE;
	/// <summary>
	/// One drum per decimal digit of the sell amount: ones, tens, hundreds and thousands.
	/// </summary>
	private DramRollData dramCache01	= new DramRollData();
	private DramRollData dramCache10	= new DramRollData();
	private DramRollData dramCache100	= new DramRollData();
	private DramRollData dramCache1000	= new DramRollData();

	private UISprite dialogSprite_		= null;
	private UISprite dialogColorIcon_	= null;
	private UILabel dialogNumLabel_		= null;
	private UILabel dialogGoldLabel_	= null;
	private UILabel dialogNameLabel_	= null;
	private GameObject dialogNewIcon_	= null;
	private UIScrollView itemView_		= null;
	private UIButton stageMatButton_	= null;

	/// <summary>
	/// Material list rebuilt from FurnitureDataMaker once stage info is ready; CreateGroupObject
	/// splits it into pages.
	/// </summary>
	private List<FurnitureMaterialData> materialData_					= new List<FurnitureMaterialData>();
	/// <summary>
	/// Holds at most one entry, slot 0, describing the page currently built.
	/// </summary>
	private List<GroupMatData> matGroupDataInfo_						= new List<GroupMatData>();
	/// <summary>
	/// Maps a cell index to its MatData for both the main page and the dialog page; entries are
	/// overwritten when a page is rebuilt with the same index.
	/// </summary>
	private Dictionary<int,MatData>	matDataInfo_ = new Dictionary<int, MatData>();

	/// <summary>
	/// Child object names loaded by setChildObjectList; position n must name the object that
	/// eObjects member n stands for, so both lists have 41 entries in the same order.
	/// </summary>
	private string[] objectNameList = new string[]
	{
		"sozai_kanri_scrollview",
		"sozai_kanri_page_box_button1",
		"sozai_kanri_dialog_panel",
		"sozai_kanri_final_dialog_panel",
		"sozai_kanri_s_ra_center",
		"sozai_kanri_dialog_yesbutton",
		"sozai_kanri_dialog_nobutton",
		"finalindorsement_nobutton",
		"finalindorsement_yesbutton",
		"sozai_kanri_item_box_set_item",
		"sozai_kanri_item_box_set_item_count",
		"sozai_kanri_item_box_set_item_txt",
		"f_set_sell_dialog_gold_count_txt",
		"sozai_kanri_dialog_new",
		"drams_scrollview_0001",
		"drams_scrollview_0010",
		"drams_scrollview_0100",
		"drams_scrollview_1000",
		"sozai_kanri_item_all_select",
		"sozai_kanri_s_ra_item_box_set",
		"sozai_kanri_dialog_item_scrollview",
		"sozai_kanri_item_",
		"sozai_kanri_dialog_item_child",
		"sozai_kanri_box_col",
		"sozai_kanri_color_icon",
		"sozai_kanri_item_l_button",
		"sozai_kanri_item_r_button",
		"sozai_kanri_dialog_l_button",
		"sozai_kanri_dialog_r_button",
		"box_button_txt",
		"box_button_off_txt",
		"f_set_sell_select_dialog_box_txt",
		"f_set_sell_select_dialog_box2_txt",
		"f_set_sell_dialog_box_txt",
		"f_set_sell_dialog_nobutton_txt",
		"f_set_sell_dialog_yesbutton_txt",
		"finalindorsement_nobutton_txt",
		"finalindorsement_yesbutton_txt",
		"cancel_button_txt",
		"swipe_col",
		"dialog_swipe_col",
	};

	/// <summary>
	/// Event IDs that still need an open-stage request; eventIdListIndex_ walks through them one
	/// request at a time.
	/// </summary>
	private List<int> eventIDList_;
	private int eventIdListIndex_;
	/// <summary>
	/// Number of groups, and so of main pages, set by SetupUIObject.
	/// </summary>
	private int pageMax_;

	/// <summary>
	/// Current clone of the page template under the scroll view; SetupUIObject destroys and
	/// recreates it on each page change.
	/// </summary>
	private GameObject panelObj_		= null;
	/// <summary>
	/// Current clone of the six-slot dialog template; SRDialogSetup and SetupUIObject destroy it
	/// before building a new one.
	/// </summary>
	private GameObject dialogSRObj_		= null;
	/// <summary>
	/// Page count of the stage-material dialog, computed in SRDialogSetup as the SR item count
	/// divided by 6 plus 1.
	/// </summary>
	private int dialogPageMax_;
	#region テキスト処理
	CommonDialog Dialog_;
	#endregion
	#endregion

	#region プロパティ
	public bool isGoStage
	{
		get { return isGoStage_; }
		set { isGoStage_ = value; }
	}
	public int worldId
	{
		get { return worldId_; }
		set { worldId_ = value; }
	}
	public int stageId
	{
		get { return stageId_; }
		set { stageId_ = value; }
	}
	public int eventId
	{
		get { return eventId_; }
		set { eventId_ = value; }
	}
	/// <summary>
	/// World type of the material picked with STAGE_GO_BUT, set together with worldId, stageId and
	/// eventId.
	/// </summary>
	public WorldInfo.eWorldType WorldType { get; private set; }
	#endregion
	/// <summary>
	/// メニューに戻る
	/// </summary>
	public void ReturnMemu()
	{
		// Ends any swipe in progress, shows the screen again and hides BOX_COL, the blocker raised
		// when leaving for a stage, so input works again in SELECT.
		InputManager.Swipe.end();
		getGameObject().SetActive( true );
		getChildObject( (int)(eObjects.BOX_COL) ).SetActive( false );
		phase_ = ePhase.SELECT;
		isGoStage_ = false;
	}
	/// <summary>
	/// 初期化
	/// </summary>
	public override void initialize()
	{
		// Resolves objectNameList into the child list; every getChildObject call below depends on
		// this running first.
		setChildObjectList( objectNameList );
		getChildObject( (int)(eObjects.BOX_COL) ).SetActive( false );
		// Caches the sell dialog's widgets so SwitchDialogSell can fill them without looking them
		// up again.
		dialogSprite_		= getChildObject( (int)eObjects.DIALOG_MAT_ITEM ).GetComponent<UISprite>();
		dialogColorIcon_	= getChildObject( (int)eObjects.DIALOG_COLOR_ICON ).GetComponent<UISprite>();
		dialogNumLabel_		= getChildObject( (int)eObjects.DIALOG_COUNT_NUM ).GetComponent<UILabel>();
		dialogGoldLabel_	= getChildObject( (int)eObjects.DIALOG_SELL_GOLD ).GetComponent<UILabel>();
		dialogNameLabel_	= getChildObject( (int)eObjects.DIALOG_MAT_ITEM_NAME ).GetComponent<UILabel>();
		dialogNewIcon_		= getChildObject( (int)eObjects.DIALOG_NEW_ICON );

		// Each drum's scroll view is the named child itself, while its UIWrapContent and
		// UICenterOnChild sit on that child's first child.
		dramCache01.view	= getChildObject( (int)(eObjects.SELL_DIALOG_DRAM_01) ).GetComponent<UIScrollView>();
		dramCache10.view	= getChildObject( (int)(eObjects.SELL_DIALOG_DRAM_10) ).GetComponent<UIScrollView>();
		dramCache100.view	= getChildObject( (int)(eObjects.SELL_DIALOG_DRAM_100) ).GetComponent<UIScrollView>();
		dramCache1000.view	= getChildObject( (int)(eObjects.SELL_DIALOG_DRAM_1000) ).GetComponent<UIScrollView>();

		dramCache01.wrap	= getChildObject( (int)(eObjects.SELL_DIALOG_DRAM_01) ).transform.GetChild( 0 ).GetComponent<UIWrapContent>();
		dramCache10.wrap	= getChildObject( (int)(eObjects.SELL_DIALOG_DRAM_10) ).transform.GetChild( 0 ).GetComponent<UIWrapContent>();
		dramCache100.wrap	= getChildObject( (int)(eObjects.SELL_DIALOG_DRAM_100) ).transform.GetChild( 0 ).GetComponent<UIWrapContent>();
		dramCache1000.wrap	= getChildObject( (int)(eObjects.SELL_DIALOG_DRAM_1000) ).transform.GetChild( 0 ).GetComponent<UIWrapContent>();

		// When a drum settles on a digit label, UICenterOnChild raises onCenter, and the matching
		// onDram callback rewrites that digit of the sell amount.
		UICenterOnChild center = getChildObject( (int)(eObjects.SELL_DIALOG_DRAM_01) ).transform.GetChild( 0 ).GetComponent<UICenterOnChild>();
		dramCache01.center = center;
		if( center )	dramCache01.center.onCenter = onDram01;

		center = getChildObject( (int)(eObjects.SELL_DIALOG_DRAM_10) ).transform.GetChild( 0 ).GetComponent<UICenterOnChild>();
		dramCache10.center = center;
		if( center )	dramCache10.center.onCenter = onDram10;

		center = getChildObject( (int)(eObjects.SELL_DIALOG_DRAM_100) ).transform.GetChild( 0 ).GetComponent<UICenterOnChild>();
		dramCache100.center = center;
		if( center )	dramCache100.center.onCenter = onDram100;

		center = getChildObject( (int)(eObjects.SELL_DIALOG_DRAM_1000) ).transform.GetChild( 0 ).GetComponent<UICenterOnChild>();
		dramCache1000.center = center;
		if( center )	dramCache1000.center.onCenter = onDram1000;

		itemView_	= getChildObject( (int)eObjects.SCROLLVIEW ).GetComponent<UIScrollView>();

		// All three dialogs start hidden; SwitchDialogSell(false) also enables SWIPE_COL because
		// the stage-material dialog is inactive at this point.
		SwitchDialogStageMat( false );
		SwitchDialogConfirmation( false );
		SwitchDialogSell( false );

		// ボックスを右にずらす：背景が左にずれて見えるのを修正する。
		if( itemView_ )
		{
			itemView_.transform.localPosition = new Vector3(1f,0);
			 
			if( itemView_.panel != null )
				itemView_.panel.clipOffset = new Vector3(-1f,0);
		}

		// The stage button starts enabled with its "on" text; SetupUIObject later disables it on
		// kids pages.
		stageMatButton_	= getChildObject( (int)eObjects.STAGE_BUT ).GetComponent<UIButton>();
		SetupText();
		StageButtonEnable(true);
		getChildObject( (int)eObjects.PAGE_LEFT_BUT ).SetActive( false );
		getChildObject( (int)eObjects.PAGE_RIGHT_BUT ).SetActive( false );

		// スワイプの初期化
		InputManager.Swipe.initialize();
		// Swipes must travel 70 units to count; the collider is registered after initialize so it
		// stays in effect.
		InputManager.Swipe.setDistance( 70.0f );
		InputManager.Swipe.setCollider( getChildObject( (int)eObjects.SWIPE_COL ).GetComponent<BoxCollider>(), GameObject.Find( "DecorationRoot/Camera" ).GetComponent<Camera>() );

		// Starts the phase machine; the first update() moves to ASSET_INIT.
		phase_ = ePhase.INIT;
	}

	/// <summary>
	/// 更新
	/// </summary>
	public override void update()
	{
		// Each case does one step per frame; wait phases stay put until their condition holds.
		switch( phase_ )
		{
		case ePhase.INIT:
			phase_ = ePhase.ASSET_INIT;
			break;
		case ePhase.ASSET_INIT:
			Asset_Init();
			phase_ = ePhase.ASSET_WAIT;
			break;
		case ePhase.ASSET_WAIT:
			if( Asset_Wait() )
				phase_ = ePhase.STAGEINFO_NET_INIT;
			break;
		case ePhase.STAGEINFO_NET_INIT:
			// Stage info is requested only while CALL_STAGE_INFO is set, and the flag is removed
			// after all requests finish, so later openings skip the network.
			if(Common.Flag.Get( Common.eFlag.CALL_STAGE_INFO ))
				NetworkInit( eNetType.STAGE_INFO );
			phase_ = ePhase.STAGEINFO_NET_WAIT;
			break;
			
		case ePhase.STAGEINFO_NET_WAIT:
			// NetworkWait returns true while a request is still running, so the frame ends here
			// until it finishes.
			if( NetworkWait() )
				return;
			if(UserInfo.WorldList != null)
			{
				if(UserInfo.WorldList.Count > 1)
					getChildObject( (int)eObjects.PAGE_RIGHT_BUT ).SetActive(true);
			}
			if(Common.Flag.Get( Common.eFlag.CALL_STAGE_INFO ))
			{
				// Collects events that need their own open-stage request, skipping weekly entries
				// (EventID at or below sc_WeeklyEventID, or type WeeklyChallange) and events that
				// EventListMng does not know.
				eventIDList_ = new List<int>();
				WorldInfo[] list = UserInfo.EventWorldList.ToArray();
				EventInfo eventInfo = null;
				for( int i = 0; i < list.Length; i++ )
				{
					if( list[i].EventID <= EventInfo.sc_WeeklyEventID || list[i].Type == WorldInfo.eWorldType.WeeklyChallange ) continue;
					eventInfo = EventListMng.GetEventInfo( list[i].EventID );
					if( eventInfo == null ) continue;
					eventIDList_.Add( eventInfo.EventID );
				}
				eventIdListIndex_ = 0;
				// With events to query, requests run one per event; otherwise material data is
				// built right away.
				if( eventIDList_.Count > 0 )
				{
					phase_ = ePhase.STAGEINFO_EVENT_NET_INIT;
				}
				else
				{
					materialData_ = FurnitureDataMaker.Instance.CreateMaterialData();
					if(UserInfo.WorldList != null)
					{
						if(UserInfo.WorldList.Count > 1)
							getChildObject( (int)eObjects.PAGE_RIGHT_BUT ).SetActive(true);
					}
					Common.Flag.Remove( Common.eFlag.CALL_STAGE_INFO );
					phase_ = ePhase.SELECT;
				}
			}
			else
			{
				// Without the flag no request was sent, so material data is built from the info
				// already held.
				materialData_ = FurnitureDataMaker.Instance.CreateMaterialData();
				phase_ = ePhase.SELECT;
			}
			break;

		case ePhase.STAGEINFO_EVENT_NET_INIT:
			NetworkInit( eNetType.STAGE_INFO_EVENT );
			phase_ = ePhase.STAGEINFO_EVENT_NET_WAIT;
			break;
		case ePhase.STAGEINFO_EVENT_NET_WAIT:
			if( NetworkWait() ) return;
			// Moves to the next event; for example, with three event IDs the requests go out for
			// indexes 0, 1 and 2 before material data is built.
			eventIdListIndex_++;
			if( eventIdListIndex_ < eventIDList_.Count )
			{
				phase_ = ePhase.STAGEINFO_EVENT_NET_INIT;
			}
			else
			{
				materialData_ = FurnitureDataMaker.Instance.CreateMaterialData();
				if(UserInfo.WorldList != null)
				{
					if(UserInfo.WorldList.Count > 1)
						getChildObject( (int)eObjects.PAGE_RIGHT_BUT ).SetActive(true);
				}
				Common.Flag.Remove( Common.eFlag.CALL_STAGE_INFO );
				phase_ = ePhase.SELECT;
			}
			break;

		case ePhase.SELECT:
			// スワイプチェック
			SwipeCheck();
			// isClose_ ends the screen; otherwise the sell sub-phases run this frame.
			if( isClose_ )
			{
				phase_ = ePhase.END;
			}
			else
			{
				MaterialSellUpdate();
			}
			break;

		case ePhase.STAGE_GO_NET_INIT:
			NetworkInit( eNetType.WORLD_INFO );
			phase_ = ePhase.STAGE_GO_NET_WAIT;
			break;

		case ePhase.STAGE_GO_NET_WAIT:
			// Once world info arrives isGoStage_ is set and the phase stays here; ReturnMemu is
			// what brings the screen back to SELECT.
			if( NetworkWait() ) return;
			isGoStage_ = true;
			break;

		case ePhase.END:
			break;
		}
	}
	/// <summary>
	/// 終了待ちチェック
	/// </summary>
	public override bool isEnd()
	{
		// END is reached only from SELECT when isClose_ is set.
		return phase_ == ePhase.END;
	}
	/// <summary>
	/// 解放
	/// </summary>
	public override void release()
	{
		// Destroys the screen at once, then collects twice around WaitForPendingFinalizers so
		// objects freed by finalizers are also reclaimed before unused assets are unloaded.
		UnityEngine.Object.DestroyImmediate( getGameObject() );
		System.GC.Collect();
		System.GC.WaitForPendingFinalizers();
		System.GC.Collect();
		Resources.UnloadUnusedAssets();
		base.release();
	}
	/// <summary>
	/// アセット初期化
	/// </summary>
	private void Asset_Init()
	{
		// Gathers the asset names of every world in UserInfo.WorldList, skipping null worlds and
		// worlds without a list, and loads them in one request.
		List<string>	namelist = new List<string>();
		List<WorldInfo> worldList = UserInfo.WorldList;
		string[]		assetlist = null;
		for( int i = 0; i < worldList.Count; i++ ){
			if( worldList[i] == null )
				continue;
			assetlist = AssetManager.getWorldAssetNameList( worldList[i].WorldID, worldList[i].Type, worldList[i].EventID );
			if( assetlist == null )
				continue;
			for( int j = 0; j < assetlist.Length; j++ )
				AssetManager.AddAssetNameToList( assetlist[j], namelist );
		}
		// No load request is sent when there are no names, and Asset_Wait then only has to wait
		// for any pending requests and tips.
		if( namelist.Count > 0 )
			SystemRoot.AssetManagerScript.AssetBandleDataLoad(namelist.ToArray(),true,true);
	}
	/// <summary>
	/// アセット待ち
	/// </summary>
	private bool Asset_Wait()
	{
		// Ready only when every asset request and the tips load have finished.
		if( SystemRoot.AssetManagerScript.IsRequestEndAll() == false  )
			return false;
		if( SystemRoot.TipsScript.IsLoadEnd() == false )
			return false;
		return true;
	}
	/// <summary>
	/// 素材売る処理
	/// </summary>
	private void MaterialSellUpdate()
	{

		// subPhase_ is kept as an int and cast here; ChangePhase sets it back to INIT when the
		// screen phase changes.
		switch( (eMatSellPhase)subPhase_ )
		{
		case eMatSellPhase.INIT:
			subPhase_ = (int)eMatSellPhase.SETUP;
			break;
			
		case eMatSellPhase.SETUP:
			// Builds page 0 once on entering SELECT, then stays in SELECT until an ITEM button
			// opens the sell dialog.
			SetupUIObject( 0 );
			subPhase_ = (int)eMatSellPhase.SELECT;
			break;
			
		case eMatSellPhase.SELECT:
			break;
		case eMatSellPhase.DIALOG_INIT:
			subPhase_ = (int)eMatSellPhase.DIALOG_WAIT;
			break;
		case eMatSellPhase.DIALOG_WAIT:
			// A YES moves to the confirmation dialog; a NO closes the sell dialog and clears the
			// drums; in both cases the result is cleared so it is handled once.
			switch( dialogResult_ )
			{
			case eDialogType.YES:
				subPhase_ = (int)eMatSellPhase.DIALOG_CON_INIT;
				break;
			case eDialogType.NO:
				SwitchDialogSell( false );
				DramReset();
				subPhase_ = (int)eMatSellPhase.SELECT;
				break;
			case eDialogType.MAX:
				DramMax();
				break;
			}
			dialogResult_ = eDialogType.NONE;
			break;
		case eMatSellPhase.DIALOG_CON_INIT:
			SwitchDialogConfirmation( true );
			subPhase_ = (int)eMatSellPhase.DIALOG_CON_WAIT;
			break;
		case eMatSellPhase.DIALOG_CON_WAIT:
			// YES closes both dialogs and starts the sell request; NO only closes the confirmation
			// and goes back to the still-open sell dialog.
			if( dialogResult_ != eDialogType.NONE )
			{
				if( dialogResult_ == eDialogType.YES )
				{
					SwitchDialogSell( false );
					DramReset();
					subPhase_ = (int)eMatSellPhase.NET_INIT;
				}
				else
				{
					subPhase_ = (int)eMatSellPhase.DIALOG_WAIT;
				}
				SwitchDialogConfirmation( false );
				dialogResult_ = eDialogType.NONE;
			}
			break;
		case eMatSellPhase.NET_INIT:
			NetworkInit( eNetType.SELL );
			subPhase_ = (int)eMatSellPhase.NET_WAIT;
			break;
		case eMatSellPhase.NET_WAIT:
			// The sell sound plays only after the request has finished.
			if( NetworkWait() ) return;
			subPhase_ = (int)eMatSellPhase.UPDATE_SELL;
			PlaySESell();
				
			break;
		case eMatSellPhase.UPDATE_SELL:
			{
				// Applies the sale to local data and refreshes the sold material's cell when
				// UpdateSellMaterialItem returns 0 or more.
				if( FurnitureDataMaker.Instance.UpdateSellMaterialItem( GetMatData( selectId_ ).uniqueId, GetMatData( selectId_ ) ) > -1 )
				{
					SetParameter( GetMatInfoData( selectId_ ) );
				}
				subPhase_ = (int)eMatSellPhase.SELECT;
			}
			break;
		case eMatSellPhase.END:
			break;
		}
	}
	/// <summary>
	/// フェーズを変更
	/// </summary>
	private void ChangePhase( ePhase phase, int subPhase = (int)eMatSellPhase.INIT )
	{
		// The sub-phase defaults to INIT, so a caller that only passes a phase makes SELECT
		// rebuild page 0 again.
		phase_		= phase;
		subPhase_	= subPhase;
	}
	/// <summary>
	/// ボタン処理受け取り
	/// </summary>
	/// <param name="sceneId">シーンID</param>
	/// <param name="buttonId">ボタンID</param>
	/// <param name="subId">サブID</param>
	public override void receiveButtonMessage( int sceneId, int buttonId, int subId )
	{
		// Buttons count only while waiting for input: in SELECT or while a dialog waits; during
		// setup or network steps they are dropped.
		switch( (eMatSellPhase)subPhase_ )
		{
		case eMatSellPhase.SELECT:
		case eMatSellPhase.DIALOG_WAIT:
		case eMatSellPhase.DIALOG_CON_WAIT:
			break;
		default:
			return;
		}

		switch( (eButtonId)buttonId )
		{
		// Closing the stage-material dialog restores the main swipe collider and rebuilds the
		// current page, which also drops the dialog objects.
		case eButtonId.DIALOG_CLOSE:
			SwitchDialogStageMat(false);
			PlaySECancel();
			SetupUIObject(pageNo_);
			break;
		case eButtonId.DIALOG_YES:
		case eButtonId.DIALOG_CON_YES:
			// YES and NO of both dialogs share one result field; MaterialSellUpdate reads it
			// according to which dialog it is waiting on.
			dialogResult_	= eDialogType.YES;
			PlaySEInput();
			return;
		case eButtonId.DIALOG_NO:
		case eButtonId.DIALOG_CON_NO:
			dialogResult_	= eDialogType.NO;
			PlaySECancel();
			return;
		}
		switch( (eButtonId)buttonId )
		{
		// subId is the matDataInfo_ key the cell's button was given in SetMatData or
		// SetupUIDialogData.
		case eButtonId.ITEM:
			selectId_ = subId;
			SwitchDialogSell( GetMatData( selectId_ ), true );
			PlaySEInput();
			subPhase_ = (int)eMatSellPhase.DIALOG_INIT;
			break;

		case eButtonId.SCROLLVIEW_LEFT_BUT:
			// The left button moves back one page when possible, and both arrows are then shown or
			// hidden for the new page.
			if( pageNo_ > 0 )
			{
				pageNo_--;
				SetupUIObject( pageNo_ );
			}
			getChildObject( (int)eObjects.PAGE_RIGHT_BUT ).SetActive( ( pageNo_ < pageMax_ - 1 ) );
			getChildObject( (int)eObjects.PAGE_LEFT_BUT ).SetActive( !( pageNo_ == 0 ) );
			break;
		case eButtonId.SCROLLVIEW_RIGHT_BUT:
			// This bound keeps pageNo_ below pageMax_, the same as swipes, which use
			// pageNo_ + 1 < pageMax_.
			if( pageNo_ + 1 < pageMax_ )
			{
				pageNo_++;
				SetupUIObject( pageNo_ );
			}
			getChildObject( (int)eObjects.PAGE_RIGHT_BUT ).SetActive( ( pageNo_ < pageMax_ - 1 ) );
			getChildObject( (int)eObjects.PAGE_LEFT_BUT ).SetActive( !( pageNo_ == 0 ) );
			break;
		case eButtonId.DIALOG_SCROLLVIEW_LEFT_BUT:
			// Steps the dialog back one page; arrows follow the same rule as the main list against
			// dialogPageMax_.
			if( dialogPageNo_ > 0 )
			{
				dialogPageNo_--;
				SRDialogSetup( dialogPageNo_ );
			}
			getChildObject( (int)eObjects.DIALOG_RIGHT_BUT ).SetActive( ( dialogPageNo_ < dialogPageMax_ - 1 ) );
			getChildObject( (int)eObjects.DIALOG_LEFT_BUT ).SetActive( !( dialogPageNo_ == 0 ) );
			break;
		case eButtonId.DIALOG_SCROLLVIEW_RIGHT_BUT:
			if( dialogPageNo_ < dialogPageMax_ )
			{
				dialogPageNo_++;
				SRDialogSetup( dialogPageNo_ );
			}
			getChildObject( (int)eObjects.DIALOG_RIGHT_BUT ).SetActive( ( dialogPageNo_ < dialogPageMax_ - 1 ) );
			getChildObject( (int)eObjects.DIALOG_LEFT_BUT ).SetActive( !( dialogPageNo_ == 0 ) );
			break;
		case eButtonId.STAGE_MAT_BUT:
			// Opens the dialog of stage-drop materials for the current page; it builds its own
			// first page.
			SwitchDialogStageMat( true );
			break;
		case eButtonId.STAGE_GO_BUT:
			// Takes the target stage from the dialog cell whose button was pressed; the cell's
			// index is its subId.
			worldId_	= GetMatData( subId ).worldId;
			stageId_	= GetMatData( subId ).stageId;
			eventId_	= GetMatData( subId ).eventId;
			WorldType	= GetMatData(subId).type;

			// BOX_COL blocks further taps while the world-info request runs and until ReturnMemu.
			getChildObject( (int)(eObjects.BOX_COL) ).SetActive (true);
			PlaySEInput();
			Common.Flag.Set( Common.eFlag.CALL_FROM_AUTHORITY_STAGE );
			phase_ = ePhase.STAGE_GO_NET_INIT;
			break;
		case eButtonId.DIALOG_MAX:
			DramMax();
			break;
		}
	}
	/// <summary>
	/// 素材データ取得
	/// </summary>
	private FurnitureMaterialData GetMatData( int id )
	{
		// Throws KeyNotFoundException when the id has no entry in matDataInfo_.
		return matDataInfo_[id].data;
	}
	/// <summary>
	/// 素材表示データ取得
	/// </summary>
	private MatData GetMatInfoData( int id )
	{
		return matDataInfo_[id];
	}
	/// <summary>
	/// グループ用のデータを作成する処理
	/// </summary>
	private List<GroupMaterialData> CreateGroupObject()
	{
		// Builds a fresh group list from materialData_ on every call; each group is one page of
		// the main list.
		List<GroupMaterialData> ret = null;
		ret = FurnitureDataMaker.Instance.CreateGroupMaterial( materialData_ );
		return ret;

	}
	/// <summary>
	/// UI作成
	/// </summary>
	private void SetupUIObject( int page )
	{
		// Rebuilds the whole page: a null group list leaves the current page as it is.
		List<GroupMaterialData> groupMatData = CreateGroupObject();
		if( groupMatData == null ) return;
		pageMax_ = groupMatData.Count;
		GroupMatData matData = null;

		
		GameObject standardObj = null;
		GameObject kidsObj = null;
		GameObject obj = null;
		// Clears the atlas of each sprite under the old page and dialog objects before destroying
		// them, so UnloadUnusedAssets can free the atlases they used.
		if( panelObj_ != null )
		{

			UISprite[]	atlasList = panelObj_.GetComponentsInChildren<UISprite>(true);
			for( int i = 0; i < atlasList.Length; i++ )
			{
				atlasList[i].atlas = null;
			}
			if( dialogSRObj_ != null )
			{
				atlasList = dialogSRObj_.GetComponentsInChildren<UISprite>(true);
				for( int i = 0; i < atlasList.Length; i++ )
				{
					atlasList[i].atlas = null;
				}
			}
			GameObject.DestroyImmediate( panelObj_ );
			GameObject.DestroyImmediate( dialogSRObj_ );
			Resources.UnloadUnusedAssets();
		}
		// Clones the ITEM_ORG template under the scroll view; the clone carries both layouts,
		// "item_n" and "item_k", which start hidden.
		panelObj_ = NGUITools.AddChild( getChildObject( (int)eObjects.SCROLLVIEW), getChildObject( (int)eObjects.ITEM_ORG ) );
		panelObj_.name = getChildObject( (int)eObjects.ITEM_ORG ).name;

		standardObj = panelObj_.transform.FindChild( "item_n" ).gameObject;
		kidsObj = panelObj_.transform.FindChild( "item_k" ).gameObject;
		standardObj.SetActive( false );
		kidsObj.SetActive( false );

		// A group with kids above 0 uses the kids layout, and the stage button is disabled for it.
		obj = ( groupMatData[page].kids > 0 )? kidsObj : standardObj;

		StageButtonEnable( ( groupMatData[page].kids <= 0 ) );
		matData = new GroupMatData();
		matData.isKids = groupMatData[page].kids > 0;
		if( matData.isKids == false )
		{
			matData.worldId = groupMatData[page].worldId;
			matData.worldType = groupMatData[page].worldType;
			matData.eventId = groupMatData[page].eventId;
		}
		// The page number is passed as the first cell index, so cells of page 2 get keys 2, 3, 4
		// and so on.
		SetupUIData( page , obj, matData, groupMatData[page] );
		//グループ追加
		{
			// Only slot 0 of matGroupDataInfo_ is used; it is replaced on every rebuild.
			if( matGroupDataInfo_.Count < 1 ) matGroupDataInfo_.Add( matData );
			else matGroupDataInfo_[0] = matData;
		}
		obj.SetActive( true );
		SetParameter( matData );
	
	}
	/// <summary>
	/// SRで出る但しのUIを作る処理
	/// </summary>
	private void SRDialogSetup( int page )
	{
		// Uses the SR list of the current main page (pageNo_); the page argument only picks the
		// six-item window in it.
		List<GroupMaterialData> groupMatData = CreateGroupObject();
		List<FurnitureMaterialData> data = new List<FurnitureMaterialData>();
		for( int i = 0; i < groupMatData[pageNo_].srData.Count; i++ )
		{
			// Kids groups add nothing, so their dialog stays empty.
			if( groupMatData[pageNo_].kids > 0 )
				continue;
			
			data.Add( groupMatData[pageNo_].srData[i] );
		}
		// For example, 7 SR items give 7 / 6 + 1 = 2 pages, and 6 items also give 2 pages, the
		// second with no items.
		dialogPageMax_ = data.Count / 6 + 1;

		if( dialogSRObj_ != null )
		{
			GameObject.DestroyImmediate( dialogSRObj_ );
		}
		// First item of this dialog page; page 1 starts at item 6.
		int num = ( 6 * page );

		// Dialog cell keys start at DIALOG_ITEM_ORG (19) plus the first item, so page 0 uses 19
		// and up and page 1 uses 25 and up.
		int buttonId = (int)eObjects.DIALOG_ITEM_ORG + num;
		for( int i = 0; i < 6; i++ )
		{
			// Stops at the end of the list, so a last page may fill fewer than six slots; slots
			// left over stay hidden by SetUIDialogClear.
			if( num >= data.Count )
				break;
			// Because num equals 6 * page + i, num % 6 is 0 only when i is 0, so one container is
			// cloned per call, before the first slot.
			if( i == 0 || ( num > 0 && num % 6 == 0 ) )	
			{
				dialogSRObj_ = NGUITools.AddChild( getChildObject( (int)(eObjects.DIALOG_ITEM_SCROLLVIEW_CHILD) ), getChildObject( (int)(eObjects.DIALOG_ITEM_ORG ) ) );
				dialogSRObj_.name = getChildObject( (int)(eObjects.DIALOG_ITEM_ORG ) ).name;
				SetUIDialogClear( dialogSRObj_ );
				dialogSRObj_.SetActive( true );
				//グループ追加
				{
					if( matGroupDataInfo_[0].srObj.Count < 1 ) matGroupDataInfo_[0].srObj.Add( dialogSRObj_ );
					else matGroupDataInfo_[0].srObj[0] = dialogSRObj_;
				}
			}
			// SetupUIDialogData returns the next key, so buttonId - 1 is the key just stored when
			// the slot was built.
			buttonId = SetupUIDialogData( buttonId, i, dialogSRObj_, data[num] );
			if( matDataInfo_.ContainsKey(buttonId - 1)  ) SetParameter( matDataInfo_[buttonId - 1] );

			num++;
		}
	}
	/// <summary>
	/// コンポーネントのセット
	/// </summary>
	private void SetParameter( MatData data )
	{
		// Stops early if the cell, its object, its widget set or its material data is missing.
		if( data == null )		
			return;
		if( data.obj == false ) return;

		UIAtlas atlas = GetAtlas( data.data.type, data.data.worldId , data.data.eventId );
		ItemUIData objData = data.uidata;
		if( objData == null )	
			return;
		FurnitureMaterialData matData = data.data;
		if( matData == null )	
			return;


		
		// The shown count is clamped into 0 to ITEM_MATERIAL_MAX, so larger holdings show the
		// maximum.
		if( objData.count )			objData.count.text		= "" + Mathf.Clamp( matData.possessionNum, 0, GameCommon.ITEM_MATERIAL_MAX );
		if( objData.sprite )
		{
			objData.sprite.atlas		= atlas;
			objData.sprite.spriteName	= matData.imageName;
			objData.sprite.MarkAsChanged();
		}
		if( objData.button )		objData.button.normalSprite	= matData.imageName;
		if( objData.name )			objData.name.text		= "" + matData.name;
		if( objData.newIcon )		objData.newIcon.SetActive(matData.isNew);
		// The stage label is formatted from message 141 of the "decoration" set with the
		// material's stageId.
		if( objData.msg )			objData.msg.text		= "" + string.Format( Message.Instance.getMessage("decoration", 141), matData.stageId);
	}
	/// <summary>
	/// グループのコンポーネントのセット
	/// </summary>
	private void SetParameter( GroupMatData matData )
	{
		// Fills cells in order and returns at the first cell without an object, so later cells
		// stay unfilled.
		for( int i = 0; i < matData.data.Count; i++ )
		{
			if( matData == null ) 		
				return;
			if( i < 0 || i >= matData.data.Count ) 	
				return;
			if( matData.data[i].obj == false ) return;

			SetParameter(matData.data[i]);
		}
	}
	/// <summary>
	/// 素材をシーンに乗せる処理
	/// </summary>
	private int SetMatData( int index, Transform parent, GroupMatData groupData, List<FurnitureMaterialData> data, bool objActive )
	{

		// Without the row object no cells are made and the index is returned unchanged.
		if( parent == null ) 
			return index;

		
		MatData matData = null;
		Transform objTrans = null;
		for( int i = 0; i < data.Count; i++ )
		{
			// Cells are children named "n" plus a two-digit number, such as "n03" for the fourth
			// material; a missing child skips that material without using an index.
			objTrans = parent.FindChild( "n" + i.ToString( "D2" ) );
			if( objTrans )
			{
				matData = new MatData();
				SetUIData( objTrans.gameObject , matData.uidata );
				matData.data = data[i];
				matData.index = index;
				matData.obj = objTrans.gameObject;
				index++;
				ButtonMessage button = objTrans.GetComponent<ButtonMessage>();
				// The cell's button sends ITEM with this cell's index, which receiveButtonMessage
				// reads as selectId_.
				if( button ) { button.buttonId = (int)eButtonId.ITEM; button.subId = matData.index; }
				
				groupData.data.Add( matData );
				// The same index may already exist from an earlier page, in which case the new
				// cell replaces it.
				if( matDataInfo_.ContainsKey(matData.index) == false )matDataInfo_.Add( matData.index, matData );
				else matDataInfo_[matData.index] = matData;
			}
		}
		// Hides the leftover cells after the last material until no "nXX" child is found; with 2
		// materials it hides "n02", "n03" and so on.
		int num = data.Count;
		while( true )
		{
			objTrans = parent.FindChild( "n" + num.ToString( "D2" ) );
			if( objTrans == null )
				break;
			objTrans.gameObject.SetActive( false );
			num++;
		}
		// An empty row is shown or hidden by objActive, which SetupUIData sets to false when both
		// stage labels exist.
		if( data.Count < 1 )
			parent.gameObject.SetActive( objActive );
		return index;
	}
	/// <summary>
	/// カードのデータをセットする
	/// </summary>
	private int SetupUIData( int index, GameObject obj , GroupMatData groupData, GroupMaterialData groupMatData )
	{


		Transform objParent = null;
		
		// Both stage labels are optional; each is stored only when its child is present.
		objParent = obj.transform.FindChild( "stage_name_txt" );
		if( objParent )	
			groupData.stageName = objParent.GetComponent<UILabel>();
		
		objParent = obj.transform.FindChild( "stage_name_no_txt" );
		if( objParent )	
			groupData.stageNum = objParent.GetComponent<UILabel>();
	
		if( groupData.stageName ) {
				groupData.stageName.text = "";
			// worldId is one-based here: world 3 reads NormalWorldList[2], and only a Normal world
			// supplies the name.
			int i = groupMatData.worldId - 1;
			if( i > -1 && i < UserInfo.NormalWorldList.Count && UserInfo.NormalWorldList[i].Type == WorldInfo.eWorldType.Normal ) {
				groupData.stageName.text = UserInfo.NormalWorldList[i].WorldName;
			}
			int eventId = groupMatData.eventId;
			// Non-weekly event groups take their name from the event world with the same EventID,
			// replacing the normal world name.
			if( eventId > EventInfo.sc_WeeklyEventID && groupMatData.worldType != WorldInfo.eWorldType.WeeklyChallange && UserInfo.EventWorldList != null ) {
				WorldInfo wi = UserInfo.EventWorldList.Find(( WorldInfo w ) => { return w.EventID == eventId; });
				if( wi != null ) {
					groupData.stageName.text = wi.WorldName;
				}
			}
			}
		

		bool objActive = true;
		// When both labels exist, the name is replaced by message 142 and the number by message
		// 143 formatted with kidsIndex and kidsWorldNum as two digits, and empty rows are hidden.
		if( groupData.stageName && groupData.stageNum )
		{
				groupData.stageName.text = Message.Instance.getMessage("decoration", 142);
				groupData.stageNum.text = string.Format(Message.Instance.getMessage("decoration", 143),groupMatData.kidsIndex.ToString("D2"),groupMatData.kidsWorldNum.ToString("D2"));
			objActive = false;
		}
		// The four rows take the n, hn, r and sr lists in that order, and each row continues the
		// index where the previous one stopped.
		index = SetMatData( index, obj.transform.FindChild( "item1" ), groupData, groupMatData.nData, objActive );
		index = SetMatData( index, obj.transform.FindChild( "item2" ), groupData, groupMatData.hnData, objActive );
		index = SetMatData( index, obj.transform.FindChild( "item3" ), groupData, groupMatData.rData, objActive );
		index = SetMatData( index, obj.transform.FindChild( "item4" ), groupData, groupMatData.srData, objActive );

		return index;
	}
	/// <summary>
	/// カードのデータをセットする
	/// </summary>
	private int SetupUIDialogData( int index, int itemIndex , GameObject obj , FurnitureMaterialData fmData )
	{
		// Builds one dialog slot; any missing child object returns the index unchanged, so that
		// material gets no key and its slot stays hidden.
		MatData matData = new MatData();

		Transform parent = obj.transform.FindChild( "sozai_kanri_s_ra_item_box_" + itemIndex.ToString("D2") );
		if( parent == null ) 
			return index;
		parent.gameObject.SetActive( false );
		Transform objTrans = null;
		objTrans = parent.FindChild( "s_ra_00" );
		if(objTrans == null)
			return index;
		Transform buttonObj = objTrans.FindChild( "button" );
		if(buttonObj == null)
			return index;
		Transform itemObj = objTrans.FindChild( "item" );
		if(itemObj == null)
			return index;
		
		SetUIData( objTrans.gameObject , matData.uidata );
		matData.data = fmData;
		matData.index = index;
		matData.obj = objTrans.gameObject;

		ButtonMessage button = buttonObj.GetComponent<ButtonMessage>();
		// The stage button sends STAGE_GO_BUT and the item image sends ITEM, both carrying this
		// slot's index.
		if( button ) { button.buttonId = (int)eButtonId.STAGE_GO_BUT; button.subId = matData.index; }
		button = itemObj.GetComponent<ButtonMessage>();
		if( button ) { button.buttonId = (int)eButtonId.ITEM; button.subId = matData.index; }
		index++;

		
		UIButton objectButton = buttonObj.GetComponent<UIButton>();
		// Both buttons work only if the material's stage is open and the tutorial step
		// HOME_OrderAfter_01 has been seen; the on and off labels swap to match.
		bool isEventActive = ( IsOpenStage( fmData.worldId, fmData.stageId, fmData.eventId, fmData.type ) && TutorialManager.IsSee(eTutorialLabel.HOME_OrderAfter_01) );
		if( objectButton ) objectButton.isEnabled = isEventActive;

		objectButton = itemObj.GetComponent<UIButton>();
		if( objectButton ) objectButton.isEnabled = isEventActive;

		UILabel label = buttonObj.FindChild( "Label" ).GetComponent<UILabel>();
		if( label )
		{
			label.text = Message.Instance.getMessage( "decoration", 140 );
			label.gameObject.SetActive( isEventActive );
		}

		label = buttonObj.FindChild( "label_off" ).GetComponent<UILabel>();
		if( label )
		{
			label.text = Message.Instance.getMessage( "decoration", 140 );
			label.gameObject.SetActive( !isEventActive );
		}
		// Stores or replaces the entry for this index, then shows the finished slot.
		if( matDataInfo_.ContainsKey(matData.index) == false )matDataInfo_.Add( matData.index, matData );
		else matDataInfo_[matData.index] = matData;

		parent.gameObject.SetActive( true );
		return index;
	}
	/// <summary>
	/// ダイアログの項目を非表示にする
	/// </summary>
	private void SetUIDialogClear( GameObject obj )
	{
		Transform parent = null;
		// Hides all six slots of the dialog template before they are filled.
		for( int i = 0; i < 6; i++ )
		{
			parent = obj.transform.FindChild( "sozai_kanri_s_ra_item_box_" + i.ToString("D2") );
			if( parent == null ) continue;
			parent.gameObject.SetActive( false );
		}
	}
	/// <summary>
	/// カードのデータをセットする
	/// </summary>
	private void SetUIData( GameObject obj, ItemUIData data )
	{
		// Looks up the children in a fixed order and stops at the first missing one, leaving the
		// later fields null; SetParameter checks each field before use.
		if( obj == false ) 
			return;
		Transform objParent = null;
		objParent = obj.transform.FindChild( "item" );
		if( !objParent ) return;
		data.sprite = objParent.GetComponent<UISprite>(); data.button = objParent.GetComponent<UIButton>();

		objParent = obj.transform.FindChild( "item_txt" );
		if( !objParent ) return;
		data.name		= objParent.GetComponent<UILabel>();

		objParent = obj.transform.FindChild( "item_count" );
		if( !objParent ) return;
		data.count		= objParent.GetComponent<UILabel>();

		objParent = obj.transform.FindChild( "new" );
		if( !objParent ) return;
		data.newIcon	= objParent.gameObject;
		
		objParent = obj.transform.FindChild( "text" );
		if( !objParent ) return;
		data.msg		= objParent.GetComponent<UILabel>();
	}
	/// <summary>
	/// 売るボタンの切り替え処理
	/// </summary>
	private void SwitchSellYesButton()
	{
		UIButton button = getChildObject( (int)eObjects.SELL_YES_BUT ).GetComponent<UIButton>();
		if( button )
		{
			// The sell YES button works only for an amount from 1 up to the full owned count; 0
			// keeps it disabled.
			button.isEnabled = ( dialogData_.sellNum > 0 && dialogData_.sellNum <= dialogData_.num )? true : false;
		}
	}
	/// <summary>
	/// Dialog表示切替
	/// </summary>
	private void SwitchDialogSell( FurnitureMaterialData data, bool enable )
	{
		SwitchDialogSell( enable );
		// Fills the sell dialog with the chosen material's image, owned count, name, new mark and
		// optional color icon.
		UIAtlas atlas = GetAtlas( data.type, data.worldId , data.eventId );
		if( dialogSprite_ )
		{
			dialogSprite_.atlas			= atlas;
			dialogSprite_.spriteName	= data.imageName;
			dialogSprite_.color			= Color.white;
			dialogSprite_.MarkAsChanged();
		}
		if( dialogNumLabel_	)				dialogNumLabel_.text	= "" + data.possessionNum;
		if( dialogNameLabel_ )				dialogNameLabel_.text	= "" + data.name;
		if( dialogNewIcon_	) dialogNewIcon_.SetActive(data.isNew);
		if( dialogColorIcon_ )
		{
			dialogColorIcon_.gameObject.SetActive( false );
			// The color icon is shown only when the material has a color sprite name.
			if( string.IsNullOrEmpty( data.colorSpriteName ) == false ) dialogColorIcon_.gameObject.SetActive( true );
			dialogColorIcon_.spriteName = data.colorSpriteName;
			dialogColorIcon_.MarkAsChanged();
		}

		if( enable )
		{
			// On opening, the amount is cleared and the drum limits come from the owned count
			// capped at 9999: owning 12345 gives limits 9, 9, 9 and 9.
			dialogData_.Clear();
			dialogData_.num			= data.possessionNum;
			dialogData_.SetMax( Mathf.Min( data.possessionNum, 9999 ) );
		}
		// Right after opening the amount is 0, so the gold label shows 0; the drum callbacks
		// update it later.
		if( dialogGoldLabel_ )			dialogGoldLabel_.text	= "" + ( data.sellPrice * dialogData_.sellNum ).ToString("N0");

		SwitchSellYesButton();
	}
	/// <summary>
	/// Dialog表示切替
	/// </summary>
	private void SwitchDialogSell( bool enable )
	{
		// While the sell dialog is open, the active swipe collider is turned off so swipes cannot
		// change pages under it; which collider depends on whether the stage-material dialog is
		// showing.
		getChildObject( (int)eObjects.DIALOG_SELL ).SetActive( enable );
		if(enable)
			PlaySEWindowOpen();
		bool active = getChildObject( (int)eObjects.DIALOG_STAGE_MAT ).activeInHierarchy;
		if (active)
			getChildObject( (int)eObjects.DIALOG_SWIPE_COL ).SetActive( !enable );
		else
			getChildObject( (int)eObjects.SWIPE_COL ).SetActive( !enable );
	}
	/// <summary>
	/// Dialog表示切替
	/// </summary>
	private void SwitchDialogConfirmation( bool enable )
	{
		getChildObject( (int)eObjects.DIALOG_CONFIRMATION ).SetActive( enable );
		if(enable)
			PlaySEWindowOpen();
	}
	/// <summary>
	/// Dialog表示切替
	/// </summary>
	private void SwitchDialogStageMat( bool enable )
	{
		// Opening moves swipes to the dialog's own collider and builds dialog page 0; closing
		// turns the main collider back on and registers it again.
		getChildObject( (int)eObjects.DIALOG_STAGE_MAT ).SetActive( enable );
		if( enable )
		{
			InputManager.Swipe.setCollider( getChildObject( (int)eObjects.DIALOG_SWIPE_COL ).GetComponent<BoxCollider>(), GameObject.Find( "DecorationRoot/Camera" ).GetComponent<Camera>() );
			getChildObject( (int)eObjects.DIALOG_SWIPE_COL ).SetActive( true );
			getChildObject( (int)eObjects.SWIPE_COL ).SetActive( false );
			dialogPageNo_ = 0;
			SRDialogSetup( 0 );
			getChildObject( (int)eObjects.DIALOG_LEFT_BUT ).SetActive( false );
			getChildObject( (int)eObjects.DIALOG_RIGHT_BUT ).SetActive( true );
			if( enable )
				PlaySEWindowOpen();
		}
		else
		{
			getChildObject( (int)eObjects.DIALOG_SWIPE_COL ).SetActive( false );
			getChildObject( (int)eObjects.SWIPE_COL ).SetActive( true );
			InputManager.Swipe.setCollider( getChildObject( (int)eObjects.SWIPE_COL ).GetComponent<BoxCollider>(), GameObject.Find( "DecorationRoot/Camera" ).GetComponent<Camera>() );
		}
	}
	/// <summary>
	/// 最大数まで処理
	/// </summary>
	private void DramMax()
	{
		// Scrolls each drum to its digit of the maximum amount, for example 1, 2, 3 and 0 for 321
		// on the ones, tens, hundreds and thousands drums.
		dramCache01.SetValue(dialogData_.limit[0]);
		dramCache10.SetValue(dialogData_.limit[1]);
		dramCache100.SetValue(dialogData_.limit[2]);
		dramCache1000.SetValue( dialogData_.limit[3] );
	}
	/// <summary>
	/// ドラムスクロール
	/// </summary>
	private void DramReset()
	{
		// Puts all four drums back at the digit 0 position.
		ResetDram( dramCache01 );
		ResetDram( dramCache10 );
		ResetDram( dramCache100 );
		ResetDram( dramCache1000 );
	}
	/// <summary>
	/// ドラムスクロールリセット
	/// </summary>
	private void ResetDram( DramRollData obj )
	{
		// Returns the scroll view and its clip offset to y = 0, keeping x.
		obj.view.transform.localPosition	= new Vector3( obj.view.transform.localPosition.x, 0 );
		obj.view.panel.clipOffset			= new Vector3( obj.view.panel.clipOffset.x	,  0 );

		Transform parent	= obj.wrap.transform;
		UIWrapContent wrap	= parent.GetComponent<UIWrapContent>();
		int itemSize		= wrap.itemSize;
		// Renames, restacks and relabels the children as digits 0 upward; with itemSize 40, child
		// 3 goes to y = -120 and shows "3".
		for( int i = 0; i < parent.childCount; i++ )
		{
			parent.GetChild( i ).name = "count_" + i;
			parent.GetChild( i ).localPosition	= new Vector3(parent.GetChild( i ).localPosition.x, -itemSize * i, 0);
			parent.GetChild( i ).GetComponent<UILabel>().text = "" + i;
		}
		// Lets the wrap content reorder and reposition its children after the manual layout.
		obj.wrap.SortBasedOnScrollMovement();
		obj.wrap.WrapContent();
	}
	/// <summary>
	/// SRの1の処理
	/// </summary>
	private void onDram01( GameObject obj )
	{
		// Called when the ones drum settles on a label; the label text is parsed as the new digit.
		if( obj == false )	
			return;
		UILabel label = obj.GetComponent<UILabel>();
		if( label )
		{
			int num = 0;
			if( int.TryParse( label.text, out num ) )
			{
				int one	= num;
				// Keeps the other three digits of the amount and replaces only the ones digit:
				// 1234 with 7 gives 1237.
				int ten = dialogData_.sellNum % ( 10 * 10 * 10 ) % ( 10 * 10 ) / 10;;
				int hun = dialogData_.sellNum % ( 10 * 10 * 10 ) / ( 10 * 10 );
				int tho = dialogData_.sellNum / ( 10 * 10 * 10 );
				dialogData_.sellNum = ( tho * (10*10*10) ) + ( hun * (10*10) ) + ( ten * 10 ) + one;
				SwitchSellYesButton();
				// Recomputes gold as sell price times amount, formatted with thousands separators.
				dialogGoldLabel_.text = "" + ( GetMatData( selectId_ ).sellPrice * dialogData_.sellNum ).ToString("N0");
			}
			
		}
	}
	/// <summary>
	/// SRの10の処理
	/// </summary>
	private void onDram10( GameObject obj )
	{
		if( obj == false )	
			return;
		UILabel label = obj.GetComponent<UILabel>();
		if( label )
		{
			int num = 0;
			if( int.TryParse( label.text, out num ) )
			{
				// Replaces only the tens digit: 1234 with 7 gives 1274.
				int one		= dialogData_.sellNum % ( 10 * 10 * 10 ) % ( 10 * 10 ) % 10;
				int ten		= num;
				int hun		= dialogData_.sellNum % ( 10 * 10 * 10 ) / ( 10 * 10 );
				int tho		= dialogData_.sellNum / ( 10 * 10 * 10 );
				dialogData_.sellNum = ( tho * (10*10*10) ) + ( hun * (10*10) ) + ( ten * 10 ) + one;
				SwitchSellYesButton();
				dialogGoldLabel_.text = "" + ( GetMatData( selectId_ ).sellPrice * dialogData_.sellNum ).ToString("N0");
			}
			
		}
	}
	/// <summary>
	/// SRの100の処理
	/// </summary>
	private void onDram100( GameObject obj )
	{
		if( obj == false )	
			return;
		UILabel label = obj.GetComponent<UILabel>();
		if( label )
		{
			int num = 0;
			if( int.TryParse( label.text, out num ) )
			{
				// Replaces only the hundreds digit: 1234 with 7 gives 1734.
				int one		= dialogData_.sellNum % ( 10 * 10 * 10 ) % ( 10 * 10 ) % 10;
				int ten		= dialogData_.sellNum % ( 10 * 10 * 10 ) % ( 10 * 10 ) / 10;;
				int hun		= num;
				int tho		= dialogData_.sellNum / ( 10 * 10 * 10 );
				dialogData_.sellNum = ( tho * (10*10*10) ) + ( hun * (10*10) ) + ( ten * 10 ) + one;
				SwitchSellYesButton();
				dialogGoldLabel_.text = "" + ( GetMatData( selectId_ ).sellPrice * dialogData_.sellNum ).ToString("N0");
			}
			
		}
	}
	/// <summary>
	/// SRの1000の処理
	/// </summary>
	private void onDram1000( GameObject obj )
	{
		if( obj == false )	
			return;
		UILabel label = obj.GetComponent<UILabel>();
		if( label )
		{
			int num = 0;
			if( int.TryParse( label.text, out num ) )
			{
				// Replaces only the thousands digit: 1234 with 7 gives 7234.
				int one	= dialogData_.sellNum % ( 10 * 10 * 10 ) % ( 10 * 10 ) % 10;
				int ten	= dialogData_.sellNum % ( 10 * 10 * 10 ) % ( 10 * 10 ) / 10;;
				int hun	= dialogData_.sellNum % ( 10 * 10 * 10 ) / ( 10 * 10 );
				int tho	= num;
				dialogData_.sellNum = ( tho * (10*10*10) ) + ( hun * (10*10) ) + ( ten * 10 ) + one;
				SwitchSellYesButton();
				dialogGoldLabel_.text = "" + ( GetMatData( selectId_ ).sellPrice * dialogData_.sellNum ).ToString("N0");
			}
		}
	}

	/// <summary>
	/// アトラス参照処理
	/// </summary>
	private UIAtlas GetAtlas( WorldInfo.eWorldType type, int worldId, int eventId  )
	{
		// Loads the material atlas of a world from the world master's asset name and path; null
		// when the asset is not found or has no UIAtlas.
		UIAtlas ret = null;
		string assetName	= M_WorldMasterManager.GetAssetName( worldId , type, eventId );
		string path			= M_WorldMasterManager.GetMaterialAtlasPath( worldId , type, eventId );
		GameObject atlasObj	= Common.resourceLoad_Asset( assetName, path );
		if( atlasObj )
		{
			ret = atlasObj.GetComponent<UIAtlas>();
		}
		return ret;
	}
	/// <summary>
	/// 「ステージへ行って素材を獲得しよう」ボタンの有効化・無効化を操作する。
	/// </summary>
	private void StageButtonEnable( bool enable )
	{
		// Does nothing if the stage button was not found.
		if( !stageMatButton_ ) {
			return;
		}
		stageMatButton_.isEnabled = enable;
		// The on and off texts are swapped so only one shows, matching the button's state.
		Transform ontext	= this.stageMatButton_.transform.FindChild( "box_button_txt" );
		if( ontext ){
			ontext.gameObject.SetActive( enable );
		}
		Transform offtext	= this.stageMatButton_.transform.FindChild( "box_button_off_txt" );
		if( offtext ){
			offtext.gameObject.SetActive( !enable );
		}
	}
	#region テキスト処理
	/// <summary>
	/// テキスト出力
	/// </summary>
	private void SetupText()
	{
		UILabel text;
		// Both stage button texts use message 139; the dialog texts and the button captions come
		// from the "decoration" and "common" sets.
		text	= getChildObject((int)eObjects.STAGE_MAT_BUT_TEXT_ON).GetComponent<UILabel>();
		if(text)
			text.text = Message.Instance.getMessage("decoration", 139);
		text	= getChildObject((int)eObjects.STAGE_MAT_BUT_TEXT_OFF).GetComponent<UILabel>();
		if(text)
			text.text = Message.Instance.getMessage("decoration", 139);

		text	= getChildObject((int)eObjects.DIALOG_MSG_1).GetComponent<UILabel>();
		if(text)
			text.text = Message.Instance.getMessage("decoration", 136);
		text	= getChildObject((int)eObjects.DIALOG_MSG_2).GetComponent<UILabel>();
		if(text)
			text.text = Message.Instance.getMessage("decoration", 137);
		text	= getChildObject((int)eObjects.DIALOG_MSG_3).GetComponent<UILabel>();
		if(text)
			text.text = Message.Instance.getMessage("decoration", 138);
		text	= getChildObject((int)eObjects.SELL_BUT_NO_TEXT).GetComponent<UILabel>();
		if(text)
			text.text = Message.Instance.getMessage("common", 3);
		text	= getChildObject((int)eObjects.SELL_BUT_YES_TEXT).GetComponent<UILabel>();
		if(text)
			text.text = Message.Instance.getMessage("common", 2);
		text	= getChildObject((int)eObjects.SELL_CON_BUT_NO_TEXT).GetComponent<UILabel>();
		if(text)
			text.text = Message.Instance.getMessage("common", 3);
		text	= getChildObject((int)eObjects.SELL_CON_BUT_YES_TEXT).GetComponent<UILabel>();
		if(text)
			text.text = Message.Instance.getMessage("common", 2);
		text	= getChildObject((int)eObjects.DIAOG_SREA_CLOSE_TEXT).GetComponent<UILabel>();
		if(text)
			text.text = Message.Instance.getMessage("common", 4);
	}
	#endregion
	/// <summary>
	/// ネットワーク処理初期化
	/// </summary>
	/// <returns>The init.</returns>
	/// <param name="netType">Net type.</param>
	private bool NetworkInit( eNetType netType )
	{
		// Starts one request and returns true; NONE starts nothing and returns false. Completion
		// is polled with NetworkWait.
		switch( netType )
		{
		case eNetType.WORLD_INFO:
			SystemRoot.Network_Ctrl_.MapWorldInfo( WorldInfo.eWorldType.None );
			return true;
		case eNetType.STAGE_INFO:
			SystemRoot.Network_Ctrl_.MapGetOpenStage( 1, 0 );
			return true;
		case eNetType.STAGE_INFO_EVENT:
			// Requests open stages for the event at eventIdListIndex_, so the index must be in
			// range before this is called.
			SystemRoot.Network_Ctrl_.MapGetOpenStage( 3, eventIDList_[eventIdListIndex_] );
			return true;
		case eNetType.SELL:
			// Sends the selected material's unique id, the amount from the drums and its unit
			// price.
			SystemRoot.Network_Ctrl_.MaterialSell( GetMatData( selectId_ ).uniqueId, dialogData_.sellNum, GetMatData( selectId_ ).sellPrice );
			return true;
		}
		return false;
	}
	/// <summary>
	/// ネットワークまち
	/// </summary>
	/// <returns><c>true</c>, if wait was networked, <c>false</c> otherwise.</returns>
	private bool NetworkWait()
	{
		// Returns true while the request is still running, which is the opposite of what the
		// method's name suggests.
		if( SystemRoot.Network_Ctrl_.NetworkConnect_END() == false ) 
			return true;
		return false;
	}
	/// <summary>
	/// ステージが開放されているかをチェック
	/// </summary>
	/// <returns>開放されていたら「true」を返す</returns>
	private bool IsOpenStage( int worldId, int stageId, int eventId, WorldInfo.eWorldType worldType )
	{
		// Non-weekly event materials are checked as Event worlds and all others as Normal; stageId
		// is passed zero-based, so stage 1 is checked as 0.
		WorldInfo.eWorldType type = ( eventId > EventInfo.sc_WeeklyEventID && worldType != WorldInfo.eWorldType.WeeklyChallange )? WorldInfo.eWorldType.Event : WorldInfo.eWorldType.Normal;
		return UserInfo.isStageOpen( worldId, type, ( stageId - 1 ), eventId );
	}
	/// <summary>
	/// スワイプチェック
	/// </summary>
	private void SwipeCheck()
	{
		// スワイプの有無確認
		if(InputManager.Swipe.update())
		{
			bool play = false;
			bool active = false;
			// A right swipe goes to the previous page and a left swipe to the next, on the dialog
			// when the stage-material dialog is open and on the main list otherwise.
			switch( InputManager.Swipe.State )
			{
			case InputManager.CSwipe.eState.Right:
				active = getChildObject( (int)eObjects.DIALOG_STAGE_MAT ).activeInHierarchy;
				if (active)
				{
					if( dialogPageNo_ > 0 )
					{
						dialogPageNo_--;
						SRDialogSetup( dialogPageNo_ );
						play = true;
					}
					// The arrows are updated after every swipe, even when the page did not change.
					getChildObject( (int)eObjects.DIALOG_RIGHT_BUT ).SetActive( ( dialogPageNo_ < dialogPageMax_ - 1 ) );
					getChildObject( (int)eObjects.DIALOG_LEFT_BUT ).SetActive( !( dialogPageNo_ == 0 ) );
				}
				else
				{
					if( pageNo_ > 0 )
					{
						pageNo_--;

						SetupUIObject( pageNo_ );
						play = true;
					}
					getChildObject( (int)eObjects.PAGE_RIGHT_BUT ).SetActive( ( pageNo_ < pageMax_ - 1 ) );
					getChildObject( (int)eObjects.PAGE_LEFT_BUT ).SetActive( !( pageNo_ == 0 ) );
				}
				break;
			case InputManager.CSwipe.eState.Left:
				active = getChildObject( (int)eObjects.DIALOG_STAGE_MAT ).activeInHierarchy;
				if( active )
				{
					if( dialogPageNo_ + 1 < dialogPageMax_ )
					{
						dialogPageNo_++;
						SRDialogSetup( dialogPageNo_ );
						play = true;
					}
					getChildObject( (int)eObjects.DIALOG_RIGHT_BUT ).SetActive( ( dialogPageNo_ < dialogPageMax_ - 1 ) );
					getChildObject( (int)eObjects.DIALOG_LEFT_BUT ).SetActive( !( dialogPageNo_ == 0 ) );
				}
				else
				{
					// Moves forward only while another page exists: with pageMax_ 3, pages go 0,
					// 1, 2 and stop.
					if( pageNo_ + 1 < pageMax_ )
					{
						pageNo_++;
						SetupUIObject( pageNo_ );
						play = true;
					}
					getChildObject( (int)eObjects.PAGE_RIGHT_BUT ).SetActive( ( pageNo_ < pageMax_ - 1 ) );
					getChildObject( (int)eObjects.PAGE_LEFT_BUT ).SetActive( !( pageNo_ == 0 ) );
				}
				break;
			}
			// The tap sound plays only when a page actually changed.
			if(play)
				PlaySETap();
		}
	}
	/// <summary>
	/// 入力SE再生
	/// </summary>
	private void PlaySEInput()
	{
		SystemRoot.SoundManagerScript.SePlay( SoundManager.eSe.BUTTON_INPUT, 1.0f );
	}
	/// <summary>
	/// キャンセルSE再生
	/// </summary>
	private void PlaySECancel()
	{
		SystemRoot.SoundManagerScript.SePlay( SoundManager.eSe.BUTTON_CANCEL, 1.0f );
	}
	/// <summary>
	/// ダイアログオープンSE再生
	/// </summary>
	private void PlaySEWindowOpen()
	{
		SystemRoot.SoundManagerScript.SePlay( SoundManager.eSe.WINDOW_OPEN, 1.0f );
	}
	/// <summary>
	/// 素材を売ったときの音
	/// </summary>
	private void PlaySESell()
	{
		SystemRoot.SoundManagerScript.SePlay( SoundManager.eSe.SELL, 1.0f );
	}
	/// <summary>
	/// タップSE
	/// </summary>
	private void PlaySETap()
	{
		SystemRoot.SoundManagerScript.SePlay( SoundManager.eSe.TAP_SE, 1.0f );
	}
	/// <summary>
	/// 閉じるだけのダイアログを作成する処理
	/// </summary>
	private void CreateCommonDialog( string mes )
	{
		// Destroys the previous dialog first so only one exists, and creates the new one under
		// this screen's object on its layer.
		if( Dialog_ != null )
		{
			Dialog_.Destroy();
		}
		Dialog_ =
			GameCommon.CreateCommonDialogClose( string.Empty,
											   mes,
											   this.getGameObject(),//親となるゲームオブジェクト
											   true,
											   this.getGameObject().layer );
	}
	#region enum
	/// <summary>
	/// Index into the child list built from objectNameList; the order must match that array.
	/// </summary>
	private enum eObjects : int
	{
		SCROLLVIEW,
		STAGE_BUT,
		DIALOG_SELL,
		DIALOG_CONFIRMATION,
		DIALOG_STAGE_MAT,

		SELL_YES_BUT,
		SELL_NO_BUT,
		DIALOG_YES_BUT,
		DIALOG_NO_BUT,

		DIALOG_MAT_ITEM,
		DIALOG_COUNT_NUM,
		DIALOG_MAT_ITEM_NAME,
		DIALOG_SELL_GOLD,
		DIALOG_NEW_ICON,
		
		SELL_DIALOG_DRAM_01,
		SELL_DIALOG_DRAM_10,
		SELL_DIALOG_DRAM_100,
		SELL_DIALOG_DRAM_1000,
		SELL_DIALOG_ALL,
		DIALOG_ITEM_ORG,
		DIALOG_ITEM_SCROLLVIEW,
		ITEM_ORG,
		DIALOG_ITEM_SCROLLVIEW_CHILD,
		BOX_COL,
		DIALOG_COLOR_ICON,
		PAGE_LEFT_BUT,
		PAGE_RIGHT_BUT,
		DIALOG_LEFT_BUT,
		DIALOG_RIGHT_BUT,
		STAGE_MAT_BUT_TEXT_ON,
		STAGE_MAT_BUT_TEXT_OFF,
		DIALOG_MSG_1,
		DIALOG_MSG_2,
		DIALOG_MSG_3,
		SELL_BUT_NO_TEXT,
		SELL_BUT_YES_TEXT,
		SELL_CON_BUT_NO_TEXT,
		SELL_CON_BUT_YES_TEXT,
		DIAOG_SREA_CLOSE_TEXT,
		SWIPE_COL,
		DIALOG_SWIPE_COL,
	}
	#region private class
	/// <summary>
	/// One displayed cell: its object, its material, its widget set and its index, which is both
	/// its matDataInfo_ key and its buttons' subId.
	/// </summary>
	private class MatData
	{
		public	GameObject			obj;
		/// <summary>
		/// 素材DATA
		/// </summary>
		public	FurnitureMaterialData data;
		/// <summary>
		/// 素材表示順
		/// </summary>
		public	int					index;
		/// <summary>
		/// グループインデックス
		/// </summary>
		public	int					groupIndex;
		/// <summary>
		/// 素材表示用
		/// </summary>
		public	ItemUIData uidata;
		

		/// <summary>
		/// Index -1 marks a cell not yet placed; data starts as an empty material so it is never
		/// null.
		/// </summary>
		public MatData()
		{
			obj				= null;
			index			= -1;
			groupIndex		= -1;
			data			= new FurnitureMaterialData();
			uidata			= new ItemUIData();
		}
	}

	/// <summary>
	/// Built for the current main page: its stage labels, its world, and its cells in row order.
	/// </summary>
	private class GroupMatData
	{

		public	UILabel stageName;
		public	UILabel stageNum;
		public	bool isKids;
		
		public	int	worldId;
		public	int	eventId;
		public WorldInfo.eWorldType worldType;
		public	List<MatData>	data	= new List<MatData>();
		/// <summary>
		/// Dialog containers for the page; SRDialogSetup only ever keeps slot 0.
		/// </summary>
		public	List<GameObject> srObj	= new List<GameObject>();
		public GroupMatData()
		{

		}

	}
	/// <summary>
	/// State of the sell dialog: num is the owned count, sellNum the amount from the drums, and
	/// limit the per-digit maximum.
	/// </summary>
	private class DialogData
	{
		public	int	num;
		public	int sellNum;
		public	int[] limit		= new int[(int)eDigit.EnumMax];
		public DialogData()
		{
			Clear();
		}
		public void Clear()
		{
			// Makes a new zeroed limit array as well as zeroing the amounts.
			limit	= new int[ (int)eDigit.EnumMax ];
			num		= 0;
			sellNum	= 0;
		}
		/// <summary>
		/// Splits a number into decimal digits, lowest first: 1234 gives 4, 3, 2, 1, and digits
		/// above the fourth are dropped.
		/// </summary>
		public void SetMax( int iNum )
		{
			for( int i = 0; i < (int)eDigit.EnumMax; i++ )
			{
				limit[i] = ( iNum % 10 );
				iNum /= 10;
			}
		}
	}
	/// <summary>
	/// Widgets of one cell as found by SetUIData; any may stay null when its child is missing.
	/// </summary>
	private class ItemUIData
	{
		public	UISprite	sprite;
		public	UILabel		count;
		public	UILabel		name;
		public	GameObject	newIcon;
		public	UILabel		msg;
		public	UIButton	button;
		public ItemUIData()
		{
			sprite	= null;
			count	= null;
			name	= null;
			newIcon	= null;
			msg		= null;
			button	= null;
		}
	}
	#endregion
	private enum eKidsType
	{
		NONE,
		KIDS,
	}
	/// <summary>
	/// Digit positions of the sell amount; EnumMax (4) sizes the limit array.
	/// </summary>
	private enum eDigit
	{
		One,
		Ten,
		Hundred,
		Thousand,

		EnumMax,
	}
	private enum eNetType
	{
		NONE,
		WORLD_INFO,
		STAGE_INFO,
		STAGE_INFO_EVENT,
		SELL,
	}
	private enum ePhase
	{
		INVALID,
		INIT,
		ASSET_INIT,
		ASSET_WAIT,
		STAGEINFO_NET_INIT,
		STAGEINFO_NET_WAIT,
		STAGEINFO_EVENT_NET_INIT,
		STAGEINFO_EVENT_NET_WAIT,
		SELECT,
		STAGE_GO_NET_INIT,
		STAGE_GO_NET_WAIT,
		END,
	}
	private enum eMatSellPhase
	{
		INIT,
		SETUP,
		SELECT,
		DIALOG_INIT,
		DIALOG_WAIT,
		DIALOG_CON_INIT,
		DIALOG_CON_WAIT,
		NET_INIT,
		NET_WAIT,
		UPDATE_SELL,
		END,
	}
	/// <summary>
	/// Button IDs sent by the scene's buttons; the dialog buttons start at 50, the page and stage
	/// buttons at 3, and cell buttons use 100 with the cell index as subId.
	/// </summary>
	private enum eButtonId
	{
		DIALOG_YES			= 50,
		DIALOG_NO,
		DIALOG_CON_YES,
		DIALOG_CON_NO,
		DIALOG_SCROLLVIEW_LEFT_BUT,
		DIALOG_SCROLLVIEW_RIGHT_BUT,
		DIALOG_CLOSE,
		DIALOG_MAX,
		SCROLLVIEW_LEFT_BUT	= 3,
		SCROLLVIEW_RIGHT_BUT,
		STAGE_MAT_BUT,
		STAGE_GO_BUT,
		ITEM				= 100,
		
	}
	private enum eDialogType
	{
		NONE,
		YES,
		NO,
		MAX,
	}
	#endregion
}
