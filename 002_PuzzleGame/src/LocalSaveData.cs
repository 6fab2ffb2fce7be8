/*
 * Stores strings in PlayerPrefs by key; each save is written to disk at once, and a missing key
 * loads as empty.
 */
using UnityEngine;

/// <summary>
/// 端末に残すデータ(文字列)の読み書き. PlayerPrefsに保存する
/// </summary>
public static class LocalSaveData
{
	// 無ければ空文字
	public static string LoadFromPlayerPref(string key)
	{
		return PlayerPrefs.GetString(key, string.Empty);
	}

	public static void SaveAsPlayerPref(string key, string data)
	{
		PlayerPrefs.SetString(key, data);
		PlayerPrefs.Save();
	}
}
