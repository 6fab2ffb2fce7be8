/*
 * Immutable pair of a distance and an index, both set once by the constructor.
 */
using UnityEngine;

namespace PuzzleGame {
	public class MoveTargetIndex {
		private int dist_;
		private int idx_;
		public MoveTargetIndex(int d, int i) {
			dist_ = d;
			idx_ = i;
		}
		
		public int Dist { get { return dist_; }}
		public int Idx { get { return idx_; }}

	}
}
