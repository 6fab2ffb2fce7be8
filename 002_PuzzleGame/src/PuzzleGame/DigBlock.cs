/*
 * Holds a block's index and object and takes a snapshot of its local position and scale at
 * construction. Reset puts both back after digging effects changed them, and does nothing when the
 * object is null.
 */
using UnityEngine;

namespace PuzzleGame
{
	/// <summary>
	/// 掘る対象のブロック. 掘っている間の見た目の変化はResetで元に戻す
	/// </summary>
	public class DigBlock
	{
		public int Idx { get; private set; }
		public GameObject Obj { get; private set; }

		private Vector3 Position_;
		private Vector3 Scale_;

		public DigBlock(int idx, GameObject obj, int motifID, int initDigCount, int gimmick)
		{
			Idx = idx;
			Obj = obj;
			if (obj != null)
			{
				Position_ = obj.transform.localPosition;
				Scale_ = obj.transform.localScale;
			}
		}

		public void Reset()
		{
			if (Obj != null)
			{
				Obj.transform.localPosition = Position_;
				Obj.transform.localScale = Scale_;
			}
		}
	}
}
