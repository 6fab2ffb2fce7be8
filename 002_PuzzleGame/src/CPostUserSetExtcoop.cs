/*
 * Derives from CPostBase with a user type holding an extcoop block, created with it, that links or
 * unlinks one external account by id, SNS id and name.
 */
using UnityEngine;

public class CPostUserSetExtcoop : CPostBase<CPostUserSetExtcoop.CPostUser> {
	[System.Serializable]
	public class CPostUser : CPostBaseUser {
		[System.Serializable]
		public class CPostUserSetExtcoop
		{
			public int	extcoop_id;	// 外部連携ID
			public string	sns_id;		// 外部連携SNSのID
			public int	is_coop;	// 連携フラグ　（０:解除、１：連携）
			public string	sns_name;	// SNS上の名前
		}
		public CPostUserSetExtcoop	extcoop = new CPostUserSetExtcoop();
	}
}
