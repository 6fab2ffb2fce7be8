/*
 * Derives from CPostBase with a user type that adds user id, device id and OS type.
 */
using UnityEngine;

public class CPostUserCreate : CPostBase<CPostUserCreate.CPostUser> {
	[System.Serializable]
	public class CPostUser : CPostBaseUser {
		public string	user_id;		// ユーザーID
		public string	device_uuid;	// デバイスID
		public int		os_type;		// OS種別 1:iOS 2:Android
	}
}
