/*
 * Adds a nested friend object with one integer status to CPostUser.
 */
using UnityEngine;
using LitJson;

public class CPostFriendListAll : CPostUser
{
    public CPostFriend friend = new CPostFriend();

    public class CPostFriend
    {
        public int status;
    }
}
