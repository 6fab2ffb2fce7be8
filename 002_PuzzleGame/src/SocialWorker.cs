/*
 * Forwards posts to a Java plugin object: a message plus image path through postLine, or an image
 * path through postInstagram. getInstance finds or creates one SocialWorker that survives scene
 * loads and creates the Java object, so it must be called before any Post method. The outcome
 * arrives later as a numeric string in OnSocialWorkerResult, which stores it in Result.
 */
using UnityEngine;

public class SocialWorker : MonoBehaviour{
    /// <summary>
    /// Static and shared; it is created only when getInstance assigns Instance.
    /// </summary>
    private static AndroidJavaObject worker;
    public SocialWorkerResult Result = SocialWorkerResult.None;
    private static SocialWorker Instance=null;
    public static SocialWorker getInstance()
    {
        if (Instance == null)
        {
            Instance = FindObjectOfType<SocialWorker>();
            if( Instance == null)
            {
                Instance = new GameObject("SocialWorker").AddComponent<SocialWorker>();
            }
            DontDestroyOnLoad(Instance.gameObject);
            worker = new AndroidJavaObject("plugins.unity.scocialworker.SocialWorker");
        }
        return Instance;    
    }
    public void PostLine(string message,string imagePath)
    {
        // Result reads Connect until OnSocialWorkerResult overwrites it; PostInstagram leaves
        // Result untouched.
        Result = SocialWorkerResult.Connect;

        // Null arguments become empty strings before the call crosses into Java.
        if (message == null)
        {
            message = string.Empty;
        }
        if (imagePath == null)
        {
            imagePath = string.Empty;
        }
        SocialWorker.worker.Call("postLine", message,imagePath);
    }
    public void PostInstagram(string imagePath)
    {
        if (imagePath == null)
        {
            imagePath = string.Empty;
        }
        SocialWorker.worker.Call("postInstagram", imagePath);
    }

    public void OnSocialWorkerResult(string res)
    {
        if (Instance != null)
        {
            // int.Parse throws on a non-numeric string, and the number is cast straight to
            // SocialWorkerResult.
            Instance.Result = (SocialWorkerResult)int.Parse(res);
        }
    }
}
