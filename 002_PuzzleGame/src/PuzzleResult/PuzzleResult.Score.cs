/*
 * Supports result-screen displays. ScoreLabel spreads a formatted number across a fixed row of
 * per-character labels, and Init must run before SetNum. ItemInfo wraps one item entry: its
 * constructor binds the sprite and count label under fixed child paths, resolves the item's
 * material database id for the current world, and raises the entry's draw depths. ItemInfo can
 * also run a scale pulse on the item image and stop it.
 */
using UnityEngine;
using System;
using System.Xml.Serialization;
using System.Collections.Generic;

namespace PuzzleResult
{
	public class ScoreLabel
	{
		public UILabel[]								sText;					  // テキスト

		public ScoreLabel()
		{
		}

		/// <summary>
		/// Children are looked up from the highest suffix down, so sText[0] gets prefix + (digit -
		/// 1) and the last slot gets prefix00. For example, digit 3 and prefix "N" give the order
		/// N02, N01, N00. A missing child leaves its slot null, but Num still advances so the
		/// positions stay aligned.
		/// </summary>
		public void Init(int digit, Transform parent, string prefix)
		{
			sText = new UILabel[digit];
			string szUIName;
			int Num = 0;
			for(int i = sText.Length - 1 ; i >= 0; i--)
			{
				szUIName = prefix + i.ToString("D2");
				Transform trans = parent.FindChild(szUIName);
				if(null != trans)
				{
					sText[Num] = trans.GetComponent<UILabel>();
					sText[Num].text = string.Empty;
				}
				Num++;
			}
		}

		//-------------------------------------------------------
		// 数値の設定
		//-------------------------------------------------------
		public void SetNum(long value)
		{
			// Groups the digits with separators, then right-aligns the text to sText.Length
			// characters. For example, 12345 becomes "12,345" with two leading spaces for 8 slots.
			// Longer text writes only its first sText.Length characters.
			string scoreText = string.Format("{0:#,0}",value);
			string scoreTop  = string.Format("{0," + sText.Length + "}" ,scoreText);
			int count = Mathf.Clamp(scoreTop.Length,0,sText.Length);
			for(int i = 0; i < count; ++i)
			{
				sText[i].text = scoreTop[i].ToString();
			}
		}
	}

	public class ItemInfo
	{
		public GameObject	TopObj_;
		public GameObject	ImageObj_;
		public GameObject	ImageTop_;
		public int			Num_;
		public String		Kind_;
		public UISprite		Image_;
		public UILabel		Text_;
		public TweenScale	Anm_;
		public int			DatabaseId_;

		/// <summary>
		/// DatabaseId_ is taken from the first material whose world list contains PlayWorld and
		/// whose image equals kind; it stays 0 if none matches. With depth -1, sprites rise by 10
		/// and labels by 11 over their own depths. Otherwise sprites are set to depth + 4 and
		/// labels to depth + 5, so labels draw above sprites.
		/// </summary>
		public ItemInfo(GameObject obj , UIAtlas atras , int num, string kind, int depth = -1)
		{
			TopObj_ = obj;
			ImageTop_ = obj.transform.Find("ImageTop").gameObject;
			ImageObj_ = obj.transform.Find("ImageTop/ItemImage").gameObject;
			Num_ = num;
			Kind_ = kind;
			Image_ = obj.transform.Find("ImageTop/ItemImage").gameObject.GetComponent<UISprite>();
			Image_.atlas = atras;
			Image_.spriteName = kind;
			Text_ = obj.transform.Find("LabelFrame/ValueLabel").gameObject.GetComponent<UILabel>();
			Text_.text = num.ToString();

			for (int i = 0; i < Common.ItemMaterialDatabase.Length; i++) {
				List<int> identifier = M_MaterialWorldManager.GetWorldInfoFromMaterialId(Common.ItemMaterialDatabase[i].id);
				int world = UserInfo.PlayWorld;
				if (identifier.Contains(world) && Common.ItemMaterialDatabase[i].image == kind) {
					DatabaseId_ = Common.ItemMaterialDatabase[i].id;
					break;
				}
			}

			UISprite ImageSprite;
			UILabel LabelText;
			foreach (Transform chlid in TopObj_.GetComponentsInChildren<Transform>(true)) {
				ImageSprite = chlid.gameObject.GetComponent<UISprite>();
				if (ImageSprite != null) {
					if (depth == -1) {
						ImageSprite.depth += 10;
					}
					else {
						ImageSprite.depth = depth + 4;
					}
				}
				else {
					LabelText = chlid.gameObject.GetComponent<UILabel>();
					if (LabelText != null) {
						if (depth == -1) {
							LabelText.depth += 11;
						}
						else {
							LabelText.depth = depth + 5;
						}
					}
				}
			}

			this.Anm_ = null;
		}

		public int CalcNum(int value)
		{
			this.Num_ += value;
			this.Text_.text = this.Num_.ToString();
			return this.Num_;
		}

		public void SetNum(int value)
		{
			this.Num_ = value;
			this.Text_.text = this.Num_.ToString();
		}

		/// <summary>
		/// Only the first call adds the tween, which pulses the image scale between 1.2 and 1 in
		/// 0.1-second ping-pong steps. Later calls leave the existing tween as it is.
		/// </summary>
		public void CountupProduction()
		{
			if(this.Anm_ == null)
			{
				this.Anm_ = this.ImageObj_.AddComponent<TweenScale>();
				this.Anm_.to = Vector3.one;
				this.Anm_.from = Vector3.one * 1.2f;
				this.Anm_.duration = 0.1f;
				this.Anm_.style = UITweener.Style.PingPong;
			}
		}

		/// <summary>
		/// Disables the tween and restores scale 1, so the image does not stay stuck mid-pulse.
		/// </summary>
		public void CountupStop()
		{
			if(this.Anm_ != null)
			{
				this.Anm_.enabled = false;
				this.ImageObj_.transform.localScale = Vector3.one;
			}
		}

		public GameObject ImageObject
		{
			get{ return this.ImageTop_; }
		}
	}
}
