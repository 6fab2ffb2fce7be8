/*
 * Derives from CPostBase with a user type adding a single name string field.
 */
using UnityEngine;

public class CPostUserSetName : CPostBase<CPostUserSetName.CPostUser> {
	[System.Serializable]
	public class CPostUser : CPostBaseUser {
		public string		name;			// プレイヤー名
	}
}
