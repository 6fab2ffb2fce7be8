/*
 * Drives the on-grid movement and animation of the two player characters, converts between grid
 * cell indices and local positions, and handles the buttons of the continue dialog. A route of
 * block indices is stored in MainCharaMoveIdx_ (or JerryMoveIdx_ for Jerry in the Puzzle scene).
 * CharacterMoveMain checks it each time it runs, and whenever the position tween has finished, a
 * MoveEnd method starts a tween to the next cell and picks a motion from the direction of travel.
 * Motions go through AnimChange, which swaps the active sprite-set child and keeps its Animator in
 * animatorTom_ or animatorJerry_. Many branches depend on whether CurrentScene_ is the Puzzle
 * scene or another scene, and on the shared flags isTomMove_ and CharaPhase_.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


namespace PuzzleGame
{
    public partial class ScenePuzzle : ManageObject
    {
        /// <summary>
        /// Sets Jerry's idle animation for the current scene, unless that animation is already
        /// showing. Outside the Puzzle scene it also waits until isTomMove_ is clear before
        /// switching, and it always sets the move tween to play only once.
        /// </summary>
        private void JerryWaitMotion()
        {
            if (this.CurrentScene_ == define.eScenes.Puzzle)
            {
                if (!(((UnityEngine.Object)this.currentJerry_).name == "ch_j000_set"))
                    this.AnimChange("j000");
            }
            else
            {
                // The sound call with NONE comes before the animation change, for the large Jerry
                // object.
                if (!(((UnityEngine.Object)this.currentJerry_).name == "ch_js000_set") && !this.isTomMove_)
                {
                    this.MoveSe(ScenePuzzle.eObject.JERRY_L, SoundManager.eSe.NONE);
                    this.AnimChange("js000");
                }
                this.JerryMoveTween_.style = UITweener.Style.Once;
            }
        }

        /// <summary>
        /// Walking left uses the same sprite sets as walking right, mirrored. JERRY_S is the Jerry
        /// object checked in the Puzzle scene and JERRY_L in other scenes. If something is under
        /// Jerry's cell the walk set is used, otherwise the rise set with its own sound.
        /// </summary>
        private void JerryLeftMoveMotion()
        {
            this.JerryMoveTween_.style = UITweener.Style.Once;
            ScenePuzzle.eObject object_Idx = this.CurrentScene_ == define.eScenes.Puzzle ? ScenePuzzle.eObject.JERRY_S : ScenePuzzle.eObject.JERRY_L;
            if (this.CheckCharacterUnderBlock(this.getChildObject((int)object_Idx)))
            {
                // Returning when the set is already active keeps a multi-step walk from restarting
                // the animation or replaying the sound on every cell.
                if (((UnityEngine.Object)this.currentJerry_).name == "ch_j001_set")
                    return;
                this.AnimChange("j001", UIBasicSprite.Flip.Horizontally);
                this.MoveSe(object_Idx, SoundManager.eSe.JRY_MOVE);
            }
            else
            {
                if (((UnityEngine.Object)this.currentJerry_).name == "ch_j006_set")
                    return;
                this.AnimChange("j006", UIBasicSprite.Flip.Horizontally);
                this.MoveSe(object_Idx, SoundManager.eSe.JRY_RISE1);
            }
        }

        /// <summary>
        /// Mirror of JerryLeftMoveMotion with no flip. Support under Jerry picks "j001" and the
        /// move sound, no support picks "j006" and the first rise sound.
        /// </summary>
        private void JerryRightMoveMotion()
        {
            this.JerryMoveTween_.style = UITweener.Style.Once;
            ScenePuzzle.eObject object_Idx = this.CurrentScene_ == define.eScenes.Puzzle ? ScenePuzzle.eObject.JERRY_S : ScenePuzzle.eObject.JERRY_L;
            if (this.CheckCharacterUnderBlock(this.getChildObject((int)object_Idx)))
            {
                if (((UnityEngine.Object)this.currentJerry_).name == "ch_j001_set")
                    return;
                this.AnimChange("j001", UIBasicSprite.Flip.Nothing);
                this.MoveSe(object_Idx, SoundManager.eSe.JRY_MOVE);
            }
            else
            {
                if (((UnityEngine.Object)this.currentJerry_).name == "ch_j006_set")
                    return;
                this.AnimChange("j006", UIBasicSprite.Flip.Nothing);
                this.MoveSe(object_Idx, SoundManager.eSe.JRY_RISE1);
            }
        }

        /// <summary>
        /// Called when a route step raises Jerry's y. The early return on an already active
        /// "ch_j005_set" skips both the restart and the sound.
        /// </summary>
        private void JerryUpMoveMotion()
        {
            this.JerryMoveTween_.style = UITweener.Style.Once;
            ScenePuzzle.eObject object_Idx = this.CurrentScene_ == define.eScenes.Puzzle ? ScenePuzzle.eObject.JERRY_S : ScenePuzzle.eObject.JERRY_L;
            if (((UnityEngine.Object)this.currentJerry_).name == "ch_j005_set")
                return;
            this.AnimChange("j005");
            this.MoveSe(object_Idx, SoundManager.eSe.JRY_RISE2);
        }

        /// <summary>
        /// Called when a route step lowers Jerry's y. It plays "j003" with the fall sound, once per
        /// change of animation.
        /// </summary>
        private void JerryDownMoveMotion()
        {
            this.JerryMoveTween_.style = UITweener.Style.Once;
            ScenePuzzle.eObject object_Idx = this.CurrentScene_ == define.eScenes.Puzzle ? ScenePuzzle.eObject.JERRY_S : ScenePuzzle.eObject.JERRY_L;
            if (((UnityEngine.Object)this.currentJerry_).name == "ch_j003_set")
                return;
            this.AnimChange("j003");
            this.MoveSe(object_Idx, SoundManager.eSe.JRY_FALL);
        }

        /// <summary>
        /// The dig motions test only JERRY_L, so they serve the non-Puzzle scene, where
        /// SetDigAnimation sends dig input to Jerry. A side dig with support below uses "js100",
        /// without support "js110", and the left version differs only by a horizontal flip.
        /// </summary>
        private void JerryRightDigMotion()
        {
            if (this.CheckCharacterUnderBlock(this.getChildObject((int)ScenePuzzle.eObject.JERRY_L)))
            {
                if (((UnityEngine.Object)this.currentJerry_).name == "ch_js100_set")
                    return;
                this.AnimChange("js100", UIBasicSprite.Flip.Nothing);
            }
            else
            {
                if (((UnityEngine.Object)this.currentJerry_).name == "ch_js110_set")
                    return;
                this.AnimChange("js110", UIBasicSprite.Flip.Nothing);
            }
        }

        private void JerryLeftDigMotion()
        {
            if (this.CheckCharacterUnderBlock(this.getChildObject((int)ScenePuzzle.eObject.JERRY_L)))
            {
                if (((UnityEngine.Object)this.currentJerry_).name == "ch_js100_set")
                    return;
                this.AnimChange("js100", UIBasicSprite.Flip.Horizontally);
            }
            else
            {
                if (((UnityEngine.Object)this.currentJerry_).name == "ch_js110_set")
                    return;
                this.AnimChange("js110", UIBasicSprite.Flip.Horizontally);
            }
        }

        /// <summary>
        /// Digging straight down has one set, "js101", because the block being dug is itself the
        /// support.
        /// </summary>
        private void JerryUnderDigMotion()
        {
            if (((UnityEngine.Object)this.currentJerry_).name == "ch_js101_set")
                return;
            this.AnimChange("js101");
        }

        /// <summary>
        /// An upward dig chooses "js102" when something is below Jerry and "js111" when nothing is.
        /// </summary>
        private void JerryUpperDigMotion()
        {
            if (this.CheckCharacterUnderBlock(this.getChildObject((int)ScenePuzzle.eObject.JERRY_L)))
            {
                if (((UnityEngine.Object)this.currentJerry_).name == "ch_js102_set")
                    return;
                this.AnimChange("js102");
            }
            else
            {
                if (((UnityEngine.Object)this.currentJerry_).name == "ch_js111_set")
                    return;
                this.AnimChange("js111");
            }
        }

        /// <summary>
        /// Tweens JERRY_L sideways over 0.05 s so it stands three quarters of a block short of the
        /// centre of the neighbour cell at charaIdx + adjust. The sign of adjust gives the side.
        /// Example: BlockSize_ 100, adjust +1, neighbour at x 300 gives a target x of 300 - 75 =
        /// 225. With adjust -1 and the neighbour at x 100 the target is 175. Only x changes, y and
        /// z keep the current values.
        /// </summary>
        private void JerrySideDigPosAdjustment(int adjust)
        {
            Vector3 localPosition = this.getChildObject((int)ScenePuzzle.eObject.JERRY_L).transform.localPosition;
            this.JerryMoveTween_.from = localPosition;
            int charaIdx = this.CharaPos_to_Idx(this.getChildObject((int)ScenePuzzle.eObject.JERRY_L));
            localPosition.x = this.BlockList_[charaIdx + adjust].transform.localPosition.x - (float)adjust * (this.BlockSize_ / 4f * 3f);
            this.JerryMoveTween_.to = localPosition;
            this.JerryMoveTween_.duration = 0.05f;
            this.JerryMoveTween_.ResetToBeginning();
            this.JerryMoveTween_.PlayForward();
        }

        /// <summary>
        /// Like the side adjustment but vertical: the cell above is charaIdx - BlockColumn_, and
        /// Jerry's target y is that block's y minus three quarters of BlockSize_. x keeps its
        /// current value and the tween lasts 0.05 s.
        /// </summary>
        private void JerryUpperDigPosAdjustment()
        {
            Vector3 localPosition = this.getChildObject((int)ScenePuzzle.eObject.JERRY_L).transform.localPosition;
            this.JerryMoveTween_.from = localPosition;
            int charaIdx = this.CharaPos_to_Idx(this.getChildObject((int)ScenePuzzle.eObject.JERRY_L));
            localPosition.y = this.BlockList_[charaIdx - this.BlockColumn_].transform.localPosition.y - this.BlockSize_ / 4f * 3f;
            this.JerryMoveTween_.to = localPosition;
            this.JerryMoveTween_.duration = 0.05f;
            this.JerryMoveTween_.ResetToBeginning();
            this.JerryMoveTween_.PlayForward();
        }

        /// <summary>
        /// Finds the landing cell below Jerry and starts a move there. It does nothing while
        /// isTomMove_ is set.
        /// </summary>
        private void JerryFall()
        {
            if (this.isTomMove_)
                return;
            GameObject childObject = this.getChildObject((int)ScenePuzzle.eObject.JERRY_L);
            // Walks down one row per pass, using the fact that idx + BlockColumn_ is the cell
            // below. After the first pass childObject is a block, so the test looks under that
            // block. The loop stops at the first cell with an active block or, in the Puzzle
            // scene, a truck beneath it.
            while (!this.CheckCharacterUnderBlock(childObject))
            {
                int idx = this.CharaPos_to_Idx(childObject);
                childObject = this.BlockList_[idx + this.BlockColumn_];
            }
            // The route search targets the landing block's position. isTomFall_ and CharaPhase_
            // MOVE are set after it, so CharacterMoveMain then follows the new route.
            this.CharacterMoveRootSearch(childObject.transform.localPosition);
            this.isTomFall_ = true;
            this.CharaPhase_ = ScenePuzzle.eCharaPhase.MOVE;
        }

        /// <summary>
        /// Gives the cell index of a character or block from its local position, through
        /// Pos_to_Idx.
        /// </summary>
        private int CharaPos_to_Idx(GameObject CharaObject)
        {
            return this.Pos_to_Idx(CharaObject.transform.localPosition);
        }

        /// <summary>
        /// Row-major index: column + row * BlockColumn_. Example with BlockSize_ 100 and
        /// BlockColumn_ 7: position (230, -230) gives column 2 and row 2, so index 16.
        /// Idx_to_Pos(16) gives back (2, 2).
        /// </summary>
        private int Pos_to_Idx(Vector3 pos)
        {
            return this.IndexX(pos.x, true) + this.IndexY(pos.y, true) * this.BlockColumn_;
        }

        /// <summary>
        /// Rounds x to the nearest column by adding half a block before dividing and then
        /// truncating. Example with BlockSize_ 100: x 230 gives 280 / 100 = 2.8, so column 2. With
        /// bAbs a negative quotient is mirrored rather than clamped: x -160 gives -1.1, then 1.1,
        /// so 1.
        /// </summary>
        private int IndexX(float x, bool bAbs = true)
        {
            float index = (x + this.BlockSize_ / 2f) / this.BlockSize_;
            if (bAbs)
                index = UnityEngine.Mathf.Abs(index);
            return (int)index;
        }

        /// <summary>
        /// Rows grow downward as local y grows more negative, so y is negated after the half-block
        /// shift. Example with BlockSize_ 100: y -230 gives -(-280) / 100 = 2.8, so row 2. y 0
        /// gives -0.5, made 0.5 by Abs, so row 0.
        /// </summary>
        private int IndexY(float y, bool bAbs = true)
        {
            float index = -(y - this.BlockSize_ / 2f) / this.BlockSize_;
            if (bAbs)
                index = UnityEngine.Mathf.Abs(index);
            return (int)index;
        }

        /// <summary>
        /// Inverse of Pos_to_Idx for grid cells: x is the column and y the row. These are grid
        /// coordinates, not positions.
        /// </summary>
        private void Idx_to_Pos(int idx, out int x, out int y)
        {
            x = idx % this.BlockColumn_;
            y = idx / this.BlockColumn_;
        }

        /// <summary>
        /// Tells whether the character is standing on something. In the Puzzle scene the cave check
        /// runs first, and a pending GoJerryStage_ counts as support. Otherwise the answer is
        /// whether the block one row below is active, with a truck at that index also counting in
        /// the Puzzle scene.
        /// </summary>
        private bool CheckCharacterUnderBlock(GameObject CharaObject)
        {
            if (this.CurrentScene_ == define.eScenes.Puzzle)
            {
                this.JerryInProc();
                if (this.GoJerryStage_)
                    return true;
            }
            int charaIdx = this.CharaPos_to_Idx(CharaObject);
            // The cell below is read before the truck check. A missing entry there would fail at
            // the final activeSelf test unless a truck matched first.
            GameObject gameObject = this.BlockList_[charaIdx + this.BlockColumn_];

            if (this.CurrentScene_ == define.eScenes.Puzzle)
            {
                for (int index = 0; index < this.MoveTruck_.Count; ++index)
                {
                    if (this.MoveTruck_[index].Idx == charaIdx + this.BlockColumn_)
                        return true;
                }
            }
            return gameObject.activeSelf;
        }

        /// <summary>
        /// Reacts to cave cells in JerryInList_ whose block has been dug out (block exists but is
        /// inactive). It iterates in reverse order and does nothing in the BonusStage scene.
        /// </summary>
        private void JerryInProc()
        {
            if (this.CurrentScene_ == define.eScenes.BonusStage)
                return;
            for (int index = this.JerryInList_.Count - 1; index >= 0; --index)
            {
                if (!((UnityEngine.Object)this.BlockList_[this.JerryInList_[index].idx] == (UnityEngine.Object)null) && !this.BlockList_[this.JerryInList_[index].idx].activeSelf)
                {
                    // During the JERRY_STAGE_HANDSHAKE phase a cleared cave gets its door closed
                    // once. The isCloseDoor check keeps the return sound from repeating on later
                    // calls.
                    if (this.Phase_ == ScenePuzzle.ePhase.JERRY_STAGE_HANDSHAKE && this.JerryInList_[index].isClear)
                    {
                        if (!this.JerryInList_[index].isCloseDoor())
                        {
                            SystemRoot.SoundManagerScript.SePlay(SoundManager.eSe.RETURN_FROM_BONUS, 1f);
                            this.JerryInList_[index].ClearDoor();
                        }
                    }
                    else if (!this.JerryInList_[index].DoorObject.activeSelf)
                    {
                        SystemRoot.SoundManagerScript.JinglePlay(SoundManager.eJingle.DELIGHT2);
                        this.JerryInList_[index].DoorObject.SetActive(true);
                        if (!TutorialManager.IsSee(eTutorialLabel.MAIN_GAME_JerryStage_Apper_01))
                            this.IsAppearJerryCave_ = true;
                    }
                }
            }
        }

        /// <summary>
        /// Chooses a dig animation from where the last touched block lies relative to the active
        /// character: Tom in the Puzzle scene, JERRY_L elsewhere. Objects whose name lacks
        /// "pz_block" are ignored.
        /// </summary>
        private void SetDigAnimation()
        {
            if ((UnityEngine.Object)this.TouchBlockSave_ == (UnityEngine.Object)null)
                return;
            GameObject touchBlockSave = this.TouchBlockSave_;
            if (((UnityEngine.Object)touchBlockSave).name.IndexOf("pz_block") < 0)
                return;
            int blockIdx = this.Pos_to_Idx(touchBlockSave.transform.localPosition);
            if (this.CurrentScene_ == define.eScenes.Puzzle)
            {
                int charaIdx = this.CharaPos_to_Idx(this.getChildObject((int)ScenePuzzle.eObject.TOM));
                // The tests are ordered left, right, below, above. The ±1 tests compare raw
                // indices only. A block that is not next to the character matches no branch, so no
                // animation changes.
                if (charaIdx - 1 == blockIdx)
                    this.TomLeftDigMotion();
                else if (charaIdx + 1 == blockIdx)
                    this.TomRightDigMotion();
                else if (charaIdx + this.BlockColumn_ == blockIdx)
                    this.TomUnderDigMotion();
                else if (charaIdx - this.BlockColumn_ == blockIdx)
                    this.TomUpperDigMotion();
            }
            else
            {
                int charaIdx = this.CharaPos_to_Idx(this.getChildObject((int)ScenePuzzle.eObject.JERRY_L));
                if (charaIdx - 1 == blockIdx)
                    this.JerryLeftDigMotion();
                else if (charaIdx + 1 == blockIdx)
                    this.JerryRightDigMotion();
                else if (charaIdx + this.BlockColumn_ == blockIdx)
                    this.JerryUnderDigMotion();
                else if (charaIdx - this.BlockColumn_ == blockIdx)
                    this.JerryUpperDigMotion();
            }
            // Runs whenever a block was touched, even if no dig motion was chosen.
            this.isTomMove_ = false;
        }

        /// <summary>
        /// Moves the main character one step each time it runs. With targets present it stops the
        /// route once the character's cell equals any target. Otherwise it advances the route once
        /// the current position tween has finished.
        /// </summary>
        private void CharacterMoveMain()
        {
            if (this.MoveTargetList_.Count > 0)
            {
                int idx = this.CurrentScene_ == define.eScenes.Puzzle ? (int)ScenePuzzle.eObject.TOM : (int)ScenePuzzle.eObject.JERRY_L;
                int characterMovedIdx = this.CharaPos_to_Idx(this.getChildObject(idx));
                for (int index = 0; index < this.MoveTargetList_.Count; ++index)
                {
                    // Clearing both lists here also ends the loop, because Count becomes 0. The
                    // phase goes to IDLE when bPeriodTouchBlock is set, otherwise WAIT.
                    if (this.MoveTargetList_[index].Idx == characterMovedIdx)
                    {
                        this.MainCharaMoveIdx_.Clear();
                        this.MoveTargetList_.Clear();
                        this.CharaPhase_ = this.bPeriodTouchBlock ? ScenePuzzle.eCharaPhase.IDLE : ScenePuzzle.eCharaPhase.WAIT;
                    }
                }
                // A disabled tween means the last step has finished, so the next MoveEnd step can
                // start.
                if (!(this.CurrentScene_ == define.eScenes.Puzzle ? this.TomMoveTween_ : this.JerryMoveTween_).enabled)
                {
                    if (this.CurrentScene_ == define.eScenes.Puzzle)
                        this.TomMoveEnd();
                    else
                        this.JerryMoveEnd();
                }
            }
            else
            {
                TweenPosition tweenPosition = this.CurrentScene_ == define.eScenes.Puzzle ? this.TomMoveTween_ : this.JerryMoveTween_;
                // With one or zero cells left the route is finished: the path is cleared and the
                // phase becomes WAIT. isTomMove_ is released only once the tween has stopped.
                if (this.MainCharaMoveIdx_.Count <= 1)
                {
                    if (!tweenPosition.enabled)
                        this.isTomMove_ = false;
                    this.MainCharaMoveIdx_.Clear();
                    this.CharaPhase_ = ScenePuzzle.eCharaPhase.WAIT;
                }
                else if (!tweenPosition.enabled)
                {
                    if (this.CurrentScene_ == define.eScenes.Puzzle)
                        this.TomMoveEnd();
                    else
                        this.JerryMoveEnd();
                }
            }
        }

        /// <summary>
        /// Starts Tom's next route step. With two or more cells it tweens from path[0] to path[1]
        /// and drops path[0]. With one cell it tweens to that last cell and clears the path. With
        /// none it only releases isTomMove_.
        /// </summary>
        private void TomMoveEnd()
        {
            if (this.MainCharaMoveIdx_.Count >= 2)
            {
                Vector3 localPosition = this.BlockList_[this.MainCharaMoveIdx_[0]].transform.localPosition;
                // Tom is drawn 14 units above the block centre, so both tween endpoints get the
                // same lift.
                localPosition.y += 14f;
                this.TomMoveTween_.from = localPosition;
                localPosition = this.BlockList_[this.MainCharaMoveIdx_[1]].transform.localPosition;
                localPosition.y += 14f;
                this.TomMoveTween_.to = localPosition;
                this.TomMoveTween_.duration = 0.1f;
                this.TomMoveTween_.ResetToBeginning();
                this.TomMoveTween_.PlayForward();
                // Removes by value: the first matching element is removed, which is the head
                // unless the same index appears earlier.
                this.MainCharaMoveIdx_.Remove(this.MainCharaMoveIdx_[0]);
                // Horizontal movement is checked before vertical, so a step that changes both x
                // and y gets a left or right motion. A step with equal endpoints gets no motion
                // change.
                if ((double)this.TomMoveTween_.from.x < (double)this.TomMoveTween_.to.x)
                    this.TomRightMoveMotion();
                else if ((double)this.TomMoveTween_.from.x > (double)this.TomMoveTween_.to.x)
                    this.TomLeftMoveMotion();
                else if ((double)this.TomMoveTween_.from.y < (double)this.TomMoveTween_.to.y)
                    this.TomUpMoveMotion();
                else if ((double)this.TomMoveTween_.from.y > (double)this.TomMoveTween_.to.y)
                    this.TomDownMoveMotion();
                int idx = this.CurrentScene_ == define.eScenes.Puzzle ? (int)ScenePuzzle.eObject.TOM : (int)ScenePuzzle.eObject.JERRY_L;
                int charaIdx = this.CharaPos_to_Idx(this.getChildObject(idx));

                // Collects any item at the cell the character reports right after the tween was
                // started.
                this.GetGimmickItem(charaIdx);
            }
            else if (this.MainCharaMoveIdx_.Count > 0)
            {
                Vector3 localPosition = this.BlockList_[this.MainCharaMoveIdx_[0]].transform.localPosition;
                localPosition.y += 14f;
                // Only the end point is set here, so the start is whatever TomMoveTween_.from held
                // from the previous step.
                this.TomMoveTween_.to = localPosition;
                this.TomMoveTween_.duration = 0.1f;
                this.TomMoveTween_.ResetToBeginning();
                this.TomMoveTween_.PlayForward();
                this.MainCharaMoveIdx_.Clear();
                if ((double)this.TomMoveTween_.from.x < (double)this.TomMoveTween_.to.x)
                    this.TomRightMoveMotion();
                else if ((double)this.TomMoveTween_.from.x > (double)this.TomMoveTween_.to.x)
                    this.TomLeftMoveMotion();
                else if ((double)this.TomMoveTween_.from.y < (double)this.TomMoveTween_.to.y)
                    this.TomUpMoveMotion();
                else if ((double)this.TomMoveTween_.from.y > (double)this.TomMoveTween_.to.y)
                    this.TomDownMoveMotion();
                int idx = this.CurrentScene_ == define.eScenes.Puzzle ? (int)ScenePuzzle.eObject.TOM : (int)ScenePuzzle.eObject.JERRY_L;
                int charaIdx = this.CharaPos_to_Idx(this.getChildObject(idx));

                this.GetGimmickItem(charaIdx);
            }
            else
            {
                this.isTomMove_ = false;
            }
        }

        /// <summary>
        /// In the Puzzle scene Jerry follows JerryMoveIdx_ through JerryItemGetMoveEnd. Elsewhere
        /// Jerry is the main character and follows MainCharaMoveIdx_. Unlike Tom, a single
        /// remaining cell just ends the move and releases isTomMove_.
        /// </summary>
        private void JerryMoveEnd()
        {
            if (this.CurrentScene_ == define.eScenes.Puzzle)
            {
                this.JerryItemGetMoveEnd();
            }
            else
            {
                if (this.MainCharaMoveIdx_.Count < 2)
                {
                    this.isTomMove_ = false;
                    return;
                }
                // Sets the vertical offset of both tween endpoints from the block centres.
                // Example: a block at y -300 outside the Puzzle scene gives a tween y of -243.
                float yOffset = this.CurrentScene_ == define.eScenes.Puzzle ? -6f : 57f;
                Vector3 localPosition = this.BlockList_[this.MainCharaMoveIdx_[0]].transform.localPosition;
                localPosition.y = localPosition.y + yOffset;
                this.JerryMoveTween_.from = localPosition;
                localPosition = this.BlockList_[this.MainCharaMoveIdx_[1]].transform.localPosition;
                localPosition.y = localPosition.y + yOffset;
                this.JerryMoveTween_.to = localPosition;
                this.JerryMoveTween_.duration = 0.1f;
                this.JerryMoveTween_.ResetToBeginning();
                this.JerryMoveTween_.PlayForward();
                this.MainCharaMoveIdx_.Remove(this.MainCharaMoveIdx_[0]);
                if ((double)this.JerryMoveTween_.from.x < (double)this.JerryMoveTween_.to.x)
                    this.JerryRightMoveMotion();
                else if ((double)this.JerryMoveTween_.from.x > (double)this.JerryMoveTween_.to.x)
                    this.JerryLeftMoveMotion();
                else if ((double)this.JerryMoveTween_.from.y < (double)this.JerryMoveTween_.to.y)
                    this.JerryUpMoveMotion();
                else if ((double)this.JerryMoveTween_.from.y > (double)this.JerryMoveTween_.to.y)
                    this.JerryDownMoveMotion();
            }
        }

        /// <summary>
        /// Advances Jerry along JerryMoveIdx_ in the Puzzle scene and needs at least two cells. If
        /// the first cell's block is gone, the route is searched again instead.
        /// </summary>
        private void JerryItemGetMoveEnd()
        {
            if (this.JerryMoveIdx_.Count < 2)
                return;
            float yOffset = this.CurrentScene_ == define.eScenes.Puzzle ? -6f : 57f;
            if ((UnityEngine.Object)this.BlockList_[this.JerryMoveIdx_[0]] != (UnityEngine.Object)null)
            {
                Vector3 localPosition = this.BlockList_[this.JerryMoveIdx_[0]].transform.localPosition;
                localPosition.y = localPosition.y + yOffset;
                this.JerryMoveTween_.from = localPosition;
                // When the next cell's block is missing the end point falls back to the current
                // cell, so the tween stays in place, no direction test matches, and no motion
                // change is made.
                if ((UnityEngine.Object)this.BlockList_[this.JerryMoveIdx_[1]] != (UnityEngine.Object)null)
                {
                    localPosition = this.BlockList_[this.JerryMoveIdx_[1]].transform.localPosition;
                }
                else
                {
                    localPosition = this.BlockList_[this.JerryMoveIdx_[0]].transform.localPosition;
                }
                localPosition.y = localPosition.y + yOffset;
                this.JerryMoveTween_.to = localPosition;
                this.JerryMoveTween_.duration = 0.1f;
                this.JerryMoveTween_.ResetToBeginning();
                this.JerryMoveTween_.PlayForward();
                this.JerryMoveIdx_.Remove(this.JerryMoveIdx_[0]);
                if ((double)this.JerryMoveTween_.from.x < (double)this.JerryMoveTween_.to.x)
                {
                    this.JerryRightMoveMotion();
                }
                else if ((double)this.JerryMoveTween_.from.x > (double)this.JerryMoveTween_.to.x)
                {
                    this.JerryLeftMoveMotion();
                }
                else if ((double)this.JerryMoveTween_.from.y < (double)this.JerryMoveTween_.to.y)
                {
                    this.JerryUpMoveMotion();
                }
                else if ((double)this.JerryMoveTween_.from.y > (double)this.JerryMoveTween_.to.y)
                {
                    this.JerryDownMoveMotion();
                }
            }
            else
            {
                this.JerryMoveResearch();
            }
        }

        /// <summary>
        /// Rebuilds Jerry's route in the Puzzle scene, ending at Tom's cell and starting from a
        /// cell found by stepping back from it. If a start is found, JERRY_S is placed there.
        /// </summary>
        private void JerryMoveResearch()
        {
            int tomIdx = this.CharaPos_to_Idx(this.getChildObject((int)ScenePuzzle.eObject.TOM));
            int goalIdx = tomIdx;
            int startIdx = tomIdx;
            // Steps the start index back one cell at a time while the block exists and its
            // world-space y is below 0.9. This uses transform.position, unlike the local positions
            // used elsewhere.
            while (startIdx >= 0 && (UnityEngine.Object)this.BlockList_[startIdx] != (UnityEngine.Object)null && this.BlockList_[startIdx].transform.position.y < 0.9f)
                --startIdx;
            do
            {
                // Each attempt first skips back past active blocks. If the search from that start
                // gives an empty route, it moves one more cell back and tries again until a route
                // is found or the index drops below zero.
                while (startIdx >= 0 && (UnityEngine.Object)this.BlockList_[startIdx] != (UnityEngine.Object)null && this.BlockList_[startIdx].activeSelf)
                    --startIdx;
                this.JerryMoveIdx_ = this.RootSearch_.SearchStart(startIdx, goalIdx);
                if (this.JerryMoveIdx_.Count == 0)
                    --startIdx;
            }
            while (this.JerryMoveIdx_.Count == 0 && startIdx >= 0);
            // With no usable start Jerry is not moved and JerryMoveIdx_ keeps the last, empty,
            // search result. With a route, the next JerryItemGetMoveEnd call follows it.
            if (startIdx < 0 || (UnityEngine.Object)this.BlockList_[startIdx] == (UnityEngine.Object)null)
                return;
            this.getChildObject((int)ScenePuzzle.eObject.JERRY_S).transform.localPosition = this.BlockList_[startIdx].transform.localPosition;
        }

        /// <summary>
        /// Restarts a sprite animation with a new frame prefix, loop flag, frame rate and flip.
        /// Leaving the "ch_t007_" prefix on TomAnim_ clears PeriodMotion_ and RepairMotion_ first,
        /// so those states end with the animation.
        /// </summary>
        private void AnimChange(UISpriteAnimation anm, UISprite sprt, string name, bool loop, UIBasicSprite.Flip flip, int frame)
        {
            if ((UnityEngine.Object)anm == (UnityEngine.Object)this.TomAnim_ && anm.namePrefix == "ch_t007_")
            {
                this.PeriodMotion_ = false;
                this.RepairMotion_ = false;
            }
            anm.namePrefix = name;
            anm.loop = loop;
            anm.framesPerSecond = frame;
            anm.ResetToBeginning();
            anm.Play();
            sprt.flip = flip;
        }

        /// <summary>
        /// Same as the overload above but leaves the sprite's flip unchanged.
        /// </summary>
        private void AnimChange(UISpriteAnimation anm, string name, bool loop, int frame)
        {
            if ((UnityEngine.Object)anm == (UnityEngine.Object)this.TomAnim_ && anm.namePrefix == "ch_t007_")
            {
                this.PeriodMotion_ = false;
                this.RepairMotion_ = false;
            }
            anm.namePrefix = name;
            anm.loop = loop;
            anm.framesPerSecond = frame;
            anm.ResetToBeginning();
            anm.Play();
        }

        /// <summary>
        /// Switches the sprite set and then sets the parent's scale to mirror it. Names starting
        /// with "t" scale T_PATTERN. Other names scale J_PATTERN in the Puzzle scene or JS_PATTERN
        /// elsewhere, and JS_PATTERN is kept at four times size. Any flip other than Nothing is
        /// treated as a mirror on x.
        /// </summary>
        private void AnimChange(string name, UIBasicSprite.Flip flip)
        {
            this.AnimChange(name);
            if (flip == UIBasicSprite.Flip.Nothing)
            {
                if (name.Substring(0, 1) == "t")
                {
                    this.getChildObject((int)eObject.T_PATTERN).transform.localScale = Vector3.one;
                }
                else if (this.CurrentScene_ == define.eScenes.Puzzle)
                {
                    this.getChildObject((int)eObject.J_PATTERN).transform.localScale = Vector3.one;
                }
                else
                {
                    Vector3 localScale = Vector3.one * 4f;
                    this.getChildObject((int)eObject.JS_PATTERN).transform.localScale = localScale;
                }
            }
            else
            {
                Vector3 vector3 = Vector3.one;
                vector3.x = -1f;
                if (name.Substring(0, 1) == "t")
                {
                    this.getChildObject((int)eObject.T_PATTERN).transform.localScale = vector3;
                }
                else if (this.CurrentScene_ == define.eScenes.Puzzle)
                {
                    this.getChildObject((int)eObject.J_PATTERN).transform.localScale = vector3;
                }
                else
                {
                    // The mirror is multiplied by four together with the size, giving (-4, 4, 4).
                    vector3 *= 4f;
                    this.getChildObject((int)eObject.JS_PATTERN).transform.localScale = vector3;
                }
            }
        }

        /// <summary>
        /// Activates the child named from name and deactivates the previous one, so only one set
        /// per character is visible at a time. It needs at least two characters for the "ch" test,
        /// and the child must exist or .gameObject throws.
        /// </summary>
        private void AnimChange(string name)
        {
            // A name beginning "ch" is already a full child name and is used as given under
            // T_PATTERN.
            if (name.Substring(0, 2) == "ch")
            {
                if ((UnityEngine.Object)this.currentTom_ != (UnityEngine.Object)null)
                    this.currentTom_.SetActive(false);
                this.currentTom_ = this.getChildObject((int)eObject.T_PATTERN).transform.Find(name).gameObject;
                this.currentTom_.SetActive(true);
                this.animatorTom_ = this.currentTom_.GetComponent<Animator>();
            }
            else if (name.Substring(0, 1) == "t")
            {
                // Leaving the "ch_t007_set" object clears the period and repair flags. It also
                // shows the cosplay effect only while CosplayEffectTimer_ is above zero.
                if ((UnityEngine.Object)this.currentTom_ != (UnityEngine.Object)null && ((UnityEngine.Object)this.currentTom_).name == "ch_t007_set")
                {
                    this.PeriodMotion_ = false;
                    this.RepairMotion_ = false;
                    this.SetActiveCosplayEffect((double)this.CosplayEffectTimer_ > 0.0);
                }
                if ((UnityEngine.Object)this.currentTom_ != (UnityEngine.Object)null)
                    this.currentTom_.SetActive(false);
                this.currentTom_ = this.getChildObject((int)eObject.T_PATTERN).transform.Find("ch_" + name + "_set").gameObject;
                this.currentTom_.SetActive(true);
                this.animatorTom_ = this.currentTom_.GetComponent<Animator>();
            }
            else
            {
                if ((UnityEngine.Object)this.currentJerry_ != (UnityEngine.Object)null)
                    this.currentJerry_.SetActive(false);
                // Any name not starting with "c" or "t" is taken as Jerry's and wrapped as "ch_" +
                // name + "_set". The parent is child 10 in the Puzzle scene and child 11
                // elsewhere.
                this.currentJerry_ = this.getChildObject(this.CurrentScene_ == define.eScenes.Puzzle ? 10 : 11).transform.Find("ch_" + name + "_set").gameObject;
                this.currentJerry_.SetActive(true);
                this.animatorJerry_ = this.currentJerry_.GetComponent<Animator>();
            }
        }

        /// <summary>
        /// Does nothing while paused. After a fade-in the continue dialog becomes interactive.
        /// After any other phase it is hidden and play returns to STAGE_LOOP, which is how
        /// GameContinue's DIALOG_FADEOUT ends.
        /// </summary>
        private void ContDialogAnmEnd()
        {
            if (this.Phase_ == ScenePuzzle.ePhase.PAUSE_MENU)
                return;
            if (this.Phase_ == ScenePuzzle.ePhase.DIALOG_FADEIN)
            {
                this.Phase_ = ScenePuzzle.ePhase.DIALOG_CONTINUE;
            }
            else
            {
                this.ContinueDialog_.SetActive(false);
                this.Phase_ = ScenePuzzle.ePhase.STAGE_LOOP;
            }
        }

        /// <summary>
        /// Dispatches on the name of the pressed button, so renaming a button in the scene breaks
        /// its case. Unknown names do nothing.
        /// </summary>
        private void onContButton()
        {
            switch (((UnityEngine.Object)UIButton.current).name)
            {
                case "YesButton":
                    this.PlaySE(SoundManager.eSe.BUTTON_INPUT);
                    this.getChildObject((int)eObject.GEM_SELECT_TOP).SetActive(true);
                    this.GemWindowTween_.PlayForward();
                    this.Phase_ = ScenePuzzle.ePhase.GEM_SELECT;
                    break;
                case "NoButton":
                    this.PlaySE(SoundManager.eSe.BUTTON_CANCEL);
                    // Declining while ContinueCount_ is above zero asks for confirmation first.
                    // With none left it goes straight to the give-up network step.
                    if (this.ContinueCount_ > 0)
                    {
                        this.getChildObject((int)eObject.END_CONFIRMATION_WINDOW).SetActive(true);
                        this.FinalindorsementTween_.PlayForward();
                        this.Phase_ = ScenePuzzle.ePhase.FINALINDORSEMENT;
                        break;
                    }
                    this.Phase_ = ScenePuzzle.ePhase.GIVEUP_NET_INIT;
                    break;
                case "sozaiButton_on":
                    this.PlaySE(SoundManager.eSe.BUTTON_INPUT);
                    // Fills the item board with the items gathered so far and opens the materials
                    // window, then swaps the on and off toggle buttons.
                    this.PauseItemBoard_.CurrentItemList = this.GetItemList_;
                    this.PauseItemBoard_.Init(this.CurrentGold_, 0);
                    this.PauseItemBoard_.On();
                    this.getChildObject((int)eObject.GET_ITEM_WINDOW).SetActive(true);
                    this.MatWindowTween_.PlayForward();
                    this.getChildObject((int)eObject.CONT_ITEM_WINDOW_ON).SetActive(false);
                    this.getChildObject((int)eObject.CONT_ITEM_WINDOW_OFF).SetActive(true);
                    break;
                case "sozaiButton_off":
                case "sozaiWindow_cancel_button":
                    this.PlaySE(SoundManager.eSe.BUTTON_CANCEL);
                    this.PauseItemBoard_.Clear();
                    this.MatWindowTween_.PlayReverse();
                    this.getChildObject((int)eObject.CONT_ITEM_WINDOW_ON).SetActive(true);
                    this.getChildObject((int)eObject.CONT_ITEM_WINDOW_OFF).SetActive(false);
                    break;
                case "gacha_dlog_01_btn_01":
                    this.PlaySE(SoundManager.eSe.BUTTON_CANCEL);
                    this.GemWindowTween_.PlayReverse();
                    this.Phase_ = ScenePuzzle.ePhase.DIALOG_CONTINUE;
                    break;
                case "gacha_dlog_01_btn_02":
                    this.PlaySE(SoundManager.eSe.BUTTON_INPUT);
                    // A paid gem, when the user has any, sends request 1 and waits for the
                    // network. With none, one of two dialogs is shown depending on IsPurchaseStop.
                    if (UserInfo.JemNum > 0)
                    {
                        SystemRoot.Network_Ctrl_.PuzzleUseGem(1);
                        this.Phase_ = ScenePuzzle.ePhase.USEGEM_NET_WAIT;
                        break;
                    }
                    if (GameCommon.IsPurchaseStop)
                    {
                        string message = Message.Instance.getMessage("common", 110);
                        this.CreateCommonDialog(message, ETapjoyKind.ePUZZLE_NOT_ENOUGH_JEM);
                        break;
                    }
                    string message1 = Message.Instance.getMessage("common", 9);
                    this.CreateCommonDialog(message1, ETapjoyKind.ePUZZLE_NOT_ENOUGH_JEM);
                    // The purchase dialog is turned into a two-choice dialog after
                    // CreateCommonDialog builds it, and it stays open after a choice.
                    this.Dialog_.Type = CommonDialog.eType.TWO_SELECT_AND_CLOSE;
                    this.Dialog_.okBtnText = Message.Instance.getMessage("common", 2);
                    this.Dialog_.noBtnText = Message.Instance.getMessage("common", 3);
                    this.Dialog_.AutoClose = false;
                    break;
                case "gacha_dlog_01_btn_00":
                    this.PlaySE(SoundManager.eSe.BUTTON_INPUT);
                    // The free-gem path needs at least the client-side amount required for a
                    // puzzle retry, and it sends request 2 instead of 1.
                    if (UserInfo.FreeJemNum >= UserInfo.GetNeedFreeJemNum_OnClient(UserInfo.eUseFreeJem_OnClient.RetryPuzzle))
                    {
                        SystemRoot.Network_Ctrl_.PuzzleUseGem(2);
                        this.Phase_ = ScenePuzzle.ePhase.USEGEM_NET_WAIT;
                        break;
                    }
                    string message2 = Message.Instance.getMessage("common", 8);
                    this.CreateCommonDialog(message2, ETapjoyKind.ePUZZLE_NOT_ENOUGH_FREE_JEM);
                    break;
                case "puzzle_sizukufree_ad_btn":
                    SystemRoot.SoundManagerScript.SePlay(SoundManager.eSe.BUTTON_INPUT, 1f);
                    TapjoyObserver.Disp(ETapjoyKind.ePUZZLE, null);
                    break;
                case "combine_btn":
                    SystemRoot.SceneManagerScript.sendMessage(SceneManager.eSendMessage.ChangeScene, define.eScenes.PickelManage);
                    AdjustManager.Instance.GiveUpGoPickelBtn();
                    break;
                case "gacha_btn":
                    SystemRoot.SceneManagerScript.sendMessage(SceneManager.eSendMessage.ChangeScene, define.eScenes.Gacha);
                    AdjustManager.Instance.GiveUpGoGachaBtn();
                    break;
                case "world_btn":
                    SystemRoot.SceneManagerScript.sendMessage(SceneManager.eSendMessage.ChangeScene, define.eScenes.Decoration);
                    GameCommon.m_bMustWorld = true;
                    AdjustManager.Instance.GiveUpGoWorldBtn();
                    break;
                case "stage_btn":
                    SystemRoot.SceneManagerScript.sendMessage(SceneManager.eSendMessage.ChangeScene, define.eScenes.StageSelect);
                    AdjustManager.Instance.GiveUpGoStageBtn();
                    // Returning to stage select after game over also sets flag 16.
                    if (this.IsGameOver_)
                    {
                        Common.Flag.Set(16);
                        break;
                    }
                    break;
            }
        }

        /// <summary>
        /// Keeps at most one common dialog: any existing one is destroyed before a new one is built
        /// under DIALOG_ROOT. The dialog is created with an empty title and common message 4 as its
        /// button text, and it is tagged with the given kind.
        /// </summary>
        private void CreateCommonDialog(string mes, ETapjoyKind kind)
        {
            if ((UnityEngine.Object)this.Dialog_ != (UnityEngine.Object)null)
                this.Dialog_.Destroy();
            GameObject gameObject = NGUITools.AddChild(this.getChildObject((int)eObject.DIALOG_ROOT), Resources.Load("Prefabs/common_dialog/common_dialog") as GameObject);
            this.Dialog_ = gameObject.GetComponent<CommonDialog>();
            this.Dialog_.Init(string.Empty, mes, string.Empty, string.Empty, Message.Instance.getMessage("common", 4));
            this.Dialog_.SetTapjoy(kind);
        }

        /// <summary>
        /// Restores the dig count, 5 in the Kids world or the current pickel's value otherwise. It
        /// closes every continue-related window, uses up one continue and starts the dialog
        /// fade-out, which ContDialogAnmEnd later turns back into STAGE_LOOP.
        /// </summary>
        private void GameContinue()
        {
            if (UserInfo.PlayWorldType == WorldInfo.eWorldType.Kids)
                this.DigCount_ = 5;
            else
                this.DigCount_ = this.GetCurrentPickelDig();
            // The materials window is reversed only if it is open, which the visible off-toggle
            // shows.
            if (this.getChildObject((int)eObject.CONT_ITEM_WINDOW_OFF).activeSelf)
                this.MatWindowTween_.PlayReverse();
            if (((UnityEngine.Component)((UnityEngine.Component)this.GachaPWindowTween_).gameObject.transform.parent).gameObject.activeSelf)
                ((UnityEngine.Component)((UnityEngine.Component)this.GachaPWindowTween_).gameObject.transform.parent).gameObject.SetActive(true);
            this.FinalindorsementTween_.PlayReverse();
            this.ContinueWindowTween_.PlayReverse();
            this.GemWindowTween_.PlayReverse();
            this.GachaPWindowTween_.PlayReverse();
            this.PauseItemBoard_.Clear();
            --this.ContinueCount_;
            this.Phase_ = ScenePuzzle.ePhase.DIALOG_FADEOUT;
        }
    }
}
