/*
 * Runs the startup scene as a per-frame state machine: it waits for the fade and a network
 * connection, does the server init, login, system-start and tips handshake, and shows a notice and
 * the terms of use to users without an id. It then downloads the master list CSV and every listed
 * file whose MD5 differs from the local copy, loads the asset bundles, and changes to the Logo
 * scene. phase_ picks the top-level step and subPhase_ the step inside it, read through a
 * different enum for each phase. Downloads run as coroutines that set isJsonLoad_ and
 * isDownLoadError, which update polls through DataDownloadInit. Dialog_ holds at most one dialog
 * at a time.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Security.Cryptography;
using System.Text;
using System.Collections.Generic;
using System.IO;  

public class SceneStartup : ManageObject
{
	//	フェードタイプ
	private static readonly FadeScreen.eType FadeType_ = FadeScreen.eType.BLACK;
	//	マスターリストファイル
	private static readonly String MASTER_FILE_LIST = "_MasterList.csv";
	//	マスターリストファイルパス
	private static readonly String MASTER_FILE_PATH = GameCommon.APPDATA_PATH;
	//	待ち時間
	private static readonly float WaitTime_ = 5.0f;		//5秒待って次の画面に遷移
	
	/// <summary>
	/// Reference point for GetUnixTime; subtracting it from a UTC time gives whole seconds since
	/// 1970-01-01.
	/// </summary>
	private static System.DateTime UNIX_EPOCH = new System.DateTime (1970, 1, 1, 0, 0, 0, 0);
	
//	PRIVATE
	//	MD5HASH作成
	private static String MakeMD5HashString( byte[] srcStr )
	{
	    // Turns each byte into two lowercase hex digits, so a 16-byte MD5 digest becomes a
	    // 32-character string comparable with the hashes stored in the master list.
	    StringBuilder sb = new StringBuilder();
		foreach (Byte b in srcStr)
		{
			sb.Append( b.ToString( "x2" ) );
		}
	    return sb.ToString();
	}

	//	パスが指定フォルダの中にあるか
	private static bool IsPathInsideFolder( String baseDir, String target )
	{
		// Both paths are made absolute, and the base gets a trailing separator so that a base of
		// "/data" does not match "/data2/x". The prefix test is ordinal and so case-sensitive; an
		// empty or null base means the current directory.
		String baseFull = Path.GetFullPath( String.IsNullOrEmpty( baseDir ) ? "." : baseDir );
		if (!baseFull.EndsWith( Path.DirectorySeparatorChar.ToString() ))
		{
			baseFull += Path.DirectorySeparatorChar;
		}
		String targetFull = Path.GetFullPath( target );
		return targetFull.StartsWith( baseFull, StringComparison.Ordinal );
	}

	//	文字列のMD5HASHを作成
	private static String CalcMD5HashFromString( String srcStr )
	{
		// Hashes the UTF-8 bytes of the string, so the same text always yields the same
		// 32-character hex digest.
		MD5 md5 = MD5.Create();
		byte[] srcBin = Encoding.UTF8.GetBytes( srcStr );
		return MakeMD5HashString( md5.ComputeHash( srcBin ) );
	}

	//	ファイルからMD5HASHを作成
	private static String CalcMD5HashFromFile( String path )
	{
		// The stream is read to its end for the hash and is closed by the using block even if
		// hashing throws.
		MD5 md5 = MD5.Create();
		using (FileStream fs = System.IO.File.OpenRead( path ))
		{
			return MakeMD5HashString( md5.ComputeHash( fs ) );
		}
	}

	//	指定の"_MasterList.csv"を調べて、CRCチェックをして住める場合はtrue
	private static bool CheckMasterList( String filename, String path )
	{
	    // Expects CSV lines of the form name,hash. The line whose first field is "*" carries the
	    // expected combined hash, and every other line names a file under path.
	    FileInfo fi = new FileInfo( path + "/" + filename );
		String md5Old = String.Empty;
		String md5New = String.Empty;
		using (StreamReader readStream = new StreamReader(fi.OpenRead(), Encoding.UTF8))
		{
			while (readStream.Peek() > -1)
			{
				String[] splitList = readStream.ReadLine().Split( new string[]{ "," }, StringSplitOptions.None );
				if (splitList[0] == "*")
				{
					md5Old = splitList[1];
				}
				else
				{
					// The hex hashes are appended in file order, so two files give a 64-character
					// string; reordering the list changes the combined hash.
					md5New += CalcMD5HashFromFile( path + splitList[0] );
				}
			}
		}
		// True only when the MD5 of the concatenated per-file hashes equals the "*" value; with no
		// "*" line md5Old stays empty and cannot match a 32-character hash.
		return (md5Old == CalcMD5HashFromString( md5New ));
	}

	// DL予定リストの作成 ------ ダウンロードをすべき最新ファイルリストの作成（動的データも含む）.
	// 現在のMasterDataからダウンロードを行う、ファイルリストを作成する.
	private String DownloadFileName = String.Empty;
	private String DownloadURL = String.Empty;
	/// <summary>
	/// Holds the write-failure text from NetJsonLoadStart until CreateDbDownloadErrorDialog shows
	/// it and clears it.
	/// </summary>
	private String DownloadSaveError = String.Empty;
	//ダウンロード予定予定ファイルリスト
	private System.Collections.ArrayList DOWNLOAD_FILE_LIST;	//ダウンロードすべきファイルのリスト
	/// <summary>
	/// Counts down as GetDownLoadFile hands out entries; DOWNLOAD_FILE_LIST_TOTAL keeps the
	/// original size.
	/// </summary>
	private int DOWNLOAD_FILE_LIST_COUNT;
	private int DOWNLOAD_FILE_LIST_TOTAL;
	private void MakeDownloadList (String filename, String path)
	{
		// Rebuilds DOWNLOAD_FILE_LIST from the downloaded master list. The "*" header and the
		// "crclist_iOS" entry are skipped, and a file is queued when it is missing locally or its
		// MD5 differs from the hash in the second column.
		FileInfo fi = new FileInfo( path + "/" + filename );
		String md5New = String.Empty;
		DOWNLOAD_FILE_LIST.Clear();
		using (StreamReader readStream = new StreamReader(fi.OpenRead(), Encoding.UTF8))
		{
			while (readStream.Peek() > -1)
			{
				bool download_flg = true;
				String[] splitList = readStream.ReadLine().Split( new string[]{ "," }, StringSplitOptions.None );	//ファイル名,MD5で分割し取得

				if (splitList[0].Equals("crclist_iOS"))
				{			// ios対策.
					continue;
				}

				if (splitList[0] == "*")
				{
					continue;
				}

				if(System.IO.File.Exists(path + "/" + splitList[0]))
				{	//ファイルがある場合
					md5New = CalcMD5HashFromFile( path+ "/" + splitList[0] );	//　現在のファイルのMD5を生成
					// For example, a local hash equal to the listed hash gives download_flg false,
					// and the file is kept as is.
					download_flg = (!(md5New.Equals(splitList[1])));		//　サーバ最新のMD5と、現在のファイルのMD5が一致していない時
				}else{	//ファイルがない場合
					download_flg = true;									//　とりあえずダウンロードだけをしておく
				}

				if (download_flg)
				{
					DOWNLOAD_FILE_LIST.Add(splitList[0]);	//ファイルリストの追加
				}
			}
		}
		// Both counters start at the list size; only the count is consumed, from the end of the
		// list.
		DOWNLOAD_FILE_LIST_COUNT = DOWNLOAD_FILE_LIST.Count;
		DOWNLOAD_FILE_LIST_TOTAL = DOWNLOAD_FILE_LIST.Count;
		// The tips progress total covers the data files plus the 8 bundle names in bundleList;
		// LoadCnt then rises once per finished download in DataDownloadInit.
		SystemRoot.TipsScript.StartTips(true, (DOWNLOAD_FILE_LIST_TOTAL + bundleList.Length), TipsManager.eTipsKind.Normal);
		SystemRoot.TipsScript.LoadCnt = 1;

		for(int i=0;i<DOWNLOAD_FILE_LIST.Count;i++)
		{
			string filename_tmp = (string)DOWNLOAD_FILE_LIST[i];
			// Only the first queued name containing ".zip" triggers the cleanup below, because the
			// loop breaks after handling it.
			if(0 > filename_tmp.IndexOf(".zip"))
				continue;
			string[] jsonlist = System.IO.Directory.GetFiles(GameCommon.APPDATA_PATH,"*.json");
			string[] txtlist = System.IO.Directory.GetFiles(GameCommon.APPDATA_PATH,"*.txt");

			for(int list=0;list<txtlist.Length;list++)
			{
				System.IO.File.Delete(txtlist[list]);
			}
			for(int list=0;list < jsonlist.Length;list++)
			{
				System.IO.File.Delete(jsonlist[list]);
			}
			string zipPath = GameCommon.APPDATA_PATH + filename_tmp;
			// The zip is deleted only when its full path resolves inside APPDATA_PATH, so a listed
			// name with ".." parts cannot remove files elsewhere.
			if (IsPathInsideFolder(GameCommon.APPDATA_PATH, zipPath))
			{
				System.IO.File.Delete(zipPath);
			}
			break;
		}
	}

	//	JSONなどダウンロード予定リストの前回アクセス確認
	private void CheckExistMasterFileList( String filename, String path )
	{//MasterListファイルを_old_としてコピーしておく
		// Keeps a copy of the current master list under an "_old_" prefix before a fresh download
		// overwrites it.
		if (System.IO.File.Exists( path + "/" + filename ))
		{
			if ( System.IO.File.Exists( path + "/_old_" + filename ) )
			{
				File.Delete( path + "/_old_" + filename );
			}
			// File.Copy without an overwrite flag throws when the target exists, which is why any
			// earlier copy is deleted first.
			File.Copy( path + "/" + filename, path + "/_old_" + filename );
		}
	}

	//	ダウンロード予定リストを最前回と比べて更新確認
	private bool CheckMasterFileList( String filename, String path )
	{
	    String path_old = path + "/_old_" + filename;
	    String path_new = path + "/" + filename;
		// The two defaults differ, so a missing file or a first line without a "*" header makes
		// the comparison false.
		String md5Old = "*old";
		String md5New = "*new";

		if (System.IO.File.Exists( path_old ))
		{
		    FileInfo fi = new FileInfo( path_old );
			using (StreamReader readStream = new StreamReader(fi.OpenRead(), Encoding.UTF8))
			{
				String[] splitList = readStream.ReadLine().Split( new string[]{ "," }, StringSplitOptions.None );
				if (splitList[0] == "*")
				{
					md5Old = splitList[1];
				}
			}
		}

		if (System.IO.File.Exists( path_new ))
		{
		    FileInfo fi = new FileInfo( path_new );
			using (StreamReader readStream = new StreamReader(fi.OpenRead(), Encoding.UTF8))
			{
				String[] splitList = readStream.ReadLine().Split( new string[]{ "," }, StringSplitOptions.None );
				if (splitList[0] == "*")
				{
					md5New = splitList[1];
				}
			}
		}
		// Only the first line of each file is read; true means the old and new lists carry the
		// same "*" hash.
		return (md5Old == md5New);
	}

	//	次のダウンロードファイルを返す
	private String GetDownLoadFile()
	{
		// Hands out entries from the end: with [a, b, c] and a count of 3 it returns c, b, a, then
		// null once the count drops below zero.
		if (--DOWNLOAD_FILE_LIST_COUNT < 0) return null;
		return (String)DOWNLOAD_FILE_LIST[DOWNLOAD_FILE_LIST_COUNT];
	}

	//	アセットバンドルにするもの．ここから取得する！
	private string[] bundleList =
	{
		"sound/se",
		"sound/jingle",
		"sound/voice",
		"sound/bgm/pzbgm_001",
		"sound/bgm/pzbgm_002",
		"sound/bgm/pzbgm_014",
		"sound/bgm/titlebgm_000",
		"sound/bgm/stagebgm_000"
	};

	/// <summary>
	/// The order must match eObject, since children are looked up by that enum's index (bg_b is
	/// BG_BLACK, option_a is WEBVIEW, and so on).
	/// </summary>
	private string[]  objectNameList =                  //使用しているもの
	{
		"bg_b",
		"option_a",
		"attention",
		"Camera"
	};
	
	private enum eObject
	{
		BG_BLACK = 0,
		WEBVIEW,
		ATTENTION,
		CAMERA,
	}
	
	private enum ePhase
	{
		SystemWait,
		Network,
		UpdateApp,
		Attention,
		Kiyaku,
		MstListCheck,
		OldListCheck,
		NetWork_ListDL,
		NetWork_ListDL_Wait,
		DataCheck,
		NetWork_DataDL,
		NetWork_DataDL_Wait,
		ZipInit,
		Assetbundle,
		NetWork_Error,
		NetWork_DL_Error,
		GoNextScene,
		End,
	}
	
	/// <summary>
	/// Top-level step of the startup flow, advanced once per update call.
	/// </summary>
	private ePhase phase_;
	/// <summary>
	/// Step inside the current phase. Each sub-procedure casts it to its own enum, so it must be
	/// reset with ChangePhase except where a jump deliberately keeps it.
	/// </summary>
	private int subPhase_;
	private ObjectWebView kiyaku_;
	/// <summary>
	/// The one open dialog. Every creator destroys the previous instance before storing a new one.
	/// </summary>
	private CommonDialog Dialog_;
	
	public override void initialize()
	{
		// Must run before any getChildObject call, because the lookups below rely on this list.
		setChildObjectList(objectNameList);
		getChildObject((int)eObject.BG_BLACK).SetActive(true);
		phase_ = ePhase.SystemWait;
		subPhase_ = 0;
		DOWNLOAD_FILE_LIST = new System.Collections.ArrayList();
		GameCommon.MovieClear();

		//	まずはアセット系クリア
		SystemRoot.AssetManagerScript.ClearAsset(true);

		SystemRoot.SetLoadingObjectActive(false);

		Common.Flag.Remove(14);

		SystemRoot.SceneManagerScript.CockpitManager.UpdateDialogPhaseReset();

		SystemRoot.SoundManagerScript.BgmStopAll();
	}
	
	
	public override void update()
	{
		switch(phase_)
		{
		case ePhase.SystemWait:
			// Reachability is checked only after the scene fade has finished. Entering Network
			// keeps subPhase_ as it is, so a retry can resume NetProc at a chosen step.
			if (!SystemRoot.SceneManagerScript.isFade())
			{
				switch (Application.internetReachability)
				{
				case NetworkReachability.NotReachable:// X
					CreateNetworkErrorDialog();
					phase_ = ePhase.NetWork_Error;
					break;
				case NetworkReachability.ReachableViaCarrierDataNetwork:// 3G/4g
					phase_ = ePhase.Network;
					break;
				case NetworkReachability.ReachableViaLocalAreaNetwork:// Wi-Fi
					phase_ = ePhase.Network;
					break;
				}
			}
			break;
		
		//	通信処理
		case ePhase.Network:
			NetProc();
			break;
		
		case ePhase.UpdateApp:
			UpdateApp();
			break;
		
		//	注意事項表示
		case ePhase.Attention:
			AttentionProc();
			break;

		//	利用規約表示
		case ePhase.Kiyaku:
			KiyakuProc();
			break;

		//	DL予定リストを確認
		case ePhase.MstListCheck:
			CheckExistMasterFileList(MASTER_FILE_LIST, MASTER_FILE_PATH);
			ChangePhase(ePhase.NetWork_ListDL);
			break;
		
		//	マスタリストのダウンロード
		case ePhase.NetWork_ListDL:
			SetDownloadFileName(MASTER_FILE_LIST);// ダウンロードファイル名を設定
			// The master list is fetched from the URL sent in the system-start response, which
			// NetProc must have received first.
			SetDownloadURL(SystemRoot.Network_Ctrl_.paramReceiveSystemStart.system.url_master_json);// ダウンロード URLを設定
			SystemRoot.SceneManagerScript.StartCoroutine(NetJsonLoadStart());	//ダウンロード開始
			ChangePhase(ePhase.NetWork_ListDL_Wait);
			break;
		
		case ePhase.NetWork_ListDL_Wait:
			// Stays in this phase until the coroutine sets isJsonLoad_; the error flag is cleared
			// here so that the next download starts clean.
			if (DataDownloadInit())
			{
				if (!isDownLoadError)
				{
					ChangePhase(ePhase.DataCheck);
				}
				else
				{
					isDownLoadError = false;
					CreateDbDownloadErrorDialog(); // ダウンロードエラー発生
					ChangePhase(ePhase.NetWork_DL_Error);
				}
			}
			break;
		
		case ePhase.DataCheck:
			MakeDownloadList(MASTER_FILE_LIST, MASTER_FILE_PATH);
			ChangePhase(ePhase.NetWork_DataDL);
			break;

		case ePhase.NetWork_DataDL:	//ダウンロードリストがある場合はダウンロード開始
			// Each pass downloads one file and waits, then comes back here; a null result means
			// the queue is empty and asset loading begins.
			String fileName = GetDownLoadFile();
			if (fileName != null)
			{
				SetDownloadFileName( fileName );
				SetDownloadURL(SystemRoot.Network_Ctrl_.paramReceiveSystemStart.system.url_master_json);	//設定したいURLはここで先に変えないといけない
				SystemRoot.SceneManagerScript.StartCoroutine(NetJsonLoadStart());	//ダウンロード
				ChangePhase(ePhase.NetWork_DataDL_Wait);
			}else{
				ChangePhase(ePhase.ZipInit);
			}
		break;
		
		case ePhase.NetWork_DataDL_Wait:
			if (DataDownloadInit())
			{
				if (!isDownLoadError)
				{
					ChangePhase(ePhase.NetWork_DataDL);
					isDownLoadError = false;
				}
				else
				{
					isDownLoadError = false;
					SystemRoot.TipsScript.StopTips();
					CreateDbDownloadErrorDialog(); // ダウンロードエラー発生
					ChangePhase(ePhase.NetWork_DL_Error);
				}
			}
			break;
		
		case ePhase.ZipInit:
			DownloadFileName = "db.zip";
			ChangePhase(ePhase.Assetbundle);
			break;
		
		//	AssetBundle
		case ePhase.Assetbundle:
			AssetbundleProc();
			break;

		case ePhase.NetWork_DL_Error:
			DbDownloadError();
			break;
		
		case ePhase.GoNextScene:
			// Waits for the tips display to report that it has ended before changing scenes.
			if (SystemRoot.TipsScript.IsEnd) GoNextScene();
			break;
		
		case ePhase.End:
			requestEnd();
			break;
		case ePhase.NetWork_Error:
			NetWorkErrorDialog();
			break;
		}
	}
	
	public override bool isEnd() { return base.isEnd(); }
	public override void release()
	{
		// kiyaku_ exists only if the terms step was reached.
		if (kiyaku_ != null) kiyaku_.RemoveManage();
		base.release();
	}
	
//	PRIVATE
	private enum eNetPhase
	{
		SystemInit,
		SystemInitWait,
		SystemInit_RetryInit,
		SystemInit_RetryWait,
		Login,
		LoginWait,
		SystemStart,
		SystemStartWait,
		TipsInit,
		TipsWait,
		ServiceEnd,
		End,
	}

	private readonly string[] ACCESS_TYPE = { "http://", "https://" };
	
	private void NetProc()
	{
		switch ((eNetPhase)subPhase_)
		{
		case eNetPhase.SystemInit:
			PushNotificationManager.Instance.ClearNotification();
			// On a normal run SystemInitWait then steps into SystemInit_RetryInit, which sends
			// SystemInit again, and SystemInit_RetryWait reads the config list from that reply.
			SystemRoot.Network_Ctrl_.SystemInit(Network_Mng.Instance.GetClientVersion());
			++subPhase_;
			break;
		case eNetPhase.SystemInitWait:
			if (GameCommon.ServiceType == GameCommon.eServiceType.ServerRemoval)
			{
				subPhase_ = (int)eNetPhase.ServiceEnd;
			}
			else
			{
				if (SystemRoot.Network_Ctrl_.NetworkConnect_END())
				{
					// The API base URL is built from the init reply before login, and every later
					// request depends on it.
					Network_Mng.Instance.ServerURL = ACCESS_TYPE[SystemRoot.Network_Ctrl_.paramReceiveSystemInit.recvSystemInit.access_type] + SystemRoot.Network_Ctrl_.paramReceiveSystemInit.recvSystemInit.api_path;
					++subPhase_;
					
					//	GoogleAnalytics
					int firstInstallGoogle = PlayerPrefs.GetInt("FIRST_INSTALL_GOOGLE", 0);
					// The key is stored as 1 after the first successful init, so the first-launch
					// event is logged once per install.
					if(firstInstallGoogle == 0)
					{
						GoogleAnalyticsManager.Instance.LogEvent("インストール", "起動", "初回起動");
						PlayerPrefs.SetInt("FIRST_INSTALL_GOOGLE", 1);
						PlayerPrefs.Save();
					}
				}
			}
		break;
		
		case eNetPhase.SystemInit_RetryInit:
			SystemRoot.Network_Ctrl_.SystemInit(Network_Mng.Instance.GetClientVersion());
			++subPhase_;
			break;
		
		case eNetPhase.SystemInit_RetryWait:
			if (SystemRoot.Network_Ctrl_.NetworkConnect_END())
			{
				//	configフラグ対応
				Common.Flag.Remove(15);	//	シリアルコード
					
				// Flag 15 was removed just above, so it stays off unless the list turns it on.
				// Unknown ids leave flag at -1 and are ignored.
				if(SystemRoot.Network_Ctrl_.paramReceiveSystemInit.recvSystemInit.config_list != null)
				{
					for(int i = 0; i < SystemRoot.Network_Ctrl_.paramReceiveSystemInit.recvSystemInit.config_list.Count; ++i)
					{
						int flag = -1;
						EConfigFlag cofflag = (EConfigFlag)SystemRoot.Network_Ctrl_.paramReceiveSystemInit.recvSystemInit.config_list[i].id;
						int sw = SystemRoot.Network_Ctrl_.paramReceiveSystemInit.recvSystemInit.config_list[i].sw;

						switch(cofflag)
						{
							case EConfigFlag.eSERIALCODE:
							//	シリアルコード
							flag = 15;
							break;
						
							case EConfigFlag.eFACEBOOK:
							//	Facebook
							GameCommon.IsFacebookPost = (sw == 1)? true : false;
							break;
						
							case EConfigFlag.eTAPJOY:
							//	TapON
							flag = 25;
							break;

							case EConfigFlag.eEnablePurchase:
							// 課金停止
							GameCommon.IsPurchaseStop = (sw == 1)? false : true;
							break;
						}
					
	 					
						// A mapped flag is set when sw is 1 and cleared for any other value.
						if (flag > -1)
						{
							if (sw == 1)
								Common.Flag.Set( flag );
							else
								Common.Flag.Remove( flag );
						}
					}
				}
					
				++subPhase_;
			}
			break;
		
		case eNetPhase.Login:
			SystemRoot.Network_Ctrl_.UserStartLogin();
			++subPhase_;
			break;
		
		case eNetPhase.LoginWait:
			if (SystemRoot.Network_Ctrl_.NetworkConnect_END())
			{
				SystemRoot.SoundManagerScript.SetVolume();
				SystemRoot.SoundManagerScript.ChangeVolume();
				// A service in its repayment period jumps to ServiceEnd instead of continuing to
				// system start.
				if (GameCommon.ServiceType == GameCommon.eServiceType.RepaymentPeriod)
				{
					subPhase_ = (int)eNetPhase.ServiceEnd;
				}
				else
				{
					++subPhase_;
				}
			}
		break;
		
		case eNetPhase.SystemStart:
			SystemRoot.Network_Ctrl_.SystemStart();
			++subPhase_;
			break;
		
		case eNetPhase.SystemStartWait:
			if (SystemRoot.Network_Ctrl_.NetworkConnect_END())
			{
				++subPhase_;
			}
		break;
		
		case eNetPhase.TipsInit:
			SystemRoot.Network_Ctrl_.TutorialTipsListAll();
			++subPhase_;
			break;
		
		case eNetPhase.TipsWait:
			if (SystemRoot.Network_Ctrl_.NetworkConnect_END())
			{
				SystemRoot.TipsScript.SetTipsList();
				// Jumps past ServiceEnd straight to End, which moves on to UpdateApp.
				subPhase_ = (int)eNetPhase.End;
			}
		break;
		
		case eNetPhase.ServiceEnd:
			// Waits until the scene manager accepts a change, then leaves for the Logo scene;
			// phase End makes update call requestEnd.
			if (SystemRoot.SceneManagerScript.IsChangeSceneOK())
			{
				SystemRoot.SceneManagerScript.sendMessage(SceneManager.eSendMessage.ChangeScene, define.eScenes.Logo);
				phase_ = ePhase.End;
			}
		break;
		
		case eNetPhase.End:
			ChangePhase(ePhase.UpdateApp);
			break;
		}
	}

	//
	private enum eUpdateAppPhase
	{
		Init,
		End,
	}
	private void UpdateApp()
	{
		switch ((eUpdateAppPhase)subPhase_)
		{
		// Init only spends one frame before End chooses the next phase.
		case eUpdateAppPhase.Init:
			++subPhase_;
			break;
		
		case eUpdateAppPhase.End:
			// A user id below 1 sends the flow through the notice and the terms; any other id goes
			// straight to the master list check.
			if (UserInfo.Id < 1)
			{
				ChangePhase(ePhase.Attention);
			}
			else
			{
				ChangePhase(ePhase.MstListCheck);
			}
			break;
		}
	}

	//	注意事項表示用
	private enum eAttentionPhase
	{
		FadeIn,
		FadeInWait,
		Wait,
		FadeOut,
		FadeOutWait,
		End,
	}
	private float waitTime_;
	private void AttentionProc()
	{
		switch ((eAttentionPhase)subPhase_)
		{
		case eAttentionPhase.FadeIn:
			getChildObject((int)eObject.ATTENTION).SetActive(true);
			FadeIn(0.5f);
			++subPhase_;
			break;
		
		case eAttentionPhase.FadeInWait:
			if (IsFade()) break;
			++subPhase_;
			break;
		
		case eAttentionPhase.Wait:
			// Advances after a touch or once more than 5 seconds have accumulated across frames.
			waitTime_ += Time.deltaTime;
			if (InputManager.isTouch() || waitTime_ > WaitTime_)	++subPhase_;
			break;
		
		case eAttentionPhase.FadeOut:
			FadeOut(0.5f);
			++subPhase_;
			break;
		
		case eAttentionPhase.FadeOutWait:
			if (IsFade()) break;
			getChildObject((int)eObject.ATTENTION).SetActive(false);
			++subPhase_;
			break;
		
		case eAttentionPhase.End:
			// Users with an id skip the terms of use and go to the master list check.
			if (UserInfo.Id < 1)	ChangePhase(ePhase.Kiyaku);
			else					ChangePhase(ePhase.MstListCheck);
			break;
		}
	}

	//判定・ダウンロード開始
	private IEnumerator NetJsonLoadStart()
	{
		// ダウンロード開始時刻をURLにつける
		System.DateTime targetTime = Common.nowServerTime;	//現在時刻
		// The current server time in Unix seconds is appended as a query string, so each request
		// URL differs.
		long unixTime = GetUnixTime(targetTime);	//time_t_型に変換

		string dmystr = unixTime.ToString();
		string dlurl = DownloadURL + "/" + DownloadFileName;
		WWW www = new WWW(dlurl + "?" + dmystr);

		// Yields once per frame until the request completes.
		while( !www.isDone ){
			yield return null;
		}

		// An empty error string means success; any other value marks the download as failed
		// without writing a file.
		if(!(string.IsNullOrEmpty(www.error))){
			//ダウンロードエラーが発生した場合
			isDownLoadError = true;
		}else{
			//正常にファイルを受信ができた場合
			if (!Directory.Exists(GameCommon.APPDATA_PATH)){
				Directory.CreateDirectory(GameCommon.APPDATA_PATH);
			}
			// GetFileName keeps only the last URL segment, so the file is saved directly under
			// APPDATA_PATH by name.
			string saveFilePath = System.IO.Path.GetFileName(dlurl);
			try{
				File.WriteAllBytes(GameCommon.APPDATA_PATH + saveFilePath, www.bytes);
			} catch(System.IO.IOException er){
				DownloadSaveError = GameCommon.NETWORK_DB_DL_WRITE_ERROR_MSG + "\n" + er.Message;
				isDownLoadError = true;
			}
		}
		// Set on both success and failure; update learns of the result through DataDownloadInit
		// and isDownLoadError.
		isJsonLoad_ = true;
		yield break;
	} 
	//	タイムスタンプを作成
	public static long GetUnixTime(System.DateTime targetTime)	//time_t_型の時刻を返す
	{
		//世界標準時に変換
		targetTime = targetTime.ToUniversalTime();
		// Example: 1970-01-02 00:00 UTC gives 86400. Fractions of a second are truncated by the
		// cast.
		return (long)(targetTime - UNIX_EPOCH).TotalSeconds;
	}
	
	//通信エラー
	private void NetWorkErrorDialog () {
		// While the dialog is open nothing happens; once it is closed the flow restarts at
		// SystemWait with subPhase_ unchanged.
		if (Dialog_.isOpen())	return;
		phase_ = ePhase.SystemWait;// 通信の待機フェーズに戻る
	}

	//データベースDL　ダウンロードError
	private void CreateDbDownloadErrorDialog() {
		//	すでにダイアログが出ていたら終了させる
		if (Dialog_ != null) {
			Dialog_.Destroy();
			Dialog_ = null;
		}
		
		GameObject go = NGUITools.AddChild( getGameObject(), Resources.Load("Prefabs/common_dialog/common_dialog") as GameObject );
		Transform[] transform_list = go.GetComponentsInChildren<Transform>(true);
		foreach (Transform tra in transform_list)
		{
			// Every child takes the fade screen's layer, so the dialog is drawn by the same camera
			// as the fade.
			tra.gameObject.layer = SystemRoot.SceneManagerScript.getFadeScreenObject().gameObject.layer;
		}

		// A stored write-failure message takes priority and is cleared once used; otherwise the
		// generic download error text is shown.
		string mess = DownloadSaveError;
		if (mess.Length <= 0) {
			mess = GameCommon.NETWORK_DB_DL_ERROR_MSG;
		}else{
			DownloadSaveError = String.Empty;
		}
		
		Dialog_ = go.GetComponent<CommonDialog>();
		Dialog_.Init(String.Empty, mess, String.Empty, String.Empty, GameCommon.NETWORK_DB_DL_ERROR_CLOSE_MSG, true);
		Dialog_.Type = CommonDialog.eType.CLOSE_ONLY;
		// These values are above the 10001 depth and sorting order 10 used by
		// CreateCommonDialogClose, so this dialog draws over those.
		Dialog_.GetComponent<UIPanel>().depth = 20001;
		Dialog_.SetSortingOrder(100);
	}
	
	//データベースDL　Error後の処理
	private void DbDownloadError() {
		if (Dialog_) {
			bool is_end_ = false;
			// Only a CLOSE result ends the error state; any other result keeps polling.
			if (Dialog_.Result == CommonDialog.eResult.CLOSE) {
				is_end_ = true;
				ChangePhase(ePhase.SystemWait);
			}
			if (is_end_) {
				Dialog_.Destroy();
				Dialog_ = null;
				// Set after ChangePhase, which had reset it to 0, so that the next Network phase
				// resumes at the SystemInit retry instead of the first init.
				subPhase_ = (int)eNetPhase.SystemInit_RetryInit;
			}
		}
	}

	//利用規約表示
	private enum eKiyakuPhase
	{
		Init = 0,
		FadeIn,
		FadeInWait,
		Setup,
		Wait,
		DialogWait,
		FadeOut,
		FadeOutWait,
		Quit,
		NetworkErrorDialog, //ネットワーク切断エラーの時にエラーダイアログの表示
		NetworkError,
		End,
	}
	private void KiyakuProc()
	{
		switch ((eKiyakuPhase)subPhase_)
		{
		case eKiyakuPhase.Init:
			kiyaku_ = new ObjectWebView();
			kiyaku_.offsetButtonId = 0;
			kiyaku_.setupObject(define.eManages.DECO_WEBVIEW, getChildObject((int)eObject.WEBVIEW));
			++subPhase_;
			break;
		
		case eKiyakuPhase.FadeIn:
			FadeIn(0.5f);
			++subPhase_;
			break;
		
		case eKiyakuPhase.FadeInWait:
			if (IsFade()) break;
			// IsNetworkEnable opens its own dialog when offline, and the NetworkErrorDialog step
			// then replaces it.
			if (IsNetworkEnable())
				++subPhase_;
			else
				subPhase_ = (int)eKiyakuPhase.NetworkErrorDialog;
			break;
		
		case eKiyakuPhase.Setup:
			kiyaku_.ButtonResultReset();
			// YES_NO buttons are shown for the terms page at the URL held in the user options.
			kiyaku_.SetActive(ObjectWebView.eButtonType.YES_NO, "利用規約", UserInfo.Option.KiyakuURL, true);
			++subPhase_;
			break;
		
		case eKiyakuPhase.Wait:
			if (!kiyaku_.isEnd()) break;
			// Agreeing deletes PlayerPrefs and the room model data before continuing; declining
			// shows a notice and then quits.
			if (kiyaku_.ButResult == ObjectWebView.eButtonResult.YES)
			{
				// PlayerPrefs to delete.
				Common.PlayerPrefsDelete();
				// ModelFile clear.
				ObjectModelChange.DeleteRoomData();
				
				if (IsNetworkEnable())
					subPhase_ = (int)eKiyakuPhase.FadeOut;
				else
					subPhase_ = (int)eKiyakuPhase.NetworkErrorDialog;
			}
			else
			{
				// 同意しない旨のダイアログ表示
				CreateCommonDialog("利用規約に同意しないと\r\nゲームプレイすることができません。");
				++subPhase_;
			}
			break;
		
		case eKiyakuPhase.DialogWait:
			// The app quits only after the user has closed the notice.
			if (Dialog_.isOpen())
				break;
			subPhase_ = (int)eKiyakuPhase.Quit;	// アプリ終了
			break;
		
		case eKiyakuPhase.FadeOut:
			FadeOut(0.5f);
			++subPhase_;
			break;
		
		case eKiyakuPhase.FadeOutWait:
			if (IsFade()) break;
			subPhase_ = (int)eKiyakuPhase.End;
			break;

		case eKiyakuPhase.Quit:
			Application.Quit();
		break;
		case eKiyakuPhase.NetworkErrorDialog:
			CreateNetworkErrorDialog();
			++subPhase_;
		break;
		case eKiyakuPhase.NetworkError:
			if(Dialog_ != null)
			{
				// Any result other than NON closes the dialog and returns to FadeInWait, which
				// checks the network again.
				if(Dialog_.Result != CommonDialog.eResult.NON)
				{
					Dialog_.Destroy();
					Dialog_ = null;
					subPhase_ = (int)eKiyakuPhase.FadeInWait;
				}
			}
			break;
		
		case eKiyakuPhase.End:
			ChangePhase(ePhase.MstListCheck);
			break;
		}
	}

	//	利用規約WebView中にボタンイベントを受け取る
	public override void receiveButtonMessage(int sceneId, int buttonId, int subId)
	{
		// Button events are forwarded only while the terms web view is visible.
		if (kiyaku_ != null && kiyaku_.IsVisivle())
		{
			kiyaku_.receiveButtonMessage(sceneId, buttonId, subId);
		}
	}

	//	共通遷移関数
	private void FadeIn(float tm = 0.5f) { SystemRoot.FadeScript.FadeIn(tm, FadeType_, true); }
	private void FadeOut(float tm = 0.5f) { SystemRoot.FadeScript.FadeOut(tm, FadeType_, true); }
	private bool IsFade() { return SystemRoot.FadeScript.isFade; }

	//	フェーズ変更
	private void ChangePhase(ePhase phase)
	{
		// Resets subPhase_ because the new phase reads it through its own enum starting at 0.
		phase_ = phase;
		subPhase_ = 0;
	}
	
	
	//	オリジナルシーンへの遷移をおこなう
	private void GoNextScene()
	{
		Message.Instance.ClearAll();
		MasterData.LoadAll();
		
		if (UserInfo.Id > 0)
		{
			SystemRoot.SceneManagerScript.sendMessage(SceneManager.eSendMessage.ChangeScene, define.eScenes.Logo);
		}
		else
		{
			SystemRoot.SceneManagerScript.sendMessage(SceneManager.eSendMessage.ChangeScene, define.eScenes.Logo);
		}
		phase_ = ePhase.End;
	}
	
	//	
	private enum eAssetbundlePhase
	{
		Init = 0,
		Wait,
		End,
	}
	
	//	
	private void AssetbundleProc()
	{
		// Init queues the manifest and the bundle list once; Wait polls until both the asset
		// requests and the tips loading report completion.
		switch((eAssetbundlePhase)subPhase_)
		{
			case eAssetbundlePhase.Init:
			initAssetbundle();
			++subPhase_;
			break;
			
			case eAssetbundlePhase.Wait:
			// LoadだけTipsManager側(Update)内で行っています。
			if(!SystemRoot.AssetManagerScript.IsRequestEndAll()){ break; }
			if(!SystemRoot.TipsScript.IsLoadEnd()){ break; }
			++subPhase_;
			break;
			
			case eAssetbundlePhase.End:
			// SE・Jingle以外削除
			SystemRoot.AssetManagerScript.ClearAsset(AssetManager.eAssetType.BGM);
			// Tips are stopped here, after the BGM assets are released, and before the scene
			// change.
			SystemRoot.TipsScript.StopTips();
			ChangePhase(ePhase.GoNextScene);
			break;
		}
	}
	
	private void initAssetbundle()
	{
		//	ManifestのAssetBundle
		SystemRoot.AssetManagerScript.initManifest();
		
		//	AssetBundleデータを作成
		SystemRoot.AssetManagerScript.AssetBandleDataLoad(bundleList, false);
	}
	
	
	/// <summary>
	/// Wi-Fi or carrier data counts as connected. Offline also opens a common dialog, and any other
	/// value returns false without one.
	/// </summary>
	private bool IsNetworkEnable()
	{
		switch (Application.internetReachability)
		{
		case NetworkReachability.NotReachable:
			CreateCommonDialog("ネットワークに接続できませんでした。");
			return false;
		case NetworkReachability.ReachableViaCarrierDataNetwork:
				return true;
		case NetworkReachability.ReachableViaLocalAreaNetwork:
				return true;
		default:
			return false;
		}
	}

	private void CreateCommonDialog(string mes)
	{
		//	存在したら一旦削除しておく
		if (Dialog_ != null) Dialog_.Destroy();
		
		// Uses the scene object's own layer, unlike the error dialogs, which take the fade
		// screen's layer.
		Dialog_ = CreateCommonDialogClose(String.Empty, mes, getGameObject(), true, getGameObject().layer);
		GameCommon.ResizeDialog(Dialog_, GameCommon.eDialogSizeType.Default);
	}
	
	//	共通ダイアログ生成処理
	private CommonDialog CreateCommonDialogClose(string title, string mes, GameObject parent, bool isSkip, int layer = -1)
	{
		GameObject go = NGUITools.AddChild( parent, Resources.Load("Prefabs/common_dialog/common_dialog") as GameObject );

		// A negative layer leaves the prefab's layers unchanged.
		if (layer > -1)
		{
			Transform[] transform_list = go.GetComponentsInChildren<Transform>(true);
			foreach (Transform tra in transform_list)
			{
				tra.gameObject.layer = layer;
			}
		}
		
		CommonDialog dialog = go.GetComponent<CommonDialog>();
		dialog.Init(title, mes, String.Empty, String.Empty, "閉じる", isSkip);
		// A close-only dialog whose button text is "閉じる"; the caller owns it and must destroy it.
		dialog.GetComponent<UIPanel>().depth = 10001;
		dialog.SetSortingOrder(10);
		
		return dialog;
	}

	private void CreateNetworkErrorDialog()
	{
		//	存在したら一旦削除しておく
		if (Dialog_ != null) {
			Dialog_.Destroy();
			Dialog_ = null;
		}
		
		GameObject go = NGUITools.AddChild( getGameObject(), Resources.Load("Prefabs/common_dialog/common_dialog") as GameObject );

		// Same layer and depth handling as the download error dialog, but with the compact
		// close-only type.
		Transform[] transform_list = go.GetComponentsInChildren<Transform>(true);
		foreach (Transform tra in transform_list)
		{
			tra.gameObject.layer = SystemRoot.SceneManagerScript.getFadeScreenObject().gameObject.layer;
		}

		Dialog_ = go.GetComponent<CommonDialog>();

		Dialog_.Init(GameCommon.NETWORK_ERROR_TITLE_MSG, GameCommon.NETWORK_ERROR_MSG, String.Empty, String.Empty, GameCommon.NETWORK_ERROR_BUT_MSG, true);
		Dialog_.Type = CommonDialog.eType.CLOSE_ONLY_MINI;
		Dialog_.GetComponent<UIPanel>().depth = 20001;
		Dialog_.SetSortingOrder(100);
	}

	/// <summary>
	/// Written by the NetJsonLoadStart coroutine and read and cleared by update through
	/// DataDownloadInit.
	/// </summary>
	private bool isJsonLoad_;
	private bool isDownLoadError;

	// データDL初期化.
	private bool DataDownloadInit()
	{
		// Returns true once per finished download, clearing the flag so that the same completion
		// is not counted twice, and advances the tips load counter.
		if (isJsonLoad_)
		{
			SystemRoot.TipsScript.LoadCnt++;
			isJsonLoad_ = false;	//ロード完了確認フラグの初期化
			return true;
		}
		return false;
	}

	// ダウンロードファイル名を設定
	private void SetDownloadFileName(String filename)
	{
		DownloadFileName = filename;
	}

	// ダウンロードURLを設定
	private void SetDownloadURL(String url)
	{
		DownloadURL = url;
	}
}
