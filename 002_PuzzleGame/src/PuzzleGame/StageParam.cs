/*
 * Builds the block layout for one puzzle stage from master data in a coroutine that the
 * constructor starts on the scene manager, so callers must poll IsCreateEnd and Progress before
 * reading the block lists. Kids worlds draw one quiz per block group and turn a kids board
 * template into BLANK, BLOCK, START and GOAL entries. Other worlds walk each period's block-group
 * infos, pick a template by fixed id or at random within a difficulty range, rebuild per-template
 * random color, motif and gimmick tables, and then turn each square into a BlockParam. Every
 * BlockParam is appended to BlockReserve_, while BlockList_ receives a prefix of it and grows
 * through CreateStageContinue. The select helpers always read the most recently appended color,
 * motif and gimmick group, so those tables must be built before a template's squares are
 * converted.
 */
namespace PuzzleGame
{
    using System.Collections;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Linq;
    using Database;
    using UnityEngine;
    
    public class StageParam
    {
		public const string JsonTag = "PUZZLE_JSON";

        /// <summary>
        /// Number of draws made into each color group, so every color group holds 99 entries that
        /// BlockSelect and RainbowBlockSelect index into.
        /// </summary>
        private const int ColorVariationMax = 99;
        /// <summary>
        /// Number of draws made when building a gimmick group. It is also the offset added to a
        /// gimmick number to form its color code; for example, gimmick 10 gives 10 + 30 = 40,
        /// formatted as "0040".
        /// </summary>
        private const int GimmickVariationMax = 30;

        //---------------------------------------------------------------------
        public enum BlockType
        {
            /// <summary>
            /// The trailing numbers are the integer values. BlocklistAdd compares BlockParam.type
            /// against BlockTypeNormal and BlockTypeMotif when it picks the jerry entry block.
            /// </summary>
            None,                           //  0
            BlockTypeBlank,                 //  1
            BlockTypeNormal,                //  2
            BlockTypeMotif,                 //  3
            BlockTypeStart,                 //  4
            BlockTypeGoal,                  //  5
            BlockTypeRainbow,               //  6
            BlockTypeHard,                  //  7
            BlockTypeTreasure,              //  8
            BlockTypeGimmick,               //  9
            BlockTypeMoveBlock,             // 10
        };

        /// <summary>
        /// Copied from UserInfo at construction, and raised to 1 when non-positive. CreateStage
        /// reads UserInfo.PlayWorld and PlayStage directly instead of these clamped copies.
        /// </summary>
        private int CurrentWorldId_;
        private int CurrentStageId_;
        private int CurrentEventId_;
        private define.eScenes CurrentScene_;
        private Database.World WorldDataBase_;
        private Database.PeriodList PeriodData_;

        /// <summary>
        /// Count of block templates converted so far. It is stamped into every BlockParam and
        /// incremented once per template, while CurrentPeriod_ counts periods.
        /// </summary>
        private int CurrentGroup_;
        private int CurrentPeriod_;
        /// <summary>
        /// Position in BlockReserve_ of the block picked in the latest jerry-in template.
        /// CreatePeriod sets JerryIn on it right after BlocklistAdd returns.
        /// </summary>
        private int JerryInIdx_;
        /// <summary>
        /// Prefix of BlockReserve_ handed to the board. DeleteBlockData nulls slots in place, so
        /// each remaining entry keeps the same index it has in BlockReserve_.
        /// </summary>
        private List<BlockParam> BlockList_;
        private List<BlockParam> BlockReserve_;
        /// <summary>
        /// In the Puzzle and BonusStage scenes one entry is appended per converted template, so the
        /// last entry belongs to the template being built. In StageSelect, GroupGimmick_ instead
        /// receives one entry per period.
        /// </summary>
        private List<BlockGroup<int>> GroupColor_;
        private List<BlockGroup<int>> GroupGimmick_;
        private List<BlockGroup<Database.Motif>> GroupMotif_;
        /// <summary>
        /// Cumulative weight thresholds, one list per gimmick group and in the same order.
        /// GimmickRatioTotal_ is the final threshold of the latest list only.
        /// </summary>
        private List<List<int>> GimmickRatio_;
        private int GimmickRatioTotal_;
        private Dictionary<int, Database.ColorBlockInfo> PopNomalItemList_;
        /// <summary>
        /// Distinct sprite names of motifs that have a material. It accumulates over every template
        /// of the stage and is not cleared between groups.
        /// </summary>
        private List<string> StageMotifItemList_;
        /// <summary>
        /// BlockAllNum_ is the reserve size. BlockCreateNum_ counts reserve slots requested so far,
        /// and it can run past the reserve size because CreateStageContinue keeps incrementing it.
        /// </summary>
        private int BlockAllNum_;
        private int BlockCreateNum_;
        private bool IsCreateEnd_;
        /// <summary>
        /// Runs from 0 to 1. It reaches 1 only when IsCreateEnd_ is set.
        /// </summary>
        private float Progress_;

        //かず主体用
        private Database.KidsWorld IntelWorld_;
        private Database.KidsStage IntelStage_;
        private Cquizgroup1List QuizGroup_;
        private Cansquizgroup1List AnsGroup_;
        /// <summary>
        /// One question per kids block group, indexed in the same order as the stage's group list.
        /// It stays null outside the kids path.
        /// </summary>
        private QuestionGroup[] QuizList_;

        /// <summary>
        /// Master ids of the color, motif and gimmick sets for the period currently being built.
        /// CreateColorList, CreateMotifList and CreateGimmickList read them, so they must be
        /// assigned before CreatePeriod starts.
        /// </summary>
        private int currentStefcColor_;
        private int currentStefcMotif_;
        private int currentStefcGimmick_;
        /// <summary>
        /// False while CreatePeriod runs and true once it has processed every group. CreateStage
        /// waits on it after each period.
        /// </summary>
        private bool IsCreatePeriod_;

        //---------------------------------------------------------------------
        public StageParam(define.eScenes scene)
        {
            // Resets the completion state so that IsCreateEnd reads false until the coroutine
            // started below finishes.
            Progress_ = 0.0f;
            IsCreateEnd_ = false;

            CurrentScene_ = scene;
            PeriodData_ = null;

            CurrentWorldId_ = UserInfo.PlayWorld;
            CurrentStageId_ = UserInfo.PlayStage;
            CurrentEventId_ = UserInfo.PlayEvent;

            // A non-positive id falls back to world 1, and the check below does the same for stage
            // 1. These clamped values feed the kids path and the public properties.
            if(CurrentWorldId_ <= 0)
            {
                //システムエラー
                CurrentWorldId_ = 1;
            }            

            if(CurrentStageId_ <= 0)
            {
                //システムエラー、次に進むためにworld:1,Stage:1を再生
                CurrentStageId_ = 1;
            }

            //かず子供向けか
			if( UserInfo.PlayWorldType == WorldInfo.eWorldType.Kids )
			{
                // The coroutine runs on SceneManagerScript, so the constructor returns before any
                // block exists.
                SystemRoot.SceneManagerScript.StartCoroutine(CreateKidsStage());
			}
			else
			{
                SystemRoot.SceneManagerScript.StartCoroutine(CreateStage());
			}
        }

        //---------------------------------------------------------------------
        public int CurrentWorldId
        {
            get
            {
                return CurrentWorldId_;
            }
        }

        //---------------------------------------------------------------------
        public int CurrentStageId
        {
            get
            {
                return CurrentStageId_;
            }
        }

        //---------------------------------------------------------------------
        public int CurrentEventId
        {
            get
            {
                return CurrentEventId_;
            }
        }

        //---------------------------------------------------------------------
        public Database.PeriodList StageData
        {
            // Null until CreateStage has assigned the period set. It remains null for kids worlds.
            get
            {
                return PeriodData_;
            }
        }

        //---------------------------------------------------------------------
        public List<BlockParam> BlockList
        {
            get
            {
                return BlockList_;
            }
        }

        //---------------------------------------------------------------------
        public List<BlockParam> BlockReserve
        {
            get
            {
                return BlockReserve_;
            }
        }

        //---------------------------------------------------------------------
        public List<string> MotifItemList
        {
            get
            {
                return StageMotifItemList_;
            }
        }

        public QuestionGroup[] QuizList
        {
            get
            {
                return QuizList_;
            }
        }

        #region 作成用処理

        //---------------------------------------------------------------------
        public bool IsCreateEnd
        {
            get
            {
                return IsCreateEnd_; 
            }
        }

        //---------------------------------------------------------------------
        public float Progress
        {
            get
            {
                return Progress_;
            }
        }

        // 現在のステージに登場する色(\100の値)のリスト.
        public List<int> GetAllColor()
        {
            // Flattens every color group into distinct values, kept in order of first appearance.
            // It returns an empty list when GroupColor_ is null, which is the case on the kids
            // path.
            List<int> colors = new List<int>();

            if(GroupColor_ != null)
            {
                for(int i = 0; i < GroupColor_.Count; i++)
                {
                    for(int j = 0; j < GroupColor_[i].list.Count; j++)
                    {
                        if(colors.Contains(GroupColor_[i].list[j]) == false)
                        {
                            colors.Add(GroupColor_[i].list[j]);
                        }
                    }
                }
            }

            return colors;
        }

        // 現在のステージに登場するギミック(\100の値)のリスト.
        public List<int> GetAllGimmick()
        {
            List<int> gimmics = new List<int>();

            if(GroupGimmick_ != null)
            {
                for(int i = 0; i < GroupGimmick_.Count; i++)
                {
                    for(int j = 0; j < GroupGimmick_[i].list.Count; j++)
                    {
                        if(gimmics.Contains(GroupGimmick_[i].list[j]) == false)
                        {
                            gimmics.Add(GroupGimmick_[i].list[j]);
                        }
                    }
                }
            }

            return gimmics;
        }

        // 指定したPeriodに登場するギミック(\100の値)のリスト.
        public List<int> GetGimmickByPeriod(int period)
        {
            // An out-of-range period or a null table yields a new empty list. Otherwise the stored
            // list itself is returned, so a caller that changes it changes the stage's group.
            if((GroupGimmick_ == null) || period < 0 || GroupGimmick_.Count <= period){
                return new List<int>();
            }
            return GroupGimmick_[period].list;
        }

        /// <summary>
        /// Concatenates the per-period results in period order. A missing period set or list gives
        /// an empty result.
        /// </summary>
        public List<int> GetMotifDigCount()
        {
            List<int> ret = new List<int>();
            if (this.StageData == null || this.StageData.list == null)
            {
                return ret;
            }
            foreach(var period in this.StageData.list)
            {
                ret.AddRange(GetMotifDigCount(period));
            }
            return ret;
        }

        /// <summary>
        /// The periodNo argument is zero-based, while Find receives periodNo + 1, so period 0 looks
        /// up id 1. A null result from Find becomes an empty list in the overload below.
        /// </summary>
        public List<int> GetMotifDigCount(int periodNo)
        {
            List<int> ret = new List<int>();
            if (this.StageData == null)
            {
                return ret;
            }
            Database.Period period = this.StageData.Find(periodNo + 1);
            ret.AddRange(GetMotifDigCount(period));
            return ret;
        }

        private List<int> GetMotifDigCount(Database.Period period)
        {
            List<int> ret = new List<int>();
            if (period == null)
            {
				return ret;
            }
            var motifList = MasterData.Motif.Find(period.motif);
            if (motifList != null)
            {
                // Each motif contributes its hardness minus one, so hardness 3 yields 2. The
                // values follow the order of the motif set.
                ret.AddRange(motifList.list.Select(p => p.hardness - 1));
            }
            return ret;
        }

        //---------------------------------------------------------------------
        private IEnumerator CreateKidsStage()
        {
            BlockList_ = new List<BlockParam>();
            BlockReserve_ = new List<BlockParam>();
            StageMotifItemList_ = new List<string>();

			// The world id is reduced modulo KIDS_STAGE_ID - 1 before the kids world lookup, so
			// any multiple of that constant maps to 0.
			int world = CurrentWorldId_ % (GameCommon.KIDS_STAGE_ID - 1);

			IntelWorld_ = MasterData.World.GetKids( world );
            IntelStage_ = IntelWorld_.FindStage(CurrentStageId_);
            // One question slot is created per block group of the kids stage.
            QuizList_ = new QuestionGroup[IntelStage_.list.Count];

            CurrentGroup_ = 0;
            CurrentPeriod_ = 0;

            for( int i=0; i<IntelStage_.list.Count; ++i)
            {
                // CreateQuizGroup reads CurrentPeriod_ to place START and GOAL, which is why the
                // increment comes after the call.
                CreateQuizGroup(i, IntelStage_.list[i]);
                
				// Builds one group per frame.
				yield return new WaitForEndOfFrame();
                
                CurrentPeriod_++;
            }

            // Unlike the normal path, the whole reserve is handed over at once, so BlockCreateNum_
            // equals BlockAllNum_ here.
            for (int i = 0; i < BlockReserve_.Count; ++i)
            {
                BlockList_.Add(BlockReserve_[i]);
            }

            BlockCreateNum_ = BlockList_.Count;
            BlockAllNum_ = BlockReserve_.Count;

            // This path reports no intermediate progress; Progress_ jumps straight from 0 to 1.
            Progress_  = 1.0f;
            IsCreateEnd_ = true;
        }

        //---------------------------------------------------------------------
        private void CreateQuizGroup(int idx, Database.KidsBlockGroup data)
        {
            // Picks one quiz at random from the group that the block group names.
            Database.KidsQuizGroupList quizgroup = MasterData.Quiz.Find(data.group);
            Database.KidsQuizAnswerList ansquizgroup;

            //ランダムで任意の問題を抽出
            int idx2 = Random.Range(0, quizgroup.list.Count);
            Database.KidsQuizGroup quiz = quizgroup.list[idx2];

            //問題生成
            QuestionGroup question = new QuestionGroup();
            question.Question_ = Message.Instance.getMessage("exercise", quiz.quizmes);
            question.CorrectAnswer_ = quiz.quizhit;

            //選択問題生成
            ansquizgroup = MasterData.QuizAnswer.Find(quiz.ansquizgroup);

            // The distractor pool holds every answer whose text differs from the correct answer.
            List<Database.KidsQuizAnswer> defaultList = new List<Database.KidsQuizAnswer>();

            for( int i=0; i<ansquizgroup.list.Count; ++i )
            {
                if (quiz.quizhit != ansquizgroup.list[i].ansquiz)
                {
                    defaultList.Add( ansquizgroup.list[i] );
                }
            }

            // data.type is both the number of answer slots and the key of the kids board template.
            // The correct answer goes into one random slot.
            question.AnswerBlock_ = new string[data.type];
            question.AnswerBlock_[Random.Range(0, data.type)] = quiz.quizhit;

            // Each empty slot draws a distractor without replacement. The pool needs at least
            // data.type - 1 entries; with fewer, the draw indexes an empty list.
            for (int i = 0; i < data.type; i++)
            {
                if (question.AnswerBlock_[i] == null )
                {
                    idx2 = Random.Range(0, defaultList.Count);

                    question.AnswerBlock_[i] = defaultList[idx2].ansquiz;

                    defaultList.Remove(defaultList[idx2]);
                }
            }

            QuizList_[idx] = question;

            //盤面生成
            List<Database.Block> sqlist = MasterData.Block.kids.Find(data.type).square;

            for (int i = 0; i < sqlist.Count; i++)
            {
                // A square whose param[1] is 0 becomes BLANK, and any other value becomes BLOCK.
                // The same value, formatted to four digits (3 gives "0003"), becomes the color,
                // and it is also passed as the group number.
                string type = sqlist[i].param[1] == 0 ? "BLANK" : "BLOCK";

                // Square 20 of the first period becomes START and square 88 of the last period
                // becomes GOAL. With a single period, both rules apply to that one period.
                if( CurrentPeriod_ == 0 && i == 20)
                {
                    type = "START";
                }

                if( CurrentPeriod_ == IntelStage_.list.Count - 1 && i == 88)
                {
                    type = "GOAL";
                }

                // The first argument is the current reserve count, so each block's index equals
                // its position in BlockReserve_. Motif, hardness and gimmick are left empty or
                // zero, and the index number is -1.
                BlockReserve_.Add(   new BlockParam(
                                                BlockReserve_.Count,
                                                sqlist[i].param[1].ToString("0000"),
                                                string.Empty,
                                                0,
                                                0,
                                                sqlist[i].param[1],
                                                -1,
                                                type,
                                                CurrentGroup_,
                                                CurrentPeriod_,
                                                sqlist[i].rail,
                                                null,
                                                false
                                            )
                                        );                
            }

            CurrentGroup_++;
        }

        //---------------------------------------------------------------------
        private IEnumerator CreateStage()
        {
            // Every table is recreated, so each build of a stage starts empty.
            GroupColor_ = new List<BlockGroup<int>>();
            GroupGimmick_ = new List<BlockGroup<int>>();
            GroupMotif_ = new List<BlockGroup<Database.Motif>>();
            StageMotifItemList_ = new List<string>();
            BlockList_ = new List<BlockParam>();
            BlockReserve_ = new List<BlockParam>();
            GimmickRatio_ = new List<List<int>>();

            // System.Diagnostics.Debug.Assert is conditional on DEBUG, so these checks exist only
            // in debug builds.
            System.Diagnostics.Debug.Assert(UserInfo.PlayWorldType != WorldInfo.eWorldType.Normal || UserInfo.PlayStageType != WorldInfo.ePlayStage.TimeChallenge);
            System.Diagnostics.Debug.Assert(UserInfo.PlayWorldType != WorldInfo.eWorldType.Normal || UserInfo.PlayStageType != WorldInfo.ePlayStage.InfiniteMode);

            // World types not listed here leave WorldDataBase_ null. PeriodData_ then keeps the
            // null set by the constructor, while the scene branches below read PeriodData_.list.
            switch(UserInfo.PlayWorldType){
            case WorldInfo.eWorldType.Normal:
                this.WorldDataBase_ = MasterData.World.GetNormal(UserInfo.PlayWorld);
                break;

            case WorldInfo.eWorldType.Event:
                // The weekly event id is served from weekly world 1 instead of an event world.
                if (UserInfo.PlayEvent == EventInfo.sc_WeeklyEventID) {
                    this.WorldDataBase_ = MasterData.World.GetWeekly(1);
                }else{
                    this.WorldDataBase_ = MasterData.World.GetEvent(UserInfo.PlayEvent);
                }
                break;

            case WorldInfo.eWorldType.WeeklyChallange:
                this.WorldDataBase_ = MasterData.World.GetWeeklyChallange(UserInfo.PlayWorld);
                break;
            }

            Database.WorldStage stg = null;

            if (this.WorldDataBase_ != null)
            {
                stg = this.WorldDataBase_.FindStage(UserInfo.PlayStage);

                // The stage names its period set through period_id, and every later step reads the
                // period data from it.
                PeriodData_ = MasterData.Period.Find(stg.period_id);

                // As a side effect, this sets UserInfo.PlayMotif from the world's resource entry.
                Cworld_master res_info = M_WorldMasterManager.GetResInfo(UserInfo.PlayWorld, UserInfo.PlayWorldType, UserInfo.PlayEvent);

                // ジグソーパネルのインデックス指定はここでする。
                UserInfo.PlayMotif = res_info.motif_id;
            }
            
            if(CurrentScene_==define.eScenes.Puzzle)
            {
                CurrentPeriod_ = 0;
                CurrentGroup_ = 0;

                // Periods are built in order. The period's color, motif and gimmick set ids are
                // stored first because the Create*List helpers read them instead of taking
                // arguments.
                for(int i=0;i<PeriodData_.list.Count;i++)
                {
                    this.currentStefcColor_ = PeriodData_.list[i].color;
                    this.currentStefcMotif_ = PeriodData_.list[i].motif;
                    this.currentStefcGimmick_ = PeriodData_.list[i].gimmick;

                    // Yielding the started coroutine waits for it to finish. The loop below
                    // additionally waits until IsCreatePeriod_ reports completion.
                    yield return SystemRoot.SceneManagerScript.StartCoroutine(CreatePeriod(PeriodData_.list[i]));
                    while(!IsCreatePeriod_){
                        yield return new WaitForEndOfFrame();
                    }
                    // Progress is recorded after period i as i divided by the period count. With 4
                    // periods it reads 0, 0.25, 0.5 and 0.75, and it becomes 1 only at the end of
                    // the coroutine.
                    Progress_ = (float)i / PeriodData_.list.Count;
                    CurrentPeriod_++;
                }
                
			    int column = GameCommon.TOM_BLOCK_COLUMN_MAX;
                // The initial handout is FirstCreateLineNum rows of TOM_BLOCK_COLUMN_MAX blocks.
                // If the reserve is shorter, all of it is handed out.
                BlockCreateNum_ = GameCommon.FirstCreateLineNum * column;
                BlockAllNum_ = BlockReserve_.Count;

                for(int i=0;i<BlockCreateNum_;i++)
                {
                    if(i < BlockReserve_.Count){
                        BlockList_.Add(BlockReserve_[i]);
                    }
                }
            }
            else if(CurrentScene_ == define.eScenes.BonusStage)
            {
                // Builds a synthetic period: one start group followed by j_stage normal groups.
                // For example, j_stage 3 gives ids 1, 2, 3 and 4 with group codes 1, 2, 2 and 2.
                // All of them use fix 0 and difficulty 0 to 0, so each template is chosen at
                // random.
                Database.Period periodData = new Database.Period();
                int idx = 1;

                periodData.list.Add(CreatePeriodData(idx, 1));

                // ステージ数(入り口と出口を含む)
                for(int i=0;i<PeriodData_.list[0].j_stage;i++)
                {
                    periodData.list.Add(CreatePeriodData(++idx, 2));
                }

                // Clamps the saved period into the range 0 to count - 1 and writes the clamped
                // value back to PuzzleResultSave.
                if (PuzzleResultSave.Period < 0)
                {
                    PuzzleResultSave.Period = 0;
                }
                else if (PuzzleResultSave.Period >= PeriodData_.list.Count)
                {
                    PuzzleResultSave.Period = PeriodData_.list.Count - 1;
                }

                // Only color and motif are taken from the saved period. CreateGimmickList uses
                // gimmick set 1 in this scene instead.
                this.currentStefcColor_ = PeriodData_.list[PuzzleResultSave.Period].color;
                this.currentStefcMotif_ = PeriodData_.list[PuzzleResultSave.Period].motif;

                yield return SystemRoot.SceneManagerScript.StartCoroutine(CreatePeriod(periodData));
                while(!IsCreatePeriod_){
                    yield return new WaitForEndOfFrame();
                }

                CurrentPeriod_++;

                // The bonus stage uses the JERRY column count for its initial handout.
                int column = GameCommon.JERRY_BLOCK_COLUMN_MAX;
                BlockCreateNum_ = GameCommon.FirstCreateLineNum * column;
                BlockAllNum_ = BlockReserve_.Count;

                for(int i=0;i<BlockCreateNum_;i++)
                {
                    if(i < BlockReserve_.Count){
                        BlockList_.Add(BlockReserve_[i]);
                    }
                }
            }
            else if(CurrentScene_ == define.eScenes.StageSelect)
            {
                // No blocks are built for stage select. Each period collects the distinct positive
                // gimmick numbers of its gimmick set, adds the gimmicks placed directly in its
                // templates, and gives GroupGimmick_ one entry per period.
                foreach (var periodData in this.PeriodData_.list)
                {
                    GimmickSetList gim_list_pat = MasterData.Gimmick.Find(periodData.gimmick);
                    BlockGroup<int> gimmicks = new BlockGroup<int>();
                    foreach(GimmickSet set in gim_list_pat.list)
                    {
                        int no = set.param[0];
                        if(0 < no && !gimmicks.list.Contains(no)){
                            gimmicks.list.Add(no);
                        }
                    }
                    this.GroupGimmick_.Add(gimmicks);

                    CreateGimmickListForStageSelect(periodData, gimmicks);
                }
            }

            Progress_ = 1.0f;
            IsCreateEnd_  = true;
        }

        //---------------------------------------------------------------------
        public void DeleteBlockData(int DeleteBlockNum)
        {
            // The slot is nulled rather than removed, so later indexes still line up with
            // BlockReserve_.
            BlockList_[DeleteBlockNum] = null;
        }

        //---------------------------------------------------------------------
        public void CreateStageContinue()
        {
            // Requests exactly one more block. Once the counter passes the reserve size it keeps
            // growing, but nothing is added; a reserve of 50 with the counter at 50 moves the
            // counter to 51 and adds nothing.
            int lastnum = BlockCreateNum_;
    
            BlockCreateNum_++;

            for (int i = lastnum; i < BlockCreateNum_; i++)
            {
                if (i < BlockReserve_.Count)
                {
                    BlockList_.Add(BlockReserve_[i]);
                }
            }
        }

        //---------------------------------------------------------------------
        public int BlockAllNum
        {
            get
            {
                return BlockAllNum_;
            }
        }

        //---------------------------------------------------------------------
        public int BlockCreateNum
        {
            get
            {
                return BlockCreateNum_;
            }
        }
        #endregion

        /// <summary>
        /// Builds a block-group entry with the given id and group code. Every other field is zero,
        /// so it is chosen at random from difficulty 0 to 0.
        /// </summary>
        private BlockGroupInfo CreatePeriodData(int id,int type)
        {
            BlockGroupInfo periodData = new BlockGroupInfo();

            periodData.id = id;
            periodData.blockgroup = type;
            periodData.difficultymin = 0;
            periodData.difficultymax = 0;
            periodData.blockgroupsiz = 0;
            periodData.fix = 0;

            return periodData;
        }

        /// <summary>
        /// Builds a 99-entry color sequence by drawing without replacement from the period's colors
        /// and refilling when the pool empties. With 4 colors this gives 24 full shuffles plus 3
        /// draws, and every aligned run of four contains each color once.
        /// </summary>
        private void CreateColorList()
        {
            int periodListColor = this.currentStefcColor_;

            // 色マスターから現在のこのpriodのカラーを取得.
            ColorInfoSet colorListData = MasterData.Color.Find(periodListColor);

            // Dictionary.Add throws when the color set repeats an id.
            PopNomalItemList_ = new Dictionary<int, Database.ColorBlockInfo>();

            for(int i=0;i<colorListData.list.Count;i++){
                PopNomalItemList_.Add(colorListData.list[i].id, colorListData.list[i]);
            }

            BlockGroup<int> colors = new BlockGroup<int>();
            List<int> work = new List<int>();

            for (int j = 0; j < ColorVariationMax; j++)
            {
                if (work.Count == 0)
                {
                    for (int i = 0; i < colorListData.list.Count; i++)
                    {
                        work.Add(colorListData.list[i].color);
                    }
                }

                int pos = Random.Range(0, work.Count);

                colors.list.Add(work[pos]);

                work.Remove(work[pos]);
            }

            // The sequence is appended, and BlockSelect reads only the latest group. Equal param
            // values within one template therefore share a color, while each template reshuffles.
            GroupColor_.Add(colors);
        }

        private void CreateMotifList()
        {
            // The weekly event appends no motif group. MotifSelect then falls back to an earlier
            // group, or to a plain block when none exists.
            if(UserInfo.PlayWorldType == WorldInfo.eWorldType.Event)
            {
                if(UserInfo.PlayEvent == EventInfo.sc_WeeklyEventID)
                {
                    return;
                }
            }

            int periodListMotif = this.currentStefcMotif_;

            // モチーフマスターから現在のこのpriodのモチーフを取得.
            MotifList motifData = MasterData.Motif.Find(periodListMotif);
            
            // A missing motif set likewise appends no group.
            if(motifData == null){
                return;
            }
            
            for (int i = 0; i < motifData.list.Count; i++)
            {
                if (string.IsNullOrEmpty(motifData.list[i].material) == false && StageMotifItemList_.Contains(motifData.list[i].sprite) == false)
                {
                    StageMotifItemList_.Add(motifData.list[i].sprite);
                }
            }

            BlockGroup<Database.Motif> motifs = new BlockGroup<Database.Motif>();
            List<Database.Motif> work = new List<Database.Motif>();

            // Makes ten shuffled-bag draws, so MotifSelect accepts param values 1 to 10, or 0 for
            // a random pick.
            for (int i = 0; i < 10; i++)
            {
                if (work.Count == 0)
                {
                    work.AddRange(motifData.list);
                }

                int pos = Random.Range(0, work.Count);

                motifs.list.Add(work[pos]);

                work.Remove(work[pos]);
            }

            GroupMotif_.Add(motifs);
        }

        private void CreateGimmickList()
        {
            int periodListGimmick = this.currentStefcGimmick_;
            // The bonus stage always uses gimmick set 1, regardless of the period.
            if(CurrentScene_ == define.eScenes.BonusStage)
            {
                //周辺ギミック.
                periodListGimmick = 1;
            }

            // ギミックマスターから現在のこのperiodのギミックを取得.
            GimmickSetList gimmickListData = MasterData.Gimmick.Find(periodListGimmick);
            BlockGroup<int> gimmicks  = new BlockGroup<int>();
            List<int> gimmick_ratios = new List<int>();
            List<int> work = new List<int>();

			// The total is reset per template, so it always matches the latest entry of
			// GimmickRatio_, which GimmickSelect reads.
			GimmickRatioTotal_ = 0;

            // Makes 30 draws from a bag of the set's positive gimmick numbers. Only the first
            // appearance of each is kept, so the group lists distinct gimmicks in random order.
            // The set needs at least one positive number, or the draw indexes an empty list.
            for (int j = 0; j < GimmickVariationMax; j++)
            {
                if (work.Count == 0)
                {
                    for (int i = 0; i < gimmickListData.list.Count; i++)
                    {
						int no = gimmickListData.list[i].param[0];
						if(0 < no){
	                        work.Add(no);
						}
                    }
                }

                int pos = Random.Range(0, work.Count);
                if(gimmicks.list.Contains(work[pos]) == false){
                	gimmicks.list.Add(work[pos]);
					// Each new gimmick adds 100 plus its skill bonus to the running total and
					// stores the new total as its threshold. For example, bonuses 0 and 20 give
					// thresholds 100 and 220.
					gimmick_ratios.Add(GimmickRatioTotal_ + 100+ PuzzleSkill.GetGimmickRatio((GameCommon.eGimmickKind)work[pos]));
					GimmickRatioTotal_ = gimmick_ratios[gimmick_ratios.Count-1];
                }
                work.Remove(work[pos]);
            }

            GroupGimmick_.Add(gimmicks);
            GimmickRatio_.Add(gimmick_ratios);
        }

        private IEnumerator CreatePeriod(Database.Period periodData)
        {
            IsCreatePeriod_ = false;

            Stopwatch sw = new Stopwatch();
            sw.Start();

            for(int i=0;i<periodData.list.Count;i++)
            {
                // The group codes 1 to 5 match the eGroupType values. Any other code is skipped.
                switch (periodData.list[i].blockgroup)
                {
                case 1:
                    CreateStartGroup(periodData.list[i]);
                    break;

                case 2:
                    CreateNomalGroup(periodData.list[i]);
                    break;

                case 3:
                    CreateGoalGroup(periodData.list[i]);
                    break;

                case 4:
                    CreateNomalGroup(periodData.list[i],true);
                    
                    // Marks the block that BlocklistAdd chose through JerryInIdx_ during the call
                    // just above.
                    this.BlockReserve_[JerryInIdx_].JerryIn = true;
                    break;

                case 5:
                    CreateJerryOutDoorGroup(periodData.list[i]);
                    break;
                }

                //少し処理をしたら処理をを返す
                if(250 < sw.ElapsedMilliseconds)
                {
                    yield return new WaitForEndOfFrame();
                    sw.Reset();
                    sw.Start();
                }
            }

            IsCreatePeriod_ = true;
        } //CreatePeriod

        /// <summary>
        /// ステージ選択に表示するギミックを作る.
        /// </summary>
        /// <param name="periodData"></param>
        /// <param name="gimmicks"></param>
        private void CreateGimmickListForStageSelect(Database.Period periodData, BlockGroup<int> gimmicks)
        {
            // Repeats the template choice made by CreateGroupCommonProc but collects only
            // gimmicks. Its random draw is separate from the one made when the stage is built.
            foreach(BlockGroupInfo info in periodData.list)
            {
                BlockGroupInfo settinglist = info;

                // The cast relies on the blockgroup codes matching eGroupType. A null list,
                // meaning an unmatched code, skips the entry.
                List<BlockGroupData> blockGroupDatas = this.GetBlockGroupDataList((eGroupType)settinglist.blockgroup, settinglist, false);
                if(blockGroupDatas == null){
                    continue;
                }

                List<Database.Block> sqlist;
                Database.BlockGroup selectBlockGroup = null;

                if(settinglist.fix == 0)
                {
                    //フリー選択
                    List<BlockGroupData> workBlockGroupData = new List<BlockGroupData>();

                    workBlockGroupData.AddRange(BlockGroupList.Find(blockGroupDatas, settinglist.difficultymin, settinglist.difficultymax));

                    // Picks a set first and then a template within it, so each set is equally
                    // likely whatever its size. An empty filter result makes the first index fail.
                    int set_no = Random.Range(0, workBlockGroupData.Count);
                    int block_no = Random.Range(0, workBlockGroupData[set_no].list.Count);
                    selectBlockGroup = workBlockGroupData[set_no].list[block_no];
                }
                else
                {
                    // Takes the first template across all sets whose id equals fix. If none
                    // matches, selectBlockGroup stays null and reading square fails.
                    foreach(BlockGroupData bg in blockGroupDatas){
                        selectBlockGroup = bg.list.Find(x => x.id == settinglist.fix);
                        if(selectBlockGroup != null){
                            break;
                        }
                    }
                }

                sqlist = selectBlockGroup.square;
                GimmickAddForStageSelect(sqlist, gimmicks);
            }
        }

        private List<BlockGroupData> GetBlockGroupDataList(eGroupType groupType, Database.BlockGroupInfo settinglist, bool bJerryStage)
        {
            if(bJerryStage == false)
            {
                // blockgroupsiz 1 or 5 selects the line5 tables, and any other size selects
                // line10. NOMAL and JERYYIN share the normal lists.
                if (settinglist.blockgroupsiz == 1 || settinglist.blockgroupsiz == 5)
                {
                    switch (groupType)
                    {
                    case eGroupType.START:
                        return MasterData.Block.line5.start;
                        
                    case eGroupType.NOMAL:
                    case eGroupType.JERYYIN:
                        return MasterData.Block.line5.normal;
                        
                    case eGroupType.GOAL:
                        return MasterData.Block.line5.goal;
                        
                    case eGroupType.JERRYOUT:
                        return MasterData.Block.line5.jerry_out;
                    }
                }
                else
                {
                    switch(groupType)
                    {
                    case eGroupType.START:
                        return MasterData.Block.line10.start;
                        
                    case eGroupType.NOMAL:
                    case eGroupType.JERYYIN:
                        return MasterData.Block.line10.normal;
                        
                    case eGroupType.GOAL:
                        return MasterData.Block.line10.goal;
                        
                    case eGroupType.JERRYOUT:
                        return MasterData.Block.line10.jerry_out;
                    }
                }
            }
            else
            {
                // The jerry tables are always line5, whatever the size.
                switch(groupType)
                {
                case eGroupType.START:
                    return MasterData.Block.line5.jerry_start;
                    
                case eGroupType.NOMAL:
                case eGroupType.JERYYIN:
                    return MasterData.Block.line5.jerry_normal;
                    
                case eGroupType.GOAL:
                    return MasterData.Block.line5.jerry_goal;
                    
                case eGroupType.JERRYOUT:
                    return MasterData.Block.line5.jerry_out;
                }
            }

            // Reached only for a group type outside the five cases.
            return null;
        }

        private void CreateStartGroup(BlockGroupInfo settinglist)
        {
            List<BlockGroupData> blockgroup_list = null;

            // The Puzzle scene picks line5 or line10 by size, while every other scene uses
            // jerry_start. The normal and goal helpers below follow the same rule.
            if(CurrentScene_ == define.eScenes.Puzzle)
            {
                if(settinglist.blockgroupsiz == 1 || settinglist.blockgroupsiz == 5)
                {
                    blockgroup_list = MasterData.Block.line5.start;
                }
                else
                {
                    blockgroup_list = MasterData.Block.line10.start;
                }
            }
            else
            {
                blockgroup_list = MasterData.Block.line5.jerry_start;
            }
            
            CreateGroupCommonProc(settinglist,blockgroup_list); //start
        }

        //---------------------------------------------------------------------
        private void CreateNomalGroup(BlockGroupInfo settinglist, bool jerryIn=false)
        {
            List<BlockGroupData> blockgroup_list = null;

            if(CurrentScene_ == define.eScenes.Puzzle)
            {
                if(settinglist.blockgroupsiz == 1 || settinglist.blockgroupsiz == 5)
                {
                    blockgroup_list = MasterData.Block.line5.normal;
                }
                else
                {
                    blockgroup_list = MasterData.Block.line10.normal;
                }
            }
            else
            {
                blockgroup_list = MasterData.Block.line5.jerry_normal;
            }
            
            CreateGroupCommonProc(settinglist,blockgroup_list,jerryIn); //normal
        }

        //---------------------------------------------------------------------
        private void CreateGoalGroup(BlockGroupInfo settinglist)
        {
            List<BlockGroupData> blockgroup_list = null;

            if(CurrentScene_ == define.eScenes.Puzzle)
            {
                if(settinglist.blockgroupsiz == 1 || settinglist.blockgroupsiz == 5)
                {
                    blockgroup_list = MasterData.Block.line5.goal;
                }
                else
                {
                    blockgroup_list = MasterData.Block.line10.goal;
                }
            }
            else
            {
                blockgroup_list = MasterData.Block.line5.jerry_goal;
            }
            
            CreateGroupCommonProc(settinglist,blockgroup_list); //goal
        }

        //---------------------------------------------------------------------
        private void CreateJerryOutDoorGroup(BlockGroupInfo settinglist)
        {
            //バトルでのジェリーの出口
            List<BlockGroupData> blockgroup_list = null;

            // Unlike the other group helpers, this one ignores the scene and picks jerry_out by
            // size alone.
            if(settinglist.blockgroupsiz == 1 || settinglist.blockgroupsiz == 5)
            {
                blockgroup_list = MasterData.Block.line5.jerry_out;
            }
            else
            {
                blockgroup_list = MasterData.Block.line10.jerry_out;
            }
            
            CreateGroupCommonProc(settinglist,blockgroup_list); //jerry
        }

        //---------------------------------------------------------------------
        private void CreateGroupCommonProc(BlockGroupInfo settinglist, List<BlockGroupData> blockgroup_list, bool jerryIn=false)
        {            
            List<Database.Block> sqlist;
            Database.BlockGroup selectBlockGroup = null;

            // A fix of 0 means a random template from the sets that BlockGroupList.Find returns
            // for the difficulty range. Any other value is a template id searched across all sets.
            if(settinglist.fix == 0)
            {
                //フリー選択
                List<BlockGroupData> workBlockGroupData = new List<BlockGroupData>();

                workBlockGroupData.AddRange(BlockGroupList.Find(blockgroup_list, settinglist.difficultymin, settinglist.difficultymax));

                int set_no = Random.Range(0, workBlockGroupData.Count);
                int block_no = Random.Range(0, workBlockGroupData[set_no].list.Count);
                selectBlockGroup = workBlockGroupData[set_no].list[block_no];
            }
            else
            {
                // The search stops at the first set containing the id. If no set contains it, the
                // square access below fails on null.
                for(int j=0;j<blockgroup_list.Count;j++)
                {
                    selectBlockGroup = blockgroup_list[j].list.Find(x => x.id == settinglist.fix);
                    if(selectBlockGroup != null){
                        break;
                    }
                }
            }

            sqlist = selectBlockGroup.square;

            BlocklistAdd(sqlist,jerryIn);
        }

        //---------------------------------------------------------------------
        private void BlocklistAdd(List<Database.Block> sqlist, bool jerryIn = false)
        {
            // These three calls append this template's color, motif and gimmick groups, which the
            // selectors then read as the last entries. They must run before the square loop.
            CreateColorList();
            CreateMotifList();
            CreateGimmickList();
            
            for(int i=0;i<sqlist.Count;i++)
            {
                string color = string.Empty;
                string motif = string.Empty;
                int hardness = 0;
                int gimmick = 0;
                string blocktype = string.Empty;
                int groupnum = 0;
                Database.Motif motif_obj = null;
                bool bGimmickMove = false;

                // The last two digits give the square kind. A param of 100 or more marks the
                // square as indexed with its reserve position: 101 gives kind 1 with an index,
                // while 1 gives kind 1 with -1.
                int sq = sqlist[i].param[0] % 100;
                int indexnum = sqlist[i].param[0] >= 100 ? BlockReserve_.Count : -1 ;

                // ギミックはたまに出る.
                if(this.CurrentScene_ == define.eScenes.BonusStage)
                {
                    // In the bonus stage, a plain block square has a 3 in 100 chance of becoming a
                    // bonus gimmick. The drink and clock are weighted 10 plus their skill bonuses,
                    // so with zero bonuses each has even odds. The sentinel kinds 10000 and 20000
                    // cannot arise from % 100.
                    if(sq == 1 && UnityEngine.Random.Range(0, 100) < 3)
                    {
                        int dric_nol = 10 + PuzzleSkill.GetGimmickRatio(GameCommon.eGimmickKind.GIMMICK_DRINK);
                        int time_nol = 10 + PuzzleSkill.GetGimmickRatio(GameCommon.eGimmickKind.GIMMICK_CLOCK);
                        int dric_time_nol = dric_nol + time_nol;
                        int randnum = UnityEngine.Random.Range(0, dric_time_nol);
                        if( randnum < dric_nol)
                        {
                            sq = 10000; //ボーナスジュース
                        }
                        else
                        {
                            sq = 20000; //ボーナス時間
                        }
                    }
                }

                switch(sq)
                {
                    // Kind 0 and any unknown kind become BLANK with no index.
                    case 0://パッド
                    default:
                        blocktype = "BLANK";
                        indexnum = -1;
                        break;

                    case 1://ブロック
                        BlockSelect(sqlist, i, out color);
                        hardness = sqlist[i].param[1];
                        blocktype = "BLOCK";
                    break;

                    case 2://ゆかいなブロック
                        // If no motif group exists yet, the square becomes a plain block with
                        // hardness 0. Otherwise param[1] is passed as the group number.
                        if (true == MotifSelect(sqlist, i, out motif, out hardness, out color, out motif_obj))
                        {
                            groupnum = sqlist[i].param[1];
                            blocktype = "MOTIF";
                        }
                        else
                        {
                            BlockSelect(sqlist, i, out color);
                            hardness = 0;
                            blocktype = "BLOCK";
                        }
                    break;

                    case 3://スタート
                        blocktype = "START";
                        indexnum = -1;
                    break;

                    case 4://ゴール
                        blocktype = "GOAL";
                        indexnum = -1;
                    break;

                    case 5://レインボー
                        // Rainbow squares keep param[1] as hardness and receive no index.
                        RainbowBlockSelect(sqlist, i , out color);
                        hardness = sqlist[i].param[1];
                        blocktype = "RAINBOW";
                        indexnum = -1 ;
                    break;

                    case 6://ハードブロック
                        blocktype = "HARDBLOCK";
                    break;

                    case 7://ごほうび
                        indexnum = -1 ;
                        // A reward square with param 1 becomes a movable-gimmick plain block. The
                        // param is set to 0 so BlockSelect picks a random color, then restored
                        // because sqlist is the template's own list, which later selections of the
                        // same template read again.
                        if(sqlist[i].param[1] == 1){
                            sqlist[i].param[1] = 0;
                            BlockSelect(sqlist, i, out color);
                            sqlist[i].param[1] = 1;
                            hardness = 0;
                            blocktype = "BLOCK";
                            bGimmickMove = true;
                        }else{
                            blocktype = "TREASURE";
                        }
                    break;

                    case 8://ジェリーの出口
                        blocktype = "JERRY_OUT";
                        indexnum = -1;
                    break;

                    case 9://ギミック
                        // A gimmick that GimmickSelect reports as adding no entity loses its
                        // index. param[1] doubles as hardness and as the fixed gimmick number.
                        if (false == GimmickSelect(sqlist,i,out gimmick, out color))
                        {
                            indexnum = -1;
                        }
                        hardness = sqlist[i].param[1];
                        blocktype = "GIMMICK";
                    break;
                    
                    case 10://動かせるブロック
                        // A movable block takes the first color of this template's color group.
                        color = this.GroupColor_[this.GroupColor_.Count - 1].list[0].ToString("0000");
                        hardness = sqlist[i].param[1];
                        blocktype = "MOVEBLOCK";
                        indexnum = -1;
                    break;

                    // バトル:ボーナスドリンク.
                    case 10000:
                        // The bonus drink uses gimmick 10 with color 10 + 30, formatted as "0040".
                        // The bonus time case below uses gimmick 8 and "0038".
                        sq = 9;
                        gimmick = 10;
                        color = (gimmick + GimmickVariationMax).ToString("0000");
                        hardness = 8;
                        indexnum = -1;
                        blocktype = "GIMMICK";
                        break;

                    // バトル:ボーナス時間.
                    case 20000:
                        sq = 9;
                        gimmick = 8;
                        color = (gimmick + GimmickVariationMax).ToString("0000");
                        hardness = 10;
                        indexnum = -1;
                        blocktype = "GIMMICK";
                        break;
                }
                // Each square's reserve position becomes its first argument, and CurrentGroup_ and
                // CurrentPeriod_ tag it with its template and period.
                BlockReserve_.Add( new BlockParam(BlockReserve_.Count, color, motif, (int)hardness, gimmick, groupnum, indexnum, blocktype, CurrentGroup_, CurrentPeriod_, sqlist[i].rail, motif_obj, bGimmickMove));

            }
            CurrentGroup_++;

            // Draws random positions among this template's blocks, which are the last sqlist.Count
            // reserve entries, until one is a normal or motif block. The template must contain
            // one, or the loop never ends.
            if(jerryIn)
            {
                JerryInIdx_ = -1;
                while(JerryInIdx_ < 0)
                {
                    JerryInIdx_ = Random.Range(BlockReserve_.Count - sqlist.Count, BlockReserve_.Count);
                    if( BlockReserve_[JerryInIdx_].type != BlockType.BlockTypeNormal && BlockReserve_[JerryInIdx_].type != BlockType.BlockTypeMotif)
                    {
                        JerryInIdx_ = -1;
                    }
                }
            }

        }

        //---------------------------------------------------------------------
        private void GimmickAddForStageSelect(List<Database.Block> sqlist, BlockGroup<int> gimmicks)
        {
            // ギミックを取得.
            var query = sqlist.Where(i => (i.param[0] % 100 == 9) && (i.param[1] != 0)).Select(i => i.param[1]);

            foreach(var gimmick in query){
                int g = gimmick;
                if(g == 8 || g == 10){
                    // ジェリーの出口ならジェリーに.
                    g = 1;
                }
                if(gimmicks.list.Contains(g)){
                    continue;
                }
                gimmicks.list.Add(g);
            }
        }

        private void BlockSelect(List<Database.Block> sqlist, int i, out string color)
        {
            // The color group read is always the one most recently appended. These Debug.Assert
            // checks run only in debug builds.
            int periodGroup = GroupColor_.Count - 1;

            if (i >= sqlist.Count)
            {
                System.Diagnostics.Debug.Assert(false);
            }

            if (periodGroup >= GroupColor_.Count)
            {
                System.Diagnostics.Debug.Assert(false);
            }

            if (sqlist[i].param[1] == 0)
            {
                System.Diagnostics.Debug.Assert(false);
            }

            if ((sqlist[i].param[1] - 1) >= GroupColor_[periodGroup].list.Count)
            {
                System.Diagnostics.Debug.Assert(false);
            }

            // A param of n selects entry n - 1 of the color sequence, 0 or less selects a random
            // entry, and an index past the end is clamped to the last entry. For example, param 3
            // selects entry 2, and a value of 5 there gives "0005".
            int asterisk = sqlist[i].param[1];

            if (asterisk <= 0)
            {
                asterisk = Random.Range(0, GroupColor_[periodGroup].list.Count);
            }
            else
            {
                asterisk--;
            }

            if (GroupColor_[periodGroup].list.Count <= asterisk)
            {
                asterisk = GroupColor_[periodGroup].list.Count - 1;
            }

            int colorid = GroupColor_[periodGroup].list[asterisk];

            color = colorid.ToString("0000");
        }

        //---------------------------------------------------------------------
        private void RainbowBlockSelect(List<Database.Block> sqlist, int i, out string color)
        {
            int asterisk = 0;

            // Param 1 picks among the first two color entries, and any other value picks among the
            // first three. The chosen value plus 10 is formatted to four digits, so 3 gives
            // "0013".
            if(sqlist[i].param[1] == 1)
            {
                asterisk = Random.Range(0, 2);
            }
            else
            {
                asterisk = Random.Range(0, 3);
            }

            int periodGroup = GroupColor_.Count - 1;

            //カラーマスターに基づいて+10する
            color = (GroupColor_[periodGroup].list[asterisk]+10).ToString("0000");
        }

        //---------------------------------------------------------------------
        private bool MotifSelect(List<Database.Block> sqlist, int idx, out string motif, out int hardness, out string color, out Database.Motif motifObj)
        {
            // Returns false only when no motif group exists. A group holding a null entry still
            // returns true, with every output left empty.
            int periodGroup = GroupMotif_.Count - 1;

            color = string.Empty;
            motif = string.Empty;
            hardness = 0;
            motifObj = null;

            if(periodGroup < 0)
            {
                return false;
            }

            // Param 0 picks randomly among the ten motif entries, and n picks entry n - 1. Values
            // above 10 index past the group.
            int select = sqlist[idx].param[1];
            if (select == 0)
            {
                select = Random.Range(0, GroupMotif_[periodGroup].list.Count);
            }
            else
            {
                select--;
            }

            Database.Motif motifData = GroupMotif_[periodGroup].list[select];
            if(motifData != null){
                color = motifData.Color.ToString("0000");
                motif = motifData.Prefix.ToString();
                motifObj = motifData;
                hardness = motifData.hardness;
            }

            return true;
        }

		#region ギミックアイテム作成
		private bool GimmickSelect(List<Database.Block> sqlist, int i, out int gimmick, out string color)
		{
			int periodGroup = GroupGimmick_.Count - 1;

			if (sqlist[i].param[1] == 0)
			{
				// Weighted pick: the draw falls in the range 0 to total - 1, and the walk stops at
				// the first threshold not below the draw. With thresholds 100 and 220, a draw of
				// 150 gives index 1 and a draw of 100 stays at index 0.
				int asterisk = UnityEngine.Random.Range(0, GimmickRatioTotal_);

				int idx = 0;
				while(GimmickRatio_[periodGroup][idx] < asterisk){
					idx++;
				}
				gimmick = GroupGimmick_[periodGroup].list[idx];
			}
			else
			{
				gimmick = sqlist[i].param[1];
			}

			// 必ずジェリーの出口にならないよう出来るのでここで変換.
			if (this.CurrentScene_ == define.eScenes.Puzzle)
			{
				// In the Puzzle scene gimmicks 8 and 10 have already become 1 here, so only 7
				// still reports no entity. The bonus stage keeps 8 and 10.
				if (gimmick == 8 || gimmick == 10)
				{
					gimmick = 1;
				}
			}

			bool addEntity = true;
			switch(gimmick)
			{
				case 7: //カンタンジェリー
				case 8: //ボーナスジュース
				case 10: //ストップウォッチ
					addEntity = false;
					break;
			}

			// 色は足してる.
			color = (gimmick + GimmickVariationMax).ToString("0000");

			return addEntity;
		}

		#endregion

		/// <summary>
		/// Indexes the per-template color groups with no bounds check.
		/// </summary>
		public List<int> ColorGroup(int group)
		{
			return GroupColor_[group].list;
		}

		/// <summary>
		/// Returns null when no motif group was built, for example in the weekly event. Otherwise
		/// the index is unchecked.
		/// </summary>
		public List<Database.Motif> MotifGroup(int group)
		{
			if(GroupMotif_.Count == 0){
				return null;
			}

			return GroupMotif_[group].list;
        }

		//---------------------------------------------------------------------
		private enum eGroupType
		{
			/// <summary>
			/// The values 1 to 5 match the blockgroup codes dispatched in CreatePeriod, and the
			/// cast in CreateGimmickListForStageSelect depends on that match.
			/// </summary>
			START = 1,
			NOMAL,
			GOAL,
			JERYYIN,
			JERRYOUT,
		};
    }
}
