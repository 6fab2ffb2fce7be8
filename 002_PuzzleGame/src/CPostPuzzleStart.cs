/*
 * Extends CPostUser with the stage to start and a list of the pickels taken into it, each with
 * level, rebirth count and hierarchy number.
 */
using UnityEngine;
using System.Collections.Generic;

public class CPostPuzzleStart : CPostUser {

	[System.Serializable]
	public class CPostPuzzle {
		public int world_id;		// ワールドID
		public int world_type;		// ステージ種別 0:通常
		public int stage_id;		// ステージID
		public int event_id;		// イベント（ワールド）ID ステージがイベントステージの場合のみ。
	};
	public CPostPuzzle puzzle = new CPostPuzzle();

	[System.Serializable]
	public class CPostPickelList {
		[System.Serializable]
		public class CPostPickel {
			public int		pickel_id;			// ピックルID
			public int		level;
			public int		rebirth_count;
			public int		hierarchy_no;
		}
		/// <summary>
		/// Starts as an empty list, never null, so a team that is never filled yields zero entries.
		/// </summary>
		public List< CPostPickel > list = new List<CPostPickel>();
	}
	public CPostPickelList pickel = new CPostPickelList();

};
