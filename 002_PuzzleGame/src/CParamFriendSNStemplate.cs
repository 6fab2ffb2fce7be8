/*
 * Adds a preallocated SNS template data object to the CParamUser fields.
 */
using UnityEngine;

public class CParamFriendSNStemplate : CParamUser
{
    public CAPIData_FriendSNStemplate snstemplate = new CAPIData_FriendSNStemplate();
}
