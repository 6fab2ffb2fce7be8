/*
 * Adds a preallocated stage post data object to the CPostUser fields.
 */
using UnityEngine;

public class CPostFriendRanking : CPostUser
{
    public CAPIData_StagePost stage = new CAPIData_StagePost();
}
