/*
 * Goal-area helper objects for the puzzle scene. GetItem looks up a collected item's rarity and id
 * in either the weekly pickel list or the material database for the current world. It then keeps a
 * count and its on-screen label, capping the shown number at 99 with a plus sign. GoalDoor and
 * JerryStageDoor hold door state, the latter reading whether it is closed from its sprite name.
 * TomStageJerryAction records poses into a queue and replays them after a short delay, and
 * GoalFire manages one firework: a marker, the rocket and three burst copies that the caller
 * fires, hides and destroys.
 */
using UnityEngine;

namespace PuzzleGame
{
	/// <summary>
	/// Collected item entry; the constructor picks the lookup path from UserInfo.PlayMode, and
	/// AddItem updates the count and label afterwards.
	/// </summary>
	public class GetItem
	{
		public static float StartX_;
		
		private GameObject	Object_;
		private int			Num_;
		private string		Kind_;
		private UILabel		label_;
		private GameObject	Plus_;
		private int			DatabaseId_;
		private CpickelList PickelDB_;
		private int			PickelType_;
		private bool		isMaterial_;
		private GameCommon.eMatItemRare Rare_;
		
		//**********************************************
		public GetItem( GameObject o, int n, string k, UIAtlas atlas, 
						GameCommon.eMatItemRare rare, CpickelList pic )
		{
			PickelDB_ = pic;
			// In both paths, the rarity is taken from the matched database entry.
			if( UserInfo.PlayMode == ePlayMode.Weekly )
			{
				SetWeekStageItem( o, n, k, atlas, rare );
			}
			else
			{
				SetNormalStageItem( o, n, k, atlas, rare );
			}
		}
		
		//**********************************************
		public bool IsMaterial
		{
			get{ return isMaterial_; }
		}
		
		//**********************************************
		private void SetWeekStageItem( GameObject o, int n, string k, UIAtlas atlas, 
									  GameCommon.eMatItemRare rare )
		{
			Num_ = n;
			Kind_ = k;
			// Weekly items are marked as not materials, which IsMaterial reports.
			isMaterial_ = false;
			
			// The first entry whose name equals k wins; with no match, Rare_, DatabaseId_ and
			// PickelType_ keep their default values.
			for( int i=0; i < PickelDB_.list.Count; i++ )
			{
				if( PickelDB_.list[ i ].name == k )
				{
					// The database stores rarity one higher than the enum value.
					Rare_ = (GameCommon.eMatItemRare)(PickelDB_.list[ i ].rare - 1);
					DatabaseId_ = PickelDB_.list[ i ].id;
					PickelType_ = PickelDB_.list[ i ].pickeltype;
					break;
				}
			}
			
			switch( Rare_ )
			{
			case GameCommon.eMatItemRare.RARE:
			case GameCommon.eMatItemRare.HI_RARE:		//このへんはRAREと同じフラグ管理
			case GameCommon.eMatItemRare.S_RARE:
				// Display objects are set only for these rarities with a non-null o; otherwise
				// Object_, label_ and Plus_ stay null.
				if( o != null )
				{
					Object_	= o.transform.Find("item_1").gameObject;
					UISprite	s = Object_.GetComponent<UISprite>();
					s.atlas		= atlas;
					s.spriteName= Kind_;
					
					GameObject	num = o.transform.Find ("item_count1").gameObject;
					if( num != null )
					{
						label_ = num.GetComponent<UILabel>();
						label_.text	= Num_.ToString();
					}
					
					Plus_	= o.transform.Find ("plus_txt").gameObject;
					Plus_.SetActive( false );			// プラスは常に非表示
				}
				break;
			}
		}
		
		//**********************************************
		private void SetNormalStageItem( GameObject o, int n, string k, UIAtlas atlas, 
									  GameCommon.eMatItemRare rare )
		{
			Num_ = n;
			Kind_ = k;
			isMaterial_ = true;

			// An entry matches on both the current world and the image name; the world list is
			// fetched for every entry scanned, before the name test.
			for( int i=0; i < Common.ItemMaterialDatabase.Length; i++ )
			{
				//マテリアルが含まれているワールドを探る
				System.Collections.Generic.List<int> world_array = M_MaterialWorldManager.GetWorldInfoFromMaterialId( Common.ItemMaterialDatabase[ i ].id );
				int world = UserInfo.PlayWorld;
				
				//ワールド内に、そのマテリアルが属しているなら
				if( world_array.Contains( world ) )
				{
					if( Common.ItemMaterialDatabase[ i ].image == k )				
					{
						// PickelType_ is not set on this path and stays 0.
						DatabaseId_ = Common.ItemMaterialDatabase[ i ].id;
						Rare_ = (GameCommon.eMatItemRare)(Common.ItemMaterialDatabase[ i ].rare - 1);
						break;
					}
				}
			}
			
			// As in the weekly path, S_RARE creates the display here too, so AddItem can write to
			// label_ and Plus_ for S_RARE.
			switch( Rare_ )
			{
			case GameCommon.eMatItemRare.RARE:
			case GameCommon.eMatItemRare.HI_RARE:		//このへんはRAREと同じフラグ管理
			case GameCommon.eMatItemRare.S_RARE:
				if( o != null )
				{
					Object_	= o.transform.Find("item_1").gameObject;
					UISprite	s = Object_.GetComponent<UISprite>();
					s.atlas		= atlas;
					s.spriteName= Kind_;
					
					GameObject	num = o.transform.Find ("item_count1").gameObject;
					if( num != null )
					{
						label_ = num.GetComponent<UILabel>();
						label_.text	= Num_.ToString();
					}
					
					Plus_	= o.transform.Find ("plus_txt").gameObject;
					Plus_.SetActive( false );			// プラスは常に非表示

				}
				break;
			}
		}
		
		//**********************************************
		public void AddItem( int n, define.eScenes scene )
		{
			// The count always grows. The label changes only in the Puzzle scene and, outside
			// weekly mode, only when the world type is not Kids.
			Num_ += n;
			if( scene == define.eScenes.Puzzle )	// パズル
			{
				if( UserInfo.PlayMode == ePlayMode.Weekly )
				{
					// ウィークリー時パズル上表示
					switch( Rare_ )
					{
					case GameCommon.eMatItemRare.RARE:
					case GameCommon.eMatItemRare.HI_RARE:		//このへんはRAREと同じフラグ管理
					case GameCommon.eMatItemRare.S_RARE:
						// The display caps at 99 and shows the plus marker: e.g. Num_ 95 plus 7
						// gives 102, shown as 99 with plus. Nothing here hides the plus again.
						if( Num_ > 99 )
						{
							label_.text	= "99";
							Plus_.SetActive( true );
						}
						else
						{
							label_.text	= Num_.ToString();
						}
						break;
					}
				}
				else
				{
					// 通常時パズル上表示
					if( UserInfo.PlayWorldType != WorldInfo.eWorldType.Kids )
					{
						// キッズワールド以外
						switch( Rare_ )
						{
						case GameCommon.eMatItemRare.RARE:
						case GameCommon.eMatItemRare.HI_RARE:		//このへんはRAREと同じフラグ管理
						case GameCommon.eMatItemRare.S_RARE:
							if( Num_ > 99 )
							{
								label_.text	= "99";
								Plus_.SetActive( true );
							}
							else
							{
								label_.text	= Num_.ToString();
							}
							break;
						}
					}
				}
			}
		}
		
		//**********************************************
		public string	Kind
		{
			get{ return Kind_; }
		}
		public GameObject	Object
		{
			get{ return Object_; }
		}
		public int		Num
		{
			get{ return Num_; }
			set{ Num_ = value; }
		}
		public int		DatabaseId
		{
			get{ return DatabaseId_; }
		}
		public int		Rare
		{
			// Exposes the rarity as its enum's integer value; the setter casts back with no range
			// check.
			get{ return (int)Rare_; }
			set{ Rare_ = (GameCommon.eMatItemRare)value; }
		}
		public int		PicType
		{
			get{ return PickelType_; }
		}
	}

//================================================================
// ゴールの扉
//================================================================
	public class GoalDoor
	{
		/// <summary>
		/// Plain holder of a door's index, object and open flag; callers read and write these
		/// public fields directly.
		/// </summary>
		public int		Idx_;
		public GameObject	Object_;
		public bool		isOpen_;
		
		//----------------------
		public GoalDoor( int i, GameObject o )
		{
			Idx_ = i;
			Object_ = o;
			isOpen_ = false;
		}
	}
	
//================================================================
// ジェリーステージの扉
//================================================================
	public class JerryStageDoor
	{
		bool		isClear_;			// クリア済みか否か
		int			idx_;				// どのマップか
		GameObject	DoorObject_;
		GameObject	ArrowL_;
		GameObject	ArrowR_;
		UISprite	DoorSprt_;
		
		/// <summary>
		/// A Jerry-stage door with its inner sprite and two arrow markers, all found by child name.
		/// </summary>
		public JerryStageDoor( int idx, GameObject door )
		{
			isClear_	= false;
			idx_		= idx;
			DoorObject_	= door;
			GameObject	doorin = door.transform.Find("pz_jery_door_set").gameObject;
			DoorSprt_   = doorin.GetComponent<UISprite>();
			ArrowL_		= door.transform.Find("pz_jery_door_go_set1").gameObject;
			ArrowR_		= door.transform.Find("pz_jery_door_go_set2").gameObject;
		}
		
		//***********************************
		// プロパティ
		
		public bool isClear
		{
			get{ return isClear_;}
			set{ isClear_ = value; }
		}
		public int idx
		{
			get{ return idx_;}
		}
		public GameObject DoorObject
		{
			get{return DoorObject_;}
		}
		
		//***********************************
		// メソッド
		
		public void ClearDoor()
		{
			// The arrows are destroyed, not hidden; isClear_ is not changed here.
			DoorSprt_.spriteName = "pz_jery_door_off";
			Object.DestroyImmediate( ArrowL_ );
			Object.DestroyImmediate( ArrowR_ );
		}
		public bool isCloseDoor()
		{
			// The closed state is read from the sprite name that ClearDoor sets, independent of
			// isClear.
			return DoorSprt_.spriteName == "pz_jery_door_off";
		}
	}
	
//================================================================
//	トムの行動（ジェリーステージ）
//================================================================
	public class TomStageJerryAction
	{
		/// <summary>
		/// Delay in seconds before the first recorded pose is replayed.
		/// </summary>
		const float DelayTime_ = 0.3f;
		float		Delay_;
		
		class TomAction
		{
			public string	NamePrefix_;
			public Vector3	Position_;
			public float	Flip_;
			public TomAction( string n, Vector3 v, float f )
			{
				NamePrefix_	= n;
				Position_	= v;
				Flip_		= f;
			}
		}
		/// <summary>
		/// FIFO of recorded poses: SaveTomAction appends to it and Update pops from the front.
		/// </summary>
		System.Collections.Generic.List<TomAction>	TomList_;
		
		public TomStageJerryAction()
		{
			Delay_ = DelayTime_;
			TomList_ = new System.Collections.Generic.List<TomAction>();
		}
		
		// 毎フレーム呼び出し
		//--------------------------------------------------------------
		public bool Update( out Vector3 pos, out string pat, out float flip )
		{
			// Returns true while poses remain at call time. pat stays empty on calls where nothing
			// was popped, so callers can tell those apart.
			bool ret = true;
			pos = Vector3.zero;
			pat = string.Empty;
			flip= 0.0f;
			if( TomList_.Count > 0 )
			{
				Delay_ -= Time.deltaTime;
				if( Delay_ <= 0.0f ) 
				{
					// Delay_ stays at 0 after the first pop, so later poses come out one per call.
					// E.g. with three poses at 60 fps, the first comes after about 18 calls and
					// the next two on the following two calls; the call after that returns false.
					Delay_ = 0.0f;
					pos = TomList_[ 0 ].Position_;
					pat = TomList_[ 0 ].NamePrefix_;
					flip= TomList_[ 0 ].Flip_;
					TomList_.Remove( TomList_[ 0 ] );
				}
			}
			else
			{
				ret = false;
				// Reset, so the next recorded sequence again waits 0.3 s.
				Delay_ = DelayTime_;
			}
			return ret;
		}

		// トムの行動を保存する
		//--------------------------------------------------------------
		public void SaveTomAction( Vector3 vec, string pat, float flip )
		{
			TomList_.Add( new TomAction( pat, vec, flip ) );
		}
	}
	
//================================================================
//	ゴールの花火
//================================================================
	public class GoalFire
	{
		//----------------------
		GameObject	Marker_;				// 印
		GameObject	Firework_;				// 打ち上げ
		GameObject[]Effect_;				// 花火効果
		UISpriteAnimation[]	EffectAnm_;
		float		Deray_;
		bool		isFly_;
		bool		isEffect_;
		GameObject	Spark_;
		public GoalFire( GameObject m, GameObject f, GameObject e, int i )
		{
			// e becomes burst 0 and is cloned twice under the same parent, giving three burst
			// objects.
			Effect_ = new GameObject[ 3 ];
			EffectAnm_ = new UISpriteAnimation[ 3 ];
			Marker_ = m;
			Firework_ = f;
			Effect_[ 0 ]= e;
			Effect_[ 0 ].name = "fireeffect"+ i.ToString("00") +"_00";
			Effect_[ 0 ].transform.localScale = Vector3.one;
			Effect_[ 1 ]= Object.Instantiate( e ) as GameObject;
			Effect_[ 1 ].transform.parent = Effect_[ 0 ].transform.parent;
			Effect_[ 1 ].name = "fireeffect"+ i.ToString("00") +"_01";
			Effect_[ 1 ].transform.localScale = Vector3.one;
			Effect_[ 2 ]= Object.Instantiate( e ) as GameObject;
			Effect_[ 2 ].transform.parent = Effect_[ 0 ].transform.parent;
			Effect_[ 2 ].name = "fireeffect"+ i.ToString("00") +"_02";
			Effect_[ 2 ].transform.localScale = Vector3.one;
			// Deray_ falls by 0.1 per index: i = 0 gives 0.4 s, i = 4 gives 0, and larger i gives
			// negative values.
			Deray_ = ( 4 - i ) * 0.1f;
			EffectAnm_[ 0 ] = Effect_[ 0 ].GetComponent<UISpriteAnimation>();
			EffectAnm_[ 1 ] = Effect_[ 1 ].GetComponent<UISpriteAnimation>();
			EffectAnm_[ 2 ] = Effect_[ 2 ].GetComponent<UISpriteAnimation>();
			isFly_ = false;
			isEffect_ = false;
			Spark_ = f.transform.Find("gimmick_00_particle_set").gameObject;
		}
		public GameObject Marker
		{
			get{ return Marker_; }
		}
		public GameObject Firework
		{
			get{ return Firework_; }
		}
		public GameObject[] Effect
		{
			get{ return Effect_; }
		}
		public float Deray
		{
			get{ return Deray_; }
			set{ Deray_ = value; }
		}
		public bool isFly
		{
			get{ return isFly_; }
			set{ isFly_ = value; }
		}
		public bool isEffect
		{
			get{ return isEffect_; }
			set{ isEffect_ = value; }
		}
		public GameObject Spark
		{
			get{ return Spark_; }
		}
		
		//----------------------
		public void Destroy()
		{
		}
		//----------------------
		// 花火エフェクトを出す
		public void EffectOn()
		{
			// The rocket hides as its bursts appear at its last position.
			Firework_.SetActive( false );
			
			// ３連玉出す
			Vector3	vec = Firework_.transform.localPosition;
			Effect_[ 0 ].transform.localPosition = vec;
			Effect_[ 0 ].SetActive( true );
			EffectAnm_[ 0 ].ResetToBeginning();
			EffectAnm_[ 0 ].Play();
			
			// Integer Random.Range excludes the maximum, so each axis shifts by -140 to 133 units
			// in steps of 7. The third burst is offset from the second, not from the rocket.
			vec.x += Random.Range(-20,20) * 7;
			vec.y += Random.Range(-20,20) * 7;
			Effect_[ 1 ].transform.localPosition = vec;
			Effect_[ 1 ].SetActive( true );
			EffectAnm_[ 1 ].ResetToBeginning();
			EffectAnm_[ 1 ].Play();

			vec.x += Random.Range(-20,20) * 7;
			vec.y += Random.Range(-20,20) * 7;
			Effect_[ 2 ].transform.localPosition = vec;
			Effect_[ 2 ].SetActive( true );
			EffectAnm_[ 2 ].ResetToBeginning();
			EffectAnm_[ 2 ].Play();
		}
		//----------------------
		// 花火エフェクト消す
		public bool EffectOff()
		{
			// Only the first burst's animation is checked; once it stops, all three are hidden and
			// true is returned.
			if( !EffectAnm_[ 0 ].isPlaying )
			{
				Effect_[ 0 ].SetActive( false );
				Effect_[ 1 ].SetActive( false );
				Effect_[ 2 ].SetActive( false );
				return true;
			}
			return false;
		}
		
		public void DestroyObject()
		{
			// Destroys everything this firework holds, including the e object passed to the
			// constructor.
			Object.DestroyImmediate( Marker_ );
			Object.DestroyImmediate( Firework_ );
			Object.DestroyImmediate( Effect_[ 0 ] );
			Object.DestroyImmediate( Effect_[ 1 ] );
			Object.DestroyImmediate( Effect_[ 2 ] );
		}
	}
}
