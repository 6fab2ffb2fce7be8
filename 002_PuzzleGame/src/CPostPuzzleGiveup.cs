/*
 * Extends CPostUser with one puzzle block naming the world, stage type, stage and event ids, all
 * zero by default.
 */
using UnityEngine;

public class CPostPuzzleGiveup : CPostUser {

	[System.Serializable]
	public class CPostPuzzle {
		public int world_id;		// ワールドID
		public int world_type;		// ステージ種別 0:通常
		public int stage_id;		// ステージID
		public int event_id;		// イベント（ワールド）ID ステージがイベントステージの場合のみ。
	};
	public CPostPuzzle puzzle = new CPostPuzzle();

};
