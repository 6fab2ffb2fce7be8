/*
 * Extends CPostUser with a log block holding one movie file name string.
 */
using UnityEngine;

public class CPostUserLogMovie : CPostUser {

	[System.Serializable]
	public class CPostLog {
		public string file_name;	// 動画名
	}
	public  CPostLog	log = new CPostLog();

};
