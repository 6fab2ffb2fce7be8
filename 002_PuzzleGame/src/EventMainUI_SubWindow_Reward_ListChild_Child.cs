/*
 * Shows one reward item with an earned stamp. For pickel rewards it also shows a detail button
 * that opens the shared pickel detail window of the current reward window.
 */
using UnityEngine;


//============================
// ■リワード報酬のアイテムセット（孫オブジェクト扱い
//============================
public class EventMainUI_SubWindow_Reward_ListChild_Child : EventUI_RewardBase
{
    //----------------------
    // 変数
    //----------------------
    private bool m_bGet;
    
    //----------------------
    // オブジェクト
    //----------------------
    public GameObject m_goGetStamp;              // 入手スタンプオブジェクト
    public UIButton m_scrDetailButton;          // 詳細ボタン

    //----------------------
    // イベント(パブリック)
    //----------------------
    protected override void SetOtherData()
    {
        // 受け取り状態があり、受け取っていたら受取オブジェクトをオンにしておく
        m_goGetStamp.SetActive(m_bGet);

        // ピックルの場合詳細ボタンを有効にしておく
        m_scrDetailButton.gameObject.SetActive(GameCommon.eGoodType.ePickelMaterial == m_scrRewardItem.eKind);
        // The stamp follows the flag from SetGetFlag. The click handler is added every time
        // SetOtherData runs.
        EventDelegate.Add(m_scrDetailButton.onClick, ClickedDetailButton);
    }

    // 受け取りセット
    public void SetGetFlag(bool bFlag)
    {
        m_bGet = bFlag;
    }

    // 詳細ボタン押下時
    public void ClickedDetailButton()
    {
        // Does nothing when the item holds no pickel or no reward window has registered an
        // instance.
        if (null == m_scrPickel
            || null == EventMainUI_SubWindow_Reward_Base.GetInst())
        {
            return;
        }
        EventMainUI_SubWindow_Reward_Base.GetInst().OpenDetail(m_scrPickel);
    }


}
