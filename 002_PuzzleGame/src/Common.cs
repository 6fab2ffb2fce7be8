/*
 * Holds static helpers and process-wide state that the game's screens share. Flags and forced-move
 * targets are set by one screen and read by another, and the file also covers a server clock, date
 * parsing, child-object lookup, resource loading with an asset-bundle fallback, text cleanup and
 * small prime and divisor helpers. nowServerTime follows the server only after SetServerTime has
 * been given a server string, and until then it follows the device clock. resourceLoad_Asset tries
 * Resources first and asks SystemRoot.AssetManagerScript only when that finds nothing and a bundle
 * name is given. The item material table is read from JSON on first access and kept for the rest
 * of the run.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Text;

using System.Text.RegularExpressions;

/// <summary>
/// よく使う共通処理
/// </summary>
public static class Common
{
    /// <summary>
    /// Chooses which asset kind resourceLoad picks out of a Resources folder, and which file
    /// extension resourceLoad_Asset appends before asking a bundle.
    /// </summary>
    public enum eExtension
    {
        PREFAB = 0,
        PNG,
        WAV,
    }

    /// <summary>
    /// ParseExact demands exactly this layout, so a server string without seconds or with other
    /// separators falls back to the default that the caller passes.
    /// </summary>
    public const string DateFormat_Server_ = "yyyy-MM-dd HH:mm:ss";
    public const string DateFormat_UI_ = "yyyy/MM/dd HH:mm";
    public const string DateFormat_Day_ = "yyyy/MM/dd";

    public static readonly float sc_fScrollTh_Top = 0.02f;			//スクロールの上端から、この割合で「上端」とみなす
	public static readonly float sc_fScrollTh_Bottom = 0.98f;		//スクロールの下端から、この割合で「下端」とみなす (0.95f=95%のあたりから下端扱い)

	/// <summary>
	/// RemovePictogram compiles these character-class patterns one after another and deletes every
	/// character they match. Some ranges appear in more than one entry, and removing a character a
	/// second time changes nothing.
	/// </summary>
	private static readonly string[] PictogramList = new string[] {
		@"[\uE63E-\uE6A5]|[\uE6AC-\uE6AE]|[\uE6B1-\uE6BA]|[\uE6CE-\uE757]",
		@"[\uE468-\uE5DF]|[\uEA80-\uEB88]",
		@"[\uE001-\uE05A]|[\uE101-\uE15A]|[\uE201-\uE253]|[\uE301-\uE34D]|[\uE401-\uE44C]|[\uE501-\uE537]",
		@"[\uE63E-\uE6A5]|[\uE6AC-\uE6AE]|[\uE6B1-\uE6BA]|[\uE6CE-\uE757]|[\uE600-\uE619]"
	};

	public static bool isPause = false;

	private static GameObject totalManager_	= null;
	/// <summary>
	/// Must hold an object carrying a BaseManager before enableShopOpen changes value, because that
	/// setter calls GetComponent on it.
	/// </summary>
	public static GameObject TotalManager
	{
		set
		{
			totalManager_ = value;
		}

		get
		{
			return totalManager_;
		}
	}

	private static bool EnableShopOpen_	= false;
	public static bool enableShopOpen
	{
		get { return EnableShopOpen_; }
		set
		{
			// Only a real change sends UpdateCockpitButton, so assigning the current value again
			// sends no message.
			if (EnableShopOpen_ != value)
			{
				EnableShopOpen_	= value;
				TotalManager.GetComponent<BaseManager>().sendMessage(SceneManager.eSendMessage.UpdateCockpitButton);
			}
		}
	}
	public static bool isShopOpen	= false;		//まだ初回開封してないからオーロラから遷移させんなってだけの処理

	//----------------------------------------------------------
	//フラグ
	private static FlagSet flag_	= new FlagSet();
	/// <summary>
	/// Holds the eFlag bits shared between screens. Assigning a new FlagSet here replaces the whole
	/// set, so bits set on the previous one are no longer seen through Flag.
	/// </summary>
	static public FlagSet Flag { set { flag_ = value; } get { return flag_; } }

	/// <summary>
	/// Bit numbers of Common.Flag. The other flag enums (FlagKind, CheckFlagType, eFlagListID,
	/// FLAG_KEY, FlagName, Flags.eType, CommonFlag.Flag, eFlagOption, Constant.eINIT_FLAG, Flag.eFlg)
	/// name bits of the same set: a name equal to a bit here is the same flag, set by one screen and
	/// read by another. Bits also used as bare numbers: 8-19, 22, 23, 25, 62.
	/// </summary>
	public enum eFlag
	{
		WorldUp = 0,					// next world opened by this play
		DramaDispWorldOpen = WorldUp,
		UP_TO_FRIEND_ROOM = 1,			// ranking list -> friend room
		FLAG_PLACEMENT_ROOM = 2,		// friend room entered from an event ranking
		FRIEND_GO_GIFT_STAGESELECT = 3,	// result -> friend, with the way back to stage select
		GIFT_STAGE_04_WILL_LEAD = FRIEND_GO_GIFT_STAGESELECT,
		FriendGoBack = FRIEND_GO_GIFT_STAGESELECT,
		IndexTabIsFurniture = 4,		// a play ended: look once for newly creatable furniture
		PlayComplete = IndexTabIsFurniture,
		Achivement = 5,
		ReviewPlayed = 6,
		MakeFurnitureMode = 7,
		FLAG_PLACEMENT_RANKING_FRONT = 8,	// home -> event banner -> ranking view
		UP_TO_VIEW_RANKING = FLAG_PLACEMENT_RANKING_FRONT,
		CALL_STAGE_INFO = 9,			// set at title: material menu fetches the stage info once
		RoomManageMove = 10,			// result -> furniture create
		FurnitureTutorial = 11,			// furniture opened from a play: keep the return-to-stage button
		CALL_FROM_AUTHORITY_STAGE = 12,	// stage select opened on a chosen stage
		FromStageToWorld = 18,			// stage select -> furniture create
		Present = 19,					// home -> event banner -> point exchange shop
		POINT_EXCHANGE_TO_SHOP = Present,
		BOARD_UPDATE = 20,
		IsEventGoldRush_Goal = 21,
		DECO_FACEBOOK = 22,				// home -> options -> friend admin -> Facebook tutorial
		TAPJOY_ENABLE_DATE = 25,		// system/init config: offer wall (free gems) on
	}

	/// <summary>
	/// POP_EVENT_CONTEST takes bit 17. BUDDY through SKIP_LOGIN_BONUS take the consecutive bits 30
	/// to 37, and the other members reuse eFlag or CheckFlagType bits.
	/// </summary>
	public enum FlagKind
	{
		FORCE_MOVE_FURNITURE_REQUEST = (int)eFlag.RoomManageMove,
		STAGE_TO_FURNITURE_TUTORIAL_BACK = (int)eFlag.FurnitureTutorial,
		POP_EVENT_CONTEST = 17,
		STAGESELECT_TO_FURNITURETOP = (int)eFlag.FromStageToWorld,
		STAGESELECT_TO_HOMEMAIN = (int)CheckFlagType.FORCE_MOVE_TICKETGACHA,
		BUDDY = 30,
		POPULARITY,
		CLAP,
		BUDDY_REQUEST,
		POPULARITY_REQUEST,
		CLAP_REQUEST,
		REFUSED_LOGIN_BONUSLIST,
		SKIP_LOGIN_BONUS,
	}

	/// <summary>
	/// IS_PLAYED_RIKISHI_MACHINE_SE follows IS_SCGROUND_ERRERR and so names bit 42.
	/// </summary>
	public enum CheckFlagType
	{
		IS_SHOW_EVENT_BANNER = (int)eFlag.FLAG_PLACEMENT_RANKING_FRONT,
		FORCE_MOVE_FURNITURE = (int)eFlag.FromStageToWorld,
		IS_SHOW_HAPPENING_BANNER = (int)eFlag.Present,
		INQUIRY_FOR_BILL_CHECK = (int)eFlag.DECO_FACEBOOK,
		FORCE_MOVE_TICKETGACHA = 23,	// stage select -> home -> gacha
		IS_SCGROUND_ERRERR = 41,
		IS_PLAYED_RIKISHI_MACHINE_SE,
	}

	public enum eFlagListID
	{
		INVITE = 15,					// system/init config: serial code on
		REVIEW = (int)eFlag.DECO_FACEBOOK,
		IS_FROM_PLAYING_START = 62,
	}

	public enum FLAG_KEY
	{
		RECEIVE_HOME_MENU_TUTORIAL_00 = (int)eFlag.DECO_FACEBOOK,
	}

	public enum FlagName
	{
		FREEJEM_BANNER_DISPLAY = (int)eFlag.TAPJOY_ENABLE_DATE,
	}

	public static bool bPickelLoad	= false;

	/// <summary>
	/// Both ids start at -1 and the web flag starts false until a screen sets them through the
	/// properties below.
	/// </summary>
	private static int ForceMoveID_		= -1;
	private static int ForceMoveSubID_	= -1;
	private static bool ForceMoveWeb_		= false;

	public static int ForceMoveID
	{
		set { ForceMoveID_ = value; }
		get { return ForceMoveID_; }
	}
	public static int ForceMoveSubID
	{
		set { ForceMoveSubID_ = value; }
		get { return ForceMoveSubID_; }
	}
	public static bool ForceMoveWeb
	{
		set { ForceMoveWeb_ = value; }
		get { return ForceMoveWeb_; }
	}

	/// <summary>
	/// serverTime_ is the last time the server reported and serverTimeReceiveTime_ is the device
	/// time when it arrived. Both start at device time, so before SetServerTime runs, nowServerTime
	/// equals DateTime.Now.
	/// </summary>
	private static DateTime serverTime_ = DateTime.Now;
	private static DateTime serverTimeReceiveTime_ = DateTime.Now;	
	public static DateTime nowServerTime
	{
		get
		{
			// Adds the device time elapsed since the last SetServerTime to the server time. Server
			// 12:00:00 received at device time 09:00:00 and read at 09:00:30 gives 12:00:30.
			TimeSpan addTime = DateTime.Now - serverTimeReceiveTime_;
			return serverTime_.Add(addTime);
		}
	}
	public static void SetServerTime(string strTime)
	{
		// A string that does not fit DateFormat_Server_ falls back to the device time, and from
		// then on the clock simply follows the device.
		serverTime_ = ConvertToDateTime(strTime, DateTime.Now, DateFormat_Server_);
		serverTimeReceiveTime_ = DateTime.Now;
	}

    /// <summary>
    /// Returns default(DateTime) when the format is null or empty. It returns dtDefault when
    /// ParseExact throws, which includes a null strTime, and otherwise the exact parse under the
    /// invariant culture.
    /// </summary>
    public static DateTime ConvertToDateTime(string strTime, DateTime dtDefault, string strFormat = "yyyy-MM-dd HH:mm:ss")
	{
		DateTime result = (new DateTime());

		if (string.IsNullOrEmpty(strFormat))
		{
			return result;
		}

		try
		{
			result = DateTime.ParseExact(strTime, strFormat, System.Globalization.CultureInfo.InvariantCulture.DateTimeFormat);
		}
		catch
		{
			result = dtDefault;
		}

		return result;
	}

	/// <summary>
	/// Text that does not parse, including null or empty, counts as already started. Otherwise the
	/// result is true only once the server clock is strictly past the date.
	/// </summary>
	public static bool IsStartPeriod(string StartDateText)
	{
		DateTime date = new DateTime();

		if (!DateTime.TryParse(StartDateText, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out date))
		{
			return true;
		}
		else
		{
			return (date < nowServerTime) ? true : false;
		}
	}

	/// <summary>
	/// The default is the reverse of IsStartPeriod: text that does not parse counts as not yet
	/// ended. Otherwise the result is true once the server clock is strictly past the date.
	/// </summary>
	public static bool IsEndPeriod(string EndDateText)
	{
		DateTime date = new DateTime();

		if (!DateTime.TryParse(EndDateText, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out date))
		{
			return false;
		}
		else
		{
			return (date < nowServerTime) ? true : false;
		}
	}

	//childObject取得処理
	//他にも同名のオブジェクトがあると機能しない場合あり
	//誰かデータ構造変えるかも
	//あと100%確実な処理じゃない。特殊な名前持ったやつ使うかも
	//あとあとシーン全体検索してるかもだから重いかも
	public static GameObject[] GetChildObjectList(GameObject parent, string[] names)
	{
        // result[i] gets the first match for names[i] in GetComponentsInChildren order, which
        // covers the parent itself and inactive objects, and a name never found stays null.
        // workNameList only counts the names still missing, so the scan can stop early.
        List<string> workNameList = new List<string>(names);
		GameObject[] result = new GameObject[names.Length];
		
		foreach (Transform tr in parent.GetComponentsInChildren<Transform>(true))
		{
            for (int i = 0; i < names.Length; ++i)
			{
				if (tr.name.Equals(names[i]) == false){continue;}
				// Keeps the first match. If names holds the same name twice, successive objects
				// with that name fill successive slots, because List.Remove below drops only one
				// occurrence each time.
				if (result[i] != null){continue;}

				result[i] = tr.gameObject;
				
				workNameList.Remove(names[i]);
				
				break;
			}

			//すべての検索対象見つかったら終了
			if (workNameList.Count == 0)
			{
				break;
			}
		}	
		
		return result;
	}

	/// <summary>
	/// Exact-name search over the parent and all descendants, inactive ones included. Returns the
	/// first hit in GetComponentsInChildren order, or null.
	/// </summary>
	public static GameObject GetChildObject(GameObject parent, string name)
	{		
		foreach (Transform tr in parent.GetComponentsInChildren<Transform>(true))
		{
            if (tr.name.Equals(name))
			{
				return tr.gameObject;
			}
		}
		return null;
	}

	/// <summary>
	/// Substring match. An empty name matches every object, so the first transform returned wins.
	/// </summary>
	public static GameObject GetChildObject_Contains(GameObject parent, string name)
	{
		foreach (Transform tr in parent.GetComponentsInChildren<Transform>(true))
		{
			if (tr.name.Contains(name))
			{
				return tr.gameObject;
			}
		}
		return null;
	}

	/// <summary>
	/// Loads the item_material list once and keeps it. Each read returns a new array made with
	/// ToArray, so writing to that array does not change the cached list.
	/// </summary>
	public static Citem_material[] ItemMaterialDatabase
	{
		get
		{
			if (ItemMaterialDatabase_ == null)
			{
				ItemMaterialDatabase_ = JsonLoad.Load<Citem_materialList>("item_material", JsonLoad.NO_SAVE_TAG).list;
			}

			return ItemMaterialDatabase_.ToArray();
		}
	}
    private static List<Citem_material> ItemMaterialDatabase_;

	public static Citem_material GetItemMaterial(int id)
	{
		// Ids are 1-based positions in the table: id 1 returns element 0, and 0, negatives or ids
		// past the end return null. This relies on the JSON listing materials in id order without
		// gaps.
		int index = id - 1;
		if (index < 0 || index >= ItemMaterialDatabase.Length)
		{
			return null;
		}

		return ItemMaterialDatabase[index];
	}

	/// <summary>
	/// Linear search for the first material whose name matches exactly; null if none does.
	/// </summary>
	public static Citem_material GetItemMaterial(string name)
	{
		for (int i = 0; i < ItemMaterialDatabase.Length; ++i)
		{
			if (ItemMaterialDatabase[i].name == name)
			{
				return ItemMaterialDatabase[i];
			}
		}

		return null;
	}

	public static GameObject resourceLoad(string path)
	{
		return resourceLoad(path, Common.eExtension.PREFAB) as GameObject;
	}

	/// <summary>
	/// Loads everything under path with Resources.LoadAll and returns the first object of the
	/// requested kind, a GameObject, Texture or AudioClip. It returns null if path holds nothing of
	/// that kind.
	/// </summary>
	public static UnityEngine.Object resourceLoad(string path, Common.eExtension type)
	{
		UnityEngine.Object[] loadObj = Resources.LoadAll(path);

		switch (type)
		{
			case Common.eExtension.PREFAB:
			{
				for (int i = 0; i < loadObj.Length; i++)
				{
					if (loadObj[i] as GameObject == null)
					{
						continue;
					}

					return loadObj[i];
				}
				break;
			}
			case Common.eExtension.PNG:
			{
				for (int i = 0; i < loadObj.Length; i++)
				{
					if (loadObj[i] as Texture == null)
					{
						continue;
					}

					return loadObj[i];
				}
				break;
			}
			case Common.eExtension.WAV:
			{
				for (int i = 0; i < loadObj.Length; i++)
				{
					if (loadObj[i] as AudioClip == null)
					{
						continue;
					}

					return loadObj[i];
				}
				break;
			}
			default:
			{
				break;
			}
		}

		

		return null;
	}	
	public static GameObject resourceLoad_Asset(string bundleName, string path)
	{
		return resourceLoad_Asset(bundleName, path, Common.eExtension.PREFAB) as GameObject;		
	}
	public static UnityEngine.Object resourceLoad_Asset(string bundleName, string path, Common.eExtension type)
	{
		UnityEngine.Object load = resourceLoad(path, type);

		// The bundle lookup runs only after a Resources miss and only with a non-empty bundleName.
		// The path then gets the extension for type, so "a/b" with PNG is looked up as "a/b.png".
		if (load == null)
		{
			// ハイフン書いちゃダメ
			if (!string.IsNullOrEmpty(bundleName) )
			{
				switch (type)
				{
					case Common.eExtension.PREFAB:
						{
							path += ".prefab";
							break;
						}
					case Common.eExtension.PNG:
						{
							path += ".png";
							break;
						}
					case Common.eExtension.WAV:
						{
							path += ".wav";
							break;
						}
					default:
						{
							break;
						}
				}

				load = SystemRoot.AssetManagerScript.GetData(bundleName, path);
			}
		}

		return load;
	}

	//データのアトラスを取得
	public static UIAtlas GetMaterialAtlas(int worldId, WorldInfo.eWorldType worldType, int eventId)
	{
		// Stays null when the prefab loads from neither Resources nor the bundle. Otherwise it is
		// the prefab's UIAtlas component, which can itself be null.
		UIAtlas atlas = null;

		// アトラス名を取得
		// 付随する情報を設定
		string bundle = M_WorldMasterManager.GetAssetName( worldId, worldType, eventId );
		string sprit = M_WorldMasterManager.GetMaterialAtlasPath( worldId, worldType, eventId );

		GameObject load = Common.resourceLoad_Asset( bundle, sprit );
		
		if( load )
		{
			// アトラスを取得
			atlas = load.GetComponent<UIAtlas>();
		}

		return atlas;
	}

	/// <summary>
	/// PlayerPrefsの値を削除
	/// </summary>
	public static void PlayerPrefsDelete( )
	{
		// uuidは削除しない
		string guid = Network_Cmn.GetGUID();

		// Wipes every key. Only "uuid" is written back, holding the GUID fetched just before, and
		// Save writes it to storage.
		PlayerPrefs.DeleteAll();

		PlayerPrefs.SetString( "uuid", guid );
		PlayerPrefs.Save();
	}

    /// <summary>
    /// 絵文字の削除
    /// </summary>
    public static string RemovePictogram(string strText)
    {

        // Walks the UTF-8 bytes, taking each sequence's length from its lead byte, and keeps only
        // sequences shorter than 4 bytes. So "a" (1 byte) and "あ" (3 bytes) stay, and any 4-byte
        // character is dropped before the regex pass. A null strText throws here.
        byte[] utf8chars = Encoding.UTF8.GetBytes(strText);

		int pos = 0;
		int charByte = 0;
		string result = string.Empty;

		while (pos < utf8chars.Length)
		{
			if (utf8chars[pos] <= 0x7F)
			{
				//0x[00]~0x[7F]
				charByte = 1;
			}
			else if (0xC2 <= utf8chars[pos] && utf8chars[pos] <= 0xDF)
			{
				//0x[C2]~0x[DF]に当てはまればマルチバイト文字
				charByte = 2;
			}
			else if (0xE0 <= utf8chars[pos] && utf8chars[pos] <= 0xEF)
			{
				//0x[E0]~0x[EF]に当てはまればマルチバイト文字
				charByte = 3;
			}
			else if (0xF0 <= utf8chars[pos] && utf8chars[pos] <= 0xF7)
			{
				//0x[F0]~0x[F7]に当てはまればマルチバイト文字
				charByte = 4;
			}
			else if (0xF8 <= utf8chars[pos] && utf8chars[pos] <= 0xFB)
			{
				//0x[F8]~0x[FB]に当てはまればマルチバイト文字
				charByte = 5;
			}
			else
			{
				//0x[FC]~0x[FD]に当てはまればマルチバイト文字
				charByte = 6;
			}

			if (charByte < 4)
			{
				result += string.Empty + Encoding.UTF8.GetString(utf8chars, pos, charByte);
			}

			//次の文字を調べる
			pos += charByte;
		}


        // Applies each PictogramList pattern in turn to the text the byte pass kept, deleting the
        // matched characters.
        Regex re = null;
        for( int i = 0; i < PictogramList.Length; i++ )
        {
            re = new Regex(PictogramList[i]);
    		result = re.Replace(result, string.Empty);// 絵文字等の削除

        }

		//0x[F0]~0x[F7]のバイトで終わっていたら4バイト目を削除する
		char[] strs = result.ToCharArray();

		// Removes one trailing lone UTF-16 surrogate if one is left at the end.
		if(strs.Length > 0 && Char.IsSurrogate(strs[strs.Length-1]))
		{
			result = result.Substring(0, result.Length-1);
		}

		return result;
    }

	//配列をシャッフル
	public static T[] ShuffleArray<T>(T[] array)
	{

		// Shuffles in place and returns the same array. Each position swaps with an index drawn
		// from the whole array, since the int Random.Range excludes its upper bound, and that
		// index can be the position itself. Null returns null.
		if (array == null)
		{
			return null;
		}

		T work;
		int randomIndex;

		for (int i = 0; i < array.Length; ++i)
		{

			work = array[i];
			randomIndex = UnityEngine.Random.Range(0, array.Length);
			array[i] = array[randomIndex];
			array[randomIndex] = work;
		}
		
		return array;
	}

	/// <summary>
	/// 素数を求める
	/// </summary>
	/// <param name="iBorderMax">求める素数の限界値</param>
	/// <returns>素数を格納した配列</returns>
	public static int[] GetPrimeList(int iBorderMax)
	{
		// Sieve by removal. work starts as 2..iBorderMax, and each pass takes the head as prime
		// and removes its multiples, the head included. Once the head exceeds the square root,
		// everything left is prime and is appended. For 10: 2 removes 2,4,6,8,10, then 3 removes
		// 3,9, then head 5 > 3.16 appends 5,7, giving 2,3,5,7.
		List<int> result = new List<int>();
		//いつから登録しだせるか
		if (iBorderMax < 2)
		{
			return result.ToArray();
		}
		
		List<int> work = new List<int>();
		
		//2からボーダーまで登録
		for (int i = 2; i <= iBorderMax; ++i) 
		{
			work.Add(i);
		}

		//求める素数が限界値以下になるばるまで
		float sqr = Mathf.Sqrt(iBorderMax);
		
		
		List<int> removeList = new List<int>();
		
		while (true)
		{
			//先頭の数は素数
			int prime = work[0];
			
			//素数なら
			if (prime > sqr)
			{
				result.AddRange(work);
				break;
			}
			
			result.Add(prime);

			removeList.Clear();
			
			//素数で割り切れる数を消す
			for (int i = 0; i < work.Count; i++)
			{
				if (work[i] % prime == 0)
				{
					removeList.Add(work[i]);
				}
			}
			
			for (int i = 0; i < removeList.Count; ++i)
			{
				work.Remove(removeList[i]);
			}
		}
		
		return result.ToArray();
	}

	/// <summary>
	/// 素数をランダムで取得する
	/// </summary>
	/// <param name="iMaxValue">素数を求める値の限界値</param>
	/// <returns>素数</returns>
	public static int GetRandomPrime(int iBorderMax = 100)
	{
		// Picks uniformly from the primes up to iBorderMax. A limit below 2 gives no primes and
		// the fallback 2.
		int[] primes = GetPrimeList(iBorderMax);

		if (primes == null || primes.Length <= 0)
		{
			return 2;
		}
		int rnd = UnityEngine.Random.Range(0, primes.Length);

		return primes[rnd];
	}

	/// <summary>
	/// 引数を指定して互いに素な数を求める
	/// </summary>
	/// <param name="iValue">調べたい値</param>
	/// <param name="iBorderMax">調べる範囲</param>
	/// <returns>数値の配列</returns>
	public static int[] GetCoprimeList(int iValue, int iBorder = 0)
	{
		// Returns the primes up to iBorder that do not divide iValue, with iValue used as the
		// border when iBorder is 0 or less. For 12 the primes 2,3,5,7,11 lose the factors 2 and 3,
		// leaving 5,7,11. Only primes are returned, not every coprime number.
		List<int> result = new List<int>();

        if (iBorder <= 0)
        {
            // 指定された値は、素数の計算の閾値にも利用できる。
            iBorder = iValue;
        }

        result.AddRange(GetPrimeList(iBorder));

        int[] primes = GetPrimeFactorList(iValue, false);

        for (int i = 0; i < primes.Length; ++i)
		{
			result.Remove(primes[i]);
		}
		return result.ToArray();
	}

	/// <summary>
	/// 整数を素因数分解する
	/// </summary>
	/// <param name="iValue">素因数分解したい数値</param>
	/// <param name="bOverlap">重複を許可する</param>
	/// <returns>素因数分解した数字を格納した配列</returns>
	public static int[] GetPrimeFactorList(int iValue, bool bOverlap = true)
	{
		// Divides by the current prime while it divides evenly and moves to the next prime only on
		// a remainder. It stops once the remaining value is below the current prime. 12 gives
		// 2,2,3 with bOverlap and 2,3 without, and values below 2 give an empty array.
		int[] primes = GetPrimeList(iValue);
		int index = 0;

		List<int> result = new List<int>();

		while (index < primes.Length && iValue >= primes[index])
		{
			int prime = primes[index];
			int mod = iValue % prime;

			if (mod == 0)
			{
				//余りがなければ割り切れるのでリストに素因数として登録
				iValue = iValue / prime;

				if (bOverlap || !result.Contains(prime))
				{
					result.Add(prime);
				}
			}
			else
			{
				//余りがあれば、次の素因数候補へ
				++index;
			}
		}

		return result.ToArray();
	}

	/// <summary>
	/// 互いに素な値を求めてランダムに返す
	/// </summary>
	/// <param name="iValue">調べる値</param>
	/// <returns>互いに素な値</returns>
	public static int GetRandomCoprime(int iValue, int iBorder = 0)
	{
		// Falls back to 1 when no prime is left. For example, iValue 2 with the default border
		// gives primes {2}, removes 2 as a factor, and so returns 1.
		int[] coprimes = GetCoprimeList(iValue, iBorder);

		if (coprimes == null || coprimes.Length <= 0)
		{
			return 1;
		}

		int rnd = UnityEngine.Random.Range(0, coprimes.Length);

		return coprimes[rnd];
	}
	
	/// <summary>ユークリッドの互除法(再帰関数)を使用して2数の最大公約数を求める
	/// 
	/// </summary>
	/// <returns>最大公約数</returns>
	/// <param name="iValueA">整数値A</param>
	/// <param name="iValueB">整数値B</param>
	public static int GetGCD(int iValueA, int iValueB)
	{
		// A negative input returns 0, and a zero input returns the other value, so GCD(0,0) is 0.
		// Otherwise Euclid runs on (max, min): (12,18) gives 18%12=6, then (12,6) gives 12%6=0,
		// returning 6.
		if (iValueA < 0 || iValueB < 0)
		{
			return 0;
		}
		int _max=Mathf.Max(iValueA, iValueB);
		int _min=Mathf.Min(iValueA, iValueB);
		if (_min == 0)
		{
			return _max;
		}
		int _mod=_max % _min;
		
		if (_max % _min == 0)
		{
			return _min;
		}
		else
		{
			return GetGCD(_min, _mod);
		}
	}

    /// <summary>
    /// 含まれる文字列を指定して、指定したトランスフォーム以下にある子要素にあるトランスフォーム達をリストにして返す
    /// </summary>
    /// <param name="trParent">起点トランスフォーム</param>
    /// <param name="strContainsName">含まれる文字列</param>
    /// <returns>トランスフォームリスト</returns>
    public static Transform[] FindChildObjectList_ContainsName(Transform trParent, string strContainsName = "")
    {
        // Collects, depth first, every descendant whose name contains the text, not trParent
        // itself. The default empty text collects all descendants. A null parent returns null
        // rather than an empty array.
        Transform[] result = null;
        if (null == trParent) { return result; }

        ChildList findChildList = new ChildList();
        findChildList.Init();
        findChildList.FindChildObjectList_ContainsName(trParent, strContainsName);
        result = findChildList.trChildList.ToArray();

        findChildList.Release();
        findChildList = null;
 
        return result;
    }
    /// <summary>
    /// Transformを蓄えるClass
    /// </summary>
    private class ChildList
    {
        /// <summary>
        /// Null until Init. Release sets it back to null, and FindChildObjectList_ContainsName
        /// calls Init again if it finds it null.
        /// </summary>
        public List<Transform> trChildList { get; private set; }    //Transformを蓄えるリスト



        public ChildList()
        {

        }

        /// <summary>
        /// メンバを初期化する
        /// </summary>
        public void Init()
        {
            if (null == trChildList)
            {
                trChildList = new List<Transform>();
            }
            else
            {
                trChildList.Clear();
            }
        }

        /// <summary>
        /// 初期化の解放処理
        /// </summary>
        public void Release()
        {
            if (null == trChildList) { return; }

            trChildList.Clear();
            trChildList = null;
        }

        public void FindChildObjectList_ContainsName(Transform trParent, string strContainsName = "")
        {
            if (null == trParent) { return; }

            if (null == trChildList)
            {
                Init();
            }

            // Each child is tested and then searched before its next sibling, so a parent always
            // comes before its own descendants in the list.
            foreach (Transform trWork in trParent)
            {
                if (trWork.name.Contains(strContainsName))
                {
                    trChildList.Add(trWork);
                }

                //親があるなら、子供を探る
                FindChildObjectList_ContainsName(trWork, strContainsName);
            }
        }

    }// private class ChildList
}
