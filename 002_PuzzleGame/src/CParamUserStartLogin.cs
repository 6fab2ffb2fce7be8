/*
 * Extends CParamUser with a config block and a nested system.info block of purchase-return,
 * gem-payment and service-end fields; every level is created with the object.
 */
using UnityEngine;

public class CParamUserStartLogin : CParamUser {

	public CAPIData_Config	config = new CAPIData_Config();
	[System.Serializable]
	public class CParamSystem {
		[System.Serializable]
		public class CParamInfo {
			public string	purchase_return_url;	// 再購入URL
			public string	purchase_return_date;	// 再購入期限
			public string	purchase_return_text;	// 再購入キャンペーンテキスト
			public int		gem_pay;				// ジェム支払いが可能かフラグ  0:不可 1:可
			public string	service_end_date;		// サービス終了日	empty=終了未定
		};
		public CParamInfo info = new CParamInfo();
	}
	public CParamSystem system = new CParamSystem();
}
