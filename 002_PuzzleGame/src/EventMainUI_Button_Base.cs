/*
 * Finds the UIButton on the same GameObject at Awake, sends its clicks to the overridable Decide
 * hook through Decide_Base, and lets callers toggle the button's enabled state or the whole
 * object.
 */
using UnityEngine;

public class NGUI_UIButtonWrapper : MonoBehaviour
{
	UIButton m_scrUIButton;
	
	void Awake() {
		m_scrUIButton = this.gameObject.GetComponent<UIButton>();
        // Without a UIButton, Awake stops here, so neither the click handler nor Init runs.
        if(null == m_scrUIButton) return;
        EventDelegate.Add(m_scrUIButton.onClick, Decide_Base);
		Init();
	}

	protected virtual void Init(){}

	void Decide_Base() {
		Decide();
	}

    protected virtual void Decide() {
    }
	
	public virtual void SetEnable(bool bEnable) {
		if(m_scrUIButton) m_scrUIButton.isEnabled = bEnable;
	}

	public UIButton GetUIButton() {
		return m_scrUIButton;
	}

	public bool IsEnable() {
		return m_scrUIButton.isEnabled;
	}
	
	public void SetActive(bool bEnable) {
		this.gameObject.SetActive(bEnable);
	}
}
