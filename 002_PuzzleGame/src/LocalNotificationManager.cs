using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Local push notifications, through the game's Android notification plug-in. The ids of the
/// notifications set are kept in the save data so that resetNotification can cancel them, also
/// after a restart.
/// </summary>
public static class LocalNotificationManager
{
	private static readonly string PLUGIN_CLASS = "com.wb.ixridor.fenrilix.LocalNotification";
	private static readonly string SAVE_KEY = "LOCAL_NOTIFICATION_ID";

	/// <summary>
	/// Seconds until the next stamina point, as the cockpit counts them.
	/// </summary>
	public static float resStaminaSec_ = 0f;

	/// <summary>
	/// Shows message after sec seconds, under id.
	/// </summary>
	public static void addLocalNotification(int sec, string message, int id)
	{
		new AndroidJavaClass(PLUGIN_CLASS).CallStatic("sendNotification", id, sec, message);
	}

	/// <summary>
	/// Saves the ids of the notifications set.
	/// </summary>
	public static void SetSaveString(List<int> ids)
	{
		PlayerPrefs.SetString(SAVE_KEY, string.Join(",", ids));
		PlayerPrefs.Save();
	}

	/// <summary>
	/// Cancels the saved notifications.
	/// </summary>
	public static void resetNotification()
	{
		string saved = PlayerPrefs.GetString(SAVE_KEY, string.Empty);
		if (saved.Length == 0)
		{
			return;
		}
		AndroidJavaClass plugin = new AndroidJavaClass(PLUGIN_CLASS);
		foreach (string id in saved.Split(','))
		{
			plugin.CallStatic("cancelNotification", int.Parse(id));
		}
		PlayerPrefs.DeleteKey(SAVE_KEY);
		PlayerPrefs.Save();
	}
}
