/*
 * Runs the per-frame body of the puzzle stage and the helpers it relies on. StageLoopProc calls
 * the touch, dig, bomb, scroll, character, gimmick, score and effect steps in a fixed order, then
 * walks its effect lists backwards and drops entries whose Update or animation reports they are
 * done. Pending scores are held in BlockScore_, PuzzleResultSave.BonusScore and PickelRestScore_,
 * and reach ScoreCurrent_ a slice per call through AddScore, so the shown score counts up over
 * several frames. The block helpers decide whether a block ends a dig chain by giving it a
 * BoxCollider, and they slide rail blocks cell by cell, copying each block's parameters from
 * StageParam_.BlockReserve into whichever cell it currently fills. JerryGetItemAction is a
 * four-phase state machine that walks the Jerry character along RootSearch_ paths to visible
 * target items and then back to Tom.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using PuzzleGame;

namespace PuzzleGame
{
    public partial class ScenePuzzle : ManageObject{

        //--------------------------------------------------
        // <summary>
        // SaveBottomBlock(int idx)
        // 掘られた最も深いブロックの位置をセーブする
        // </summary>
        // <param name="idx">ブロックリストの配列Index</param>	
        //--------------------------------------------------
        private void SaveBottomBlock(int idx)
        {
            // Guard: an index past the end of the list or a cell whose GameObject is already gone
            // is ignored, so callers may pass any index.
            if (BlockList_.Count <= idx || BlockList_[idx] == null) return;

            //すでに引っかかったブロックの位置がそれより奥行きにある場合は何もしない
            if (TouchBlockBottom_ > BlockList_[idx].transform.localPosition.y)
            {
                 //掘った深さの表記を更新する
                CurrentLength_ = idx / BlockColumn_;
                // TouchBlockBottom_ only ever moves down, because it is updated only inside this
                // branch. CurrentLength_ is the row of the block, found by integer division; for
                // example, with BlockColumn_ 7, idx 30 gives row 4.
                TouchBlockBottom_ = BlockList_[idx].transform.localPosition.y;
                // The "{0:#,0}" format adds group separators, so 12345 shows as "12,345" and 0
                // still shows as "0".
                CurrentLengthLabel_.text = System.String.Format("{0:#,0}", CurrentLength_);

                //長さの更新に合わせて看板の状態を更新する
                int construct = -1;
                // The scan keeps the last board in list order that is neither ended nor playing
                // and whose Timming has been reached. Each earlier board that also qualified is
                // ended with SetEnd, so a deep jump skips those boards instead of queueing them.
                // Example: Timming 10, 20 and 30 at depth 25 ends board 0 and picks board 1.
                for (int i = 0; i < SignBoard_.Count; ++i)
                {
                    if (!SignBoard_[i].isEnd && !SignBoard_[i].isPlay)
                    {
                        if (SignBoard_[i].Timming <= CurrentLength_)
                        {
                            if (construct != -1)
                            {
                                SignBoard_[construct].SetEnd();
                            }

                            construct = i;
                        }
                    }
                }

                if (construct != -1)
                {
                    //再生中のものを終了させる
                    for (int i = 0; i < SignBoard_.Count; ++i)
                    {
                        // Only playing boards that come before the chosen one in the list are
                        // forced out. A playing board with a higher index keeps running.
                        if (SignBoard_[i].isPlay && construct > i)
                        {
                            SignBoard_[i].FourceOut();
                        }
                    }
                    // The chosen board starts only after the older boards have been forced out, so
                    // two boards never start playing from the same call.
                    SignBoard_[construct].Play();
                }
            }
        }

        //--------------------------------------------------
        // ゴールの生成処理
        //--------------------------------------------------
        private void CreateGoal(){
            // Each goal index gets at most one door. The inner loop looks for an existing GoalDoor
            // with the same Idx_, and exist stays true only when none is found, so calling this
            // again after more indices are added creates doors only for the new ones.
            for(int i=0; i < GoalIdx_.Count; ++i){
                bool exist = true;
                for(int j=0; j < GoalList_.Count; ++j)
                {
                    if(GoalList_[j].Idx_ == GoalIdx_[i])
                    {
                        exist = false;
                        break;
                    }
                }

                if(exist)
                {//初登場のゴール
                    // Each door is a fresh clone of the GOAL child object, which acts as a
                    // template. It is parented under CHARA_TOP so that it scrolls with the
                    // characters.
                    GameObject obj = UnityEngine.Object.Instantiate(getChildObject((int)eObject.GOAL)) as GameObject;//ゴールパフォーマンス用オブジェクト
                    // The index is zero-padded to four digits, so goal 37 gives the name
                    // "GoalDoor0037".
                    obj.name = "GoalDoor"+ GoalIdx_[i].ToString("0000");
                    obj.transform.parent = getChildObject((int)eObject.CHARA_TOP).transform;
                    obj.transform.localScale = Vector3.one;
                    // The door takes the local position of its goal cell, so BlockList_ must still
                    // hold an object at that index when this runs.
                    obj.transform.localPosition = BlockList_[GoalIdx_[i]].transform.localPosition;
                    obj.GetComponent<UISprite>().depth = 1;
                    obj.SetActive(true);
                    //アニメーション
                    UISpriteAnimation anim = obj.GetComponent<UISpriteAnimation>();
                    // The sprite animation is rewound and paused, so the door shows its first
                    // frame until other code plays it.
                    anim.ResetToBeginning();
                    anim.Pause();

                    // Recording the door in GoalList_ is what stops later calls from creating a
                    // second door for the same index.
                    GoalList_.Add(new GoalDoor(GoalIdx_[i], obj));
                }
            }
        }

        //--------------------------------------------------
        // <summary>
        // BlockChainCheck(int idx, string col, bool chain_off, int defHardness)
        // ブロックを連鎖を切るかどうかどうか判定する
        // </summary>
        // <param name="idx">コライダーのない連鎖を調べたいブロックリストのIndex</param>
        // <param name="col">
        // コライダーのないブロックの色
        // </param>
        // <param name="chain_off">ブロックに連鎖を切る機能があるならtrue</param>
        // <param name="defHardness">ブロックの固さ</param>
        // <returns>ブロックが表示中か</returns>
        //--------------------------------------------------
        private bool BlockChainCheck(int idx,string col,bool chain_off, int defHardness){
            // A cell with no object returns false with no other effect. Every other path ends at
            // the activeSelf return below.
            if(null != BlockList_[idx]){//ブロックが描画されたならば
                // Only active objects whose name contains "pz_block" are examined. Any other
                // object gets no collider but still reports its active state.
                if( BlockList_[idx].activeSelf && BlockList_[idx].name.IndexOf("pz_block") >= 0){
                    int tmp_int;
                    // A col that does not parse as an integer means a fixed block, which always
                    // gets a collider in the else branch and so ends the chain.
                    if(int.TryParse( col, out tmp_int)){
                        // ギミックブロックに含まれるのは数値のブロックのみ。
                        BlockParam block=StageParam_.BlockList[idx]; 

                        // Adding a collider is what stops the chain at a block. Calling
                        // DigCountStart instead lets the chain run through it. A block that is
                        // part of a truck always stops the chain, whatever its colour.
                        if(block.truckId >= 0)
                        {//トラック動作中の欠片は強制コライダー付与し、処理をスキップする
                            BlockAddCollider(idx);
                        }
                        else if(tmp_int >= BomEffectPoolMax)
                        {	// 池ボール
                            //コライダーが付加された時点で連鎖は終了
                            BlockAddCollider(idx);
                        }
                        else if(tmp_int >= HiddenBoxRatio)
                        {	// 隠しボックス
                            // A hidden box lets the chain through only when
                            // PuzzleSkill.SkillWorldBlock(defHardness) is true, chain_off is false
                            // and col equals block.color exactly.
                            if(!PuzzleSkill.SkillWorldBlock(defHardness) || chain_off)
                            {	// ネオンの技能を持っていないか連鎖を切るブロックの時
                                BlockAddCollider(idx);
                            }
                            else {	// ネオンの技能を持っているとき
                                if(col != block.color)
                                {// 探査中の色と違うブロックの場合
                                    BlockAddCollider(idx);
                                }
                                else
                                {	// 番人のカウンターを増加させる
                                    // The hidden box starts its dig count instead of getting a
                                    // collider, so the chain carries on past it.
                                    block.DigCountStart();
                                }
                            }
                        }
                        else
                        {
                            // The block's own colour is parsed here. The return value is not
                            // checked, and a failed parse sets tmp_int to 0, which falls through
                            // to the colour comparison at the end.
                            int.TryParse(block.color, out tmp_int);
                            if(tmp_int >= BomEffectPoolMax)
                            {	// ブロックが掘られて、池ボールの場合	
                                //コライダーが付加された時点で連鎖は終了
                                BlockAddCollider(idx);
                            }
                            else if( tmp_int >= HiddenBoxRatio)
                            {	// ブロックが掘られて、隠しボックスの場合
                                BlockAddCollider(idx);
                            }
                            else
                            {
                                // Both colours are compared from their fourth character on, so the
                                // first three characters are ignored. Both strings need at least
                                // three characters, or Substring throws. Reassigning col changes
                                // only this local copy, not the caller's string.
                                col = col.Substring(3);//探査連鎖時のネオン探査対策の項部分

                                if(col != block.color.Substring(3) || chain_off)
                                {
                                    BlockAddCollider(idx);
                                }
                                else
                                {
                                    block.DigCountStart();
                                }
                            }
                        }
                    }
                    else{//色指定なし(ブロック固定)
                        BlockAddCollider(idx);
                    }
                }
                // The result is read after any collider was added, and it is false only when the
                // block is inactive.
                return BlockList_[idx].activeSelf;
            }

            return false;
        }

        //--------------------------------------------------
        // <summary>
        // BlockAddCollider(int idx)
        // コライダーを付加する
        // </summary>
        // <param name="idx">ブロックのインデックス</param>	
        //--------------------------------------------------
        private void BlockAddCollider(int idx){
            // Does nothing when the cell is empty or already has a BoxCollider, so repeated calls
            // on one cell add at most one collider.
            if(BlockList_[idx] != null && null == BlockList_[idx].GetComponent<BoxCollider>()){
                // The collider goes on the BlockList_ object, but only when the base transform
                // recorded in StageParam_ still has a live GameObject. Unity's bool conversion
                // treats a destroyed object as false.
                GameObject g=((Transform)StageParam_.BlockList[idx].baseTransform).gameObject;

                if( g){
                    // Outside the Puzzle scene the collider is shrunk by
                    // GameCommon.JERRY_BLOCK_SCALE. The depth is always 1.
                    var scale = (CurrentScene_ == define.eScenes.Puzzle) // puzzleとwilの判定は別
                            ? BlockSize_ : BlockSize_ / GameCommon.JERRY_BLOCK_SCALE;
                    BoxCollider col = BlockList_[idx].AddComponent<BoxCollider>();
                    col.size = new Vector3(scale, scale, 1.0f);
                }
            }
        }

        //--------------------------------------------------
        // <summary>
        // StageLoopProc(bool bEnd = false)
        // パズル本編の全てをまとめた処理
        // bEndはボタン操作を行っているかどうか
        // </summary>
        //--------------------------------------------------
        private void StageLoopProc(bool bEnd = false){
            // ゲーム操作説明用UI
            SkillUI_.Update();

            // The steps below run once per frame in this order. Later steps read state that
            // earlier steps in the same frame set, for example scrolling after digging and the
            // score after gimmicks.
            UpdateTokkoEff();   // 特効エフェクトの管理

            // ブロック生成
            CreateStageContinue();

            // ゲームスタート
            if(!GameStart_){
                // GameStart_ latches, so the start banner and the START jingle fire only on the
                // first pass through the loop.
                GameStart_ = true;
                getChildObject((int)eObject.GAME_START).SetActive(true);
                SystemRoot.SoundManagerScript.JinglePlay(SoundManager.eJingle.START);
            }

            //タッチ処理
            PuzzleTouchProc();

            //画面内に入ってきたブロックは落下
            DigBlockProc(bEnd);

            //爆発処理
            BomEffectProc();

            //ペロキャンが画面外なら獲得する
            for (int i = FlyItemList_.Count - 1; i >= 0; --i)
            {
                // The loop runs backwards because entries are removed inside it, which keeps the
                // remaining indices valid.
                if (isOutOfScreen(FlyItemList_[i].Object_, true, 0f))
                {
                    // The item is credited before its object is turned off. Its Rigidbody2D is
                    // then destroyed at once, so the object is no longer simulated while it is
                    // inactive.
                    GetItemUpdate(FlyItemList_[i]);
                    FlyItemList_[i].Object_.SetActive(false);
                    UnityEngine.Object.DestroyImmediate(FlyItemList_[i].Object_.GetComponent<Rigidbody2D>());
                    FlyItemList_.Remove(FlyItemList_[i]);
                }
            }

            //虹ブロックの色ちぇ
            RainbowBlockChange();

            //スクロール
            if(null != ScrollTargetBlock_){
                // Scrolling runs only while a scroll target block is set.
                ScrollProc();
            }

            //トム落下
            if(isTomFall_ && !bScrollLast){
                // Tom is moved down only while he is falling and bScrollLast is false.
                ScrollTomPos(1.0f);
            }

            //キャラアクション
            CharacterActionMain();

            //ペロキャンカウント
            UpdatePickelCount();

            // The gold label is rebuilt every frame from CurrentGold_, whether or not the value
            // changed.
            GoldLabel_.text = System.String.Format("{0:#,0}",CurrentGold_);

            TreasureProc();

            //ブロック破壊の揺れ
            for (int i = BlockShake_.Count - 1; i >= 0; --i) {
                // A shake whose Update returns false is finished. It is destroyed and then
                // removed, walking backwards for the same reason as above.
                if(!BlockShake_[i].Update()) {
                    BlockShake_[i].Destroy();
                    BlockShake_.Remove(BlockShake_[i]);
                }
            }

            // The flying-item layers copy the positions of the scroll view and the character layer
            // each frame, so flying items stay aligned with the board as it scrolls.
            FlyItemScroll_.transform.localPosition = getChildObject((int)eObject.SCROLL_VIEW).transform.localPosition;
            FlyItemTop_.transform.localPosition = getChildObject((int)eObject.CHARA_TOP).transform.localPosition;

            GimmickProc();

            // The phase is set to MOVE_JERRY_DOOR on every frame while either flag is set. The
            // rest of this frame's steps still run after it.
            if(GoJerryStage_ || puzzleDebug_.jerryStage_)
            {
                Phase_ = ePhase.MOVE_JERRY_DOOR;
            }

            // ジェリーマウス登場前のカウントダウン処理
            JerryStageCountDown();

            //区間の線描画
            PeriodLineProc();

            // bEnd is passed on to the score step, in the same way it was passed to DigBlockProc.
            ScoreProc(bEnd);

            //ジェリーマウスの看板
            OutJerryStageBoard();
            JerryStageWarning();
            JerryStagePowProc();

            //トラックの処理
            TruckMoveProc();

            //動くブロックの処理
            BlockMoveProc();

            // Runs every frame, but DrawQuestion only changes the label in the Kids world.
            DrawQuestion();

            //コンボリザルト処理
            if(ChainResultList_.Count > 0 && !ChainResultList_[0].update()){
                // Only the head of ChainResultList_ is handled each frame. When its update returns
                // false, its totals are queued in BlockScore_ at the pickel position for
                // ClearPeriodCount_, and it is removed so the next result can begin.
                BlockScore_.Add(new ScoreType(PosstionPickelList_[ClearPeriodCount_],
                            ChainResultList_[0].value,ChainResultList_[0].GetPickelValue(),
                            ChainResultList_[0].GetRankValue(),ChainResultList_[0].GetFurnitureValue()));
                ChainResultList_.Remove(ChainResultList_[0]);
            }

            //キッズ判定演出
            for (int i = KidsJudgment_.Count - 1; i >= 0; --i)
            {
                // A judgment object counts as finished once its Animator speed is exactly 0. It is
                // then destroyed immediately and dropped from the list.
                if (KidsJudgment_[i].GetComponent<Animator>().speed == 0f)
                {
                    UnityEngine.Object.DestroyImmediate(KidsJudgment_[i]);
                    KidsJudgment_.Remove(KidsJudgment_[i]);
                }
            }

            //ペロキャンカウントエフェクト
            for (int i = PicCountEffect_.Count - 1; i >= 0; --i)
            {
                // A finished count effect is only removed from the list. No Destroy call is made
                // for it here.
                if (!PicCountEffect_[i].isAnm())
                {
                    PicCountEffect_.Remove(PicCountEffect_[i]);
                }
            }

            //ジェリーマウスゲットアイテム情報演出
            for (int i = JerryGetItemInfoList_.Count - 1; i >= 0; --i)
            {
                // An item-info popup whose Update returns false is destroyed and removed, walking
                // backwards.
                if(!JerryGetItemInfoList_[i].Update()){
                    JerryGetItemInfoList_[i].Destroy();
                    JerryGetItemInfoList_.Remove(JerryGetItemInfoList_[i]);
                }
            }

            //ジェリーレース終了時ボーナス表示
            if (!JerryStageScore_.Update())
            {//区間スコアの加算
                // JerryScoreAdd runs on each frame that the bonus display's Update returns false,
                // and moves one slice of the bonus into the score each time.
                JerryScoreAdd();
            }
            // The rest-pickel bonus is moved into the score the same way, one slice per frame.
            if (!PickelRestBonus_.Update())
            {//残りペロキャンの加算
                PickelRestScoreScoreAdd();
            }

            //プレゼント確認
            MotifProductUpdate();
        }

        //ジェリーマウス区間のスコア加算処理
        private void JerryScoreAdd()
        {
            // The bonus is drained in slices. While it is 100 or more, a tenth is moved, using
            // integer division. Below 100, the whole remainder is moved. Example: 250 adds 25,
            // leaving 225; once it reaches 95, the full 95 goes in a single call.
            if (PuzzleResultSave.BonusScore > 0)
            {
                Int32 adddec = 0;
                if (PuzzleResultSave.BonusScore >= 100)
                {
                    adddec = PuzzleResultSave.BonusScore / 10;
                }
                else
                {
                    adddec = PuzzleResultSave.BonusScore;
                }
                // In Kids and Weekly play modes AddScore changes nothing, but the bonus is still
                // credited to m_AddScoreType and drained below.
                AddScore(adddec);

                //ジェリーマウスの得点も計算する
                m_AddScoreType.BonusScore += adddec;

                // Subtracting the same slice that was added keeps the total added equal to the
                // starting bonus. The clamp keeps the value from going below zero.
                PuzzleResultSave.BonusScore -= adddec;
                if (PuzzleResultSave.BonusScore < 0)
                {
                    PuzzleResultSave.BonusScore = 0;
                }
            }
        }
        //ペロキャンスコアの加算処理
        private void PickelRestScoreScoreAdd()
        {
            // Uses the same slicing as JerryScoreAdd: a tenth while the value is 100 or more,
            // otherwise the whole remainder.
            if (PickelRestScore_ > 0)
            {
                Int32 adddec = 0;
                if (PickelRestScore_ >= 100)
                {
                    adddec = PickelRestScore_ / 10;
                }
                else
                {
                    adddec = PickelRestScore_;
                }

                //得点計算
                m_AddScoreType.RestPickelScore += adddec; // 得点計算をしているものとは異なるので
                // ペロキャン獲得ボーナスの得点を演出目的の画像表示用の方で超えているという問題に対応
                int over = 0;
                // RestPickelScore is capped at ConstPickelRestScore_, and any excess is left out
                // of the score. Example: with a cap of 500, a total of 480 and a slice of 30, the
                // total reaches 510, over is 10, the total is set back to 500, and AddScore
                // receives 20.
                if (m_AddScoreType.RestPickelScore > ConstPickelRestScore_)
                {
                    over = m_AddScoreType.RestPickelScore - ConstPickelRestScore_;
                    m_AddScoreType.RestPickelScore = ConstPickelRestScore_;
                }

                AddScore(adddec - over);

                // PickelRestScore_ is reduced by the full slice, including any part cut off by the
                // cap, so draining still finishes.
                PickelRestScore_ -= adddec;
                if (PickelRestScore_ < 0)
                {
                    PickelRestScore_ = 0;
                }
            }
        }

        //飛んできたペロキャンの得点計算等
        private void BlockScoreAdd()
        {
            // Walks backwards because finished entries are removed inside the loop. Every entry
            // with NormalScore above zero moves one slice per call.
            for (int i = BlockScore_.Count - 1; i >= 0; --i)
            {
                if (BlockScore_[i].NormalScore > 0)
                {
                    // The colour and scale tweens restart only when no score effect is already
                    // running. The flag is cleared when an entry is fully drained.
                    if (!scoreEffect_)
                    {
                        scoreEffect_ = true;
                        ScoreEffectColor_.ResetToBeginning();
                        ScoreEffectColor_.PlayForward();
                        ScoreEffectScale_.ResetToBeginning();
                        ScoreEffectScale_.PlayForward();
                    }

                    Int32 adddec = 0;

                    // In the STAGE_GOAL phase the whole remaining NormalScore is added at once.
                    // Otherwise the tenth-or-remainder slicing applies.
                    if (Phase_ == ePhase.STAGE_GOAL)
                    {
                        adddec = BlockScore_[i].NormalScore;
                    }
                    else if (BlockScore_[i].NormalScore >= 100)
                    {
                        adddec = BlockScore_[i].NormalScore / 10;
                    }
                    else
                    {
                        adddec = BlockScore_[i].NormalScore;
                    }

                    AddScore(adddec);

                    BlockScore_[i].NormalScore -= adddec;
                    // Once an entry is drained, its pickel, rank and furniture parts are added to
                    // the breakdown totals in m_AddScoreType exactly once, and then the entry is
                    // removed.
                    if (BlockScore_[i].NormalScore <= 0)
                    {
                        scoreEffect_ = false;

                        //得点計算
                        m_AddScoreType.PickelScore += BlockScore_[i].PickelScore;
                        m_AddScoreType.RankScore += BlockScore_[i].RankScore;
                        m_AddScoreType.FurnitureScore += BlockScore_[i].FurnitureScore;

                        // PickelId, scoreMAG and Lv are all 1-based, so each one is reduced by 1
                        // before it indexes its table.
                        Int32 magType = PickelDataBase_.list[(BlockScore_[i].Pickel.PickelId - 1)].scoreMAG;
                        float magRate = (float)ScoreMagDataBase_.list[magType - 1].table[BlockScore_[i].Pickel.Lv - 1];
                        Int32 bonus = BlockScore_[i].PickelScore;
                        // The bonus is the part of PickelScore above its value without the
                        // multiplier. Because magRate is a float, the division is done in floating
                        // point. Example: PickelScore 300 with magRate 1.5 gives 300 - 200 = 100.
                        bonus -= Mathf.RoundToInt(bonus / magRate);
                        m_AddScoreType.PickelBonusScore += bonus;

                        BlockScore_.Remove(BlockScore_[i]);
                    }
                }
            }
        }

        //--------------------------------------------------
        // <summary>
        // AddScore(Int32 addsc)
        // スコアの数字を増加させる
        // 本加算
        // </summary>
        // <param name="addsc">加減算数値</param>
        //--------------------------------------------------
        private void AddScore(Int32 addsc){
            // Kids and Weekly play modes never change the score or its label.
            if(UserInfo.PlayMode == ePlayMode.Kids || UserInfo.PlayMode == ePlayMode.Weekly){ return; }

            ScoreCurrent_ += addsc;
            // The score is held at 999999999, so the formatted label never grows past nine digits.
            // Only the upper end is clamped here.
            if(ScoreCurrent_ >=999999999){//表示を壊さないように カンスト999999999
                ScoreCurrent_=999999999;
            }
            ScoreLabel_.text = System.String.Format("{0:#,0}",ScoreCurrent_);
        }

        //--------------------------------------------------
        // <summary>
        // JerryGetItemAction
        // ジェリアマウスマウス登場時のアイテムゲット処理
        // </summary>
        //--------------------------------------------------
        private bool JerryGetItemAction()
        {
            // Phases: 0 looks for a visible target item, 1 walks to it, 2 takes it and picks the
            // next target or the way back, and 3 walks back to Tom. The return value is true while
            // Jerry is busy.
            bool ret = false;
            switch (JerryActionPhase_)
            {
            case 0:
                // The search runs only while Tom is not moving and BomScrollRetTarget_ is 0. Until
                // then, phase 0 returns false.
                if (!isTomMove_ && BomScrollRetTarget_ == 0) {
                    ret = CheckJerryTargetItem();
                }
                break;
            case 1:
                // Path steps advance only after the current move tween has stopped. With more than
                // one path index left, JerryItemGetMoveEnd is called. Otherwise the path is
                // cleared and phase 2 begins.
                if (!JerryMoveTween_.enabled) {
                    if (JerryMoveIdx_.Count > 1) {
                        JerryItemGetMoveEnd();
                    } else {
                        JerryMoveIdx_.Clear();
                        JerryActionPhase_ = 2;
                    }
                }
                ret = true;
                break;
            case 2:
                //アイテムをゲットして食べる
                JerryGetItem();

                // The target is cleared before the next search. If another visible item is found,
                // CheckJerryTargetItem has already built a path to it and set phase 1.
                JerryItemTarget_ = -1;
                // With no further visible target, Jerry heads back: a path is built from Jerry's
                // cell to Tom's cell, and phase 3 follows it.
                if (!CheckJerryTargetItem())
                {
                    //戻る
                    JerryActionPhase_ = 3;

                    //移動経路
                    JerryMoveIdx_ = RootSearch_.SearchStart(CharaPos_to_Idx(getChildObject((int)eObject.JERRY_S)), CharaPos_to_Idx(getChildObject((int)eObject.TOM)));

                }
                else
                {
                    JerryActionPhase_ = 1;
                }

                ret = true;
                break;
            case 3:
                // Same stepping as phase 1. When the path is used up, the phase returns to 0, so
                // new targets are searched for on later frames.
                if (!JerryMoveTween_.enabled)
                {
                    if (JerryMoveIdx_.Count > 1) {
                        JerryItemGetMoveEnd();
                    } else {
                        JerryMoveIdx_.Clear();
                        JerryActionPhase_ = 0;
                    }
                }
                ret = true;
                break;
            }
            return ret;
        }

        //--------------------------------------------------
        // <summary>
        // CheckJerryTargetItem
        // ジェリアマウスマウス登場時の取れるアイテム認識処理
        // 画面内に入っているアイテムから対象アイテムを認識させる
        // </summary>
        //--------------------------------------------------
        private bool CheckJerryTargetItem()
        {
            // Walks the target list backwards, because a found target is removed inside the loop.
            for (int i = JerryTargetItemList_.Count - 1; i >= 0; --i)
            {
                // A target whose cell is already empty is taken at once through JerryGetItem,
                // without moving Jerry, and the scan goes on.
                if(null == BlockList_[JerryTargetItemList_[i]])
                {
                    //ブロックが掘られていたら認識した扱いにして終わる
                    JerryItemTarget_ = JerryTargetItemList_[i];
                    JerryGetItem();
                }
                else
                {
                    Vector3 p = BlockList_[JerryTargetItemList_[i]].transform.position;
                    // A target counts as found once its block's world-space y is above 0.9. Only
                    // the first such target in the backward scan is taken.
                    if (0.9f < p.y)
                    {//見つけた
                        JerryActionPhase_ = 1;
                        JerryItemTarget_ = JerryTargetItemList_[i];
                        // Removing the target stops it from being chosen again. The path then runs
                        // from Jerry's current cell to the target cell.
                        JerryTargetItemList_.Remove(JerryTargetItemList_[i]);

                        //移動経路
                        Int32 s = CharaPos_to_Idx(getChildObject((int)eObject.JERRY_S));
                        JerryMoveIdx_ = RootSearch_.SearchStart(s, JerryItemTarget_);
                        return true;
                    }
                }
            }
            return false;
        }

        //--------------------------------------------------
        // <summary>
        // JerryGetItem
        // ジェリアマウスマウスのアイテム取得処理
        // </summary>
        //--------------------------------------------------
        private void JerryGetItem()
        {
            //ハンマー系のアイテム
            for (int i = 0; i < HitGimmickList_.Count; ++i)
            {
                // Hammer-type gimmicks are checked first. The first one at the target index is
                // taken, and the method returns, so a treasure at the same index is not processed
                // in the same call.
                if (HitGimmickList_[i].idx == JerryItemTarget_)
                {
                    // The popup x position is the item's local x minus T_CharaTopOffsetX.
                    JerryGetItemInfoList_.Add(new JerryGetItemInfo(
                                getChildObject((int)eObject.COCKPIT_TOP), getChildObject((int)eObject.JERRY_ITEM_INFO_ROOT), HitGimmickList_[i].Image,
                                HitGimmickList_[i].Obj.transform.localPosition.x - T_CharaTopOffsetX
                                )
                            );

                    GetGimmickItem(JerryItemTarget_);

                    //ジェリーマウス操作説明
                    if (!TutorialManager.IsSee(eTutorialLabel.MAIN_GAME_JerryCollect_01) && CurrentStage_ != 1)
                    {
                        // The tutorial flag is raised only when that tutorial has not been seen
                        // yet and the current stage is not 1.
                        IsGetJerryItem_ = true;
                    }
                    return;
                }
            }

            //宝箱
            for (int i = 0; i < TreasureList_.Count; ++i)
            {
                // Only treasures still in the BEGIN phase can be taken. Their normal treasure
                // handling runs through TreasureProcMain.
                if (TreasureList_[i].phase_ == TreasureInfo.ePhase.BEGIN
                        && TreasureList_[i].idx_ == JerryItemTarget_)
                {
                    JerryGetItemInfoList_.Add(new JerryGetItemInfo(
                                getChildObject((int)eObject.COCKPIT_TOP), getChildObject((int)eObject.JERRY_ITEM_INFO_ROOT), TreasureList_[i].sprt_,
                                TreasureList_[i].treasure_.transform.localPosition.x - T_CharaTopOffsetX
                                )
                            );

                    TreasureProcMain(i);
                    return;
                }
            }
        }

        //--------------------------------------------------
        // <summary>
        // JerryTargetItemRemove
        // ジェリアマウスマウスのアイテムターゲット削除処理
        // </summary>
        //--------------------------------------------------
        private void JerryTargetItemRemove(Int32 idx)
        {
            // Only the first matching entry is removed, so a duplicate index would stay in the
            // list. An index that is absent is ignored.
            if (JerryTargetItemList_.Contains(idx))
            {
                JerryTargetItemList_.Remove(idx);
            }
        }

        //ウィールドの質問文
        private void DrawQuestion()
        {
            // Outside the Kids world the label is left alone. Inside it, the label shows question
            // CurrentQuestion_, or a fixed clear text once every quiz entry has been passed.
            if(UserInfo.PlayWorldType == WorldInfo.eWorldType.Kids){
                if(CurrentQuestion_ < StageParam_.QuizList.Length){
                    QuestionLabel_.text = StageParam_.QuizList[CurrentQuestion_].Question_;
                }else{
                    QuestionLabel_.text = "クリア";
                }
            }
        }

        //--------------------------------------------------
        //
        // BlockMoveProc()
        // 動くブロック(線路のブロック)の処理
        //
        //--------------------------------------------------
        private void BlockMoveProc()
        {
            // While the character is moving or any bomb is pending, no rail block moves.
            if(CharaPhase_ == eCharaPhase.MOVE || BomList_.Count > 0)
            {
                return;
            }

            for (int i = MoveBlockList_.Count - 1; i >= 0; --i)
            {
                int idx = MoveBlockList_[i].idx;
                // A block with no cell (-1), in the first row, or under a row already removed from
                // the top of the board does not move.
                if (idx < BlockColumn_ || null == BlockList_[idx - BlockColumn_])
                {
                    continue;
                }
                if (idx < 0)
                {
                    continue;
                }
                // Only blocks whose world-space y lies between -2 and 2 are moved. Blocks outside
                // that band keep their position until they scroll into it.
                if (-2 > MoveBlockList_[i].blockObj.transform.position.y || 2 < MoveBlockList_[i].blockObj.transform.position.y)
                {
                    continue;
                }
                RailGimmick.eDirection dir = MoveBlockList_[i].dir;
                // The character's cell, found through child object 6 in the Puzzle scene and 8
                // otherwise, acts as an obstacle for the move methods.
                int moveidx = CurrentScene_ == define.eScenes.Puzzle ? 6 : 8;
                Int32 charaIdx = CharaPos_to_Idx(getChildObject(moveidx));

                switch (dir)
                {
                case RailGimmick.eDirection.U:
                    MoveBlockUp(i, charaIdx);
                    break;
                case RailGimmick.eDirection.D:
                    MoveBlockDown(i, charaIdx);
                    break;
                case RailGimmick.eDirection.L:
                    MoveBlockLeft(i, charaIdx);
                    break;
                case RailGimmick.eDirection.R:
                    MoveBlockRight(i, charaIdx);
                    break;
                }

                // Cells are swapped only when the block reached a new cell, or on the first pass
                // for this block. The old cell gets its normal base and mask back and loses its
                // moving-block marker, and BlockCopy then claims the new cell.
                if (idx != MoveBlockList_[i].idx || !MoveBlockList_[i].Initialized)
                {//移動したブロックが移動前に居たブロックから移動したか
                    MoveBlockList_[i].Initialized = true;
                    if (idx >= 0)
                    {//移動前が有効なブロックだったら移動前に表示する
                        // The moving block's object in the old cell is hidden, and that cell's own
                        // base and mask images are shown again.
                        BlockList_[idx].SetActive(false);
                        ((Transform)StageParam_.BlockList[idx].baseTransform).gameObject.SetActive(true);
                        ((Transform)StageParam_.BlockList[idx].maskTransform).gameObject.SetActive(true);//マスクも表示
                        StageParam_.BlockList[idx].moveBlockIdx = -1;
                    }
                    idx = MoveBlockList_[i].idx;
                    // idx now holds the block's new cell, which receives the moving block's copied
                    // parameters.
                    BlockCopy(i, idx);
                }
            }
        }

        //--------------------------------------------------
        //
        // MoveBlockUp()
        //
        // 動くブロックを上に移動させる
        //
        //--------------------------------------------------
        private void MoveBlockUp(Int32 moveBlockIdx, Int32 charaIdx)
        {
            // The step is BlockSize_ * MoveRate * deltaTime. Example: BlockSize_ 100, MoveRate 2
            // and deltaTime 0.02 give 4 units. If a frame would move more than half a block, the
            // step is set to BlockSize_ - 1.
            float speed = BlockSize_ * MoveBlockList_[moveBlockIdx].MoveRate * Time.deltaTime;
            if (speed > BlockSize_ / 2)
            {
                speed = BlockSize_ - 1;
            }
            Int32 nowidx = MoveBlockList_[moveBlockIdx].idx;

            Vector3 nowpos = MoveBlockList_[moveBlockIdx].blockObj.transform.localPosition;
            nowpos.y += speed;
            // Two probes, inset by 8 from half a block, sample the cells that the leading and
            // trailing edges overlap after the step. Moving up lowers the index by BlockColumn_.
            Vector3 hitupos = nowpos;
            hitupos.y += BlockSize_ / 2 - 8;
            Vector3 hitdownpos = nowpos;
            hitdownpos.y -= BlockSize_ / 2 - 8;

            Int32 hitupidx = Pos_to_Idx(hitupos);
            Int32 hitdownidx = Pos_to_Idx(hitdownpos);
            Int32 nowposidx = Pos_to_Idx(nowpos);

            bool moveend = false;
            // The move stops when the leading edge has crossed into a different cell that holds an
            // active block, or into the character's cell.
            if ((nowposidx != hitupidx &&
                        null != BlockList_[hitupidx] &&
                        BlockList_[hitupidx].activeSelf)
               || (nowposidx != hitupidx && charaIdx == hitupidx) //キャラに当たったら
               ){
                moveend = true;
            }
            // When the whole block sits inside one cell, the move also stops if the cell above
            // holds an active block.
            if (hitupidx == nowposidx &&
                    nowposidx == hitdownidx &&
                    null != BlockList_[nowposidx - BlockColumn_] &&
                    BlockList_[nowposidx - BlockColumn_].activeSelf)
            {
                moveend = true;
            }


            // The move also stops when the leading edge leaves the rail.
            if (!RailList_.ContainsKey(hitupidx)) {
                moveend = true;
            }
            // On a stop, the block snaps back to the position of the cell it started this frame
            // in, and the rail value of that cell picks the new direction. Any other value keeps
            // the current direction.
            if (moveend)
            {//移動終了
                if (null != BlockList_[nowidx])
                {
                    MoveBlockList_[moveBlockIdx].blockObj.transform.localPosition = BlockList_[nowidx].transform.localPosition;
                    switch (RailList_[nowidx])
                    {
                    case 6:
                        MoveBlockList_[moveBlockIdx].dir = RailGimmick.eDirection.L;
                        break;
                    case 5:
                        MoveBlockList_[moveBlockIdx].dir = RailGimmick.eDirection.R;
                        break;
                    case 1:
                        MoveBlockList_[moveBlockIdx].dir = RailGimmick.eDirection.D;
                        break;
                    }
                }
            }
            else
            {
                MoveBlockList_[moveBlockIdx].blockObj.transform.localPosition = nowpos;
            }
            // The cell index is recomputed from the final position, so BlockMoveProc can see
            // whether the block changed cells.
            MoveBlockList_[moveBlockIdx].idx = Pos_to_Idx(MoveBlockList_[moveBlockIdx].blockObj.transform.localPosition);
        }

        //--------------------------------------------------
        //
        // MoveBlockDown()
        //
        // 動くブロックを下に移動させる
        //
        //--------------------------------------------------
        private void MoveBlockDown(Int32 moveBlockIdx, Int32 charaIdx)
        {
            // Same step size and cap as MoveBlockUp.
            float speed = BlockSize_ * MoveBlockList_[moveBlockIdx].MoveRate * Time.deltaTime;
            if (speed > BlockSize_ / 2)
            {
                speed = BlockSize_ - 1;
            }
            Int32 nowidx = MoveBlockList_[moveBlockIdx].idx;

            Vector3 nowpos = MoveBlockList_[moveBlockIdx].blockObj.transform.localPosition;
            nowpos.y -= speed;
            // Moving down raises the index by BlockColumn_, so the trailing-edge probe below is
            // the one tested for collisions.
            Vector3 hitupos = nowpos;
            hitupos.y += BlockSize_ / 2 - 8;
            Vector3 hitdownpos = nowpos;
            hitdownpos.y -= BlockSize_ / 2 - 8;

            Int32 hitupidx = Pos_to_Idx(hitupos);
            Int32 hitdownidx = Pos_to_Idx(hitdownpos);
            Int32 nowposidx = Pos_to_Idx(nowpos);

            bool moveend = false;
            // The move stops when the lower edge enters a different cell that holds an active
            // block or the character.
            if ((nowposidx != hitdownidx &&
                        null != BlockList_[hitdownidx] &&
                        BlockList_[hitdownidx].activeSelf)
               || (nowposidx != hitdownidx && charaIdx == hitdownidx) //キャラに当たったら
               ){
                moveend = true;
            }
            // When the block sits fully inside one cell, the move stops if the cell below holds an
            // active block.
            if (hitupidx == nowposidx
                    && nowposidx == hitdownidx
                    && null != BlockList_[nowposidx + BlockColumn_]
                    && BlockList_[nowposidx + BlockColumn_].activeSelf)
            {
                moveend = true;
            }

            // Leaving the rail with the lower edge also stops the move.
            if (!RailList_.ContainsKey(hitdownidx)) {
                moveend = true;
            }

            // On a stop, the block snaps to its starting cell, and that cell's rail value may turn
            // it left, right or up.
            if (moveend)
            {//移動終了
                if (null != BlockList_[nowidx])
                {
                    MoveBlockList_[moveBlockIdx].blockObj.transform.localPosition = BlockList_[nowidx].transform.localPosition;
                    switch (RailList_[nowidx])
                    {
                    case 4:
                        MoveBlockList_[moveBlockIdx].dir = RailGimmick.eDirection.L;
                        break;
                    case 3:
                        MoveBlockList_[moveBlockIdx].dir = RailGimmick.eDirection.R;
                        break;
                    case 1:
                        MoveBlockList_[moveBlockIdx].dir = RailGimmick.eDirection.U;
                        break;
                    }
                }
            }
            else
            {
                MoveBlockList_[moveBlockIdx].blockObj.transform.localPosition = nowpos;
            }
            // The index is recomputed from the final position, as in MoveBlockUp.
            MoveBlockList_[moveBlockIdx].idx = Pos_to_Idx(MoveBlockList_[moveBlockIdx].blockObj.transform.localPosition);
        }

        //--------------------------------------------------
        //
        // MoveBlockLeft()
        //
        // 動くブロックを左に移動させる
        //
        //--------------------------------------------------
        private void MoveBlockLeft(Int32 moveBlockIdx, Int32 charaIdx)
        {
            // Same step size and cap as MoveBlockUp.
            float speed = BlockSize_ * MoveBlockList_[moveBlockIdx].MoveRate * Time.deltaTime;
            if (speed > BlockSize_ / 2)
            {
                speed = BlockSize_ - 1;
            }
            Int32 nowidx = MoveBlockList_[moveBlockIdx].idx;

            Vector3 nowpos = MoveBlockList_[moveBlockIdx].blockObj.transform.localPosition;
            nowpos.x -= speed;
            // Moving left lowers the index by 1, so the probe on the left side is the leading
            // edge.
            Vector3 hitleftpos = nowpos;
            hitleftpos.x -= BlockSize_ / 2 - 8;
            Vector3 hitrightpos = nowpos;
            hitrightpos.x += BlockSize_ / 2 - 8;

            Int32 hitleftidx = Pos_to_Idx(hitleftpos);
            Int32 hitrightidx = Pos_to_Idx(hitrightpos);
            Int32 nowposidx = Pos_to_Idx(nowpos);

            bool moveend = false;
            // Besides hitting an active block or the character, the move stops when the block sits
            // in column 0, or when the left probe has wrapped into the last column, which means
            // the previous row.
            if (((nowposidx == hitrightidx) && (nowposidx % BlockColumn_ == 0)) ||
                    ((nowposidx != hitleftidx && null != BlockList_[hitleftidx] && BlockList_[hitleftidx].activeSelf) || (nowposidx != hitleftidx && charaIdx == hitleftidx) || nowposidx != hitrightidx && hitleftidx % BlockColumn_ == BlockColumn_ - 1)
               )
            {
                moveend = true;
            }
            // When the block sits fully inside one cell, the move stops if the cell to its left
            // holds an active block.
            if (hitleftidx == nowposidx &&
                    nowposidx == hitrightidx &&
                    null != BlockList_[nowposidx - 1] &&
                    BlockList_[nowposidx - 1].activeSelf)
            {
                moveend = true;
            }

            // Leaving the rail with the left edge also stops the move.
            if (!RailList_.ContainsKey(hitleftidx)) {
                moveend = true;
            }

            // On a stop, the block snaps to its starting cell, and that cell's rail value may turn
            // it down, right or up.
            if (moveend)
            {//移動終了
                if (null != BlockList_[nowidx])
                {
                    MoveBlockList_[moveBlockIdx].blockObj.transform.localPosition = BlockList_[nowidx].transform.localPosition;
                    switch (RailList_[nowidx])
                    {
                    case 5:
                        MoveBlockList_[moveBlockIdx].dir = RailGimmick.eDirection.D;
                        break;
                    case 2:
                        MoveBlockList_[moveBlockIdx].dir = RailGimmick.eDirection.R;
                        break;
                    case 3:
                        MoveBlockList_[moveBlockIdx].dir = RailGimmick.eDirection.U;
                        break;
                    }
                }
            }
            else
            {
                MoveBlockList_[moveBlockIdx].blockObj.transform.localPosition = nowpos;
            }
            // The index is recomputed from the final position, as in the other move methods.
            MoveBlockList_[moveBlockIdx].idx = Pos_to_Idx(MoveBlockList_[moveBlockIdx].blockObj.transform.localPosition);
        }

        //--------------------------------------------------
        //
        // MoveBlockRight ()
        //
        // 動くブロックを右に移動させる
        //
        //--------------------------------------------------
        private void MoveBlockRight(Int32 moveBlockIdx, Int32 charaIdx)
        {
            // Same step size and cap as MoveBlockUp.
            float speed = BlockSize_ * MoveBlockList_[moveBlockIdx].MoveRate * Time.deltaTime;
            if (speed > BlockSize_ / 2)
            {
                speed = BlockSize_ - 1;
            }
            Int32 nowidx = MoveBlockList_[moveBlockIdx].idx;

            // Moving right raises the index by 1, so the probe on the right side is the leading
            // edge.
            Vector3 nowpos = MoveBlockList_[moveBlockIdx].blockObj.transform.localPosition;
            nowpos.x += speed;
            Vector3 hitleftpos = nowpos;
            hitleftpos.x -= BlockSize_ / 2 - 8;
            Vector3 hitrightpos = nowpos;
            hitrightpos.x += BlockSize_ / 2 - 8;

            Int32 hitleftidx = Pos_to_Idx(hitleftpos);
            Int32 hitrightidx = Pos_to_Idx(hitrightpos);
            Int32 nowposidx = Pos_to_Idx(nowpos);

            bool moveend = false;
            // The move stops in the last column, or when the right probe has wrapped into column
            // 0, which means the next row. It also stops on an active block or the character.
            if (((nowposidx == hitleftidx) && (nowposidx % BlockColumn_ == BlockColumn_ - 1)) ||
                    ((nowposidx != hitrightidx && null != BlockList_[hitrightidx] && BlockList_[hitrightidx].activeSelf) ||
                     (nowposidx != hitrightidx && charaIdx == hitrightidx) || nowposidx != hitleftidx && hitrightidx % BlockColumn_ == 0)
               )
            {
                moveend = true;
            }
            // When the block sits fully inside one cell, the move stops if the cell to its right
            // holds an active block.
            if (hitleftidx == nowposidx &&
                    nowposidx == hitrightidx &&
                    null != BlockList_[nowposidx + 1] &&
                    BlockList_[nowposidx + 1].activeSelf)
            {
                moveend = true;
            }

            // Leaving the rail with the right edge also stops the move.
            if (!RailList_.ContainsKey(hitrightidx)) {
                moveend = true;
            }

            if (moveend)
            {//移動終了
                if (null != BlockList_[nowidx])
                {
                    MoveBlockList_[moveBlockIdx].blockObj.transform.localPosition = BlockList_[nowidx].transform.localPosition;
                    // Only this direction checks that the start cell is a rail key before reading
                    // its value. The values then may turn the block down, left or up.
                    if (RailList_.ContainsKey(nowidx))
                    {
                        switch (RailList_[nowidx])
                        {
                        case 6:
                            MoveBlockList_[moveBlockIdx].dir = RailGimmick.eDirection.D;
                            break;
                        case 2:
                            MoveBlockList_[moveBlockIdx].dir = RailGimmick.eDirection.L;
                            break;
                        case 4:
                            MoveBlockList_[moveBlockIdx].dir = RailGimmick.eDirection.U;
                            break;
                        }
                    }
                }
            }
            else
            {
                MoveBlockList_[moveBlockIdx].blockObj.transform.localPosition = nowpos;
            }
            // The index is recomputed from the final position, as in the other move methods.
            MoveBlockList_[moveBlockIdx].idx = Pos_to_Idx(MoveBlockList_[moveBlockIdx].blockObj.transform.localPosition);
        }

        //--------------------------------------------------
        //
        // AttachBlockIdx(RailGimmick moveBlock, int cidx, int idx1, int idx2)
        //
        // 動くブロックに隣り合ったブロックがくっつくギミックのイメージ処理
        // 
        //--------------------------------------------------
        private void AttachBlockIdx(RailGimmick moveBlock, Int32 cidx, Int32 idx1, Int32 idx2)
        {
            // attach holds the two cells currently stuck to the moving block. Old cells that are
            // not in the new pair are restored, and the new pair is attached. All of this happens
            // only when attach1 is 0 or more.
            int attach1 = moveBlock.attach[0];
            int attach2 = moveBlock.attach[1];

            if (attach1 >= 0)
            {//くっついてるブロックが画面内にある場合
                if (attach1 != idx1 && attach1 != idx2)
                {
                    AttachMoveBlock(attach1, false);
                }
                if (attach2 != idx1 && attach2 != idx2)
                {
                    AttachMoveBlock(attach2, false);
                }
                AttachMoveBlock(idx1, true);
                AttachMoveBlock(idx2, true);
            }

            // The new pair is always recorded, even when the restore step above was skipped.
            moveBlock.attach[0] = idx1;
            moveBlock.attach[1] = idx2;
        }
        //--------------------------------------------------
        //
        // AttachMoveBlock(int idx, bool sw)
        //
        // 動くブロックに隣り合ったブロックがくっつくギミックのイメージ処理の詳細処理
        //
        //--------------------------------------------------
        private void AttachMoveBlock(Int32 idx, bool sw)
        {
            if (null != BlockList_[idx])
            {
                // sw true turns on the cell's BlockList_ object and scales its base image to zero.
                // sw false turns that object off and restores the base image to full scale.
                BlockList_[idx].SetActive(sw);
                Vector3 def = Vector3.zero;
                if (!sw)
                {
                    def = Vector3.one;
                }
                StageParam_.BlockList[idx].baseTransform.localScale = def;
            }
        }
        //--------------------------------------------------
        //BlockCopy(int moveBlockIdx, int dest )
        // moveBlockIdx::動くブロックのリストIndex(移動情報を持っている方のindex)
        // dest::コピー先のブロックリストIndex
        //--------------------------------------------------
        private void BlockCopy(int moveBlockIdx, int dest) {
            // A cell is claimed only when both of its entries exist and no moving block is
            // registered there yet (moveBlockIdx below 0), so two moving blocks never share a
            // cell's parameters.
            if (null != BlockList_[dest] && null != StageParam_.BlockList[dest] && StageParam_.BlockList[dest].moveBlockIdx < 0) {
                // The values come from the reserve entry at SourceIdx, so a moving block carries
                // the same colour, hardness, gimmick and other settings into every cell it passes
                // through.
                var source = MoveBlockList_[moveBlockIdx].SourceIdx;
                var param = StageParam_.BlockList[dest];

                param.chain_off = StageParam_.BlockReserve[source].chain_off;
                param.color = StageParam_.BlockReserve[source].color;
                param.defHardness = StageParam_.BlockReserve[source].defHardness;
                param.DigCount = StageParam_.BlockReserve[source].DigCount;
                param.gimmick = StageParam_.BlockReserve[source].gimmick;
                param.group = StageParam_.BlockReserve[source].group;
                param.hardness = StageParam_.BlockReserve[source].hardness;
                param.hidden_box = StageParam_.BlockReserve[source].hidden_box;
                param.JerryIn = StageParam_.BlockReserve[source].JerryIn;
                param.Motif = StageParam_.BlockReserve[source].Motif;
                param.Param = StageParam_.BlockReserve[source].Param;
                param.type = StageParam_.BlockReserve[source].type;

                // InitDigCount is taken from the reserve's DigCount before ResetDig runs on the
                // copied values.
                param.InitDigCount = StageParam_.BlockReserve[source].DigCount;
                param.ResetDig();

                // The cell now shows the moving block's object, while the cell's own base and mask
                // images are hidden.
                BlockList_[dest].SetActive(true);
                ((Transform)param.baseTransform).gameObject.SetActive(false);
                ((Transform)param.maskTransform).gameObject.SetActive(false);
                // Marks the cell as owned by this moving block. BlockMoveProc sets the marker back
                // to -1 when the block leaves the cell.
                param.moveBlockIdx = moveBlockIdx;
            }
        }
    }
}
