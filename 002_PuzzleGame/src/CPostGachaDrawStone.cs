/*
 * Adds preallocated gacha data to the CPostUser fields, with no purchase type.
 */
using UnityEngine;

public class CPostGachaDrawStone : CPostUser
{
    public CPostGachaData gacha = new CPostGachaData();
}
