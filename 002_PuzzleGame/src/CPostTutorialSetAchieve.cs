/*
 * Derives from CPostBase with its own user type, adding a status block that carries two 64-bit
 * tutorial flag fields.
 */
using UnityEngine;

public class CPostTutorialSetAchieve : CPostBase<CPostTutorialSetAchieve.CPostUser> {
	[System.Serializable]
	public class CPostUser : CPostBaseUser {
		[System.Serializable]
		public class CPostUserStatus {
			public long	tutorial_flag;	// チュートリアルフラグ
			public long	tutorial_flag2;	// チュートリアルフラグ2
		}
		public CPostUserStatus	status = new CPostUserStatus();
	}
}
