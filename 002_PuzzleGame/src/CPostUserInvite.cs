/*
 * Derives from CPostBase with a user type whose status block, created with it, holds an invite
 * code.
 */
using UnityEngine;

public class CPostUserInvite : CPostBase<CPostUserInvite.CPostUser> {
	[System.Serializable]
	public class CPostUser : CPostBaseUser {
		[System.Serializable]
		public class CPostUserStatus {
			public string	invite_code;	// 招待コード
		}
		public CPostUserStatus	status = new CPostUserStatus();
	}
}
