/*
 * Connects an NGUI button to the tutorial flow. Awake finds or creates a UIButton and, unless a
 * ButtonMessage is present, routes its clicks to Decide. Decide informs TutorialManager only when
 * TutorialManager accepts this button's ID. Each frame, while the cover flag is set,
 * TutorialManager decides whether to point the tutorial arrow at this button.
 */
using UnityEngine;

public class Tutorial_LookingButton : MonoBehaviour
{
	private UIButton m_scrButton;
	private ButtonMessage m_scrMessage;
	public bool m_bMessageButton;

	private bool m_bFitCover = true;

	// 認識するボタンのID
	public eTutorialButtonID m_eButtonID = eTutorialButtonID.EnumMax;

	// =============================================================
	void Awake()
	{
		m_scrButton = gameObject.GetComponentInChildren<UIButton>();

		// なかった場合は珍しいので、その時だけボタンを着ける
		if (null == m_scrButton)
		{
			// The added collider lets the new button receive clicks; it takes the first child
			// sprite's size and centre, or keeps its default size if there is no sprite.
			BoxCollider collider = gameObject.AddComponent<BoxCollider>();
			m_scrButton = gameObject.AddComponent<UIButton>();
			m_scrButton.tweenTarget = null;
			m_scrButton.normalSprite = null;

			// BoxColliderの大きさと、スプライトの中心位置をセット
			UISprite uiSprite = gameObject.GetComponentInChildren<UISprite>();
			if (uiSprite != null)
			{
				collider.size = new Vector3(uiSprite.width, uiSprite.height);
				collider.center = uiSprite.localCenter;
			}
		}

		// 中にメッセージボタンをつける
		m_scrMessage = m_scrButton.GetComponent<ButtonMessage>();
		if (null == m_scrMessage)
		{
			// When a ButtonMessage is on the button object, Decide is not hooked to onClick here.
			EventDelegate.Add(m_scrButton.onClick, Decide);
		}
	}

	void Update()
	{
		if (m_bFitCover == false) {return ;}

		// レイヤー移動前にボタン状態チェック
		if (TutorialManager.IsAllowMakeArrow(m_eButtonID))
		{
			TutorialManager.SetArrow(m_scrButton);
		}

		// Both checks can pass in one frame, and then SetArrow runs twice for the same button.
		if (m_bMessageButton &&
			TutorialManager.IsAllowMakeArrow_DuringMessage(m_eButtonID))
		{
			TutorialManager.SetArrow(m_scrButton);
		}
	}

	public void Decide() {
		if (IsDecideOK())
		{
			TutorialManager.ClickedLookingButton();
		}
	}

	public bool IsDecideOK()
	{
		// 自分のボタンの判定
		return TutorialManager.IsClickOK(m_eButtonID);
	}

	//==============================================================
	public void SetButtonID(eTutorialButtonID eID)
	{
		m_eButtonID = eID;
	}

	public void SetCoverFlag(bool bFlag)
	{
		m_bFitCover = bFlag;
	}

	public void UpdateButtonEnable()
	{
		if (TutorialManager.IsExecNavi())
		{
			// Outside a navigation step, the button's enabled state is left unchanged.
			m_scrButton.enabled = TutorialManager.IsLookingButtonID(m_eButtonID);
		}
	}
}
