/*
 * Stands for one book on the world select screen: it names its object by index, shows the world's
 * name, sends a button message when pressed, toggles its event icons by name and drives its child
 * tweens by tweenGroup. Play restarts every tween of one group from the beginning, and
 * isPlayOpenAnim reports true while any opening tween is still enabled.
 */
using UnityEngine;

/// <summary>
/// ワールド選択の本1冊
/// 演出は子のTween: tweenGroup 0 が本が落ちてくる演出、1 が本を開く演出
/// </summary>
public class WorldBook
{
	private const int StartAnimGroup = 0;
	private const int OpenAnimGroup = 1;

	private GameObject gameObject_;
	private WorldInfo worldInfo_;

	public WorldBook(GameObject obj, int index)
	{
		gameObject_ = obj;
		// Index 3 gives "world_book03".
		gameObject_.name = "world_book" + index.ToString("00");
	}

	public GameObject gameObject { get { return gameObject_; } }

	public WorldInfo worldInfo { get { return worldInfo_; } }

	public void setInfo(WorldInfo info)
	{
		worldInfo_ = info;
		// Inactive children are included; only the first label found gets the world name.
		UILabel[] labels = gameObject_.GetComponentsInChildren<UILabel>(true);
		if (labels.Length > 0)
		{
			labels[0].text = info.WorldName;
		}
	}

	// 押したらbuttonIdとsubId(本の番号)を送る
	public void setButtonMessage(int buttonId, int subId)
	{
		ButtonMessage.Attach(gameObject_, buttonId, subId);
	}

	// index番目のイベントアイコンの表示
	public void setEventIcon(int index, bool visible)
	{
		Transform icon = gameObject_.transform.Find("event_icon" + index.ToString("00"));
		if (icon != null)
		{
			icon.gameObject.SetActive(visible);
		}
	}

	public void openAnimInit()
	{
		foreach (UITweener tween in gameObject_.GetComponentsInChildren<UITweener>(true))
		{
			if (tween.tweenGroup == OpenAnimGroup)
			{
				tween.ResetToBeginning();
				// Left disabled, so isPlayOpenAnim reads false until playOpenAnim runs.
				tween.enabled = false;
			}
		}
	}

	public void startAnimInit()
	{
		Play(StartAnimGroup);
	}

	public void playOpenAnim()
	{
		Play(OpenAnimGroup);
	}

	public bool isPlayOpenAnim()
	{
		foreach (UITweener tween in gameObject_.GetComponentsInChildren<UITweener>(true))
		{
			if (tween.tweenGroup == OpenAnimGroup && tween.enabled)
			{
				return true;
			}
		}
		return false;
	}

	private void Play(int group)
	{
		foreach (UITweener tween in gameObject_.GetComponentsInChildren<UITweener>(true))
		{
			if (tween.tweenGroup == group)
			{
				tween.ResetToBeginning();
				tween.PlayForward();
			}
		}
	}
}
