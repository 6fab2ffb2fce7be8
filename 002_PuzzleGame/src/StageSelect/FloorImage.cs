/*
 * Builds and drives one floor's entry in a stage selection list by cloning a template object and
 * filling it in. The constructor places the clone, stretches it in proportion to the floor length,
 * and looks up its labels, sprites and buttons by child path, caching them in fields. Later calls
 * fill the clone: SetMotif sets the icon slots, SetPickel and ResetPickel switch between the
 * filled and empty pickel views, and SetPickelBallon sets the balloon and button state. A click on
 * the detail button only raises the detail flag, which the caller reads and clears through the
 * detail property. RecommendSkillIdList has to be assigned before SetPickel for its highlighting
 * to apply, and Destroy frees the clone.
 */
using System.Collections.Generic;
using UnityEngine;

namespace StageSelect {
	//! 床のUIクラス
	internal class FloorImage {
		#region コンストラクタ
		//! オブジェクト
		private enum eObject {
			FLOOR_NUM_LABEL,	// 階数表示ラベル
			PICKEL_BUTTON,		// ピッケル選択ボタン
		}

		//! コンストラクタ
		public FloorImage( int floorNum,GameObject org,int length, int totalLength, int sprtStart )
		{
			FloorNum_ = floorNum;
			Length_   = length;

			// クローン生成
			RootObj_ = GameObject.Instantiate( org ) as GameObject;
			RootObj_.name = "FloorImage" + floorNum.ToString("0000");
			RootObj_.transform.parent = org.transform.parent;
			RootObj_.transform.localScale = Vector3.one;

			// サイズ調整
			UISprite sprite = RootObj_.GetComponent<UISprite>();
			// 5mごとに少し幅を伸ばす
			int updown = (length-5)/5 * (sprite.height/3);
			ImageHeight_ = sprite.height + updown;
			sprite.height = ImageHeight_;

			// 座標は左下を0に
			Vector3 pos = org.transform.localPosition;
			// sprtStart is subtracted, so each floor sits that far below the template.
			pos.y -= sprtStart;
			RootObj_.transform.localPosition = pos;

			GameObject info = RootObj_.transform.Find("StagePickelRoot/pickelselect1_set").gameObject;
			// The floor button is renamed with the zero-padded floor index, which keeps button
			// names unique per floor.
			info.name = "B" + floorNum.ToString("000");
			PickelButton_ = info.GetComponent<UIButton>();

			GameObject fldnum  = RootObj_.transform.Find("pickelselect_item_box/pickelselect_kaisou_Label2" ).gameObject;
			// floorNum is a 0-based index, and the label shows it 1-based.
			fldnum.GetComponent<UILabel>().text = (floorNum+1).ToString();

			GameObject floorLength = RootObj_.transform.Find("pickelselect_item_box/pickelselect_kaisou_Label3").gameObject;
			FloorLengthLabel_ = floorLength.GetComponent<UILabel>();
			FloorLengthLabel_.text = "/" + length.ToString() + "m";

			GameObject totalLengthObj = RootObj_.transform.Find("pickelselect_m_Label").gameObject;
			TotalLengthLabel_ = totalLengthObj.GetComponent<UILabel>();
			TotalLengthLabel_.text = totalLength.ToString() + "m";
			pos = TotalLengthLabel_.gameObject.transform.localPosition;
			// The total-length label moves down by the same amount the image grew, so it keeps its
			// place relative to the stretched part.
			pos.y -= updown;
			TotalLengthLabel_.gameObject.transform.localPosition = pos;

			// BoxColliderのサイズ変更
			BoxCollider bCol = RootObj_.GetComponent<BoxCollider>();
			pos = bCol.size;
			// The collider grows by updown while its centre drops by half of that, so its top edge
			// stays where it was and only the bottom extends. With updown 60, size.y gains 60 and
			// center.y drops 30.
			pos.y += updown;
			bCol.size = pos;
			pos = bCol.center;
			pos.y -= (updown/2);
			bCol.center = pos;

			RootObj_.SetActive( true );

			PickelOff_ = info.transform.Find("pickel_select_window_pickel_empty").gameObject;
			PickelOn_ = info.transform.Find("pickel_select_window_pickel_set").gameObject;
			PickelBalloon_ = info.transform.Find("pickelselect_base_tex").gameObject.GetComponent<UISprite>();

			PickelImage_ = PickelOn_.transform.Find("psw_set_all/pickel_0000").gameObject.GetComponent<UITexture>();
			baseColor_ = PickelOn_.transform.Find( "psw_set_all/psw_set_waku_base" ).gameObject.GetComponent<UISprite>();
			frameType_ = PickelOn_.transform.Find( "psw_set_all/psw_set_waku_rarity" ).gameObject.GetComponent<UISprite>();
			PickelSkill_ = new UILabel[]
			{
				PickelOn_.transform.Find("psw_set_all/psw_set_skill_Label1").gameObject.GetComponent<UILabel>(),
				PickelOn_.transform.Find("psw_set_all/psw_set_skill_Label2").gameObject.GetComponent<UILabel>(),
				PickelOn_.transform.Find("psw_set_all/psw_set_skill_Label3").gameObject.GetComponent<UILabel>(),
				PickelOn_.transform.Find("psw_set_all/psw_set_skill_Label4").gameObject.GetComponent<UILabel>()
			};
			PickelName_   = PickelOn_.transform.Find("psw_set_all/psw_set_name").gameObject.GetComponent<UILabel>();
			PickelAttri_  = PickelOn_.transform.Find("psw_set_all/psw_set_attri").gameObject.GetComponent<UISprite>();
			PickelRare_   = PickelOn_.transform.Find("psw_set_all/psw_set_rarity").gameObject.GetComponent<UISprite>();
			PickelDig_    = PickelOn_.transform.Find("psw_set_all/psw_set_dig_num").gameObject.GetComponent<UILabel>();
			PickelLevel_ = PickelOn_.transform.Find("psw_set_all/psw_set_lv_num").gameObject.GetComponent<UILabel>();
			PickelDetailButton_ = PickelOn_.transform.Find("psw_set_all/psw_set_detail_btn").gameObject.GetComponent<UIButton>();
			PickelCosplay_ = PickelOn_.transform.Find( "psw_set_all/psw_set_pickel_cosplay_icon" ).gameObject;
			PickelCosplay_.SetActive( false );

			EventEffectiveSkillList_ = new GameObject[]
			{
				PickelOn_.transform.Find("psw_set_all/psw_set_skill_Label1/psw_set_skill_event1").gameObject,
				PickelOn_.transform.Find("psw_set_all/psw_set_skill_Label2/psw_set_skill_event2").gameObject,
				PickelOn_.transform.Find("psw_set_all/psw_set_skill_Label3/psw_set_skill_event3").gameObject,
				PickelOn_.transform.Find("psw_set_all/psw_set_skill_Label4/psw_set_skill_event4").gameObject
			};
			// Event skill markers start hidden, and SetPickel switches them on per skill.
			for( int i=0; i<EventEffectiveSkillList_.Length; i++ ){
				EventEffectiveSkillList_[i].gameObject.SetActive( false );
			}

			// The detail button does not open anything here. Push only sets the detail flag for
			// the caller to poll.
			EventDelegate.Add( PickelDetailButton_.onClick, new EventDelegate.Callback(Push) );

			Detail_ = false;
			Pickel_ = null;
		}
		#endregion

		#region プロパティ
		//! UIボタン
		public UIButton btn { get { return PickelButton_; } }
		//! 床の高さ
		public UILabel floorLength { get { return FloorLengthLabel_; } }
		//! 画像の高さ
		public int imageHeight { get { return ImageHeight_; } }
		//! 詳細フラグ
		public bool detail
		{
			// The flag is set by Push and is never cleared inside this class, so the caller must
			// reset it after handling a click.
			get { return Detail_; }
			set { Detail_ = value; }
		}
		//! ピッケル
		public UserPickel Pickel
		{
			// Stays set after ResetPickel, which only swaps the views, so it may still return the
			// last assigned pickel.
			get { return Pickel_; }
		}

		//! 床の長さ
		public int length
		{
			get { return Length_; }
		}

		//! 床ナンバー
		public int FloorNum
		{
			get{ return FloorNum_; }
		}

		//! モチーフ
		public Database.MotifList Stefc_motif
		{
			get { return Stefc_motif_;}
		}
		#endregion

		#region public メンバ
		/// <summary>
		/// Skill ids to highlight. SetPickel reads it, so it must be set before SetPickel is
		/// called, and null skips the highlighting.
		/// </summary>
		public List<int> RecommendSkillIdList{ get; set; }

		public void Destroy()
		{
			// The clone and every cached child reference become unusable after this, so no other
			// member should be called afterwards.
			GameObject.DestroyImmediate( RootObj_ );
		}
		public void MotifHidden()
		{
			RootObj_.transform.Find("pickelselect_item_box/pickelselect_item_box_set").gameObject.SetActive( false );
		}
		public void SetMotif( Database.MotifList list, UIAtlas atlas )
		{
			Stefc_motif_ = list;

			UISprite[] sprites = new UISprite[]{
				RootObj_.transform.Find("pickelselect_item_box/pickelselect_item_box_set/pickelselect_item_box_item_1").gameObject.GetComponent<UISprite>(),
				RootObj_.transform.Find("pickelselect_item_box/pickelselect_item_box_set/pickelselect_item_box_item_2").gameObject.GetComponent<UISprite>(),
				RootObj_.transform.Find("pickelselect_item_box/pickelselect_item_box_set/pickelselect_item_box_item_3").gameObject.GetComponent<UISprite>()
			};

			// All three slots are hidden first, so a null list or a list with fewer distinct
			// sprites leaves the unused slots hidden.
			sprites[0].gameObject.SetActive( false );
			sprites[1].gameObject.SetActive( false );
			sprites[2].gameObject.SetActive( false );

			if ( list == null || list.list == null ) return;
			var spriteNames = new List<string>();
			int i = 0;
			// The loop stops once all three slots are filled.
			foreach( var m in list.list ) {
				if ( i >= sprites.Length )
				{
					break;
				}
				// 同じpngを避ける
				if ( spriteNames.Find( p => p == m.sprite ) != null ) continue;
				
				sprites[i].atlas = atlas;
				sprites[i].spriteName = m.sprite;
				sprites[i].gameObject.SetActive( true );
				i++;
				spriteNames.Add( m.sprite );
			}
		}

		private void Push()
		{
			// Recorded for the caller rather than acted on here. See the detail property.
			Detail_ = true;

			SystemRoot.SoundManagerScript.SePlay( SoundManager.eSe.BUTTON_INPUT, 1f );
		}

		//! ピッケル設定
		public void SetPickel( UserPickel pic )
		{
			Pickel_ = pic;
			GameCommon.ChangePickelImage( PickelImage_, pic, AssetManager.ePicType.Small, true  );

			PickelSkill_[0].text = pic.Skill1_Name;
			PickelSkill_[1].text = pic.Skill2_Name;
			PickelSkill_[2].text = pic.Skill3_Name;
			PickelSkill_[3].text = pic.Skill4_Name;

			baseColor_.color = pic.getBaseColor();
			frameType_.spriteName = pic.getFrameSprName();
			PickelName_.text   = pic.Name;
			PickelAttri_.spriteName   = pic.getAttriSprName();
			PickelRare_.spriteName    = pic.getRareSprName_Select();
			PickelDig_.text    = pic.Dig.ToString();
			PickelLevel_.text = pic.Lv.ToString();
			PickelCosplay_.SetActive( pic.IsCosPlay() );

			UserPickel.eSkillUI eEventSkillUI;
			EventInfo[] eventInfoArray = null;
			// The effective-event list is turned into an array, or left null when none is
			// returned, before being passed to each skill check.
			List<EventInfo> eventInfoList = EventListMng.GetExistEffectiveSkillEventList( false );
			if ( eventInfoList != null )
			{
				eventInfoArray = eventInfoList.ToArray();
			}
			for ( int i = 0; i < UserPickel.sc_iSkillNumMax; i++ ) {
				// Skill indices passed to the pickel are 1-based, while the marker and label
				// arrays are 0-based.
				bool bEffective = pic.IsHaveEventEffectiveSkill( i+1, eventInfoArray );
				EventEffectiveSkillList_[i].gameObject.SetActive( bEffective );
				// The marker and the label style are set together, so a skill that is not
				// event-effective goes back to normal style if a previous pickel had it
				// highlighted.
				eEventSkillUI = ( bEffective ) ? UserPickel.eSkillUI.EventEffective : UserPickel.eSkillUI.Normal;
				UserPickel.ChangeSkillUI( eEventSkillUI, null, null, PickelSkill_[i] );
			}

			if ( RecommendSkillIdList != null ) {
				for ( int i = 0; i < Pickel.SkillIdList.Length; i++ )
				{
					int skillId = Pickel.SkillIdList[i];
					// Find returns the element's default value of 0 when nothing matches, so a
					// nonzero result is treated as a hit.
					if ( RecommendSkillIdList.Find ( p => p == skillId ) != 0 )
					{
						// This runs after the event pass, so recommended skills get the emphasised
						// style as well, but their event marker is left as the event check set it.
						UserPickel.ChangeSkillUI( UserPickel.eSkillUI.EventEffective, null, null, PickelSkill_[i] );
					}
				}
			}

			// The filled view is shown and the empty placeholder hidden. ResetPickel reverses
			// this.
			PickelOn_.SetActive( true );
			PickelOff_.SetActive( false );
		}
		//! ピッケル解除
		public void ResetPickel()
		{
			PickelOn_.SetActive( false );
			PickelOff_.SetActive( true );
		}
		public enum eBallon
		{
			NORMAL,
			Trial,  //体験ダンジョンの吹き出し.
		};
		public void SetPickelBallon(eBallon eKind)
		{
			// Checked through Unity's object truth test, so nothing changes if the button is
			// missing or destroyed.
			if (PickelButton_) {
				string atlasname = string.Empty;
				switch (eKind) {
					case eBallon.Trial:
						atlasname = "pickelselect_hukidasi01";
						// The Trial balloon disables the floor button, and any other kind uses the
						// default balloon and enables it again.
						PickelButton_.isEnabled = false;
						break;
					default:
						atlasname = "pickelselect_hukidasi00";
						PickelButton_.isEnabled = true;
						break;
				}
				PickelBalloon_.spriteName = atlasname;
			}
		}
		public bool IsButtonEnabled()
		{
			// Reads through the btn property, which returns the same button that SetPickelBallon
			// enables or disables.
			return btn.isEnabled;
		}

		#endregion

		/// <summary>
		/// The cloned root that this instance owns. Every other object field refers to a child of
		/// it.
		/// </summary>
		private GameObject RootObj_;
		private GameObject PickelOff_;
		private GameObject PickelOn_;

		private UIButton PickelButton_;
		private UILabel FloorLengthLabel_;
		private UILabel TotalLengthLabel_;

		private UITexture PickelImage_;

		private UILabel[] PickelSkill_;
		private UILabel PickelName_;
		private UISprite PickelAttri_;
		private UISprite PickelRare_;
		private UILabel PickelDig_;
		private UILabel PickelLevel_;
		private UIButton PickelDetailButton_;
		private UISprite PickelBalloon_;
		private GameObject PickelCosplay_;
		private GameObject[] EventEffectiveSkillList_;

		private UISprite baseColor_;
		private UISprite frameType_;

		/// <summary>
		/// Set by the detail button, and read and cleared through the detail property.
		/// </summary>
		private bool Detail_;
		private int FloorNum_;		// 配置インデックス
		private int ImageHeight_;
		private UserPickel Pickel_;

		private int Length_;

		private Database.MotifList Stefc_motif_;
	};
} // namespace StageSelect
