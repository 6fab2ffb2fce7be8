using UnityEngine;

/// <summary>
/// Google Play Games sign-in and achievements, through the engine's Social API.
/// </summary>
public class AchievementManager
{
	/// <summary>
	/// SIGNED_IN (0): no sign-in or sign-out is running (IsLogin tells the outcome);
	/// CONNECTING: waiting for the sign-in answer.
	/// </summary>
	public enum eConState
	{
		SIGNED_IN = 0,
		CONNECTING,
	}

	private static AchievementManager instance_ = null;
	public static AchievementManager GetInstance()
	{
		if (instance_ == null)
		{
			instance_ = new AchievementManager();
		}
		return instance_;
	}

	public eConState ConStatus { get; private set; }

	private bool login_ = false;
	private int reportCount_ = 0;	//!< 結果待ちの実績解除

	public static bool IsLogin()
	{
		return GetInstance().login_;
	}

	public void SignIn()
	{
		ConStatus = eConState.CONNECTING;
		Social.localUser.Authenticate(success =>
		{
			login_ = success;
			ConStatus = eConState.SIGNED_IN;
		});
	}

	public void SignOut()
	{
		login_ = false;
		ConStatus = eConState.SIGNED_IN;
	}

	public void ShowArchivement()
	{
		if (login_)
		{
			Social.ShowAchievementsUI();
		}
	}

	/// <summary>
	/// Unlocks an achievement; IsReporting stays true until the answer comes.
	/// </summary>
	public void Unlock(string achievementId)
	{
		++reportCount_;
		Social.ReportProgress(achievementId, 100.0, success => --reportCount_);
	}

	public bool IsReporting
	{
		get { return reportCount_ > 0; }
	}
}
