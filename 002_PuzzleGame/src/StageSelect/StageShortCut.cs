/*
 * Wraps one stage button on the stage select screen. The constructor looks up its child widgets,
 * fills in the high score and earned stars from UserInfo, picks the hard tile sprite, decides
 * whether the star box and the clear mark show, and hooks the click. A click only sets the Push
 * flag and plays a sound, so the owner polls Push and resets it through the setter.
 */
using UnityEngine;

namespace StageSelect
{
	public class StageShortCut {
		public StageShortCut(GameObject topobj,int world,WorldInfo.eWorldType wtype,int stage,int eventId, int level) {
			top_ = topobj;
			btn_ = top_.GetComponent<UIButton>();
			star_ = new UISprite[3]
			{
				topobj.transform.Find("stage_select_mas/star_box/star_box_star1").GetComponent<UISprite>(),
				topobj.transform.Find("stage_select_mas/star_box/star_box_star2").GetComponent<UISprite>(),
				topobj.transform.Find("stage_select_mas/star_box/star_box_star3").GetComponent<UISprite>()
			};
			score_ = topobj.transform.Find("stage_select_mas/star_box/star_box_Label").GetComponent<UILabel>();
			clear_ = top_.transform.Find("stage_select_mas/mas_base/mas_clear").gameObject;
			on_ = top_.transform.Find("stage_select_mas/mas_base/mas_on").gameObject;

			// 難易度変更
			Transform massTr = top_.transform.Find("stage_select_mas/mas_base");
			if (null != massTr)
			{
				mass_ = (UISprite)massTr.GetComponent<UISprite>();
			}

			// The hard sprite is applied only when the tile sprite was found and level is 5 or
			// more; below that the prefab's sprite stays.
			if (mass_ && (level >= 5))
			{
				mass_.spriteName = SPRITE_HARD;
			}

			EventDelegate.Add(btn_.onClick, btnCallback);
			// UserInfo queries take stage - 1, so stage 1 reads index 0; the score gets group
			// separators, e.g. 1234567 shows as 1,234,567 where the culture groups with commas.
			score_.text = string.Format("{0:#,0}", UserInfo.Hiscore(world,wtype,stage-1,eventId,0));
			for(int i=0;i<UserInfo.PossetionNormalStar(world,wtype,stage-1,eventId,0);i++) {
				star_[i].spriteName = "stageselect_star_on";
			}
			if(wtype == WorldInfo.eWorldType.WeeklyChallange ||
			   (wtype != WorldInfo.eWorldType.Normal && eventId <= EventInfo.sc_WeeklyEventID)) {
				top_.transform.Find("stage_select_mas/star_box").gameObject.SetActive(false);
			}
			else {
				top_.transform.Find("stage_select_mas/star_box").gameObject.SetActive(true);
				// The clear mark is only ever switched on here; otherwise it keeps its prefab
				// state until SetOpen changes it.
				if(stage == 1 || UserInfo.isStageOpen(world,wtype,stage-1,eventId) == true) {
					clear_.SetActive(true);
				}
			}
			push_ = false;
		}
		
		/// <summary>
		/// 押されたかフラグ
		/// </summary>
		public bool Push{
			get {
				return push_;
			}
			set{
				push_ = value;
			}
		}
		
		/// <summary>
		/// クリアボタン
		/// </summary>
		public GameObject clear{
			get{
				return clear_;
			}
		}
		/// <summary>
		/// オンボタン
		/// </summary>
		public GameObject on{
			get{
				return on_;
			}
		}
		/// <summary>
		/// クリア表示の切り替え
		/// </summary>
		public void SetOpen(bool flag) {
			clear_.SetActive(flag);
		}

		/// <summary>
		/// The sound tells an open stage from a closed one by whether the clear mark is showing.
		/// </summary>
		private void btnCallback( ) {
			push_ = true;
			//音の再生
			if(clear_.activeSelf == true)
			{
				SystemRoot.SoundManagerScript.SePlay(SoundManager.eSe.BUTTON_INPUT, 1.0f);
			}
			else
			{
				SystemRoot.SoundManagerScript.SePlay(SoundManager.eSe.BUTTON_CANCEL, 1.0f);
			}
		}
		/// <summary>
		/// GO
		/// </summary>
		GameObject top_;
		UIButton btn_;
		UISprite[] star_;
		UILabel score_;
		GameObject clear_;
		GameObject on_;
		
		UISprite mass_; // マスのスプライト
		bool push_;

		const string SPRITE_HARD = "stageselect_mas_00_hard";
	}
}
