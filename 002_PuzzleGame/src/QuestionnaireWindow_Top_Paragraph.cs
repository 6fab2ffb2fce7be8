/*
 * Fills one explanation row: the bullet label shows either a fixed star message or a numbered
 * format message given the row index plus one, and the sentence label shows the passed text. The
 * bullet style is an inspector field on the template, so all rows cloned from one template share
 * it.
 */
using UnityEngine;
using System.Runtime;

/// <summary>
/// アンケート開始画面のTOP部分の段落一個
/// </summary>
public class QuestionnaireWindow_Top_Paragraph : MonoBehaviour
{
//====================================
// 列挙型
//====================================
    /// <summary>
    /// 箇条書きの種類
    /// </summary>
    public enum eBulletKind
    {
        Star = 0,           // ★
        NumberBrackets,     // (1)
    }

//====================================
// 公開変数
//====================================
    /// <summary>
    /// 箇条書きの種類
    /// </summary>
    public eBulletKind m_eBullet = eBulletKind.Star;

    /// <summary>
    /// 箇条書きそのものの文字
    /// </summary>
    public UILabel m_scrBullets = null;

    /// <summary>
    /// 説明文
    /// </summary>
    public UILabel m_scrSentence = null;

//====================================
// メソッド
//====================================
    /// <summary>
    /// 文字を設定する
    /// </summary>
    /// <param name="iNumber">何番目か</param>
    /// <param name="strSentence">説明文</param>
    public void SetText(int iNumber, string strSentence)
    {
        // 箇条書きセット
        switch(m_eBullet)
        {
            case eBulletKind.Star:
                m_scrBullets.text = Message.Instance.getMessage("questionnaire", 19);
                break;
            case eBulletKind.NumberBrackets:
                // iNumber is zero-based from SetExplainText's loop, so the first line (0) is shown
                // as 1, the second as 2.
                m_scrBullets.text = string.Format(Message.Instance.getMessage("questionnaire", 20), iNumber + 1);
                break;
        }

        // 文字セット
        m_scrSentence.text = strSentence;
    }
}
