/*
 * Extends CPostUser with a list of materials to sell; material.Add appends one entry per call.
 */
using UnityEngine;
using System.Collections.Generic;

public class CPostMaterialSell : CPostUser {
	[System.Serializable]
	public class CPostMaterial {
		[System.Serializable]
		public class CPostMaterialData {
			public int	material_id;	// 素材ID
			public int	material_num;	// 個数
			public int	price;			// 金額
		}
		public List<CPostMaterialData> list = new List<CPostMaterialData>();
		public void Add( int materialId, int num, int price )
		{
			CPostMaterialData param = new CPostMaterialData();
			param.material_id = materialId;
			param.material_num = num;
			// price holds the line total, not the unit price: a unit price of 30 with num 4 stores
			// 120, and repeated ids are added as separate entries.
			param.price = price * num;
			list.Add(param);
		}
	}

	public CPostMaterial	material = new CPostMaterial();
};
