/*
 * Adds a preallocated friend request data object to the CParamUser fields.
 */
using UnityEngine;

public class CParamFriendRequest : CParamUser
{
    public CAPIData_FriendRequest friend = new CAPIData_FriendRequest();
}
