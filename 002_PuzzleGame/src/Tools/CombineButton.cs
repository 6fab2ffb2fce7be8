/*
 * Tool button that stores one ECombineType and shows its label. Awake finds the child label, and
 * Init sets the type and writes the matching text.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Tools
{
    public class CombineButton : MonoBehaviour
    {
        public ECombineType m_eType;
        UILabel m_sLabel;
        /// <summary>
        /// Init reads this table with the indexer, so every type passed to Init needs an entry
        /// here.
        /// </summary>
        readonly Dictionary<ECombineType, string> sCombineTypeName = new Dictionary<ECombineType, string>()
        {
            { ECombineType.eALL,            "全部" },
            { ECombineType.eUnZip,          "元データ展開" },
            { ECombineType.eWorld,          "ワールド" },
            { ECombineType.eColor,          "カラー" },
            { ECombineType.eMotif,          "モチーフ" },
            { ECombineType.eGimmick,        "ギミック" },
            { ECombineType.ePeriod,         "ピリオド" },
            { ECombineType.eBlockGroup,     "ブロック" },
            { ECombineType.eQuiz,           "クイズ" },
            { ECombineType.eSkill,          "スキル" },
            { ECombineType.eGimmickMaster,  "ギミックマスター" }
        };

        void Awake()
        {
            m_sLabel = GetComponentInChildren<UILabel>();
        }

        public void Init( ECombineType setType )
        {
            m_eType      = setType;
            // Unlike the Tapjoy test button, there is no key check here, so an unmapped type
            // throws KeyNotFoundException. If Init runs before Awake, m_sLabel is still null.
            m_sLabel.text = sCombineTypeName[ m_eType ];
        }
    }
}
