/*
 * Turns progress through a set number of equal sections into an overall 0–1 value. Init sets the
 * count, SetProgress sets progress inside the current section, and NextSection advances; Value and
 * Parcent read the result.
 */
using UnityEngine;

// パラメータ
public class ProgressbarParam
{
    // スケーリングパラメータ
    int     m_iMaxSection;
    int     m_iNowSection;
    float   m_fSectionProgress;
    float   m_fProgress;
    float   m_fSpan;

	public int Now { get { return m_iNowSection; } }
	public int Max { get { return m_iMaxSection; } }
	public float Value { get { return m_fProgress; } }
    public int Parcent { get { return (int)(m_fProgress * 100.0f); } }


	// セクション計算用 MAX数を与えます
	public void Init( int max )
	{
		m_iMaxSection = max;
		m_iNowSection = 0;
		m_fSectionProgress = 0.0f;
		m_fProgress = 0.0f;

		// Each section covers 1/max of the bar. A max of 0 makes this float division give infinity
		// rather than throw.
		m_fSpan = 1.0f / m_iMaxSection;
	}

	// 次のセクションへ
	public bool NextSection()
	{
		// The clamp keeps extra calls from pushing the section past max.
		m_iNowSection = Mathf.Clamp( m_iNowSection + 1, 0, m_iMaxSection );

		m_fSectionProgress = 0.0f;
		// Once the last section is passed, the value is pinned at 1.0 and false is returned.
		if( m_iNowSection >= m_iMaxSection ) {
			m_fProgress = 1.0f;
			return false;
		}

		Calc();
		return true;
	}

	// 現在のセクション量
	public void SetProgress( float progress)
	{
		m_fSectionProgress = Mathf.Clamp( progress, 0.0f, 1.0f );
		Calc();
	}

	// プロセス計算
	private void Calc()
	{
		// For max 4, section 1 and progress 0.5, this gives 0.25 + 0.25 × 0.5 = 0.375, so Parcent
		// is 37.
		m_fProgress = ((float)m_iNowSection / (float)m_iMaxSection) + (m_fSpan * m_fSectionProgress);
	}

}
