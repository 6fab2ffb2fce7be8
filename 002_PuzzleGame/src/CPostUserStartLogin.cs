/*
 * Has no base class; its user block, created with the object, holds a user id and OS type.
 */
using UnityEngine;

public class CPostUserStartLogin {

	[System.Serializable]
	public class CPostUser {
		public string user_id;		// ユーザーID
		public int os_type;		// OS種別 1:iOS 2:Android
	}
	public CPostUser	user = new CPostUser();

};
