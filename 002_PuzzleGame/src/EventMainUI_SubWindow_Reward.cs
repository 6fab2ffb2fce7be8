/*
 * Fills the gift reward summary window with four labels: the total of gifts sent, the gifts still
 * needed for the next reward, and a caption for each. It also sets the two gift images. NoInfoInit
 * covers the case with no event info and writes zeros and captions. SetUIInit writes the live
 * counts.
 */
using UnityEngine;


//==========================
// ■リワード報酬一覧
//==========================
public class EventMainUI_SubWindow_Reward : EventMainUI_SubWindow_Reward_Single_Base
{
    //======================================================================
    // ● 定義
    //======================================================================

    //======================================================================
    // ● 定数
    //======================================================================

    //======================================================================
    // ● 変数
    //======================================================================

    //======================================================================
    // ● オブジェクト
    //======================================================================
    public UILabel[] m_scrLabel;         // [ラベル]
    public UITexture[] m_scrTexture;     // [テクスチャ]

    //======================================================================
    // ● 関数(イベント)
    //======================================================================
    // 初期設定
    protected override void NoInfoInit()
    {
        base.NoInfoInit();
        // [ラベル]
        for (int i = 0; i < (int)eLabelKind.EnumMax; ++i)
        {
            // Labels are indexed by eLabelKind, so m_scrLabel must hold at least EnumMax (5)
            // entries. The CloseButton slot has no case here and keeps whatever text it already
            // has.
            switch ((eLabelKind)i)
            {
                case eLabelKind.SendGiftNum:
                    m_scrLabel[i].text = "0";
                    break;
                case eLabelKind.NextRewardGiftNum:
                    m_scrLabel[i].text = "0";
                    break;
                case eLabelKind.SendGift:
                    m_scrLabel[i].text = Message.Instance.getMessage("eventui", 9);
                    break;
                case eLabelKind.NextRewardGift:
                    m_scrLabel[i].text = Message.Instance.getMessage("eventui", 13);
                    break;
            }
        }
    }
    // スクロール用のデータセット
    protected override void SetUIInit()
    {
        // 他に必要な情報をセットする
        int iNearPoint = UserInfo_Event.GetNeedPoint_NextReward(m_scrInfo.RewardList, UserInfo_Event.SendGiftSum);

        // [ラベル]
        m_scrLabel[(int)eLabelKind.SendGiftNum].text = UserInfo_Event.SendGiftSum.ToString("N0");
        // The figure comes from GetNeedPoint_NextReward, given the reward list and SendGiftSum.
        // Both counts use N0 digit grouping, so 12500 shows as 12,500 under an English culture.
        m_scrLabel[(int)eLabelKind.NextRewardGiftNum].text = iNearPoint.ToString("N0");
        m_scrLabel[(int)eLabelKind.SendGift].text = Message.Instance.getMessage("eventui", 9);
        m_scrLabel[(int)eLabelKind.NextRewardGift].text = Message.Instance.getMessage("eventui", 13);

        // 通信用
        m_scrInfo.SetTexture(EventInfo.eTextureKind.Gift, m_scrTexture[(int)eTextureKind.SendGift]);
        // Each image widget gets its own call, and both use the same Gift texture kind from the
        // event info.
        m_scrInfo.SetTexture(EventInfo.eTextureKind.Gift, m_scrTexture[(int)eTextureKind.NextRewardGift]);
    }

    //--------------------------
    // ■ 列挙型
    //--------------------------
    // ラベル関連
    private enum eLabelKind
    {
        SendGift = 0,       //　「贈ったプレゼント数ラベル」
        SendGiftNum,        // 「贈ったプレゼント数」
        NextRewardGift,     // 「次の報酬プレゼントラベル」
        NextRewardGiftNum,  // 「次の報酬プレゼント数」
        CloseButton,        // 「閉じるボタン」

        /// <summary>
        /// EnumMax bounds the NoInfoInit loop, so it must stay the last member.
        /// </summary>
        EnumMax,            // 列挙数
    }
    // テクスチャ関連
    private enum eTextureKind
    {
        SendGift = 0,       // 「贈ったプレゼント」
        NextRewardGift,     // 「次の報酬プレゼント」

        EnumMax,            // 列挙数
    }
}
