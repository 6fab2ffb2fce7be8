/*
 * Defines the block-group master data as nested containers: BlockGroupDatabase holds two
 * BlockGroupList sets (line5, line10) plus one kids BlockGroupData. Each BlockGroupList holds
 * seven named lists of BlockGroupData, each BlockGroupData holds BlockGroups, and each BlockGroup
 * holds its Block squares. The constructors create every list empty, so a fresh object can be
 * searched at once. Lookups scan linearly from the outer container down to BlockGroupData.Find and
 * return the first match or null.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Database
{
    public class Block
    {
        public int[] param { get; set; }
        public int rail { get; set; }

        public Block()
        {

        }
    }

    public class BlockGroup
    {
        public int id { get; set; }
        public int difficulty { get; set; }
        public List<Block> square { get; set; }

        public BlockGroup()
        {
            square = new List<Block>();
        }
    }

    //-------------------------------------------

    public class BlockGroupData
    {
        public int difficulty { get; set; }
        public List<BlockGroup> list { get; set; }

        public BlockGroupData()
        {
            list = new List<BlockGroup>();
        }

        /// <summary>
        /// Linear scan that returns the first group whose id matches, so a duplicate id later in
        /// the list is never reached; returns null when none matches.
        /// </summary>
        public BlockGroup Find(int id)
        {
            for (int i = 0; i < list.Count; ++i)
            {
                if (list[i].id == id)
                {
                    return list[i];
                }
            }
            return null;
        }
    }

    public class BlockGroupList
    {
        public List<BlockGroupData> start { get; set; }
		public List<BlockGroupData> jerry_start { get; set; }
        public List<BlockGroupData> normal { get; set; }
		public List<BlockGroupData> jerry_normal { get; set; }
        public List<BlockGroupData> goal { get; set; }
		public List<BlockGroupData> jerry_goal { get; set; }
		public List<BlockGroupData> jerry_out { get; set; }

        public BlockGroupList()
        {
            start = new List<BlockGroupData>();
            normal = new List<BlockGroupData>();
            goal = new List<BlockGroupData>();
			jerry_normal = new List<BlockGroupData> ();
			jerry_out = new List<BlockGroupData> ();
			jerry_goal = new List<BlockGroupData> ();
			jerry_start = new List<BlockGroupData> ();
        }

        /// <summary>
        /// Searches the seven lists in the fixed order built on the next line and returns the first
        /// match. If the same id appears in two lists, for example in normal and jerry_out, the
        /// group from normal is returned because normal comes first.
        /// </summary>
        public BlockGroup FindAll(int id)
        {
			List<BlockGroupData>[] master = new List<BlockGroupData>[]{ start, normal, goal, jerry_out, jerry_start, jerry_normal, jerry_goal };
            for (int i = 0; i < master.Length; ++i)
            {
                for(int j = 0; j < master[i].Count; ++j)
                {
                    var group = master[i][j].Find(id);
                    if (group != null)
                    {
                        return group;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Keeps every entry whose difficulty lies in the inclusive range min..max and preserves
        /// list order. With min 2 and max 4, difficulties 1, 3 and 4 yield the last two; when min
        /// &gt; max the result is empty.
        /// </summary>
        public static List<BlockGroupData>Find(List<BlockGroupData> master, int min, int max)
        {
            List<BlockGroupData> result = new List<BlockGroupData>();
            for (int i = 0; i < master.Count; ++i)
            {
                if (min <= master[i].difficulty && max >= master[i].difficulty)
                {
                    result.Add(master[i]);
                }
            }

            return result;
        }

        /// <summary>
        /// Same first-match search as FindAll, but limited to the single list passed in.
        /// </summary>
        public static BlockGroup Find(List<BlockGroupData> master, int id)
        {
            for (int i = 0; i < master.Count; ++i)
            {
                BlockGroup group = master[i].Find(id);
                if (group != null)
                {
					return group;
                }
             }
            return null;
        }
    }

    public class BlockGroupDatabase
    {
        public BlockGroupList line5 { get; set; }
        public BlockGroupList line10 { get; set; }
        public BlockGroupData kids { get; set; }

        public BlockGroupDatabase()
        {
            line5 = new BlockGroupList();
            line10 = new BlockGroupList();
            kids = new BlockGroupData();
        }
    }
}
