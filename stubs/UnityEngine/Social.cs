// Stand-in for the Unity engine (UnityEngine): Social, the platform sign-in and achievements; no platform here, so never signed in.
using System;

namespace UnityEngine
{
	public static class Social
	{
		public static SocialPlatforms.ILocalUser localUser { get; } = new SocialPlatforms.LocalUser();
		public static void ShowAchievementsUI() { }
		public static void ReportProgress(string achievementID, double progress, Action<bool> callback) => callback?.Invoke(false);
	}
}

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
		void Authenticate(Action<bool> callback);
	}

	internal sealed class LocalUser : ILocalUser
	{
		public void Authenticate(Action<bool> callback) => callback?.Invoke(false);
	}
}
