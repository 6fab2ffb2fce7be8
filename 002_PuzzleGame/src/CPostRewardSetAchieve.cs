/*
 * Extends CPostUser with a list of achievement ids; Add appends one entry per call.
 */
using UnityEngine;
using System.Collections.Generic;

public class CPostRewardSetAchieve : CPostUser {

	[System.Serializable]
	public class CPostReward {
		[System.Serializable]
		public class CPostRewardData {
			public int	achievement_id;
		}
		public List<CPostRewardData>	list = new List<CPostRewardData>();
		public void Add( int id )
		{
			// There is no duplicate check, so the same id added twice appears twice.
			list.Add( new CPostRewardData{ achievement_id = id }  );
		}
	}

	public CPostReward	reward = new CPostReward();

}
