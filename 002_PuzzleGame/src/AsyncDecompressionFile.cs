/*
 * Decompresses one archive path on a background thread. Start resets the state and launches
 * ThreadWork. ThreadWork unzips through UnzipDataBase.AllUnZipEx only when no file exists at the
 * path. It then sets IsComplete and passes the error text, which stays empty when the unzip step
 * was skipped, to the optional callback.
 */
using System;
using System.IO;
using System.Threading;

/// <summary>
/// 非同期で解凍する
/// </summary>
public class AsyncDecompressionFile
{
    public delegate void Callback(string result);

    private Thread m_Thread;
    private string m_sError;
    private bool m_bComplete;
    private string m_sFilePath;
    private Callback m_sCallback;

    /// <summary>  終了判定  </summary>
    public bool IsComplete { get { return m_bComplete; } }

    /// <summary>
    /// スレッド起動
    /// </summary>
    public void Start(string filePath, Callback callback=null)
    {
        // スレッド起動
        m_bComplete = false;
        m_sFilePath = filePath;
        m_sCallback = callback;
        m_sError = String.Empty;
        m_Thread = new Thread(new ThreadStart(ThreadWork));
        // A background thread does not keep the process alive on exit.
        m_Thread.IsBackground = true;
        m_Thread.Start();
    }

    /// <summary>
    /// スレッド終了
    /// </summary>
    public void Release()
    {
        if (m_Thread != null)
        {
            m_Thread.Abort();
            m_Thread = null;
        }
    }

    /// <summary>
    /// スレッド内処理
    /// </summary>
    private void ThreadWork()
    {
        if (false == File.Exists(m_sFilePath))
        {
            // 解凍
            m_sError = UnzipDataBase.AllUnZipEx(m_sFilePath);
        }


        m_Thread = null;
        m_bComplete = true;

        // 通知
        if (m_sCallback != null)
        {
            // The callback runs on the worker thread, not on Unity's main thread.
            m_sCallback(m_sError);
        }
        m_sCallback = null;
    }
}
