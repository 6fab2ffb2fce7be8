/*
 * Eleven members numbered 0 to 10 in order, with eALL as the zero default.
 */
using UnityEngine;

namespace Tools
{
    public enum ECombineType
    {
        eALL,
        eUnZip,
        eWorld,
        eColor,
        eMotif,
        eGimmick,
        ePeriod,
        eBlockGroup,
        eQuiz,
        eSkill,
        eGimmickMaster,
    }
}
