/*
 * Plays a score-bonus effect on a prefab hierarchy. The constructor caches tweens, sprite
 * animations and labels from named child objects, then hides the root. Start fills the labels,
 * rewinds and plays the tweens, and shows the root. Update hides the root again once the main
 * position tween is disabled. Callers poll Update or IsFinished to learn when the effect is over.
 * The pickel-count children are optional; without them their fields stay null.
 */
using UnityEngine;

namespace PuzzleGame
{
    /// <summary>
    /// 得点表示
    /// </summary>
    public class JerryStageScore
    {
        // スコア演出にかかわるオブジェクトと、コンポーネントを事前に取得しておく
        private GameObject root_;
        private TweenPosition mainPosAnm_;
        private TweenAlpha bonusAlphaAnm_;
        private TweenPosition bonusPosAnm_;
        private TweenScale bonusScaleAnm_;
        private TweenPosition labelPosAnm_;
        private TweenAlpha labelAlphaAnm_;
        private TweenAlpha effect1AlphaAnm_;
        private TweenAlpha effect2AlphaAnm_;
        private UISpriteAnimation effect1SpriteAnm_;
        private UISpriteAnimation effect2SpriteAnm_;
        private UILabel scoreLabel_;
		private TweenPosition picNumPosAnm_;
		private TweenAlpha picNumAlphaAnm_;
		private TweenPosition picNumLabelPosAnm_;
		private TweenAlpha picNumLabelAlphaAnm_;
		private UILabel picNumLabel_;

        public JerryStageScore(GameObject obj)
        {
            root_ = obj;
            mainPosAnm_ = obj.GetComponent<TweenPosition>();
            bonusAlphaAnm_ = obj.transform.Find("rest_bonus").GetComponent<TweenAlpha>();
            bonusPosAnm_ = obj.transform.Find("rest_bonus").GetComponent<TweenPosition>();
            bonusScaleAnm_ = obj.transform.Find("rest_bonus").GetComponent<TweenScale>();
            labelPosAnm_ = obj.transform.Find("rest_bonus_Label").GetComponent<TweenPosition>();
            labelAlphaAnm_ = obj.transform.Find("rest_bonus_Label").GetComponent<TweenAlpha>();
            effect1AlphaAnm_ = obj.transform.Find("rest_bonus_ef_pz_hanabi_red").GetComponent<TweenAlpha>();
            effect2AlphaAnm_ = obj.transform.Find("rest_bonus_ef_pz_hanabi_bl").GetComponent<TweenAlpha>();
            effect1SpriteAnm_ = obj.transform.Find("rest_bonus_ef_pz_hanabi_red").GetComponent<UISpriteAnimation>();
            effect2SpriteAnm_ = obj.transform.Find("rest_bonus_ef_pz_hanabi_bl").GetComponent<UISpriteAnimation>();
            scoreLabel_ = obj.transform.Find("rest_bonus_Label").GetComponent<UILabel>();
			// Whether rest_bonus_pickel_Label exists decides if all five pickel fields are looked
			// up or set to null; when it exists, rest_bonus_pickel_Label2 must exist too, or
			// GetComponent is called on null.
			if (obj.transform.Find("rest_bonus_pickel_Label") != null) {
				picNumPosAnm_ = obj.transform.Find("rest_bonus_pickel_Label").GetComponent<TweenPosition>();
				picNumAlphaAnm_ = obj.transform.Find("rest_bonus_pickel_Label").GetComponent<TweenAlpha>();
				picNumLabelPosAnm_ = obj.transform.Find("rest_bonus_pickel_Label2").GetComponent<TweenPosition>();
				picNumLabelAlphaAnm_ = obj.transform.Find("rest_bonus_pickel_Label2").GetComponent<TweenAlpha>();
				picNumLabel_ = obj.transform.Find("rest_bonus_pickel_Label").GetComponent<UILabel>();
			} else {
				picNumPosAnm_ = null;
				picNumAlphaAnm_ = null;
				picNumLabelPosAnm_ = null;
				picNumLabelAlphaAnm_ = null;
				picNumLabel_ = null;
			}
			// The root starts hidden, so IsFinished reports true until Start is called.
			root_.SetActive (false);
        }

        public bool IsFinished
        {
            get
            {
                // A missing or destroyed root counts as finished.
                if (this.root_ == null) return true;
                return this.root_.activeSelf == false;
            }
        }

        /// <summary>
        /// 演出開始
        /// </summary>
        public void Start(int Score, int PicNum = -1)
        {
			// PicNum 0 skips the whole effect and leaves the root hidden. The default of -1 plays
			// only the score part, and a positive value also shows the count.
			if (PicNum != 0) {
				// Groups thousands with commas, so 12345 shows as "12,345".
				this.scoreLabel_.text = string.Format ("{0:#,0}", Score);
				PlayTween (this.mainPosAnm_);
				PlayTween (this.bonusAlphaAnm_);
				PlayTween (this.bonusPosAnm_);
				PlayTween (this.bonusScaleAnm_);
				PlayTween (this.labelPosAnm_);
				PlayTween (this.labelAlphaAnm_);
				PlayTween (this.effect1AlphaAnm_);
				PlayTween (this.effect2AlphaAnm_);
				effect1SpriteAnm_.ResetToBeginning ();
				effect1SpriteAnm_.Play ();
				effect2SpriteAnm_.ResetToBeginning ();
				effect2SpriteAnm_.Play ();
				// Needs the pickel children found in the constructor; otherwise these fields are
				// null.
				if (PicNum > 0) {
					this.picNumLabel_.text = PicNum.ToString ();
					PlayTween (this.picNumPosAnm_);
					PlayTween (this.picNumAlphaAnm_);
					PlayTween (this.picNumLabelPosAnm_);
					PlayTween (this.picNumLabelAlphaAnm_);
				}
				root_.SetActive (true);
			}
        }

        /// <summary>
        /// Rewinding first lets each Start replay the tween from its beginning rather than from
        /// where it stopped.
        /// </summary>
        private void PlayTween(UITweener tw)
        {
            // 巻き戻して
            tw.ResetToBeginning();
            // 再生だ
            tw.PlayForward();
        }

        /// <summary>
        /// アップデート
        /// rootがアクティブならメインポジションが再生中かどうかで終了チェック
        /// </summary>
        public bool Update()
        {
            // Only the main position tween is checked; its being disabled is taken as the end of
            // the whole effect.
            if (root_.activeSelf == true && this.mainPosAnm_.enabled == false)
            {
                root_.SetActive(false);
            }
            // True means the effect is still showing.
            return root_.activeSelf;
        }
    }
}
