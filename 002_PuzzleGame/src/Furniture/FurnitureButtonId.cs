namespace Furniture
{
	/// <summary>
	/// 家具共通メニューのボタンID. The part below 10000 is the button's place in
	/// FurnitureCommonSelect's child list (SETTING to RETURNSTAGE).
	/// </summary>
	public enum eButtonIdCom
	{
		SETTING = 10000,
		CREATE,
		ROOM,
		MATERIAL,
		SELL,
		HOME,
		RETURN,
		EVENTSELECT,
		EVENTDECIDE,
		EVENTRETURN,
		RETURNSTAGE,
		GO_FURNITURESTAGE,
		REWARD_FURENITURESCORE,
	}

	/// <summary>
	/// 家具カテゴリのボタンID. FurnitureData.categoryId holds the same values: the master's
	/// category number plus CATEGORY_ID_MIN.
	/// </summary>
	public enum eButtonIdCategory
	{
		CATEGORY_TYPE1 = FurnitureCategory.CATEGORY_ID_MIN + 1,
		CATEGORY_TYPE2,
		CATEGORY_TYPE3,
		CATEGORY_TYPE4,
		CATEGORY_TYPE5,
		CATEGORY_TYPE6,
		CATEGORY_TYPE7,
		CATEGORY_TYPE8,
		CATEGORY_TYPE9,
		CATEGORY_TYPE10,
		CATEGORY_TYPE11,
		CATEGORY_TYPE12,
		CATEGORY_TYPE13,
		CATEGORY_TYPE14,
		CATEGORY_TYPE15,
		CATEGORY_TYPE16,
		CATEGORY_TYPE17,
		CATEGORY_TYPE18,
		CATEGORY_TYPE19,
		CATEGORY_TYPE20,
		CATEGORY_TYPE21,
	}

	public static class FurnitureCategory
	{
		public const int CATEGORY_ID_MIN = 11000;
	}
}
