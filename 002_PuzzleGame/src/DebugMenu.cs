/*
 * Provides an in-game developer menu: a fixed table pairs each label with a scene or a callback,
 * and static helpers behind those callbacks load a data table, look up messages, audition sounds,
 * wipe caches or saved preferences, or open the master-data combining scene. The lFun callbacks
 * draw immediate-mode GUI controls, so they work only inside a GUI event and must be called again
 * on every redraw. Static fields carry field text, sound ids and pitch between redraws, because
 * those controls keep no state of their own.
 */
using UnityEngine;

public class DebugMenu : MonoBehaviour
{
	public delegate void iFunction();
	public delegate void lFunction();

	class DebugMenuData
	{
		public string title;
		public define.eScenes id;
		
		public iFunction iFun;
		public lFunction lFun;
		
		public DebugMenuData(string t, define.eScenes i, iFunction ifun, lFunction lfun)
		{
			title = t;
			id = i;
			
			iFun = ifun;
			lFun = lfun;
		}
	};

	/// <summary>
	/// Scene entries leave both callbacks null, and each eScenes.None entry sets exactly one
	/// callback. The initializer can name the methods below only because they are static.
	/// </summary>
	private DebugMenuData[] DebugMenuArray =
	{
		new DebugMenuData("Startup", define.eScenes.Startup, null, null)
,		new DebugMenuData("Logo", define.eScenes.Logo, null, null)
,		new DebugMenuData("Movie", define.eScenes.Movie, null, null)
		,		new DebugMenuData("Title", define.eScenes.Title, null, null)
,		new DebugMenuData("Decoration\n(HOME)", define.eScenes.Decoration, null, null)
,		new DebugMenuData("StageSelect", define.eScenes.StageSelect, null, null)
,		new DebugMenuData("Puzzle", define.eScenes.Puzzle, null, null)
,		new DebugMenuData("Result", define.eScenes.GameResult, null, null)
,		new DebugMenuData("DataTest",define.eScenes.None, dataloadtest, null)
,		new DebugMenuData("TextTest", define.eScenes.None, null, messageTest)
,		new DebugMenuData("Information", define.eScenes.Information, null, null)
,		new DebugMenuData("Friend", define.eScenes.Friend, null, null)
,		new DebugMenuData("SoundTest", define.eScenes.None, null, soundTest)
,		new DebugMenuData("CleanCache", define.eScenes.None, cleanCache, null)
,		new DebugMenuData("ClearUserInfo", define.eScenes.None, clearUserInfo, null)
,       new DebugMenuData("マスターデータ結合", define.eScenes.None, makeCombineData, null)
	};
	
	public bool disp_sw_ = false;
	private float width;
	private float height;
	public int currentDebugId_;
	
	static string MessageGroup_      = string.Empty;
	static string MessageIdentifier_ = string.Empty;
	static string MessageData_       = string.Empty;

	void Awake()
	{
		disp_sw_ = true;
	}
	
	// Use this for initialization
	void Start()
	{
		// Screen.width is an int, so dividing by 4 truncates: a 1030-pixel-wide screen gives width
		// 257 and height 128.5.
		width  = Screen.width  / 4;
		height = width / 2;

		currentDebugId_ = -1;
	}

	// Update is called once per frame
	void Update()
	{
	}

	static void dataloadtest(){
		CdigList lists = JsonLoad.Load<CdigList>("dig",string.Empty);
		string val = string.Empty;
		// Formats each row as one line; for example, table {3,5,8} at index 0 gives "list[0] :
		// 3,5,8". table[0] is read before the inner loop, so every row needs at least one value.
		for (int i = 0; i < lists.list.Count; i++) {
			val += "list[" + i + "] : ";
			val += lists.list[i].table[0];
			for( int tmp = 1; tmp < lists.list[i].table.Length; tmp++ ){
				val += "," + lists.list [i].table [tmp];
			}
			val += "\n";
		}
	}

	static void messageTest()
	{
		float start = Screen.height / 2;
		
		Rect drawRect  = new Rect(10, start, 400, 30 );
		GUI.Label(drawRect, "Message Group Name");
		drawRect.y += 30;
		MessageGroup_ = GUI.TextField (drawRect, MessageGroup_, 16);
		drawRect.y += 30;
		GUI.Label(drawRect, "Message Identifier Code");
		drawRect.y += 30;
		MessageIdentifier_ = GUI.TextField (drawRect, MessageIdentifier_, 16);
		drawRect.y += 30;
		int code;
		// The lookup runs only on a press whose identifier parses as an int. Otherwise
		// MessageData_ keeps its previous text, which the label below draws again.
		if (GUI.Button(drawRect, "Draw Message")){
			if (int.TryParse(MessageIdentifier_, out code))	
				MessageData_ = Message.Instance.getMessage(MessageGroup_, code);
		}
		drawRect.y += 30;
		GUI.Label(drawRect, MessageData_);
	}

	private enum eSoundType
	{
		BGM = 0,
		SE,
		JINGLE,
		VOICE,
		
		Max,
	}
	
	/// <summary>
	/// Holds one id per eSoundType, indexed by enum value. The loop casts each index back to
	/// eSoundType, so the length must equal eSoundType.Max. Ids start at 0 until edited.
	/// </summary>
	static int[] SoundIdList_ = new int[4];

	static void soundTest()
	{
		float start = Screen.height / 2;
		
		// Each control is 70x30. A row's x positions are 10, 80, 160, 230, 310, 380 and 480 for
		// label, field, +, -, Play, Stop and max id, and rows sit 60 pixels apart.
		Rect drawRect  = new Rect(10, start, 70, 30);
		
		Rect drawRect2 = new Rect(drawRect);
		
		for (int i = 0; i < SoundIdList_.Length; i++)
		{
			eSoundType type = (eSoundType)i;

			drawRect2.x = drawRect.x;
			GUI.Label(drawRect2, type + "");

			drawRect2.x += drawRect.width;
			int id = SoundIdList_[i];
			string text = id + "";
			text = GUI.TextField(drawRect2, text, 16);
			// Text that does not parse, such as an empty field, leaves the stored id unchanged, so
			// the old number reappears on the next redraw.
			if(int.TryParse(text, out id))
			{
				SoundIdList_[i] = ClampSoundId(id, type);
			}
			
			drawRect2.x += drawRect.width + 10;
			if (GUI.Button(drawRect2, "+"))
			{
				SoundIdList_[i] = ClampSoundId(SoundIdList_[i] + 1, type);
				PlaySound(SoundIdList_[i], type);
			}

			drawRect2.x += drawRect.width;
			if (GUI.Button(drawRect2, "-"))
			{
				SoundIdList_[i] = ClampSoundId(SoundIdList_[i] - 1, type);
				PlaySound(SoundIdList_[i], type);
			}

			drawRect2.x += drawRect.width + 10;
			if (GUI.Button(drawRect2, "Play"))
			{
				PlaySound(SoundIdList_[i], type);
			}

			drawRect2.x += drawRect.width;
			if (GUI.Button(drawRect2, "Stop"))
			{
				StopSound(SoundIdList_[i], type);
			}

			drawRect2.x += drawRect.width + 30;
			GUI.Label(drawRect2, MaxSoundId(type) + "");

			drawRect2.y = drawRect.y + 60 * (i + 1);
		}

		// x is still at the max-id column (480) here, so the MAX header lands at 475, 30 pixels
		// above the first row.
		drawRect2.x -= 5;
		drawRect2.y =  drawRect.y - 30;
		GUI.Label(drawRect2, "MAX");

		drawRect2.x = drawRect.x;
		drawRect2.y = drawRect.y + 60 * SoundIdList_.Length;
		GUI.Label(drawRect2, "pitch");

		drawRect2.x += drawRect.width;
		string flt = currentPitch.ToString();
		flt = GUI.TextField(drawRect2, flt, 16);
		float pit = 0f;
		if (float.TryParse(flt, out pit))
		{
			currentPitch = pit;
		}

		drawRect2.x += drawRect.width + 10;
		if (GUI.Button(drawRect2, "+"))
		{
			currentPitch += 0.1f;
		}

		drawRect2.x += drawRect.width;
		if (GUI.Button(drawRect2, "-"))
		{
			currentPitch -= 0.1f;
		}
	}

	static int ClampSoundId(int id, eSoundType type)
	{
		int max = MaxSoundId(type);
		int min = 1;
		// Keeps ids within 1..max, and a category whose max is 0 always yields 0. With NUM at 5,
		// max is 4, so typing 9 stores 4 and pressing - at 1 stays at 1.
		return (max == 0) ? 0 : Mathf.Clamp(id, min, max);
	}

	static int MaxSoundId(eSoundType type)
	{
		switch (type)
		{
		case eSoundType.BGM:
			return (int)SoundManager.eBgm.NUM - 1;
		case eSoundType.SE:
			return (int)SoundManager.eSe.NUM - 1;
		case eSoundType.JINGLE:
			return (int)SoundManager.eJingle.NUM - 1;
		case eSoundType.VOICE:
			return (int)SoundManager.eVoice.NUM - 1;
		default:
			return 0;
		}
	}
	
	static float currentPitch = 1f;
	static void PlaySound(int id, eSoundType type)
	{
		switch (type)
		{
		case eSoundType.BGM:
			SystemRoot.SoundManagerScript.BgmPlay((SoundManager.eBgm)id);
			break;
		case eSoundType.SE:
			// Only SE playback receives currentPitch.
			SystemRoot.SoundManagerScript.SePlay((SoundManager.eSe)id, currentPitch);
			break;
		case eSoundType.JINGLE:
			SystemRoot.SoundManagerScript.JinglePlay((SoundManager.eJingle)id);
			break;
		case eSoundType.VOICE:
			SystemRoot.SoundManagerScript.VoicePlay((SoundManager.eVoice)id);
			break;
		}
	}

	static void StopSound(int id, eSoundType type)
	{
		switch (type)
		{
		case eSoundType.BGM:
			SystemRoot.SoundManagerScript.BgmStop((SoundManager.eBgm)id, true);
			break;
		case eSoundType.SE:
			SystemRoot.SoundManagerScript.SeStop((SoundManager.eSe)id);
			break;
		case eSoundType.JINGLE:
			SystemRoot.SoundManagerScript.JingleStop((SoundManager.eJingle)id);
			break;
		case eSoundType.VOICE:
			SystemRoot.SoundManagerScript.VoiceStop((SoundManager.eVoice)id);
			break;
		}
	}

	static void cleanCache(){
		Caching.CleanCache ();
	}

	static void clearUserInfo(){
		PlayerPrefs.DeleteAll ();
	}

    static void makeCombineData(){
        // Requests the scene load, then destroys the objects named SystemRoot and DebugMenu.
        // GameObject.Find matches by name and returns only active objects.
        Application.LoadLevel("CombineMaster");
        GameObject systemroot = GameObject.Find("SystemRoot");
        Destroy(systemroot);
        GameObject debug = GameObject.Find("DebugMenu");
        Destroy(debug);
    }
}//class
