#region CAPIData_UserInvite

/// <summary>
/// ユーザー招待情報取得API
/// </summary>
public class apiData_UserInvite
{	
	// 招待元
	public int inviter_player_id;
	// 招待済み人数
	public int count;
}

#endregion // CAPIData_UserInvite
