/*
 * Extends CPostUser with three blocks for a finished stage, each created with the object. puzzle
 * holds scores, currencies, box counts and stage ids, while pickel and material hold lists of
 * id-and-count pairs. None of the values is checked here, so ranges such as boost_value's 0 to 100
 * depend on whoever fills them.
 */
using UnityEngine;
using System.Collections.Generic;

public class CPostPuzzleGoal : CPostUser {

	[System.Serializable]
	public class CPostPuzzle {
		public int score;			// スコア
		public int gold;			// ゴールド
		public int star;			// ステージ上での獲得スター
		public int exp;				// 獲得経験値
		public int world_id;		// ワールドID
		public int world_type;		// ステージ種別 0:通常
		public int stage_id;		// ステージID
		public int event_id;		// イベント（ワールド）ID ステージがイベントステージの場合のみ。
		public int event_point;		// イベントポイント
		public int bronze_box;		// ブロンズ宝箱
		public int silver_box;		// シルバー宝箱
		public int gold_box;		// ゴールド宝箱
		public int gacha_pt;		// ジェムガシャのポイント
		public int	special_star1;	// 1つ目の特別なスター(5つ積んだ状態での床色消し)
		public int	special_star2;	// 2つ目の特別なスター(スタート地点からゴールまでを踏破)
		public int	boost_value;		// ブーストの値( 0~100 )
		public int	pickel_boost;		// ブーストでピックル取れた( 0:なし 1:あり )
	};
	public CPostPuzzle puzzle = new CPostPuzzle();

	[System.Serializable]
	public class CPostPickelList {
		[System.Serializable]
		public class CPostPickel {
			public int	pickel_id;		// ピックルID
			public int	pickel_num;		// 個数
		}
		/// <summary>
		/// Starts empty rather than null; it takes one entry per pickel id and count, and
		/// duplicates are not merged.
		/// </summary>
		public List<CPostPickel> list = new List<CPostPickel>();
	}
	public CPostPickelList pickel = new CPostPickelList();

	[System.Serializable]
	public class CPostMaterialList {
		[System.Serializable]
		public class CPostMaterial {
			public int material_id;		// 素材ID
			public int material_num;	// 個数
		}
		public List<CPostMaterial> list = new List<CPostMaterial>();
	}
	public CPostMaterialList material = new CPostMaterialList();

};
