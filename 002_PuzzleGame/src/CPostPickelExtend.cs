/*
 * Extends CPostUser with a pickel block carrying one purchase_type integer.
 */
using UnityEngine;

public class CPostPickelExtend : CPostUser {

	[System.Serializable]
	public class CPostPickel {
		public int	purchase_type;	// 支払い方法 0:ジェム支払い
	};
	public CPostPickel pickel = new CPostPickel();

};
