/*
 * Builds one reward row. It shows the root and creates one item widget per reward item, or reuses
 * the template when there is a single item. It also sets the score text and the score and grade
 * icons. Update then waits until every collected item widget reports IsInited. When they have, it
 * repositions the grid, invokes the callback passed to SetReward, and drops its item list so the
 * callback runs only once.
 */
using System.Collections.Generic;
using UnityEngine;

//==========================
// ■ 報酬オブジェクト用の子オブジェクトクラス
//==========================
public class EventMainUI_SubWindow_Reward_ListChild : MonoBehaviour
{
    //======================================================================
    // ● 定義
    //======================================================================
    // 終了時に呼ばれるデリゲート
    public delegate void MakeChiledCallBack();

    //======================================================================
    // ● 定数
    //======================================================================

    //======================================================================
    // ● 変数
    //======================================================================
    private MakeChiledCallBack m_delCallBack = null;
    /// <summary>
    /// Item widgets still being initialised. MakeChild fills this list, and it is cleared after the
    /// callback fires.
    /// </summary>
    private List<EventMainUI_SubWindow_Reward_ListChild_Child> m_scrGrandChildList;

    //======================================================================
    // ● オブジェクト
    //======================================================================
    public GameObject m_goRoot;                         // 「親オブジェクト」
    /// <summary>
    /// Template for item widgets. Rewards with several items clone it and then destroy it, while
    /// single-item rewards use it directly.
    /// </summary>
    public GameObject m_goGrandChildBase;               // 「３子オブジェクトベース」
    public UILabel[] m_scrLabel;                         // 「ラベル」
    public UITexture[] m_scrTexture;                     // 「テクスチャ」
    public UISprite[] m_scrSprite;                      // 「画像」
    public UIGrid m_scrGrid;                            // 「グリッド」

    //======================================================================
    // ● 関数(イベント)
    //======================================================================
    // 初期化
    private void Awake()
    {
        //============
        // 非表示化
        //============
        m_goRoot.SetActive(false);
    }
    // Update
    private void Update()
    {
        // Nothing happens until SetReward has stored a callback.
        if (null == m_delCallBack)
        {
            return;
        }
        //============================
        // 報酬TF生成後にコールバックする
        //============================
        if (null != m_scrGrandChildList && 0 < m_scrGrandChildList.Count)
        {
            // A single unfinished item widget postpones the grid layout and the callback to a
            // later frame.
            for (int i = 0; i < m_scrGrandChildList.Count; ++i)
            {
                //===================================
                // IEnumerで制御しているのでUpdateで受け取る
                // 子オブジェクトの初期化が終わっていなかったら次に進まない
                //===================================
                if (false == m_scrGrandChildList[i].IsInited())
                {
                    return;
                }
            }

            if (null != m_scrGrid)
            {
                // Items are placed in the grid only once all of them report ready.
                m_scrGrid.Reposition();
            }

            // 終了コール
            m_delCallBack();
            // Clearing the list makes the callback fire once. If MakeChild collected no item
            // widget, the list is empty and the callback is not invoked.
            m_scrGrandChildList = null;
        }
    }

    // 孫オブジェクト(実質Tool_Pickel_Setだった。。。)生成
    private void MakeChild(EventReward scrReward)
    {
        m_goRoot.SetActive(true);
        m_scrGrandChildList = new List<EventMainUI_SubWindow_Reward_ListChild_Child>();

        EventMainUI_SubWindow_Reward_ListChild_Child scrPickelSet = null;

        // 複数個報酬が無いか調べ、あればforで子供生成する
        if (1 < scrReward.GetItemCount() && null != m_scrGrid)
        {
            // The clone path needs more than one item and a grid. Otherwise the template itself
            // shows the first enabled item.
            GameObject goChild = null;
            for (int i = 0; i < scrReward.scrItemList.Count; ++i)
            {
                goChild = NGUITools.AddChild(m_scrGrid.gameObject, m_goGrandChildBase);   // 「報酬オブジェクト」

                // Clones that fail to be created, or lack the item component, are skipped and not
                // waited on.
                if (null == goChild)
                {
                    continue;
                }

                scrPickelSet = goChild.GetComponent<EventMainUI_SubWindow_Reward_ListChild_Child>();
                if (null == scrPickelSet)
                {
                    continue;
                }

                // リストに格納
                m_scrGrandChildList.Add(scrPickelSet);

                // UILocalなのでPosを動かす
                goChild.transform.localPosition = Vector3.up * (1000 + i * 100);

                // Each clone first gets its own local height of 1000 + i*100 (for example, i = 2
                // gives 1200), which the grid reposition in Update later replaces. The earned flag
                // is set before the item.
                scrPickelSet.SetGetFlag(scrReward.bGet);
                scrPickelSet.SetItem(scrReward.scrItemList[i]);
            }
            //===========================
            // 基準になるオブジェクトを削除する
            //===========================
            GameObject.Destroy(m_goGrandChildBase);
            // Once every item has its own clone, the template is no longer needed.
            m_goGrandChildBase = null;
        }
        else
        {
            // A single reward, or a row without a grid, reuses the template in place.
            scrPickelSet = m_goGrandChildBase.GetComponent<EventMainUI_SubWindow_Reward_ListChild_Child>();
            if (null != scrPickelSet)
            {
                m_scrGrandChildList.Add(scrPickelSet);

                scrPickelSet.SetGetFlag(scrReward.bGet);
                scrPickelSet.SetItem(scrReward.GetEnableFirstItem());
            }
        }
    }

    // 数値等のセット
    protected void SetOtherData(string strScoreText)
    {
        // 数値関連
        m_scrLabel[(int)eLabelKind.Score].text = strScoreText;
    }
    // 表示アイコン等のセットアップ
    private void SetIcon(string strSpriteName, Texture scrTexture, EventInfo.eTeamGrade eGrade)
    {
        // 通常テクスチャ
        if (null != m_scrSprite[(int)eSpriteKind.ScoreIcon])
        {
            // The sprite icon shows only for a non-empty name and the texture icon only for a
            // non-null texture, so a row can show either, both or neither.
            m_scrSprite[(int)eSpriteKind.ScoreIcon].gameObject.SetActive(!string.IsNullOrEmpty(strSpriteName));
            m_scrSprite[(int)eSpriteKind.ScoreIcon].spriteName = strSpriteName;
        }

        // 特殊アイコン
        if (null != m_scrTexture[(int)eTextureKind.ScoreIcon])
        {
            m_scrTexture[(int)eTextureKind.ScoreIcon].gameObject.SetActive(null != scrTexture);
            m_scrTexture[(int)eTextureKind.ScoreIcon].mainTexture = scrTexture;
        }

        // チーム報酬グレードがあれば見た目を変更する
        if (eGrade != EventInfo.eTeamGrade.EnumMax)
        {
            // A grade other than the EnumMax default shows and styles the grade icon. With the
            // default, the icon is hidden when a second sprite slot exists.
            m_scrSprite[(int)eSpriteKind.GradeIcon].gameObject.SetActive(true);
            EventInfo.SetTeamGradeSprite(m_scrSprite[(int)eSpriteKind.GradeIcon], eGrade);
        }
        else if(null != m_scrSprite && 1 < m_scrSprite.Length && null != m_scrSprite[(int)eSpriteKind.GradeIcon])
        {
            m_scrSprite[(int)eSpriteKind.GradeIcon].gameObject.SetActive(false);
        }
    }

    //--------------
    // パブリック
    //--------------
    public void SetReward(EventReward scrReward, string strScoreText, string strSpriteName, Texture scrTexture, MakeChiledCallBack delCallBack, EventInfo.eTeamGrade eGrade = EventInfo.eTeamGrade.EnumMax)
    {
        // Items are built before the callback is stored, so Update starts waiting only after all
        // of them are created.
        MakeChild(scrReward);
        SetOtherData(strScoreText);
        SetIcon(strSpriteName, scrTexture, eGrade);

        m_delCallBack = delCallBack;
    }

    //=========
    // 列挙型
    //=========
    // ラベル関連
    private enum eLabelKind
    {
        Score = 0,      // 「必要な数値」

        EnumMax,        // 列挙数
    }

    // スプライト関連
    private enum eSpriteKind
    {
        ScoreIcon = 0,  // 「必要な数値アイコン画像」
        /// <summary>
        /// This is slot 1 of m_scrSprite. It is needed only when a grade other than EnumMax is
        /// passed.
        /// </summary>
        GradeIcon,      // 「グレードの画像」

        EnumMax,        // 列挙数
    }
    // テクスチャ関連
    private enum eTextureKind
    {
        ScoreIcon = 0,  // 「必要な数値テクスチャアイコン」

        EnumMax,        // 列挙数
    }
}
