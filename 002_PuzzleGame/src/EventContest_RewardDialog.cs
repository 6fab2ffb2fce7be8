/*
 * Latches IsPressButton true when targetButton's UIButton is clicked; only Awake clears it, so it
 * stays true for pollers.
 */
using UnityEngine;

public class EventContest_RewardDialog : MonoBehaviour 
{
    /**
     * 外部参照用
     */
    public Transform targetButton;
    public bool IsPressButton
    {
        get;
        set;
    }

    void Awake()
    {
        IsPressButton = false;

		EventDelegate.Add( targetButton.GetComponent<UIButton>().onClick, onButtonPress );
    }

    void onButtonPress()
    {
        IsPressButton = true;
    }
}
