// Stand-in for the CRI movie player component (CriMovie): there is no movie decoder or screen here,
// so a prepared movie is ready at once and ends as soon as it plays.
using UnityEngine;

public class CriMovie : MonoBehaviour
{
	private bool mPrepared;
	private bool mPlayed;

	public void Prepare()
	{
		mPrepared = true;
	}

	public bool IsReady()
	{
		return mPrepared;
	}

	public void Play()
	{
		mPlayed = true;
	}

	public bool IsEnd()
	{
		return mPlayed;
	}
}
