/*
 * Shakes a block sideways around the local position it had when the shake was created. The owner
 * calls Update every frame until it returns false, then calls Destroy to put the block back where
 * it started.
 */
using UnityEngine;

namespace PuzzleGame
{
	/// <summary>
	/// ブロックを少しの間左右に揺らす. Updateがfalseを返したらDestroyで元の位置に戻す
	/// </summary>
	public class BlockShake
	{
		private const float ShakeTime = 0.3f;
		private const float ShakeWidth = 4.0f;

		private GameObject Obj_;
		private Vector3 Position_;
		private float Timer_;

		public BlockShake(GameObject obj)
		{
			Obj_ = obj;
			Position_ = obj.transform.localPosition;
			Timer_ = 0f;
		}

		public bool Update()
		{
			if (Obj_ == null)
			{
				return false;
			}
			Timer_ += Time.deltaTime;
			if (Timer_ >= ShakeTime)
			{
				return false;
			}
			// 揺れ幅は時間とともに小さくなる
			Vector3 pos = Position_;
			// The sway shrinks linearly to zero over ShakeTime. At Timer_ 0.15 the factor is 1 -
			// 0.15/0.3 = 0.5, so the offset swings at most 2 units either way.
			pos.x += Mathf.Sin(Timer_ * 60f) * ShakeWidth * (1f - Timer_ / ShakeTime);
			Obj_.transform.localPosition = pos;
			return true;
		}

		public void Destroy()
		{
			if (Obj_ != null)
			{
				Obj_.transform.localPosition = Position_;
			}
		}
	}
}
