/*
 * Derives from CPostBase with a user type that adds only purchase_type to the base fields.
 */
using UnityEngine;

public class CPostUserRecoveryStamina : CPostBase<CPostUserRecoveryStamina.CPostUser> {
	[System.Serializable]
	public class CPostUser : CPostBaseUser {
		public int	purchase_type;		// 支払い方法 0:ジェム支払い
	}
}
