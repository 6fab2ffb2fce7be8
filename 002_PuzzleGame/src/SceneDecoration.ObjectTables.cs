public partial class SceneDecoration : ManageObject
{
	/// <summary>
	/// Other names some pieces of the scene use for its objects (positions in objectNameList,
	/// eObject). Names without an object of their own point at the closest one of the list.
	/// </summary>
	static class GameObjectPath
	{
		/// <summary>
		/// Each constant is a position in objectNameList taken from eObject, and the trailing
		/// comment names the object at that position; these are alternative names for the same
		/// index space.
		/// </summary>
		public const int MAIN_CAMERA			= (int)eObject.CAMERA;						// Camera
		public const int TOUCH_CAMERA			= (int)eObject.CAMERA_BG;					// camera_bg
		public const int FURNITURE_BASE			= (int)eObject.DECORATION_MAIN;				// decoration_main
		public const int UI_ALL_CONTENTS		= (int)eObject.DECORATION_HOME_MENU;		// deco_home_ui_top
		/// <summary>
		/// Same index as eChildObject.WindowIconBase, so both names reach home_window_set.
		/// </summary>
		public const int DETAIL_MARKS			= (int)eObject.HOME_WINDOW_ICON;			// home_window_set
		/// <summary>
		/// Shares DECO_HOME_MENU_COL_PARENT with ChildNumber.eChild.COLLISION_SCALE and
		/// eChildObject.FurnitureTool; each is a separate constant, so changing one does not change
		/// the others.
		/// </summary>
		public const int BUTTON_ROOT			= (int)eObject.DECO_HOME_MENU_COL_PARENT;	// deco_home_ui_col_panel
		/// <summary>
		/// Same index as eChild.COLLISION_BANNER and as eChildObject.BannerFlame, BannerAccess_Btn
		/// and BannerInfo_Btn.
		/// </summary>
		public const int TOUCH_KYARUSEL_BASE	= (int)eObject.BANNER_BTN_COL;				// deco_home_banner_col
		public const int HOME_GOODNOTIFY		= (int)eObject.DECO_CLAPICON_BADGE;			// friend_fr_icon_btn02_post_icon
		/// <summary>
		/// The floor and the two wall bases share their indexes with eChildObject.ObjectScrollView,
		/// ObjectGrid and Object.
		/// </summary>
		public const int DECORATION_FLOOR		= (int)eObject.FLOOR_BASE;					// dm_floor_parts
		public const int DECORATION_LEFT_WALL	= (int)eObject.LEFT_WALL_BASE;				// dm_lw_parts
		public const int DECORATION_RIGHT_WALL	= (int)eObject.RIGHT_WALL_BASE;				// dm_rw_parts
		public const int UI_ROOT_UNDER			= (int)eObject.DECO_UI_SUB;					// deco_home_ui_sub
	}

	/// <summary>
	/// This class only wraps eChild; its values are eObject positions like those in the tables
	/// around it.
	/// </summary>
	static class ChildNumber
	{
		public static class eChild
		{
			/// <summary>
			/// Each value is an eObject position cast to int; the trailing comment gives the object
			/// name at that position.
			/// </summary>
			public const int WINDOW_ORIGIN			= (int)eObject.HOME_WINDOW_PARENT;				// home_window
			public const int CURSOR					= (int)eObject.CURSOR;							// cursor
			public const int CURSOR_BG				= (int)eObject.CURSOR_CIRCLE;					// cursor_base
			public const int CURSOR_ROT				= (int)eObject.CURSOR_ROT_BTN;					// cm_rot_btn
			public const int CURSOR_OK				= (int)eObject.CURSOR_OK_BTN;					// cm_decision_btn
			public const int CURSOR_MOVE			= (int)eObject.CURSOR_MOVE_BTN;					// cm_move_btn
			public const int CURSOR_REMOVE			= (int)eObject.CURSOR_REMOVE_BTN;				// cm_remove_btn
			/// <summary>
			/// CAMERA_RESET resolves to the scale button parent, not to a camera object.
			/// </summary>
			public const int CAMERA_RESET			= (int)eObject.SCALE_BUTTON_PARENT;				// deco_main_scale_btn
			/// <summary>
			/// Same index as GameObjectPath.BUTTON_ROOT.
			/// </summary>
			public const int COLLISION_SCALE		= (int)eObject.DECO_HOME_MENU_COL_PARENT;		// deco_home_ui_col_panel
			/// <summary>
			/// The four button parents and the four collision entries below each reappear later
			/// under WORLD_TOOL and COLLISION_TOOL names.
			/// </summary>
			public const int PICKEL_BUTTON			= (int)eObject.PICKAL_BTN_PARENT;				// deco_home_pickel_but
			public const int GACHA_BUTTON			= (int)eObject.GACHA_BTN_PARENT;				// deco_home_gacha_but
			public const int EVENT_BOOK_Button		= (int)eObject.FURNITURE_BTN_PARENT;			// deco_home_furniture_but
			public const int POST_BUTTON			= (int)eObject.POST_BTN_PARENT;					// deco_home_etc_but
			public const int BANNER_BUTTON			= (int)eObject.BANNER_PARENT;					// deco_home_banner
			public const int COLLISION_PICKEL		= (int)eObject.PICKAL_BTN_COL;					// deco_home_pickel_col
			public const int COLLISION_GACHA		= (int)eObject.GACHA_BTN_COL;					// deco_home_gacha_col
			public const int COLLISION_EVENT_BOOK	= (int)eObject.FURNITURE_BTN_COL;				// deco_home_furniture_col
			public const int COLLISION_POST			= (int)eObject.POST_BTN_COL;					// deco_home_etc_col
			public const int COLLISION_BANNER		= (int)eObject.BANNER_BTN_COL;					// deco_home_banner_col
			/// <summary>
			/// The WORLD_TOOL entries repeat the four button parents above in corner order: up-left
			/// pickel, down-left gacha, down-right furniture, up-right post.
			/// </summary>
			public const int WORLD_TOOL_UP_LEFT		= (int)eObject.PICKAL_BTN_PARENT;				// deco_home_pickel_but
			public const int WORLD_TOOL_DOWN_LEFT	= (int)eObject.GACHA_BTN_PARENT;				// deco_home_gacha_but
			public const int WORLD_TOOL_DOWN_RIGHT	= (int)eObject.FURNITURE_BTN_PARENT;			// deco_home_furniture_but
			public const int WORLD_TOOL_UP_RIGHT	= (int)eObject.POST_BTN_PARENT;					// deco_home_etc_but
			/// <summary>
			/// The COLLISION_TOOL entries likewise repeat the four collision indexes, in the same
			/// corner order.
			/// </summary>
			public const int COLLISION_TOOL_UP_LEFT		= (int)eObject.PICKAL_BTN_COL;				// deco_home_pickel_col
			public const int COLLISION_TOOL_DOWN_LEFT	= (int)eObject.GACHA_BTN_COL;				// deco_home_gacha_col
			public const int COLLISION_TOOL_DOWN_RIGHT	= (int)eObject.FURNITURE_BTN_COL;			// deco_home_furniture_col
			public const int COLLISION_TOOL_UP_RIGHT	= (int)eObject.POST_BTN_COL;				// deco_home_etc_col
			/// <summary>
			/// EVENT_HOUSE_ADD is the label, and EVENT_HOUSE_ADD_Base is its root object.
			/// </summary>
			public const int EVENT_HOUSE_ADD		= (int)eObject.CURSOR__CONTEST_KAGU_POINT;		// contest_kagu_point02_label
			public const int EVENT_HOUSE_ADD_Base	= (int)eObject.CURSOR__CONTEST_KAGU_POINT_ROOT;	// contest_kagu_point02
			/// <summary>
			/// Same index as eChildObject.EventContestBtn.
			/// </summary>
			public const int EVENT_CONTEST_Button	= (int)eObject.DECO_LAYOUT__CONTEST_ROOT;		// contest_ui
			/// <summary>
			/// Same index as eChildObject.Btn_Info_Blog and eChildObject.pickup_banner.
			/// </summary>
			public const int BANNER_pickup_BUTTON	= (int)eObject.PICKUP_BANNER_ROOT;				// pickup_banner
		}
	}

	/// <summary>
	/// A third set of names over the same index space. Many entries repeat an index, so two names
	/// here can reach one object.
	/// </summary>
	static class eChildObject
	{
		/// <summary>
		/// CameraUI and CameraGame match GameObjectPath.MAIN_CAMERA and TOUCH_CAMERA, while
		/// CameraBG is a separate object.
		/// </summary>
		public const int CameraUI					= (int)eObject.CAMERA;							// Camera
		public const int CameraBG					= (int)eObject.DECORATION_CAMERA;				// camera_obj
		public const int CameraGame					= (int)eObject.CAMERA_BG;						// camera_bg
		public const int MapCapture					= (int)eObject.CAMERA_CAP;						// camera_cap
		/// <summary>
		/// DecoRoot and SceneWindowBase are the same index, decoration_main.
		/// </summary>
		public const int DecoRoot					= (int)eObject.DECORATION_MAIN;					// decoration_main
		public const int SceneWindowBase			= (int)eObject.DECORATION_MAIN;					// decoration_main
		public const int ObjectScrollView			= (int)eObject.FLOOR_BASE;						// dm_floor_parts
		public const int ObjectGrid					= (int)eObject.LEFT_WALL_BASE;					// dm_lw_parts
		public const int Object						= (int)eObject.RIGHT_WALL_BASE;					// dm_rw_parts
		public const int FurnitureMenu				= (int)eObject.FURNITURE_COM;					// furniture_common_ui_top
		public const int TopWindow					= (int)eObject.DECORATION_HOME_MENU;			// deco_home_ui_top
		/// <summary>
		/// These three entries are the furniture-set counterparts of the floor and wall indexes
		/// above.
		/// </summary>
		public const int SceneCatalogObjectPanel	= (int)eObject.FURNITURE_SET_FLOOR_BASE;		// f_set_dm_floor_parts
		public const int GridCatalogObject			= (int)eObject.FURNITURE_SET_LEFT_WALL_BASE;	// f_set_dm_lw_parts
		public const int Object_Catalog				= (int)eObject.FURNITURE_SET_RIGHT_WALL_BASE;	// f_set_dm_rw_parts
		public const int TicketInfoPanel			= (int)eObject.GACHA_TIMESALE_ICON;				// deco_home_gacha_timesale_icon
		public const int Toast						= (int)eObject.DECO_EVENT_TOP;					// f_event_panel
		public const int SampleNormalButtonLayout	= (int)eObject.WORLD_SELECT_BOOK_BASE;			// world_book_base
		public const int WorldButton				= (int)eObject.BTN_WORLD_SELECT_NORMAL;			// world_nomal
		public const int EventButton				= (int)eObject.BTN_WORLD_SELECT_EVENT;			// world_event
		public const int PageBack_Btn				= (int)eObject.BTN_WORLD_SELECT_ARROW_LEFT;		// world_arrow_L
		public const int PageForth_Btn				= (int)eObject.BTN_WORLD_SELECT_ARROW_RIGHT;	// world_arrow_R
		public const int WindowIconBase				= (int)eObject.HOME_WINDOW_ICON;				// home_window_set
		/// <summary>
		/// ColoBanner and ColoButton are the same index.
		/// </summary>
		public const int ColoBanner					= (int)eObject.HOME_COLLABO_ICON;				// de_collabo_icon_set
		public const int ColoButton					= (int)eObject.HOME_COLLABO_ICON;				// de_collabo_icon_set
		public const int FurnitureTool				= (int)eObject.DECO_HOME_MENU_COL_PARENT;		// deco_home_ui_col_panel
		public const int HeavyInfoArea				= (int)eObject.PICKAL_BTN_PARENT;				// deco_home_pickel_but
		public const int GashaWindow_Btn			= (int)eObject.GACHA_BTN_PARENT;				// deco_home_gacha_but
		public const int FriendWindow_Btn			= (int)eObject.FURNITURE_BTN_PARENT;			// deco_home_furniture_but
		/// <summary>
		/// PostWindow_Btn and ButtonBoardPanel are the same index.
		/// </summary>
		public const int PostWindow_Btn				= (int)eObject.POST_BTN_PARENT;					// deco_home_etc_but
		public const int ButtonBoardPanel			= (int)eObject.POST_BTN_PARENT;					// deco_home_etc_but
		public const int BannerObject				= (int)eObject.BANNER_PARENT;					// deco_home_banner
		/// <summary>
		/// Btn_Chance and Btn_Pickup_Gacha are the same index.
		/// </summary>
		public const int Btn_Chance					= (int)eObject.GACHA_BTN_COL;					// deco_home_gacha_col
		public const int Btn_Pickup_Gacha			= (int)eObject.GACHA_BTN_COL;					// deco_home_gacha_col
		public const int BoardButton				= (int)eObject.POST_BTN_COL;					// deco_home_etc_col
		public const int BannerFlame				= (int)eObject.BANNER_BTN_COL;					// deco_home_banner_col
		public const int BannerAccess_Btn			= (int)eObject.BANNER_BTN_COL;					// deco_home_banner_col
		public const int BannerInfo_Btn				= (int)eObject.BANNER_BTN_COL;					// deco_home_banner_col
		public const int Deco_BackgroundPos			= (int)eObject.BG;								// decoration_bg
		public const int ChangeButton				= (int)eObject.RETURNSTAGE_BTN;					// f_com_sutage_but
		/// <summary>
		/// bg is the thickness panel; the three Thickness entries are the objects named for its
		/// right side, left side and parts.
		/// </summary>
		public const int bg							= (int)eObject.THICKNESS_PARENT;				// dm_thickness_panel
		public const int Thickness1					= (int)eObject.THICKNESS_RIGHT;					// dm_thickness_right
		public const int Thickness2					= (int)eObject.THICKNESS_LEFT;					// dm_thickness_left
		public const int Thickness3					= (int)eObject.THICKNESS_PARTS;					// dm_thickness_parts
		public const int QuestionnaireController	= (int)eObject.DECO_LAYOUT__CONTEST_INFO_BTN;	// contest_info_btn
		public const int EventContestBtn			= (int)eObject.DECO_LAYOUT__CONTEST_ROOT;		// contest_ui
		public const int SampleCharacter			= (int)eObject.MAS_MANAGE_PARTS;				// dm_mm_parts
		public const int ContinueDialogPanel		= (int)eObject.HOME_CONTINUEDIALOG;				// world_select_window
		public const int Btn_Bookshelf				= (int)eObject.HOME_CONTINUEDIALOG_ROOT;		// world_select_window_root
		public const int Btn_Friendly_Furniture		= (int)eObject.FUNITURE_BADGE_ROOT;				// furniture_btn_badge
		public const int Btn_Gacha					= (int)eObject.GACHA_BADGE_ROOT;				// gacha_btn_badge
		public const int QuestionnaireButton		= (int)eObject.PICKUP_BANNER;					// pickup_img_banner
		/// <summary>
		/// Btn_Info_Blog and pickup_banner are the same index.
		/// </summary>
		public const int Btn_Info_Blog				= (int)eObject.PICKUP_BANNER_ROOT;				// pickup_banner
		public const int pickup_banner				= (int)eObject.PICKUP_BANNER_ROOT;				// pickup_banner
		public const int ConnectButton				= (int)eObject.DECO_CLAPICON;					// friend_fr_icon_btn02
		public const int QuestionButton				= (int)eObject.WORLD_SELECT_TUFFY_BTN;			// world_select_tuffy_btn
		public const int new_undernap				= (int)eObject.DECO_HOME_POST_NEW;				// deco_home_post_new
	}

	/// <summary>
	/// Unlike the const tables above, these members are enum values, so they need a cast to int
	/// before they can be used as positions.
	/// </summary>
	enum INDEX_LIST
	{
		FURNITURE_ROOT			= (int)eObject.DECORATION_MAIN,		// decoration_main
		MENU_FURNITURECATEGORY	= (int)eObject.FURNITURE_COM,		// furniture_common_ui_top
		FURNITURE_CATEGORY_MENU	= (int)eObject.FURNITURE_SETTING,	// catalog_ui
		SET_CURSOR				= (int)eObject.CURSOR,				// cursor
		SET_CURSOR_BASE			= (int)eObject.CURSOR_MAIN,			// cursor_main_set
		BUTTON_ROTATION			= (int)eObject.CURSOR_ROT_BTN,		// cm_rot_btn
		BUTTON_REMOVE			= (int)eObject.CURSOR_REMOVE_BTN,	// cm_remove_btn
		SET_CURSOR_FRAME		= (int)eObject.CURSOR_SUB,			// cursor_sub_set
		/// <summary>
		/// Same index as eChildObject.ChangeButton.
		/// </summary>
		BUTTON_MAKE_FURNITURE	= (int)eObject.RETURNSTAGE_BTN,		// f_com_sutage_but
	}
}

/// <summary>
/// Constants shared by the scenes.
/// </summary>
public static class DefineCommon
{
	/// <summary>
	/// Tom and Jerry.
	/// </summary>
	public const int MAIN_CHARA_NUM = (int)GameCommon.eDecoCharaMain.EnumMax;
}
