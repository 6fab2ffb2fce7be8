/*
 * Fills the top section of the questionnaire start screen from the QuestionnaireInfo passed to
 * SetInit. It sets the start and back labels and enables the start button only while some
 * questions are unanswered. It rebuilds each explanation table by cloning a hidden template row
 * once per text line, then starts a coroutine that downloads the banner. Awake hides the
 * templates, links the scroll arrows to the view and bar, and keeps the banner's initial texture
 * as the fallback. SetExplainText only raises a flag, and the next Update repositions every table;
 * the banner coroutine runs on SystemRoot.SceneManagerScript, so OnDestroy stops it there.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Runtime;

/// <summary>
/// アンケート開始画面のTOP部分
/// </summary>
public class QuestionnaireWindow_Top : MonoBehaviour
{
//====================================
// 列挙型
//====================================
    /// <summary>
    /// ラベルの種類
    /// </summary>
    public enum eLabelKind
    {
        /// <summary>
        /// Each value doubles as a slot in m_scrLabelList, and EnumMax sizes that array.
        /// </summary>
        StartAnswer = 0,        // アンケートを始める(コレクト回答済みなら時間を対価にみたいな文)
        Back,                   // もどる
        EnumMax
    }

    /// <summary>
    /// 画像の種類
    /// </summary>
    public enum eTextureKind
    {
        Banner = 0,                 // バナー
        EnumMax
    }

    /// <summary>
    /// 説明の種類
    /// </summary>
    public enum eExplainKind
    {
        /// <summary>
        /// Each value indexes m_scrExplainTableList and m_goExplainBaseList and selects the
        /// matching group in QuestionnaireInfo.strExplainList.
        /// </summary>
        Alpha = 0,                  // Alpha
        Bravo,                      // Bravo
        EnumMax
    }

//====================================
// 公開変数
//====================================
    /// <summary>
    /// スクロールビュー
    /// </summary>
    public UIScrollView m_scrScrollView = null;

    /// <summary>
    /// スクロールバー
    /// </summary>
    public UIScrollBar m_scrScrollBar = null;

    /// <summary>
    /// アンケートボタン
    /// </summary>
    public QuestionnaireWindow_Button m_scrStartAnswerButton = null;

    /// <summary>
    /// ラベルのUI
    /// </summary>
    public UILabel[] m_scrLabelList = new UILabel[(int)eLabelKind.EnumMax];

    /// <summary>
    /// Textureのリスト
    /// </summary>
    public UITexture[] m_scrTextureList = new UITexture[(int)eTextureKind.EnumMax];

    /// <summary>
    /// 説明リスト
    /// </summary>
    public UITable[] m_scrExplainTableList = new UITable[(int)eExplainKind.EnumMax];

    /// <summary>
    /// 説明リストのベース
    /// </summary>
    public GameObject[] m_goExplainBaseList = new GameObject[(int)eExplainKind.EnumMax];

    /// <summary>
    /// 矢印リスト
    /// </summary>
    public GameObject[] m_goArrowList = new GameObject[2];

//====================================
// 内部変数
//====================================
    /// <summary>
    /// スクロールする矢印の管理クラス
    /// </summary>
    ScrollViewArrowMng m_clsScrollMng = new ScrollViewArrowMng();

    /// <summary>
    /// バナーのコルーチン
    /// </summary>
    private Coroutine m_clsBannerCoroutine = null;

    /// <summary>
    /// 説明文の順番更新をかける？
    /// </summary>
    private bool m_bOrderReposition = false;

    /// <summary>
    /// デフォルトのバナー
    /// </summary>
    private Texture m_clsDefaultBannerTex = null;

//====================================
// メソッド
//====================================
    /// <summary>
    /// 起動時の処理
    /// </summary>
    private void Awake()
    {
        // パーツを隠す
        for(int i = 0; i < m_goExplainBaseList.Length; i++)
        {
            // Inspector slots left empty are skipped here, as in the other per-kind loops.
            if(null != m_goExplainBaseList[i])
            {
                // The templates start hidden; SetExplainText activates one only while it clones
                // it.
                m_goExplainBaseList[i].SetActive(false);
            }
        }

        // スクロールビュー設定
        m_clsScrollMng.SetObject(m_goArrowList, m_scrScrollView, m_scrScrollBar);

        // デフォルトのバナー設定
        if((null != m_scrTextureList) &&
           m_scrTextureList.Length > 0 &&
           null != m_scrTextureList[0])
        {
            // Kept as the fallback because LoadTexture clears the banner before downloading, which
            // leaves this as the only reference to the original texture.
            m_clsDefaultBannerTex = m_scrTextureList[0].mainTexture;
        }
    }

    /// <summary>
    /// 破棄時の処理
    /// </summary>
    private void OnDestroy()
    {
        // 各変数を破棄
        if(null != m_clsBannerCoroutine)
        {
            // The coroutine belongs to the scene manager, not this object, so destroying this
            // component alone would leave it running.
            SystemRoot.SceneManagerScript.StopCoroutine(m_clsBannerCoroutine);
        }
        // With these lists null, SetLabelText and SetUITexture return early for any call after
        // destruction.
        m_scrLabelList = null;
        m_scrTextureList = null;
        m_scrExplainTableList = null;
        m_goExplainBaseList = null;
        m_clsDefaultBannerTex = null;
    }

    /// <summary>
    /// 毎フレーム処理
    /// </summary>
    private void Update()
    {
        // 順番更新
        if(m_bOrderReposition)
        {
            // One pass per raised flag, so several SetExplainText calls before the next frame cost
            // a single reposition per table.
            for(int i = 0; i < m_scrExplainTableList.Length; i++)
            {
                if(null != m_scrExplainTableList[i])
                {
                    m_scrExplainTableList[i].Reposition();
                }
            }
            // Cleared after the pass, so later frames skip layout until new text arrives.
            m_bOrderReposition = false;
        }

        // スクロールする矢印
        m_clsScrollMng.UpdateArrow();
    }

    /// <summary>
    /// ラベル設定
    /// </summary>
    /// <param name="clsQuestionnaire">アンケート情報</param>
    private void SetLabel(QuestionnaireInfo clsQuestionnaire)
    {
        // アンケートボタンのラベル設定
        if(clsQuestionnaire.IsAllAnswered())
        {
            // 回答済み
            SetLabelText(eLabelKind.StartAnswer, Message.Instance.getMessage("questionnaire", 21));

            // ボタン使えなくしとく
            m_scrStartAnswerButton.SetEnable(false);
        }
        else
        {
            // アンケートを始める
            SetLabelText(eLabelKind.StartAnswer, Message.Instance.getMessage("questionnaire", 5));

            // ボタン使えるようにしとく
            m_scrStartAnswerButton.SetEnable(true);
        }

        // もどる
        SetLabelText(eLabelKind.Back, Message.Instance.getMessage("common", 5));

        // 説明の文章
        for(eExplainKind eExplain = eExplainKind.Alpha; eExplain < eExplainKind.EnumMax; eExplain++)
        {
            // Each kind is rebuilt on its own; a kind that has no data, table or template keeps
            // its current rows.
            SetExplainText(clsQuestionnaire, eExplain);
        }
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
            return;
        }
        // 例外
        int iIndex = (int)eLabel;
        // Covers an inspector array shorter than the enum: with length 1, Back (index 1) does
        // nothing.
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
    /// 説明の文章にセットする
    /// </summary>
    /// <param name="clsQuestionnaire">アンケート情報</param>
    /// <param name="eExplain">説明の種類</param>
    private void SetExplainText(QuestionnaireInfo clsQuestionnaire, eExplainKind eExplain)
    {
        // 例外
        int iIndex = (int)eExplain;
        // strExplainList may hold fewer groups than eExplainKind; with one group, Bravo (index 1)
        // returns here.
        if((iIndex < 0) ||
           (iIndex >= clsQuestionnaire.strExplainList.Length))
        {
            return;
        }
        // A kind needs both its table and its template row; if either is missing, the kind is
        // skipped.
        if((null == m_scrExplainTableList[iIndex]) ||
           (null == m_goExplainBaseList[iIndex]))
        {
            return;
        }

        // 一度消す
        foreach(Transform clsTransform in m_scrExplainTableList[iIndex].transform)
        {
            // Object.Destroy removes the old rows only at the end of the frame, so they are still
            // children while the new rows are added.
            Destroy(clsTransform.gameObject);
        }

        // パーツを表示させる
        m_goExplainBaseList[iIndex].SetActive(true);

        // 1行ずつ追加
        GameObject clsParagraph = null;
        QuestionnaireWindow_Top_Paragraph clsParagraphScript = null;
        // Row i receives index i, so numbered bullets start at 1; an empty group leaves the table
        // with no rows.
        for(int i = 0; i < clsQuestionnaire.strExplainList[iIndex].Count; i++)
        {
            // The template was just activated, so each clone starts active, and the template is
            // hidden again afterwards.
            clsParagraph = NGUITools.AddChild(m_scrExplainTableList[iIndex].gameObject, m_goExplainBaseList[iIndex]);
            // The template must carry a QuestionnaireWindow_Top_Paragraph, because SetText is
            // called on the result without a check.
            clsParagraphScript = clsParagraph.GetComponent<QuestionnaireWindow_Top_Paragraph>();
            clsParagraphScript.SetText(i, clsQuestionnaire.strExplainList[iIndex][i]);
        }

        // パーツを隠す
        m_goExplainBaseList[iIndex].SetActive(false);

        // 順番更新
        m_bOrderReposition = true;
    }

    /// <summary>
    /// バナー設定
    /// </summary>
    private void SetBanner(QuestionnaireInfo clsQuestionnaire)
    {
        // テクスチャ読み込みコルーチン実行
        m_clsBannerCoroutine = SystemRoot.SceneManagerScript.StartCoroutine(LoadTexture(eTextureKind.Banner, clsQuestionnaire.GetBannerURL()));
    }

    /// <summary>
    /// URLからテクスチャを読み込む
    /// </summary>
    /// <param name="eTexture">テクスチャの種類</param>
    /// <param name="strURL">URL</param>
    /// <returns>コルーチン用</returns>
    private IEnumerator LoadTexture(eTextureKind eTexture, string strURL)
    {
        // URL無いやつはセットしない
        if(string.IsNullOrEmpty(strURL))
        {
           // A null or empty URL leaves the banner's current texture, such as the default captured
           // in Awake.
           yield break;
        }

        // 読み込み中は何も表示しない
        SetUITexture(eTextureKind.Banner, null);

        // テクスチャ読み込み
        WWW www = new WWW(strURL);
        // Suspends the coroutine until the request completes, either successfully or with an
        // error.
        yield return www;

        // エラーじゃなかったらセット
        //  エラーならデフォルトのバナー
        if(string.IsNullOrEmpty(www.error))
        {
            SetUITexture(eTexture, www.texture);
        }
        else
        {
            // The slot was cleared before the request, so on error the texture captured in Awake
            // is put back.
            SetUITexture(eTexture, m_clsDefaultBannerTex);
        }
    }

    /// <summary>
    /// テクスチャをセット
    /// </summary>
    /// <param name="eTexture">テクスチャの種類</param>
    /// <param name="clsTexture">テクスチャ</param>
    private void SetUITexture(eTextureKind eTexture, Texture clsTexture)
    {
        // 例外
        if(null == m_scrTextureList)
        {
            return;
        }
        int iIndex = (int)eTexture;
        // After OnDestroy the list is null, so a result arriving late is dropped by the check
        // above.
        if((iIndex < 0) ||
           (iIndex >= m_scrTextureList.Length) ||
           (null == m_scrTextureList[iIndex]))
        {
            return;
        }

        // テクスチャをセット
        m_scrTextureList[iIndex].mainTexture = clsTexture;
    }

    /// <summary>
    /// 外部から初期化
    /// </summary>
    public void SetInit(QuestionnaireInfo clsQuestionnaire)
    {
        // ラベル設定
        SetLabel(clsQuestionnaire);

        // バナー設定
        SetBanner(clsQuestionnaire);
    }
}
