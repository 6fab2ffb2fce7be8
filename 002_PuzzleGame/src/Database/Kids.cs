/*
 * Holds the data for the counting quiz mode as three masters linked by id. A KidsWorld's stages
 * list block groups whose group points into KidsQuizDatabase, and each quiz points through
 * ansquizgroup into KidsQuizAnswerDatabase. Every Find uses List.Find, so it returns the first
 * entry with the id, or null when none matches. Callers must check for null before following the
 * next link.
 */
using System.Collections.Generic;

//-------------------------------
// かず(子供向け)のマスター
//-------------------------------
namespace Database
{
    // 盤面1つ分. typeは選択肢の数で、キッズ用ブロックグループのIDも兼ねる
    public class KidsBlockGroup
    {
        public int type { get; set; }
        /// <summary>
        /// Resolve this with KidsQuizDatabase.Find; an id with no list gives null.
        /// </summary>
        public int group { get; set; }      // 問題グループ(KidsQuizGroupList)のID
    }

    public class KidsStage
    {
        public int id { get; set; }
        public List<KidsBlockGroup> list { get; set; }

        public KidsStage()
        {
            list = new List<KidsBlockGroup>();
        }
    }

    public class KidsWorld
    {
        public int id { get; set; }
        public List<KidsStage> stage { get; set; }

        public KidsWorld()
        {
            stage = new List<KidsStage>();
        }

        public KidsStage FindStage(int id)
        {
            // Matches the stage's id field, not its position in the list.
            return stage.Find(x => x.id == id);
        }
    }

    //---------------------
    // 問題
    //---------------------
    public class KidsQuizGroup
    {
        public int quizmes { get; set; }        // 問題文のメッセージID
        public string quizhit { get; set; }     // 正解
        /// <summary>
        /// Resolve this with KidsQuizAnswerDatabase.Find. The correct answer quizhit is kept as its
        /// own string, not as an index into that choice list.
        /// </summary>
        public int ansquizgroup { get; set; }   // 選択肢グループ(KidsQuizAnswerList)のID
    }

    public class KidsQuizGroupList
    {
        public int id { get; set; }
        public List<KidsQuizGroup> list { get; set; }

        public KidsQuizGroupList()
        {
            list = new List<KidsQuizGroup>();
        }
    }

    public class KidsQuizDatabase
    {
        public List<KidsQuizGroupList> list { get; set; }

        public KidsQuizDatabase()
        {
            list = new List<KidsQuizGroupList>();
        }

        public KidsQuizGroupList Find(int id)
        {
            // Returns the first quiz group list with the id, or null.
            return list.Find(x => x.id == id);
        }
    }

    //---------------------
    // 選択肢
    //---------------------
    public class KidsQuizAnswer
    {
        public string ansquiz { get; set; }
    }

    public class KidsQuizAnswerList
    {
        public int id { get; set; }
        public List<KidsQuizAnswer> list { get; set; }

        public KidsQuizAnswerList()
        {
            list = new List<KidsQuizAnswer>();
        }
    }

    public class KidsQuizAnswerDatabase
    {
        public List<KidsQuizAnswerList> list { get; set; }

        public KidsQuizAnswerDatabase()
        {
            list = new List<KidsQuizAnswerList>();
        }

        public KidsQuizAnswerList Find(int id)
        {
            // Returns the first choice list with the id, or null.
            return list.Find(x => x.id == id);
        }
    }
}
