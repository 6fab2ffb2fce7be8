/*
 * Loads a JSON file on a background thread, turning its bytes back into text with a seeded
 * byte-wise XOR before LitJson maps the text to Type. A constructor stores the path, zip name and
 * callback, and Start spawns the thread. The thread unpacks the file from the zip if it is
 * missing, then reads, XORs, decodes and parses it, sets IsComplete and calls the callback.
 * Callers either poll IsComplete, Error and Data, or rely on the callback. Failure is reported
 * only through the error string, and an empty error means success.
 */
using System.IO;
using System.Text;
using System.Threading;
using LitJson;
using UnityEngine;


/// <summary>
/// 非同期でJsonのデシリアライズを行うクラス
/// </summary>
public class AsyncLoadJson<Type>
{
	/// <summary>
	/// 読み込みスレッド
	/// </summary>
	private System.Threading.Thread		m_Thread;

	// エラーメッセージ
	private string	m_sError;
	// 終了フラグ
	private bool	m_bComplete;
	//ジップ名取得
	private string	m_sZipFileName;
	// ファイルパス
	private string	m_sFilePath;
	// データ
	private Type	m_sData;
	// コールバック
	public delegate void Callback( string filePath, string result, Type data );
	private Callback m_sCallback;
	
	/// <summary>
	/// State of the byte generator. EncSrand sets it, and each EncRand call advances it.
	/// </summary>
	private int m_iLandSeed;

	/// <summary>
	/// インスタンス化
	/// </summary>
	public AsyncLoadJson()
	{
		m_sFilePath = string.Empty;
		m_bComplete = false;
		m_sError = string.Empty;
		m_sData = default( Type );
		m_sCallback = null;
	}
	public AsyncLoadJson( string filePath, Callback callback=null )
	{
		//デフォでdb.zipを指定
		m_sZipFileName = "db.zip";
		m_sFilePath = filePath;
		m_bComplete = false;
		m_sError = string.Empty;
		m_sData = default( Type );
		m_sCallback = callback;
	}

	public AsyncLoadJson( string zipPath, string filePath, Callback callback = null )
	{
		m_sZipFileName = zipPath;
		m_sFilePath = filePath;
		m_bComplete = false;
		m_sError = string.Empty;
		m_sData = default( Type );
		m_sCallback = callback;
	}


	/// <summary>
	/// ロードしているファイルのパス
	/// </summary>
	public string					FielPath	{ get { return m_sFilePath; } }
	/// <summary>
	/// デシリアライズで作成したデータ
	/// </summary>
	public Type						Data		{ get { return m_sData; } }
	/// <summary>
	/// 処理が終了したかどうか
	/// </summary>
	public bool						IsComplete	{ get { return m_bComplete; } }
	/// <summary>
	/// エラーが起きていたらエラー内容
	/// </summary>
	public string					Error		{ get { return m_sError; } }

	/// <summary>
	/// 非同期の開始
	/// </summary>
	public void Start()
	{
		Start( m_sFilePath, m_sCallback );
	}
	/// <summary>
	/// 非同期のロードを開始する
	/// </summary>
	/// <param name="filePath">ロードするファイルのパス</param>
	/// <param name="callback">終了時に実行するコールバック</param>
	public void Start( string filePath, Callback callback=null )
 	{
		// Data is not cleared here, so if a rerun fails, Data still holds the earlier result.
		m_bComplete = false;
		m_sFilePath = filePath;
		m_sCallback = callback;
		m_sError = string.Empty;
		m_Thread = new Thread( ThreadWork );
		// A background thread does not keep the process alive while it is still reading.
		m_Thread.IsBackground = true;
		m_Thread.Start();
	}

	/// <summary>
	/// 解放
	/// </summary>
	public void Release()
	{
		// ThreadWork sets m_Thread to null when it finishes, so after completion this does
		// nothing.
		if( m_Thread != null )
		{
			m_Thread.Abort();
			m_Thread = null;
		}
	}

	private void EncSrand( int seed )
	{
	    m_iLandSeed = seed;
	}

	public System.Byte EncRand()
	{
	    // The & applies after the subtraction, which keeps the state in 0..255. From seed 1 the
	    // outputs run 2, 7, 32, 157, 14.
	    m_iLandSeed = m_iLandSeed * 5 - 3 & 0xFF;
	    return (System.Byte)m_iLandSeed;
	}

	public System.Byte EncRand( int seed )
	{
	    EncSrand( seed );
	    return EncRand();
	}


	public byte[] RandXor( byte[] byte_string, int seed )
	{
	    EncSrand( seed );
	
	    for( int i = 0; i < byte_string.Length; ++i )
	    {
	        // Works in place: the caller's array is changed and then returned. XOR with the same
	        // seed a second time restores the original bytes.
	        byte_string[i] ^= EncRand();
	    }
	
	    return byte_string;
	}



	/// <summary>
	/// 非同期処理をしないStart
	/// </summary>
	void ThreadWorkSync()
	{
		// Reads a Resources text asset under json/, named by the file name without its extension.
		// It parses that text without the XOR step.
		TextAsset textData = Resources.Load( "json/" + Path.GetFileNameWithoutExtension( m_sFilePath ) ) as TextAsset;
		string jsonData = textData.text;
		if( string.IsNullOrEmpty( jsonData ) == false )
		{
			try 
			{
				m_sData = JsonMapper.ToObject<Type>( jsonData );
			}
			catch( JsonException ex )
			{
				m_sError = ex.Message;
			}		
		}
		m_bComplete = true;
		if( m_sCallback != null )
		{
			m_sCallback( m_sFilePath, m_sError, m_sData );
		}
	}
    
	/// <summary>
	/// スレッドワーク
	/// </summary>
	void ThreadWork()
	{
		string jsonData = string.Empty;

		if( File.Exists( m_sFilePath ) == false )
		{
			//マスターデータフォルダが空ならzipが展開されていない可能性があるのでチェックする
			UnzipDataBase.UnZipFile( Path.GetFileName( m_sFilePath ), m_sZipFileName );
		}

		if( File.Exists( m_sFilePath ) == false )
		{
			m_sError = "Failed Open File " + m_sFilePath;
		}
		else
		{
			try
			{
				byte[] readData = null;
				readData = File.ReadAllBytes( m_sFilePath );
				// Seed 1 fixes the byte sequence, so a file read here gives valid text only if it
				// was XORed with the same seed.
				byte[] byte_String = RandXor( readData, 1 );
				jsonData = Encoding.UTF8.GetString( byte_String );
			}
			catch( IOException ex )
			{
				m_sError = ex.Message;
			}

			// An empty file, or a read that threw, leaves jsonData empty. Parsing is then skipped
			// and Data stays default, and in the empty-file case Error stays empty too.
			if( string.IsNullOrEmpty( jsonData ) == false )
			{
				try 
				{
					m_sData = JsonMapper.ToObject<Type>( jsonData );
				}
				catch( JsonException ex )
				{
					m_sError = ex.Message;
				}		
			}
		}
		m_Thread = null;
		m_bComplete = true;
		// The callback runs on this worker thread, not on Unity's main thread.
		if( m_sCallback != null )
		{
			m_sCallback( m_sFilePath, m_sError, m_sData );
		}
	}


}
