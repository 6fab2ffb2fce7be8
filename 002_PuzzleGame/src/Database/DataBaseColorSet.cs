/*
 * Holds color sets by id, each a list of ColorBlockInfo entries carrying material names. Lookups
 * go ColorSetDatabase.Find to a ColorInfoSet, then ColorInfoSet.Find to a block, and each uses
 * List.Find, which returns the first match or null.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Database
{
    public class ColorBlockInfo
    {
        public int id { get; set; }
        public int color { get; set; }
        public string normal_mat { get; set; }
        public string hi_normal_mat { get; set; }

        public ColorBlockInfo()
        {

        }
    }

    public class ColorInfoSet
    {
        public int id { get; set; }     // カラーセットのID
        public List<ColorBlockInfo> list { get; set; }

        public ColorInfoSet()
        {
            list = new List<ColorBlockInfo>();
        }

        public ColorBlockInfo Find(int id)
        {
            return list.Find(x => { return x.id == id; });
        }
    }

    public class ColorSetDatabase
    {
        public List<ColorInfoSet> list { get; set; }

        public ColorSetDatabase()
        {
            list = new List<ColorInfoSet>();
        }

        public ColorInfoSet Find(int id)
        {
            return list.Find(x => { return x.id == id; });
        }
    }
}
