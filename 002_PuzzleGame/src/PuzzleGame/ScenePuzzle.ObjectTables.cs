namespace PuzzleGame
{
	public partial class ScenePuzzle : ManageObject
	{
		/// <summary>
		/// Other names some pieces of the scene use for its objects (positions in ObjectArray,
		/// eObject). Names without an object of their own point at the closest one of the list.
		/// </summary>
		static class AD_T
		{
			public const int PUZZLE_STAGE		= (int)eObject.BLOCK_TOP;				// block_top
			public const int ALL_BASE			= (int)eObject.SCROLL_VIEW;				// StageScrollView
			public const int HOME_BUTTON		= (int)eObject.STOP_BUTTON;				// stop_Button
			public const int C_INFO				= (int)eObject.CONTINUE_INFO;			// continue_info
			public const int INFORMATION_PANEL	= (int)eObject.CONTINUE_INFO_SOZAI;		// Continue_info_sozai
			public const int INFORMATION_BOARD	= (int)eObject.CONTINUE_WINDOW;			// ContinueWindow
			public const int CLEARARROW_TOM		= (int)eObject.TOM_LIGHT;				// spot
			public const int UI_UPPER			= (int)eObject.COCKPIT_TOP;				// CockpitTop
			public const int END_COUNTDOWN		= (int)eObject.END_COUNTDOWN;			// end_countdown_set
			public const int JERRYSAIL_TO_HOUSE	= (int)eObject.JERRY_DOOR;				// pz_jery_door
			public const int _CLEAR_TEXT		= (int)eObject.CLEAR_TEXT;				// clear_call
			public const int CONGRATULATION		= (int)eObject.CONGRATULATIONS_TEXT;	// congratulations_call
			public const int _CONGRATULATION	= (int)eObject.CONGRATULATIONS_TEXT;	// congratulations_call
			public const int INFORMATION_BACK	= (int)eObject.PAUSE_MENU;				// pauseDialog
			public const int CATALOG_WINDOW		= (int)eObject.GET_ITEM_WINDOW;			// sozaiWindow
			public const int FIN_INDORSEMENT	= (int)eObject.END_CONFIRMATION_WINDOW;	// finalindorsementDialog
			public const int SOZAI_BUTTON		= (int)eObject.PAUSE_MATERIAL_BTN;		// pause_sozaiButton
			public const int UI_UNDER			= (int)eObject.KIDS_OFF_COCKPIT_UNDER;	// main_panel_down
			public const int SKILL_BUTTON		= (int)eObject.STAR_SCORE_OPEN_BTN;		// objectivescore_btn
			public const int ROCKET_BONUS		= (int)eObject.FIRE_WORK_BONUS;			// rocket_bonus_root
		}

		/// <summary>
		/// The jerry stage countdown objects.
		/// </summary>
		enum ObjectNumber
		{
			JERRY_END_COUNTDOWN			= (int)eObject.END_COUNTDOWN,		// end_countdown_set
			JERRY_END_COUNTDOWN_MINI	= (int)eObject.END_COUNTDOWN_MINI,	// end_countdown_mini
		}
	}
}
