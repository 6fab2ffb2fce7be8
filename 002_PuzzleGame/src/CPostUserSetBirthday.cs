/*
 * Derives from CPostBase with a user type adding birth year and month; neither value is
 * range-checked.
 */
using UnityEngine;

public class CPostUserSetBirthday : CPostBase<CPostUserSetBirthday.CPostUser> {
	[System.Serializable]
	public class CPostUser : CPostBaseUser {
		public int		birth_year;			// 誕生年(4桁)
		public int		birth_month;		// 誕生月
	}
}
