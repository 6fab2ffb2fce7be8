/*
 * Reads the installed Android app's version name through Unity's Java bridge. GetPackageInfo goes
 * from UnityPlayer's current activity to the application context and its package manager, then
 * asks for the PackageInfo of the app's own package name. GetAppVersionName_Android reads the
 * versionName field from that object.
 */
using UnityEngine;

public static class AndroidVersionCheck
{
	private static AndroidJavaObject GetPackageInfo()
    {
        AndroidJavaClass unityplayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject activity = unityplayer.GetStatic<AndroidJavaObject>("currentActivity");

        AndroidJavaObject context = activity.Call<AndroidJavaObject>("getApplicationContext");

        AndroidJavaObject packageManager   = context.Call<AndroidJavaObject>("getPackageManager");

        // The flags argument is the GET_ACTIVITIES constant, read from the Java PackageManager
        // class at runtime.
        AndroidJavaObject packageInfo = packageManager.Call<AndroidJavaObject>( "getPackageInfo",
                                                                                context.Call<string>("getPackageName"),
                                                                                packageManager.GetStatic<int>("GET_ACTIVITIES"));
        
        return packageInfo;
    }

    public static string GetAppVersionName_Android()
    {
		AndroidJavaObject packageInfo = GetPackageInfo();
        string versionName = packageInfo.Get<string>("versionName");
        return versionName;
    }
}
