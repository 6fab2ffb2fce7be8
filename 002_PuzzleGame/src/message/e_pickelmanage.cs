namespace message
{
	/// <summary>
	/// Keys of the "pickelmanage" messages read by name. The screens read ids 3 to 42 by number, so
	/// the gacha names follow them.
	/// </summary>
	enum e_pickelmanage
	{
		GACHA_NAME_0001 = 43,	// ウニガチャ
		GACHA_NAME_0002,		// ミルクガチャ
		GACHA_NAME_0003,		// サバガチャ
		GACHA_NAME_0004,		// ブラックフンドシガチャ
		GACHA_NAME_0005,		// プラチナガチャ
	}
}
