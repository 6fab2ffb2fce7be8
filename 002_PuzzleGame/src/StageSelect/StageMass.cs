/*
 * Builds one stage tile of the stage select from its instance. It finds the tile's buttons, stars,
 * high score, clear mark and extra star, adds level and point-rate labels copied from the given
 * originals, and sets whether the stage can be chosen. Clicks only set pushBtn, which the reader
 * polls and resets. SetViewType switches between the score group and the level label.
 */
using UnityEngine;

namespace StageSelect
{
	/// <summary>
	/// ステージ選択の背景に並ぶマス1つ. stageは1から
	/// 押されたボタンはpushBtnに入り、SceneStageSelectが読んだらEnumMaxに戻す
	/// </summary>
	public class StageMass
	{
		public enum eButtonKind
		{
			Stage,
			Rank,
			Furniture,
			EnumMax,
		}

		// マスに出す情報. 切り替えボタンで順に変わる
		public enum eViewType
		{
			Score,		// 星とハイスコア
			Level,		// 難易度
		}

		public StageMass(GameObject topobj, int world, WorldInfo.eWorldType wtype, int stage, int eventId,
			GameObject levelOrg, int level, bool isExStar, GameObject pointRateOrg, float pointRate)
		{
			top_ = topobj;
			pushBtn = eButtonKind.EnumMax;

			btn_ = top_.GetComponent<UIButton>();
			EventDelegate.Add(btn_.onClick, () => { pushBtn = eButtonKind.Stage; });
			rankBtn_ = FindButton("stage_select_mas/rank_btn", eButtonKind.Rank);
			furnitureBtn_ = FindButton("stage_select_mas/furniture_btn", eButtonKind.Furniture);

			scoreRoot_ = Find("stage_select_mas/star_box");
			clear_ = Find("stage_select_mas/mas_base/mas_clear");
			if (scoreRoot_ != null)
			{
				// UserInfo calls take a 0-based stage index, hence stage - 1.
				int star = UserInfo.PossetionNormalStar(world, wtype, stage - 1, eventId, 0);
				// At most three stars are lit, and only those whose object exists; a count of 2
				// lights star1 and star2.
				for (int i = 1; i <= star && i <= 3; i++)
				{
					GameObject obj = Find("stage_select_mas/star_box/star_box_star" + i);
					if (obj != null)
					{
						obj.GetComponent<UISprite>().spriteName = "stageselect_star_on";
					}
				}
				UILabel[] labels = scoreRoot_.GetComponentsInChildren<UILabel>(true);
				if (labels.Length > 0)
				{
					// Only the first label under the score group gets the score, with thousands
					// separators, such as 12,345.
					labels[0].text = string.Format("{0:#,0}", UserInfo.Hiscore(world, wtype, stage - 1, eventId, 0));
				}
			}
			GameObject exStar = Find("stage_select_mas/ex_star");
			if (exStar != null)
			{
				exStar.SetActive(isExStar);
			}

			// 難易度の表示
			level_ = NGUITools.AddChild(top_, levelOrg);
			UILabel[] levelLabels = level_.GetComponentsInChildren<UILabel>(true);
			if (levelLabels.Length > 0)
			{
				levelLabels[0].text = level.ToString();
			}

			// ランキングポイントの倍率(イベントのみ)
			if (pointRate > 0f)
			{
				GameObject rate = NGUITools.AddChild(top_, pointRateOrg);
				rate.SetActive(true);
				UILabel[] rateLabels = rate.GetComponentsInChildren<UILabel>(true);
				if (rateLabels.Length > 0)
				{
					rateLabels[0].text = "x" + pointRate.ToString("0.0#");
				}
			}

			// 1ステージ目と開放済みのステージは選べる
			SetOpen(stage == 1 || UserInfo.isStageOpen(world, wtype, stage - 1, eventId));
			// Starts on the score view, with the level label hidden.
			SetViewType(eViewType.Score);
		}

		public GameObject topObj { get { return top_; } }
		public UIButton btn { get { return btn_; } }
		public UIButton rankBtn { get { return rankBtn_; } }
		public UIButton furnitureBtn { get { return furnitureBtn_; } }

		// 選べるステージか
		public bool clear { get { return clear__; } }

		public eButtonKind pushBtn { get; set; }

		public void SetOpen(bool flag)
		{
			clear__ = flag;
			if (clear_ != null)
			{
				clear_.SetActive(flag);
			}
		}

		public void SetViewType(eViewType type)
		{
			if (scoreRoot_ != null)
			{
				scoreRoot_.SetActive(type == eViewType.Score);
			}
			// level_ is created in the constructor before this method is first called.
			level_.SetActive(type == eViewType.Level);
		}

		private GameObject Find(string path)
		{
			Transform tr = top_.transform.Find(path);
			return (tr != null) ? tr.gameObject : null;
		}

		private UIButton FindButton(string path, eButtonKind kind)
		{
			GameObject obj = Find(path);
			// If the child is missing, that button field stays null and no handler is added.
			if (obj == null)
			{
				return null;
			}
			UIButton button = obj.GetComponent<UIButton>();
			// Each lambda captures its own kind, so every button found this way reports its own
			// kind.
			EventDelegate.Add(button.onClick, () => { pushBtn = kind; });
			return button;
		}

		GameObject top_;
		UIButton btn_;
		UIButton rankBtn_;
		UIButton furnitureBtn_;
		GameObject scoreRoot_;
		GameObject clear_;
		GameObject level_;
		bool clear__;
	}
}
