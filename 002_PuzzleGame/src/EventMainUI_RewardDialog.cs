/*
 * Reward dialog that records a close-button press as a flag, which the caller polls with
 * IsClickedButton and resets with SetButtonFlag. It can also show a contest crown chosen by a
 * border value.
 */
using UnityEngine;

public class EventMainUI_RewardDialog : EventUI_RewardBase
{
	private bool m_bClickedButton;

	public UIButton m_scrCloseButton;

	public UITexture texContestStar;

	protected override void Init()
	{
		// Clears any earlier click before wiring the button, so a reopened dialog does not start
		// as already clicked.
		this.SetButtonFlag(false);
		if (this.m_scrCloseButton)
		{
			EventDelegate.Add(this.m_scrCloseButton.onClick, new EventDelegate.Callback(this.Decide));
		}
		base.Init();
	}

	private void Decide()
	{
		this.m_bClickedButton = true;
	}

	public bool IsClickedButton()
	{
		return this.m_bClickedButton;
	}

	public void SetButtonFlag(bool bFlag)
	{
		this.m_bClickedButton = bFlag;
	}

	/// <summary>
	/// Shows the item through the single-argument overload. When a furniture contest is enabled, it
	/// also shows the crown texture for the given border.
	/// </summary>
	public void SetItem(EventReward.EventRewardItem scrItem, int border)
	{
		this.SetItem(scrItem);
		if (this.texContestStar != null)
		{
			EventInfo.FurnitureContest enableEventContest = EventListMng.GetEnableEventContest();
			if (enableEventContest != null)
			{
				this.texContestStar.mainTexture = enableEventContest.GetCrownTexture(this.texContestStar, border);
			}
		}
	}
}
