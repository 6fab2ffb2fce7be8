/*
 * Extends CPostUser with a log block of two integer ids, sns_id and location_id.
 */
using UnityEngine;

public class CPostUserLogSNS : CPostUser {

	[System.Serializable]
	public class CPostLog {
		public int	sns_id;			// カテゴリID
		public int	location_id;	// SNSID
	}
	public  CPostLog	log = new CPostLog();

};
