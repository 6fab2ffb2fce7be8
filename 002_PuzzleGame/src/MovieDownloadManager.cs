using System.Collections;
using System.IO;
using UnityEngine;

/// <summary>
/// Downloads the selected movie (GameCommon.MovieID) from GameCommon.MovieURLBase into
/// GameCommon.MovieDirectory, on the scene manager's coroutines.
/// </summary>
public class MovieDownloadManager
{
	public enum eResult
	{
		NONE = 0,		//!< ダウンロード中
		OK,				//!< 完了(ファイルあり)
		ERROR,			//!< 始められない
		DL_ERROR,		//!< ダウンロード失敗
		FILE_ERROR,		//!< 書き込み失敗
		STOP,			//!< 中止
	}

	private static MovieDownloadManager instance_ = null;
	public static MovieDownloadManager Instance
	{
		get
		{
			if (instance_ == null)
			{
				instance_ = new MovieDownloadManager();
			}
			return instance_;
		}
	}

	public eResult Result { get; private set; }

	private WWW www_ = null;
	private bool stop_ = false;

	/// <summary>
	/// 0 to 1 while downloading.
	/// </summary>
	public float Progress
	{
		get
		{
			if (Result == eResult.OK)
			{
				return 1f;
			}
			return (www_ != null) ? www_.progress : 0f;
		}
	}

	/// <summary>
	/// OK when the movie is already there (Result OK) or its download has started (Result NONE);
	/// ERROR when there is no movie to fetch or a download is running.
	/// </summary>
	public eResult Start()
	{
		string fileName = GameCommon.MovieFileName();
		if (www_ != null || string.IsNullOrEmpty(fileName))
		{
			Result = eResult.ERROR;
			return eResult.ERROR;
		}
		if (GameCommon.IsMovieFile(GameCommon.MovieFullPath()))
		{
			Result = eResult.OK;
			return eResult.OK;
		}
		Result = eResult.NONE;
		stop_ = false;
		SystemRoot.StartCoroutineBySceneManager(Download(GameCommon.MovieURLBase + fileName, GameCommon.MovieFullPath()));
		return eResult.OK;
	}

	public void Stop()
	{
		stop_ = true;
	}

	private IEnumerator Download(string url, string path)
	{
		www_ = new WWW(url);
		while (!www_.isDone && !stop_)
		{
			yield return null;
		}

		if (stop_)
		{
			Result = eResult.STOP;
		}
		else if (!string.IsNullOrEmpty(www_.error))
		{
			Result = eResult.DL_ERROR;
		}
		else
		{
			try
			{
				Directory.CreateDirectory(GameCommon.MovieDirectory());
				File.WriteAllBytes(path, www_.bytes);
				Result = eResult.OK;
			}
			catch (IOException)
			{
				Result = eResult.FILE_ERROR;
			}
		}
		www_.Dispose();
		www_ = null;
	}

	public void MovieDirectoryDelete()
	{
		if (Directory.Exists(GameCommon.MovieDirectory()))
		{
			Directory.Delete(GameCommon.MovieDirectory(), true);
		}
	}
}
