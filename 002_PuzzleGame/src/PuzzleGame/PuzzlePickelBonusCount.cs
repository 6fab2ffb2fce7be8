/*
 * Shows a "+n" label on a root object for two seconds. Init caches the first label under the root
 * and hides the root. Disp sets the text, shows the root and restarts the timer. Update counts
 * down while the root is shown and hides it when the timer reaches zero.
 */
using UnityEngine;

namespace PuzzleGame
{
	/// <summary>
	/// ピッケル数を増やすスキルの「+n」表示. ピッケルのアイコンの横に出して、しばらくしたら消す
	/// </summary>
	public class PuzzlePickelBonusCount
	{
		private const float DispTime = 2.0f;

		private GameObject Root_;
		private UILabel Label_;
		private float Timer_;

		public void Init(GameObject root)
		{
			Root_ = root;
			UILabel[] labels = Root_.GetComponentsInChildren<UILabel>(true);
			Label_ = (labels.Length > 0) ? labels[0] : null;
			Root_.SetActive(false);
			Timer_ = 0f;
		}

		public void Disp(int num)
		{
			// A count of zero or less shows nothing and leaves any label already on screen as it
			// is.
			if (Root_ == null || num <= 0)
			{
				return;
			}
			if (Label_ != null)
			{
				Label_.text = "+" + num.ToString();
			}
			Root_.SetActive(true);
			Timer_ = DispTime;
		}

		// ピッケルのアイコンの位置に合わせる
		public void SetPosi(Vector3 pos)
		{
			if (Root_ != null)
			{
				Root_.transform.localPosition = pos;
			}
		}

		public void Update()
		{
			if (Root_ == null || !Root_.activeSelf)
			{
				return;
			}
			Timer_ -= Time.deltaTime;
			if (Timer_ <= 0f)
			{
				Root_.SetActive(false);
			}
		}
	}
}
