/// <summary>
/// One guided-help entry. The value is the entry's index in the parallel tables of
/// Tutorial_Define (titles, dummy flags, pages, buttons) and the bit of the tutorial flags that
/// records it as seen. Entries no file names (the stage-clear markers 12, 14, 16 and the event
/// tutorials 65 to 84) are reached by their number.
/// </summary>
public enum eTutorialLabel
{
	MAIN_GAME_Welcome_01				= 0,
	MAIN_GAME_DigAll_01					= 1,
	MAIN_GAME_TomMove_01				= 2,
	MAIN_GAME_Goal_Approach_01			= 3,
	TUTORIAL_STAGE1_CLEAR				= 4,
	RESULT_Setting_01					= 5,
	STAGESELECT_01						= 6,
	STAGESELECT_EntryNameAfter_01		= 7,
	MAIN_GAME_DigCount_01				= 8,
	MAIN_GAME_HardBlock_01				= 9,
	MAIN_GAME_JerryStage_Apper_01		= 10,
	MAIN_GAME_ToolBox_01				= 11,
	MAIN_GAME_BomBox_01					= 13,
	MAIN_GAME_Example_01				= 15,
	MAIN_GAME_Paint_01					= 17,
	TUTORIAL_STAGE5_CLEAR				= 18,
	RESULT_GetMaterial_01				= 19,
	HOME_OrderFurniture_01				= 20,
	HOME_Houcehold_Enter_01				= 21,
	HOUCEHOLD_Order_01					= 22,
	HOUCEHOLD_SetFurniture_01			= 23,
	HOUCEHOLD_Set_01					= 24,
	HOME_OrderAfter_01					= 25,
	WOLDSELECT_01						= 26,
	PICKEL_GetFreeGachaP				= 27,
	HOME_GotoGacha_01					= 28,
	PICKEL_Gacha_01						= 29,
	PICKEL_GachaAfter_01				= 30,
	HOME_GotoForge_01					= 31,
	PICKEL_Strong_01					= 32,
	PICKEL_StrongAfter_01				= 33,
	HOME_ReturnFromCombine_01			= 34,
	PICKEL_Select_01					= 35,
	STAGESELECT_CollectStar_01			= 36,
	STAGESELECT_ToGetScore_01			= 37,
	HOME_AllRelease_01					= 38,
	MAIN_GAME_PickelRecovery_01			= 39,
	MAIN_GAME_JerryCollect_01			= 40,
	MAIN_GAME_JerryStage_Enter_01		= 41,
	RESULT_RankUp_01					= 42,
	MAIN_GAME_Goalbonus_01				= 43,
	HOUCEHOLD_Save_01					= 44,
	HOUCEHOLD_Material_01				= 45,
	HOUCEHOLD_Sale_01					= 46,
	AC_01								= 47,
	HOME_LoginFaceBook_01				= 48,
	KIDS_Password_01					= 49,
	BOOKSHELF_01						= 50,
	HOME_Option_01						= 51,
	HOME_RockSetting_01					= 52,
	MAIN_GAME_CheckPoint_3Approach_01	= 53,
	MAIN_GAME_JerryStage_Drink_01		= 54,
	STAGESELECT_SetNameEntry_01			= 55,
	STAGESELECT_VeryHardStage_01		= 56,
	MAIN_GAME_ExplainSkill_01			= 57,
	PICKEL_ToodlesRing_01				= 58,
	RESULT_CreateFurniture_01			= 59,
	STAGESELECT_WorldFurniture_01		= 60,
	RESULT_RareStar_01					= 61,
	FRIEND_Clap_01						= 62,
	STAGESELECT_Weekly_01				= 63,
	HOME_TouchFurniture_01				= 64,

	/// <summary>
	/// The number of entries; also "no tutorial".
	/// </summary>
	EnumMax								= 85,
}

/// <summary>
/// Flag-only entries set when a tutorial stage is cleared (the dummy entries of the clear
/// markers), by their index in the tutorial flags.
/// </summary>
public enum eTutorialFlag
{
	MAIN_GAME_FIRST_CLEAR			= 4,
	MAIN_GAME_FIFTH_CLEAR_SECOND	= 5,
	MAIN_GAME_SECOND_CLEAR			= 12,
	MAIN_GAME_THIRD_CLEAR			= 14,
	MAIN_GAME_FOURTH_CLEAR			= 16,
	MAIN_GAME_FIFTH_CLEAR_FIRST		= 18,
}

/// <summary>
/// Buttons a tutorial asks the player to press (Tutorial_Define.tutorialButtonIDList_).
/// </summary>
public enum eTutorialButtonID
{
	Home_CallBox = 0,
	Home_GachaTent,
	Home_PickelForge,
	Furniture_Order,
	Furniture_ID9,
	Furniture_BuyOK,
	Gacha_01,
	Gacha_NormalDecide,
	Gacha_Back,
	Combine_Target00,
	Combine_SelectTarget,
	Combine_Material,
	Combine_Decide,
	Combine_GoHome,
	Option_Friend_FB,

	EnumMax,
}

/// <summary>
/// Tutorial debug setting of SystemRoot. Default is the normal game (OFF); ForceFalse and
/// ForceTrue clear or set every flag at start; DEBUG_3 fetches the flags with tutorial/listAll.
/// </summary>
public enum eTutorialDebug
{
	OFF = 0,
	ForceFalse,
	ForceTrue,
	DEBUG_3,

	Default = OFF,
}
