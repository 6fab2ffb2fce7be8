/*
 * Plays a sound chosen by index. The index picks an entry of animationSoundInfo, whose type
 * selects the SoundManager call and whose id is cast to that call's enum. A missing array, an
 * out-of-range index or an absent sound manager makes the call do nothing.
 */
using UnityEngine;

[System.Serializable]
public class AnimationSoundInfo
{
	public enum eSoundType
	{
		Bgm,		// BGM
		Se,
		Jingle,		// ジングル
		Voice,
	};
    public eSoundType type;
	/// <summary>
	/// Cast without checking to the enum matching type, so it must be a valid value of that enum.
	/// </summary>
	public int id;
}

public class AnimationSound : MonoBehaviour
{
	[SerializeField]
	public AnimationSoundInfo[] animationSoundInfo;

	public void playAnimationSound(int elementID)
	{
		if(animationSoundInfo == null)
		{
			return;
		}
		if(elementID < 0 || elementID >= animationSoundInfo.Length)
		{
			return;
		}
		if (SystemRoot.SoundManagerScript == null)
		{
			return;
		}

		AnimationSoundInfo info = animationSoundInfo[elementID];
		switch(info.type)
		{
		case AnimationSoundInfo.eSoundType.Bgm:
			SystemRoot.SoundManagerScript.BgmPlay((SoundManager.eBgm)info.id);
			break;
		case AnimationSoundInfo.eSoundType.Se:
			SystemRoot.SoundManagerScript.SePlay((SoundManager.eSe)info.id, 1f);
			break;
		case AnimationSoundInfo.eSoundType.Jingle:
			SystemRoot.SoundManagerScript.JinglePlay((SoundManager.eJingle)info.id);
			break;
		case AnimationSoundInfo.eSoundType.Voice:
			SystemRoot.SoundManagerScript.VoicePlay((SoundManager.eVoice)info.id);
			break;
		}
	}
}
