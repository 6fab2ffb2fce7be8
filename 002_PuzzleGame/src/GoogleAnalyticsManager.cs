using UnityEngine;

/// <summary>
/// Screen views and events for Google Analytics. There is no analytics SDK in the project, so the
/// hits go to the log.
/// </summary>
public class GoogleAnalyticsManager
{
	/// <summary>
	/// Screen names, indexed by define.eScenes like the scene tables.
	/// </summary>
	public static readonly string[] ScreenName = define.scSceneNames;

	public static readonly string[] EventCategoryStr = { "チュートリアル" };
	public static readonly string[] EventActionStr = { "完了" };

	private static GoogleAnalyticsManager instance_ = null;
	public static GoogleAnalyticsManager Instance
	{
		get
		{
			if (instance_ == null)
			{
				instance_ = new GoogleAnalyticsManager();
			}
			return instance_;
		}
	}

	private bool session_ = true;

	public void StartSession()
	{
		session_ = true;
	}

	public void StopSession()
	{
		session_ = false;
	}

	public void LogScreen(string screenName)
	{
		if (session_)
		{
			Debug.Log("GA screen: " + screenName);
		}
	}

	public void LogEvent(string category, string action, string label, long value = 0)
	{
		if (session_)
		{
			Debug.Log("GA event: " + category + " / " + action + " / " + label + " / " + value);
		}
	}
}
