/*
 * Closes and cleans up the puzzle scene's pause menu, releases the scene, and forwards button
 * messages to whichever overlay is open. It also runs per-frame helpers for the bonus stage, the
 * gem shop and the pulsing effect frames on blocks. Explosion effects, score plates and flying
 * items each use a fixed-size GameObject pool that CreateObjectPool builds once. Each pool is then
 * reused in a cycle through a wrapping counter. SetMotifProduct, CreateStone and ForceGetItem
 * share ItemPool_ and ItemPoolCnt_, so each of them reduces the counter modulo ItemPoolMax_ before
 * indexing, and a slot counts as busy while its GameObject is active. Result helpers compare
 * earned materials against GameCommon.ITEM_MATERIAL_MAX and either convert the overflow to gold or
 * trim the PuzzleResultSave lists and record it. UI objects are fetched through getChildObject
 * with eObject indices, so those children must exist in the scene hierarchy.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

namespace PuzzleGame
{
    /// <summary>
    /// パズル
    /// </summary>
    public partial class ScenePuzzle : ManageObject
    {

        #region ポーズ処理

        /// <summary>
        /// ポーズ画面を閉じる処理
        /// </summary>
        private void ClosePauseMenu()
        {
            // 星取りバー初期化
            if ((null != StarScoreBoardMove_) && (StarScoreBoardMove_.gameObject.transform.localPosition.y < 1000))
            {
                // The reverse tween runs only when the board exists and its local y is below 1000,
                // so a missing board or one at or above that height is left untouched.
                StarScoreBoardMove_.PlayReverse();
            }

            // Each secondary panel is reversed only if it is currently shown, so closing the pause
            // menu with those panels already hidden does not replay their hide animations.
            if (FinalindorsementTween_.gameObject.activeSelf)
            {
                FinalindorsementTween_.PlayReverse();
            }

            // コンテニュー画面開いてるとき
            if (ContinueDialog_.activeSelf)
            {
                // The material window tween is reversed whenever the continue dialog is active,
                // whatever value OpenPauseWindow_ holds.
                MatWindowTween_.PlayReverse();
            }

            // スキルウィンドウ閉じる
            SkillWindow_.CloseWindow();

            // The pause window itself is reversed unconditionally, even if the skill or material
            // panels were never opened.
            PauseWindowTween_.PlayReverse();

            // カタログが開いていたら閉じる
            if (null != Catalog_)
            {
                // RemoveManage detaches the catalog from the manager before the reference is
                // dropped, and nulling Catalog_ stops receiveButtonMessage from forwarding to it.
                Catalog_.RemoveManage();
                Catalog_ = null;

                // Hiding the shared catalog UI and restoring the question board undoes the state
                // that was set when the catalog opened. QuestionBoardEnable only has an effect in
                // the Kids world type.
                Furniture.FurnitureDataMaker.Instance.catalogUI.SetActive(false);
                QuestionBoardEnable(true);
            }

            // Resetting to None means the next open in CallSkillWindow will not try to reverse a
            // material window that is already closed.
            OpenPauseWindow_ = eOpenPauseWindow.None;
        }

        /// <summary>
        /// ポーズメニュー後処理
        /// </summary>
        private void EndPauseMenu()
        {
            // バーとアイテム削除
            PauseItemBoard_.Clear();

            // 訂正サムネ非表示
            getChildObject((int)eObject.PAUSE_MENU).SetActive(false);

            // コンボ数非表示
            getChildObject((int)eObject.GET_ITEM_WINDOW).SetActive(false);

            // ポーズボタン有効に
            getChildObject((int)eObject.STOP_BUTTON).GetComponent<UIButton>().enabled = true;

            // パズルを有効に
            getChildObject((int)eObject.CONTINUE_DIALOG).SetActive(false);
            // The continue dialog is hidden while the continue window is re-enabled, which puts
            // both back into their in-play state.
            getChildObject((int)eObject.CONTINUE_WINDOW).SetActive(true);

            // 星取りバー出現ボタン非表示
            getChildObject((int)eObject.END_CONFIRMATION_WINDOW).SetActive(false);

            // 素材確認ボタン有効に
            getChildObject((int)eObject.PAUSE_MATERIAL_BTN).GetComponent<UIButton>().isEnabled = UserInfo.UnlockToolRank >= 1 ? true : false;
            // Both pause buttons are enabled only when UserInfo.UnlockToolRank is at least 1. The
            // material label is forced back to white because CallSkillWindow swaps this colour
            // while a panel is open.
            getChildObject((int)eObject.PAUSE_MATERIAL_BTN).transform.Find("pause_sozaiButtonLabel").GetComponent<UILabel>().color = Color.white;

            // スキルボタン有効に
            getChildObject((int)eObject.STAR_SCORE_OPEN_BTN).GetComponent<UIButton>().isEnabled = UserInfo.UnlockToolRank >= 1 ? true : false;
            // Same white reset for the skill label, which CallSkillWindow divides by 2 when the
            // skill window opens. Without it, the label would stay dimmed on the next pause.
            getChildObject((int)eObject.STAR_SCORE_OPEN_BTN).transform.Find("objectivescore_btn_txt").GetComponent<UILabel>().color = Color.white;
        }

        /// <summary>
        /// 質問ボードの有効化
        /// </summary>
        /// <param name="sw"></param>
        private void QuestionBoardEnable(bool sw)
        {
            // Outside the Kids world type this does nothing, so the board keeps whatever active
            // state it already has.
            if (UserInfo.PlayWorldType == WorldInfo.eWorldType.Kids)
            {
                // ストーリー中は質問ボード非表示
                QuestionBoard_.SetActive(sw);
            }
        }

        #endregion
        #region オーバライド関数

        /// <summary>
        /// シーン終了チェック
        /// </summary>
        /// <returns>終了したか</returns>
        public override bool isEnd()
        {
            // The scene manager polls this; only the STAGE_END phase reports the scene as
            // finished.
            return (Phase_ == ePhase.STAGE_END);
        }

        /// <summary>
        /// 解放処理
        /// </summary>
        public override void release()
        {
            // When a puzzleDebug_ object exists, its BGM and jingle are stopped first so nothing
            // keeps playing once the object is gone.
            if (puzzleDebug_ != null)
            {
                SystemRoot.SoundManagerScript.BgmStop("pzbgm_002", true);
                SystemRoot.SoundManagerScript.JingleStop(SoundManager.eJingle.DELIGHT3);

				// DestroyImmediate removes the object at once rather than at the end of the frame.
				// Clearing the field keeps a second release call from touching it again.
				DestroyImmediate(puzzleDebug_.gameObject);
				puzzleDebug_ = null;
            }

            if (Catalog_ != null)
            {
                // Same teardown as in ClosePauseMenu, so a catalog still open when the scene exits
                // is detached from the manager.
                Catalog_.RemoveManage();
                Catalog_ = null;
            }

            // The static pickel, skill, dig and score-magnification tables and the gimmick data
            // are dropped here so they do not carry over into the next scene.
            UserPickel.removePickelMasterDataList();
            UserPickel.removeSkillList();
            UserPickel.removeDigTable();
            UserPickel.removeScoreMagTable();
            PuzzleGimmick.Release();

            // Base release runs last, after the scene-specific objects above have been cleared.
            base.release();
        }

        /// <summary>
        /// シーン内ボタン通知
        /// </summary>
        /// <param name="sceneId">live2dId</param>
        /// <param name="buttonId">button_id</param>
        /// <param name="subId">このpropertyを識別するid</param>
        public override void receiveButtonMessage(int sceneId, int buttonId, int subId)
        {
            // The catalog takes priority over the gem shop, so a given message reaches at most one
            // receiver. If neither is open, the message is ignored.
            if (Catalog_ != null)
            {
                Catalog_.receiveButtonMessage(sceneId, buttonId, subId);
            }
            else if (GemshopObj_ != null)
            {
                GemshopObj_.receiveButtonMessage(sceneId, buttonId, subId);
            }
            return;
        }
        #endregion

        /// <summary>
        /// SE再生
        /// </summary>
        /// <param name="se"></param>
        private void PlaySE(SoundManager.eSe se)
        {
            // Sound effects played through this helper always use a volume factor of 1f.
            SystemRoot.SoundManagerScript.SePlay(se, 1f);
        }

        /// <summary>
        /// ぶた子を追い出す板 初期化
        /// </summary>
        private void OutJerryStageBoardInit()
        {
			
			// The delay starts at exactly 2.0, so the "<= 2.0f" gate in OutJerryStageBoard passes
			// on the first bonus-stage frame after init.
			JerryStageBoardDelay_ = 2.0f;
			
        }

        /// <summary>
        /// ぶた子を追い出す板
        /// </summary>
        private void OutJerryStageBoard()
        {
            // ぶた子処理
            if (CurrentScene_ == define.eScenes.BonusStage && JerryStageBoardDelay_ <= 2.0f)
            {
                // Counts down by frame time. For example, at 60 fps the 2.0 s delay reaches 0
                // after about 120 frames.
                JerryStageBoardDelay_ -= Time.deltaTime;
                if (JerryStageBoardDelay_ <= 0)
                {
                    // Once the delay is at or below zero it keeps falling and the gate keeps
                    // passing. As a result, each further frame moves the board another 60 local
                    // units down.
                    GameObject obj = getChildObject((int)eObject.JERRY_STAGE_BOARD_ANM);
                    Vector3 p = obj.transform.localPosition;
                    p.y -= 60;
                    obj.transform.localPosition = p;
                }
            }
        }

        /// <summary>
        /// ピグレット警告
        /// </summary>
        private void JerryStageWarning()
        {
			// Without a warning filter the method returns early, so neither the filter nor the BGM
			// pitch is touched.
			if(WarningFilter_ == null)
			{
				return;
			}

            // In the bonus stage, while JerryStageTimer_ is 10 or less, the filter is updated and
            // the BGM pitch is set to 1.25 on every frame.
            if ( CurrentScene_ == define.eScenes.BonusStage && JerryStageTimer_ <= 10 )
            {
                WarningFilter_.update();
                SystemRoot.SoundManagerScript.BgmPichChange( "pzbgm_001", 1.25f );
            }
            else
            {
                // Otherwise the filter is switched off. The BGM pitch set in the branch above is
                // not restored here.
                WarningFilter_.Off();
            }
        }

        /// <summary>
        /// ぶた子モードbgm再生位置修正
        /// </summary>		
		private void JerryStagePowProc()
		{
			if ( CurrentScene_ == define.eScenes.BonusStage )
			{
				// Only a positive timer ticks down, and it is clamped at zero. For example, 0.1
				// with a 0.016 s frame becomes 0.084, and a frame that would take it below zero
				// leaves exactly 0.
				if (JerryStagePowTimer_ > 0f)
				{
					JerryStagePowTimer_ -= Time.deltaTime;
					if (JerryStagePowTimer_ <= 0f)
					{
						JerryStagePowTimer_ = 0f;
					}
				}
			}
			else
			{
				// Leaving the bonus stage forces the timer to zero, so no countdown carries over
				// into another scene type.
				JerryStagePowTimer_ = 0f;
			}
		}
		
        /// <summary>
        /// ジェムショップ 処理
        /// </summary>
        private void GemShopProc()
        {
            // Polled each frame. Once the shop reports isEnd, its GameObject and its manager entry
            // are both removed and the phase returns to GEM_SELECT.
            if (GemshopObj_ != null)
            {
                // 終了チェック
                if (GemshopObj_.isEnd() == true)
                {
                    DestroyImmediate(GemShop_);
                    GemshopObj_.RemoveManage();
                    // Nulling GemshopObj_ is what stops this method and receiveButtonMessage from
                    // using the shop again.
                    GemshopObj_ = null;

                    Phase_ = ePhase.GEM_SELECT;
                }
            }
        }

        // Jem数表示
        public override void updateJem()
        {
            // Jem-count refresh requests from the base class are redirected to the gacha panel
            // labels.
            UpdateGachaPanel();
        }

        /// <summary>
        /// ガチャパネルの更新
        /// </summary>
        private void UpdateGachaPanel()
        {
            // The "#,0" format inserts group separators and still prints zero as 0. For example,
            // 12345 becomes 12,345 under a culture that uses commas.
            getChildObject((int)eObject.GEM_NUM).GetComponent<UILabel>().text = string.Format("{0:#,0}", UserInfo.JemNum_Disp);
            getChildObject((int)eObject.GEM_FREE_NUM).GetComponent<UILabel>().text = string.Format("{0:#,0}", UserInfo.FreeJemNum_Disp);
            getChildObject((int)eObject.GACHA_POINT).GetComponent<UILabel>().text = string.Format("{0:#,0}", UserInfo.GachaP_Disp);
        }

        #region スプライト表示順

        /// <summary>
        /// Gives every UISprite under root the same absolute depth, including inactive children
        /// because of the true argument. Any relative order among those sprites is therefore lost.
        /// </summary>
        private void ChangeSpriteDepth( GameObject root, int depthValue )
        {
            UISprite[] list = root.GetComponentsInChildren<UISprite>(true);

            for( int i=0; i<list.Length; i++ )
            {
                list[i].depth = depthValue;
            }

            return;
        }

        /// <summary>
        /// Offsets each sprite's depth by depthValue, which keeps their relative order. For
        /// example, depths 10 and 12 with +5 become 15 and 17.
        /// </summary>
        private void AddSpriteDepth( GameObject root, int depthValue )
        {
            UISprite[] list = root.GetComponentsInChildren<UISprite>( true );

            for( int i=0; i<list.Length; i++ )
            {
                list[i].depth += depthValue;
            }

            return;
        }

        /// <summary>
        /// Texture counterpart of ChangeSpriteDepth: inactive UITextures are included and all of
        /// them get the same depth.
        /// </summary>
        private void ChangeTextureDepth( GameObject root, int depthValue )
        {
            UITexture[] list = root.GetComponentsInChildren<UITexture>(true);

            for( int i=0; i<list.Length; i++ )
            {
                list[i].depth = depthValue;
            }

            return;
        }

        /// <summary>
        /// Texture counterpart of AddSpriteDepth, which shifts each depth while preserving order.
        /// </summary>
        private void AddTextureDepth( GameObject root, int depthValue )
        {
            UITexture[] list = root.GetComponentsInChildren<UITexture>( true );

            for( int i=0; i<list.Length; i++ )
            {
                list[i].depth += depthValue;
            }

            return;
        }
        #endregion

        /// <summary>
        /// パズル後結果処理
        /// エンブレム及び装飾素材の上限チェック
        /// </summary>
        /// <returns></returns>
        private int ExcessMaterialGold()
        {
            // Returns the gold value of earned materials that would pass the per-item cap. Weekly
            // mode always yields 0.
            int excessGold = 0;

            if ( UserInfo.PlayMode != ePlayMode.Weekly )
            {
                for( int i = 0; i < PuzzleResultSave.ItemList.Count; i++ )
                {
                    int dataID = PuzzleResultSave.ItemList[i].DatabaseId;
                    // preHave is what the player would hold after adding this result. DatabaseId
                    // indexes UserInfo.ItemMaterialList directly, so every id must be in range for
                    // that list. Bonus items are not counted here.
                    int preHave = PuzzleResultSave.ItemList[i].Num + UserInfo.ItemMaterialList[dataID].Num;
                    if ( preHave > GameCommon.ITEM_MATERIAL_MAX )
                    {
                        preHave -= GameCommon.ITEM_MATERIAL_MAX;
                        // Only the amount over the cap is sold. For example, if ITEM_MATERIAL_MAX
                        // were 100, holding 95 and earning 10 gives preHave 105, so the excess of
                        // 5 is multiplied by the sell price.
                        excessGold += Common.ItemMaterialDatabase[dataID].sell * preHave;
                    }
                } 
            }

            return excessGold;
        }

        /// <summary>
        /// ボーナスステージ結果処理
        /// 過剰素材の計算
        /// </summary>
        private void UpdateExcessMaterial()
        {
            // Bonus-stage results are left untouched, including any ExcessItem dictionary from an
            // earlier run.
            if ( CurrentScene_ == define.eScenes.BonusStage )
            {
                return;
            }

            if ( PuzzleResultSave.ExcessItem == null )
            {
                // ExcessItem is created on first use and cleared on every call, so entries never
                // accumulate. ItemList must not repeat a DatabaseId, because Dictionary.Add throws
                // on a duplicate key.
                PuzzleResultSave.ExcessItem = new Dictionary<int, int>();
            }

            PuzzleResultSave.ExcessItem.Clear();

            // ウィークリーははみ出した分は無し
            if ( UserInfo.PlayMode == ePlayMode.Weekly )
            {
                // Weekly runs end with an empty ExcessItem and no trimming of the lists.
                return;
            }

            for (int i = 0; i < PuzzleResultSave.ItemList.Count; i++)
            {
                int dataID = PuzzleResultSave.ItemList[i].DatabaseId;
                int preHave = PuzzleResultSave.ItemList[i].Num + UserInfo.ItemMaterialList[dataID].Num;

				// Bonus copies of the same material also count toward the cap. Because of the
				// break, only the first matching BonusItemList entry is added.
				for( int j = 0; j < PuzzleResultSave.BonusItemList.Count; j++ )
				{
					if ( dataID == PuzzleResultSave.BonusItemList[j].DatabaseId )
					{
						preHave += PuzzleResultSave.BonusItemList[j].Num;
						break;
					}
				}

				// preHave becomes the overflow amount, which is taken first from the regular item
				// count.
				if ( preHave > GameCommon.ITEM_MATERIAL_MAX )
                {
                    preHave -= GameCommon.ITEM_MATERIAL_MAX;

					// 素材
					PuzzleResultSave.ItemList[i].Num -= preHave;
					// If the regular count goes negative, the shortfall comes out of every
					// matching bonus entry, clamped at 0. For example, with cap 100, held 98,
					// regular 3 and bonus 10, preHave is 111 and the overflow is 11; regular
					// becomes -8, bonus becomes 2, and regular is then set to 0.
					if (PuzzleResultSave.ItemList[i].Num < 0)
					{
						// ボーナス素材
						for( int j = 0; j < PuzzleResultSave.BonusItemList.Count; j++ )
						{
							if ( dataID == PuzzleResultSave.BonusItemList[j].DatabaseId )
							{
								PuzzleResultSave.BonusItemList[j].Num += PuzzleResultSave.ItemList[i].Num;
								if (PuzzleResultSave.BonusItemList[j].Num < 0)
								{
									PuzzleResultSave.BonusItemList[j].Num = 0;			
								}
							}
						}
						PuzzleResultSave.ItemList[i].Num = 0;
					}
					// The full overflow is recorded, even when a bonus entry was clamped at zero.
					PuzzleResultSave.ExcessItem.Add(dataID, preHave);
                }          		       
			}

            // In the Kids world the lists are still trimmed above, but no excess is reported.
            if( UserInfo.PlayWorldType == WorldInfo.eWorldType.Kids )
            {
                PuzzleResultSave.ExcessItem.Clear();
            }
        }

        /// <summary>
        /// 星取りバー 初期設定
        /// </summary>
        private void InitStarScoreBoard()
        {
			// 星取りバー出現アニメーション
			StarScoreBoardMove_.PlayForward();

			// Without stage data the bar still animates in, but the score labels keep their
			// previous text.
			if(StageDatabase_ != null)
			{
				// 3つ星判定用スコア
				int Score = StageDatabase_.scoreBorder;

				// スコア目標値目標値
				UILabel scoreLabel = getChildObject((int)eObject.STAR_1_SCORE_LABEL).GetComponent<UILabel>();
				// Star 1 is half of scoreBorder, star 2 is scoreBorder scaled by item_scale_, and
				// star 3 is scoreBorder itself. For example, 10000 with item_scale_ 0.8 gives
				// 5000, 8000 and 10000, each truncated by the int cast.
				scoreLabel.text = ((int)(Score*0.5f)).ToString();

				// スコア目標値目標値
				scoreLabel = getChildObject((int)eObject.STAR_2_SCORE_LABEL).GetComponent<UILabel>();
				scoreLabel.text = ((int)(Score*item_scale_)).ToString();

				// スコア目標値目標値
				scoreLabel = getChildObject((int)eObject.STAR_3_SCORE_LABEL).GetComponent<UILabel>();
				scoreLabel.text = ((int)(Score*1.0f)).ToString();

                // The extra-star rows are configured only when world data is loaded; otherwise
                // their roots keep their previous active state.
                if( WorldDataBase_ != null )
                {
                    #region 追加クリアフラグ処理
                    if ( StageDatabase_.IsExStar() == true )
                    {
                        getChildObject((int)eObject.STAR_EX1_MARK_ROOT).SetActive(true);
                        getChildObject((int)eObject.STAR_EX2_MARK_ROOT).SetActive(true);
                        getChildObject((int)eObject.STAR_EX1_MARK_ROOT).transform.FindChild("4star_conditions_now").gameObject.SetActive(AnotherStarManager.IsDispProgress1);
                        getChildObject((int)eObject.STAR_EX2_MARK_ROOT).transform.FindChild("5star_conditions_now").gameObject.SetActive(AnotherStarManager.IsDispProgress2);

                        // ormas and borders are read at indices 0 and 1, so an ex-star stage needs
                        // at least two conditions and two borders.
                        Database.ExStarCondition[] ormas = MasterData.ExStar.Find(StageDatabase_.ex_star);
                        int[] borders = AnotherStarManager.getExStarBorder(StageDatabase_);

                        int grade = 0;
                        // grade is post-incremented, so the EX1 row shows borders[0] and the EX2
                        // row shows borders[1].
                        getChildObject((int)eObject.STAR_EX1_MARK_ROOT).transform.FindChild("4star_objectivescore_Label").GetComponent<UILabel>().text = borders[grade++].ToString();
                        getChildObject((int)eObject.STAR_EX1_MARK_ROOT).transform.FindChild("4star_conditions_label").GetComponent<UILabel>().text = ormas[0].MakeTitleString();
                        getChildObject((int)eObject.STAR_EX1_MARK_ROOT).transform.FindChild("4star_conditions_now/4star_conditions_now_label").GetComponent<UILabel>().text = AnotherStarManager.ProgressStr1;

                        getChildObject((int)eObject.STAR_EX2_MARK_ROOT).transform.FindChild("5star_objectivescore_Label").GetComponent<UILabel>().text = borders[grade++].ToString();
                        getChildObject((int)eObject.STAR_EX2_MARK_ROOT).transform.FindChild("5star_conditions_label").GetComponent<UILabel>().text = ormas[1].MakeTitleString();
                        getChildObject((int)eObject.STAR_EX2_MARK_ROOT).transform.FindChild("5star_conditions_now/5star_conditions_now_label").GetComponent<UILabel>().text = AnotherStarManager.ProgressStr2;
                    }
                    else
                    {
                        getChildObject((int)eObject.STAR_EX1_MARK_ROOT).SetActive(false);
                        getChildObject((int)eObject.STAR_EX2_MARK_ROOT).SetActive(false);
                    }
                    #endregion
                }
			}
        }

        /// <summary>
        /// スキルウィンドウ呼び出し
        /// </summary>
        private void CallSkillWindow()
        {
            // UIButton.current is the button whose event is firing, so this must be called from an
            // NGUI button callback. The button's GameObject name selects the action.
            UIButton button = UIButton.current;
            switch (button.name)
            {
                case "objectivescore_btn":
                    {
                        // The window is opened only when SkillWindow_.IsOpenWindow() returns true;
                        // otherwise the click does nothing.
                        if (SkillWindow_.IsOpenWindow())
                        {
                            // ウィンドウ開く
                            SkillWindow_.OpenWindow();
                            PlaySE(SoundManager.eSe.BUTTON_INPUT);
                            // 素材確認の開いていたら素材確認のウィンドウを閉じる
                            if (eOpenPauseWindow.MaterialWindow == OpenPauseWindow_)
                            {
                                // If the material window was the open panel, it is reversed and
                                // its button is restored, so only one pause panel is shown at a
                                // time.
                                MatWindowTween_.PlayReverse();
                                getChildObject((int)eObject.PAUSE_MATERIAL_BTN).transform.Find("pause_sozaiButtonLabel").GetComponent<UILabel>().color = PauseSozaiTextColor;
                                getChildObject((int)eObject.PAUSE_MATERIAL_BTN).GetComponent<UIButton>().isEnabled = true;
                            }
                            // Captured after the restore above, so the stored value is the
                            // material label's current colour. The cancel branch later applies it
                            // to the skill label to undo the dimming below.
                            PauseSozaiTextColor = getChildObject((int)eObject.PAUSE_MATERIAL_BTN).transform.Find("pause_sozaiButtonLabel").GetComponent<UILabel>().color;
                            // Dividing a Color by 2 halves all four channels, including alpha. For
                            // example, white (1,1,1,1) becomes (0.5,0.5,0.5,0.5).
                            getChildObject((int)eObject.STAR_SCORE_OPEN_BTN).transform.Find("objectivescore_btn_txt").GetComponent<UILabel>().color /= 2f;
                            getChildObject((int)eObject.STAR_SCORE_OPEN_BTN).GetComponent<UIButton>().isEnabled = false;
                            OpenPauseWindow_ = eOpenPauseWindow.SkillWindow;

                            // Notifies AdjustManager of the skill-confirm press, but only on the
                            // path where the window actually opened.
                            AdjustManager.Instance.PuzzleSkillConfirmBtn();
                        }
                        break;
                    }

                // スキルウィンドウ閉じる
                case "skillWindow_cancel_button":
                    {
                        SkillWindow_.CloseWindow();
                        PlaySE(SoundManager.eSe.BUTTON_CANCEL);
                        // The skill label gets back the colour saved when the window opened, and
                        // the button is re-enabled so the window can be opened again.
                        getChildObject((int)eObject.STAR_SCORE_OPEN_BTN).transform.Find("objectivescore_btn_txt").GetComponent<UILabel>().color = PauseSozaiTextColor;
                        getChildObject((int)eObject.STAR_SCORE_OPEN_BTN).GetComponent<UIButton>().isEnabled = true;
                        OpenPauseWindow_ = eOpenPauseWindow.None;
                        break;
                    }

                case "skillWindow_arrow_l_button":
                    {
                        // The arrow buttons only page the skill window; they do not change
                        // OpenPauseWindow_ or the button states.
                        SkillWindow_.PrevPage();
                        PlaySE(SoundManager.eSe.BUTTON_INPUT);
                        break;
                    }
                case "skillWindow_arrow_r_button":
                    {
                        SkillWindow_.NextPage();
                        PlaySE(SoundManager.eSe.BUTTON_INPUT);
                        break;
                    }
            }
        }

        /// <summary>
        /// モチーフアイテム生成
        /// </summary>
        /// <param name="idx"> モチーフアイテムを生成元ブロックのインデックス番号　0から</param>
        private void SetMotifProduct(int idx)
        {
            int kind = 0;
            // The block's color string is parsed as a number. If TryParse fails, it leaves kind at
            // 0.
            int.TryParse( StageParam_.BlockList[idx].color, out kind  );

            // A kind within [HiddenBoxRatio, BomEffectPoolMax) spawns stones first. If the block
            // still exists and is not a motif material, no motif item is made.
            if (HiddenBoxRatio <= kind && kind < BomEffectPoolMax)
            {
                CreateMotifStone( idx );
                if ( BlockList_[idx] != null && StageParam_.BlockList[idx].IsMotifMaterial == false )
                {
                    return;
                }
            }

            // The counter is wrapped before use. If the slot it lands on is still active,
            // ForceGetItem collects or skips pooled items until an inactive slot is found.
            ItemPoolCnt_ = ItemPoolCnt_ % ItemPoolMax_;
            if (ItemPool_[ItemPoolCnt_].activeSelf)
            {
                // 強制的に対象のアイテムを落ちてくるほうに追加
                ForceGetItem();
            }

            // 対象のブロック位置にモチーフアイテム生成
            GameObject item = ItemPool_[ItemPoolCnt_++];
            // The item is placed at the block's position, so BlockList_[idx] must not be null on
            // this path.
            item.transform.localPosition = BlockList_[idx].transform.localPosition;
            item.transform.localScale    = new Vector3(item_scale_, item_scale_, item_scale_);
            // The name encodes the block index as "m" plus four digits, so block 7 becomes m0007.
            // MotifProductUpdate and ForceGetItem parse the index back out of characters 1 to 4.
            item.name                    = "m" + idx.ToString("0000");
            item.SetActive(true);

            // プチポップアニメーション
            TweenScale tween   = item.GetComponent<TweenScale>();
            tween.from         = new Vector3(item_scale_, item_scale_, item_scale_);
            // Pops once from item_scale_ to 2.5 times that size over 0.2 s. MotifProductUpdate
            // plays it back when the tween stops.
            tween.to           = new Vector3(item_scale_ * 2.5f, item_scale_ * 2.5f, item_scale_ * 2.5f);
            tween.style        = UITweener.Style.Once;
            tween.duration     = 0.2f;
            tween.ResetToBeginning();
            tween.PlayForward();

            // アイテムスプライト更新
            UISprite sprite   = item.GetComponent<UISprite>();
            // Depth 54 is the same value CreateStone uses. The item atlas is used only when it
            // exists and has sprites; otherwise the sprite keeps its current atlas.
            sprite.depth      = 54;
            if( ItemAtlas_ != null && 0 < ItemAtlas_.spriteList.Count )
            {
                sprite.atlas  = ItemAtlas_;
            }
            sprite.spriteName = "it_r0" + StageParam_.BlockList[idx].Motif;

            // モチーフアイテムリストに追加
            MotifProductList_.Add(item);

            return ;
        }

        private void CreateMotifStone( int index )
        {
            // Each guard returns without spawning anything: an out-of-range index, a null block, a
            // non-motif block, a missing MotifInfo, or a stone_num of 0 or less.
            if ( StageParam_.BlockList.Count <= index )
            {
                return;
            }

            BlockParam block = StageParam_.BlockList[index];
            if ( block == null )
            {
                return;
            }

            if ( block.type != StageParam.BlockType.BlockTypeMotif )
            {
                return;
            }

            if ( block.MotifInfo == null )
            {
                return;
            }
            if ( block.MotifInfo.stone_num <= 0 )
            {
                return;
            }

            // The coroutine runs on SystemRoot.SceneManagerScript, and the loop below places one
            // stone per step.
            SystemRoot.SceneManagerScript.StartCoroutine( CreateStone( index, block ) );
        }

        private IEnumerator CreateStone( int index, BlockParam block )
        {
            // Returns with no stones when MotifInfo is missing or stone_num is not positive.
            if ( block.MotifInfo == null || block.MotifInfo.stone_num <= 0 )
            {
                yield break;
            }

            for (int i=0;i<block.MotifInfo.stone_num;++i)
            {
                ItemPoolCnt_ = ItemPoolCnt_ % ItemPoolMax_;
                // A busy pool slot or a missing block skips this stone without advancing
                // ItemPoolCnt_, but CurrentStone still increases. CurrentStone therefore counts
                // stones handled, not stones created.
                if (ItemPool_[ItemPoolCnt_].activeSelf || BlockList_[index] == null)
                {
                    // 砕けきって消えてる場合はしょうがないので、生成抜け。
                    ++CurrentStone;
                    continue;
                }

                GameObject item             = ItemPool_[ItemPoolCnt_++];
                item.transform.localPosition = BlockList_[index].transform.localPosition;
                // When BrokenGimmick equals 22 and a break position was recorded for this block,
                // the stone starts from that stored position instead of the block's position.
                if ( StageParam_.BlockList[index].BrokenGimmick == 22 && BlockBreakLocalPosList_.ContainsKey( index ) == true )
                {
                    item.transform.localPosition = BlockBreakLocalPosList_[index];
                }
                item.transform.localScale   = Vector3.one;
                // For example, block 12's third stone is named stone001202. Its leading "s" is
                // what ForceGetItem matches to collect it.
                item.name                   = "stone" + index.ToString( "0000" ) + i.ToString( "00" );
                item.SetActive( true );

                UISprite sprite   = item.GetComponent<UISprite>();
                sprite.depth      = 54;
                sprite.atlas      = CommonAtlas_;
                sprite.spriteName = StoneSpriteName;
                AddRigidBody( item, 0.4f );

                // The stone is tracked in FlyItemList_, which lets ForceGetItem find it by object
                // and credit it early.
                FlyItemList_.Add( new FlyItem( item, sprite.spriteName ) );
                ++CurrentStone;

                // Stones are spaced 0.01 s apart, but WaitForSeconds resumes on a frame, so in
                // practice the spacing is about one stone per frame.
                yield return new WaitForSeconds( 0.01f );
            }
        }

        /// <summary>
        /// モチーフアイテムの更新処理
        /// </summary>
        private void MotifProductUpdate()
        {
            // Iterates backwards so that removing an entry does not skip the one after it.
            for (int i = MotifProductList_.Count - 1; i >= 0; i--)
            {
                // 「m」プレフィックスがついていない場合はアイテム取るより先に無効化されたとしてリストから削除
                if (MotifProductList_[i].name.Substring(0, "m".Length) != "m")
                {
                    MotifProductList_[i].SetActive(false);
                    MotifProductList_.Remove(MotifProductList_[i]);
                    continue;
                }

                // プチポップアニメーションが止まっていなければ元に戻す
                TweenScale tween = MotifProductList_[i].GetComponent<TweenScale>();
                // A stopped tween with scale above 1 is played back down; once the scale is at or
                // below 1, the item is finished.
                if (tween.enabled == false)
                {
                    if( 1f < MotifProductList_[i].transform.localScale.x )
                    {
                        tween.PlayReverse();
                    }
                    else
                    {
                        // アニメーションが停止したらアイテム取得まで移行
                        int idx;  
                        // Recovers the block index from the name (m0007 gives 7), frees the pool
                        // slot, and then starts CreateItem for that block.
                        int.TryParse( MotifProductList_[i].name.Substring("m".Length, 4), out idx );
                        MotifProductList_[i].SetActive(false);
                        MotifProductList_.Remove(MotifProductList_[i]);
                        SystemRoot.SceneManagerScript.StartCoroutine( CreateItem( idx ) );
                    }
                }
            }
        }

        /// <summary>
        /// 画面下部バーにアイテムマテリアルとモチーフアイテムを表示する
        /// </summary>
        private void SetCockpitMaterial()
        {
            if ( UserInfo.PlayMode == ePlayMode.Weekly )
            {
                // Weekly mode shows three week materials. The first target child is looked up with
                // BlockScorePoolMax as its index.
                AddGetItemList(GameCommon.GetWeekMaterialName(2), 0, getChildObject(BlockScorePoolMax));
                AddGetItemList(GameCommon.GetWeekMaterialName(3), 0, getChildObject((int)eObject.GET_ITEM_WHR));
                AddGetItemList(GameCommon.GetWeekMaterialName(4), 0, getChildObject((int)eObject.GET_ITEM_WSR));
            }
            else
            {
                // アイテムマテリアル
                string materialName = StageDatabase_.srare;
                // "NONE" means the stage has no material. Otherwise the first material whose name
                // matches adds its image; if none matches, nothing is added and the slot stays
                // visible.
                if (materialName != "NONE")
                {
                    for (int i = 0; i < MaterialDataBase_.list.Count; i++)
                    {
                        if (materialName == MaterialDataBase_.list[i].name)
                        {
                            AddGetItemList(MaterialDataBase_.list[i].image, 0, null);
                            break;
                        }
                    }
                }
                else
                {
                    // アイテムマテリアルが設定されていなければ非表示に
                    getChildObject((int)eObject.GET_ITEM_SR).SetActive(false);
                }

                // モチーフアイテム
                getChildObject((int)eObject.GET_ITEM_R1).SetActive(false);
                // All three motif slots are hidden before the loop below fills them.
                getChildObject((int)eObject.GET_ITEM_R2).SetActive(false);
                getChildObject((int)eObject.GET_ITEM_R3).SetActive(false);

                // アイテム詰める　モチーフアイテムは0~3まであるので1個ずつ追加
                int n = 0;
                foreach (string s in StageParam_.MotifItemList)
                {
                    // Each entry needs at least six characters, and characters 3 to 5 form the
                    // sprite suffix, so abc123 gives it_123. Target children run from index 76
                    // upward, one per motif.
                    AddGetItemList("it_" + s.Substring(3, 3), 0, getChildObject(76 + n));
                    n++;
                }
                // ITEM_NONE is shown only when no motif item was added.
                getChildObject((int)eObject.ITEM_NONE).SetActive(n == 0);
            }
        }

        /// <summary>
        /// 爆発エフェクトを生成
        /// </summary>
        private void CreateBomEffectPool()
        {
            // アイテムプール数が3のときはSprite3とSprite2を削除
            GameObject flipUp = getChildObject((int)eObject.BOM);
            // With an ItemPoolMax_ of 3, Sprite3 and Sprite2 are destroyed on the BOM template
            // before it is cloned, so every pooled effect lacks them.
            if (ItemPoolMax_ == 3)
            {
                DestroyImmediate(flipUp.transform.Find("Sprite3").gameObject);
                DestroyImmediate(flipUp.transform.Find("Sprite2").gameObject);
            }

            GameObject BomEffectPool = new GameObject("BomEffectPool");
            BomEffectPool_ = new GameObject[BomEffectPoolMax];
            // A new holder object becomes the pool root under CHARA_TOP, and the BOM object is
            // cloned BomEffectPoolMax times as the template.
            CreateObjectPool(BomEffectPool, getChildObject((int)eObject.CHARA_TOP), getChildObject((int)eObject.BOM), BomEffectPoolMax, ref BomEffectPool_);
            BomEffectPoolCnt_ = 0;
        }

        /// <summary>
        /// 特典プレート生成
        /// </summary>
        private void CreateBlockScorePool()
        {
            GameObject BlockScorePool = new GameObject("BlockScorePool");
            BlockScorePool_ = new GameObject[BlockScorePoolMax];
            // BlockScoreOrg_ is the template, and the clones sit under a holder placed beneath
            // CHARA_TOP.
            CreateObjectPool(BlockScorePool, getChildObject((int)eObject.CHARA_TOP), BlockScoreOrg_, BlockScorePoolMax, ref BlockScorePool_);
            BlockScorePoolCnt_ = 0;
        }

        /// <summary>
        /// アイテム生成
        /// </summary>
        private void CreateItemPool()
        {
            GameObject ItemPool = new GameObject("ItemPool");
            ItemPool_ = new GameObject[ItemPoolMax_];
            // Items go under FlyItemTop_, cloned from the ITEM child object.
            CreateObjectPool(ItemPool, FlyItemTop_, getChildObject((int)eObject.ITEM), ItemPoolMax_, ref ItemPool_);
            ItemPoolCnt_ = 0;

            // SetMotifProduct reads this TweenScale with GetComponent, and MotifProductUpdate
            // treats enabled == false as "not animating".
            for (int i = 0; i < ItemPoolMax_; i++)
            {
                // 使われていないものはアニメーション停止で統一しておく
                ItemPool_[i].AddComponent<TweenScale>().enabled = false;
            }
        }

        /// <summary>
        /// 子オブジェクトを指定数生成
        /// </summary>
        /// <param name="poolTop">表示順に影響</param>
        /// <param name="parent">生成した子オブジェクトを親オブジェクトにひもづけ</param>
        /// <param name="copyObj">インスタンス生成する際に基となるオブジェクト</param>
        /// <param name="copyNum">生成数</param>
        /// <param name="array">生成した子オブジェクトを格納する配列</param>
        private void CreateObjectPool(GameObject poolTop, GameObject parent, GameObject copyObj, int copyNum, ref GameObject[] array)
        {
            // The holder is reparented with zero position and unit scale so the clones sit in the
            // parent's space. array must already have at least copyNum slots.
            poolTop.transform.parent = parent.transform;
            poolTop.transform.localPosition = Vector3.zero;
            poolTop.transform.localScale = Vector3.one;

            for (int i = 0; i < copyNum; i++)
            {
                // Each clone starts inactive. The item code uses activeSelf to tell a free slot
                // from a busy one.
                GameObject newObject = Object.Instantiate<GameObject>(copyObj);
                newObject.transform.parent = poolTop.transform;
                newObject.transform.localPosition = Vector3.zero;
                newObject.transform.localScale = Vector3.one;
                newObject.SetActive(false);

                array[i] = newObject;
            }
			
        }

        /// <summary>
        /// アイテム取得アニメーション生成を強制的に行う
        /// </summary>
        private void ForceGetItem()
        {
            // Keeps the starting slot so the motif branch can tell when the scan has wrapped all
            // the way round.
            int tmpPoolCount = ItemPoolCnt_;
            do
            {
                ItemPoolCnt_ = ItemPoolCnt_ % ItemPoolMax_;
                // The first character of the pooled object's name selects the handling. Names
                // starting with i, g or s are collected through FlyItemList_, and names starting
                // with m are motif items.
                switch (ItemPool_[ItemPoolCnt_].name.Substring(0, 1))
                {
                    // 石
                    case "i":
                    // ごみ
                    case "g":
                    // 星
                    case "s":
                        {
                            // アイテム取得有無
                            for (int j = FlyItemList_.Count - 1; 0 <= j; j--)
                            {
                                // Every FlyItemList_ entry wrapping this object is credited
                                // through GetItemUpdate, deactivated, stripped of its Rigidbody2D
                                // and removed. Scanning backwards keeps the removal safe.
                                if( FlyItemList_[j].Object_.Equals( ItemPool_[ItemPoolCnt_] ) )
                                {
                                    GetItemUpdate(FlyItemList_[j]);
                                    FlyItemList_[j].Object_.SetActive(false);
                                    DestroyImmediate(FlyItemList_[j].Object_.GetComponent<Rigidbody2D>());
                                    FlyItemList_.Remove(FlyItemList_[j]);
                                }
                            }
                            break;
                        }
                    case "m":
                        {
                            // Motif items are skipped by moving to the next slot. Only when the
                            // counter comes back to the starting slot is that motif
                            // force-collected: GetCreateItemNum(idx) copies of its sprite are
                            // credited and the slot is freed.
                            ItemPoolCnt_++;
                            ItemPoolCnt_ = ItemPoolCnt_ % ItemPoolMax_;
                            if (tmpPoolCount == ItemPoolCnt_)
                            {
                                int idx;
                                int.TryParse( ItemPool_[ItemPoolCnt_].name.Substring("m".Length, 4), out idx );
                                int stoneNum = GetCreateItemNum( idx );
                                string spriteName = ItemPool_[ItemPoolCnt_].GetComponent<UISprite>().spriteName;
                                for (int add = 0; add < stoneNum; add++)
                                {
                                    GetItemUpdate( spriteName );
                                }

                                MotifProductList_.Remove(ItemPool_[ItemPoolCnt_]);
                                ItemPool_[ItemPoolCnt_].SetActive(false);
                            }
                            break;
                        }
                }
            }
            while (ItemPool_[ItemPoolCnt_].activeSelf);
        }

        private void ChangeLayer( GameObject obj, string layername )
        {
            if( obj != null )
            {
                // Applies the named layer to obj and, recursively, to every descendant transform.
                // A null obj ends that branch.
                obj.layer = LayerMask.NameToLayer( layername );
                foreach( Transform t in obj.transform )
                {
                    ChangeLayer( t.gameObject, layername );
                }
            }
        }

        /// <summary>
        /// 現在握っているトレジャービートルのスコアを取得
        /// </summary>
        /// <returns>スコア</returns>
        private int GetCurrentPickelDig()
        {
            // Returns the dig value of the pickel for ClearPeriodCount_ plus the skill world dig
            // bonus. ClearPeriodCount_ must be a valid index into PosstionPickelList_.
            return PosstionPickelList_[ClearPeriodCount_].Dig + PuzzleSkill.WorldDig;
        }

        /// <summary>
        /// ギミックのスキルフィルター処理
        /// </summary>
        /// <param name="gimmic"></param>
        private bool IsCheckGimmick(int gimmic)
        {
            // Delegates to PuzzleSkill.IsGimmickEffCheck.
            bool isGet = PuzzleSkill.IsGimmickEffCheck(gimmic);

            return isGet;
        }

        /// <summary>
        /// 現在握っているトレジャービートルの掘り累計ボーナスを計算し返す
        /// </summary>
        /// <returns>累計ボーナススコア</returns>
        private int GetCheckPointPickelBonus(int ClearPeriodCount)
        {
			// For a negative ClearPeriodCount, cheking stays at 1.0, which makes the bonus
			// multiplier exactly 1.
			float cheking = 1.0f;
            if (0 <= ClearPeriodCount)
            {
                // The pickel id, score-magnification id and level are 1-based, so each is reduced
                // by 1 before indexing.
                int id = PickelDataBase_.list[PosstionPickelList_[ClearPeriodCount].PickelId - 1].scoreMAG;
                cheking = (float)ScoreMagDataBase_.list[id - 1].table[PosstionPickelList_[ClearPeriodCount].Lv - 1];
            }
            // ceil(DigCount_ × Bonus_PickelRest_ × ((cheking − 1) × BonusRate_PickelBonus_ + 1)).
            // For example, 100 × 2 with cheking 1.5 and a rate of 0.5 gives 200 × 1.25 = 250.
            return Mathf.CeilToInt( (float)(DigCount_ * Bonus_PickelRest_ * ((cheking - 1f) * BonusRate_PickelBonus_ + 1d)));
        }

        /// <summary>
        /// デプスUIの設定
        /// </summary>
        private void SetDepthUI( bool bGoal )
        {
            eDepthUI depthUI = eDepthUI.CheckPoint;

            // Weekly mode outside the WeeklyChallange world type takes priority over bGoal.
            // Otherwise bGoal selects Goal, and anything else falls back to CheckPoint.
            if( UserInfo.PlayMode == ePlayMode.Weekly && UserInfo.PlayWorldType != WorldInfo.eWorldType.WeeklyChallange )
            {
                depthUI = eDepthUI.Weekly;
            }
            else
            if( bGoal == true )
            {
                depthUI = eDepthUI.Goal;
            }

            switch( depthUI )
            {
                case eDepthUI.Weekly:
                    {
                        DepthSprite_.spriteName = "pz_pl_dipth_tex00";
                        // The Weekly label uses ScoreCount as its message id. The default branch
                        // is the Goal case.
                        DepthGoalLabel_.text = Message.Instance.getMessage( "puzzle", ScoreCount );
                        break;
                    }
                case eDepthUI.CheckPoint:
                    {
                        DepthSprite_.spriteName = "pz_pl_dipth_tex01";
                        DepthGoalLabel_.text = Message.Instance.getMessage( "puzzle", 10 );
                        break;
                    }
                default:
                    {
                        DepthSprite_.spriteName = "pz_pl_dipth_tex00";
                        DepthGoalLabel_.text = Message.Instance.getMessage( "puzzle", 9 );
                        break;
                    }
            }

        }

        /// <summary>
        /// ピッケル詳細表示
        /// </summary>
        private void OnClickPickelDetail()
        {
            // Works only during STAGE_LOOP. Switching Phase_ to PICKEL_DETAIL means further clicks
            // are ignored until the phase returns to STAGE_LOOP.
            if (Phase_ == ePhase.STAGE_LOOP)
            {
                PlaySE(SoundManager.eSe.WINDOW_OPEN);

                //スキルポップアップがNULLなら生成
                if (null == m_PickelDetailObj)
                {
                    // 生成
                    m_PickelDetailObj = NGUITools.AddChild(getChildObject((int)eObject.TOM_STAGE_PARTS), Common.resourceLoad("Prefabs/stageselect/pickel_detail_window"));
                    // 背景に合わせてレイヤーセット
                    m_PickelDetailObj.transform.FindChild("information_subwin_btn_cls").gameObject.layer = getChildObject((int)eObject.TOM_STAGE_PARTS).layer;
                    m_PickelDetailObj.transform.FindChild("pickel_detail_pk_cosplay_window/cosplay_window_btn_cls").gameObject.layer = getChildObject((int)eObject.TOM_STAGE_PARTS).layer;

                    m_PickelDetail = m_PickelDetailObj.GetComponent<PickelDetail>();
                }

                // The window is created once and kept; later clicks only reactivate it.
                m_PickelDetailObj.SetActive(true);
                // Init is given the pickel for the current ClearPeriodCount_ on every open, so the
                // window reflects the pickel in use at that moment.
                m_PickelDetail.Init(PosstionPickelList_[ClearPeriodCount_]);
                Phase_ = ePhase.PICKEL_DETAIL;
            }
        }

        /// <summary>
        /// 特効エフェクト 更新処理
        /// </summary>
        private void UpdateTokkoEff()
        {
            // The timer drives a three-step pulse: in over 0.4 s (alpha 0→1, scale 1→1.18), out
            // over 0.4 s (alpha 1→0, scale 1.18→1.3), then idle. Idle hands back to eIn without
            // resetting the timer, so eIn resumes from about 0.2 s.
            m_TokkoTimer += Time.deltaTime;
            switch (m_tokkoEffAnimPhase)
            {
                case eTokkoEffAnimPhase.eIn:
                    {
                        // At 0.2 s into eIn, alpha is 0.5 and scale is 1.09.
                        m_TokkoEffAlfa = 1 * (m_TokkoTimer / 0.4f);
                        m_TokkoEffScale = 1.0f + 0.18f * (m_TokkoTimer / 0.4f);

                        if (m_TokkoTimer >= 0.4f)
                        {
                            // Snaps to the exact end values and resets the timer, so frame
                            // overshoot is not carried into eOut.
                            m_TokkoEffAlfa = 1;
                            m_TokkoEffScale = 1.18f;
                            m_TokkoTimer = 0.0f;
                            m_tokkoEffAnimPhase = eTokkoEffAnimPhase.eOut;
                        }
                        break;
                    }
                case eTokkoEffAnimPhase.eOut:
                    {
                        m_TokkoEffAlfa = 1 - 1 * (m_TokkoTimer / 0.4f);
                        // At 0.2 s into eOut, alpha is 0.5 and scale is 1.24.
                        m_TokkoEffScale = 1.18f + 0.12f * (m_TokkoTimer / 0.4f);
                        if (m_TokkoTimer >= 0.4f)
                        {
                            m_TokkoEffAlfa = 0;
                            m_TokkoTimer = 0.0f;
                            m_TokkoEffScale = 1.3f;
                            m_tokkoEffAnimPhase = eTokkoEffAnimPhase.eidle;
                        }
                        break;
                    }
                case eTokkoEffAnimPhase.eidle:
                    {
                        // Idle keeps alpha at 0 from eOut's end until the timer passes 0.2 s, then
                        // restarts the cycle at scale 1.
                        if (m_TokkoTimer > 0.2f)
                        {
                            m_TokkoEffAlfa = 0;
                            m_TokkoEffScale = 1.0f;
                            m_tokkoEffAnimPhase = eTokkoEffAnimPhase.eIn;
                        }
                        break;
                    }
            }

            //変色処理
            UserPickel userPickel = PosstionPickelList_[ClearPeriodCount_];
            for (int block = 0; block < StageParam_.BlockList.Count; block++)
            {
                if( StageParam_.BlockList[block] != null )
                {
                    // cheking is the block's InitDigCount minus one, passed to IsTokkoCheck
                    // together with the motif.
                    int cheking = StageParam_.BlockList[block].InitDigCount - 1;
                    int motif = StageParam_.BlockList[block].motifID;
                    int gimmic = StageParam_.BlockList[block].gimmick;
                    int itemBox = StageParam_.BlockList[block].fossil;

                    // ボムレンジチェック
                    bool brange = false;
                    // A block with a fossil value of 0 or more also glows when
                    // IsCheckGimmick(HiddenBoxRatio) is true.
                    if (0 <= itemBox)
                    {
                        brange = IsCheckGimmick(HiddenBoxRatio);// 宝箱
                    }

                    // 特効枠判定
                    if (PuzzleSkill.IsTokkoCheck(userPickel, motif, cheking) || brange)
                    {
                        // The tokko frame has priority, so a matching block never gets the gimmick
                        // frame. Blocks matching neither check have both frames turned off, and
                        // every block shares the same alpha and scale.
                        StageParam_.BlockList[block].SetTokkoEff(true, m_TokkoEffAlfa, m_TokkoEffScale);
                    }
                    // 罠枠判定
                    else if (IsCheckGimmick(gimmic))
                    {
                        StageParam_.BlockList[block].SetTokkoEffGimmick(true, m_TokkoEffAlfa, m_TokkoEffScale);
                    }
                    else
                    {
                        StageParam_.BlockList[block].SetTokkoEff(false, m_TokkoEffAlfa, m_TokkoEffScale);
                        StageParam_.BlockList[block].SetTokkoEffGimmick(false, m_TokkoEffAlfa, m_TokkoEffScale);
                    }
                }
            }

            // ヒットギミック罠枠判定
            for (int block = 0; block < HitGimmickList_.Count; block++)
            {
                if( HitGimmickList_[block] != null )
                {
                    // Hit gimmicks are judged by their kind against the current pickel,
                    // independently of the block loop above.
                    bool hitFlag = PuzzleSkill.IsHitgimmickPowupCheck(userPickel, HitGimmickList_[block].kind);
                    HitGimmickList_[block].SetTokkoEff(hitFlag, m_TokkoEffAlfa, m_TokkoEffScale);
                }
            }
        }

        /// <summary>
        /// ギミックアイコンアトラス変更確認
        /// </summary>
        /// <returns>true:変更する false:元のまま</returns>
        /// <param name="kind">GameCommon.eGimmickKindで指定</param>
        private bool IsChangeGimmickAtlas(int kind)
        {
            bool isChange = false;

            // Both special atlases must be loaded. Then a change is requested only when
            // PuzzleSkill reports the normal gimmick for this kind's type as disabled.
            if (specialGimmickAtlas_ != null && specialGimmickCommonAtlas_ != null)
            {
                // 通常ギミックが無効化なら変更
                if (PuzzleSkill.IsNormalGimmickEnable(GameCommon.GimmickKind2Type((GameCommon.eGimmickKind)kind)) == false)
                {
                    isChange = true;
                }
            }

            return isChange;
        }
    }
}
