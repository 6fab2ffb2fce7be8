using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Draw that trades owned pickels for one of the chosen rarity; purchase_type rides in the user
/// block as for gacha/draw.
/// </summary>
public class CPostGachaDrawPickelExchange : CPostBase<CPostGachaDraw.CPostUser>
{
	public CPostGachaData gacha = new CPostGachaData();
	public CPostPickel pickel = new CPostPickel();

	public class CPostPickel
	{
		public int rarity;
		public List<CPostPickelData> list = new List<CPostPickelData>();

		public class CPostPickelData
		{
			public int own_pickel_id;
			public int pickel_id;
		}
	}
}
