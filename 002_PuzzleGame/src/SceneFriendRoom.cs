/*
 * Runs the screen for visiting a friend's room. A phase machine in update() fetches the friend's
 * profile, any gift-event info and the room's furniture layout from the network. It then loads the
 * needed asset bundles, builds the characters and places every piece on the floor and wall grid
 * held in decoBase_. Once in Main, a drag or pinch moves or zooms the background camera. A tap is
 * raycast to find a floor cell, wall cell or furniture piece, which opens the door or sends a main
 * character toward the piece. The CHANGE_ROOM button empties the grid and restarts the whole chain
 * from the friend search.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// フレンドルーム画面.
/// </summary>
public class SceneFriendRoom : ManageObject
{
	/// <summary>
	/// オブジェクト.
	/// </summary>
	private enum eObject
	{
		/// <summary>
		/// Each value is an index into the child list built from objectNameList in initialize(), so
		/// the order here must match that array entry for entry; inserting a value without adding
		/// its name at the same position shifts every later lookup.
		/// </summary>
		CAMERA = 0,	// Camera
		CAMERA_BG,	// Camera_BG
		DECORATION_MAIN,	// 画面描画用
		DECORATION_FLOOR_PANEL,	// 配置オブジェクト置き場
		FLOOR_BASE,	// 床ベース
		LEFT_WALL_BASE,	// 左壁ベース
		RIGHT_WALL_BASE,	// 右壁ベース
		DECORATION_COL,	// 壁以外の当たり判定枠
		HOME_WINDOW_PARENT,	// ウィンドウ表示親
		HOME_WINDOW,	// ウィンドウ表示
		HOME_WINDOW_ARROW,	// ウィンドウ矢印
		HOME_WINDOW_ICON,	// ウィンドウアイコン
		BG,	// 背景
		THICKNESS_PARENT,	// 厚み調整ボタン
		THICKNESS_RIGHT,	// 右
		THICKNESS_LEFT,	// 左
		THICKNESS_PARTS,	// 厚み調整ボタン用差し替えパーツ
		SCALE_BUTTON_PARENT,	// ズーム調整ボタン
		BTN_SCALE_PLUS,        // 画面ズームイン用ボタン.
		BTN_SCALE_MINUS,        // 画面ズームアウト用ボタン.
		CONTEST_UI_FRIEND,                  // 家具コンテスト表示用UI.

		CONTEST_POINT_LABEL,                // 家具コンテストポイントラベル.
		CONTEST_STAR_ICON_TEXTURE,          // 家具コンテストスターアイコンテクスチャ.
	};
	
	/// <summary>
	/// フェーズ.
	/// </summary>
	private enum ePhase
	{
		/// <summary>
		/// update() walks these phases in declaration order. AssetLoadInit jumps straight to Init
		/// when every asset is already loaded, and closing the asset-error dialog jumps to End.
		/// </summary>
		FriendSearch_NetInit = 0,
		FriendSearch_NetWait,

		GetEventInfo_NetInit,
		GetEventInfo_NetWait,

		NetInit,
		NetWait,	// 通信待ち
		AssetLoadInit,		// アセットロード開始
		AssetLoadWait,		// アセットロード終了待ち
		TipsAnimWait,		// Tips表示終了待ち
		Init,
		Main,
		End,
	};
	
	private enum eMainPhase
	{
		/// <summary>
		/// Stored in subPhase_ while phase_ is Main; mainProc runs Init for one frame and then
		/// stays in Loop.
		/// </summary>
		Init = 0,		// 初期化
		Loop,			// ループ
		FadeInit,		// フェード開始
		FadeWait,		// フェード終了待ち
		End,			// 終了
	};

	/// <summary>
	/// 窓出入演出用アイコン
	/// </summary>
	private enum eWindowIcon
	{
		/// <summary>
		/// Values index windowIconList_ and indelibleObjDataList_, and MAX sizes windowIconList_.
		/// </summary>
		Door = 0,
		MAX,
	};

	/// <summary>
	/// ボタンId
	/// </summary>
	public enum eButtonIdHome
	{
		/// <summary>
		/// Ids arrive through receiveButtonMessage: DOOR is wired onto the window arrow, SCALE_PLUS
		/// and SCALE_MINUS onto the zoom buttons, and FE_DOOR is sent from inside this class when a
		/// door piece is tapped.
		/// </summary>
		None = 0,
		DOOR,			// ドア
		FE_DOOR,		// 友達ドア
		SCALE_PLUS,		// ズームイン
		SCALE_MINUS,	// ズームアウト
		/// <summary>
		/// Checked before the switch in receiveButtonMessage and never forwarded as is; the friend
		/// manager receives the room-move id instead.
		/// </summary>
		CHANGE_ROOM = 1000,		// ルーム切り替え
	};
	
	private const int NOT_SELECT_ID = 0;
	private const int NOT_SELECT_INDEX = -1;
	/// <summary>
	/// Amount added to or taken from the background camera's orthographic size per zoom button
	/// press, e.g. 1.3 becomes 1.2 on zoom in, before clamping.
	/// </summary>
	private const float ZOOM_OFFSET = 0.1f;
	/// <summary>
	/// Added to depthCount_ after each floor piece receives its depth, so successive floor pieces
	/// are 36 depth values apart.
	/// </summary>
	private const int DEPTH_COUNT_UP = 36;
	/// <summary>
	/// Base for furniture depths: floor and wall pieces get this plus depthCount_, which keeps them
	/// above the 1000 + cell index depths given to accessories.
	/// </summary>
	private const int DEPTH_FURNITURE_OFFSET = 1500;
	
	/// <summary>
	/// Layout of the visited room, rebuilt in FurnitureInit from the friend's data and dropped on
	/// room change or release.
	/// </summary>
	private List<RoomFurnitureData> furniture_;
	private ePhase phase_ = ePhase.FriendSearch_NetInit;
	/// <summary>
	/// Holds an eMainPhase value while phase_ is Main; reset to 0 whenever the load chain restarts.
	/// </summary>
	private int subPhase_ = 0;
	/// <summary>
	/// Grid of floor, left-wall and right-wall cells that holds the placed furniture; built once in
	/// initialize and reused across room changes after resetDecorationBase empties it.
	/// </summary>
	private DecorationObjectData.DecoBase decoBase_ = null;
	
	[SerializeField]
	private FriendRoom friendMngObj_ = null;	// フレンド管理
	
	/// <summary>
	/// While true, update() hands every frame to decorationMainMove and skips the phase machine;
	/// mainTouch sets it when a touch drags more than 10 pixels or becomes multi-touch, and it
	/// clears when all touches end.
	/// </summary>
	private bool isMainMove_ = false;		// 房の移動中フラグ
	/// <summary>
	/// Set as soon as a second finger appears and kept until every touch ends, so lifting one
	/// finger mid-pinch does not turn the gesture into a pan.
	/// </summary>
	private bool isMainScale_ = false;	// 房の回転拡大中フラグ
	
	//================================================================================
	// 情報
	//========================================
	[SerializeField]
	private readonly Vector3 WINDOW_ICON_OFFSET = new Vector3( 0.0f, 100.0f );	// ウィンドウアイコンオフセット
	
	/// <summary>
	/// ウィンドウ窓オブジェクト構成クラス
	/// </summary>
	private class cWindowIcon
	{
		/// <summary>
		/// Bounds in the parent's local coordinates that updateIcon clamps the icon into, so the
		/// icon stays on screen when its door scrolls out of view.
		/// </summary>
		private const int LIMIT_TOP		=	428;
		private const int LIMIT_BOTTOM	=	-528;
		private const int LIMIT_RIGHT	=	300;
		private const int LIMIT_LEFT	=	-300;
		
		private GameObject parentObj_;
		private GameObject iconObj_;
		private GameObject arrowObj_;
		/// <summary>
		/// Last value requested through setActive; it can differ from the object's
		/// activeInHierarchy.
		/// </summary>
		private bool active_;			// アクティブ情報
		/// <summary>
		/// When true, updateIcon forces the icon on; when false, it forces the icon off.
		/// </summary>
		private bool autoActive_;		// 自動アクティブ調整フラグ
		
		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="parent">親オブジェクト</param>
		/// <param name="iconName">アイコンの名称</param>
		/// <param name="arrowName">矢印の名称</param>
		/// <param name="num">番号(eIconの順番と連動)</param>
		public cWindowIcon( GameObject parent, string iconName, string arrowName, int num )
		{
			// Scans every descendant, inactive ones included, for objects named iconName and
			// arrowName, and stops once both are found. The calls below use both fields, so the
			// template must contain both names.
			parentObj_ = parent;
			Transform[] childs = parent.GetComponentsInChildren< Transform >( true );	// 子オブジェクト全てを格納
			foreach( Transform child in childs )
			{
				if(child.name.Equals( iconName ))
				{
					iconObj_ = child.gameObject;
				}
				if(child.name.Equals( arrowName ))
				{
					arrowObj_ = child.gameObject;
				}
				if(iconObj_ != null && arrowObj_ != null )
				{
					break;
				}
			}
			iconObj_.SetActive( false );	// アイコンは非表示にしておく
			
			// アイコンごとに個別設定
			switch( (eWindowIcon)num )
			{
			// The door arrow becomes a button that sends DOOR. The exit sprite is also set as
			// normalSprite so that UIButton does not restore the old sprite when its state
			// changes.
			case eWindowIcon.Door:	// ドアの場合
				arrowObj_.GetComponent< ButtonMessage >().buttonId = (int)eButtonIdHome.DOOR;	// ボタンの機能をドアに設定
				ArrowSprite.spriteName = "de_window_exiticon";
				arrowObj_.GetComponent< UIButton >().normalSprite = "de_window_exiticon";
				break;
			}
			
			// Starting in auto mode means the first updateIcon in Main shows the icon even though
			// initialize hides it.
			autoActive_ = true;	// 初期値はオン
		}
		
		// アクティブ
		public bool IsActive 
		{ 
			get{ return active_; }
		}
		
		// 自動アクティブ調整フラグ
		public bool AutoActive 
		{ 
			get{ return autoActive_; }
		}
		
		// 親オブジェクト
		public GameObject Parent 
		{ 
			get{ return parentObj_; }
		}
		
		// アイコンスライト
		public UISprite IconSprite 
		{ 
			// The component is fetched on every access, not cached.
			get{ return iconObj_.GetComponent< UISprite >(); }
		}
		
		// 矢印スプライト
		public UISprite ArrowSprite 
		{ 
			get{ return arrowObj_.GetComponent< UISprite >(); }
		}
		/// <summary>
		/// アクティブ情報を更新
		/// </summary>
		/// <param name="value"></param>
		/// <param name="auto">自動アクティブ調整フラグ</param>
		public void setActive( bool value, bool auto = true )
		{
			// The auto flag is stored even when there is no parent, but active_ changes only when
			// a parent exists. SetActive is skipped when the hierarchy already has the requested
			// state.
			autoActive_ = auto;
			
			if( parentObj_ == null )
			{
				return;
			}
			
			active_ = value;
			
			// 同状態の場合は処理を飛ばす
			if( parentObj_.activeInHierarchy == active_ )
			{
				return;
			}
			
			parentObj_.SetActive( value );
		}
		
		/// <summary>
		/// アイコン状態を更新
		/// </summary>
		public void updateIcon()
		{
			// 自動アクティブ調整フラグに応じて初期化
			if( autoActive_ )
			{
				// With auto on, a hidden icon is shown and its position clamped; with auto off,
				// the icon is hidden and the method returns before clamping.
				if( active_ == false )	// 非アクティブの場合は更新不要
				{
					setActive( true, autoActive_ );
				}
			}
			else
			{
				setActive( false, autoActive_ );
				
				if( active_ == false )	// 非アクティブの場合は更新不要
				{
					return;
				}
			}
			
			// リミット制限
			Vector3 pos = parentObj_.transform.localPosition;
			
			// Each axis is clamped on its own, e.g. a local position of (350, 600) becomes (300,
			// 428) and (-320, -600) becomes (-300, -528).
			if( pos.x > LIMIT_RIGHT )
			{
				pos.x = LIMIT_RIGHT;
			}
			if( pos.x < LIMIT_LEFT )
			{
				pos.x = LIMIT_LEFT;
			}
			if( pos.y > LIMIT_TOP )
			{
				pos.y = LIMIT_TOP;
			}
			if( pos.y < LIMIT_BOTTOM )
			{
				pos.y = LIMIT_BOTTOM;
			}
			
			parentObj_.transform.localPosition = pos;
		}
	}
	
	// 窓のクラス
	private cWindowIcon[] windowIconList_ = null;		// アイコン情報
	
	/// <summary>
	/// Non-null while an asset-load error dialog is open; checkAssetLoadError keeps the phase in
	/// AssetLoadWait until the player closes it.
	/// </summary>
	private CommonDialog AssetErrorDialog_ = null;
	/// <summary>
	/// Instance of the character prefab, rebuilt by InitCharacter, hidden there and shown again by
	/// homeInitialize.
	/// </summary>
	private GameObject charaRoot_ = null;
	
	/// <summary>
	/// Index, 0 or 1, of the main character that ForceMoveMainCharacter tries first; it moves past
	/// whichever character accepted a walk, so taps alternate between the two.
	/// </summary>
	private int nextAnimeMainChara_ = 0;		// 次のメインアニメは誰だ
	/// <summary>
	/// Two entries created in InitCharacter; characterUpdate reads them every frame while phase_ is
	/// Main.
	/// </summary>
	private DecorationCharaAnimation_Main[] mainCharaAnim_ = null;	// 歩くのが先
	/// <summary>
	/// Nine slots; a slot stays null when the character prefab has no child with the matching name.
	/// </summary>
	private DecorationCharaAnimation_Sub[] subCharaAnim_ = null;
	/// <summary>
	/// Background camera position captured when a drag starts; each pan frame is applied as an
	/// offset from it.
	/// </summary>
	private Vector3 cameraMove_ = Vector3.zero;
	/// <summary>
	/// Collider names that mainTouch matches against raycast hits to tell floor, wall, furniture
	/// and room-area hits apart.
	/// </summary>
	private readonly string FLOOR_COLLISION_NAME = "dm_fp_col";
	private readonly string LEFTWALL_COLLISION_NAME = "dm_lwp_col";
	private readonly string RIGHTWALL_COLLISION_NAME = "dm_rwp_col";
	private readonly string FURNITURE_COLLISION_NAME = "furniture_col";
	private readonly string DECORATION_MAIN_COLLISION_NAME = "decoration_col";
	/// <summary>
	/// Slot 0 holds the first door piece placed in the room; updateWindowIcon follows its collider
	/// and the DOOR button plays its animation.
	/// </summary>
	private FurnitureObjectData[] indelibleObjDataList_ = null;	// 出入口家具削除禁止用リスト
	private readonly float INIT_CAMERA_ORTHOGRAPHICSIZE = 1.3f;
	
	/// <summary>
	/// Screen position where the current tap or drag started.
	/// </summary>
	private Vector2 beginPos;
	/// <summary>
	/// True from a touch that began on the room collider until it ends as a tap or turns into a
	/// drag.
	/// </summary>
	private bool isTouching = false;
	
	/// <summary>
	/// Background size in UI units; initialize overwrites both fields with the background widget's
	/// size, and the camera limit methods read them.
	/// </summary>
	private int BG_WIDTH = 1980;
	private int BG_HEIGHT = 3500;
	
	// 奥行計算
	private int depthCount_ = 0;
	/// <summary>
	/// Owning cell indexes, space separated, in the order floor pieces received their depth;
	/// rebuilt on each floor pass.
	/// </summary>
	private string debugStr_DepthCheck_ = null;		// 奥行計算のデバッグ文字列
	/// <summary>
	/// Pieces already given a depth in the current pass; alreadyCheck uses it so a piece spanning
	/// several cells is handled only once. Each floor and wall pass clears it at the end.
	/// </summary>
	private List<DecorationObjectData.DecoOnObject> checkList_ = null;
	
	// 机の上の利用
	private int stOnObjIndex_ = -1;
	private FurnitureObjectData stOnObjFoData_ = null;
	private int onObjIndex_ = -1;
	private FurnitureObjectData onObjFoData_ = null;
	
	// 座標オブジェクト
	private GameObject normalPosObj_ = null;
	private GameObject rayObj_ = null;
	
	// ゴールド更新関連
	private int addGold_ = 0;		// ゴールドの増加分(負で減少)
	private int goldPatternType = 0;	// ゴールド算出のセット
	/// <summary>
	/// Child object names passed to setChildObjectList, in the same order as eObject.
	/// </summary>
	private string[] objectNameList = new string[]{
		"Camera",
		"camera_bg",
		"decoration_main",
		"dm_floor_panel",
		"dm_floor_parts",
		"dm_lw_parts",
		"dm_rw_parts",
		"decoration_col",
		"home_window",
		"home_window_set",
		"home_window_arrow",
		"de_window_icon",
		"decoration_bg",
		"dm_thickness_panel",	// 厚み調整ボタン
		"dm_thickness_right",
		"dm_thickness_left",
		"dm_thickness_parts",
		"deco_main_scale_btn",	// 画面ズーム調整ボタン
		"dm_scale_plus_btn",
		"dm_scale_minus_btn",

		"contest_ui_friend",
		"contest_point_label",
		"contest_star_icon_texture",
	};
	
	// ヘルプ表示リスト.
	static readonly eTutorialLabel[] helpList_ = new eTutorialLabel[]{
		eTutorialLabel.AC_01,
		eTutorialLabel.FRIEND_Clap_01,
		eTutorialLabel.HOME_TouchFurniture_01
	};

	/// <summary>
	/// 初期化
	/// </summary>
	public override void initialize()
	{
		// Removes the Rigidbody from this scene's object immediately rather than at the end of the
		// frame.
		DestroyImmediate( getGameObject().GetComponent< Rigidbody >() );
		
		// シーン開始時に毎回行う処理
		DecorationDataList.initialize();		// 1回のみ行うべきかもしれない
		
		// Registers the child names that the eObject indexes below refer to, so it has to precede
		// every getChildObject call.
		setChildObjectList( objectNameList );
		getChildObject( ( int )eObject.DECORATION_MAIN ).SetActive( true );
		getChildObject( ( int )eObject.DECORATION_COL ).SetActive( true );
		
		// ルームの親要素
		decoBase_ = new DecorationObjectData.DecoBase(	// もととなるベース情報
			getChildObject( ( int )eObject.FLOOR_BASE ),	// 床
			getChildObject( ( int )eObject.LEFT_WALL_BASE ),	// 左壁
			getChildObject( ( int )eObject.RIGHT_WALL_BASE ),	// 右壁
			18, 7,		// 右壁に置く場合の配置可能部品数
			18, 7, 8,		// 左壁に置く場合の配置可能部品数
			true		// 奥行きを設定するフラグ（装飾用などのカメラDepthで制作している画面はfalse）
		);
		
		// 背景情報を取得
		BG_WIDTH  = (int)getChildObject( ( int )eObject.BG ).GetComponent<UIWidget>().localSize.x;
		// Both limits used by getCameraLimitScale and getCameraLimitPos follow the real background
		// widget size rather than the 1980 x 3500 defaults.
		BG_HEIGHT = (int)getChildObject( ( int )eObject.BG ).GetComponent<UIWidget>().localSize.y;
		
		// カメラBGの初期化
		GameObject camera_BG = getChildObject( ( int )eObject.CAMERA_BG );
		// The background camera starts 100 units below centre at the default zoom of 1.3; zoomProc
		// and decorationMainMove change these values later.
		camera_BG.transform.localPosition = new Vector3( 0.0f, -100.0f, 0.0f );
		camera_BG.GetComponent<Camera>().orthographicSize = INIT_CAMERA_ORTHOGRAPHICSIZE;

		// フェーズを初期化
		phase_ = ePhase.FriendSearch_NetInit;
		subPhase_ = 0;
		
		// 窓アイコンの生成
		windowIconList_ = new cWindowIcon[ ( int )eWindowIcon.MAX ];
		// Five slots, of which this code fills and reads slot 0 for the door.
		indelibleObjDataList_ = new FurnitureObjectData[ 5 ];
		for( int cnt = 0; cnt < windowIconList_.Length; cnt++ )
		{
			// Each icon is a copy of the HOME_WINDOW template under HOME_WINDOW_PARENT, named with
			// the parent's name plus the lower-case icon name, e.g. ending in _door.
			GameObject windowIconObj = NGUITools.AddChild( getChildObject( ( int )eObject.HOME_WINDOW_PARENT ), getChildObject( ( int )eObject.HOME_WINDOW ) );
			windowIconObj.name = getChildObject( ( int )eObject.HOME_WINDOW_PARENT ).name + "_" + ( (eWindowIcon)cnt ).ToString().ToLower();
			windowIconObj.SetActive( true );	// 活性化しておかないと、後でインスペクタ上でHomeWindow都合で非表示になってしまう
			// icon情報作成
			windowIconList_[ cnt ] = new cWindowIcon( windowIconObj, getChildObject( ( int )eObject.HOME_WINDOW_ICON ).name, getChildObject( ( int )eObject.HOME_WINDOW_ARROW ).name, cnt );
			// Hidden for now, but autoActive stays true, so the first updateIcon in Main shows it
			// again.
			windowIconList_[ cnt ].setActive( false );	// 非表示にしておく
		}
		
		// スケールオブジェクトボタン
		getChildObject( ( int )eObject.SCALE_BUTTON_PARENT ).SetActive( true );

		// アイテムのDepthを調整するため
		getChildObject( ( int )eObject.FLOOR_BASE ).transform.parent.GetComponent<UIPanel>().depth          = 4;
		// Floor panel depth 4, wall panel 3 and thickness panel 2, so floor furniture draws over
		// wall furniture and both over the thickness parts.
		getChildObject( ( int )eObject.LEFT_WALL_BASE ).transform.parent.parent.GetComponent<UIPanel>().depth = 3;
		getChildObject( ( int )eObject.THICKNESS_PARENT ).GetComponent<UIPanel>().depth			        = 2;	// 何故か画面にBGが来ることがあるので強制

		// ルーム厚み調整
		decoBase_.setupThickness(
			getChildObject( ( int )eObject.THICKNESS_PARENT ),
			getChildObject( ( int )eObject.THICKNESS_LEFT ),
			getChildObject( ( int )eObject.THICKNESS_RIGHT ),
			getChildObject( ( int )eObject.THICKNESS_PARTS )
		);

		// スケールボタン処理
		ButtonMessage.Attach( getChildObject( ( int )eObject.BTN_SCALE_PLUS ),  (int)eButtonIdHome.SCALE_PLUS );
		// The zoom buttons send SCALE_PLUS and SCALE_MINUS, which receiveButtonMessage turns into
		// zoomProc calls.
		ButtonMessage.Attach( getChildObject( ( int )eObject.BTN_SCALE_MINUS ), (int)eButtonIdHome.SCALE_MINUS );

		// 家具コンテスト用UI.
		getChildObject((int)eObject.CONTEST_UI_FRIEND).SetActive(false);

		// フレンド管理オブジェクトを設定
		this.friendMngObj_ = new FriendRoom();

		// フレンドの訪問ギフトのイベントIDを取得.
		this.giftEventId_ = -1;
		// A gift event id is kept only when one is found; otherwise it stays -1 and the
		// GetEventInfo phases send no request.
		EventInfo giftEvent = EventListMng.GetGiftEvent_OnlyOne(false);
		if (giftEvent != null)
		{
			this.giftEventId_ = giftEvent.EventID;
		}
		// ヘルプ.
		HelpManager.getInst().SetTutorialList(helpList_);
	}
	
	/// <summary>
	/// カメラをズームした場合の制限
	/// </summary>
	/// <returns>制限</returns>
	/// <param name="cam">制限を計算するカメラ</param>
	private Vector3 getCameraLimitScale( Camera cam )
	{
		// Largest orthographic size at which the view still fits inside the background on each
		// axis; the screen width in UI units is activeHeight / pixelHeight * pixelWidth. E.g. an
		// active height of 1136 on a 1080 x 1920 screen gives a width of 639, so x = 1980 / 639 ≈
		// 3.10 and y = 3500 / 1136 ≈ 3.08. Callers clamp to the smaller value.
		UIRoot root = getGameObject().GetComponent<UIRoot>();		// Uiroot
		return new Vector3(
			BG_WIDTH / ( (float)root.activeHeight / (float)cam.pixelHeight * cam.pixelWidth ),
			(float)BG_HEIGHT / (float)root.activeHeight
		);
	}
	
	/// <summary>
	/// カメラの移動限界を取得
	/// </summary>
	/// <returns>制限</returns>
	/// <param name="cam">制限を計算するカメラ</param>
	private Vector3 getCameraLimitPos( Camera cam )
	{
		// Half the slack between the background and the visible area at the current zoom, i.e. how
		// far the camera may move from the background centre. With the numbers above and size 1.3:
		// x = (1980 - 639 * 1.3) / 2 ≈ 574.6 and y = (3500 - 1136 * 1.3) / 2 = 1011.6.
		UIRoot root = getGameObject().GetComponent<UIRoot>();		// Uiroot
		return new Vector3(
			( BG_WIDTH - ( (float)root.activeHeight / (float)cam.pixelHeight ) * cam.pixelWidth  * cam.orthographicSize ) / 2.0f,
			( BG_HEIGHT - root.activeHeight * cam.orthographicSize ) / 2.0f
		);
	}
	
	/// <summary>
	/// 部屋改造画面のメインスクロール
	/// </summary>
	private void decorationMainMove()
	{
		// Runs every frame while isMainMove_ is set. A pinch changes the background camera's
		// orthographic size, and otherwise the drag offset from beginPos moves the camera; either
		// result is clamped to the background and the door icon is placed again.
		Camera screenCamera = getChildObject( ( int )eObject.CAMERA ).GetComponent< Camera >();
		Camera cameraBG     = getChildObject( ( int )eObject.CAMERA_BG ).GetComponent< Camera >();
		
		// 操作終了時
		if( InputManager.Phase() == InputManager.ePhase.NoTouch )
		{
			// Releasing every touch ends both the drag and the pinch, handing the next frame back
			// to the phase machine.
			isMainMove_ = false;
			isMainScale_ = false;
			return;
		}
		
		// ２本目のタッチ情報がくる場合
		if( Input.touchCount == 2 )
		{
			isMainScale_ = true;
		}
		
		Vector3 localPos = cameraBG.transform.localPosition;	// 移動量
		
		// スケール中
		if( isMainScale_ )
		{
			// ２本位未満のタッチの場合、飛ばす
			if( Input.touchCount < 2 )
			{
				// Once a pinch has started, frames with fewer than two touches leave the camera
				// where it is until all touches end.
				return;
			}
			
			// タッチ情報
			Touch touchA = Input.GetTouch( 0 );
			Touch touchB = Input.GetTouch( 1);
		
			if( screenCamera != null )
			{
				// スクリーン空間からワールド空間へ変換
				Vector3 touchAPos = screenCamera.ScreenToWorldPoint( touchA.position );
				Vector3 touchBPos = screenCamera.ScreenToWorldPoint( touchB.position );
				Vector3 touchALastPos = screenCamera.ScreenToWorldPoint( touchA.position - touchA.deltaPosition );
				Vector3 touchBLastPos = screenCamera.ScreenToWorldPoint( touchB.position - touchB.deltaPosition );
			
				// ピンチ幅の計算
				float nowPinchWidth = Vector3.Distance( touchAPos, touchBPos );
				float prePinchWidth = Vector3.Distance( touchALastPos, touchBLastPos );
			
				// ピンチ幅の差を求める
				float pinchDif = nowPinchWidth - prePinchWidth;			// 移動幅(pixel)
				float touchSensitive = 3.0f;											// Zの移動幅(タッチ感度)
				// Spreading the fingers gives a positive scale that shrinks the orthographic size,
				// which zooms in; e.g. a width change of 0.05 world units takes 0.15 off the size.
				float scale = pinchDif * touchSensitive;
				
				if(cameraBG)
				{
					float minOrthograpchicSize = 0.5f;				// 拡大できる比率
					float orthograpchicSize = cameraBG.orthographicSize - scale;
					Vector3 limit = getCameraLimitScale( cameraBG );
					// Kept between 0.5 and the smaller of the two fit limits so the view never
					// extends past the background.
					orthograpchicSize = Mathf.Clamp( orthograpchicSize, minOrthograpchicSize, Mathf.Min( limit.x, limit.y ) );
					cameraBG.orthographicSize = orthograpchicSize;
				}
			}
			
		}
		else
		{
			// The vector from the start point to now is divided by the screen height and a 16:9
			// width taken from it, then scaled to a 640 x 1136 layout. On a 1920-pixel-high
			// screen, wideWidth is 1920 / 16 * 9 = 1080, so a 540-pixel drag to the left gives
			// dragDir.x = 0.5 and puts the camera 320 units right of cameraMove_.
			Vector2 dragDir = beginPos - InputManager.Position();
			
			float wideWidth = Screen.height / 16 * 9;	// 16：9の幅
			dragDir = new Vector3( dragDir.x / wideWidth, dragDir.y / Screen.height );	// 0.0〜1.0に規格化
			localPos = cameraMove_ + new Vector3( 640 * dragDir.x, 1136 * dragDir.y );
		}
		
		// The limits are centred on the background's local position, so moving the background
		// moves the allowed camera range with it; both the pinch and pan results pass through this
		// clamp.
		Vector3 baseOffsetPos     = getChildObject( ( int )eObject.BG ).transform.localPosition;	
		Vector3 cameraBGLimitPos  = getCameraLimitPos( cameraBG );
		
		localPos.x = Mathf.Clamp( localPos.x, -cameraBGLimitPos.x + baseOffsetPos.x, cameraBGLimitPos.x + baseOffsetPos.x );
		localPos.y = Mathf.Clamp( localPos.y, -cameraBGLimitPos.y + baseOffsetPos.y, cameraBGLimitPos.y + baseOffsetPos.y );
		
		cameraBG.transform.localPosition = localPos;
		
		// Keeps the door icon over the door while the view moves.
		updateWindowIcon();
	}
	
	/// <summary>
	/// アイコンを更新
	/// </summary>
	private void updateWindowIcon()
	{
		// Returns at once outside Main, so the call inside FurnitureInit does nothing and the call
		// made in update() after phase_ becomes Main places the icon.
		if( phase_ != ePhase.Main )
		{
			return;
		}
		
		// カメラ情報を取得
		Camera screenCamera = getChildObject( ( int )eObject.CAMERA ).GetComponent< Camera >();
		Camera cameraBG     = getChildObject( ( int )eObject.CAMERA_BG ).GetComponent< Camera >();
		
		for( eWindowIcon cnt = eWindowIcon.Door; cnt < eWindowIcon.MAX; cnt++ )
		{
			switch( cnt )
			{
			case eWindowIcon.Door:	// ドアの場合
				// The door collider's position goes through the background camera to screen space
				// and back into the UI camera's world space, so the icon sits over the door at any
				// pan or zoom. A door piece must be in slot 0.
				windowIconList_[ ( int )cnt ].Parent.transform.position = screenCamera.ScreenToWorldPoint( cameraBG.WorldToScreenPoint( indelibleObjDataList_[ (int)cnt ].getCollisionObject().position ) );
				break;
			}
			
			// Lifts the icon 100 units above the door before updateIcon clamps it to the screen
			// limits.
			windowIconList_[ ( int )cnt ].Parent.transform.localPosition += WINDOW_ICON_OFFSET;
			
			windowIconList_[ ( int )cnt ].updateIcon();
		}
	}

	/// <summary>
	/// [発火必要] 更新時点で呼ばれる
	/// </summary>
	public override void update()
	{
		// Characters animate every frame in Main, including frames spent dragging the camera.
		if (this.phase_ == ePhase.Main)
		{
			this.characterUpdate();
		}
		
		// While a drag or pinch is active, the phase machine and updateGold are skipped for the
		// frame.
		if( isMainMove_ )
		{
			decorationMainMove();
			return;
		}
		
		// 訪問状態の場合中断する
		if( friendMngObj_ != null && friendMngObj_.IsStopParent() )
		{
			return;
		}

		switch (this.phase_)
		{
			// フレンド情報サーバから取得.
			case ePhase.FriendSearch_NetInit:

				// Asks the server for the visited user's profile, using the id held by FriendRoom.
				SystemRoot.Network_Ctrl_.FriendSearch((int)FriendRoom.UserId);
				this.phase_ = ePhase.FriendSearch_NetWait;
				break;

			// フレンド情報サーバから届くまで待機.
			case ePhase.FriendSearch_NetWait:

				// Polled each frame until the request finishes.
				if(SystemRoot.Network_Ctrl_.NetworkConnect_END())
				{
					apiData_Friend friend = null;
					// Only the first entry of the result list is used; when there is none,
					// FriendData.MoveRoomData keeps whatever it held before.
					if( SystemRoot.Network_Ctrl_.paramReceiveFriendSearch.friend != null )
					{
						if( SystemRoot.Network_Ctrl_.paramReceiveFriendSearch.friend.list != null )
						{
							if( SystemRoot.Network_Ctrl_.paramReceiveFriendSearch.friend.list.Count > 0 )
							{
								friend = SystemRoot.Network_Ctrl_.paramReceiveFriendSearch.friend.list[0];
							}
						}
					}
					if(friend != null)
					{
						FriendData.Data data = new FriendData.Data(friend.friend_id,friend.status,friend.facebook_id,friend.facebook_name);
						data.name = friend.name;
						data.comment = friend.message;
						data.rank = friend.rank;
						data.room_id = friend.room_id;
						data.idFB_ = friend.facebook_id;		// Facebook
						data.nameFB_ = friend.facebook_name;		// Facebook
						data.door = friend.door_id;
						// Parsed with the invariant culture so the device locale does not change
						// how the date is read; applause_time uses its own explicit format string.
						data.lastLogin = System.DateTime.Parse(friend.last_login, System.Globalization.CultureInfo.InvariantCulture);
						data.isTodayApplause = (friend.is_today_applause > 0);
						data.isTodayGift = (friend.is_today_gift > 0);
						data.clapTime = Common.ConvertToDateTime(friend.applause_time, data.clapTime, "yyyy-MM-dd HH:mm:ss");
						data.AddPickel(friend.used_pickel);		// 使用ピッケル数
						FriendData.MoveRoomData = data;
					}
					// フレンド情報を適応させる
					this.friendMngObj_.setupObject( define.eManages.FRIEND_ROOM, getChildObject( (int)eObject.CAMERA ) );
					
					this.phase_ = ePhase.GetEventInfo_NetInit;
				}
				break;

			// イベント情報取得リクエスト送信.
			case ePhase.GetEventInfo_NetInit:

				// ギフトイベントがあればリクエスト
				if (this.giftEventId_ > 0)
				{
					// With no gift event, no request is sent, and the next phase hands the manager
					// a null event.
					SystemRoot.Network_Ctrl_.GetEventInfo(this.giftEventId_);
				}
				this.phase_ = ePhase.GetEventInfo_NetWait;
				break;

			// イベント情報取得リクエスト応答待ち.
			case ePhase.GetEventInfo_NetWait:

				if(SystemRoot.Network_Ctrl_.NetworkConnect_END())
				{
					// 友達訪問のイベント情報を取得
					EventInfo eInfo = null;
					if (this.giftEventId_ > 0)
					{
						eInfo = EventListMng.GetEventInfo(this.giftEventId_, false);
					}

					// Managerにイベントをセット
					this.friendMngObj_.SetEvent(eInfo);
					this.phase_ = ePhase.NetInit;
				}
				break;

			case ePhase.NetInit:
				
				// Requests furniture positions for the room id and user id held by FriendRoom;
				// initAsset and FurnitureInit later read the result through
				// FriendData.MoveRoomData.
				SystemRoot.Network_Ctrl_.FurnitureGetPos((int)FriendRoom.UserId, (int)FriendRoom.RoomId);	// 通信リクエスト送信
				phase_ = ePhase.NetWait;
				break;

			case ePhase.NetWait:

				// 通信待ち
				if( SystemRoot.Network_Ctrl_.NetworkConnect_END() )
				{
					// 通信終わり
					phase_ = ePhase.AssetLoadInit;
				}
				break;

			case ePhase.AssetLoadInit:

				// initAsset returns true while some asset is still unloaded, so the phase waits;
				// when everything is already loaded it jumps to Init and skips the BGM start and
				// tips stop in AssetLoadWait.
				phase_ = ePhase.AssetLoadWait;
				
				// 必要なアセットバンドルをロードする
				if( initAsset() )
				{
					phase_ = ePhase.AssetLoadWait;
				}
				else
				{
					phase_ = ePhase.Init;
				}
				break;

			case ePhase.AssetLoadWait:

				// エラーチェック
				if( checkAssetLoadError() == false )
				{
					// An open error dialog, or a newly raised error, keeps the phase here.
					break;
				}
				
				// アセットダウンロード終了を待つ
				if( SystemRoot.AssetManagerScript.IsRequestEndAll() == false )
				{
					break;
				}
				
				// Music starts only after every bundle, the BGM bundle included, has finished
				// loading.
				SystemRoot.SoundManagerScript.BgmPlay(SoundManager.eBgm.HOME_MORNING);
				
				SystemRoot.TipsScript.StopTips();
				
				phase_ = ePhase.TipsAnimWait;
				break;

			// Waits for the tips display to finish closing before the room is built.
			case ePhase.TipsAnimWait:

				// Tipsのアニメを待つ
				if( SystemRoot.TipsScript.IsLoadEnd() == false )
				{
					break;
				}
				phase_ = ePhase.Init;
				break;

			case ePhase.Init:

				// 実績解除処理.
				if (this.ActualResultsProc())
				{
					// While the achievement check shows its unlock screen, the phase stays in Init
					// and the check repeats every frame until it returns false.
					break;
				}

				// キャラ画像の情報を設定
				InitCharacter();

				// 家具コンテストポイント表示.
				this.EventContest_UpdateUI();

				// 初期化
				phase_ = FurnitureInit();
				// アイコンを更新
				updateWindowIcon();
				break;

			case ePhase.Main:

				// Touch handling only starts once the room has been built.
				mainProc();
				break;
		}

		// Runs on every frame that got this far, whatever the phase.
		updateGold();
	}
	
	/// <summary>
	/// 強制的に指定したシーンに切り替え
	/// </summary>
	/// <param name="scene">次に表示したいシーン</param>
	private void forceSceneChange( define.eScenes scene, FadeScreen.eType fadeType = FadeScreen.eType.BLACK )
	{
		// シーンを切り替える(エラー系はここで強制遷移させる)
		SceneManager.eSendMessage act = SceneManager.eSendMessage.ForceChangeScene;
		// The scene and fade type are packed in this order for the ForceChangeScene message.
		object[] obj = new object[ 2 ];
		obj[ 0 ] = scene;
		obj[ 1 ] = fadeType;
		sendMessage( act, obj );
	}
	
	/// <summary>
	/// アセット関連
	/// </summary>
	/// <returns></returns>
	private bool initAsset()
	{
		// アセットロード
		List< string > assetNames = new List< string >();
		// ユーザールーム情報からアセット名を割り出す
		assetNames.AddRange( SystemRoot.AssetManagerScript.getRoomAssetNames( new List<RoomFurnitureData>( FriendData.MoveRoomData.ConvertRoomFurniture() ) ) );
		
		// Besides the room's furniture bundles, loads the shared decoration and character bundles
		// and the morning BGM bundle.
		assetNames.Add( "decoration" );
		assetNames.Add( "deco_character" );	// 共通になった
		assetNames.Add( SystemRoot.SoundManagerScript.getAssetbundleName( SoundManager.eBgm.HOME_MORNING ) );
		// ロード開始
		SystemRoot.AssetManagerScript.AssetBandleDataLoad( assetNames.ToArray(), true, true );

		// A dialog left over from an earlier attempt is closed before the new load.
		if( AssetErrorDialog_ != null )
		{
			AssetErrorDialog_.Destroy();
		}
		
		// ロードできていないアセットがあるかどうか調べる
		return ( !SystemRoot.AssetManagerScript.IsAssetsLoaded( assetNames.ToArray() ) );
	}
	
	/// <summary>
	/// ダウンロードエラーのチェック
	/// </summary>
	private bool checkAssetLoadError()
	{
		// Returns true only when no dialog is open and the asset manager reports no error. Closing
		// the dialog resets the load request, stops the tips and sends the player back to the
		// friend scene, and setting End lets isEnd report completion.
		if( AssetErrorDialog_ != null )
		{
			if( AssetErrorDialog_.Result == CommonDialog.eResult.CLOSE )
			{
				AssetErrorDialog_.Destroy();
				
				SystemRoot.AssetManagerScript.resetRequestLoad(false);	// リクエストロードリソース名を初期化
				SystemRoot.AssetManagerScript.errorRefresh();		// リフレッシュ判定
				SystemRoot.TipsScript.StopTips();	// tips表示を解除
				forceSceneChange( define.eScenes.Friend, FadeScreen.eType.BLACK );		
				
				phase_ = ePhase.End;
			}
			
			return false;
		}
		
		// A new error replaces any earlier dialog, and false keeps the phase waiting.
		if( SystemRoot.AssetManagerScript.isError )
		{
			if( AssetErrorDialog_ != null )
			{
				AssetErrorDialog_.Destroy();
			}
			
			AssetErrorDialog_ = SystemRoot.AssetManagerScript.CreateCommonDialog( "データの読み込みに失敗しました。");
			
			return false;
		}
		return true;
	}
	
	/// <summary>
	/// 次のシーンが始まれるかどうか
	/// </summary>
	/// <returns>次のシーンが始まれるならtrue</returns>
	public override bool isEnd()
	{
		// The scene manager polls this; only the asset-error path sets End.
		return ( phase_ == ePhase.End );
	}


	/// <summary>
	/// 解放
	/// </summary>
	public override void release()
	{
		// フレンド管理の解放
		if (this.friendMngObj_ != null)
		{
			// The friend manager is removed and dropped so that update() skips its checks
			// afterwards.
			this.friendMngObj_.RemoveManage();
			this.friendMngObj_ = null;
		}

		this.furniture_ = null;
		
		base.release();
	}
	
	/// <summary>
	/// ボタン機能を拾う
	/// </summary>
	public override void receiveButtonMessage( int sceneId, int buttonId, int subId )
	{
		// CHANGE_ROOM clears the placed room and sets the phase back to the friend search, so the
		// whole load chain runs again for the next room.
		if( buttonId == (int)eButtonIdHome.CHANGE_ROOM )
		{
			// Destroys every placed floor, accessory and wall object and empties decoBase_, door
			// slot included, before the next room loads.
			resetDecorationBase();
			if( furniture_ != null )
			{
				furniture_.Clear();
			}
			furniture_ = null;
			phase_ = ePhase.FriendSearch_NetInit;
			subPhase_ = 0;
			friendMngObj_.receiveButtonMessage( sceneId, 10003/*ルーム移動*/, subId );
			friendMngObj_.updateUserInfo();
			return;
		}
		
		// Every other id, including ones without a case below, is forwarded to the friend manager
		// after any local handling.
		if( friendMngObj_ != null )
		{
			switch( ( eButtonIdHome )buttonId )
			{
			case eButtonIdHome.DOOR:	// ドア
				// Plays the stored door's animation before the friend manager receives DOOR.
				indelibleObjDataList_[ 0 ].playAnim( false );
				break;
			case eButtonIdHome.FE_DOOR:	// 友達ドア（レアでない扉）
				// FriendRoom's Door button leads back to the friend scene, so the friend door is sent
				// on as Door.
				buttonId = (int)FriendRoom.eButtonId.Door;	// 友達のドアをタッチした時にFriendRoomのbuttonId==1番は友達を元に戻す処理に入るので、1を送る
				break;
			case eButtonIdHome.SCALE_PLUS:
				// Zoom presses also play the tap sound and are still forwarded to the friend
				// manager.
				zoomProc(true);
				playSE(SoundManager.eSe.TAP_SE);
				break;
			case eButtonIdHome.SCALE_MINUS:
				zoomProc(false);
				playSE(SoundManager.eSe.TAP_SE);
				break;
			}
			friendMngObj_.receiveButtonMessage( sceneId, buttonId, subId );
		}

	}

	/// <summary>
	/// ズーム処理
	/// </summary>
	/// <param name="plus">true:ズームイン false:ズームアウト</param>
	private void zoomProc(bool plus )
	{
		// Applies one ZOOM_OFFSET step, clamps the size, then clamps the position again because a
		// wider view has less room to move.
		GameObject cameraObj = getChildObject( (int)eObject.CAMERA_BG );
		Camera camera = cameraObj.GetComponent<Camera>();

		float orthograpchicSize = camera.orthographicSize;
		if( plus )
		{
			// ＋表示(ズームイン)
			orthograpchicSize -= ZOOM_OFFSET;
		}
		else
		{
			// ー表示(ズームアウト)
			orthograpchicSize += ZOOM_OFFSET;
		}
		
		// 動かす
		Vector3 limit = getCameraLimitScale( camera );
		// E.g. at size 3.05 with a fit limit of 3.08, zooming out gives 3.15, which is clamped to
		// 3.08.
		orthograpchicSize = Mathf.Clamp( orthograpchicSize, 0.5f, Mathf.Min( limit.x, limit.y ) );
		camera.orthographicSize = orthograpchicSize;
		
		// 画面左端または、右端に寄った際の座標調整
		Vector3 baseOffsetPos = getChildObject( ( int )eObject.BG ).transform.localPosition;
		Vector3 localPos = cameraObj.transform.localPosition;
		Vector3 cameraBGLimitPos  = getCameraLimitPos( camera );
		
		// Same bounds as decorationMainMove, computed for the new size.
		localPos.x = Mathf.Clamp( localPos.x, -cameraBGLimitPos.x + baseOffsetPos.x, cameraBGLimitPos.x + baseOffsetPos.x );
		localPos.y = Mathf.Clamp( localPos.y, -cameraBGLimitPos.y + baseOffsetPos.y, cameraBGLimitPos.y + baseOffsetPos.y );
		cameraObj.transform.localPosition = localPos;
		
		// ウィンドウアイコン更新
		updateWindowIcon();
	}
	
	/// <summary>
	/// サウンド再生
	/// </summary>
	/// <param name="seId">サウンドID</param>
	private void playSE(SoundManager.eSe seId)
	{
		// 遊んだ音を出す
		SystemRoot.SoundManagerScript.SePlay( seId, 1.0f );		
	}
	
	/// <summary>
	/// 部屋改造のベースをリセット
	/// </summary>
	private void resetDecorationBase()
	{
		// リソースを削除
		indelibleObjDataList_[ 0 ] = null;
		
		// Reused for the floor, left-wall and right-wall arrays in turn.
		DecorationObjectData.DecoParts[] parts;
		
		// 全壁、床のパーツを初期化
		// 床
		parts = decoBase_.floorList;
		for( int cnt = 0; cnt < parts.Length; cnt++ )
		{
			// A piece spanning several cells shows up in each of them; subObj points from a
			// covered cell to the owning cell and is negative on the owner, so the object is
			// always destroyed through its owning cell.
			if( parts[ cnt ].baseOnObj != null )
			{
				// 家具が乗っている
				int setIndex = parts[ cnt ].subObj;
				if( setIndex < 0 )
				{
					setIndex = cnt;
				}
				// 本体部品を削除
				DestroyImmediate( parts[ setIndex ].baseOnObj.gObj );

				// リストの初期化
				decoBase_.removeObject( DecorationObjectData.DecoBase.BaseType.Floor, setIndex, false );		// シチュエーションを考慮して削除
			}
			// Accessories on top of floor pieces use acceSubObj the same way and are removed with
			// the accessory flag set.
			if( parts[ cnt ].AcceObj != null )
			{
				// 家具が乗っている
				int setIndex = parts[ cnt ].acceSubObj;
				if( setIndex < 0 )
				{
					setIndex = cnt;
				}
				// アクセ部品を削除
				DestroyImmediate( parts[ setIndex ].AcceObj.gObj );

				// リストの初期化
				decoBase_.removeObject( DecorationObjectData.DecoBase.BaseType.Floor, setIndex, true );		// シチュエーションを考慮して削除
			}
		}
		// 左壁
		parts = decoBase_.leftWallList;
		// The wall loops have no accessory pass.
		for( int cnt = 0; cnt < parts.Length; cnt++ )
		{
			if( parts[ cnt ].baseOnObj != null )
			{
				// 家具が乗っている
				int setIndex = parts[ cnt ].subObj;
				if( setIndex < 0 )
				{
					setIndex = cnt;
				}
				// 本体部品を削除
				DestroyImmediate( parts[ setIndex ].baseOnObj.gObj );

				// リストの初期化
				decoBase_.removeObject( DecorationObjectData.DecoBase.BaseType.LeftWall, setIndex, false );		// シチュエーションを考慮して削除
			}
		}
		// 右壁
		parts = decoBase_.rightWallList;
		for( int cnt = 0; cnt < parts.Length; cnt++ )
		{
			if( parts[ cnt ].baseOnObj != null )
			{
				// 家具が乗っている
				int setIndex = parts[ cnt ].subObj;
				if( setIndex < 0 )
				{
					setIndex = cnt;
				}
				// 本体部品を削除
				DestroyImmediate( parts[ setIndex ].baseOnObj.gObj );

				// リストの初期化
				decoBase_.removeObject( DecorationObjectData.DecoBase.BaseType.RightWall, setIndex, false );		// シチュエーションを考慮して削除
			}
		}
	}
	
	/// <summary>
	/// メインループ
	/// </summary>
	private void mainProc()
	{
		// Only Init and Loop do anything here; Init runs homeInitialize once and then hands over
		// to touch handling.
		switch( ( eMainPhase )subPhase_ )
		{
		case eMainPhase.Init:		// 初期化
			homeInitialize();
			subPhase_ = ( int )eMainPhase.Loop;
			break;
		case eMainPhase.Loop:		// ループ
			mainTouch();
			break;
		case eMainPhase.End:		// 終了
			break;
		}
	}

	// キャラアニメーション更新
	private void characterUpdate()
	{
		// Updates both main characters; all eleven characters are re-sorted by Y only while at
		// least one is walking.
		bool bIsWalking = false;
		
		for ( int i = 0; i < 2; i++ )
		{
			mainCharaAnim_[i].update();
			
			bIsWalking |= mainCharaAnim_[i].IsWalking();
		}
		
		// キャラの前後関係を強制ソートする必要がないなら終了
		if ( !bIsWalking )
		{
			return;
		}
		
		// とりあえずキャラの座標Yを保存しておく
		Wellalia.Tuple<int, float>[] CharaPosYList = new Wellalia.Tuple<int, float>[11];
		
		for ( int i = 0; i < 2; i++ )
		{
			// Indexes 0 and 1 are the main characters and 2 to 10 the nine sub slots; empty sub
			// slots enter the sort with Y set to 0.
			CharaPosYList[i] = new Wellalia.Tuple<int, float>( i, mainCharaAnim_[i].CharPos.y );
		}
		
		for ( int i = 0; i < 9; i++ )
		{
			float fPosY = 0.0f;
			
			if ( subCharaAnim_[i] != null )
			{
				fPosY = subCharaAnim_[i].CharPos.y;
			}
			
			CharaPosYList[i + 2] = new Wellalia.Tuple<int, float>( i + 2, fPosY );
		}
		
		// キャラの座標Yに応じてソート
		System.Array.Sort( CharaPosYList, CharaPosYSort_Descending );
		
		// ソート結果に応じてdepth変更
		for ( int i = 0; i < CharaPosYList.Length; i++ )
		{
			// The sorted position becomes AdjustDepth, with the highest Y getting 0. E.g. Ys of
			// 300, 100 and 200 for indexes 0, 1 and 2 sort as 0, 2, 1, giving index 0 depth 0,
			// index 2 depth 1 and index 1 depth 2.
			int nCharaIndex = CharaPosYList[i].Item1;
			
			if ( nCharaIndex < 2 )
			{
				// メインキャラのdepth調整
				mainCharaAnim_[nCharaIndex].AdjustDepth = i;
			}
			else if ( subCharaAnim_[nCharaIndex - 2] != null )
			{
				// サブキャラのdepth調整
				subCharaAnim_[nCharaIndex - 2].AdjustDepth = i;
			}
		}
	}
	
	private int CharaPosYSort_Descending( Wellalia.Tuple<int, float> tupA, Wellalia.Tuple<int, float> tupB )
	{
		// Sorts by Y from high to low: a positive result puts tupA after tupB. The difference is
		// cast to int, so Ys less than one unit apart compare as equal.
		return ( int )( tupB.Item2 - tupA.Item2 );
	}
	
	/// <summary>
	/// ビューモード初期化
	/// </summary>
	private void homeInitialize()
	{
		// カメラを有効に（ポーズ時に無効になってるかもしれない）
		Camera screenCamera = getChildObject( ( int )eObject.CAMERA ).GetComponent<Camera>();
		
		// The UI camera is switched back on, since it may have been disabled while paused.
		screenCamera.enabled = true;
		
		// Shows the character root that InitCharacter left hidden.
		charaRoot_.SetActive( true );
		getChildObject( ( int )eObject.DECORATION_MAIN ).SetActive( true );
		getChildObject( ( int )eObject.DECORATION_COL ).SetActive( true );
		
		// 空きスポット更新
		decoBase_.updateFloorEmptyList();

		// キャラのゴールの更新
		subCharacterUpdate();
		// キャラアニメ情報セット
		for( int cnt = 0; cnt < 2; cnt++ )	// メインキャラ
		{
			// Each main character resets its position, then its route search, then its action
			// state, in that order.
			mainCharaAnim_[ cnt ].posInit();
			mainCharaAnim_[ cnt ].routeSearchInit();	// 通路検索リセット
			mainCharaAnim_[ cnt ].actionInitialize();
		}
	}
	
	/// <summary>
	/// キャラゴールの更新
	/// </summary>
	private void subCharacterUpdate()
	{
		// Sub slots left null by InitCharacter are skipped.
		for( int cnt = 0; cnt < 9; cnt++ )
		{
			if( subCharaAnim_[ cnt ] != null )
			{
				subCharaAnim_[ cnt ].SetFurniture_Anywhere();
			}
		}
	}
	
	/// <summary>
	/// タッチのチェック
	/// </summary>
	private void mainTouch()
	{
		// タッチ中は右回転させないため、スクロールの判定を回す
		if( isTouching )
		{
			// A tap is a touch that began on the room collider and ended before moving 10 pixels;
			// on release the room is raycast through the background camera.
			if( InputManager.Phase() == InputManager.ePhase.Ended
			    || InputManager.Phase() == InputManager.ePhase.NoTouch )
			{
				isTouching = false;
				
				Camera camera           = getChildObject( ( int )eObject.CAMERA_BG ).GetComponent<Camera>();
				Vector2 mousePos        = InputManager.Position();
				Ray ray                 = camera.ScreenPointToRay( mousePos );
				// Every hit within 1000 units is examined; RaycastAll returns hits in no set
				// order, and the last floor or wall match in the array decides hitIndex and
				// hitType.
				RaycastHit[] hits       = Physics.RaycastAll( ray.origin, ray.direction, 1000.0f );
				int hitIndex            = NOT_SELECT_INDEX;
				DecorationObjectData.DecoBase.BaseType hitType = DecorationObjectData.DecoBase.BaseType.MAX;
				List<FurnitureObjectData> hitFurnitureList = new List<FurnitureObjectData>();
				
				// hitIndex and hitType keep their not-selected values when nothing but furniture
				// is hit.
				for( int cnt = 0; cnt < hits.Length; cnt++ )
				{
					// 床判定
					if( hits[ cnt ].collider.name.Equals( FLOOR_COLLISION_NAME )
					    && int.TryParse( hits[ cnt ].collider.transform.parent.name.Remove( 0, getChildObject( ( int )eObject.FLOOR_BASE ).name.Length ), out hitIndex ) )
					{
						// The cell index is the collider parent's name with the base object's name
						// cut from the front, e.g. a parent named dm_floor_parts12 gives 12.
						hitType = DecorationObjectData.DecoBase.BaseType.Floor;
					}
					// 左壁判定
					if( hits[ cnt ].collider.name.Equals( LEFTWALL_COLLISION_NAME )
					    && int.TryParse( hits[ cnt ].collider.transform.parent.name.Remove( 0, getChildObject( ( int )eObject.LEFT_WALL_BASE ).name.Length ), out hitIndex ) )
					{
						hitType = DecorationObjectData.DecoBase.BaseType.LeftWall;
					}
					// 右壁判定
					if( hits[ cnt ].collider.name.Equals( RIGHTWALL_COLLISION_NAME )
					    && int.TryParse( hits[ cnt ].collider.transform.parent.name.Remove( 0, getChildObject( ( int )eObject.RIGHT_WALL_BASE ).name.Length ), out hitIndex ) )
					{
						hitType = DecorationObjectData.DecoBase.BaseType.RightWall;
					}
					// 家具判定
					if( hits[ cnt ].collider.name.Equals( FURNITURE_COLLISION_NAME ) )
					{
						// Furniture colliders sit one level below the object that carries
						// FurnitureObjectData.
						FurnitureObjectData hitFoData = hits[ cnt ].collider.transform.parent.GetComponent<FurnitureObjectData>();
						if( null != hitFoData )
						{
							hitFurnitureList.Add( hitFoData );
						}
					}
				}
				
				// ボタンに当たった場合は家具の処理をしない
				RaycastHit[] uiRayHits  = InputManager.touchPosRayHits( getChildObject( ( int )eObject.CAMERA ).GetComponent<Camera>() );	// UI上
				bool uiCollide          = false;
				for( int cnt = 0; cnt < uiRayHits.Length; cnt++ )
				{
					// Any hit on an object with a ButtonMessage means the tap belongs to the UI,
					// so the room ignores it.
					if( uiRayHits[ cnt ].collider.GetComponent<ButtonMessage>() != null )
					{
						uiCollide = true;
					}
				}
				
				if( !uiCollide )
				{
					FurnitureObjectData foData = null;
					if( hitFurnitureList.Count > 0 )
					{
						// 手前にある家具を選ぶ
						foData = decoBase_.getFurnitureObjectDataForThisSide( hitFurnitureList.ToArray() );
					}
					// With no furniture hit, foData is null and spFurniture does nothing; floor or
					// wall hits alone trigger no action.
					spFurniture( hitIndex, hitType, foData );
				}
				return;
			}
			
			// Moving more than 10 pixels or adding a finger turns the touch into a camera drag;
			// beginPos and cameraMove_ are captured here so decorationMainMove measures from this
			// point.
			if( Vector2.Distance( beginPos, InputManager.Position() ) > 10
			    || InputManager.isMultiTouch() )
			{
				beginPos = InputManager.Position();
				cameraMove_ = getChildObject( (int)eObject.CAMERA_BG ).transform.localPosition;
				isMainMove_ = true;
				isTouching = false;
			}
			return;
		}
		
		// deviceがタッチしているので
		if( InputManager.Phase() == InputManager.ePhase.Began )
		{
			// A new touch counts only if it lands on the room collider; a black_box hit cancels it
			// whatever its place in the hit list.
			RaycastHit[] uiRayHits  = InputManager.touchPosRayHits( getChildObject( ( int )eObject.CAMERA ).GetComponent<Camera>() );	// UI上
			
			for( int cnt = 0; cnt < uiRayHits.Length; cnt++ )
			{
				// 床判定
				if( uiRayHits[ cnt ].collider.name.Equals( DECORATION_MAIN_COLLISION_NAME ) )
				{
					isTouching = true;
					beginPos = InputManager.Position();
				}
				// 黒表示判定
				if( uiRayHits[ cnt ].collider.name.Equals( "black_box" ) )
				{
					isTouching = false;
					break;
				}
			}
		}
	}
	
	private void checkFurnitureButton( FurnitureObjectData foData )
	{
		// 対象のデータ
		DecorationData decoData = DecorationDataList.Instance.getDecorationData( foData.FurnitureID );
		if( decoData == null ){
			return;
		}
		
		// カテゴリは
		DecorationData.eCategory category = ( DecorationData.eCategory )decoData.category;
		switch( category )
		{
		case DecorationData.eCategory.Door:		// ドアは定数設定
			// 開閉エラーがおきないように制御する
			if(		!friendMngObj_.isEnd()
				)
			{
				foData.playAnim( false );
				receiveButtonMessage( -1, ( int )eButtonIdHome.FE_DOOR, -1 );
			}
			break;
		}
		
	}
	
	/// <summary>
	/// 指定した家具部品をチェックして、移動のへーじに以降する
	/// </summary>
	/// <returns>反応した家具はtrue</returns>
	/// <param name="idx">部品置場スポットインデックス</param>
	/// <param name="dbt">部品置き場タイプ(床、左壁、右壁)</param>
	/// <param name="foData">複数呼ばれた際の上に乗っている家具(idxは複数個あり、それを判定するため)</param>
	private bool spFurniture( int idx, DecorationObjectData.DecoBase.BaseType dbt, FurnitureObjectData foData )
	{
		// Returns true only for a door piece, whether or not the door actually opens. Other
		// categories with a positive value send a main character toward the piece and return
		// false; category 0 or missing data does nothing.
		DecorationData decoData = null;
		if( null != foData )
		{		
			decoData = DecorationDataList.Instance.getDecorationData( foData.FurnitureID );
		}
		
		bool reactObject = false;	// 反応した
		if( decoData != null
			&& foData != null
			&& decoData.category > 0 )
		{
			reactObject = true;
			// 対象のデータ
			DecorationData.eCategory category = ( DecorationData.eCategory )decoData.category;
			switch( category )
			{
			case DecorationData.eCategory.Door:		// ドアは定数設定
				// 開閉エラーがおきないように制御する
				if(		!friendMngObj_.isEnd()	/*通信待ちでないこと*/
					)
				{
					// The door opens only while the friend manager has not ended.
					foData.playAnim( false );	// ドアを開く
					// Goes through receiveButtonMessage so FE_DOOR reaches the friend manager as
					// its Door id.
					receiveButtonMessage( -1, ( int )eButtonIdHome.FE_DOOR, -1 );
				}
				break;
			default:
				reactObject = false;
				
				// 物をタッチしたときにキャラがその近くに来るようにする。
				ForceMoveMainCharacter_Furniture( foData, decoData, idx );
				break;
			}
		}
		
		return reactObject;
	}

	// キャラクタを家具に誘導する
	// @param	scrFurnitureObject:マウスクリックされた家具
	private void ForceMoveMainCharacter_Furniture( FurnitureObjectData scrFurnitureObject, DecorationData scrDecoration, int iSpecifyIndex = -1 )
	{
		// Only furniture with a main-character action draws anyone toward it.
		if ( !scrDecoration.IsExistMainCharaAction() )
		{
			return;
		}
		
		int iTargetIndex = -1;
		
		// A floor piece tapped on a valid cell, and not stacked on another piece, is approached at
		// its vertex nearest that cell; otherwise the piece's own parts index is converted to a
		// floor index.
		if ( ( int )scrFurnitureObject.Type == ( int )DecorationData.eType.Floor && decoBase_.checkIndex( DecorationObjectData.DecoBase.BaseType.Floor, iSpecifyIndex ) && !scrFurnitureObject.isOnObject )
		{
			iTargetIndex = scrFurnitureObject.GetNearestVertexIndex( iSpecifyIndex, decoBase_.roomSizeZ );
		}
		else
		{
			int iDecoPartsIndex = scrFurnitureObject.GetDecoPartsIndex( decoBase_.roomSizeZ );
			
			iTargetIndex = decoBase_.ConvertToFloorIndex( iDecoPartsIndex, scrFurnitureObject.Type );
		}
		
		// Nearest empty floor cell around the target; a negative value means none was found.
		int iCloestEmptyIndex = decoBase_.FindAroundEmptyFloorIndex( iTargetIndex, scrFurnitureObject.Type );
		
		// Each main character's current action is checked against this piece and cell; if either
		// one blocks, nobody is sent.
		if ( decoBase_.IsAnyoneAction_Furniture( scrFurnitureObject, iCloestEmptyIndex, GameCommon.eCharaCategory.Main, 0 ) ||
		     decoBase_.IsAnyoneAction_Furniture( scrFurnitureObject, iCloestEmptyIndex, GameCommon.eCharaCategory.Main, 1 )
		   )
		{
			// 他のキャラが優先度が等しいか高いアクションを実行している場合は誘導しない
			PlaySE_ForceMove( false );
			return;
		}
		
		// With no free cell the cancel sound plays instead.
		if ( iCloestEmptyIndex >= 0 )
		{
			ForceMoveMainCharacter( iCloestEmptyIndex, scrDecoration, scrFurnitureObject.UniqueID );
		}
		else
		{
			PlaySE_ForceMove( false );
		}
	}
	
	// キャラクタを特定の座標に誘導する
	// @param	iIndex:対象座標
	// @param	iUniqueId:目標家具の識別子
	private void ForceMoveMainCharacter( int iIndex, DecorationData scrDecoData = null, int iTargetUniqueId = -1 )
	{
		// Tries the two main characters starting at nextAnimeMainChara_; e.g. with it at 1,
		// character 1 is tried and then 0, and if 0 accepts, the next tap starts at 1 again.
		for ( int i = 0; i < 2; i++ )
		{
			int iAnimeIndex = ( i + nextAnimeMainChara_ ) % 2;
			
			if ( mainCharaAnim_[iAnimeIndex].SetWalkToIndex( iIndex, iTargetUniqueId ) )
			{
				nextAnimeMainChara_ = ( iAnimeIndex + 1 ) % 2;	// 次のアニメフラグを更新しておく
				PlaySE_ForceMove( true );
				return;
			}
		}
		
		PlaySE_ForceMove( false );
	}
	
	// オブジェクトをタッチ時の効果音再生
	// @param	bSuccess	true:成功 false:失敗
	private void PlaySE_ForceMove( bool bSuccess )
	{
		// Success plays the tap sound and failure the cancel sound.
		SoundManager.eSe eSe = bSuccess ? SoundManager.eSe.TAP_SE : SoundManager.eSe.BUTTON_CANCEL;
		SystemRoot.SoundManagerScript.SePlay( eSe, 1.0f );
	}
	
	/// <summary>
	/// （壁はの）奥行きの表示順を更新
	/// </summary>
	private void updateFurnitureDepth()
	{
		// 存在チェック
		if( checkList_ == null )
		{
			// Floor runs before walls. Each pass restarts depthCount_ at 0 and clears checkList_,
			// so wall depths also start from 1500, independent of the floor pass.
			checkList_ = new List<DecorationObjectData.DecoOnObject>();
		}
		
		// 床から調べていく
		updateFurnitureDepth_Floor();
		
		// 壁の家具を調べて奥行きを決める
		updateFurnitureDepth_Wall();
	}
	
	// 床にあるプレイヤーが設置した家具の奥行きを更新
	private void updateFurnitureDepth_Floor()
	{
		// depthCount_ restarts at 0, so the first floor piece gets 1500.
		depthCount_ = 0;
		debugStr_DepthCheck_ = "[Depth Check] Hit Number\n";
		// 床の家具を調べて奥行きを決める
		checkFloorDepth();
		
		// 家具の上に乗っているアイテムの更新を行う
		for( int cnt = 0; cnt < checkList_.Count; cnt++ )
		{
			// Only pieces carrying something on top have those items repositioned and the depths
			// of their covered cells aligned.
			if( checkList_[ cnt ] != null )
			{
				if( !checkList_[ cnt ].FoData.alreadyOnObject() )
				{
					continue;
				}
				// 上に乗っているものの位置を更新
				checkList_[cnt].FoData.updateOnObjects();
				// 家具の上にキャラも表示されるのを防ぐ
				updateCharaDepth( checkList_[ cnt ] );
			}
		}
		checkList_.Clear();	// リストをクリアしておく
	}
	
	/// <summary>
	/// キャラの最前、最奥行を特定の家具の最前、最奥行に直す
	/// 家具の上にキャラが見えるのを防ぐ
	/// </summary>
	private void updateCharaDepth( DecorationObjectData.DecoOnObject doData )
	{
		// 設置した本体のサイズ
		int size_x = doData.DecoData.size_x;
		// Odd rotations swap the footprint's x and z sizes.
		int size_y = doData.DecoData.size_y;
		if( doData.rot % 2 == 1 )		// 回転が奇数の場合は逆　※４方向にしたら消す
		{
			size_x = doData.DecoData.size_y;
			size_y = doData.DecoData.size_x;
		}
		// 置いた家具の割りあて先でもっとも最奥行地点を計算(自分のサイズとインデックスを加味する）
		int calcIdx = doData.FoData.Index - ( ( size_x - 1 ) * decoBase_.roomSizeZ ) - ( size_y - 1 );
		if( calcIdx < 0 )	// マイナスの場合中断
		{
			return;
		}

		if (calcIdx >= decoBase_.floorList.Length)
		{
			return;
		}

		// 家具が設置されている場合はその奥行きもキャラと同じにする(情報ベース)
		if( decoBase_.floorList[ calcIdx ] != null )
		{
			// Copies that cell's depth to the next size_y - 1 cells along z, e.g. with size_y 3
			// from cell 31 it sets cells 32 and 33.
			int childDepth = decoBase_.floorList[ calcIdx ].depth;	// 同じ
			// 奥行方向に並ぶ座標に同じdepthをセットする
			for( int chkCnt = 1; chkCnt < size_y; chkCnt++ )
			{
				if( calcIdx + chkCnt >= decoBase_.floorList.Length )
				{
					// インデックスがデコレ配置用ベースの数を超えていたら走らない
					continue;
				}
				if( decoBase_.floorList[ calcIdx + chkCnt ] != null )	// データが存在するなら
				{
					decoBase_.floorList[ calcIdx + chkCnt ].depth = childDepth;	// 同じDepthにする
				}
			}
		}
	}
	
	/// <summary>
	/// 壁にあるプレイヤーが設置した家具の奥行きを更新
	/// </summary>
	private void updateFurnitureDepth_Wall()
	{
		// depthCount_ restarts at 0, so wall depths begin at 1500 whatever the floor pass reached.
		depthCount_ = 0;
		// 壁の家具を調べて奥行きを決める
		checkWallDepth();
		
		checkList_.Clear();	// リストをクリアしておく
	}
	
	/// <summary>
	/// 登録されているか調べる
	/// </summary>
	/// <returns><c>true</c> if this instance already check furneture the specified idx; otherwise, <c>false</c>.</returns>
	private bool alreadyCheck( DecorationObjectData.DecoOnObject doObj )
	{
		// チェック終了リストにあるか調べる
		for( int cnt = 0; cnt < checkList_.Count; cnt++ )
		{
			// Linear search with Equals over the pieces handled so far in this pass.
			if( checkList_[ cnt ].Equals( doObj ) )
			{
				return true;
			}
		}
		return false;
	}
	
	/// <summary>
	/// 奥行きを計算
	/// </summary>
	private void checkFloorDepth()
	{
		// 床の全家具を調べて、全て奥行きを消す
		for( int cnt = 0; cnt < decoBase_.floorList.Length; cnt++ )
		{
			// depth初期化
			decoBase_.floorList[ cnt ].depth = -1;
			// アクセのdepthを先に調べる(非アクセで上書きされる分は上書きする）
			if(		decoBase_.floorList[ cnt ].AcceObj != null	// 有効
				&&	decoBase_.floorList[ cnt ].acceSubObj == -1		// 子がいない
				)
			{
				// An accessory is given a depth from its owning cell, e.g. cell 12 gives 1012,
				// below the 1500 base of furniture; a later non-accessory setDepth can overwrite
				// it.
				decoBase_.floorList[ cnt ].AcceObj.FoData.setDepth( 1000 + cnt );	// 1000以上がなる
			}
		}
		
		// 左右先によってDepthを変える
		for( int cnt = 0; cnt < decoBase_.floorList.Length; cnt++ )
		{
			// Cells are visited in index order, so pieces owning lower cells receive lower depths.
			setFurnitureDepth( cnt );		// カメラ壁奥行きを一致させる
		}
	}
	
	/// <summary>
	/// 壁の奥行きを計算
	/// </summary>
	private void checkWallDepth()
	{
		// Left wall first, then right; each piece gets 1500 plus a running count, so right-wall
		// pieces end up with higher depths than left-wall ones.
		for( int cnt = 0; cnt < decoBase_.leftWallList.Length; cnt++ )
		{
			if( decoBase_.leftWallList[ cnt ].baseOnObj == null )
			{
				continue;
			}
			
			// チェックリストに反応すれば無視する
			if( alreadyCheck( decoBase_.leftWallList[ cnt ].baseOnObj ) )
			{
				continue;
			}
			
			// 壁のデータは中身があるので、リストに保存
			checkList_.Add( decoBase_.leftWallList[ cnt ].baseOnObj );
			
			decoBase_.leftWallList[ cnt ].baseOnObj.FoData.setDepth( DEPTH_FURNITURE_OFFSET + depthCount_ );	// 1000以上がなる
			depthCount_ ++;
		}
		
		// The count carries on from the left wall rather than restarting.
		for( int cnt = 0; cnt < decoBase_.rightWallList.Length; cnt++ )
		{
			if( decoBase_.rightWallList[ cnt ].baseOnObj == null )
			{
				continue;
			}
			
			// チェックリストに反応すれば無視する
			if( alreadyCheck( decoBase_.rightWallList[ cnt ].baseOnObj ) )
			{
				continue;
			}
			
			// 壁のデータは中身があるので、リストに保存
			checkList_.Add( decoBase_.rightWallList[ cnt ].baseOnObj );
			
			decoBase_.rightWallList[ cnt ].baseOnObj.FoData.setDepth( DEPTH_FURNITURE_OFFSET + depthCount_ );	// 1000以上がなる
			depthCount_ ++;
		}
	}
	
	/// <summary>
	/// デバッグ用の奥行表示
	/// </summary>
	private void setDebugString_DepthCheck( int index )
	{
		// Records the owning cell index when the cell is covered by a piece owned elsewhere.
		int setIdx = index;
		
		if( decoBase_.floorList[ index ].subObj > -1 )
		{
			setIdx = decoBase_.floorList[ index ].subObj;
		}
		debugStr_DepthCheck_ += string.Empty + setIdx + " ";
	}
	
	private void checkRow( int hitIdx, int size )
	{
		// Starts at the first cell of hitIdx's row (hitIdx minus hitIdx mod roomSizeZ) and runs up
		// to hitIdx, also covering the same position in the next size - 1 rows, so those cells get
		// depths first. E.g. roomSizeZ 7, hitIdx 9 and size 2 visit cells 7, 14, 8, 15, 9 and 16.
		for( int cnt = hitIdx - ( hitIdx % decoBase_.roomSizeZ ); cnt != hitIdx + 1; cnt++ )
		{
			for( int cnt2 = 0; cnt2 < size; cnt2++ )
			{
				int checkIdx = cnt + ( decoBase_.roomSizeZ * cnt2 );
				setFurnitureDepth( checkIdx );
			}
		}
	}
	
	private void checkRow( int hitIdx )
	{
		// 置いた家具のデータ
		FurnitureObjectData foData = decoBase_.floorList[ hitIdx ].baseOnObj.FoData;
		DecorationData decoData    = decoBase_.floorList[ hitIdx ].baseOnObj.DecoData;
		int size_x = decoData.size_x;
		int isRot = foData.Rot % 2;
		if( isRot == 1 )
		{
			size_x = decoData.size_y;
		}
		
		// Only pieces wider than one cell along x, after rotation, trigger the row walk.
		if( size_x > 1 )
		{
			checkRow( hitIdx, size_x );
		}
	}
	
	/// <summary>
	/// 床のdepthを計算
	/// </summary>
	/// <param name="idx">Index.</param>
	private void setFurnitureDepth( int idx )
	{
		// 未設定ならdepthを設定する
		if( decoBase_.floorList[ idx ].depth == -1 )
		{
			// A cell without a depth yet takes 1500 + depthCount_ - 1, one below the next piece's
			// value; e.g. after two pieces depthCount_ is 72, so an empty cell gets 1571.
			decoBase_.floorList[ idx ].depth = DEPTH_FURNITURE_OFFSET + depthCount_ - 1;
		}
		
		// Cells with no piece, or covered by a piece already handled in this pass, stop after
		// getting their cell depth. Adding the piece to checkList_ before checkRow stops checkRow
		// from reaching it again and recursing without end.
		if( decoBase_.floorList[ idx ].baseOnObj == null )
		{
			// 存在しないなら
			 return;
		}
		
		// チェックリストに登録されていた場合は抜ける
		if( alreadyCheck( decoBase_.floorList[ idx ].baseOnObj ) )
		{
			 return;
		}
		
		// 床のデータは中身があるので、リストに保存する
		checkList_.Add( decoBase_.floorList[ idx ].baseOnObj );
		
		// サイズ数を見て、連動するようにする,横だけ
		checkRow( idx );
		
		// 自分自身と子を調べてDepthを適用する
		decoBase_.floorList[ idx ].baseOnObj.FoData.setDepth( DEPTH_FURNITURE_OFFSET + depthCount_ );// 1000以上がなる
		
		setCharaDepth();
		
		setDebugString_DepthCheck( idx );
		
		// Each floor piece advances the counter by 36, leaving room between neighbouring pieces'
		// depths.
		depthCount_ += DEPTH_COUNT_UP;	// 脚立の高さが高くなる可能性
	}
	
	/// <summary>
	/// [未]キャラの奥行表示を現場座標から計算する
	/// </summary>
	private void setCharaDepth()
	{
	}
	
	/// <summary>
	/// デコレーションオブジェクトを取得（ない場合はnull)
	/// </summary>
	/// <param name="tr">調べるTransform(見つからなければ親をたどる)</param>
	private FurnitureObjectData searchFurnitureObjectData( Transform tr )
	{
		// Checks tr and its ancestors, five levels in all, and returns the first
		// FurnitureObjectData found, or null.
		FurnitureObjectData furnitureObj = null;		// 家具の移動で使うobj
		
		// 該当する家具を探す
		for( int cnt = 0; cnt < 5; cnt++ )				// 親を5階層までたどる
		{
			furnitureObj = tr.GetComponent<FurnitureObjectData>();
			if( furnitureObj != null )
			{
				break;
			}
			// 見つからないなら親をまう
			tr = tr.parent;
		}
		
		return furnitureObj;
	}
	
	/// <summary>
	/// 座標計算用オブジェクトの生成
	/// </summary>
	private void createMoveManageObject()
	{
		// Each helper object is created once under the decoration root and reused afterwards.
		if( normalPosObj_ == null )
		{
			normalPosObj_ = NGUITools.AddChild( getChildObject( ( int )eObject.DECORATION_MAIN ) );
			normalPosObj_.name = "decoration_normal_pos_object";
		}
		if( rayObj_ == null )
		{
			rayObj_ = NGUITools.AddChild( getChildObject( ( int )eObject.DECORATION_MAIN ) );
			rayObj_.name = "decoration_ray_object";
		}
	}
	
	/// <summary>
	/// 家具の位置を取得
	/// </summary>
	/// <param name="idx">Index.</param>
	/// <param name="id">Id.</param>
	/// <param name="dbt">base type</param>
	public Vector3 getFurniturePos( int idx, int id, DecorationObjectData.DecoBase.BaseType dbt )
	{
		// Floor pieces sit at the cell position as is; wall pieces add a side-specific adjustment
		// for the piece. A base type outside these three returns the zero vector.
		DecorationObjectData.DecoParts parts = null;
		DecorationData dData = DecorationDataList.Instance.getDecorationData( id );
		Vector3 pos = Vector3.zero;
		switch( dbt )
		{
		case DecorationObjectData.DecoBase.BaseType.Floor:
			parts = decoBase_.floorList[ idx ];
			pos = parts.gObj.transform.localPosition;
			break;
		case DecorationObjectData.DecoBase.BaseType.LeftWall:
			parts = decoBase_.leftWallList[ idx ];
			pos = parts.gObj.transform.localPosition + decoBase_.furnitureAdjustPosition( true, dData );
			break;
		case DecorationObjectData.DecoBase.BaseType.RightWall:
			parts = decoBase_.rightWallList[ idx ];
			pos = parts.gObj.transform.localPosition + decoBase_.furnitureAdjustPosition( false, dData );
			break;
		}
		return pos;
	}
	
	/// <summary>
	/// 家具を指定した座標に配置する
	/// </summary>
	/// <returns>配置した座標、objectを生成できない場合 -1</returns>
	/// <param name="uId">User unique id.</param>
	/// <param name="fId">Furniture Id.</param>
	/// <param name="idx">Index.配置座標、-1の場合は置き場バリエーションでランダムになる</param>
	/// <param name="rot">Rot.</param>
	private int createFurnitureObjectSub( int uId, int fId, int idx, int rot, DecorationObjectData.DecoBase.BaseType dbt )
	{
		// Builds the sprite, chooses its cell, parents it under that cell and registers it in
		// decoBase_. Returns the cell index used, or -1 when the object cannot be built or no cell
		// fits.
		DecorationData dData = DecorationDataList.Instance.getDecorationData( fId );
		
		GameObject obj = createFurniture( fId, dData );
		
		if( obj == null )
		{
			// 作成に失敗
			return -1;
		}
		
		// With no base type given, type 0 goes on the floor and anything else on the left wall.
		if( dbt == DecorationObjectData.DecoBase.BaseType.MAX )	// 指定がないなら
		{
			// 床の場合
			dbt = ( dData.type == 0 ? DecorationObjectData.DecoBase.BaseType.Floor : DecorationObjectData.DecoBase.BaseType.LeftWall );
		}
		
		int setIdx = idx;
		
		// If the stored cell cannot take the piece, decoBase_ searches for another one and may
		// change dbt along with it.
		if( !decoBase_.checkSetObject( dbt, idx, dData, rot ) )
		{
			// インデックスをチェック
			// 設置に失敗しているのでサーバーデータを再検索する
			setIdx = decoBase_.searchSetIndex( dData, out dbt );
		}
		
		// それでも-1の場合はバグなので中断する
		if( setIdx == -1 )
		{
			return -1;
		}
		
		DecorationObjectData.DecoParts[] setBase = decoBase_.getList( dbt );
		
		Vector3 setPos = Vector3.zero;
		// 置ける座標を計算
		setPos = getFurniturePos( setIdx, fId, dbt );
		
		// 親が一時的にあるので、本来の親を接続する
		obj.transform.localPosition = setPos;
		obj.transform.parent = setBase[setIdx].gObj.transform;
		// Assigning parent keeps the world scale, so the local scale is reset to one afterwards.
		obj.transform.localScale = Vector3.one;
		
		// 表示ON
		obj.SetActive( true );
		
		// 配置している家具リストに追加する(データベース)
		decoBase_.setObject( obj, dbt, setIdx, fId, rot, uId );
		
		// 配置する家具情報をセットしておく
		FurnitureObjectData foData = obj.GetComponent<FurnitureObjectData>();
		foData.setParam( setIdx, dbt, rot, fId, uId );
		// The on-top collision uses on_size_z when unrotated and on_size_x for any other rotation.
		foData.updateOnObjectCollision( DecorationObjectData.DecoBase.FR_ONE_SIZE, ( rot == 0 ? dData.on_size_z : dData.on_size_x ) );
		
		// 出入口があるならリソースをリストに保存
		if( dData.IsIndelible )
		{
			DecorationData.eCategory category = ( DecorationData.eCategory )dData.category;
			switch( category )
			{
			// Only the first door placed is stored; later doors are not tracked.
			case DecorationData.eCategory.Door:
				// 序数データのリストがあるならまたなし
				if( indelibleObjDataList_[ 0 ] != null )
				{
					break;
				}
				// 情報を追加
				indelibleObjDataList_[ 0 ] = obj.GetComponent<FurnitureObjectData>();
				break;
			}
		}
		return setIdx;
	}
	
	/// <summary>
	/// 家具の作成(設置は行わない)
	/// </summary>
	/// <returns>The furniture.</returns>
	/// <param name="fId">プレハブ文字列.</param>
	/// <param name="decoData">DecolationData</param>
	private GameObject createFurniture( int fId, DecorationData decoData )
	{
		// Returns null without creating anything when the decoration data is missing.
		if( decoData == null )
		{
			// データがないなら中断
			return null;
		}
		// The bundle name comes from the first segment of atlas_name, e.g. a/b loads bundle
		// deco_atlas_a and asset decoration/deco_interior/a/b.
		string atlasName = "deco_atlas_" + decoData.atlas_name.Split( '/' )[ 0 ];
		GameObject templateObj = Common.resourceLoad_Asset( "decoration", "decoration/prefabs/" + decoData.furniture_name );
		GameObject assetObj    = Common.resourceLoad_Asset( atlasName, "decoration/deco_interior/" + decoData.atlas_name );
		
		// テンプレートオブジェクトを生成
		GameObject obj = NGUITools.AddChild( getChildObject( ( int )eObject.DECORATION_FLOOR_PANEL ), templateObj );
		
		UISprite objSprite = obj.GetComponent<UISprite>();
		
		// アトラスを設定
		if( assetObj != null )
		{
			// If the atlas asset is not found, the sprite keeps the template's atlas.
			objSprite.atlas = assetObj.GetComponent<UIAtlas>();
		}
		
		// 色設定
		objSprite.color  = Color.white;
		// 画像設定
		objSprite.spriteName = decoData.furniture_name;
		// ピクセルサイズに丸める
		objSprite.MakePixelPerfect();
		
		// 設置された情報に含める
		FurnitureObjectData foData = objSprite.gameObject.GetComponent<FurnitureObjectData>();
		// Added only when the prefab lacks the component, so later code can always read it.
		if( foData == null )
		{
			foData = objSprite.gameObject.AddComponent<FurnitureObjectData>();
		}
		
		// 上に乗ることができるならコリジョンを赤くする
		decoBase_.createFurnitureOnObjCol( fId, foData );
		
		// セットアニメは停止しておく
		foData.stopSetAnim();
		
		return obj;
	}
	
	/// <summary>
	/// キャラ画像の作成と、アニメーション開始
	/// </summary>
	private void InitCharacter()
	{
		// An earlier character root is destroyed first, so a room change does not leave
		// duplicates.
		if(null != this.charaRoot_)
		{
			Destroy(this.charaRoot_);
			this.charaRoot_ = null;
		}
		this.charaRoot_ = NGUITools.AddChild(
			getChildObject( (int)eObject.DECORATION_FLOOR_PANEL ),
			Common.resourceLoad_Asset("deco_character", "decoration/dm_character/Prefab/dm_character")
		);

		// メインキャラ
		GameObject[] mainCharaObj = new GameObject[ 2 ];
		for( int cnt = 0; cnt < 2; cnt++ )
		{
			// Both main character children must exist in the prefab; sub characters may be
			// missing.
			mainCharaObj[ cnt ] = charaRoot_.transform.FindChild( GameCommon.sc_strMainCharaObjNameList[cnt] ).gameObject;
			mainCharaObj[ cnt ].GetComponent<UISprite>().pivot = UIWidget.Pivot.Bottom;	// 上下反転なので、Tomなどの座標がおかしくなったので直しておく
		}
		
		// サブキャラ
		GameObject[] subCharaObj = new GameObject[ 9 ];
		for( int cnt = 0; cnt < 9; cnt++ )
		{
			Transform trans = charaRoot_.transform.FindChild( GameCommon.sc_strSubCharaObjNameList[cnt] );
			
			if ( trans )
			{
				subCharaObj[ cnt ] = trans.gameObject;
				
				if ( subCharaObj[ cnt ] )
				{
					subCharaObj[ cnt ].GetComponent<UISprite>().pivot = UIWidget.Pivot.Bottom;	// 上下反転なので、Tomなどの座標がおかしくなったので直しておく
				}
			}
		}
		
		// メインキャラクターのアニメーションをセット
		mainCharaAnim_ = new DecorationCharaAnimation_Main[ 2 ];
		// Slots follow the order of GameCommon.eDecoCharaMain, and both animations share decoBase_
		// for their movement.
		mainCharaAnim_[ 0 ] = new TomAnimation( mainCharaObj[ (int)GameCommon.eDecoCharaMain.Tom ].GetComponent<UISpriteAnimation>(), decoBase_ );	// トム
		mainCharaAnim_[ 1 ] = new JerryAnimation( mainCharaObj[ (int)GameCommon.eDecoCharaMain.Jerry ].GetComponent<UISpriteAnimation>(), decoBase_ );	// ジェリー
		
		// サブキャラクターのアニメーションをセット
		subCharaAnim_ = new DecorationCharaAnimation_Sub[ 9 ];
		for( int cnt = 0; cnt < 9; cnt++ )
		{
			//nullチェックしないとエラー
			if( subCharaObj[cnt] != null )
			{
				subCharaAnim_[ cnt ] = new DecorationCharaAnimation_Sub( subCharaObj[ cnt ].GetComponent<UISpriteAnimation>(), decoBase_, cnt );
			}
		}
		// Stays hidden until homeInitialize runs in the Main phase.
		charaRoot_.SetActive( false );
	}
	
	/// <summary>
	/// 家具や飾りつけの設置
	/// </summary>
	/// <returns>次のフェーズ</returns>
	private ePhase FurnitureInit()
	{
		// Returns Main on every path; update() stores the result in phase_.
		ePhase ret = ePhase.NetWait;
		
		FriendData.Data data = FriendData.MoveRoomData;
		// Copied into a new list so furniture_ does not share storage with the friend data.
		furniture_ = new List<RoomFurnitureData>( data.ConvertRoomFurniture() );



		// ルームの厚みを変更
		decoBase_.changeRoomGrade( data.ServerRoomGrade );
		
		// 先にアクセサリをチェックして、家具の設置の後アクセサリの設置をする
		List<int> accessoryList = new List<int>();
		// テクスチャ変更、家具の設置
		for( int cnt = 0; cnt < furniture_.Count; cnt++ )
		{
			// 机の上に置くかどうか調べる
			if( furniture_[ cnt ].PlaceOnTop )
			{
				// 机の上に置くものなら情報を保存する
				// アクセサリなら
				if( furniture_[ cnt ].ParentFurniture != null )
				{
					// Items placed on top are set aside and queued only when their parent allows
					// desktop items, then placed after every base piece exists.
					DecorationData decoData = DecorationDataList.Instance.getDecorationData( furniture_[ cnt ].ParentFurniture.FurnitureID );
					if( decoData != null
					    && decoData.desktop_over > 0 )
					{
						// アクセサリ設置リストにいれておく
						accessoryList.Add( cnt );
					}
				}
				continue;
			}
			
			// setTile returns true for texture ids, which change the room's surface and create no
			// object.
			if( decoBase_.setTile( furniture_[ cnt ].FurnitureID, true ) )
			{
				// テクスチャ変更(自動削除のフラグは設置してくる)
				continue;
			}
			
			RoomFurnitureData furnitureData = furniture_[ cnt ];
			// The returned cell index is not used; a piece that fails to place is simply missing
			// from the room.
			createFurnitureObjectSub( furnitureData.UniqueID, furnitureData.FurnitureID, furnitureData.Index, furnitureData.Rot, furnitureData.Type );
		}
		
		// アクセサリ設置
		for( int cnt = 0; cnt < accessoryList.Count; cnt++ )
		{
			RoomFurnitureData furnitureData = furniture_[ accessoryList[ cnt ] ];
			// The parent is found through its floor cell index, so it must be a floor piece placed
			// in the first loop.
			FurnitureObjectData scrBaseFurnitureObj = decoBase_.floorList[ furnitureData.ParentFurniture.Index ].baseOnObj.FoData;
			if( scrBaseFurnitureObj )
			{
				// アクセサリ生成
				GameObject obj = createFurniture( furnitureData.FurnitureID, DecorationDataList.Instance.getDecorationData( furnitureData.FurnitureID ) );
				// データを設置
				FurnitureObjectData scrAccessory = obj.GetComponent<FurnitureObjectData>();
				scrAccessory.setParam( furnitureData.Index, furnitureData.Type, furnitureData.Rot, furnitureData.FurnitureID, furnitureData.UniqueID );
				scrBaseFurnitureObj.setOnObjectData( furnitureData.Index, furnitureData.FurnitureID, scrAccessory, furnitureData.Rot, decoBase_, data.getFurniture( scrAccessory.UniqueID ) );
			}
		}
		
		// ルームの厚みを変更(テクスチャ設置後に設定しとかないと高速化時に崩れる)
		if( data.RoomGrade > data.ServerRoomGrade )
		{
			// The grade is raised only when the stored grade exceeds the server's, and only after
			// textures and furniture are placed.
			decoBase_.changeRoomGrade( data.RoomGrade );
		}

		ret = ePhase.Main;		// メイン処理へ移動
		// Resetting the sub-phase makes mainProc run its Init step on the first Main frame.
		subPhase_ = 0;
		
		// アイコンを更新
		updateWindowIcon();
		
		// 奥行きを更新
		updateFurnitureDepth();

		return ret;
	}


	/// <summary>
	/// ゴールド増減処理
	/// </summary>
	private void updateGold()
	{
		// 増減量がない場合処理を飛ばす
		if (addGold_ == 0)
		{
			return;
		}

		// ゴールドの増加量の適応幅
		int[][] goldPatternList =
		{
			new int[] {
				2, 3, 5, 7, 11	// ５個
			}, 
			new int[] {
				2, 3, 5, 7, 11, 13, 17, 19, 23, 29, 31, 37, 41,					// 13
				43, 47, 53, 59, 61, 67, 71, 73, 79, 83, 89, 97					// 12 以上35以下
			}, 
			new int[] {
				101, 103, 107, 109, 113, 127, 131, 137, 139, 149, 151, 157, 163,// 13
				167, 173, 179, 181, 191, 193, 197, 199, 211, 223, 227, 229, 233,// 13
				239, 241, 251, 257, 263, 269, 271, 277, 281						// 12 以上35以下
			}
		};

		// 今回の増加数を何でやるか
		int addValue = goldPatternList[goldPatternType][Random.Range(0, goldPatternList[goldPatternType].Length - 1)];

		// 負の値でないなら、1にしておく
		int keepValue = ( addGold_ < 0 ? -1 : 1 );

		// ゴールド増加分が負の値かどうか
		addValue = (addGold_ < 0 ? -addGold_ : addGold_);

		// 減らすならー
		if (keepValue > 0)
		{
			// 今回のゴールド増加分を減らす
			addGold_ -= addValue;
			// ゴールドは0以下になると、0にしておく
			if (addGold_ < 0)
			{
				// 足しすぎた場合は少ない値に戻しておく
				addValue += addGold_;
				addGold_ = 0;
			}
		}
		else
		{
			// 今回のゴールド増加分を増やす
			addGold_ += addValue;
			if (addGold_ > 0)
			{
				// 足しすぎた場合は少ない値に戻しておく
				addValue -= addGold_;
				addGold_ = 0;
			}
			// 最後に減らしておかないと、ゴールドが増加してしまう。
			addValue = -addValue;
		}

		// 反映する
		UserInfo.Gold += addValue;
		// 所持金は0以下にはならない
		if( UserInfo.Gold < 0 ){
			// A negative balance is raised back to exactly 0.
			UserInfo.Gold += -UserInfo.Gold;
		}
		
		// The scene manager is told to refresh the displayed user info after each change.
		base.sendMessage( SceneManager.eSendMessage.UpdateUserInfo, null );
	}

	/// <summary>
	/// 実績解除処理.
	/// </summary>
	/// <returns>解除画面：true／その他：false</returns>
	private bool ActualResultsProc()
	{
		// フレンド情報を取得.
		FriendData.Data data = FriendData.MoveRoomData;

		// フレンドステータスの場合にチェック.
		if (data.status == FriendData.eFriendStatus.FRIEND)
		{
			// The friend id is set before CheckUnlock, and only FRIEND-status visits are checked;
			// while CheckUnlock returns false, this returns true and update() stays in Init.
			ActualResultsManager.Instance.FriendId = (int)data.user_id;
			// 実績解除処理
			if (!ActualResultsManager.Instance.CheckUnlock(eActualResults.FRIEND_ROOM))
			{
				return true;	// 解除実行
			}
		}

		return false;
	}

	private int GetContestScore_Friend()
	{
		// Returns 0 when there is no contest event or the event has no contest info.
		int totalPoint = 0;

		EventInfo.FurnitureContest fcInfo = null;

		EventInfo contestEvent = EventListMng.GetContestEventInfo(false);
		if( contestEvent == null )
		{
			return totalPoint;
		}

		fcInfo = contestEvent.FurnitureContestInfo;
		if( fcInfo == null )
		{
			return totalPoint;
		}

		// フレンド情報を取得.
		FriendData.Data data = FriendData.MoveRoomData;

		// 家具コンテストスコア取得.
		IList< UserFurniture > list = data.getFurnitureList();
		// Sums the contest score of every furniture item in the friend's list; items without
		// decoration data add nothing.
		for( int index=0 ; index < list.Count ; index++ )
		{
			DecorationData decoData = DecorationDataList.Instance.getDecorationData( list[index].FurnitureID );

			if( decoData != null )
			{
				totalPoint += decoData.GetContestScore();
			}
		}

		return totalPoint;
	}

	private void EventContest_UpdateUI()
	{
		// イベント情報を取得.
		EventInfo.FurnitureContest fcInfo = EventListMng.GetEnableEventContest();

		// The contest UI is hidden when no contest is enabled, and the rest of the method is
		// skipped.
		bool isActiveEvent = !( null == fcInfo );
		getChildObject( (int)eObject.CONTEST_UI_FRIEND ).SetActive( isActiveEvent );
		if( !isActiveEvent )
		{
			return;
		}

		// スコア取得.
		int contestScore = GetContestScore_Friend();

		// スコアアイコンに貼り付けるテクスチャを取得.
		GameObject starIconTextureObj = getChildObject( (int)eObject.CONTEST_STAR_ICON_TEXTURE );
		UITexture uiTex = starIconTextureObj.GetComponent<UITexture>();
		// The crown texture is chosen from the friend's total score.
		uiTex.mainTexture = fcInfo.GetCrownTexture( uiTex, contestScore );

		// スコアラベル初期化.
		UILabel label = getChildObject( (int)eObject.CONTEST_POINT_LABEL ).GetComponent<UILabel>();
		// Shows the score as plain digits.
		label.text = "" + contestScore;
	}

	// フレンドの訪問ギフトのイベントID.
	private int giftEventId_ = -1;
}
