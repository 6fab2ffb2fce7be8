/*
 * Builds and drives the puzzle screen's small display pieces: a board of obtained items laid out
 * per play mode, highlight and rail data for gimmick blocks, a per-chain score popup, number
 * count-up effects, a countdown timer and an item-get popup. GetItemBoard needs its rows
 * registered through InitObject and its CurrentItemList set before Init, because Init clones a
 * loaded item prefab into those rows and reads item counts from that list. ChainResult is fed by
 * repeated add calls and closed by end, and update is then called each frame to step the popup
 * through its animations until it is destroyed. The timer and popup classes are likewise polled
 * each frame by their owner.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

using Database;

namespace PuzzleGame{
	//----------------------------------------------------------
	//獲得アイテムボード
	public class GetItemBoard {
		/// <summary>
		/// Entries match ObjectArray_ by position; CreateNormalItemList uses ObjectList_ rows 0 to
		/// 3 in the same n, hn, r, sr order.
		/// </summary>
		public enum eObject{
			GET_ITEM_TOP_N,
			GET_ITEM_TOP_HN,
			GET_ITEM_TOP_R,
			GET_ITEM_TOP_SR
		}
		private string[] ObjectArray_ = new string[]{
			"get_item_n_top",
			"get_item_hn_top",
			"get_item_r_top",
			"get_item_sr_top"
		};
		
		/// <summary>
		/// Source of every displayed count: SearchItem looks items up here by Kind, and the Normal
		/// and Kids layouts iterate it, so it must be set before Init.
		/// </summary>
		private List<GetItem>						CurrentItemList_;		//現在アイテムリスト
		/// <summary>
		/// Holds one ItemInfo per icon created by SetItemNum; Clear destroys each entry's top
		/// object through this list.
		/// </summary>
		private List<PuzzleResult.ItemInfo>			GetItemList_;			//処理から獲得アイテムリスト（結果、クリア最終アイテム情報）
		private List<PuzzleResult.ItemInfo>			PossetionItemList_;		//処理から所持アイテムリスト
		//オブジェクト
		private List<GameObject>	ObjectList_;
		private UILabel				GetGoldLabel_;
		private UILabel				GetGachaLabel_;
		private UILabel				PossetionGoldLabel_;
		private UILabel				PossetionGachaLabel_;
		private int					CurrentStage_;
		private UIAtlas				ItemAtlas_;
		private PeriodList			StageData_;

		/// <summary>
		/// ObjectList_ starts empty; rows are added afterwards by InitObject.
		/// </summary>
		public GetItemBoard( GameObject obj, UIAtlas atlas, PeriodList param ){
			ItemAtlas_				= atlas;
			StageData_				= param;

			ObjectList_				= new List<GameObject>();
		}
		public string[] ObjectArray{
			get{
				return ObjectArray_;
			}
		}
		public List<GetItem> CurrentItemList{
			set{
				CurrentItemList_ = value;
			}
		}
		/// <summary>
		/// Call order sets the row index: the Normal layout reads rows 0 to 3, Weekly rows 0 and 1,
		/// and Kids row 0.
		/// </summary>
		public void InitObject( GameObject obj ){
			ObjectList_.Add( obj );
		}
		/// <summary>
		/// Item lists are only created here, so Clear before Init finds GetItemList_ null and does
		/// nothing.
		/// </summary>
		public void Init( int getGold, int getGacha ){
			CreateItemList();
		}

		//----------------------------------------
		//獲得アイテム表示
		//----------------------------------------
		private void CreateItemList(){
			// Any other play mode creates no icons and leaves the item lists as they were.
			switch( UserInfo.PlayMode ){
			case ePlayMode.Normal:	//通常モード
			case ePlayMode.Event:	//イベントモード
				CreateNormalItemList();
				break;
			case ePlayMode.Kids:	//こどもチャレンジモード
				CreateKidsItemList();
				break;
			case ePlayMode.Weekly:	// weekBossモード
				CreateWeekItemList();
				break;
			}
		}

		/// <summary>
		/// Fills four rows: one n and one hn icon per distinct color in the stage's color sets,
		/// every r item from the current list, and the first sr item. The n and hn rows are shifted
		/// left by how many distinct colors there are, so they stay centred.
		/// </summary>
		void CreateNormalItemList(){
			GetItemList_ = new List<PuzzleResult.ItemInfo>();
			PossetionItemList_ = new List<PuzzleResult.ItemInfo>();

			float	val	= 86;
			float	space	= 86;
			// The layer is set on the loaded prefab itself, so every clone made from it lands on
			// the same layer as row 0.
			GameObject	obj = Resources.Load( "Prefabs/PuzzleGetItem" ) as GameObject;
			obj.layer = ObjectList_[0].layer;

			int	count = 0;
			int	count2 = 0;
			int	bit = 0;
			int	getCount = 0;
			for( int j = 0; j < StageData_.list.Count; ++j ){
				ColorInfoSet cs = MasterData.Color.Find(StageData_.list[j].color);
				for( int i = 0; i < cs.list.Count; ++i ){
					SetItemName( obj, val, cs.list[i].color, "n", ref getCount, ref count );
				}
				// After the loops count2 holds the total number of distinct colors, which is also
				// the number of n icons.
				count2 = count;
			}
			// Indexed by icon count, from 0 to 5; for example 3 distinct colors give count2 = 3
			// and an x offset of -86.
			float[] shift = new float[]{ 0, 0, -42, -86, -128, -170 };	//ここは個数によってずらすだけの配置なのでかきかえません
			Vector3	vec = ObjectList_[ 0 ].transform.localPosition;
			vec.x = shift[count2];
			ObjectList_[ 0 ].transform.localPosition = vec ;

			// The hn row restarts the bit mask, so it gets the same distinct colors and count as
			// the n row, and it reuses the n row's offset.
			count = 0;
			bit = 0;
			for( int j = 0; j < StageData_.list.Count; ++j ){
				ColorInfoSet cs = MasterData.Color.Find(StageData_.list[j].color);
				for( int i = 0; i < cs.list.Count; ++i ){
					SetItemName( obj, val, cs.list[i].color, "hn", ref bit, ref count );
				}
			}
			vec = ObjectList_[ 1 ].transform.localPosition;
			vec.x = shift[count2];
			ObjectList_[ 1 ].transform.localPosition = vec ;


			getCount = 0;
			for( int i = 0; i < CurrentItemList_.Count; ++i ){
				// Item kinds are built as "it_" + rarity + digits, so index 3 is the first rarity
				// letter; "it_sr…" has 's' there and is not picked up as r.
				if( CurrentItemList_[i].Kind.Substring(3,1) == "r" ){
					GameObject info = GameObject.Instantiate(obj) as GameObject;
					info.transform.parent = ObjectList_[ 2 ].transform;
					info.transform.localScale = Vector3.one;
					info.transform.localRotation = Quaternion.Euler( 0, 0, 0 );
					info.SetActive( true );

					Vector3 pos = Vector3.zero;
					pos.x += getCount * space;
					info.transform.localPosition = pos;

					//---獲得アイテムインスタンス---
					string sItem = CurrentItemList_[i].Kind;
					SetItemNum( info, sItem );
					++getCount;
				}
				// When the list is non-empty, count2 ends as the number of r icons, which decides
				// below whether the sr row is recentred.
				count2 = getCount;
			}
			vec = ObjectList_[ 2 ].transform.localPosition;
			vec.x = -116;
			ObjectList_[ 2 ].transform.localPosition = vec ;
			
			//--------
			for( int i = 0; i < CurrentItemList_.Count; ++i ){
				// Reads two letters from index 3 to match "sr"; the break means at most one sr
				// icon is shown, placed at the row origin.
				if( CurrentItemList_[i].Kind.Substring(3,2) == "sr" ){
					GameObject info = GameObject.Instantiate(obj) as GameObject;
					info.transform.parent = ObjectList_[ 3 ].transform;
					info.transform.localScale = Vector3.one;
					info.transform.localPosition = Vector3.zero;
					info.transform.localRotation = Quaternion.Euler( 0, 0, 0 );
					info.SetActive( true );
					
					//---獲得アイテムインスタンス---
					string sItem = CurrentItemList_[i].Kind;
					SetItemNum( info, sItem );
					break;
				}
			}
			vec = ObjectList_[ 3 ].transform.localPosition;
			// With no r icons the sr row moves to x = 0; otherwise it keeps its scene position.
			if( count2 == 0 ){
				vec.x = 0;
			}
			ObjectList_[ 3 ].transform.localPosition = vec ;
		}
		/// <summary>
		/// Creates at most one icon per color in a row, using bit 1&lt;&lt;shift as a seen flag.
		/// For example, shift 3 sets mask 8, so a second call with color 3 does nothing. The icon
		/// name is "it_" + rare + "0" + shift, e.g. "it_n03". It is placed at n*val and then n is
		/// incremented.
		/// </summary>
		void SetItemName( GameObject itemOrg, float val, int shift, string rare, ref int bit, ref int n ){
			if( ( bit & ( 1 << shift ) ) == 0 ){
				bit |= ( 1 << shift );

				GameObject info = GameObject.Instantiate(itemOrg) as GameObject;
				if( rare == "n" ){
					info.transform.parent = ObjectList_[ 0 ].transform;
				}else{
					info.transform.parent = ObjectList_[ 1 ].transform;
				}
				info.transform.localScale = Vector3.one;
				info.transform.localRotation = Quaternion.Euler( 0, 0, 0 );
				info.SetActive( true );

				Vector3 pos = Vector3.zero;
				pos.x += n * val;
				info.transform.localPosition = pos;

				//---獲得アイテムインスタンス---
				string sItem = "it_"+rare+"0"+shift;
				SetItemNum( info, sItem );
				++n;
			}
		}
		//----------------------------------------
		//weekBossの獲得素材表示
		//----------------------------------------
		void CreateWeekItemList(){
			GetItemList_ = new List<PuzzleResult.ItemInfo>();
			PossetionItemList_ = new List<PuzzleResult.ItemInfo>();

			GameObject	obj = Resources.Load( "Prefabs/PuzzleGetItem" ) as GameObject;
			obj.layer = ObjectList_[0].layer;

			Vector3[]	vec0 = new Vector3[]{
				new Vector3( 20, -5, 0 ),
				new Vector3( 155, -5, 0 ),
				new Vector3( 292, -5, 0 ),
			};
			Vector3[]	vec1 = new Vector3[]{
				new Vector3( 85, -50, 0 ),
				new Vector3( 230, -50, 0 )
			};

			for( int i = 0; i < 3; ++i ){
				GameObject info = GameObject.Instantiate(obj) as GameObject;
				info.transform.parent = ObjectList_[ 0 ].transform;
				info.transform.localScale = Vector3.one*1.5f;
				info.transform.localRotation = Quaternion.Euler( 0, 0, 0 );
				info.SetActive( true );
				info.transform.localPosition = vec0[i];

				//---獲得アイテムインスタンス---
				string item = GameCommon.GetWeekMaterialName(i);
				SetItemNum( info, item );
			}
			for( int i = 0; i < 2; ++i ){
				GameObject info = GameObject.Instantiate(obj) as GameObject;
				info.transform.parent = ObjectList_[ 1 ].transform;
				info.transform.localScale = Vector3.one*1.5f;
				info.transform.localRotation = Quaternion.Euler( 0, 0, 0 );
				info.SetActive( true );
				info.transform.localPosition = vec1[i];

				//---獲得アイテムインスタンス---
				string item = GameCommon.GetWeekMaterialName(i+3);
				SetItemNum( info, item );
			}
		}

		//----------------------------------------
		//おたすけガチャの獲得アイテム表示
		//----------------------------------------
		void CreateKidsItemList(){
			GetItemList_ = new List<PuzzleResult.ItemInfo>();
			PossetionItemList_ = new List<PuzzleResult.ItemInfo>();

			float	val	= 84;
			GameObject	obj = Resources.Load( "Prefabs/PuzzleGetItem" ) as GameObject;
			obj.layer = ObjectList_[0].layer;

			//20150123お片付けガチャはアイテムの種類が最大5種なので固定配置できます
			for( int i = 0; i < CurrentItemList_.Count; ++i ){
				GameObject info = GameObject.Instantiate(obj) as GameObject;
				info.transform.parent = ObjectList_[ 0 ].transform;
				info.transform.localScale = Vector3.one;
				info.transform.localRotation = Quaternion.Euler( 0, 0, 0 );
				info.SetActive( true );
				info.transform.localPosition = new Vector3( (i%5) * val, -(i/5)*(val+20)-14, 0 );
				
				SetItemNum( info, CurrentItemList_[i].Kind );
			}
		}

		//獲得アイテムの個数を設定
		private void SetItemNum( GameObject obj, string sItem ){
			int num = SearchItem( sItem );
			PuzzleResult.ItemInfo info = new PuzzleResult.ItemInfo( obj, ItemAtlas_, num, sItem, -1 );
			GetItemList_.Add( info );
		}

		//一致アイテムのナンバー検索
		private int SearchItem( string sItem ){
			for( int i = 0; i < CurrentItemList_.Count; ++i ){
				if( CurrentItemList_[i].Kind == sItem ){
					return CurrentItemList_[i].Num;
				}
			}
			return 0;
		}

		/// <summary>
		/// Destroys the icons immediately rather than at frame end, so a following Init in the same
		/// frame starts on empty rows.
		/// </summary>
		public void Clear(){
			if( null != GetItemList_ ){
				for( int i = 0; i < GetItemList_.Count; ++i ){
					UnityEngine.GameObject.DestroyImmediate( GetItemList_[i].TopObj_ );
				}
				GetItemList_.Clear();
				PossetionItemList_.Clear();
			}
		}

		public void Play(){
		}
		/// <summary>
		/// Always false, so callers polling this board never wait on it.
		/// </summary>
		public bool isPlay(){
			return false;
		}
		public void On(){
		}
	}


	//--------
	//ギミック破損
	public class HitGimmick{
		private int					Idx_;
		private GameObject			Object_;
		private int					Kind_;
		private UISprite			Image_;
		private bool				IsEffectActive_;

		private GameObject			EffectRoot_;
		private UISprite			Effect_;

		/// <summary>
		/// Clones the effect prefab under the block. Each child sprite gets depth 19 and the light
		/// sprite, and Effect_ ends up as the last child found. The effect starts hidden.
		/// </summary>
		public HitGimmick( int idx, GameObject obj, int kind, UISprite sprite, GameObject effPrefab ){
			Idx_		= idx;
			Object_		= obj;
			Kind_		= kind;
			Image_		= sprite;

			var eff = GameObject.Instantiate( effPrefab ) as GameObject;
			eff.transform.parent		= obj.transform;
			eff.transform.localPosition	= Vector3.zero;
			eff.transform.localScale	= Vector3.one;

			EffectRoot_ = eff;
			UISprite[] child = EffectRoot_.GetComponentsInChildren<UISprite>();
			for( int i = 0; i < child.Length; ++i ){
				child[i].depth = 19;
				child[i].spriteName = "pz_gimmick_light2";
				Effect_ = child[i];
			}
			EffectRoot_.SetActive(false);
			IsEffectActive_ = false;
		}
		public GameObject Obj{
			get{
				return Object_;
			}
		}
		public int idx{
			get{
				return Idx_;
			}
		}
		public int kind{
			get{
				return Kind_;
			}
		}
		public UISprite Image{
			get{
				return Image_;
			}
		}
		public UISprite Effect{
			get{
				return Effect_;
			}
		}
		/// <summary>
		/// Acts only while the block object is active. A call that changes bActive only shows or
		/// hides the effect. Alpha and scale are applied only on later calls where bActive stays
		/// true.
		/// </summary>
		public void SetTokkoEff( bool bActive, float alpha, float scale ){
			//特効持ちは光らせる
			if( null != Object_ && null != Object_.gameObject && Object_.gameObject.activeSelf && null != EffectRoot_ ){
				if( IsEffectActive_ != bActive ){
					IsEffectActive_ = bActive;
					EffectRoot_.SetActive(bActive);
				}else{
					if( bActive ){
						Effect_.alpha = alpha;
						Effect_.transform.localScale = new Vector3( scale, scale, 1 );
					}
				}
			}
		}
	}

	//--------
	//レール
	public class RailGimmick{
		/// <summary>
		/// Each value names the pair of sides the rail links: up, down, left and right.
		/// </summary>
		public enum eConnectType{
			UD	= 1,
			LR	= 2,
			UR	= 3,
			UL	= 4,
			DR	= 5,
			DL	= 6,
		}
		public enum eDirection{
			U	= 1,
			D	= 2,
			L	= 3,
			R	= 4
		}

		/// <summary>
		/// Keeps the constructor's index while the idx setter may move Idx_ elsewhere.
		/// </summary>
		private int					SourceIdx_;
		private int  				Idx_;
		private eConnectType		Type_;
		private eDirection			Dir_;
		private GameObject			Object_;
		private UIAtlas				Atlas_;
		private string				SprtName_;
		private BlockParam			Param_;
		/// <summary>
		/// Both slots start at -1 until SetAttachIdx is called.
		/// </summary>
		private int[]				AttachIdx_ = new int[]{ -1, -1 };
		private float				MoveRate_;	//移動割合 z2
		private bool				Initialized_;

		/// <summary>
		/// Dir_ is cast directly from param.Param, so only values 1 to 4 map to named directions.
		/// Type_ stays at its default 0, which is none of the named connect types, until the type
		/// setter is used. The atlas and sprite are copied from the block's "base" child.
		/// </summary>
		public RailGimmick( int idx, GameObject orgBlock, BlockParam param ){
			Idx_ = idx;
			SourceIdx_ = idx;
			Object_ = orgBlock;
			Initialized_ = false;
			Dir_  = (eDirection)param.Param;
			//レールブロックの元ブロックの見た目を取得。
			UISprite spr = orgBlock.transform.Find( "base" ).gameObject.GetComponent<UISprite>();
			Atlas_ = spr.atlas;
			SprtName_ = spr.spriteName;
			MoveRate_ = 2.0f;	//マスm数/s
		}
		public int idx{
			get{
				return Idx_;
			}
			set{
				Idx_ = value;
			}
		}
		public eConnectType type{
			get{
				return Type_;
			}
			set{
				Type_ = value;
			}
		}
		public eDirection dir{
			get{
				return Dir_;
			}
			set{
				Dir_ = value;
			}
		}
		public GameObject blockObj{
			get{
				return Object_;
			}
		}
		public UIAtlas atlas{
			get{
				return Atlas_;
			}
		}
		public string sprtName{
			get{
				return SprtName_;
			}
		}
		public int[] attach{
			get{
				return AttachIdx_;
			}
		}
		public void SetAttachIdx( int idx1, int idx2 ){
			AttachIdx_[0] = idx1;
			AttachIdx_[1] = idx2;
		}
		public float MoveRate{
			get{
				return MoveRate_;
			}
		}
		public int SourceIdx{
			get{
				return SourceIdx_;
			}
		}
		public bool Initialized {
			get {
				return Initialized_;
			}
			set {
				Initialized_ = value;
			}
		}
	}


	//-------------------------------------------------------
	//連鎖処理
	public class ChainResult{
		/// <summary>
		/// Static, so it is shared across all instances; each create takes the next id.
		/// </summary>
		static int	listCnt_ = 0;
		private int 		listId_;	//リストID
		private GameObject	orgObj_;	//連鎖数表示のオリジナルプレハブ
		private GameObject	topObj_;	//連鎖数表示のトップ
		private GameObject	chainObj_;	//連鎖数
		private GameObject	scoreBonusObj;
		private UISprite[]	chainSprt_;	//連鎖数表示のスプライト
		private UILabel		score_;		//連鎖点数表示
		private int			value_;		//得点
		private bool		endAnm_;
		private bool		endWait_;
		private int			endChain_;
		private int[]		chainCount_;
		private int			idx_;
		private int 		blockColumn_;
		private Vector3		endPos_;	//連鎖終了時のバンドの位置
		private int			chainCountAll;	//このブロックグループ郡の中のチェイン数
		private float		pickelRate_;
		private float		rankRate_;
		private float       furnitureRate_;

		/// <summary>
		/// Flow: None, then (once end was called) WaitChainAnimation or OutStart for a single
		/// chain, then OutStart, then ScoreBonusAnmWait or OutAnmWait, then Finish.
		/// </summary>
		public enum State
		{
			None,
			WaitChainAnimation,
			OutStart,
			ScoreBonusAnmWait,
			OutAnmWait,
			Finish,
		}
		private State       state;
		private Animator	chainAnm;
		private Animator    scoreBonusAnm;
		private TweenPosition tween;
		private float		scoreBonusMag;

		/// <summary>
		/// Nothing is shown until the first add calls create.
		/// </summary>
		public ChainResult( GameObject obj, int blockColumn ){
			orgObj_ = obj;
			blockColumn_ = blockColumn;
			idx_ = 0;
		}
		public int listId{
			get{
				return listId_;
			}
		}
		public int value{
			get{
				return value_;
			}
			set {
				value_ = value;
			}
		}
		public bool endWait{
			get{
				return endWait_;
			}
		}
		public int blockIdx {
			get {
				return idx_;
			}
		}
		public int GetPickelValue(){
			// The float product is rounded with Math.Round's default to-even rule: value 250 at
			// rate 0.3 gives 75, and 2.5 would give 2.
			return (int)(float)System.Math.Round( value * pickelRate_ );
		}
		public int GetRankValue(){
			return (int)(float)System.Math.Round( value * rankRate_ );
		}
		public int GetFurnitureValue(){
			return (int)(float)System.Math.Round( value * furnitureRate_ );
		}

		//------------------------------------------------------
		//更新
		//------------------------------------------------------
		public bool update() {
			bool active = true;
			if( null == topObj_ ) {
				return active;
			}
			switch( state ) {
				case State.None:
					if( endWait )
					{
						endStart ();
						state = endChain_ <= 1 ? State.OutStart : State.WaitChainAnimation;
					}
					break;
				case State.WaitChainAnimation:
					if( chainAnm != null ) {
						AnimatorStateInfo info = chainAnm.GetCurrentAnimatorStateInfo (0);
						// Waits until the chain-number animation is halfway through before the
						// score replaces it.
						if( info.normalizedTime < 0.5f ) {
							break;
						}
					}
					state = State.OutStart;
					break;
				case State.OutStart:
					OnFinishChain ();
					// Uses the same condition as OnFinishChain, so the out animation is started
					// once: either here after the bonus animation or directly by OnFinishChain.
					state = UserInfo.PlayMode!=ePlayMode.Weekly&&endChain_ > 1 ? State.ScoreBonusAnmWait : State.OutAnmWait;
					break;
				case State.ScoreBonusAnmWait:
					if( scoreBonusAnm != null ) {
						AnimatorStateInfo info = scoreBonusAnm.GetCurrentAnimatorStateInfo (0);
						if( info.normalizedTime < 1.0f ) {
							break;
						}
					}
					StartOutAnimation ();
					state = State.OutAnmWait;
					break;
				case State.OutAnmWait:
					// The tween is set by StartOutAnimation and disables itself when done; at that
					// point the popup is destroyed.
					if( tween == null || !tween.enabled ) {
						GameObject.Destroy ( topObj_ );
						active = false;
						state = State.Finish;
					}
					break;
			}
			return active;
		}

		/// <summary>
		/// Adds one block group to the chain. value_ is the truncated per-group value times the
		/// number of add calls so far; for example, a third add with _value 120.7 gives 120*3 =
		/// 360. color indexes chainCount_, so it must be in 0 to 59. The popup is anchored to the
		/// block in the lowest row, with ties going to the latest block; for example, with 7
		/// columns idx 15 (row 2) replaces idx 10 (row 1).
		/// </summary>
		public void add( int idx, int color, int chainCount, float _value, float pickelRate, float rankRate, float furnitureRate ) {
			//初出現の時create
			if( value_ == 0 ){
				create ( pickelRate, rankRate, furnitureRate );
			}

			chainCountAll += 1;	//チェイン数を合算する。
			chainCount_[color] = chainCount;
			value_ = (int)_value * chainCountAll;
			topObj_.SetActive( false );	//連鎖終了まで隠れているように。

			//----------
			//ブロックの表示位置の上にれんさスコア
			if( idx/blockColumn_ >= idx_/blockColumn_ ) {
				idx_ = idx;
			}
		}

		/// <summary>
		/// Requires add to have run so that score_ exists. Sets the label and the bonus multiplier.
		/// Color chain counts are sorted in descending order and weighted 1.0, 0.9, 0.8 and so on,
		/// down to 0.1, stopping at the first zero. For example, counts 5, 3 and 2 give 5 + 2.7 +
		/// 1.6 = 9.3.
		/// </summary>
		public void end( int chainNum, Vector3 vec ){
			endChain_ = chainNum;
			endWait_ = true;
			endPos_ = vec;

			int valueLocal = value;	//数値つき
			score_.text = String.Format("+{0:#,0}", new object[]{ valueLocal });

			// スコアボーナス倍率を求める
			scoreBonusMag = 0.0f;
			int[] tmp = new int[60];
			Array.Copy(chainCount_, tmp, 60);
			Array.Sort(tmp);
			Array.Reverse(tmp);
			float weight = 1.0f;
			foreach( int c in tmp ) {
				if( c == 0 ) break;
				scoreBonusMag += c * weight;
				weight = Mathf.Max( weight - 0.1f, 0.1f );
			}
		}

		/// <summary>
		/// Runs once, guarded by endAnm_. It clamps the world position to x in [-0.25, 0.15] and y
		/// in [-0.5, 0.7]. Up to 10 chains it shrinks the popup to 0.6, for 11 to 19 chains to 0.8,
		/// and from 20 on it keeps the prefab scale.
		/// </summary>
		private void endStart(){
			int chainNum = endChain_;
			if( !endAnm_ && null != topObj_ && !chainObj_.activeSelf ){
				SetChainSprite(chainNum);

				// ブロックの位置にれんさスコアを表示するためのサイズ調整
				topObj_.SetActive( true );

				//x側の位置を正順に調整
				if( endPos_.x > 0.15f ){
					endPos_.x = 0.15f;
				}
				if( endPos_.x < -0.25f ){
					endPos_.x = -0.25f;
				}
				if( endPos_.y > 0.7f ){
					endPos_.y = 0.7f;
				}
				if( endPos_.y < -0.5f ){
					endPos_.y = -0.5f;
				}
				topObj_.transform.position = endPos_;

				//20150122台数に合わせて表示サイズ拡縮
				if( endChain_ <= 10 ){
					topObj_.transform.localScale = Vector3.one * 0.6f;	//20150321ぱっとみ見えない
				}else if( endChain_ < 20 ){
					topObj_.transform.localScale = Vector3.one * 0.8f;
				}
				endAnm_ = true;
			}
		}

		/// <summary>
		/// Uses three digit slots, hundreds to ones. Totals of 999 or more show 999. Unused leading
		/// slots are destroyed; for example, 42 destroys the hundreds slot and sets "04" and "02".
		/// One chain or fewer shows no number.
		/// </summary>
		private void SetChainSprite( int chainNum ) {
			if( chainNum <= 1 ) {
				return;
			}

			chainObj_.SetActive( true );
			if( chainNum >= 999 ) {
				chainSprt_[0].spriteName = "pz_pl_count_09";
				chainSprt_[1].spriteName = "pz_pl_count_09";
				chainSprt_[2].spriteName = "pz_pl_count_09";
			} else if( chainNum >= 100 ) {
				int n1 = (chainNum % 10); chainNum /= 10;
				int n2 = (chainNum % 10); chainNum /= 10;
				int n3 = (chainNum % 10);
				chainSprt_[0].spriteName = "pz_pl_count_" + n3.ToString( "00" );
				chainSprt_[1].spriteName = "pz_pl_count_" + n2.ToString( "00" );
				chainSprt_[2].spriteName = "pz_pl_count_" + n1.ToString( "00" );
			} else if( chainNum >= 10 ) {
				GameObject.DestroyImmediate( chainSprt_[0].gameObject );
				int n1 = (chainNum % 10); chainNum /= 10;
				int n2 = (chainNum % 10);
				chainSprt_[1].spriteName = "pz_pl_count_" + n2.ToString( "00" );
				chainSprt_[2].spriteName = "pz_pl_count_" + n1.ToString( "00" );
			} else {
				GameObject.DestroyImmediate( chainSprt_[0].gameObject );
				GameObject.DestroyImmediate( chainSprt_[1].gameObject );
				chainSprt_[2].spriteName = "pz_pl_count_" + chainNum.ToString( "00" );
			}
		}

		/// <summary>
		/// The top object must carry both TweenPosition and TweenAlpha. The move starts from
		/// wherever the popup currently is.
		/// </summary>
		private void StartOutAnimation() {
			tween = topObj_.GetComponent<TweenPosition>();
			tween.from = topObj_.transform.localPosition;
			tween.ResetToBeginning();
			tween.PlayForward();
			TweenAlpha alpha = topObj_.GetComponent<TweenAlpha>();
			alpha.ResetToBeginning();
			alpha.PlayForward();
		}

		/// <summary>
		/// Swaps the chain number for the score. The bonus label shows at most one decimal, e.g.
		/// "×9.3".
		/// </summary>
		private void OnFinishChain() {
			score_.gameObject.SetActive(true);
			chainObj_.SetActive(false);
			// スコアボーナス表示
            if( UserInfo.PlayMode!=ePlayMode.Weekly && endChain_ > 1 )
            {
                scoreBonusObj.SetActive( true );
                UILabel l = scoreBonusObj.GetComponentInChildren<UILabel>();
                l.text = "×" + string.Format("{0:0.#}", scoreBonusMag);
            } else {
				StartOutAnimation ();
			}
		}
		//ChainResultを使いまわしたりすると同じオブジェクトインスタンスが複数存在しゲーム側の操作でかってにプレハブ内の静的メモリが操作されてしまう。
		private void create( float picRate, float rankRate, float furnRate ) {
			// Copies the parent, position and scale from the original so the clone appears where
			// the prefab sits.
			topObj_ = GameObject.Instantiate(orgObj_) as GameObject;
			topObj_.transform.parent = orgObj_.transform.parent;
			topObj_.transform.localPosition = orgObj_.transform.localPosition;
			topObj_.transform.localScale = orgObj_.transform.localScale;

			chainObj_ = topObj_.transform.Find( "rensa_top" ).gameObject;
			chainSprt_ = new UISprite[5]{
				chainObj_.transform.Find("rensa_100").GetComponent<UISprite>(),
				chainObj_.transform.Find("rensa_010").GetComponent<UISprite>(),
				chainObj_.transform.Find("rensa_001").GetComponent<UISprite>(),
				chainObj_.transform.Find("rensa_ren").GetComponent<UISprite>(),
				chainObj_.transform.Find("rensa_sa").GetComponent<UISprite>()
			};

			score_ = topObj_.transform.Find( "rensa_max_Label" ).GetComponent<UILabel>();
			score_.text = "0";
			score_.gameObject.SetActive(false);

			chainAnm = chainObj_.GetComponent<Animator>();

			scoreBonusObj = topObj_.transform.Find("score_bonus").gameObject;
			// Every bonus widget, including inactive ones, starts fully transparent.
			UIWidget[] wgs = scoreBonusObj.GetComponentsInChildren<UIWidget>(true);
			foreach( UIWidget wg in wgs ) {
				wg.alpha = 0.0f;
			}
			scoreBonusAnm = scoreBonusObj.GetComponent<Animator>();
			
			topObj_.SetActive( false );
			chainObj_.SetActive( false );
            scoreBonusObj.SetActive( false );
            
            if( UserInfo.PlayMode==ePlayMode.Weekly ){
                // ウィークでは今までのスコア表示が吹っ飛んで内部的なスコア加算のためだけに消費します
                score_.enabled = false;
            }else{
                score_.enabled = true;
            }

            value_ = 0;

			endAnm_ = false;
			endWait_ = false;
			
			// 60 color slots; end copies exactly this many.
			chainCount_ = new int[60];

			pickelRate_ = picRate;
			rankRate_   = rankRate;
			furnitureRate_ = furnRate;
			
			chainCountAll = 0;

			listId_ = listCnt_++;
		}
	}


	//--------
	//ブロック消し固有エフェクト：プラス～ボーナスなど
	public class CountUpEffect{
		protected GameObject Body_;
		/// <summary>
		/// Clones org under root at pos with unit scale and no rotation; subclasses fill in the
		/// clone.
		/// </summary>
		public CountUpEffect( Vector3 pos, GameObject root, GameObject org ){
			Body_ = GameObject.Instantiate(org) as GameObject;
			Body_.transform.parent			= root.transform;
			Body_.transform.localPosition	=	pos;
			Body_.transform.localScale	=	Vector3.one;
			Body_.transform.localRotation	=	Quaternion.Euler( 0, 0, 0 );
		}
	}
	public class PickelCountUpEffect : CountUpEffect{
		private	UISprite	p10_;
		private	UISprite	p01_;
		/// <summary>
		/// Shows count as two digits; the tens sprite is hidden below 10. For example, 27 sets "02"
		/// and "07".
		/// </summary>
		public PickelCountUpEffect( Vector3 pos, int count, GameObject root, GameObject org ):
			base ( pos, root, org ){
			p10_ = Body_.transform.Find("gimmick_plus_10_set").GetComponent<UISprite>();
			p01_ = Body_.transform.Find("gimmick_plus_01_set").GetComponent<UISprite>();
			if( (count/10) > 0 ){
				p10_.spriteName = "pz_pl_count_"+(count/10).ToString("00");
			}else{
				p10_.enabled = false;
			}
			p01_.spriteName = "pz_pl_count_"+(count%10).ToString("00");

			Body_.SetActive( true );
		}
		public bool isAnm(){
			// Reports running while the ones digit is visible; once its alpha reaches 0 the effect
			// is destroyed and false is returned.
			if( p01_.alpha > 0 ){
				return true;
			}
			GameObject.DestroyImmediate( Body_ );
			return false;
		}
	}
	public class PowTimer{
		private GameObject Object_;
		private UISprite				p10_;
		private UISprite				p01_;

		private TweenScale				s10_;
		private TweenScale				s01_;

		private float time_;
		private float timeOld_;

		/// <summary>
		/// Reparents org itself rather than a copy, at a fixed position. A time of -1 marks the
		/// timer as inactive.
		/// </summary>
		public PowTimer( Vector3 pos, int count, GameObject root, GameObject org  ){
			Object_ = org;
			Object_.transform.parent			= root.transform;
			Object_.transform.localPosition	=	new Vector3(-206,498,0 );

			p10_ = org.transform.Find("gimmick_plus_10_set").GetComponent<UISprite>();
			p01_ = org.transform.Find("gimmick_plus_01_set").GetComponent<UISprite>();
			s10_ = org.transform.Find("gimmick_plus_10_set").GetComponent<TweenScale>();
			s01_ = org.transform.Find("gimmick_plus_01_set").GetComponent<TweenScale>();

			time_ = -1.0f;
			timeOld_ = -1.0f;
		}
		/// <summary>
		/// Called each frame. While time is non-negative the timer is shown, and when the whole
		/// second changes the digits are redrawn and pulsed; for example, 12.3 shows "01" and "02".
		/// Once time goes below zero the timer is hidden.
		/// </summary>
		public void Update(){
			if( time_ >= 0 ){
				Object_.SetActive( true );
				if( (int)time_ != (int)timeOld_ ){
					if( ((int)time_/10 ) > 0 ){
						p10_.spriteName = "pz_pl_count_"+((int)time_/10).ToString("00");
						p10_.enabled = true;
					}else{
						p10_.enabled = false;
					}
					p01_.spriteName = "pz_pl_count_"+((int)time_%10).ToString("00");
					s10_.ResetToBeginning();
					s10_.PlayForward();
					s01_.ResetToBeginning();
					s01_.PlayForward();

					timeOld_ = time_;
				}
				time_ -= Time.deltaTime;
			}else{
				Object_.SetActive( false );
			}
		}
		/// <summary>
		/// An inactive timer restarts from 0, and the fraction is dropped before adding; for
		/// example, 3.7 plus 5 gives 8.
		/// </summary>
		public void Add( int ad ){
			if( time_ < 0 ){
				time_ = 0;
			}
			time_ = ad + (int)time_;
		}
	}
	
	//--------
	//ゲットアイテム表示
	//--------
	public class JerryGetItemInfo{
		private GameObject Root_;
		private UISprite Item_;
		private TweenScale Anm_;
		/// <summary>
		/// Clamps x to [-190, 190] at a fixed height of 370, and copies the atlas and sprite name
		/// of the obtained item into the popup.
		/// </summary>
		public JerryGetItemInfo( GameObject parent, GameObject org, UISprite getitem, float x ){
			if( x >= 190 ){
				x = 190;
			}
			if( x <= -190 ){
				x = -190;
			}
			
			Root_ = NGUITools.AddChild( parent, org );
			Root_.transform.localPosition = new Vector3( x, 370, 0 );
			Item_ = Root_.transform.Find("jery_item_get_set/jery_item_get_item").GetComponent<UISprite>();
			Item_.atlas = getitem.atlas;
			Item_.spriteName = getitem.spriteName;
			Anm_ = Root_.transform.Find("jery_item_get_set/jery_item_get_sprite").GetComponent<TweenScale>();
			Root_.SetActive( true );
		}
		
		public bool Update(){
			// True while the scale tween runs; the owner calls Destroy once it turns false.
			return Anm_.enabled;
		}
		public void Destroy(){
			GameObject.DestroyImmediate( Root_ );
		}
	}
}
