/*
 * Holds the sprites for one block slot and controls which notice animation and which of three
 * highlight effects are visible. The constructor finds the three effect children by name, sets
 * them to depth 8 and hides them. effect then shows one effect for a position, and ChangePattern
 * clones the original animation once per pattern number and plays that clone alone.
 */
using UnityEngine;
using System.Collections.Generic;

namespace PuzzleGame {
	public class RainbowBlockInfo {
		public int idx_;
		public UISprite basesprt_;
		public UISprite notice_l_;
		public UISprite notice_r_;
		public UISprite notice_c_;
		public UISprite notice_;
		public UISpriteAnimation anm_;
		public int colIdx_;
		public GameObject effect_l_;
		public GameObject effect_c_;
		public GameObject effect_r_;
		private Dictionary<int, UISpriteAnimation> anmPat_;
		private GameObject anmOrg_;
		public RainbowBlockInfo(int i, UISprite bs, UISprite nl, UISprite nc, UISprite nr, int ci, UISpriteAnimation anm){
			idx_ = i;
			basesprt_ = bs;
			notice_l_ = nl;
			notice_c_ = nc;
			notice_r_ = nr;
			colIdx_ = ci;
			anm_ = anm;
			notice_ = anm.gameObject.GetComponent<UISprite>();
			effect_l_ = notice_l_.gameObject.transform.Find("ef_pz_st00_ball_L").gameObject;
			effect_c_ = notice_c_.gameObject.transform.Find("ef_pz_st00_ball_r").gameObject;
			effect_r_ = notice_r_.gameObject.transform.Find("ef_pz_st00_ball_s").gameObject;

			effect_l_.GetComponent<UISprite>().depth = 8;
			effect_c_.GetComponent<UISprite>().depth = 8;
			effect_r_.GetComponent<UISprite>().depth = 8;

			effect_l_.SetActive(false);
			effect_c_.SetActive(false);
			effect_r_.SetActive(false);

			anmPat_ = new Dictionary<int, UISpriteAnimation>();
			anmOrg_ = anm.gameObject;
		}
		
		public void effect(int colmax, int no){
			//初期化
			
			effect_l_.SetActive(false);
			effect_c_.SetActive(false);
			effect_r_.SetActive(false);

			//演出再生
			if(no == 0){
				effect_l_.SetActive(true);
			}
			if(no == 1){
				// With colmax 1, position 1 lights the right effect instead of the centre one, so
				// effect(1, 1) shows effect_r_.
				if(colmax == 1){
					effect_r_.SetActive(true);
				}else{
					effect_c_.SetActive(true);
				}
			}
			if(no == 2){
				effect_r_.SetActive(true);
			}
		}
		
		public void ChangePattern(int noticeCurrent){
			// Clones are cached by pattern number, so a repeated number reuses its existing clone.
			if(!anmPat_.ContainsKey(noticeCurrent)){
				//基本パターンを作る
				var b = NGUITools.AddChild(anmOrg_.transform.parent.gameObject, anmOrg_);
				// Pattern 7, for example, gets its own clone with the prefix pz_st00_0007.
				anmPat_.Add(noticeCurrent, b.GetComponent<UISpriteAnimation>());

				//画像名を換えて生成する パターン変更
				b.GetComponent<UISpriteAnimation>().namePrefix = "pz_st00_" + noticeCurrent.ToString("0000");
			}
			
			//あまってるアニメ画像を停止
			foreach (var n in anmPat_.Values){
				n.gameObject.SetActive(false);
			}
			// The original object is hidden as well, leaving only the chosen clone active.
			anmOrg_.SetActive(false);

			anm_ = anmPat_[noticeCurrent];

			anm_.gameObject.SetActive(true);
			//アニメ再生
			anm_.enabled = true;
			// Resetting makes a reselected pattern replay from its first frame.
			anm_.ResetToBeginning();
			anm_.Play();
		}
	}
}
