using UnityEngine;

/// <summary>
/// Applause for another player's room: the player rides in the user block, the room under
/// "applause".
/// </summary>
public class CPostApplauseSend : CPostBase<CPostApplauseSend.CPostUser>
{
	public CPostApplause applause = new CPostApplause();

	public class CPostUser : CPostBaseUser
	{
		public int other_player_id;
	}

	public class CPostApplause
	{
		public int room_id;
	}
}
