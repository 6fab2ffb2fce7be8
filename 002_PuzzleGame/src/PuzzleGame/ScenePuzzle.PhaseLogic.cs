/*
 * Declares the puzzle scene's phase, object-index and sub-phase enumerations, and implements
 * helpers for period changes, the continue dialog hints and phase transitions.
 * FindTomHeadSpriteList fills TomHeadChangerList_, which ChangeTomHead needs; ChangeTomHead exits
 * at once while that list is null. PassedPeriod advances ClearPeriodCount_, re-initialises skills
 * and the skill UI for that period, redraws every pickel image, and starts ChangeTomHead as a
 * coroutine that spreads atlas swaps over frames using IsWait. DispContinueDistUI and
 * DispContinueHiscoreUI each turn on one hint panel and hide the other, using SetScoreData to fill
 * digit labels. ChangePhase records the new phase and switches the cosplay effect off when leaving
 * STAGE_LOOP, except when entering the Tom tutorial phases.
 */
using UnityEngine;
using System.Xml.Serialization;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;

namespace PuzzleGame
{
    public partial class ScenePuzzle : ManageObject
    {
        //----------------------------------------------------------
        // 進行フェイズ
        //----------------------------------------------------------
        private enum ePhase
        {
            /// <summary>
            /// Values are stored in Phase__ through ChangePhase, which gives special handling only
            /// to STAGE_LOOP as the previous phase and to TUTORIAL_TOM_INIT and TUTORIAL_TOM_WAIT
            /// as the next one.
            /// </summary>
            NET_INIT = 0,                                                       // 通信初期化
            NET_WAIT,                                                           // 通信待ち

            STAGE_INIT,                                                         // ステージ初期化
            STAGE_FADEIN,                                                       // 画面フェードイン
            STAGE_FADEWAIT,                                                     // 画面フェードイン待ち
            STAGE_OPENING,                                                      // 開始時演出
            STAGE_OPENING_DOOR,                                                 // 開始ドア落下
            STAGE_START,                                                        // 開始時待ち
            STAGE_START_INIT,                                                   // 開始初期化

            STAGE_LOOP,                                                         // ゲームループ

            TUTORIAL_START_INIT,                                                // チュートリアル開始
            TUTORIAL_START_WAIT,                                                // チュートリアル開始演出待ち
            TUTORIAL_TOM_INIT,                                                  // チュートリアルトム初期化
            TUTORIAL_TOM_WAIT,                                                  // チュートリアルトム待ち

            STAGE_GOAL,                                                         // クリア時
            STAGE_FADEOUT,                                                      // 画面フェードアウト

            DIALOG_CONTINUE,                                                    // コンティニューダイアログ
            DIALOG_FADEIN,                                                      // ダイアログフェードイン
            DIALOG_FADEOUT,                                                     // ダイアログフェードアウト

            FINALINDORSEMENT,

            TUTORIAL_PICKELRECOV_INIT,                                          // 根性回復チュートリアル開始
            TUTORIAL_PICKELRECOV_WAIT,                                          // 根性回復チュートリアル開始演出待ち

            PAUSE_MENU_INIT,
            PAUSE_MENU,
            PAUSE_MENU_END,
            PICKEL_DETAIL,
            GAME_END_CONFIRMATION_PAUSE,
            GAME_END_CONFIRMATION_CONTINUE,

            GEM_SELECT,
            GEM_SHOP,
            STAGE_END,
            GIVEUP_NET_INIT,
            GIVEUP_NET_WAIT,
            GIVEUP_CHANGESCENE,


            SECHE_SELECT_PHASE,

            USEGEM_NET_WAIT,

            MOVE_JERRY_DOOR,
            JERRY_STAGE_GO,
            JERRY_STAGE_INIT,
            JERRY_STAGE_FADEIN,
            JERRY_STAGE_FADEWAIT,
            JERRY_STAGE_CIRCLE_IN,
            JERRY_STAGE_LOOP,

            TUTORIAL_JERRY_INIT,                                                // チュートリアルジェリー初期化
            TUTORIAL_JERRY_WAIT,                                                // チュートリアルジェリー待ち

            JERRY_STAGE_RESULT_INIT,
            JERRY_STAGE_RESULT_WAIT,
            JERRY_STAGE_RESULT_END,
            JERRY_STAGE_HANDSHAKE,
            JERRY_STAGE_ZOOMOUT,
            JERRY_ITEM_ADD_WAIT,

            LOAD_SCENE,

            LOAD_STAGE,

            DEBUG_PAUSE,
        }

        #region TomHead

        /// <summary>
        /// Builds the list that ChangeTomHead walks. It gathers children of the SHAKE_TOP object
        /// whose names contain "obj0", attaches a CharacterSpriteChanger to each child that has a
        /// UISprite, and hands that sprite to the changer. If the search returns null,
        /// TomHeadChangerList_ keeps its previous value, so ChangeTomHead stays a no-op when it was
        /// never filled.
        /// </summary>
        private void FindTomHeadSpriteList()
        {
            // The search starts at the SHAKE_TOP child object, so only head parts under that
            // subtree are collected.
            Transform[] searchArray = Common.FindChildObjectList_ContainsName(getChildObject((int)eObject.SHAKE_TOP).transform, "obj0");
            if (searchArray != null)
            {
                List<CharacterSpriteChanger> lineList = new List<CharacterSpriteChanger>();
                CharacterSpriteChanger scrData = null;
                UISprite scrSprite = null;
                for (int i = 0; i < searchArray.Length; i++)
                {
                        scrSprite = searchArray[i].GetComponent<UISprite>();
                    // Children without a UISprite are skipped and get no changer, so the stored
                    // array can be shorter than the search result.
                    if (null == scrSprite)
                    {
                        continue;
                    }
                    // The changer is added rather than looked up, so each call puts a new
                    // component on every matching object.
                    scrData = searchArray[i].gameObject.AddComponent<CharacterSpriteChanger>();
                    scrData.SetSprite(scrSprite);
                    lineList.Add(scrData);
                }
                // Replaces the whole array. When no child has a sprite, an empty array is stored
                // and ChangeTomHead's loop simply does nothing.
                TomHeadChangerList_ = lineList.ToArray();
            }
        }

        /// <summary>
        /// Moves play to the next period and refreshes everything that depends on it: skills, skill
        /// UI, pickel images, head atlas and the pickel bonus display. Touch blocking is lifted
        /// only at the end, after all of these have been applied.
        /// </summary>
        private void PassedPeriod()
        {
            ClearPeriodCount_++;
            // Clamps the index to the last entry of PosstionPickelList_. For example, with 3
            // pickels and the count already at 2, the increment gives 3, which is pulled back to
            // 2, so the last pickel stays in use for every later period.
            if (ClearPeriodCount_ >= PosstionPickelList_.Length) {
                ClearPeriodCount_ = PosstionPickelList_.Length - 1;
            }
            //スキルの振り直し
            PuzzleSkill.init(ClearPeriodCount_, CurrentScene_);

            // The skill UI is given the same clamped period index that PuzzleSkill.init just
            // received, so both are built from one value.
            SkillUI_.Set(ClearPeriodCount_);

            // Every entry in ChangePickel_ gets the Puzzle-size image of the period's pickel,
            // while the character and frame below get the Small image.
            for (int i = 0; i < ChangePickel_.Count; ++i)
            {
                GameCommon.ChangePickelImage(ChangePickel_[i], PosstionPickelList_[ClearPeriodCount_], AssetManager.ePicType.Puzzle, true);
            }
            GameCommon.ChangePickelImage(PickelImageChara_, PosstionPickelList_[ClearPeriodCount_], AssetManager.ePicType.Small, true);
            GameCommon.ChangePickelImage(PickelImageFrame_, PosstionPickelList_[ClearPeriodCount_], AssetManager.ePicType.Small, true);

            // Runs as a coroutine hosted by SystemRoot.SceneManagerScript. The atlas swap
            // continues over later frames while this method carries on and returns in the same
            // frame.
            SystemRoot.SceneManagerScript.StartCoroutine(ChangeTomHead(PosstionPickelList_[ClearPeriodCount_]));

            // Only enabled skills of the Collect category whose param1 is PICKEL show the pickel
            // bonus, with that skill's effectval; every other skill is ignored here. StartSkillUI
            // runs the same loop for period 0.
            for (int n = 0; n < SkillUI_.EnableList.Count; n++) {
                ESkillMajorCategory SkillID = (ESkillMajorCategory)SkillUI_.EnableList[n].category1;
                switch (SkillID) {
                case ESkillMajorCategory.Collect:
                    eSkillCollectKind actualID = (eSkillCollectKind)SkillUI_.EnableList[n].param1;
                    switch (actualID) {
                    case eSkillCollectKind.PICKEL:
                        PickelBonus_.Disp(SkillUI_.EnableList[n].effectval);
                        break;
                    }
                    break;
                }
            }

            // Cleared as the last step, once the period's images and skills are in place and the
            // head coroutine has been started.
            bPeriodTouchBlock = false;
        }

        /// <summary>
        /// Gives every head changer the Tom_Head cosplay atlas when clsPickel is a cosplay pickel
        /// whose atlas loads, and a null atlas otherwise. The chosen branch also decides which
        /// pickel-change effect is active, whether a sound plays, and whether the cosplay effect
        /// timer starts. The coroutine ends at once if the changer list was never built or the
        /// current scene is not Puzzle.
        /// </summary>
        private IEnumerator ChangeTomHead(UserPickel clsPickel, bool bPlaySound = true)
        {
            if (null == TomHeadChangerList_)
            {
                yield break;
            }
            // Any scene other than Puzzle leaves the head untouched, even when a cosplay pickel is
            // passed.
            if (CurrentScene_ != define.eScenes.Puzzle)
            {
                yield break;
            }
            UIAtlas scrNewAtlas = null;
            if (null != clsPickel)
            {
                // A null pickel, a non-cosplay pickel, a failed load, or a loaded object without a
                // UIAtlas all leave scrNewAtlas null, which selects the plain branch below.
                if (clsPickel.IsCosPlay())
                {
                    string strAssetName = clsPickel.GetCosPlayAtlasAssetName(UserPickel.eCosplayKind.Tom_Head);
                    string strAtlasPath = clsPickel.GetCosPlayAtlasPath(UserPickel.eCosplayKind.Tom_Head);
                    GameObject goAtlasObj = Common.resourceLoad_Asset(strAssetName, strAtlasPath);
                    if (goAtlasObj)
                    {
                        scrNewAtlas = goAtlasObj.GetComponent<UIAtlas>();
                    }
                }
            }
            // Cosplay branch: it shows the second change effect, plays the sound only when
            // bPlaySound is true, and starts the cosplay timer before the atlas swap begins.
            if (null != scrNewAtlas)
            {
                getChildObject((int)eObject.PICKELCHANGE_EFFECT1).SetActive(false);
                getChildObject((int)eObject.PICKELCHANGE_EFFECT2).SetActive(true);
                if (bPlaySound) {
                    SystemRoot.SoundManagerScript.SePlay(SoundManager.eSe.GET_R_ITEM, 1.0f);
                }
                // Arms the countdown at sc_fCosplayEffectTime; the plain branch sets it to 0
                // instead.
                CosplayEffectTimer_ = sc_fCosplayEffectTime;
                //ゲージが0になるエフェクトが広がりきるのを待つ
                yield return new WaitForSeconds(0.1f);
            }
            else
            {
                getChildObject((int)eObject.PICKELCHANGE_EFFECT1).SetActive(true);
                getChildObject((int)eObject.PICKELCHANGE_EFFECT2).SetActive(false);
                // A zero timer means a plain pickel starts no cosplay countdown.
                CosplayEffectTimer_ = 0;
            }

            // Measures time spent on swaps within one frame, so IsWait can decide when to hand
            // control back to the engine.
            Stopwatch clsSW = new Stopwatch();
            clsSW.Start();
            for (int i = 0; i < TomHeadChangerList_.Length; i++)
            {
                // In the plain branch each changer receives null as its atlas.
                TomHeadChangerList_[i].SetAtlas(scrNewAtlas);
                //一定時間を経過している時はnull返す
                if (IsWait(clsSW))
                {
                    // Yielding null resumes on the next frame. For example, if 70 ms have passed
                    // after 40 of 100 changers, the remaining 60 continue next frame, with the
                    // stopwatch already restarted by IsWait.
                    yield return null;
                }
            }
        }

        /// <summary>
        /// Frame-budget check for ChangeTomHead's loop. It returns true only when more than 66 ms
        /// have elapsed, so exactly 66 ms still returns false. On true it restarts the stopwatch,
        /// so the next budget is measured from this yield.
        /// </summary>
        private bool IsWait(Stopwatch clsSW)
        {
            //66msを超過している時はtrueを返す。
            if (66 < clsSW.ElapsedMilliseconds)
            {
                clsSW.Reset();
                clsSW.Start();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Switches the PICKELCHANGE_EFFECT2_2 object and IsCosplayEffectTimerEnable_ together, so
        /// the visible effect and its timer flag always carry the same value. ChangePhase calls
        /// this with false when play leaves STAGE_LOOP.
        /// </summary>
        private void SetActiveCosplayEffect(bool bEnable)
        {
            getChildObject((int)eObject.PICKELCHANGE_EFFECT2_2).SetActive(bEnable);
            IsCosplayEffectTimerEnable_ = bEnable;
        }

        #endregion

        /// <summary>
        /// Selects which title text DispContinueDistUI writes above the remaining-distance number.
        /// </summary>
        private enum eDepthUI
        {
            CheckPoint = 0,
            Goal,
            Weekly,
        }

        /// <summary>
        /// Decides whether the continue dialog shows a distance hint and returns that decision. It
        /// first scans PeriodLine_ for a line not yet passed that lies within 5 of CurrentLength_,
        /// and the first such line selects CheckPoint. If none qualifies, it measures the distance
        /// to the goal, titled Weekly for the weekly event and Goal otherwise. The score panel is
        /// always hidden here.
        /// </summary>
        private bool DispContinueDistUI()
        {
            bool bdisp = false;
            eDepthUI eDisp = eDepthUI.Goal;
            int iLength = 0;
            foreach (PeriodLine scrLine in PeriodLine_)
            {
                if (!scrLine.isOver)
                {
                    // Absolute distance, truncated to int. A line at 120 with CurrentLength_ at
                    // 116 gives 4, which is within 5.
                    iLength = (int)Mathf.Abs(scrLine.GetLength() - CurrentLength_);
                    if (iLength <= 5)
                    {
                        bdisp = true;
                        eDisp = eDepthUI.CheckPoint;
                        // The first qualifying line in PeriodLine_ order wins; lines later in the
                        // list are not checked.
                        break;
                    }
                }
            }
            // Still Goal means no nearby checkpoint was found, so the goal distance replaces
            // iLength.
            if (eDisp == eDepthUI.Goal)
            {
                eDisp = (UserInfo.PlayWorldType == WorldInfo.eWorldType.Event && UserInfo.PlayEvent == EventInfo.sc_WeeklyEventID) ? eDepthUI.Weekly : eDepthUI.Goal;
                // Integer division turns the block count into a depth in rows, so BlockColumn_
                // must be non-zero. For example, 600 blocks in 6 columns gives depth 100; at
                // CurrentLength_ 97 the distance is 3 and the hint is shown.
                iLength = (int)Mathf.Abs((StageParam_.BlockAllNum / BlockColumn_) - CurrentLength_);
                if (iLength <= 5)
                {
                    bdisp = true;
                }
            }

            // The info root and the distance panel share one flag, so they appear or hide
            // together.
            getChildObject((int)eObject.CONTINUE_INFO).SetActive(bdisp);
            getChildObject((int)eObject.CONTINUE_INFO_GOAL).SetActive(bdisp);

            // Hides the high-score panel so that only the distance hint can appear from this path.
            // DispContinueHiscoreUI does the reverse.
            getChildObject((int)eObject.CONTINUE_INFO_SCORE).SetActive(false);

            // Written even when the hint is hidden. In that case it holds the goal distance
            // whenever no checkpoint matched.
            getChildObject((int)eObject.CONTINUE_INFO_GOAL_LABEL).GetComponent<UILabel>().text = iLength.ToString();
            switch (eDisp)
            {
                case eDepthUI.CheckPoint:
                    getChildObject((int)eObject.CONTINUE_INFO_GOAL_TITLE_LABEL).GetComponent<UILabel>().text = "チェックポイントまで";
                    break;
                case eDepthUI.Goal:
                    getChildObject((int)eObject.CONTINUE_INFO_GOAL_TITLE_LABEL).GetComponent<UILabel>().text = "ゴールまで";
                    break;
                case eDepthUI.Weekly:
                    getChildObject((int)eObject.CONTINUE_INFO_GOAL_TITLE_LABEL).GetComponent<UILabel>().text = "最深ゴールまで";
                    break;
            }

            return bdisp;
        }

        /// <summary>
        /// Appends ScoreCount labels found under object ObjID, named ObjName followed by a
        /// two-digit index. For example, with ObjName "S" and ScoreCount 3 it looks up S00, S01 and
        /// S02, in that order. Each name must exist, because GetComponent is called directly on the
        /// FindChild result. SetScoreData treats list position 0 as the lowest digit.
        /// </summary>
        private void SetConnitueScoreLabel(List<UILabel> LabelList, int ObjID, string ObjName)
        {
            for(int i = 0; i < ScoreCount; i++)
            {
                LabelList.Add(getChildObject(ObjID).transform.FindChild(ObjName + string.Format("{0:00}", i)).GetComponent<UILabel>());
            }
        }

        /// <summary>
        /// Shows the high-score hint when the current score reaches 90% of the stored high score
        /// for the stage at PlayStage - 1, and hides the distance panel. A stored score of 0 or
        /// weekly play mode never shows it. The icon and the "updating" title appear only while the
        /// current score is strictly above the high score.
        /// </summary>
        private void DispContinueHiscoreUI()
        {
            int Score = UserInfo.Hiscore(UserInfo.PlayWorld, UserInfo.PlayWorldType, UserInfo.PlayStage - 1, UserInfo.PlayEvent, 0);
            bool bdisp = false;
            int numTop = 0;
            if (Score != 0)
            {
                // Truncated 90%: a high score of 12345 gives 11110, so the hint appears from 11110
                // points.
                numTop = (int)(Score * 0.9f);
                bdisp = ScoreCurrent_ >= numTop;
            }
            // Applied after the threshold check, so weekly mode overrides any score.
            if (UserInfo.PlayMode == ePlayMode.Weekly) bdisp = false;
            getChildObject((int)eObject.CONTINUE_INFO).SetActive(bdisp);
            getChildObject((int)eObject.CONTINUE_INFO_SCORE).SetActive(bdisp);
            if (bdisp)
            {
                // Digit tables are filled only when the panel is visible; otherwise they keep
                // their previous contents.
                SetScoreData(Score, ConnitueHiScoreText_);
                SetScoreData(ScoreCurrent_, ConnitueNowScoreText_);
            }
            // An equal score does not count as an update, so a current score equal to the high
            // score keeps the "almost there" title.
            getChildObject((int)eObject.HIGHSORE_ICON).SetActive(bdisp == true && ScoreCurrent_ > Score);
            if (bdisp == true && ScoreCurrent_ > Score)
                getChildObject((int)eObject.CONTINUE_INFO_SCORE_TITLE).GetComponent<UILabel>().text = "ハイスコア更新中!";
            else
                getChildObject((int)eObject.CONTINUE_INFO_SCORE_TITLE).GetComponent<UILabel>().text = "ハイスコアまであと少し!";

            // Hides the distance panel so it cannot show beside the score panel.
            getChildObject((int)eObject.CONTINUE_INFO_GOAL).SetActive(false);
        }


        /// <summary>
        /// Writes Score into LabelList from the lowest digit upward. Positions 3 and 7 get no text:
        /// they consume no digit and are enabled only while a higher digit follows. All other
        /// positions show one digit or are disabled once the digits run out. Example with Score
        /// 12345 (5 digits): positions 0 to 2 show 5, 4, 3; position 3 is enabled; positions 4 and
        /// 5 show 2 and 1; position 6 is disabled; position 7 is disabled because 5 is not greater
        /// than 6.
        /// </summary>
        private void SetScoreData(int Score, List<UILabel> LabelList)
        {
            int numBig = Score;
            int scoreValTop = Score % 10;
            // Digit count is the truncated value of 1 + log10(Score). Score 0 is forced to 1, so a
            // single "0" is shown.
            int numTop = Score == 0 ? 1 : (int)(1.0f + Mathf.Log10(Score));
            int i = 0;
            for (int j = 0; j < LabelList.Count; ++j) {
                // At position 3 the digit counter i is 3, so the slot shows for 4 or more digits;
                // at position 7 i is 6, so it shows for 7 or more digits.
                if (j == 3 || j == 7) {
                    LabelList[j].enabled = numTop > i;
                } else {
                    if (i < numTop) {
                        LabelList[j].enabled = true;
                        LabelList[j].text = scoreValTop.ToString();
                    } else {
                        LabelList[j].enabled = false;
                    }
                    // Shifts to the next digit only after a digit slot, never after positions 3 or
                    // 7.
                    numBig /= 10;
                    scoreValTop = numBig % 10;
                    i++;
                }
            }
        }

        /// <summary>
        /// In the Puzzle scene, skills and their UI start at period 0 and the pickel bonus is shown
        /// from the enabled Collect/PICKEL skills. Other scenes take the period from
        /// PuzzleResultSave.Period and show no pickel bonus here.
        /// </summary>
        private void StartSkillUI()
        {
            if(CurrentScene_ == define.eScenes.Puzzle) {
                PuzzleSkill.init(0, CurrentScene_);
                SkillUI_.Set(0);
                for (int i = 0; i < SkillUI_.EnableList.Count; i++) {
                    ESkillMajorCategory SkillID = (ESkillMajorCategory)SkillUI_.EnableList[i].category1;
                    switch (SkillID) {
                    case ESkillMajorCategory.Collect:
                        eSkillCollectKind actualID = (eSkillCollectKind)SkillUI_.EnableList[i].param1;
                        switch (actualID) {
                        case eSkillCollectKind.PICKEL:
                            PickelBonus_.Disp(SkillUI_.EnableList[i].effectval);
                            break;
                        }
                        break;
                    }
                }
            }
            else
            {
                PuzzleSkill.init(PuzzleResultSave.Period, CurrentScene_);
                SkillUI_.Set(PuzzleResultSave.Period);
            }
        }

        /// <summary>
        /// フェーズ切り替え
        /// </summary>
        /// <param name="eNextPhase">新フェーズ</param>
        private void ChangePhase(ePhase eNextPhase)
        {
            // Reads the old phase before it is overwritten, so the switch below can act on the
            // transition from it.
            ePhase   ePrevPhase = this.Phase__;

            //--------------------------------------------------------------
            // フェーズ切替処理
            //--------------------------------------------------------------
            if (ePrevPhase != eNextPhase)
            {
                // Reached only when the phase actually changes, so requesting the current phase
                // again leaves all state untouched.
                this.Phase__ = eNextPhase;

                //--------------------------------------------------------------
                // フェーズ切替
                //--------------------------------------------------------------
                switch (ePrevPhase)
                {
                    // Leaving STAGE_LOOP for any phase except the two Tom tutorial phases turns
                    // the cosplay effect and its timer flag off. Going into those tutorial phases
                    // keeps the effect running.
                    case ePhase.STAGE_LOOP:
                    switch (eNextPhase)
                    {
                        case ePhase.TUTORIAL_TOM_INIT:
                        case ePhase.TUTORIAL_TOM_WAIT:
                            break;
                        default:
                            SetActiveCosplayEffect(false);
                            break;
                    }
                        break;
                    default:
                        break;
                }
            }
        }

        //【定義】
        private enum eObject
        {
            /// <summary>
            /// Each value is cast to int and passed to getChildObject, so its position in this list
            /// is the lookup index. Inserting or removing a member shifts the index of every member
            /// after it.
            /// </summary>
            CAMERA = 0,
            ZOOM_CAMERA,                                            // 背景
            SCROLL_BAR,                                             // スクロールバー
            SCROLL_VIEW,                                            // スクロールビュー
            BLOCK_TOP,                                              // パズルブロックObj
            CHARA_TOP,                                              // キャラ出現Obj
            TOM,                                                    // トム
            JERRY_S,                                                // ジェリー小
            JERRY_L,                                                // ジェリー大
            T_PATTERN,                                              // パターン
            J_PATTERN,
            JS_PATTERN,
            TOM_1_SET,                                              // 一列分
            JERRY_1_SET,
            GOAL,                                                   // ゴール
            START_DOOR,                                             // スタート扉
            BOM,                                                    // 爆弾
            STOP_BUTTON,                                            // 止めるボタン
            ITEM,                                                   // アイテム
            DIG_FRAME,                                              // 直線掘り枠
            DIG_COUNT_CHARA,                                        // 直線掘りキャラ
            SCORE,                                                  // 階数(スコア)
            NEXTPERIOD_LENGTH,                                      // 次期間までの深さ(スコア)
            CURRENT_LENGTH,                                         // 現在の深さ(スコア)
            GOLD_LABEL,                                             // ゴールド量
            TREASURE_BOX_G,                                         // ゴールドのお宝
            TREASURE_BOX_S,                                         // シルバーのお宝
            TREASURE_BOX_B,                                         // ブロンズのお宝
            SHAKE_TOP,                                              // 登場アニメーションゲームオブジェクト
            TREASURE_EFFECT,                                        // お宝取得時エフェクト
            HARDBLOCK_EFFECT,                                       // 硬いブロック取得時エフェクト
            CONTINUE_DIALOG,                                        // コンティニューダイアログ
            CONTINUE_WINDOW,                                        // コンティニューウィンドウ
            CONT_YES,                                               // コンティニューはい
            CONT_NO,                                                // コンティニューいいえ
            CONT_ITEM_WINDOW_ON,                                    // 高価なアイテム有効枠
            CONT_ITEM_WINDOW_OFF,                                   // 高価なアイテム無効枠
            CONT_BG,                                                // コンティニューウインドウ背景
            CONT_REPAIR_LABEL,                                      // コンティニュー時修理費(ラベル)
            CONT_JEM_LABEL,                                         // コンティニュー時必要ジェム(ラベル)
            CONT_FREEJEM_LABEL,                                     // コンティニュー時必要ジェム(ラベル)
            CONTINUE_INFO_SOZAI,                                    // 中間素材
            CONTINUE_INFO,                                          // コンティニュー来ている深さ(到達中間)
            CONTINUE_INFO_GOAL,                                     // コンティニューまでの深さ
            CONTINUE_INFO_GOAL_TITLE_LABEL,                         // コンティニューまでの深さタイトル(ラベル)
            CONTINUE_INFO_GOAL_LABEL,                               // コンティニューまでの深さ(ラベル)
            CONTINUE_INFO_SCORE,                                    // コンティニュースコア(来ている深さ(ステージ))
            CONTINUE_INFO_SCORE_TITLE,                              // KEEP HIスコア・・・
            HIGHSORE_ICON,                                          // HIGHSCOREの文字
            HIGHSCORE_TABLE,                                        // HIGHSCOREの数表
            NOWSCORE_TABLE,                                         // 現在のスコアの数表
            TOM_LIGHT,                                              // スポットライト
            HANABI,                                                 // 花火
            STAGE_LINE,                                             // コンティニューに必要な深さを表す棒
            PICKEL_COUNT_100,                                       // 根性回復ポイント(100桁)
            PICKEL_COUNT_010,                                       // 根性回復ポイント(10桁)
            PICKEL_COUNT_001,                                       // 根性回復ポイント(1桁)
            COCKPIT_TOP,                                            // コクピットの中
            PICKEL_WINDOW,                                          // つかっている根性
            END_COUNTDOWN,                                          // 最後の10マス以内に表示されるカウントダウン
            JERRY_DOOR,                                             // ステージ入り口の扉
            TOM_STAGE_PARTS,                                        // トムステージのパーツ
            TOM_PICKEL_EFFECT,                                      // 根性変更時の画面さわさわ
            CLEAR_TEXT,                                             // クリアテキスト
            CONGRATULATIONS_TEXT,                                   // クリアテキスト(おめでとう)
            STAGE_LINE_SIGN,                                        // 深さ表示標示
            STAGE_LINE_SIGN_MES1,                                   // 深さ表示標示メッセージ1
            STAGE_LINE_SIGN_MES2,                                   // 深さ表示標示メッセージ2
            END_COUNTDOWN_MINI,                                     // 最後の10マス以内に表示されるカウントダウンのぐるぐる
            TREASURE_FIERWORK,                                      // お宝発見時に出てくる花火
            STAR_1,
            STAR_2,
            STAR_3,
            GET_STAR_ROOT,
            NORMAL_STAGE_ITEM_TOP,
            WEEK_STAGE_ITEM_TOP,

            GET_ITEM_R1,
            GET_ITEM_R2,
            GET_ITEM_R3,
            GET_ITEM_SR,
            GET_ITEM_WR,
            GET_ITEM_WHR,
            GET_ITEM_WSR,
            JERRY_STAGE_BOARD,
            JERRY_STAGE_BOARD_ANM,
            CHAIN_RESULT,                                           // チェイン回数表示
            PAUSE_MENU,
            PAUSE_WINDOW,                                           //ポーズ中ウィンドウ
            GET_ITEM_WINDOW,
            GET_ITEM_WINDOW_CLOSE,
            END_CONFIRMATION_WINDOW,                                // 終了確認ウィンドウ

            PAUSE_YES_BTN,                                          // 中断ボタン
            PAUSE_NO_BTN,                                           // つづけるボタン

            PAUSE_CATALOG_BTN,                                      // 図鑑
            PAUSE_MATERIAL_BTN,                                     // アイテム一覧

            END_CONFIRMATION_YES_BTN,                               // 終了してマップに戻る
            END_CONFIRMATION_NO_BTN,                                // 戻らない

            PAUSE_BG,                                               // ポーズ中背景画面
            FINALINDORSEMENT_WINDOW,                                // 推薦状
            FINALINDORSEMENT_LABEL,                                 // 推薦状のラベルたち

            PAUSE_KIDS_ADJUST,                                      // 子供向け調整時にでてくるカバー

            GIMMICK_TOP,
            GIMMICK_BOM,
            GIMMICK_BALL,
            GIMMICK_TRUCK,
            GIMMICK_PAINT,
            GIMMICK_TOOLBOX,
            GIMMICK_CLOCK,
            GIMMICK_DRINK,
            GIMMICK_MOVE,
            GIMMICK_CREAM,
            GIMMICK_LASER,
            GIMMICK_TURARA,
            GIMMICK_CRAB,
            GIMMICK_RAINBOW,
            GIMMICK_SPARK,
            GIMMICK_GORILLA,
            GIMMICK_CANNON,
            GIMMICK_FOSSIL,
            GIMMICK_COMMET,
            GIMMICK_KWHIRLINGTIDES,
            GIMMICK_HARVESTOFAUTUMN,
            GIMMICK_GHOST,
            GIMMICK_BOMBFLASK,
            GIMMICK_JINGLEBELL,
            GIMMICK_BATTLEDORE,
            GIMMICK_PEGASUS,
            GIMMICK_FRIENDS,
            GIMMICK_ANGEL,

            KIDS_OFF_COCKPIT_TOP,                                   // 子供用画面上部
            KIDS_OFF_COCKPIT_UNDER,                                 // 子供用画面下部

            GAME_START,                                             // start
            FLY_ITEM_SCROLL,                                        // 飛行アニメ(スクロール)
            FLY_ITEM_TOP,                                           // 飛行アニメ(ルート)

            GACHA_PANEL_ANM,                                        // ガチャパネルアニメ

            GEM_SELECT_TOP,                                         // おたから姉さんジェム選択
            GEM_SELECT_WINDOW,
            GEM_SELECT_CLOSE,
            GEM_SELECT_1,                                           // ジェム選択ジェム
            GEM_SELECT_2,                                           // ジェム選択ジェム

            GEM_FREE_NUM,                                           //GEM_SELECT_1_2
            GEM_NUM,                                                //GEM_SELECT_1_2
            GACHA_POINT,
            GET_FREE_JEM,

            PIC_PLUS,
            TIME_PLUS,
            POW_TIME,

            SCORE_FRAME,

            DIALOG_ROOT,                                            // ジェリーステージ時の振る舞い
            JERRY_ITEM_INFO_ROOT,

            JERRY_STAGE_SCORE,                                      // ジェリーステージ時のキルタイム

            PICKEL_REST_BONUS,                                      // 根性復活ボーナス
            PICKEL_REST_NUM,

            STAR_SCORE_BOARD,                                       // スター獲得条件ボード
            STAR_SCORE_OPEN_BTN,
            STAR_SCORE_CLOSE_BTN,
            STAR_1_SCORE_LABEL,
            STAR_2_SCORE_LABEL,
            STAR_3_SCORE_LABEL,

            SKILLWINDOW,                                            // スキルウインドウ
            SKILLWINDOW_CLOSE,
            SKILLWINDOW_LIST,
            SKILL_ITEM_BASE,                                        // アイテムベース
            SKILLWINDOW_PAGE_L,                                     // スキルウィンドウ左ページ移動ボタン
            SKILLWINDOW_PAGE_R,                                     // スキルウインドウ右ページ移動ボタン

            BLOCK_SCORE,                                            // ブロック取得スコアポップ
            FIRE_WORK_BONUS,                                        // 花火ボーナス
            BLOCK_RESERVE_ROOT,                                     // ブロック落下予約

            SPRITE_DEPTH,                                           // UIのSprite群
            LABEL_DEPTH_GOAL,                                       // UIのLabelのゴールまで

            PICKEL_DETAIL_BTN,                                      // 根性詳細

            FINAL_SCENE_SELECT_DIALOG,

            COMBINE_BTN,                                            // 合成へ
            GACHA_BTN,                                              // ガチャへ
            WORLD_BTN,                                              // マップへ
            STAGE_BTN,                                              // ステージへ

            STAR_EX1,
            STAR_EX2,
            STAR_EX1_COOKIE,
            STAR_EX2_COOKIE,
            STAR_EX1_COOKIE_HALF,
            STAR_EX2_COOKIE_HALF,
            STAR_EX1_COOKIE_BASE,
            STAR_EX2_COOKIE_BASE,
            STAR_EX1_MARK_ROOT,
            STAR_EX2_MARK_ROOT,

            SKILL_ICON_LIST_ROOT,                       //スキルアイコン一覧のルート
            SKILL_ICON_PREFAB,                          //スキルアイコンのプレハブ
            SKILL_INFO_LIST_ROOT,                       //スキル効果テキストのルート
            SKILL_INFO_PREFAB,                          //スキル効果テキストのプレハブ

            PICKELCHANGE_EFFECT1,
            PICKELCHANGE_EFFECT2,
            PICKELCHANGE_EFFECT2_2,

            PICKELBONUS_ICON,

            ITEM_NONE,

            FPS,
        }

        private enum eBomScrollPhase
        {
            WAIT = 0,
            DOWN,
            UP,
        }

        public enum eCharaPhase
        {
            WAIT = 0,
            IDLE,
            MOVE,
            DIG,
            DIGIMPACT,
            DIGWAIT,
            FALL,
        }

        public enum eFireworkPhase
        {
            INIT = 0,                                           // 初期化
            MARKING,                                            // マーキング
            LAUNCH,                                             // 打ち上げ
            DIM,                                                // 暗転
            BONUS,                                              // ボーナス
            END,
        }

        private enum eGoalPhase
        {
            INIT = 0,                                           // 初期化
            CLEAR_WAIT,                                         // 演出待ち
            CLEAR_FADEOUT,                                      // フェードアウト
            FIRE,                                               // 花火組み上げ
            WAIT,                                               // 休止
            TUTORIAL_INIT,                                      // チュートリアル初期化
            TUTORIAL_WAIT,                                      // チュートリアル待ち
            CONGRATULATION_WAIT,                                // おめでとう演出
            NW_PUZZLEGOAL,                                      // NWへ通信開始位置
            NW_PUZZLEGOAL_WAIT,                                 // NW通信待ち
            TUTORIAL_STAGECLEAR_INIT,                           // チュートリアル初期化
            TUTORIAL_STAGECLEAR_WAIT,                           // チュートリアル待ち
            END,                                                // 共通演出
            END_WAIT,                                           // 反映中
            JERRY_END,                                          // 共通演出
        }

        private enum eLoadStatus
        {
            Init = 0,
            JerryData,
            Objects,
            Stage,
            Pickel,
            Gimmick,
            Sound,
            BGM,
            Chara,
            Effects,
            Blocks,
            Finish,
            Max,    // コンプリート
        }

        private enum eNoticeColor
        {
            ORANGE = 0,
            YELLOW,
            GREEN,
            WATER,
            BLUE,
            PURPLE,
            RED,
        }

        private enum eOpenPauseWindow
        {
            None,
            MaterialWindow,
            SkillWindow,
        }

        private enum eTokkoEffAnimPhase
        {
            eIn = 0,    // windowの出現
            eOut,       // windowの退出
            eidle,      // 待機
        }
    }
}
