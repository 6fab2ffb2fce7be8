/*
 * Derives from CPostBase with a user type adding one device_token string field.
 */
using UnityEngine;

public class CPostUserSetDeviceToken : CPostBase<CPostUserSetDeviceToken.CPostUser> {
	[System.Serializable]
	public class CPostUser : CPostBaseUser {
		public string	device_token;	// デバイストークン
	}
}
