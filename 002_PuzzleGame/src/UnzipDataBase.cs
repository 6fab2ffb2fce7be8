/*
 * Extracts entries from zip archives in the app data folder into that same folder, using one
 * shared ZipFile handle guarded by a lock. Each public method reopens the archive through
 * UnZipBundleFileInit, which first disposes any handle left open. UnZipFile pulls one named entry,
 * as JsonLoad.Load does for absent .json files. AllUnZip extracts everything, AllUnZipEx extracts
 * only entries not yet on disk, and GetFileList lists entry names containing a keyword.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using Ionic.Zip;

public static class UnzipDataBase
{
    /// <summary>
    /// Shared by every method. UnZipFile and AllUnZipEx dispose it after use, while GetFileList and
    /// AllUnZip leave it open until the next init.
    /// </summary>
    private static ZipFile zip_ = null;
    /// <summary>
    /// Serializes use of zip_ across callers.
    /// </summary>
    private static UnityEngine.Object thisLock = new UnityEngine.Object();
	//登録
	public static void UnZipBundleFileInit(string DlFileName)
	{
		if( zip_!=null )
		{
			zip_.Dispose();
			zip_ = null;
		}
		// The name is appended directly to APPDATA_PATH, so it must be a file name relative to
		// that folder.
		zip_ = new ZipFile(GameCommon.APPDATA_PATH+DlFileName);
	}


    // とりあえずfileName1個だけ解凍できるようにする
    // とりあえずタイトル画面で呼ばれることを想定
    public static void UnZipFile(string fname, string zipFileName = "db.zip")
    {
    	bool bFound = false;
		lock (thisLock)
		{
		    // 情報を取ってくる
	        UnZipBundleFileInit(zipFileName);
	        //
	        foreach (ZipEntry entry in zip_)
	        {
	            // Exact, case-sensitive match on the entry's path inside the archive; no match
	            // extracts nothing and raises no error.
	            if (fname == entry.FileName)
	            {
	                entry.Extract(GameCommon.APPDATA_PATH, ExtractExistingFileAction.OverwriteSilently);
	                // 凍結解除を行ったで消しておく、作業用圧縮データから消しておく。
	                zip_.RemoveEntry(fname);
	                bFound = true;
	                break;
	            }
	        }
	        //
	        zip_.Dispose();
	        zip_ = null;
		}
    }

    static public List<string> GetFileList(string zipFileName, string keyword)
    {
        List<string> r_data = new List<string>();
		lock (thisLock)
		{
			// 情報を取ってくる
    	    UnZipBundleFileInit(zipFileName);
	       	//
	        foreach (string flist in zip_.EntryFileNames)
	        {
	            // Substring match, e.g. keyword "card" selects both "card_a.json" and
	            // "mycard.json".
	            if (!flist.Contains(keyword))
	                continue;
	            //
	            r_data.Add(flist);
	        }
	    }
        return r_data;
    }
    public static string AllUnZip(string fileName)
    {
		System.Diagnostics.Stopwatch s = new System.Diagnostics.Stopwatch();
        s.Start();

		string excString = string.Empty;
		lock (thisLock)
		{
			// 情報を取ってくる
    	    UnZipBundleFileInit(fileName);
			
			//dbファイルを上書き保存
			try
			{
				// Existing files are overwritten. Only a ZlibException is caught and its message
				// returned; an empty string means success.
				zip_.ExtractAll(GameCommon.APPDATA_PATH,ExtractExistingFileAction.OverwriteSilently);
			}
			catch(Ionic.Zlib.ZlibException exc)
			{
				excString = exc.Message; 
			}
		}

        s.Stop();

        return excString;
    }

    public static string AllUnZipEx(string fileName)
    {
        System.Diagnostics.Stopwatch s = new System.Diagnostics.Stopwatch();
        s.Start();

        string excString = string.Empty;
        string[] entryList = null;

		lock (thisLock)
		{
			// 情報を取ってくる
    	    UnZipBundleFileInit(fileName);
        
	        // Entry names are copied under the lock, so the loop below does not hold it between
	        // entries.
	        entryList = new string[zip_.EntryFileNames.Count];
	        zip_.EntryFileNames.CopyTo(entryList, 0);
	    }

        for (int i = 0; i < entryList.Length;i++)
        {
            string fileName_ = entryList[i];
           // Entries already on disk are skipped, so a rerun extracts only what is still absent.
           if ( System.IO.File.Exists(GameCommon.APPDATA_PATH + fileName_) ) continue;
           
           lock (thisLock)
           {
	           // 情報を取ってくる
    	       UnZipBundleFileInit(fileName);
        
	            foreach (ZipEntry entry in zip_)
	            {
	                if (fileName_ == entry.FileName)
	                {
						//dbファイルを上書き保存
						try
						{
		                	entry.Extract(GameCommon.APPDATA_PATH, ExtractExistingFileAction.OverwriteSilently);
							//作業用圧縮データから展開済みのデータを消す。
		                	zip_.RemoveEntry(fileName_);
						}
						catch(Ionic.Zlib.ZlibException exc)
						{
							excString = exc.Message; 
							// On a ZlibException the loop moves on to the next entry. The returned
							// string holds the last error message, or is empty when none occurred.
							break;
						}
	                    break;
	                }
	            }
	            //
	            zip_.Dispose();
	            zip_ = null;
			}
        }

        s.Stop();

        return excString;
    }
}
