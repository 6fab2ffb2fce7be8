/*
 * Holds the extra-star condition master. Each ExStarCondition is one goal whose title is a format
 * pattern filled from value1 and value2. ExStarDatabase looks conditions up by id, either one at a
 * time or as an ordered batch for a stage's ex_star slots.
 */
using System.Collections.Generic;

//-------------------------------
// 拡張スター(別目標)の条件マスター
//-------------------------------
namespace Database
{
    public class ExStarCondition
    {
        // ステージの拡張スターの枠(ex_starの並び順)
        public enum eStarType
        {
            type1 = 0,
            type2 = 1,
        }

        public int id { get; set; }
        public int type { get; set; }           // AnotherStarManager.eType
        public int value1 { get; set; }
        public int value2 { get; set; }
        public string title { get; set; }       // 「{0}」「{1}」にvalue1,value2が入る

        public string MakeTitleString()
        {
            if (string.IsNullOrEmpty(title))
            {
                return string.Empty;
            }
            // Example: the title "Clear in {0} moves" with value1 20 gives "Clear in 20 moves". A
            // placeholder above {1} makes string.Format throw FormatException.
            return string.Format(title, value1, value2);
        }
    }

    public class ExStarDatabase
    {
        public List<ExStarCondition> list { get; set; }

        public ExStarDatabase()
        {
            list = new List<ExStarCondition>();
        }

        public ExStarCondition Find(int id)
        {
            // Returns the first condition with the id, or null.
            return list.Find(x => x.id == id);
        }

        // idsの順に返す. 見つからないIDは飛ばす
        public ExStarCondition[] Find(int[] ids)
        {
            // A null ids array gives an empty array. A duplicated id appears once for each time it
            // is listed, so {3, 9, 3} with 9 missing gives two copies of condition 3.
            List<ExStarCondition> result = new List<ExStarCondition>();
            if (ids != null)
            {
                for (int i = 0; i < ids.Length; i++)
                {
                    ExStarCondition cond = Find(ids[i]);
                    if (cond != null)
                    {
                        result.Add(cond);
                    }
                }
            }
            return result.ToArray();
        }
    }
}
