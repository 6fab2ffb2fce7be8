using UnityEngine;
using System.Runtime;

/// <summary>
/// アンケート画面のアプリ終了のやつ
/// </summary>
public class QuestionnaireWindow_Reward : MonoBehaviour
{
//====================================
// 公開変数
//====================================
    /// <summary>
    /// イベント報酬
    /// </summary>
    public EventUI_RewardBase m_scrReward = null;

    /// <summary>
    /// ラベルのUI
    /// </summary>
    public UILabel[] m_scrLabelList = new UILabel[(int)eLabelKind.EnumMax];

//====================================
// 内部変数
//====================================
    /// <summary>
    /// ラベルの種類
    /// </summary>
    public enum eLabelKind
    {
        /// <summary>
        /// Each entry's value is its slot in m_scrLabelList, so the inspector array has to follow
        /// this order.
        /// </summary>
        EndTitle = 0,           // 終了タイトル
        ThankYou,               // お礼メッセージ
        SentPresentBox,         // 報酬送信メッセージ
        BackHome,               // ホームに戻るメッセージ
        /// <summary>
        /// EnumMax is only a count and sizes m_scrLabelList; it is not a label of its own.
        /// </summary>
        EnumMax
    }

//====================================
// メソッド
//====================================
    /// <summary>
    /// ラベル設定
    /// </summary>
    private void SetLabel()
    {
        // 終了タイトル
        SetLabelText(eLabelKind.EndTitle, Message.Instance.getMessage("questionnaire", 15));

        // お礼メッセージ
        SetLabelText(eLabelKind.ThankYou, Message.Instance.getMessage("questionnaire", 16));

        // 報酬送信メッセージ
        SetLabelText(eLabelKind.SentPresentBox, Message.Instance.getMessage("questionnaire", 17));

        // ホームに戻るメッセージ
        SetLabelText(eLabelKind.BackHome, Message.Instance.getMessage("questionnaire", 18));
    }

    /// <summary>
    /// ラベルに文字をセットする
    /// </summary>
    /// <param name="eLabel">ラベルの種類</param>
    /// <param name="strText">文字</param>
    private void SetLabelText(eLabelKind eLabel, string strText)
    {
        // 例外
        if(null == m_scrLabelList)
        {
            // A null list makes every label write a no-op, so SetLabel does nothing.
            return;
        }
        // 例外
        int iIndex = (int)eLabel;
        // A short inspector array or an empty slot skips that one label, and the others are still
        // set.
        if((iIndex < 0) ||
           (iIndex >= m_scrLabelList.Length) ||
           (null == m_scrLabelList[iIndex]))
        {
            return;
        }

        // ラベルに文字をセットする
        m_scrLabelList[iIndex].text = strText;
    }

    /// <summary>
    /// 報酬の初期化
    /// </summary>
    /// <param name="clsReward">イベント報酬</param>
    public void SetReward(EventReward.EventRewardItem clsReward)
    {
        // イベント報酬をセット
        m_scrReward.SetItem(clsReward);

        // ラベル設定
        SetLabel();
    }
}
