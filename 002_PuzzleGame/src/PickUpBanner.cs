/*
 * Shows a banner image on a UI texture once its BannerInfo has loaded it, and releases that
 * texture when the component is destroyed. SetBannerInfo stores the info and starts LoadTexture on
 * the scene manager. LoadTexture hides the texture, polls IsLoadEnd each frame, and then
 * SetTexture applies the texture and shows it.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// ピックアップバナー画像制御クラス
/// </summary>
public class PickUpBanner : MonoBehaviour
{
    /// <summary>
    /// バナー情報
    /// </summary>
    private BannerInfo m_clsBannerInfo;

    /// <summary>
    /// バナー用テクスチャが貼られているUI
    /// </summary>
    public UITexture m_scrTexture;




    /// <summary>
    /// 削除時に呼ばれる
    /// </summary>
    private void OnDestroy()
    {
        if (m_clsBannerInfo != null)
        {
            m_clsBannerInfo.ReleaseTexture();
        }
    }

    /// <summary>
    /// テクスチャのロード関数
    /// </summary>
    private IEnumerator LoadTexture()
    {
        // 一旦先に非表示にしておく
        m_scrTexture.gameObject.SetActive(false);

        m_clsBannerInfo.LoadTexture();
        while (m_clsBannerInfo.IsLoadEnd == false)
        {
            yield return null;
            // The coroutine runs on the scene manager rather than on this component, so it keeps
            // running after this object is destroyed; Unity's == treats a destroyed component as
            // null, which ends the coroutine before SetTexture runs.
            if (this == null)
            {
                yield break;
            }
        }
        SetTexture();
    }

    /// <summary>
    /// 読み込んだテクスチャをUIに適用する
    /// </summary>
    private void SetTexture()
    {
        // テクスチャを登録
        m_scrTexture.mainTexture = m_clsBannerInfo.BannerTexture;

        // オンにする
        m_scrTexture.gameObject.SetActive(true);
    }

    /// <summary>
    /// テクスチャのお知らせ情報を設定する
    /// </summary>
    public void SetBannerInfo(BannerInfo clsBannerInfo)
    {
        if (clsBannerInfo == null)
        {
            // A null argument is ignored, so any previously stored info is kept and no load
            // starts.
            return;
        }
        m_clsBannerInfo = clsBannerInfo;

        //設定されたらロードを開始する
        SystemRoot.SceneManagerScript.StartCoroutine(LoadTexture());
    }

    /// <summary>
    /// テクスチャのお知らせ情報を取得する
    /// </summary>
    public BannerInfo GetBannerInfo()
    {
        return m_clsBannerInfo;
    }
}
