/*
 * Derives from CPostBase with a user type adding name, message and a facebook_show_flg integer.
 */
using UnityEngine;

public class CPostUserSetProfile : CPostBase<CPostUserSetProfile.CPostUser> {
	[System.Serializable]
	public class CPostUser : CPostBaseUser {
		public string	name;	// プレイヤー名
		public string	message;		// メッセージ
		public int		facebook_show_flg;	// 部屋がFacebook公開かどうか
	}
}
