/*
 * Test button that stores one ETapjoyKind and shows its label. Kinds missing from the label table
 * destroy the button instead.
 */
using UnityEngine;
using System.Collections.Generic;

public class TapjoyObserverTestButton : MonoBehaviour
{
    public ETapjoyKind m_eType;
    UILabel m_sLabel;

    readonly Dictionary<ETapjoyKind, string> sCombineTypeName = new Dictionary<ETapjoyKind, string>()
    {
        { ETapjoyKind.eTV,                      "テレビ" },
        { ETapjoyKind.eSHOP,                    "ショップ" },
        { ETapjoyKind.eGACHA,                   "ガチャ" },
        { ETapjoyKind.eEXPAND,                  "拡張" },
        { ETapjoyKind.eNOT_ENOUGH_JEM,          "ジェム不足" },
        { ETapjoyKind.eNOT_ENOUGH_FREE_JEM,     "にじのしずく不足" },
        { ETapjoyKind.ePUZZLE_NOT_ENOUGH_JEM,       "ジェム不足（パズル）" },
        { ETapjoyKind.ePUZZLE_NOT_ENOUGH_FREE_JEM,  "にじのしずく不足（パズル）" }
    };

    void Awake()
    {
        // AddChild creates the object and runs Awake before Init is called, so the label is
        // already found when Init uses it.
        m_sLabel = GetComponentInChildren<UILabel>();
    }

    public void Init( ETapjoyKind setType )
    {
        if( ! sCombineTypeName.ContainsKey( setType ) )
        {
            // Destroy only takes effect at the end of the frame, so detaching first keeps the
            // unused button out of the grid's Reposition in the same frame.
            transform.parent = null;
            Destroy( gameObject );
            return;
        }

        m_eType      = setType;
        m_sLabel.text = sCombineTypeName[ m_eType ];
    }
}
