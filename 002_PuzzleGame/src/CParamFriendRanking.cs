/*
 * Extends CParamBase with a friend ranking data object created at construction.
 */
using UnityEngine;

public class CParamFriendRanking : CParamBase
{
    public CAPIData_FriendRanking friend = new CAPIData_FriendRanking();
}
