/*
 * Holds an atlas for a sprite until it can be applied. SetAtlas stores it and shows the sprite
 * only when the atlas is non-null, applying it at once if the object is active; otherwise OnEnable
 * applies it later. SetSprite must be called before SetAtlas.
 */
using UnityEngine;

public class CharacterSpriteChanger : MonoBehaviour
{
    private UISprite m_scrSprite;
    private UIAtlas  m_scrAtlas;

    private void OnEnable()
    {
        SetAtlas_OnlyOnce();
    }

    public void SetSprite( UISprite scrSprite )
    {
        m_scrSprite = scrSprite;
    }

    public void SetAtlas( UIAtlas scrAtlas )
    {
        m_scrSprite.enabled = ( null != scrAtlas );

        m_scrAtlas = scrAtlas;
        if ( gameObject.activeSelf )
        {
            SetAtlas_OnlyOnce();
        }
    }

    // SetAtlas でGameObjectを有効にできないのでこっちで変更(タイミングの問題)
    private void SetAtlas_OnlyOnce()
    {
        if ( null != m_scrAtlas )
        {
            m_scrSprite.atlas = m_scrAtlas;
            // Clearing the pending atlas means a later OnEnable reapplies nothing until SetAtlas
            // is called again.
            m_scrAtlas = null;
        }
    }
}
