/*
 * Button for choosing a movie. On click it sends its button kind and movie id to MovieSelect, and
 * subclasses can change the click through Decide.
 */
using UnityEngine;

public class MovieButton : MonoBehaviour
{
	private UIButton m_scrUIButton;

	private int m_iMovieID;

	public MovieSelect.eButtonKind m_eButton;

	/// <summary>
	/// If there is no UIButton, it returns before the click handler is registered and before Init
	/// runs.
	/// </summary>
	private void Awake()
	{
		this.m_scrUIButton = base.gameObject.GetComponent<UIButton>();
		if (null == this.m_scrUIButton)
		{
			return;
		}
		EventDelegate.Add(this.m_scrUIButton.onClick, new EventDelegate.Callback(this.Decide_Base));
		this.Init();
	}

	protected virtual void Init()
	{
	}

	private void Decide_Base()
	{
		this.Decide();
	}

	protected virtual void Decide()
	{
		// The movie id is 0 until SetMovieID is called.
		MovieSelect.GetInst().ClickedButton(this.m_eButton, this.m_iMovieID);
	}

	public void SetEnable(bool bEnable)
	{
		if (this.m_scrUIButton)
		{
			this.m_scrUIButton.isEnabled = bEnable;
		}
	}

	public void SetActive(bool bEnable)
	{
		base.gameObject.SetActive(bEnable);
	}

	public void SetMovieID(int iID)
	{
		this.m_iMovieID = iID;
	}
}
