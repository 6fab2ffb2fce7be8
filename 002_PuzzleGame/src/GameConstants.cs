/// <summary>
/// Option values as the server's config holds them.
/// </summary>
public static class M_Option
{
	/// <summary>
	/// スタミナ回復のプッシュ通知
	/// </summary>
	public static class StaminaPush
	{
		public const int ON = 1;
	}
}

/// <summary>
/// Furniture rarity (DecorationData.rera, from 1).
/// </summary>
public enum eFurnitureRarity
{
	Normal = 1,
	Rare,
	SRare,
}

/// <summary>
/// Furniture id of "nothing selected".
/// </summary>
public enum eFurnitureID
{
	NONE = 0,
}

/// <summary>
/// Tool ranks (UserInfo.UnlockToolRank) that open features.
/// </summary>
public static class TOOL_UNLOCK_RANK
{
	/// <summary>
	/// Everything open: events, contests, friend features.
	/// </summary>
	public const int TOOL_UNLOCK_RANK_4 = 4;
}
