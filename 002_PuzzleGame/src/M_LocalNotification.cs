using System.Collections.Generic;


/// <summary>
/// One local push entry from the JSON master: its id, a delay in seconds, and the text.
/// </summary>
public class M_LocalNotification
{
    public int id;				// プッシュ通知ID
	public int sec;			// 経過時間
	public string message;		// 通知メッセージ
}


/// <summary>
/// Wrapper matching the JSON root, which holds the entries under "list".
/// </summary>
public class M_LocalNotificationList
{
    public List<M_LocalNotification> list;
}


/// <summary>
/// ローカルPush管理クラス
/// </summary>
public static class M_LocalNotificationManager
{
	/// <summary>
	/// Json保管領域
	/// </summary>
	static M_LocalNotificationList m_data = null;

	/// <summary>
	/// 保管領域データ取得
	/// </summary>
	/// <returns></returns>
	public static List<M_LocalNotification> GetData()
	{
		// Loads the JSON on first use; returns null if the load produced nothing, and the next
		// call tries again.
		load();

		if( null == m_data ){ return null;}

		return m_data.list;
	}
	
	/// <summary>
	/// Json読み込み
	/// </summary>
	static void load()
	{		
		if( null == m_data )
        {
            m_data = JsonLoad.Load<M_LocalNotificationList>("local_notification_manager", JsonLoad.NO_SAVE_TAG);
		}
	}
}
