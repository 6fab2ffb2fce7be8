/*
 * Friend list and friend ranking records. Friend and ranking rows can carry used pickels, and
 * apiData_UserPickel turns its integers into a UserPickel on demand and keeps it for later calls.
 */
using UnityEngine;
using System.Collections.Generic;

public class apiData_UserPickel
{
	public int pickel_id = 0;
	public int level = 0;
	public int hierarchy_no = 0;
	public int rebirth_count = 0;
	
	/// <summary>
	/// Cache for GetUserPickel; it stays null while pickel_id has no master data.
	/// </summary>
	private UserPickel User_Pickel;
	
	public UserPickel GetUserPickel(){
		// Built only once, so later changes to level or rebirth_count do not reach the cached
		// object.
		if ( User_Pickel == null ){
			// Without master data for pickel_id nothing is built, so the method returns null and
			// tries again on the next call.
			if ( UserPickel.IsExistMasterData( pickel_id ) ){
				// hierarchy_no is not passed to the UserPickel.
				User_Pickel = new UserPickel( 0, pickel_id, level, false );
				User_Pickel.LimitOverCount = rebirth_count;
			}
		}
		return User_Pickel;
	}
};

public class apiData_Friend
{
	public int friend_id = 0;
	public int room_id = 0;
	public string name = null;
	public string message = null;
	public string last_login = null;
	public int rank = 0;
	public int status = 0;
	public string facebook_id = null;
	public string facebook_name = null;
	public int is_today_applause = 0;
	public int is_today_gift = 0;
	public string applause_time = null;
	public List < apiData_UserPickel > used_pickel = null;// ピックル
	
	public int door_id = 1;
};

public class CAPIData_Friend
{
	public List< apiData_Friend > list = null;
	public int status = 0;
}

public class CAPIData_FriendReceive
{
	public int count = 0;
	public List< apiData_Friend > list = null;
}

public class CAPIData_FriendRequest
{
	public int friend_id = 0;
	public int room_id = 0;
}

public class apiData_FriendRanking
{
	public int friend_id = 0;
	public string name = null;
	public int score = 0;
	public string facebook_id = null;
	public string facebook_name = null;
}

public class CAPIData_FriendRanking
{
	public List< apiData_FriendRanking > list = null;
}
