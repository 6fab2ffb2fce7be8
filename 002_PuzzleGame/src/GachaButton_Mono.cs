/*
 * Holds the editor-wired parts of one gacha button. Awake passes them to ObjectGacha.GachaButton,
 * and callers then reach that object through m_clsGachaButton, so it is null until Awake has run.
 */
using UnityEngine;

/// <summary>
/// ガチャボタンの情報
/// </summary>
public class GachaButton_Mono : MonoBehaviour
{
	#region SerializeField

	[SerializeField]
	private GameObject m_goButton;			// ボタン

	[SerializeField]
	private GameObject m_goTitle;			// 回数表示

	[SerializeField]
	GameObject			m_goToneDown;		// 押した

	[SerializeField]
	GameObject			m_goBadge;			// バッジ

	[SerializeField]
	GameObject			m_goBadgePlus;		// バッジプラス

	[SerializeField]
	GameObject			m_goBadgeNum;		// バッジ残数

	[SerializeField]
	GameObject			m_goGetLabel;		// GETラベル

	[SerializeField]
	GameObject			m_goBaloonSprite;	// 風船

	/// <summary>
	/// Each of the three cost arrays must hold at least two entries, because Awake reads index 0
	/// and index 1 from each as separate arguments.
	/// </summary>
	[SerializeField]
	GameObject[]		m_goCostList = new GameObject[2];	// コスト

	[SerializeField]
	GameObject[]		m_goCostSpriteList = new GameObject[2];		// コストスプライト

	[SerializeField]
	GameObject[]		m_goCostLabelList = new GameObject[2];		// コストテキスト

	#endregion

    // ガチャ情報
	public ObjectGacha.GachaButton m_clsGachaButton{ get; private set; }

    //-------------------------------------------------------------------------------
	void Awake()
	{
        // The arguments are positional, so their order must match the GachaButton constructor's
        // parameter list exactly.
        m_clsGachaButton = new ObjectGacha.GachaButton(m_goButton, m_goTitle, m_goToneDown, m_goBadge, m_goBadgePlus,
			m_goBadgeNum, m_goGetLabel, m_goCostList[0], m_goCostList[1], m_goCostSpriteList[0], m_goCostSpriteList[1],
			m_goCostLabelList[0], m_goCostLabelList[1], m_goBaloonSprite, null);
	}
}
