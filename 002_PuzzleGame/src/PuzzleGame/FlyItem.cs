/*
 * Pairs a displayed GameObject with a string naming its item kind.
 */
using UnityEngine;

namespace PuzzleGame {
	public class FlyItem {
		public GameObject Object_; // 表示オブジェクト
		public string Kind_;      // アイテム種別
		public FlyItem(GameObject o, string k) { Object_ = o; Kind_ = k; }
	}
}
