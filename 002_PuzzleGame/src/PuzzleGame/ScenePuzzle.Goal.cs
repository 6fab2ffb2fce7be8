/*
 * Runs the stage-goal sequence of the puzzle scene one frame at a time. StageGoalProc moves
 * GoalPhase_ through the clear text, the clear fade, fireworks, the congratulation banner, result
 * saving, the goal network call and the tutorial flags, then hands off to the next scene. In a
 * bonus stage it waits for pending blocks and chains to settle, zooms a banner and returns to the
 * puzzle scene. The fireworks run as a nested phase machine: GoalFireInit builds GoalFireList_,
 * GoalMarkingProc places the pieces, LaunchProc flies them and counts FierWorkBonus_, and
 * InitFireworkBonus turns that count into score. PauseMenuButton routes pause-menu clicks by
 * button name.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

using Furniture;

namespace PuzzleGame
{
	public partial class ScenePuzzle : ManageObject
	{
		/// <summary>
		/// Called once per frame while the stage is finishing. Each case does one step and sets
		/// GoalPhase_ for the next frame, so most phases wait by doing nothing until their
		/// condition holds. DigBlockProc(false) at the end runs on every call, whatever the phase.
		/// </summary>
		void StageGoalProc()
		{
			switch (GoalPhase_) {
				case eGoalPhase.INIT:
					// The bonus stage skips the clear text and the fireworks. It only waits until
					// no bombs, block scores or chain results are left pending.
					if (CurrentScene_ == define.eScenes.BonusStage) {
						if (BomList_.Count <= 0 && BlockScore_.Count <= 0 && ChainResultList_.Count <= 0) {
							GoalPhase_ = eGoalPhase.JERRY_END;
						}
					} else {
						// Nothing in this branch runs while Tom is still moving, but GoalDoorProc
						// below is still called every frame.
						if ( ! isTomMove_) {
							// The active clear arrow works as a one-shot latch. Hiding it means
							// the pickel-rest bonus is granted once, even though this phase
							// repeats every frame.
							if (getChildObject(AD_T.CLEARARROW_TOM).activeSelf == true) {
								getChildObject(AD_T.CLEARARROW_TOM).SetActive(false);
								AnimChange("ch_stage_clear000_set", UIBasicSprite.Flip.Nothing);

								if (UserInfo.PlayMode == ePlayMode.Normal || UserInfo.PlayMode == ePlayMode.Event) {
									// The checkpoint bonus for the current clear period is added
									// to both the running and the constant rest score. The rest
									// bonus display then starts from the updated total.
									int addscore = GetCheckPointPickelBonus(ClearPeriodCount_);
									PickelRestScore_ += addscore;
									ConstPickelRestScore_ += addscore;

									m_AnotherStarCheck.CheckRestDigBorder(DigCount_, true);
									PickelRestBonus_.Start(PickelRestScore_, DigCount_);
								}
							}

							// In weekly mode, pending block scores are discarded so that the drain
							// check below does not wait on them.
							if (UserInfo.PlayMode == ePlayMode.Weekly) {
								BlockScore_.Clear();
							}
							
							// The clear text is created only after every pending bomb, block score
							// and chain result has drained. Until then this phase repeats.
							if (BomList_.Count <= 0 && BlockScore_.Count <= 0 && ChainResultList_.Count <= 0) {
								CreateClearText();
								GoalPhase_ = eGoalPhase.CLEAR_WAIT;
							}
						}
						GoalDoorProc();
					}
				break;
				
				case eGoalPhase.CLEAR_WAIT:
					// The clear animation counts as finished once its Animator speed has been set
					// to 0.
					if (Clear_.GetComponent<Animator>().speed == 0f) {
						GoalPhase_ = eGoalPhase.CLEAR_FADEOUT;
					}
				break;
				
				case eGoalPhase.CLEAR_FADEOUT:
					// ClearFadeout returns false once alpha reaches 0. Only the Puzzle scene then
					// goes on to fireworks; other scenes end directly.
					if ( ! ClearFadeout()) {
						if (CurrentScene_ == define.eScenes.Puzzle) {
							GoalPhase_ = eGoalPhase.FIRE;
						} else {
							SystemRoot.SoundManagerScript.SePlay( SoundManager.eSe.STAGE_END );
							GoalPhase_ = eGoalPhase.END;
						}
					}
				break;
				
				case eGoalPhase.FIRE:
					// GoalFireInit returns false when no fireworks were earned, which skips WAIT
					// and goes straight to the tutorial step.
					if (GoalFireInit()) {
						GoalPhase_ = eGoalPhase.WAIT;
					} else {
						GoalPhase_ = eGoalPhase.TUTORIAL_INIT;
					}
				break;
				
				case eGoalPhase.WAIT:
					if ( ! GoalFireProc()) {
						GoalPhase_ = eGoalPhase.TUTORIAL_INIT;
					}
				break;

				case eGoalPhase.TUTORIAL_INIT:
					// The goal-bonus tutorial dialog is requested only when at least one firework
					// was earned.
					if (CurrentFireworkNum_ > 0) {
						TutorialManager.SetReqDialog(eTutorialLabel.MAIN_GAME_Goalbonus_01);
					}

					GoalPhase_ = eGoalPhase.TUTORIAL_WAIT;
				break;

				case eGoalPhase.TUTORIAL_WAIT:
					// Waits for any running tutorial to finish before showing the congratulation
					// banner. Creating the banner also resets its 3-second timer.
					if ( ! TutorialManager.IsExecAny()) {
						CreateCongratulation();

						GoalPhase_ = eGoalPhase.CONGRATULATION_WAIT;
                        ButtonEscapeTouch.InitButton();
					}
				break;
				
				case eGoalPhase.CONGRATULATION_WAIT:
					// Once the banner's zoom finishes, Tom switches to the clear002 animation. The
					// name check stops AnimChange from being called again every frame.
					if ( ! ZoomUp(getChildObject(AD_T.CONGRATULATION)) && currentTom_.name != "ch_stage_clear002_set") {
						AnimChange("ch_stage_clear002_set", UIBasicSprite.Flip.Nothing);
					}

					// The phase advances when the 3-second timer runs out, when a touch ends, or
					// when the escape button is pressed. It never advances while the pickel rest
					// bonus is still counting.
					CongratulationWaitTime_ -= Time.deltaTime;
					bool isNext = false;
					if (CongratulationWaitTime_ <= 0f) {
						isNext = true;
					}
					if (InputManager.isTouch() && InputManager.Phase() == InputManager.ePhase.Ended) {
						isNext = true;
					}
					isNext |= ButtonEscapeTouch.IsPressed();
					if (PickelRestBonus_ != null && ! PickelRestBonus_.IsFinished) {
						isNext = false;
					}

					if (isNext) {
						SystemRoot.SoundManagerScript.SePlay( SoundManager.eSe.STAGE_END );
						GoalPhase_ = eGoalPhase.END;
					}
				break;

				case eGoalPhase.TUTORIAL_STAGECLEAR_INIT:
					// Clear flags are set only for stages 1 to 5. Stage 5 sets two flags, and any
					// other stage sets none.
					switch (CurrentStage_) {
						case 1:
							TutorialManager.SetFlag(eTutorialFlag.MAIN_GAME_FIRST_CLEAR);
							break;
						case 2:
							TutorialManager.SetFlag(eTutorialFlag.MAIN_GAME_SECOND_CLEAR);
							break;
						case 3:
							TutorialManager.SetFlag(eTutorialFlag.MAIN_GAME_THIRD_CLEAR);
							break;
						case 4:
							TutorialManager.SetFlag(eTutorialFlag.MAIN_GAME_FOURTH_CLEAR);
							break;
						case 5:
							TutorialManager.SetFlag(eTutorialFlag.MAIN_GAME_FIFTH_CLEAR_FIRST);
							TutorialManager.SetFlag(eTutorialFlag.MAIN_GAME_FIFTH_CLEAR_SECOND);
							break;
						default:
							break;
					}

					GoalPhase_ = eGoalPhase.TUTORIAL_STAGECLEAR_WAIT;
				break;

				case eGoalPhase.TUTORIAL_STAGECLEAR_WAIT:
					// Once no tutorial is running, the change to the GameResult scene is
					// requested. The machine then parks in END_WAIT, which does nothing.
					if ( ! TutorialManager.IsExecAny()) {
						SystemRoot.SceneManagerScript.sendMessage( SceneManager.eSendMessage.ChangeScene, define.eScenes.GameResult );
						Phase_ = ePhase.STAGE_END;
						GoalPhase_ = eGoalPhase.END_WAIT;
					} 
				break;
				
				case eGoalPhase.END_WAIT:
				break;
				
				case eGoalPhase.JERRY_END:
					// The bonus stage ends once the zoom of its banner completes.
					if ( ! ZoomUp(getChildObject(AD_T.JERRYSAIL_TO_HOUSE))) {
						SystemRoot.SoundManagerScript.SePlay( SoundManager.eSe.STAGE_END );
						GoalPhase_ = eGoalPhase.END;
					}
				break;

				case eGoalPhase.END:
					// Results are gathered only after the circle-mask transition finishes. The
					// phase changes at the end of this block, so the block runs once.
					if ( ! SystemRoot.SceneManagerScript.CircleMaskOut()) {
						float pickelRate = 0f;
						// The pickel bonus rate is the mean score magnification of all placed
						// pickels. PickelId and Lv are 1-based indexes into the data tables. For
						// example, table values 1.2 and 1.4 for two pickels give a rate of 1.3.
						for (int i=0; i<PosstionPickelList_.Length; ++i) {
							int scoreMagId = PickelDataBase_.list[PosstionPickelList_[i].PickelId - 1].scoreMAG;
							pickelRate += (float)ScoreMagDataBase_.list[scoreMagId - 1].table[PosstionPickelList_[i].Lv - 1];
						}
						PuzzleResultSave.PickelBonusRate = pickelRate / (float)PosstionPickelList_.Length;
						
						PuzzleResultSave.ItemList = GetItemList_;
						PuzzleResultSave.Score = ScoreCurrent_;
						// m_AddScoreType is adjusted against the final score before its breakdown
						// is copied into the saved result.
						m_AddScoreType.Adjust(ScoreCurrent_);

						PuzzleResultSave.AddScoreType.RankScore = m_AddScoreType.RankScore;
						PuzzleResultSave.AddScoreType.FurnitureScore = m_AddScoreType.FurnitureScore;
						PuzzleResultSave.AddScoreType.PickelScore = m_AddScoreType.PickelScore;
						PuzzleResultSave.AddScoreType.RestPickelScore = m_AddScoreType.RestPickelScore;
						PuzzleResultSave.AddScoreType.BonusScore = m_AddScoreType.BonusScore;
						PuzzleResultSave.AddScoreType.PickelBonusScore = m_AddScoreType.PickelBonusScore;
						// The saved gold includes gold from excess material. It is computed before
						// UpdateExcessMaterial is called below.
						PuzzleResultSave.Gold = CurrentGold_  + ExcessMaterialGold();
						if (CurrentScene_ == define.eScenes.Puzzle) {
							PuzzleResultSave.Gift = 0;
							// Gift takes the Num of the first item whose Rare is 3 or more and no
							// other, because the loop breaks on the first match.
							for (int i=0; i<GetItemList_.Count; ++i) {
								if (GetItemList_[i].Rare >= 3) {
									PuzzleResultSave.Gift += GetItemList_[i].Num;
									break;
								}
							}
						}
						UpdateExcessMaterial();
						
						PuzzleResultSave.GachaPoint = UserInfo.GachaP;
						PuzzleResultSave.ClearStage	= CurrentStage_;
						
						if (UserInfo.PlayMode == ePlayMode.Normal ||
						    UserInfo.PlayMode == ePlayMode.Event) {
							
							// ------イベント報酬増加 ---------
								if(EventAddExpRatio_ < 1f){
									// Raising any ratio below 1 to 1 means the event multiplier
									// can only keep or raise the stage exp.
									EventAddExpRatio_ = 1f;
								}

							// For example, stage exp 120 with a ratio of 1.5 saves 180. Play modes
							// other than Normal and Event save 0 exp.
							PuzzleResultSave.Exp = (int)((float)StageDatabase_.exp * EventAddExpRatio_);
						} else {
							PuzzleResultSave.Exp	= 0;
						}
						PuzzleResultSave.Star = GetStarSetting_.result;
						// Gacha points come from the stage table entry for a star count of 1 to 3.
						// For any other value, no table entry is assigned here before CurrentStone
						// is added.
						switch(PuzzleResultSave.Star)
						{
						case 1:
							PuzzleResultSave.GetGachaPoint = StageDatabase_.gacha_point[0];
							break;
						case 2:
							PuzzleResultSave.GetGachaPoint = StageDatabase_.gacha_point[1];
							break;
						case 3:
							PuzzleResultSave.GetGachaPoint = StageDatabase_.gacha_point[2];
							break;
						}
						PuzzleResultSave.GetGachaPoint += CurrentStone;
						//---------イベントポイントを加算する---------
						if (CurrentScene_ == define.eScenes.Puzzle)
						{
							EventInfo playEventInfo = EventListMng.GetEventInfo_WorldID(UserInfo.PlayWorld, UserInfo.PlayEvent);
							
							if (playEventInfo != null)
							{
								// BonusEventPointRaito is a percentage. A value of 20 gives a
								// multiplier of 1.2, so a score of 1000 in a ranking event yields
								// 1200 event points after flooring.
								float _BonusPointRadio = 1.0f + (PuzzleResultSave.BonusEventPointRaito / 100.0f);

								switch (playEventInfo.EventKind) {
								case eEventKind.GiftExchangeRanking:
								case eEventKind.GiftExchange:
									UserInfo_Event.EventPoint = Mathf.FloorToInt(_BonusPointRadio * (PuzzleResultSave.Gift + PuzzleResultSave.BonusGift));
									break;
								case eEventKind.GroupRanking:
								case eEventKind.TeamRanking:
								case eEventKind.Ranking:
									UserInfo_Event.EventPoint = Mathf.FloorToInt(_BonusPointRadio * (PuzzleResultSave.Score));
									break;
								}
							}
							// Only the Puzzle scene goes on to report the goal to the server.
							// Every other scene asks here to return to the Puzzle scene.
							GoalPhase_ = eGoalPhase.NW_PUZZLEGOAL;
						} else {
							SystemRoot.SceneManagerScript.sendMessage( SceneManager.eSendMessage.ChangeScene, define.eScenes.Puzzle );
							GoalPhase_ = eGoalPhase.END_WAIT;
						}
					}
				break;
				
				case eGoalPhase.NW_PUZZLEGOAL:
					PuzzleResultSave.WeekMaterialOver = false;
					// The ranking-point ratio defaults to 100. It takes the stage's rp_ratio only
					// for ranking worlds or point-exchange events.
					int _rp_Ratio = 100;
					if(StageDatabase_ != null){
						//------イベントポイント種別--->ランキングポイント
						if (EventListMng.IsRankingWorld(UserInfo.PlayWorld, UserInfo.PlayWorldType, UserInfo.PlayEvent) 
						    || EventListMng.IsPointExchangeEvent(UserInfo.PlayEvent) 
						    ) 
						{
							_rp_Ratio = StageDatabase_.rp_ratio;
						}
					}

					// The bonus event point ratio is sent as a percentage that includes the base
					// 100, so a 20 percent bonus is sent as 120.
					SystemRoot.Network_Ctrl_.PuzzleGoal ( 
					                                     AnotherStarManager.IsClearStype1,
					                                     AnotherStarManager.IsClearStype2,
					                                     _rp_Ratio,
					                                     PuzzleResultSave.BonusEventPointRaito + 100
					                                     );
					GoalPhase_ = eGoalPhase.NW_PUZZLEGOAL_WAIT;
				break;
				
				case eGoalPhase.NW_PUZZLEGOAL_WAIT:
					// Polls the network each frame. The stage-clear tutorial flags are set only
					// after the goal request completes.
					if (SystemRoot.Network_Ctrl_.NetworkConnect_END()) {
						GoalPhase_ = eGoalPhase.TUTORIAL_STAGECLEAR_INIT;
					}
				break;
			}
			
			DigBlockProc( false );
		}
		
		/// <summary>
		/// Clones the congratulation template under the upper UI layer, using the template's own
		/// position and scale. It also starts the 3-second wait used in CONGRATULATION_WAIT.
		/// </summary>
		void CreateCongratulation()
		{
			GameObject baseObj = getChildObject(AD_T._CONGRATULATION);
			GameObject obj = GameObject.Instantiate(baseObj) as GameObject;
			obj.transform.parent = getChildObject(AD_T.UI_UPPER).transform;
			obj.transform.localPosition = getChildObject(AD_T._CONGRATULATION).transform.localPosition;
			obj.transform.localScale = getChildObject(AD_T._CONGRATULATION).transform.localScale;
			obj.SetActive(true);
			CongratulationWaitTime_ = 3f;
		}
		
		/// <summary>
		/// Lowers the clear call sprite's alpha by deltaTime each call and reports whether any
		/// alpha remains. Starting from alpha 1, this takes about one second.
		/// </summary>
		bool ClearFadeout()
		{
			float alpha = Clear_.transform.Find("clear_call_set").gameObject.GetComponent<UISprite>().alpha;
			alpha -= Time.deltaTime;
			if (0 >= alpha) {
				alpha = 0f;
			}
			Clear_.transform.Find("clear_call_set").gameObject.GetComponent<UISprite>().alpha = alpha;
			
			return (0f != alpha);
		}
		
		/// <summary>
		/// Clones the clear text under the lower UI layer and keeps it in Clear_. CLEAR_WAIT and
		/// ClearFadeout read Clear_, and the DIM firework phase destroys it. The method also marks
		/// the current stage open, flags the world-open drama when the next world is still locked
		/// and the stage is 5 or later, and swaps the BGM for a jingle.
		/// </summary>
		void CreateClearText()
		{
			GameObject ctBaseObj = getChildObject(AD_T._CLEAR_TEXT);
			GameObject ctObj = GameObject.Instantiate(ctBaseObj) as GameObject;
			ctObj.transform.parent = getChildObject(AD_T.UI_UNDER).transform;
			ctObj.transform.localPosition = Vector3.zero;
			ctObj.transform.localScale = Vector3.one;
			ctObj.SetActive(true);
			Clear_ = ctObj;
			
			//ユーザ情報の現在のステージ番号に書き込み---------------------
			int worldCnt = UserInfo.GetWorldCount(UserInfo.PlayWorldType);

			//ワールドを開けるステージをOPENにしておく
			if (UserInfo.PlayWorld + 1 <= worldCnt)
			{
				// This branch is reached only when a next world exists. For example, with 4 worlds
				// of this type, clearing a stage in world 4 checks nothing here.
				WorldInfo wi = UserInfo.GetWorldInfo(UserInfo.PlayWorld + 1, UserInfo.PlayWorldType, UserInfo.PlayEvent);

				if (wi != null)
				{
					bool _betLock = wi.IsUnlock;

					if(UserInfo.PlayStage >= 5)
					{
						if(!_betLock)//ロック解除済みではないので演出を表示する。
						{
							Common.Flag.Set(Common.eFlag.DramaDispWorldOpen);
						}
					}
				}
			}
			//ステージオープンは状態セットの処理を合わせる

			UserInfo.SetStageOpen( UserInfo.PlayWorld, UserInfo.PlayWorldType, UserInfo.PlayStage, UserInfo.PlayEvent, true);

			ctObj.transform.Find("pz_message_0000").gameObject.SetActive(false);
			
			//ジングルを鳴らして、bgm止める
			SystemRoot.SoundManagerScript.JinglePlay( SoundManager.eJingle.DELIGHT3);
			SystemRoot.SoundManagerScript.BgmStop( BgmName_, true);
		}
		
		/// <summary>
		/// Builds one firework, effect and marker for each earned firework at the first open goal,
		/// falling back to goal 0 when none is open. When CurrentFireworkNum_ is 0 it returns false
		/// and creates nothing. Each set starts inactive and is stored in GoalFireList_ for
		/// GoalMarkingProc and LaunchProc.
		/// </summary>
		bool GoalFireInit()
		{
			int goalIdx = 0;
			for (int i = 0; i < GoalList_.Count; ++i) {
				if (GoalList_[i].isOpen_) {
					goalIdx = i;
					break;
				}
			}

			if (0 == CurrentFireworkNum_) {
				return false;
			}


			GameObject fireworkBase = Common.resourceLoad("Prefabs/firework");
			GameObject effectBase   = Common.resourceLoad("Prefabs/fireeffect");
			GameObject markerBase   = Common.resourceLoad("Prefabs/marker");
			GameObject markerObj    = markerBase.transform.Find("marker").gameObject;

			for (int i = 0; i < CurrentFireworkNum_; ++i) {
				//花火を上げるオブジェクト
				GameObject fireObj = GameObject.Instantiate(fireworkBase) as GameObject;
				// Names carry a two-digit index, for example firework00, fireeffect00_00 and
				// marker00.
				fireObj.name = "firework" + i.ToString("00");
				fireObj.transform.parent = getChildObject(AD_T.PUZZLE_STAGE).transform;
				fireObj.transform.localScale = Vector3.one;
				if (GoalList_.Count > 0) {
					fireObj.transform.localPosition  = GoalList_[goalIdx].Object_ != null ? GoalList_[goalIdx].Object_.transform.localPosition : Vector3.zero;
				} else {
					fireObj.transform.localPosition = Vector3.zero;
				}
				fireObj.GetComponent<UISprite>().depth = 24;
				fireObj.SetActive(false);

				GameObject effectObj = GameObject.Instantiate(effectBase) as GameObject;
				effectObj.name = "fireeffect" + i.ToString("00") + "_00";
				effectObj.transform.parent = getChildObject(AD_T.PUZZLE_STAGE).transform;
				effectObj.transform.localScale = Vector3.one;
				effectObj.transform.localPosition  = GoalList_[goalIdx].Object_.transform.localPosition;
				effectObj.GetComponent<UISprite>().depth = 24;
				effectObj.SetActive(false);

				GameObject _makerObj = GameObject.Instantiate(markerObj) as GameObject;
				_makerObj.name = "marker" + i.ToString("00");
				_makerObj.transform.parent = getChildObject(AD_T.PUZZLE_STAGE).transform;
				_makerObj.transform.localScale = Vector3.one;
				_makerObj.transform.localPosition = GoalList_[goalIdx].Object_.transform.localPosition;
				_makerObj.GetComponent<UISprite>().depth = 24;
				_makerObj.SetActive(false);

				
				
				// GoalMarkingProc later uses this list position to pick each firework's horizontal
				// offset.
				GoalFireList_.Add(new GoalFire(_makerObj, fireObj, effectObj , i));
			}
			
			return true;
		}		
		
		/// <summary>
		/// Runs one frame of the firework sequence. The phases go INIT, MARKING, DIM, LAUNCH, then
		/// BONUS if any firework reached the top, then END. It returns false only after END has
		/// faded the filter out; outside event worlds, the scroll back to Tom must also have
		/// stopped.
		/// </summary>
		bool GoalFireProc()
		{
			bool _bEnd = true;
			
			switch (FireworkPhase_) {
				case eFireworkPhase.INIT:
					FierWorkBonus_ = 0;
					FireworkPhase_ = eFireworkPhase.MARKING;
				break;
				
				case eFireworkPhase.MARKING:
					// GoalMarkingProc always returns false, so marking finishes in one frame and
					// the black filter is shown at once.
					if ( ! GoalMarkingProc()) {
						BlackFilter_.SetActive(true);
						FireworkPhase_ = eFireworkPhase.DIM;
					}
				break;
				
				case eFireworkPhase.DIM:
					// The black filter fades in at one alpha unit per second until it reaches 0.5,
					// about half a second. Tom's animation then changes, the clear text object is
					// destroyed and launching starts.
					UITexture _tex = BlackFilter_.GetComponent<UITexture>();
					_tex.alpha += Time.deltaTime;
					if (0.5f <= _tex.alpha) {
						_tex.alpha = 0.5f;
						AnimChange("ch_stage_clear001_set", UIBasicSprite.Flip.Nothing);
						FireworkPhase_ = eFireworkPhase.LAUNCH;
						
						GameObject.DestroyImmediate(Clear_);
						Clear_ = null;
					}
				break;
				
				case eFireworkPhase.LAUNCH:
					// LaunchProc removes fireworks as they leave the screen or finish their
					// effect. The phase ends once the list is empty.
					LaunchProc();
					if (0 == GoalFireList_.Count) {
						if (0 < FierWorkBonus_) {
							InitFireworkBonus();
							FireworkPhase_ = eFireworkPhase.BONUS;					
						} else {
							FireworkPhase_ = eFireworkPhase.END;
						}
					}
				break;
				
				case eFireworkPhase.BONUS:					
					GameObject bonusBaseObj = getChildObject(AD_T.ROCKET_BONUS);
					// The bonus display counts as done when its TweenPosition is disabled. The
					// converted bonus then overwrites PickelRestScore_.
					if (!bonusBaseObj.GetComponent<TweenPosition>().enabled) {
						bonusBaseObj.SetActive(false);
						PickelRestScore_ = FierWorkBonus_;
						
						FireworkPhase_ = eFireworkPhase.END;
					}
				break;
				
				case eFireworkPhase.END:
					UITexture _tex2 = BlackFilter_.GetComponent<UITexture>();
					_tex2.alpha -= Time.deltaTime;
					// In event worlds the sequence ends once the filter is fully clear. Other
					// worlds also need ScrollTomPos to leave the scroll bar value unchanged during
					// the frame.
					if (0f >= _tex2.alpha) {
						_tex2.alpha = 0f;
					}

					if(UserInfo.PlayWorldType == WorldInfo.eWorldType.Event) {
						if (0f == _tex2.alpha) {
							_bEnd = false;
						}
					} else {
						float currentScroll = ScrollBar_.value;
						ScrollTomPos(2.0f);
						float endScroll = ScrollBar_.value;
						if (currentScroll == endScroll && 0f == _tex2.alpha) {
							_bEnd = false;
						}
					}
				break;	
			}
			
			//黒幕の位置固定
			Vector3 bkpos = getChildObject(AD_T.ALL_BASE).transform.localPosition;
			// Each frame the filter keeps the base object's x and z but takes its y from the clip
			// panel's region, truncated to a whole number.
			bkpos.y = (int)ClipPanel_.finalClipRegion.y;
			BlackFilter_.transform.localPosition = bkpos;
			
			return _bEnd;
		}
		
		/// <summary>
		/// Shows the rocket bonus panel and converts FierWorkBonus_ from a count of fireworks into
		/// a score. The multiplier is the user's score and rank bonuses, when a world list exists,
		/// plus the magnification of the pickel at ClearPeriodCount_. For example, 3 fireworks with
		/// a multiplier of 1.2 give 3 × 1.2 × 5000 = 18000, shown as 18,000.
		/// </summary>
		void InitFireworkBonus()
		{
			GameObject bonusBaseObj = getChildObject(AD_T.ROCKET_BONUS);
			bonusBaseObj.SetActive(true);
			GameObject firePickelObj = bonusBaseObj.transform.Find("rocket_bonus_pickel_Label").gameObject;
			UILabel match_pickelLabel = firePickelObj.GetComponent<UILabel>() as UILabel;
			// The pickel label shows the firework count before the count is overwritten by the
			// score below.
			match_pickelLabel.text = FierWorkBonus_.ToString();
			float mag = 0f;
			if (UserInfo.WorldList != null)
			{
				mag = UserInfo.CalcScoreBonusMagnification() + UserInfo.CalcScoreBonusRank();
			}
			int scoreMagId = PickelDataBase_.list[PosstionPickelList_[ClearPeriodCount_].PickelId - 1].scoreMAG;
			float pickelMag = (float)ScoreMagDataBase_.list[scoreMagId - 1].table[PosstionPickelList_[ClearPeriodCount_].Lv - 1];
			mag += pickelMag;
			float match_base = FierWorkBonus_ * mag * 5000.0f;

			GameObject match_score = bonusBaseObj.transform.Find("rocket_bonus_Label").gameObject;
			UILabel match_label = match_score.GetComponent<UILabel>() as UILabel;
			match_label.text = string.Format("{0:#,0}", match_base);
			// The score is truncated to an int. It becomes PickelRestScore_ in the BONUS phase.
			FierWorkBonus_ = (int)match_base;
		}
		
		/// <summary>
		/// Steps through GoalFireList_ from the end, so removals do not skip entries. Inactive
		/// fireworks wait for their effect to end and are then removed. Flying ones are removed
		/// when they leave world x -0.5 to 0.5, or when they pass world y 1, which adds one to
		/// FierWorkBonus_; otherwise they explode any active block they touch. Fireworks not yet
		/// flying count down their delay and then launch.
		/// </summary>
		void LaunchProc()
		{
			bool _bAllMarkingOn = true;
			for(int i = GoalFireList_.Count - 1; 0 <= i; --i) {
				if (GoalFireList_[i].Firework.activeSelf == false) {
					GoalFireList_[i].EffectOff();
					if (GoalFireList_[i].EffectOff()) {
						GoalFireList_.Remove(GoalFireList_[i]);
					}
				} else {
					if (GoalFireList_[i].isFly) {
						// launchTimer_ is shared by all fireworks and is reduced once per flying
						// firework each frame. Every launch resets it to 2 seconds.
						launchTimer_ -= Time.deltaTime;
						
						float x = GoalFireList_[i].Firework.transform.position.x;
						float y = GoalFireList_[i].Firework.transform.position.y;
						if (x < -0.5f || 0.5f < x) {
							GoalFireList_[i].DestroyObject();
							GoalFireList_.Remove(GoalFireList_[i]);
						} else if (1 < y) {
							FierWorkBonus_++;
							GoalFireList_[i].DestroyObject();
							GoalFireList_.Remove(GoalFireList_[i]);
						} else if (0 > launchTimer_) {
							// When the timer has run out, the firework is left in place and the
							// scrolling below is skipped for this frame.
							_bAllMarkingOn = false;
						} else {
							// The firework's position is mapped to a block index. An active block
							// is blown up and starts the hit effect, while an inactive block
							// starts the spark particles only once.
							int idx = CharaPos_to_Idx(GoalFireList_[i].Firework);
							if (null != BlockList_[idx]) {
								if (BlockList_[idx].activeSelf == true) {
									BomExplosionProc( idx , true);
									
									GoalFireList_[i].EffectOn();
									
									PlaySE( SoundManager.eSe.FIREWORK_HIT );
								} else {
									if (GoalFireList_[i].isEffect == false) {
										GoalFireList_[i].isEffect = true;
										GoalFireList_[i].Spark.AddComponent<ParticlePlay>();
									}
								}
							}
						}
					} else {
						// Deray is a delay in seconds that counts down before launch.
						if (0 >= GoalFireList_[i].Deray) {
							if ( ! GoalFireList_[i].isFly) {
								GoalFireList_[i].isFly = true;	
								GoalFireList_[i].Marker.SetActive(false);
								Vector3 firePos = GoalFireList_[i].Firework.transform.localPosition;	
								Vector3 markerPos = GoalFireList_[i].Marker.transform.localPosition;
				
								float x = 0, y = 0;
								// The direction is scaled by dividing by the larger signed
								// difference, so that axis gets 1. For example, a firework at
								// (0,0) and a marker at (5,100) give y 1 and x 0.05, which makes a
								// velocity of (0.075, 1.9).
								if (markerPos.y - firePos.y < markerPos.x - firePos.x) {
									x = (markerPos.x - firePos.x) / (markerPos.x - firePos.x);
									y = (markerPos.y - firePos.y) / (markerPos.x - firePos.x);
								} else {
									y = (markerPos.y - firePos.y) / (markerPos.y - firePos.y);
									x = (markerPos.x - firePos.x) / (markerPos.y - firePos.y);
								}

								Rigidbody2D rigidbody = GoalFireList_[i].Firework.AddComponent<Rigidbody2D>();	
								rigidbody.velocity = new Vector3(x * 1.5f, y * 1.9f);
								// With gravity turned off, the firework keeps this velocity in a
								// straight line.
								rigidbody.gravityScale = 0f;
								
								

								PlaySE(SoundManager.eSe.FIREWORK);
								launchTimer_ = 2f;
							}
						} else {
							GoalFireList_[i].Deray -= Time.deltaTime;
						}
					}
				}
			}
			
			// When no firework is waiting on an expired timer, the view follows the highest
			// firework. Once its world y is above -0.5, the scroll value drops by a fifth of one
			// row each frame. For example, 300 reserved blocks in 10 columns give 30 rows and a
			// step of 1/150.
			if (_bAllMarkingOn) {
				int maxFire = -1;
				for (int i = GoalFireList_.Count - 1; 0 <= i; --i) {
					if (maxFire != -1) {
						if (GoalFireList_[i].Firework.transform.localPosition.y > GoalFireList_[maxFire].Firework.transform.localPosition.y) {
							maxFire = i;
						}
					} else {
						maxFire = i;
					}
				}
				if (0 <= maxFire && 0 < GoalFireList_.Count) {
					if (GoalFireList_[maxFire].Firework.transform.position.y > -0.5f) {
						int lineNum = StageParam_.BlockReserve.Count / BlockColumn_;
						float rate = (1.0f / (float)lineNum) / 5f;
						ScrollBar_.value -= rate;
					}
				}
			}
		}
		
		void SetEndCountDown(float value)
		{
			// Restarts the countdown's scale and alpha tweens from the beginning and shows the
			// sprite for the whole part of value. For example, 3.7 selects pz_pl_count_03.
			getChildObject(AD_T.END_COUNTDOWN).GetComponent<TweenScale>().ResetToBeginning();
			getChildObject(AD_T.END_COUNTDOWN).GetComponent<TweenAlpha>().ResetToBeginning();
			getChildObject(AD_T.END_COUNTDOWN).GetComponent<TweenScale>().PlayForward();
			getChildObject(AD_T.END_COUNTDOWN).GetComponent<TweenAlpha>().PlayForward();
			getChildObject(AD_T.END_COUNTDOWN).GetComponent<UISprite>().spriteName = "pz_pl_count_" + ((int)value).ToString("00");	

		}
		
		bool GoalMarkingProc()
		{
			// Each firework whose marker is inactive is placed 50 below the congratulation banner
			// and offset horizontally by its list index, from -100 at index 0 to 0 at index 4. Its
			// marker goes 100 higher with a random x jitter from -10 to 9. The method always
			// returns false, so MARKING lasts one frame.
			Vector3 bpos = getChildObject(AD_T.CONGRATULATION).transform.localPosition;
			bpos.y -= 50f;
			float[] xpos = new float[] {-100f, 100f, 50f, -50f, 0};
			for (int i = GoalFireList_.Count - 1; 0 <= i; --i) 	{
				if (GoalFireList_[i].Marker.activeSelf == false) 	{
					Vector3 firePos = bpos;
					firePos.x += xpos[i];
					
					GoalFireList_[i].Firework.transform.localPosition = firePos;
					GoalFireList_[i].Firework.SetActive(true);
					
					Vector3 markerPos = firePos;
					markerPos.x += UnityEngine.Random.Range(-10, 10);
					markerPos.y += 100f;
					GoalFireList_[i].Marker.transform.localPosition = markerPos;
					
				}
			}
			
			return false;
		}
		
		void AddRigidBody(GameObject obj, float gravity)
		{
			// Gives obj a random launch, reusing its Rigidbody2D if it already has one. The
			// vertical speed is 3 to 7 times dig_impact_time_, and the horizontal speed is -0.7 to
			// 0.7 in steps of 0.1, because the velocity takes impactY as x and impactX as y.
			float impactX = UnityEngine.Random.Range(3, 8) * dig_impact_time_;
			float impactY = (UnityEngine.Random.Range(0, 15)-7) * 0.1f;

			Rigidbody2D rigidbody = obj.GetComponent<Rigidbody2D>();
			if (null == rigidbody) {
				rigidbody = obj.AddComponent<Rigidbody2D>();
			}
			rigidbody.velocity = new Vector3(impactY, impactX);
			rigidbody.gravityScale = gravity;
		}
		
		void JerryStageInit()
		{
			// Saves the clear period for the bonus stage, clears the debug jerry and clear flags,
			// and asks the scene manager to add the BonusStage scene.
			PuzzleResultSave.Period = ClearPeriodCount_;

			puzzleDebug_.jerryStage_ = false;
			puzzleDebug_.clearStage_ = false;

			SystemRoot.SceneManagerScript.sendMessage( SceneManager.eSendMessage.AddScene, define.eScenes.BonusStage );
		}

		void PauseMenuButton()
		{
			// Handles a pause-screen press by reading the name of UIButton.current. Unknown names
			// take the stop-button path, which opens or closes the pause menu depending on Phase_.
			UIButton button = UIButton.current;
			
			switch (button.name) {
				case "pause_YesButton":
				case "catalogwindow_kaguButton":
                case "catalog_item_window_Button":
					// Of the three buttons sharing this case, only the catalog item window button
					// clears the item board before the menu closes.
					if(button.name.Equals("catalog_item_window_Button")){
                        PauseItemBoard_.Clear();
					}
					ClosePauseMenu();
					Phase_ = ePhase.PAUSE_MENU_END;
					PlaySE( SoundManager.eSe.BUTTON_CANCEL );
				break;
				
				case"pause_NoButton":
					getChildObject(AD_T.FIN_INDORSEMENT).SetActive(true);
					FinalindorsementTween_.PlayForward();
					Phase_ = ePhase.GAME_END_CONFIRMATION_PAUSE;
					PlaySE( SoundManager.eSe.BUTTON_INPUT );
				break;
				
				case "pause_kaguButton":
					ClosePauseMenu();
					// Any existing catalog is removed before a new one is created. Setup receives
					// 5 in event mode and 3 otherwise.
					if (Catalog_ != null) {
						Catalog_.RemoveManage();
						Catalog_ = null;
					}

					Catalog_ = new FurnitureSettingSelect();
					Catalog_.setupObject(define.eManages.DECO_FURNITURE, FurnitureDataMaker.Instance.catalogUI);
					if(UserInfo.PlayMode == ePlayMode.Event){
						((FurnitureSettingSelect)Catalog_).Setup(5, FurnitureDataMaker.Instance.decoBase, UserInfo.PlayEvent);
					}
					else{
						((FurnitureSettingSelect)Catalog_).Setup(3, FurnitureDataMaker.Instance.decoBase, UserInfo.PlayEvent);
					}
					PlaySE(SoundManager.eSe.BUTTON_INPUT);

					//家具配置画面に移行したら押下不能へ
					QuestionBoardEnable(false);


				break;
				
				case "pause_sozaiButton":
					// Opens the material window with the items and gold gained so far. If the
					// skill window is open, it is closed and the skill button is restored first.
					PauseItemBoard_.CurrentItemList = GetItemList_;
					PauseItemBoard_.Init(CurrentGold_, 0);
                    PauseItemBoard_.On();
					getChildObject(AD_T.CATALOG_WINDOW).SetActive(true);
				    getChildObject(AD_T.INFORMATION_BOARD).SetActive(false);
					getChildObject(AD_T.INFORMATION_BACK).SetActive(true);
					getChildObject(AD_T.C_INFO).SetActive(false);
					PlaySE( SoundManager.eSe.BUTTON_INPUT );
					ContinueDialog_.SetActive(true);
					GachaPWindowTween_.gameObject.transform.parent.gameObject.SetActive(false);
					MatWindowTween_.PlayForward();

					if (OpenPauseWindow_ == eOpenPauseWindow.SkillWindow) {
						SkillWindow_.CloseWindow();
						getChildObject(AD_T.SKILL_BUTTON).transform.Find("objectivescore_btn_txt").GetComponent<UILabel>().color = PauseSozaiTextColor;
						getChildObject(AD_T.SKILL_BUTTON).GetComponent<UIButton>().isEnabled = true;
					}
					OpenPauseWindow_ = eOpenPauseWindow.MaterialWindow;

					getChildObject(AD_T.INFORMATION_PANEL).SetActive(false);

					//素材確認画面出したらボタン押下不能へ
					getChildObject(AD_T.SOZAI_BUTTON).GetComponent<UIButton>().isEnabled = false;
					// The label colour is saved before it is halved, so that the cancel button can
					// put it back.
					PauseSozaiTextColor = getChildObject(AD_T.SOZAI_BUTTON).transform.Find("pause_sozaiButtonLabel").GetComponent<UILabel>().color;
					getChildObject(AD_T.SOZAI_BUTTON).transform.Find("pause_sozaiButtonLabel").GetComponent<UILabel>().color = PauseSozaiTextColor / 2.0f;
				break;
				
				case "sozaiWindow_cancel_button":
					PlaySE( SoundManager.eSe.BUTTON_CANCEL );
					MatWindowTween_.PlayReverse();
					getChildObject(AD_T.SOZAI_BUTTON).transform.Find("pause_sozaiButtonLabel").GetComponent<UILabel>().color = PauseSozaiTextColor;
					getChildObject(AD_T.SOZAI_BUTTON).GetComponent<UIButton>().isEnabled = true;
					OpenPauseWindow_ = eOpenPauseWindow.None;

				break;
				
				case "catalogwindow_NoButton":
					PlaySE( SoundManager.eSe.BUTTON_CANCEL );
					PauseItemBoard_.CurrentItemList = GetItemList_;
					PauseItemBoard_.Init(CurrentGold_, 0);
					getChildObject(AD_T.CATALOG_WINDOW).SetActive(true);

					break;

				case "finalindorsement_YesButton":
					PlaySE( SoundManager.eSe.BUTTON_INPUT );
					Phase_ = ePhase.GIVEUP_NET_INIT;
					break;
					
				case "finalindorsement_NoButton":
					PlaySE( SoundManager.eSe.BUTTON_CANCEL );
					// Both branches reverse the confirmation tween. DIALOG_CONTINUE keeps its
					// phase; any other phase returns to PAUSE_MENU.
					if (Phase_ == ePhase.DIALOG_CONTINUE) {
                        FinalindorsementTween_.PlayReverse();
						Phase_ = ePhase.DIALOG_CONTINUE;
					} else {
						FinalindorsementTween_.PlayReverse();
						Phase_ = ePhase.PAUSE_MENU;
					}
				break;

				case "stop_Button":
				default :
					// From PAUSE_MENU or the end confirmation, this closes the menu. From
					// STAGE_LOOP, it disables the home button and starts opening the pause menu.
					// Other phases ignore the press.
					switch (Phase_) {
						case ePhase.PAUSE_MENU:
						case ePhase.GAME_END_CONFIRMATION_PAUSE:
							PlaySE( SoundManager.eSe.BUTTON_CANCEL );
							ClosePauseMenu();
							Phase_ = ePhase.PAUSE_MENU_END;
						break;
						
						case ePhase.STAGE_LOOP:
							PlaySE( SoundManager.eSe.BUTTON_INPUT );
							getChildObject(AD_T.HOME_BUTTON).GetComponent<UIButton>().enabled = false;
							Phase_ = ePhase.PAUSE_MENU_INIT;
						break;
						default:
							break;
					}
				break;
			}
		}
	}
}
