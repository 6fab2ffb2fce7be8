/*
 * Derives from CPostBase rather than CPostUser, using its own nested CPostUser that adds
 * purchase_type to the base user fields, plus a stage block.
 */
using UnityEngine;

public class CPostPuzzleUseGem : CPostBase<CPostPuzzleUseGem.CPostUser> {
	[System.Serializable]
	public class CPostUser : CPostBaseUser {
		public int	purchase_type;			// 支払い方法 0:ジェム支払い
	}

	[System.Serializable]
	public class CPostPuzzle {
		public int world_id;		// ワールドID
		public int world_type;		// ステージ種別 0:通常
		public int stage_id;		// ステージID
		public int event_id;		// イベント（ワールド）ID ステージがイベントステージの場合のみ。
	};
	public CPostPuzzle puzzle = new CPostPuzzle();
}
