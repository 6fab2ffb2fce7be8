/*
 * Extends CPostUser with a list of owned pickel ids; Add appends one id per call.
 */
using UnityEngine;
using System.Collections.Generic;

public class CPostPickelGrow : CPostUser {

	[System.Serializable]
	public class CPostPickel {
		[System.Serializable]
		public class CPostPickelData {
			public int	own_pickel_id;	// 素材ID
		}
		public List<CPostPickelData>	list = new List<CPostPickelData>();
		public void Add( int id )
		{
			// Duplicates are not filtered, so adding an id twice lists it twice.
			list.Add( new CPostPickelData{ own_pickel_id = id } );
		}
	}

	public CPostPickel	pickel = new CPostPickel();

};
