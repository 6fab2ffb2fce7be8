/*
 * Holds the period master in three levels. PeriodDatabase finds a PeriodList by id, PeriodList
 * finds a Period (one floor) by id, and each Period lists the BlockGroupInfo rows that say which
 * block group kind goes where and how it is picked. Every lookup returns null when nothing
 * matches.
 */
using System.Collections.Generic;

//-------------------------------
// ピリオド(階層)のマスター
// ステージ -> ピリオド(階層) -> ブロックグループ設定 の順に並ぶ
//-------------------------------
namespace Database
{
    //---------------------
    // ブロックグループの配置設定
    // blockgroup : 1:スタート 2:ノーマル 3:ゴール 4:ジェリー入口 5:ジェリー出口
    // blockgroupsiz : 1,5 なら5ライン、それ以外は10ライン
    // fix : 0なら難易度の範囲から選ぶ、それ以外はそのIDのグループ
    //---------------------
    public class BlockGroupInfo
    {
        public int id { get; set; }
        public int blockgroup { get; set; }
        public int difficultymin { get; set; }
        public int difficultymax { get; set; }
        /// <summary>
        /// Example: blockgroupsiz 5 gives a group of 5 lines, and 2 gives 10.
        /// </summary>
        public int blockgroupsiz { get; set; }
        public int fix { get; set; }
    }

    //---------------------
    // ピリオド(1階層). 色・モチーフ・ギミックはそれぞれのマスターのID
    //---------------------
    public class Period
    {
        public int id { get; set; }
        public int color { get; set; }
        public int motif { get; set; }
        public int gimmick { get; set; }
        public int j_stage { get; set; }        // ボーナスステージのノーマルグループ数
        public List<BlockGroupInfo> list { get; set; }

        public Period()
        {
            list = new List<BlockGroupInfo>();
        }
    }

    public class PeriodList
    {
        public int id { get; set; }
        public List<Period> list { get; set; }

        public PeriodList()
        {
            list = new List<Period>();
        }

        // idは1から
        public Period Find(int id)
        {
            // Matches the id field rather than indexing by position, so ids with gaps still
            // resolve.
            return list.Find(x => x.id == id);
        }
    }

    public class PeriodDatabase
    {
        public List<PeriodList> list { get; set; }

        public PeriodDatabase()
        {
            list = new List<PeriodList>();
        }

        public PeriodList Find(int id)
        {
            // Returns the first period list with the id, or null.
            return list.Find(x => x.id == id);
        }
    }
}
