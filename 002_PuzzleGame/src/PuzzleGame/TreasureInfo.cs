/*
 * Holds one hidden treasure's objects and state. SetDepth raises or restores the box sprite's draw
 * depth, and SetAlpha fades every widget under the box, inactive ones included.
 */
using UnityEngine;

namespace PuzzleGame
{
	/// <summary>
	/// ブロックに隠れた宝箱. treasure_が箱、item_が中身の表示
	/// スキルで透けて見える間はブロックより手前に出す
	/// </summary>
	public class TreasureInfo
	{
		public enum ePhase
		{
			BEGIN,		// まだ取られていない
			END,
		}

		private const int FrontDepth = 50;

		public int idx_;
		public GameObject treasure_;
		public GameObject item_;
		public UISprite sprt_;		// 中身のスプライト
		public ePhase phase_ = ePhase.BEGIN;

		private int baseDepth_ = -1;

		public void SetDepth(bool front)
		{
			UISprite sp = treasure_.GetComponent<UISprite>();
			if (sp == null)
			{
				return;
			}
			// The first call records the sprite's own depth, so repeated calls never stack: a base
			// of 10 gives 60 in front and 10 behind.
			if (baseDepth_ < 0)
			{
				baseDepth_ = sp.depth;
			}
			sp.depth = front ? baseDepth_ + FrontDepth : baseDepth_;
		}

		public void SetAlpha(float alpha)
		{
			foreach (UIWidget widget in treasure_.GetComponentsInChildren<UIWidget>(true))
			{
				widget.alpha = alpha;
			}
		}
	}
}
