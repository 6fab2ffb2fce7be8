/*
 * Fills one movie entry from GameCommon's movie info. If the movie is unknown, the whole entry is
 * hidden.
 */
using UnityEngine;

public class MovieChild : MonoBehaviour
{
	public MovieButton m_scrButton;

	public UILabel m_scrTitle;

	public UILabel m_scrView;

	public GameObject m_goNew;

	public void SetMovieID(int iMovieID)
	{
		if (this.m_scrView)
		{
			this.m_scrView.text = Message.Instance.getMessage("decoration", 189);
		}
		GameCommon.MovieInfo movieInfo = GameCommon.GetMovieInfo(iMovieID);
		if (movieInfo != null)
		{
			if (this.m_scrTitle)
			{
				this.m_scrTitle.text = movieInfo.title;
			}
			if (this.m_goNew)
			{
				// The new marker shows while isCheck is zero or less.
				this.m_goNew.SetActive(movieInfo.isCheck <= 0);
			}
			if (this.m_scrButton)
			{
				this.m_scrButton.SetMovieID(iMovieID);
			}
		}
		else
		{
			// Only the view label was set before this point, and the button keeps its previous
			// movie id.
			base.gameObject.SetActive(false);
		}
	}
}
