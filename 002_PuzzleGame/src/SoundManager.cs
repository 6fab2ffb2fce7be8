/*
 * Plays and caches four kinds of audio (BGM, sound effects, jingles and voices), each kept as a
 * list of SoundInfo entries keyed by file name. A Play call looks the name up; on a miss it clones
 * that kind's template object under its top object, loads the clip and adds the entry, and later
 * plays reuse that entry. Stop only halts a source, while Remove destroys the object, unloads the
 * clip and drops the entry. Start must have run before any other call, because it creates the
 * lists and finds the scene objects. Volumes live in two fields that SetVolume or Mute change and
 * ChangeVolume applies to existing sources.
 */
using System.Collections.Generic;
using UnityEngine;

public class SoundManager : MonoBehaviour
{
	// BGM
	public enum eBgm
	{
		/// <summary>
		/// Values index bgm_file directly, so a new track needs an entry there at the same
		/// position, before NUM. NONE's empty name makes BgmPlay do nothing.
		/// </summary>
		NONE = 0,

		// ゲーム
		STAGE_BONUS,								//ボーナスステージ

		STAGE_FIRST_BOOK,							//ダンボールワールド
		STAGE_SWEET_BOOK,							//スイーツワールド
		STAGE_SPY_BOOK,								//スパイワールド
		STAGE_ICE_BOOK,								//アイスボールワールド
		STAGE_BEACH_BOOK,							//ビーチワールド
		STAGE_RAINBOW_BOOK,							//レインボーワールド
		STAGE_MECHA_BOOK,							//メカワールド
		STAGE_ANIMAL_BOOK,							//アニマルワールド
		STAGE_PIRATE_BOOK,							//パイレーツワールド
		STAGE_ANCIENT_BOOK,							//エンシェントワールド
		STAGE_KIDS_BOOK,							//キッズワールド
		STAGE_WEEK_BOOK,							//デイリーワールド

		RESULT_CLEAR,								//クリアーリザルト
		TITLE,										//タイトル
		HOME_MORNING,								//ハウス（朝）
		HOME_NIGHT,									//ハウス（夜）
		GACHA,										//ガチャ
		PICKEL,										//ピッケル道場
		WORLD,										//ワールドマップ
		NUM,
	}

	// SE
	public enum eSe
	{
		/// <summary>
		/// Values index se_file directly, so both must keep the same order.
		/// </summary>
		NONE = 0,
		PICKEL,
		DRILL,
		SHOVEL,
		N_BLOCK_BREAK,
		R_BLOCK_CRACK,
		R_BLOCK_BREAK,
		BLOCK_BREAK,
		TOM_MOVE,
		TOM_FALL,
		TOM_LANDING,
		TOM_RISE,
		TOM_RISE2,
		JRY_MOVE,
		JRY_FALL,
		JRY_LANDING,
		JRY_RISE1,
		JRY_RISE2,
		GET_N_ITEM,
		GET_R_ITEM,
		TRASUER_BOX,
		STAGE_START,
		STAGE_END,
		RESULT_COUNT1,
		RESULT_COUNT2,
		RESULT_COUNT_END,
		BUTTON_INPUT,
		BUTTON_CANCEL,
		WINDOW_OPEN,
		SCORE_UP,
		BOARD_WINDOW_IN,
		DOOR_OPEN,
		RAINBOW_CHANGE,
		START_DOOR_OPEN,
		RETURN_FROM_BONUS,
		END_DOOR_CLOSE,
		FIREWORK,
		FIREWORK_HIT,
		BOM,
		BOWLING,
		TRUCK_BREAK,
		TRUCK,
		PAINT_HIT,
		PAINT_FLOW,
		HARD_BLOCK_HIT,
		HARD_BLOCK_DRILL,
		CLOCK,
		POWERUP,
		CATROBO,
		TAP_SE,
		BOOK_OPEN,
		MAGIC_SE,
		REACTION_CHAIR,
	    REACTION_EAT,
	    REACTION_BED,
	    REACTION_BATH,
		REACTION_JERRY,
		REACTION_MOUSETRAP,
		HUMMER_HIT,
	    SELL,
	    GAUGE_UP,
	    KILN_CLOSE,
		BOOK_FALL,
		STAMP,
		TOOLBOX,
		WAX,
		CLEAM,
		LASER,
		ICICLE,
		CRAB,
		RAINBOW,
		SPARK,
		GORILLA_SMASH,
		GORILLA_IMPACT,
		CANNON,
		FOSSIL,
		WHIRLINGTIDES,
		GHOST_DISAPPEAR,
		BOMBFLASK_01,
		BOMBFLASK_02,
		JINGLEBELL1,
		JINGLEBELL2,
		JINGLEBELL3,
		BATTLEDORE1,	//羽を打つ
		BATTLEDORE2,	//羽を打つ
		BATTLEDORE3,	//羽を打つ
		BATTLEDORE4,	//羽を打つ
		BATTLEDORE5,	//羽を打つ
		BATTLEDORE6,	//羽を打つ
		PEGASUS1,
		PEGASUS2,
		PEGASUS3,
		PEGASUS4,
		PEGASUS5,
		FRIEND1,
		FRIEND2,
		FRIEND3,
		FRIEND4,
		FRIEND5,
		FRIEND6,
		ANGEL_LAUNCH,	//発射音
		ANGEL_ARROW,	//矢
		ANGEL_EXPLOSION1,	//爆音1
		ANGEL_EXPLOSION2,	//爆音2
		ANGEL_EXPLOSION3,	//爆音3
		ANGEL_EXPLOSION4,	//爆音4
		ANGEL_EXPLOSION5,	//爆音5
		NUM,
	}

	// Jingle
	public enum eJingle
	{
		/// <summary>
		/// Values index jingle_file directly, so both must keep the same order.
		/// </summary>
		NONE = 0,
		DELIGHT1,
		DELIGHT2,
		DELIGHT3,
		DELIGHT4,
		DELIGHT5,
		SHAME,
		START,
		PERIOD_LINE,
		DIG_CAUTION,
		DELIGHT6,
		DELIGHT7,
		DELIGHT8,
		NUM,
	}

	// Voice
	public enum eVoice
	{
		/// <summary>
		/// Values index voice_file directly, so both must keep the same order.
		/// </summary>
		NONE = 0,
		TOM_SHOUT,
		JERRY_SHOUT,
		TOM_LAUGH1,
		JERRY_LAUGH1,
		TOM_LAUGH2,
		JERRY_LAUGH2,
		TOM_QUESTION,
		JERRY_QUESTION,
		TOM_LAUGH3,
		JERRY_SURPRISE,
		TOM_YAWN,
		JERRY_YAWN,
		TOM_SONG,
		JERRY_SONG,
		TOM_NOD,
		JERRY_NOD,
		NUM,
	}

	/// <summary>
	/// One cached sound: its file name, its loaded clip, and the cloned object whose AudioSource
	/// plays it. Id_ is the list index at the moment of adding and is not renumbered by later
	/// removals.
	/// </summary>
	private class SoundInfo
	{
		public int				Id_;
		public string			File_;
		public AudioClip		Clip_;
		public AudioSource		Source_;
		public GameObject		Object_;
	}

	/// <summary>
	/// Lookups compare File_ only, so two enum values that name the same file share one entry.
	/// </summary>
	private List< SoundInfo >		Bgm_;
	private List< SoundInfo >		Se_;
	private List< SoundInfo >		Jingle_;
	private List< SoundInfo >		Voice_;

	/// <summary>
	/// Parents for the cloned sound objects, one per kind.
	/// </summary>
	private GameObject				BgmTop_;
	private GameObject				SeTop_;
	private GameObject				JingleTop_;
	private GameObject				VoiceTop_;

	/// <summary>
	/// Templates cloned for each new sound. Each must carry an AudioSource, which the Play methods
	/// fetch with GetComponent.
	/// </summary>
	private GameObject				BgmObject_;
	private GameObject				SeObject_;
	private GameObject				JingleObject_;
	private GameObject				VoiceObject_;

	/// <summary>
	/// Volumes given to new sources, and to existing ones through ChangeVolume; jingles and voices
	/// also use SeVolume_.
	/// </summary>
	private float					BgmVolume_;
	private float					SeVolume_;

	/// <summary>
	/// These scale the user's option volume: an option of 1.0 gives 0.6 for BGM and 0.5 for SE.
	/// </summary>
	private readonly float			BgmVolumeRatio = 0.6f;
	private readonly float			SeVolumeRatio = 0.5f;

	/// <summary>
	/// Holds the enum of the last BgmPlay(eBgm) call; any BgmStop resets it to NONE.
	/// </summary>
	private eBgm					PlayBGM_;

	/// <summary>
	/// When true, the Play methods still load and cache sounds but do not start them.
	/// </summary>
	public bool						SoundOff_;

	/// <summary>
	/// Indexed by eJingle value; the order must match the enum.
	/// </summary>
	private string[]				jingle_file = new string[]
	{ 
		"",	 						//eJingle.NONE	
		"pzj_000", 					//eJingle.DELIGHT1
		"pzj_001", 					//eJingle.DELIGHT2
		"pzj_002", 					//eJingle.DELIGHT3
		"pzj_003", 					//eJingle.DELIGHT4
		"pzj_004", 					//eJingle.DELIGHT5
		"pzj_005", 					//eJingle.SHAME
		"pzj_006", 					//eJingle.START
		"pzj_007", 					//eJingle.PERIOD_LINE
		"pzj_008", 					//eJingle.DIG_CAUTION
		"menu_000", 				//eJingle.DELIGHT6
		"menu_001", 				//eJingle.DELIGHT7
		"menu_002" 					//eJingle.DELIGHT8
	};

	/// <summary>
	/// Indexed by eSe value. GET_N_ITEM and GHOST_DISAPPEAR name the same file, so they share one
	/// cached entry and one AudioSource, and playing either one restarts the other.
	/// </summary>
	private string[]				se_file = new string[]
	{ 
		"",							//eSe.NONE
		"pzse_000_0000", 			//eSe.PICKEL
		"pzse_000_0001", 			//eSe.DRILL
		"pzse_000_0002", 			//eSe.SHOVEL
		"pzse_001_0000", 			//eSe.N_BLOCK_BREAK
		"pzse_001_0001", 			//eSe.R_BLOCK_CRACK
		"pzse_001_0002", 			//eSe.R_BLOCK_BREAK
		"pzse_001_0003", 			//eSe.BLOCK_BREAK
		"pzse_002_0000", 			//eSe.TOM_MOVE
		"pzse_002_0001", 			//eSe.TOM_FALL
		"pzse_002_0002", 			//eSe.TOM_LANDING
		"pzse_002_0003", 			//eSe.TOM_RISE
		"pzse_002_0004", 			//eSe.TOM_RISE2
		"pzse_003_0000", 			//eSe.JRY_MOVE
		"pzse_003_0001", 			//eSe.JRY_FALL
		"pzse_003_0002", 			//eSe.JRY_LANDING
		"pzse_003_0003", 			//eSe.JRY_RISE1
		"pzse_003_0004", 			//eSe.JRY_RISE2
		"pzse_004_0001", 			//eSe.GET_N_ITEM
		"pzse_004_0002", 			//eSe.GET_R_ITEM
		"pzse_004_0003", 			//eSe.TRASUER_BOX
		"pzse_005_0000", 			//eSe.STAGE_START
		"pzse_005_0001", 			//eSe.STAGE_END
		"pzse_006_0000", 			//eSe.RESULT_COUNT1		
		"pzse_006_0001", 			//eSe.RESULT_COUNT2		
		"pzse_006_0002", 			//eSe.RESULT_COUNT_END		
		"pzse_006_0003", 			//eSe.BUTTON_INPUT
		"pzse_006_0004", 			//eSe.BUTTON_CANCEL
		"pzse_006_0005", 			//eSe.WINDOW_OPEN
		"pzse_006_0006", 			//eSe.SCORE_UP
		"pzse_006_0007", 			//eSe.BOARD_WINDOW_IN
		"pzse_006_0008", 			//eSe.DOOR_OPEN
		"pzse_007_0000", 			//eSe.RAINBOW_CHANGE
		"pzse_008_0000", 			//eSe.START_DOOR_OPEN
		"pzse_008_0001", 			//eSe.RETURN_FROM_BONUS
		"pzse_008_0002", 			//eSe.END_DOOR_CLOSE
		"pzse_009_0000", 			//eSe.FIREWORK
		"pzse_009_0001", 			//eSe.FIREWORK_HIT
		"pzse_010_0000", 			//eSe.BOM
		"pzse_010_0001", 			//eSe.BOWLING
		"pzse_010_0002", 			//eSe.TRUCK_BREAK
		"pzse_010_0003", 			//eSe.TRUCK
		"pzse_010_0004", 			//eSe.PAINT_HIT
		"pzse_010_0005", 			//eSe.PAINT_FLOW
		"pzse_010_0006", 			//eSe.HARD_BLOCK_HIT
		"pzse_010_0007", 			//eSe.HARD_BLOCK_DRILL
		"pzse_010_0008", 			//eSe.CLOCK
		"pzse_010_0009", 			//eSe.POWERUP
		"pzse_010_0010", 			//eSe.CATROBO
		"menu_000_0000", 			//eSe.TAP_SE
		"menu_000_0001", 			//eSe.BOOK_OPEN
		"menu_000_0002", 			//eSe.MAGIC_SE
		"menu_001_0000", 			//eSe.REACTION_CHAIR
		"menu_001_0001", 			//eSe.REACTION_EAT
		"menu_001_0002", 			//eSe.REACTION_BED
		"menu_001_0003", 			//eSe.REACTION_BATH
		"menu_001_0004", 			//eSe.REACTION_JERRY
		"menu_001_0005", 			//eSe.REACTION_MOUSETRAP
		"menu_001_0006", 			//eSe.HUMMER_HIT
		"menu_001_0007", 			//eSe.SELL
		"menu_001_0008", 			//eSe.GAUGE_UP
		"menu_001_0009", 			//eSe.KILN_CLOSE
		"menu_001_0010", 			//eSe.BOOK_FALL
		"menu_001_0011_ver3",		//eSe.STAMP
		"pzse_010_0011",			//eSe.TOOLBOX
		"pzse_010_0012",			//eSe.WAX
		"pzse_010_0013",			//eSe.CLEAM
		"pzse_010_0014",			//eSe.LASER
		"pzse_010_0015",			//eSe.ICICLE
		"pzse_010_0016",			//eSe.CRAB
		"pzse_010_0017",			//eSe.RAINBOW
		"pzse_010_0018",			//eSe.SPARK
		"pzse_010_0019",			//eSe.GORILLA_SMASH	ゴリラの羽が落ちるとき
		"pzse_010_0020",			//eSe.GORILLA_IMPACT	ゴリラの羽が落ちたときの音
		"pzse_010_0021",			//eSe.CANNON
		"pzse_010_0022",			//eSe.FOSSIL
		"pzse_010_0023",			//eSe.WHIRLINGTIDES
		"pzse_004_0001",			//eSe.GHOST_DISAPPEAR
		"pzse_010_0024",			//eSe.BOMBFLASK_01
		"pzse_010_0025",			//eSe.BOMBFLASK_02
		"pzse_010_0026",			//eSe.JINGLEBELL1
        "pzse_010_0027",			//eSe.JINGLEBELL2
		"pzse_010_0028",			//eSe.JINGLEBELL3
		"pzse_010_0029",			//eSe.BATTLEDORE1
		"pzse_010_0030",			//eSe.BATTLEDORE2
		"pzse_010_0031",			//eSe.BATTLEDORE3
		"pzse_010_0032",			//eSe.BATTLEDORE4
		"pzse_010_0033",			//eSe.BATTLEDORE5
		"pzse_010_0034",			//eSe.BATTLEDORE6
		"pzse_010_0035",			//eSe.PEGASUS1
		"pzse_010_0036",			//eSe.PEGASUS2
		"pzse_010_0037",			//eSe.PEGASUS3
		"pzse_010_0038",			//eSe.PEGASUS4
		"pzse_010_0039",			//eSe.PEGASUS5
		"pzse_010_0040",			//eSe.FRIEND1
		"pzse_010_0041",			//eSe.FRIEND2
		"pzse_010_0042",			//eSe.FRIEND3
		"pzse_010_0043",			//eSe.FRIEND4
		"pzse_010_0044",			//eSe.FRIEND5
		"pzse_010_0045",			//eSe.FRIEND6
		"pzse_010_0046",			//eSe.ANGEL_LAUNCH	発射音
		"pzse_010_0047",			//eSe.ANGEL_ARROW		矢
		"pzse_010_0048",			//eSe.ANGEL_EXPLOSION1	爆音1
		"pzse_010_0049",			//eSe.ANGEL_EXPLOSION2	爆音2
		"pzse_010_0050",			//eSe.ANGEL_EXPLOSION3	爆音3
		"pzse_010_0051",			//eSe.ANGEL_EXPLOSION4	爆音4
		"pzse_010_0052",			//eSe.ANGEL_EXPLOSION5	爆音5
	};

	/// <summary>
	/// Indexed by eVoice value; the order must match the enum.
	/// </summary>
	private string[]				voice_file = new string[]
	{ 
		"",							//eVoice.NONE
		"pzb_000", 					//eVoice.TOM_SHOUT
		"pzb_001", 					//eVoice.JERRY_SHOUT
		"pzb_002", 					//eVoice.TOM_LAUGH1
		"pzb_003", 					//eVoice.JERRY_LAUGH1
		"pzb_004", 					//eVoice.TOM_LAUGH2
		"pzb_005", 					//eVoice.JERRY_LAUGH2
		"pzb_006", 					//eVoice.TOM_QUESTION
		"pzb_007", 					//eVoice.JERRY_QUESTION
		"pzb_008", 					//eVoice.TOM_LAUGH3
		"pzb_009", 					//eVoice.JERRY_SURPRISE
		"pzb_010", 	 				//eVoice.TOM_YAWN
		"pzb_011", 	 				//eVoice.JERRY_YAWN
		"pzb_012", 					//eVoice.TOM_SONG
		"pzb_013", 					//eVoice.JERRY_SONG
		"pzb_014",					//eVoice.TOM_NOD
		"pzb_015"					//eVoice.JERRY_NOD
	};

	/// <summary>
	/// Indexed by eBgm value. Each name is also the tail of that track's bundle name.
	/// </summary>
	private string[]				bgm_file = new string[]
	{ 
		"",							//eBgm.NONE
		"pzbgm_001",  				//eBgm.STAGE_BONUS
		"pzbgm_002",  				//eBgm.STAGE_FIRST_BOOK
		"pzbgm_003",  				//eBgm.STAGE_SWEET_BOOK
		"pzbgm_004",  				//eBgm.STAGE_SPY_BOOK
		"pzbgm_005",  				//eBgm.STAGE_ICE_BOOK
		"pzbgm_006",  				//eBgm.STAGE_BEACH_BOOK
		"pzbgm_007",  				//eBgm.STAGE_RAINBOW_BOOK
		"pzbgm_008",  				//eBgm.STAGE_MECHA_BOOK
		"pzbgm_009",  				//eBgm.STAGE_ANIMAL_BOOK
		"pzbgm_010",  				//eBgm.STAGE_PIRATE_BOOK
		"pzbgm_011",  				//eBgm.STAGE_ANCIENT_BOOK
		"pzbgm_012",  				//eBgm.STAGE_KIDS_BOOK
		"pzbgm_013",  				//eBgm.STAGE_WEEK_BOOK
		"pzbgm_014",  				//eBgm.RESULT_CLEAR
		"titlebgm_000", 			//eBgm.TITLE
		"decobgm_000",  			//eBgm.HOME_MORNING
		"decobgm_002",  			//eBgm.HOME_NIGHT
		"gachabgm_000",  			//eBgm.GACHA
		"pickelbgm_000",  			//eBgm.PICKEL
		"stagebgm_000", 			//eBgm.WORLD
	};

	public eBgm PlayBGM
	{
		get
		{
			return PlayBGM_;
		}
	}

	// Use this for initialization
	private void Start()
	{
		// 生成
		Bgm_ = new List< SoundInfo >();
		Se_ = new List< SoundInfo >();
		Jingle_ = new List< SoundInfo >();
		Voice_ = new List< SoundInfo >();

		// These objects must exist and be active when Start runs, because GameObject.Find skips
		// inactive objects and returns null for missing ones.
		BgmTop_ = GameObject.Find( "BGMTOP" );
		SeTop_ = GameObject.Find( "SETOP" );
		JingleTop_ = GameObject.Find( "JINGLETOP" );
		VoiceTop_ = GameObject.Find( "VOICETOP" );
		
		BgmObject_ = GameObject.Find( "BGM" );
		SeObject_ = GameObject.Find( "SE" );
		JingleObject_ = GameObject.Find( "JINGLE" );
		VoiceObject_ = GameObject.Find( "VOICE" );

		// Defaults equal the ratios (0.6 and 0.5) until SetVolume reads the user options.
		BgmVolume_ = 1.0f * BgmVolumeRatio;
		SeVolume_ = 1.0f * SeVolumeRatio;

		SoundOff_ = false;
	}

	// Update is called once per frame
	private void Update()
	{
	}

	/// <summary>
	/// BGM is kept unless bgm is true. The other three kinds go through their RemoveAll methods,
	/// which stop at the first entry still playing.
	/// </summary>
	public void SoundRemove( bool bgm = false )
	{
		SeRemoveAll();
		JingleRemoveAll();
		VoiceRemoveAll();

		if( !bgm ) return;

		BgmStopAll();
	}

	public string[] getAssetbundleName()
	{
		List<string> nameList = new List<string>();
		// Starts at 1 to skip NONE's empty name, giving one bundle name per track.
		for (int i = 1; i < bgm_file.Length; i++)
		{
			nameList.Add("sound/bgm/" + bgm_file[i]);
		}
		return nameList.ToArray();
	}

	public string getAssetbundleName(eBgm source)
	{
		return "sound/bgm/" + bgm_file[(int)source];
	}

	/// <summary>
	/// Maps the enum to its file name; NONE's empty name is then ignored by the string overload.
	/// </summary>
	public void BgmAssetbundleLoad(eBgm source)
	{
		BgmAssetbundleLoad(bgm_file[(int)source]);
	}

	public void BgmAssetbundleLoad(string source)
	{
		//エラー回避
		if (string.IsNullOrEmpty(source))
		{
			return;
		}

		// 非同期で読み込みしForceでのロードなのでキャッシュは無視するように修正
		SystemRoot.AssetManagerScript.AssetBandleDataLoad("sound/bgm/" + source, false , true);
	}

	public void BgmPlay( eBgm source )
	{
		// Recorded after loading, as stopping the old track resets it, even when the name turns
		// out to be empty.
		BgmPlay( bgm_file[ (int)source ] );
		PlayBGM_ = source;
	}

	/// <summary>
	/// A track already in Bgm_ is left as it is, playing or not, so calling again with the same
	/// name does not restart it.
	/// </summary>
	public void BgmPlay( string source )
	{
		// エラー回避
		if( string.IsNullOrEmpty( source ) )
		{
			return;
		}

		string	filePath = "Sound/BGM/" + source;

		SoundInfo	findInfo;
		findInfo = Bgm_.Find( (SoundInfo i)=>i.File_ == source );

		if( findInfo == null )
		{
			// Only the entry at index 0 is stopped and its bundle cleared. For example, with TITLE
			// loaded, BgmPlay(WORLD) tears down TITLE and then loads WORLD.
			if( Bgm_.Count > 0 )
			{
				BgmStop( Bgm_[0].File_, true );
			}

			findInfo = new SoundInfo();
			findInfo.Object_ = GameObject.Instantiate( BgmObject_ ) as GameObject;
			findInfo.Object_.transform.parent = BgmTop_.transform;
			// Each BGM track has its own bundle named after the file, matching getAssetbundleName
			// and BgmStop's ClearAsset. Sound effects, jingles and voices each load from one
			// shared bundle per kind.
			findInfo.Clip_ = Common.resourceLoad_Asset("sound/bgm/" + source, filePath, Common.eExtension.WAV) as AudioClip;
			findInfo.Source_ = findInfo.Object_.GetComponent<AudioSource>();
			findInfo.Source_.clip = findInfo.Clip_;
			findInfo.File_ = source;
			findInfo.Source_.volume = BgmVolume_;
			Bgm_.Add( findInfo );
			Bgm_[ Bgm_.Count - 1 ].Id_ = Bgm_.Count - 1;

			// With SoundOff_ set the track is loaded but silent. A later BgmPlay with the same
			// name will not start it, because the entry already exists.
			if( !SoundOff_ )
			{
				findInfo.Source_.Play();
			}
		}
	}

	/// <summary>
	/// Unknown names are ignored, but PlayBGM_ is reset to NONE in every case.
	/// </summary>
	public void BgmStop( string source, bool assetClear = true )
	{
		SoundInfo	findInfo;
		findInfo = Bgm_.Find( (SoundInfo i)=>i.File_ == source );

		if( findInfo != null )
		{
			findInfo.Source_.Stop();
			GameObject.DestroyImmediate( findInfo.Object_ );
			// The clip is unloaded, and with assetClear its bundle is also released through the
			// asset manager.
			Resources.UnloadAsset( findInfo.Clip_ );
			if (assetClear)
			{
				SystemRoot.AssetManagerScript.ClearAsset("sound/bgm/"+findInfo.File_);
			}

			Bgm_.Remove( findInfo );
		}

		PlayBGM_ = eBgm.NONE;
	}

    public void BgmStop(eBgm source , bool assetClear = true)
    {
        BgmStop(bgm_file[(int)source], assetClear);
    }

	/// <summary>
	/// Walks every enum value below NUM. NONE's empty name matches no entry, and each call resets
	/// PlayBGM_.
	/// </summary>
	public void BgmStopAll()
	{
		for( eBgm i=eBgm.NONE; i<eBgm.NUM; i++)
		{
			BgmStop( i , true );
		}
	}

	/// <summary>
	/// Sets the pitch of a loaded track by file name; nothing happens if the track is not loaded.
	/// </summary>
	public void BgmPichChange( string source, float value )
	{
		SoundInfo	findInfo;
		findInfo = Bgm_.Find( (SoundInfo i)=>i.File_ == source );

		if( findInfo != null )
		{
			findInfo.Source_.pitch = value;
		}
	}

	/// <summary>
	/// Returns the AudioSource so the caller can watch or change it. The source is shared per file,
	/// so later plays of the same sound act on the same source.
	/// </summary>
	public AudioSource SePlay( eSe source, float pitch = 1.0f )
	{
		return SePlay( se_file[ (int)source ], pitch );
	}

	public AudioSource SePlay( string source, float pitch = 1.0f )
	{
		string	filePath = "Sound/SE/" + source;

		SoundInfo	findInfo;
		findInfo = Se_.Find( (SoundInfo i)=>i.File_ == source );

		if( findInfo == null )
		{
			findInfo = new SoundInfo();
			findInfo.Object_ = GameObject.Instantiate( SeObject_ ) as GameObject;
			findInfo.Object_.transform.parent = SeTop_.transform;
			findInfo.Clip_ = Common.resourceLoad_Asset("sound/se", filePath, Common.eExtension.WAV) as AudioClip;
			findInfo.Source_ = findInfo.Object_.GetComponent<AudioSource>();
			findInfo.Source_.clip = findInfo.Clip_;
			findInfo.File_ = source;
			findInfo.Source_.volume = SeVolume_;
			Se_.Add( findInfo );
			Se_[ Se_.Count - 1 ].Id_ = Se_.Count - 1;
		}

		// Unlike BgmPlay, a cached effect is played again on every call. AudioSource.Play restarts
		// the clip, so overlapping plays of one sound cut each other off. Pitch is only applied
		// when sound is on.
		if( !SoundOff_ )
		{
			findInfo.Source_.pitch = pitch;
			findInfo.Source_.Play();
		}

		return findInfo.Source_;
	}

	public void SeStop( eSe source )
	{
		SeStop( se_file[ (int)source ] );
	}

	/// <summary>
	/// Stops without unloading, so the next SePlay reuses the loaded clip.
	/// </summary>
	public void SeStop( string source )
	{
		SoundInfo	findInfo;
		findInfo = Se_.Find( (SoundInfo i)=>i.File_ == source );

		if( findInfo != null )
		{
			findInfo.Source_.Stop();
		}
	}

	public void SeRemove( eSe source )
	{
		SeRemove( se_file[ (int)source ] );
	}

	/// <summary>
	/// Full teardown: stops the source, destroys the clone, unloads the clip and drops the entry.
	/// An unknown name does nothing.
	/// </summary>
	public void SeRemove( string source )
	{
		SoundInfo	findInfo;
		findInfo = Se_.Find( (SoundInfo i)=>i.File_ == source );

		if( findInfo != null )
		{
			findInfo.Source_.Stop();
			GameObject.DestroyImmediate( findInfo.Object_ );
			Resources.UnloadAsset( findInfo.Clip_ );

			Se_.Remove( findInfo );
		}
	}

	public void SeRemoveAll()
	{
		// Iterates a copy so that entries can be removed from Se_ inside the loop. The loop
		// returns at the first entry still playing, which leaves that entry and every later one in
		// place.
		List< SoundManager.SoundInfo > infoList = new List< SoundManager.SoundInfo >(Se_);

		for( int i = 0; i < infoList.Count; i++ )
		{
			if( infoList[i].Source_.isPlaying ) return;

			GameObject.DestroyImmediate( infoList[i].Object_ );
			Resources.UnloadAsset( infoList[i].Clip_ );
			SystemRoot.AssetManagerScript.ClearAsset("sound/bgm/"+infoList[i].File_);

			Se_.Remove( infoList[i] );
		}
	}

	public void JinglePlay( eJingle source )
	{
		JinglePlay( jingle_file[ (int)source ] );
	}

	/// <summary>
	/// Jingles use SeVolume_ and take no pitch argument; otherwise they are cached and replayed
	/// like sound effects.
	/// </summary>
	public void JinglePlay( string source )
	{
		string	filePath = "Sound/JINGL/" + source;

		SoundInfo	findInfo;
		findInfo = Jingle_.Find( (SoundInfo i)=>i.File_ == source );

		if( findInfo == null )
		{
			findInfo = new SoundInfo();
			findInfo.Object_ = GameObject.Instantiate( JingleObject_ ) as GameObject;
			findInfo.Object_.transform.parent = JingleTop_.transform;
			findInfo.Clip_ = Common.resourceLoad_Asset("sound/jingle", filePath, Common.eExtension.WAV) as AudioClip;
			findInfo.Source_ = findInfo.Object_.GetComponent<AudioSource>();
			findInfo.Source_.clip = findInfo.Clip_;
			findInfo.File_ = source;
			findInfo.Source_.volume = SeVolume_;
			Jingle_.Add( findInfo );
			Jingle_[ Jingle_.Count - 1 ].Id_ = Jingle_.Count - 1;
		}

		if( !SoundOff_ )
		{
			findInfo.Source_.Play();
		}
	}

	public void JingleStop( eJingle source )
	{
		JingleStop( jingle_file[ (int)source ] );
	}

	public void JingleStop( string source )
	{
		SoundInfo	findInfo;
		findInfo = Jingle_.Find( (SoundInfo i)=>i.File_ == source );

		if( findInfo != null )
		{
			findInfo.Source_.Stop();
		}
	}

	/// <summary>
	/// Stops every cached jingle but keeps them loaded. The loop returns at the first entry whose
	/// source is null.
	/// </summary>
	public void JingleStopAll()
	{
		for( int i=0; i<Jingle_.Count; i++)
		{
			if(Jingle_[ i ].Source_ == null) return;
			Jingle_[ i ].Source_.Stop();
		}
	}

	public void JingleRemove( eJingle source )
	{
		JingleRemove( jingle_file[ (int)source ] );
	}

	public void JingleRemove( string source )
	{
		SoundInfo	findInfo;
		findInfo = Jingle_.Find( (SoundInfo i)=>i.File_ == source );

		if( findInfo != null )
		{
			findInfo.Source_.Stop();
			GameObject.DestroyImmediate( findInfo.Object_ );
			Resources.UnloadAsset( findInfo.Clip_ );

			Jingle_.Remove( findInfo );
		}
	}

	public void JingleRemoveAll()
	{
		// Works on a copy of Jingle_ for the same reason as SeRemoveAll, and likewise returns at
		// the first entry still playing.
		List< SoundManager.SoundInfo > infoList = new List< SoundManager.SoundInfo >(Jingle_);

		for( int i = 0; i < infoList.Count; i++ )
		{
			if( infoList[i].Source_.isPlaying ) return;

			GameObject.DestroyImmediate( infoList[i].Object_ );
			Resources.UnloadAsset( infoList[i].Clip_ );
			SystemRoot.AssetManagerScript.ClearAsset("sound/bgm/"+infoList[i].File_);

			Jingle_.Remove( infoList[i] );
		}
	}

	public void VoicePlay( eVoice source )
	{
		VoicePlay( voice_file[ (int)source ] );
	}

	/// <summary>
	/// Follows the same cache-then-play pattern as JinglePlay, with SeVolume_ as the volume.
	/// </summary>
	public void VoicePlay( string source )
	{
		string	filePath = "Sound/VOICE/" + source;

		SoundInfo	findInfo;
		findInfo = Voice_.Find( (SoundInfo i)=>i.File_ == source );

		if( findInfo == null )
		{
			findInfo = new SoundInfo();
			findInfo.Object_ = GameObject.Instantiate( VoiceObject_ ) as GameObject;
			findInfo.Object_.transform.parent = VoiceTop_.transform;
			findInfo.Clip_ = Common.resourceLoad_Asset("sound/voice", filePath, Common.eExtension.WAV) as AudioClip;
			findInfo.Source_ = findInfo.Object_.GetComponent<AudioSource>();
			findInfo.Source_.clip = findInfo.Clip_;
			findInfo.File_ = source;
			findInfo.Source_.volume = SeVolume_;
			Voice_.Add( findInfo );
			Voice_[ Voice_.Count - 1 ].Id_ = Voice_.Count - 1;
		}

		if( !SoundOff_ )
		{
			findInfo.Source_.Play();
		}
	}

	public void VoiceStop( eVoice source )
	{
		VoiceStop( voice_file[ (int)source ] );
	}

	public void VoiceStop( string source )
	{
		SoundInfo	findInfo;
		findInfo = Voice_.Find( (SoundInfo i)=>i.File_ == source );

		if( findInfo != null )
		{
			findInfo.Source_.Stop();
		}
	}

	public void VoiceRemove( eVoice source )
	{
		VoiceRemove( voice_file[ (int)source ] );
	}

	public void VoiceRemove( string source )
	{
		SoundInfo	findInfo;
		findInfo = Voice_.Find( (SoundInfo i)=>i.File_ == source );

		if( findInfo != null )
		{
			findInfo.Source_.Stop();
			GameObject.DestroyImmediate( findInfo.Object_ );
			Resources.UnloadAsset( findInfo.Clip_ );

			Voice_.Remove( findInfo );
		}
	}

	public void VoiceRemoveAll()
	{
		// Works on a copy of Voice_, and like the other RemoveAll methods returns at the first
		// entry still playing.
		List< SoundManager.SoundInfo > infoList = new List< SoundManager.SoundInfo >(Voice_);

		for( int i = 0; i < infoList.Count; i++ )
		{
			if( infoList[i].Source_.isPlaying ) return;

			GameObject.DestroyImmediate( infoList[i].Object_ );
			Resources.UnloadAsset( infoList[i].Clip_ );
			SystemRoot.AssetManagerScript.ClearAsset("sound/bgm/"+infoList[i].File_);

			Voice_.Remove( infoList[i] );
		}
	}

	/// <summary>
	/// Only the stored volumes become 0. Sources already created keep their volume until
	/// ChangeVolume runs, while new ones start silent.
	/// </summary>
	public void Mute()
	{
		BgmVolume_ = 0;
		SeVolume_ = 0;
	}

	/// <summary>
	/// Example: a BgmVolume option of 1.0 gives 0.6, and 2.0 gives 1.2, which is clamped to 1.0.
	/// Call ChangeVolume afterwards to update existing sources.
	/// </summary>
	public void SetVolume()
	{
		BgmVolume_ = Mathf.Clamp01(UserInfo.Option.BgmVolume * BgmVolumeRatio);
		SeVolume_ = Mathf.Clamp01(UserInfo.Option.SeVolume * SeVolumeRatio);
	}

	/// <summary>
	/// Pushes the stored volumes onto every cached source: BGM takes BgmVolume_ and the other three
	/// kinds take SeVolume_.
	/// </summary>
	public void ChangeVolume()
	{
		for( int i = 0; i < Bgm_.Count; i++ )
		{
			Bgm_[i].Source_.volume = BgmVolume_;
		}

		for( int i = 0; i < Se_.Count; i++ )
		{
			Se_[i].Source_.volume = SeVolume_;
		}

		for( int i = 0; i < Jingle_.Count; i++ )
		{
			Jingle_[i].Source_.volume = SeVolume_;
		}

		for( int i = 0; i < Voice_.Count; i++ )
		{
			Voice_[i].Source_.volume = SeVolume_;
		}
	}

	/// <summary>
	/// Sets mute on existing sources only and leaves volumes alone; sources created later are not
	/// touched by it.
	/// </summary>
	public void Mute( bool enable )
	{
		for( int i = 0; i < Bgm_.Count; i++ )
		{
			Bgm_[i].Source_.mute = enable;
		}

		for( int i = 0; i < Se_.Count; i++ )
		{
			Se_[i].Source_.mute = enable;
		}

		for( int i = 0; i < Jingle_.Count; i++ )
		{
			Jingle_[i].Source_.mute = enable;
		}

		for( int i = 0; i < Voice_.Count; i++ )
		{
			Voice_[i].Source_.mute = enable;
		}
	}
}
