/*
 * Scales a circular black cover so that it spans a given area.
 */
using UnityEngine;

public class TutorialBlackCover : MonoBehaviour {
	public UITexture	m_scrTexture;
	private static readonly int	sc_iCircleDiameter	= 75;	//!< 黒丸のピクセル単位の大きさ


	public void SetCover(Vector2 v2Size)
	{
		if(null == m_scrTexture)
		{
			return;
		}

		//----------------------------------------
		float fScale = (Mathf.Max(v2Size.x, v2Size.y) + 20) / sc_iCircleDiameter;
		transform.localScale = Vector3.one * fScale;
	}
}
