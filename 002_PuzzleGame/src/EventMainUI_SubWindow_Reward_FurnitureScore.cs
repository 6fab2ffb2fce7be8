/*
 * Shows the player's best furniture score and the matching crown image in the furniture contest
 * reward window. A zero and an empty crown are used when there is no event info.
 */
using UnityEngine;


//==========================
// ■ダイルーム
//==========================
public class EventMainUI_SubWindow_Reward_FurnitureScore : EventMainUI_SubWindow_Reward_Single_Base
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
    public UILabel[] m_scrLabel;        // [ラベル]
    public UITexture m_scrCrownTexture; // 王冠テクスチャ


    //======================================================================
    // ● 関数(イベント)
    //======================================================================
    // 初期設定
    protected override void NoInfoInit()
    {
        base.NoInfoInit();
        // Only MyPointNum is reset, so m_scrLabel needs at least EnumMax (2) entries. The
        // CloseButton label keeps its existing text.
        for (int i = 0; i < (int)eLabelKind.EnumMax; ++i)
        {
            switch ((eLabelKind)i)
            {
                case eLabelKind.MyPointNum:
                    m_scrLabel[i].text = "0";
                    break;
            }
        }

       // テクスチャ関連
        m_scrCrownTexture.mainTexture = null;   // 王冠
    }
    // スクロール用のデータセット
    protected override void SetUIInit()
    {
        // [ラベル]
        m_scrLabel[(int)eLabelKind.MyPointNum].text = UserInfo_Event.FurnitureScore_Max.ToString("N0");

        // The score label above uses N0, so 12345 reads as 12,345 under an English culture. The
        // crown lookup needs the contest settings from the event info.
        EventInfo.FurnitureContest scrFurniture = m_scrInfo.FurnitureContestInfo;
        if (scrFurniture != null)
        {
            // The contest info picks the crown from FurnitureScore_Max. When that info is null,
            // the crown texture keeps its previous value.
            m_scrCrownTexture.mainTexture = scrFurniture.GetCrownTexture(m_scrCrownTexture,UserInfo_Event.FurnitureScore_Max);
        }
    }

    //--------------------------
    // ■ 列挙型
    //--------------------------
    // ラベル関連
    private enum eLabelKind
    {
        MyPointNum = 0,     // 「自分のプレゼント数」
        CloseButton,        // 「閉じるボタン」

        EnumMax,            // 列挙数
    }
}
