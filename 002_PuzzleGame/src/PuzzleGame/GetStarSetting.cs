/*
 * Records which of the three score stars were earned and plays the tween animations of two extra
 * stars. The constructor shows the extra stars only when the stage reports them, and stops their
 * tweens. ExStar1Active and ExStar2Active each start one extra star once, and IsEndExStar1Anim and
 * IsEndExStar2Anim report when its tweens have stopped. Pause disables every running tween under
 * the star root and the extra stars and remembers them in PauseTween_; Resume re-enables exactly
 * those and forgets them.
 */
using UnityEngine;
using System.Collections.Generic;

namespace PuzzleGame
{
	/// <summary>
	/// パズル中の星(スコア目標3つ＋拡張スター2つ)の獲得状況と演出
	/// </summary>
	public class GetStarSetting
	{
		public enum StarNum
		{
			FIRST = 0,
			SECOND,
			THIRD,
		}

		private GameObject StarRoot_;
		private GameObject[] ExStar_;
		/// <summary>
		/// One flag per StarNum value. Play indexes this array directly, so star must be 0 to 2 or
		/// Play throws.
		/// </summary>
		private bool[] IsPlay_ = new bool[3];
		private bool[] IsExStarActive_ = new bool[2];
		private List<UITweener> PauseTween_ = new List<UITweener>();

		public GetStarSetting(GameObject starRoot, GameObject exStar1, GameObject exStar2, Database.WorldStage stage)
		{
			StarRoot_ = starRoot;
			ExStar_ = new GameObject[] { exStar1, exStar2 };
			// 拡張スターの無いステージは出さない
			bool exStar = (stage != null) && stage.IsExStar();
			for (int i = 0; i < ExStar_.Length; i++)
			{
				ExStar_[i].SetActive(exStar);
				SetTween(ExStar_[i], false);
			}
		}

		/// <summary>
		/// 獲得した星の数
		/// </summary>
		public int result
		{
			get
			{
				int num = 0;
				for (int i = 0; i < IsPlay_.Length; i++)
				{
					if (IsPlay_[i]) { num++; }
				}
				return num;
			}
		}

		/// <summary>
		/// 星を獲得する. 既に獲得していればtrue
		/// </summary>
		public bool Play(int star)
		{
			if (IsPlay_[star])
			{
				return true;
			}
			IsPlay_[star] = true;
			return false;
		}

		public void ExStar1Active() { ExStarActive(0); }
		public void ExStar2Active() { ExStarActive(1); }

		public bool IsEndExStar1Anim { get { return IsEndExStarAnim(0); } }
		public bool IsEndExStar2Anim { get { return IsEndExStarAnim(1); } }

		/// <summary>
		/// 演出を止める(チュートリアル中)
		/// </summary>
		public void Pause()
		{
			foreach (UITweener tween in StarRoot_.GetComponentsInChildren<UITweener>(true))
			{
				if (tween.enabled)
				{
					tween.enabled = false;
					PauseTween_.Add(tween);
				}
			}
			foreach (GameObject obj in ExStar_)
			{
				foreach (UITweener tween in obj.GetComponentsInChildren<UITweener>(true))
				{
					if (tween.enabled)
					{
						tween.enabled = false;
						PauseTween_.Add(tween);
					}
				}
			}
		}

		public void Resume()
		{
			foreach (UITweener tween in PauseTween_)
			{
				tween.enabled = true;
			}
			PauseTween_.Clear();
		}

		private void ExStarActive(int idx)
		{
			// Stars that already started, or that the constructor hid, are skipped, so each extra
			// star plays at most once.
			if (IsExStarActive_[idx] || !ExStar_[idx].activeSelf)
			{
				return;
			}
			IsExStarActive_[idx] = true;
			SetTween(ExStar_[idx], true);
		}

		private bool IsEndExStarAnim(int idx)
		{
			// 止めている間は終わっていない
			if (!IsExStarActive_[idx] || PauseTween_.Count > 0)
			{
				return false;
			}
			// The animation counts as finished once no tween under the star, inactive children
			// included, is still enabled.
			foreach (UITweener tween in ExStar_[idx].GetComponentsInChildren<UITweener>(true))
			{
				if (tween.enabled)
				{
					return false;
				}
			}
			return true;
		}

		private static void SetTween(GameObject obj, bool play)
		{
			foreach (UITweener tween in obj.GetComponentsInChildren<UITweener>(true))
			{
				if (play)
				{
					// Rewinding first makes a tween that was left at its end play again from the
					// start.
					tween.ResetToBeginning();
					tween.PlayForward();
				}
				else
				{
					tween.enabled = false;
				}
			}
		}
	}
}
