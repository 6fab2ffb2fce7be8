/*
 * Runs the puzzle scene's per-frame work: trucks that carry reserved blocks onto the board,
 * dig-list upkeep, score and star gauges, bomb cleanup and bomb-driven scrolling, touch input,
 * period lines, the pickaxe counter, the bonus-stage countdown, gimmick dispatch and cannon
 * bullets. The methods share two parallel views of the board, BlockList_ for scene objects and
 * StageParam_.BlockList for block data, both indexed by cell index = row * BlockColumn_ + column
 * with row 0 at the top. Most lists of live objects are walked from the end so that removing the
 * current entry does not skip the next one. GimmickProc runs each gimmick's handler first, then
 * bullets, lasers and pending hit gimmicks, which all use the character's current cell.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace PuzzleGame
{
	/// <summary>
	/// パズルシーン
	/// </summary>
	public partial class ScenePuzzle : ManageObject
	{
		// トラックの移動と消去
		private void TruckMoveProc ()
		{
			// アニメ終了一の削除
			for( int i = TruckAnmList_.Count-1 ; i >= 0 ; i-- )
			{
				// Trucks whose landing animation has finished are done: their top object is
				// destroyed and they leave TruckAnmList_.
				if( !TruckAnmList_[i].isAnim() )
				{
					GameObject.DestroyImmediate( TruckAnmList_[i].truckTop );
					TruckAnmList_.Remove( TruckAnmList_[i] );
				}
			}
			// Walks backwards because a truck can leave MoveTruck_ here or inside TruckHitCheck,
			// which destroys it when the next cell is null.
			for( int i = MoveTruck_.Count-1 ; i >= 0 ; i-- )
			{
				MoveTruck_[i].Move();
				// Idx is recomputed from the truck's new position so the hit check below tests the
				// cell it is in now.
				MoveTruck_[i].Idx = CharaPos_to_Idx( MoveTruck_[i].truckTop );
				if( TruckHitCheck( MoveTruck_[i] ) )
				{
					int idx = MoveTruck_[i].Idx;
					// If the stopping cell is out of range or empty in either list, the truck
					// stays in MoveTruck_ and keeps moving next frame.
					if( BlockList_.Count <= idx || BlockList_[idx] == null
					 || StageParam_.BlockList.Count <= idx || StageParam_.BlockList[idx] == null ){
						continue;
					}
					// The carried block becomes a real block in the stopping cell: object and
					// "base" child turned on, and a collider added so the raycast in
					// PuzzleTouchProc can hit it.
					BlockList_[idx].SetActive( true );
					BlockList_[idx].transform.Find( "base" ).gameObject.SetActive( true );

					BlockAddCollider( idx );	// コライダーの追加

					// The block takes the sprite atlas and name the truck was showing.
					UISprite sp = BlockList_[idx].transform.Find( "base" ).GetComponent<UISprite>();
					sp.atlas		= MoveTruck_[i].itemSprt.atlas;
					sp.spriteName	= MoveTruck_[i].itemSprt.spriteName;
					sp.enabled		= true;

					// Block data is copied field by field from the reserve entry the truck was
					// loaded from; InitDigCount takes the reserve DigCount before ResetDig runs,
					// and truckId -1 unlinks the cell from any truck.
					int SourceIdx = MoveTruck_[i].SourceIdx;
					StageParam_.BlockList[idx].chain_off		= StageParam_.BlockReserve[SourceIdx].chain_off;
					StageParam_.BlockList[idx].color			= StageParam_.BlockReserve[SourceIdx].color;
					StageParam_.BlockList[idx].defHardness		= StageParam_.BlockReserve[SourceIdx].defHardness;
					StageParam_.BlockList[idx].DigCount			= StageParam_.BlockReserve[SourceIdx].DigCount;
					StageParam_.BlockList[idx].gimmick			= StageParam_.BlockReserve[SourceIdx].gimmick;
					StageParam_.BlockList[idx].group			= StageParam_.BlockReserve[SourceIdx].group;
					StageParam_.BlockList[idx].hardness			= StageParam_.BlockReserve[SourceIdx].hardness;
					StageParam_.BlockList[idx].hidden_box		= StageParam_.BlockReserve[SourceIdx].hidden_box;
					StageParam_.BlockList[idx].JerryIn			= StageParam_.BlockReserve[SourceIdx].JerryIn;
					StageParam_.BlockList[idx].Motif			= StageParam_.BlockReserve[SourceIdx].Motif;
					StageParam_.BlockList[idx].Param			= StageParam_.BlockReserve[SourceIdx].Param;
					StageParam_.BlockList[idx].type				= StageParam_.BlockReserve[SourceIdx].type;
					StageParam_.BlockList[idx].motifID			= StageParam_.BlockReserve[SourceIdx].motifID;
					StageParam_.BlockList[idx].InitDigCount		= StageParam_.BlockReserve[SourceIdx].DigCount;	// これはじめから積んである場合の元カウント用
					StageParam_.BlockList[idx].ResetDig();
					StageParam_.BlockList[idx].truckId			= -1;

					// Dictionary.Add throws on a duplicate key, so a cell already registered as a
					// dig candidate is left as it is.
					if( !AddDigList2_.ContainsKey( idx ) )
					{
						AddDigList2_.Add
						(
							idx, new DigBlock( idx, BlockList_[idx],
											   StageParam_.BlockList[idx].motifID,
											   StageParam_.BlockList[idx].InitDigCount,
											   StageParam_.BlockList[idx].gimmick )
						);
					}
					// The truck moves from MoveTruck_ to TruckAnmList_, so the first loop destroys
					// its object once the landing animation toward the block ends.
					MoveTruck_[i].startAnim( BlockList_[idx].transform.localPosition );
					TruckAnmList_.Add( MoveTruck_[i] );

					MoveTruck_.Remove( MoveTruck_[i] );

					// The name carries the cell index in four digits, e.g. idx 37 gives
					// "pz_block0037", plus "_gimmick" for gimmick blocks; other types keep their
					// current name.
					if( StageParam_.BlockList[idx].type == (StageParam.BlockType.BlockTypeNormal) )
					{
						BlockList_[idx].name = "pz_block" + idx.ToString("0000");
					}
					else if( StageParam_.BlockList[idx].type == (StageParam.BlockType.BlockTypeGimmick) )
					{
						BlockList_[idx].name = "pz_block" + idx.ToString("0000") + "_gimmick";
					}
					SystemRoot.SoundManagerScript.SePlay( SoundManager.eSe.TRUCK_BREAK );
				}
			}
		}

		/// <summary>
		/// Drops every DigList_ entry for cell idx, but only when the route search from idx to the
		/// character's cell returns fewer than two entries, the opposite of the test SearchDigList
		/// uses to add a cell.
		/// </summary>
		private void RemoveDigList( int idx )
		{
			// The character object is child 6 in the Puzzle scene and child 8 in any other scene.
			int charaId			= (CurrentScene_ == define.eScenes.Puzzle) ? 6 : 8;
			GameObject chara	= getChildObject( charaId );
			int tomId			= CharaPos_to_Idx( chara );

			if( RootSearch_.SearchStart( idx, tomId ).Count < 2 )
			{
				for( int i = DigList_.Count-1 ; i >= 0 ; i-- )
				{
					if( DigList_[i].Idx == idx )
					{
						// The cell's mask is hidden before the entry is reset and removed.
						StageParam_.BlockList[idx].maskTransform.gameObject.SetActive( false );

						DigList_[i].Reset();
						DigList_.Remove( DigList_[i] );
					}
				}
			}
		}
		// true:取り除いた false:取り除けなかった
		private bool RemoveDigList2( int arrayIdx )
		{
			// arrayIdx is a position in DigList_, not a cell index; a position past the end
			// returns false.
			if( DigList_.Count <= arrayIdx ) return false;
			int idx = DigList_[ arrayIdx ].Idx;
			// Only blocks with a positive DigCount are eligible; at zero or below the method
			// returns false without a route search.
			if( StageParam_.BlockList[idx].DigCount > 0 ){
				int charaId			= (CurrentScene_ == define.eScenes.Puzzle) ? 6 : 8;
				GameObject chara	= getChildObject( charaId );
				int tomId			= CharaPos_to_Idx( chara );

				if( RootSearch_.SearchStart( DigList_[ arrayIdx ].Idx, tomId ).Count < 2 )
				{
					StageParam_.BlockList[ DigList_[ arrayIdx ].Idx ].maskTransform.gameObject.SetActive( false );
					DigList_[ arrayIdx ].Reset();
					// After Remove, later entries shift down one place, so the same arrayIdx now
					// names the next entry.
					DigList_.Remove( DigList_[ arrayIdx ] );
					return true;
				}
			}
			return false;
		}

		// 掘るのに必要な処理
		private void SearchDigList( int idx, int charaIdx )
		{
			// Null cells are ignored.
			if( StageParam_.BlockList[ idx ] != null )
			{
				switch( StageParam_.BlockList[ idx ].type )
				{
				// Goal, hard and blank cells are never dig targets.
				case StageParam.BlockType.BlockTypeGoal:
				case StageParam.BlockType.BlockTypeHard:
				case StageParam.BlockType.BlockTypeBlank:
					break;
				default:
					// 掘る対象に追加
					if( !AddDigList2_.ContainsKey( idx ) && RootSearch_.SearchStart( idx, charaIdx ).Count >= 2 )
					{
						// A cell is added only once, and only when the route search from it to
						// charaIdx returns at least two entries; it then gets its bottom block
						// saved and a collider added.
						AddDigList2_.Add( idx, 
							new DigBlock( idx, 
										  BlockList_[ idx ],
										  StageParam_.BlockList[ idx ].motifID,
										  StageParam_.BlockList[ idx ].InitDigCount,
										  StageParam_.BlockList[ idx ].gimmick ) 
					    );
						SaveBottomBlock( idx );
						BlockAddCollider( idx );	// コライダーの追加
					}
					break;
				}
			}
		}


		// トラックの次の位置にブロックがあるか
		private bool TruckHitCheck( GimmickTruck truck )
		{
			// Returns true when the truck must stop in its current cell: it is at the board edge
			// in its direction, the next cell has an active block within BlockSize_ along the
			// moving axis, or the next cell holds a gimmick or treasure. Example with BlockColumn_
			// = 6: a truck at cell 13 moving LEFT has column 13 % 6 = 1, so cell 12 is checked.
			int blockIdx = truck.Idx;
			// 進むマスにブロックがあった場合、
			switch( truck.direction )
			{
			case GimmickTruck.eDirection.UP :	// 一番上だったら
				// Row 0 is the top row, so an upward truck there stops at once.
				if( blockIdx / BlockColumn_ == 0 ) return true;
				blockIdx -= BlockColumn_;
				if( BlockList_[ blockIdx ] != null && BlockList_[ blockIdx ].activeSelf )
				{
					// The block one cell ahead counts only once the truck is closer than
					// BlockSize_ to it on y; until then the check falls through.
					if( Mathf.Abs( (BlockList_[ blockIdx ].transform.localPosition.y) - truck.truckTop.transform.localPosition.y ) < BlockSize_ )
						return true;
				}
				break;
			case GimmickTruck.eDirection.DOWN :		// 下は来ないように
				// Moves one row down without an edge test.
				blockIdx += BlockColumn_;
				if( BlockList_[ blockIdx ] != null && BlockList_[ blockIdx ].activeSelf )
				{
					if( Mathf.Abs( (BlockList_[ blockIdx ].transform.localPosition.y) - truck.truckTop.transform.localPosition.y ) < BlockSize_ )
						return true;
				}
				break;
			case GimmickTruck.eDirection.LEFT :	// 一番左だったら
				if( blockIdx % BlockColumn_ == 0 ) return true;
				--blockIdx;
				if( BlockList_[ blockIdx ] != null && BlockList_[ blockIdx ].activeSelf )
				{
					if( Mathf.Abs( (BlockList_[ blockIdx ].transform.localPosition.x) - truck.truckTop.transform.localPosition.x ) < BlockSize_ )
						return true;
				}
				break;
			case GimmickTruck.eDirection.RIGHT :	// 一番右だったら
				// The right edge compares the column with the literal 5, which is the last column
				// when BlockColumn_ is 6.
				if( blockIdx % BlockColumn_ == 5 ) return true;
				++blockIdx;
				if( BlockList_[ blockIdx ] != null && BlockList_[ blockIdx ].activeSelf )
				{
					if( Mathf.Abs( (BlockList_[ blockIdx ].transform.localPosition.x) - truck.truckTop.transform.localPosition.x ) < BlockSize_ )
						return true;
				}
				break;
			}
			// An empty next cell ends the truck: its object is destroyed and it is removed from
			// MoveTruck_, so the caller does not place a block.
			if( BlockList_[ blockIdx ] == null )
			{
				GameObject.DestroyImmediate( truck.truckTop );
				MoveTruck_.Remove( truck );
				return false;
			}
			// アイテムブロックだった場合
			for( int i = 0 ; i < GimmickList_.Count ; ++i )
			{
				// A gimmick in the next cell stops the truck regardless of distance.
				if( GimmickList_[i].Idx == blockIdx )
				{
					return true;
				}
			}
			for( int i = 0; i < TreasureList_.Count; ++i )
			{
				// A treasure in the next cell stops the truck the same way.
				if (TreasureList_[i].idx_ == blockIdx) {
					return true;
				}
			}
			// Otherwise the truck keeps moving, and its source reserve entry gets SetDigFlag(-1,
			// false).
			SetDigFlag( truck.SourceIdx, -1, false );
			return false;
		}

		// @Brief 得点の要処理：得点を算出し結果に格納
		// @Param bEnd 終了処理か
		private void ScoreProc( bool bEnd ){
			// パズルかイベントでなければ処理しない
			if( UserInfo.PlayMode != ePlayMode.Normal
			 && UserInfo.PlayMode != ePlayMode.Event ){
                // Play modes other than Normal and Event leave score, stars and cookies untouched.
                return;
			}
			// Each running block score is advanced; a negative ScoreUp result means it has ended
			// and its slot is cleared.
			for( int i = 0; i < BlockScoreList_.Length; i++ )
			{
				if( BlockScoreList_[ i ] != null )
				{
					float score = BlockScoreList_[ i ].ScoreUp();

					if( score < 0.0f )
					{
						BlockScoreList_[ i ] = null;
					}
				}
			}
			BlockScoreAdd();

			if( CurrentScene_ == define.eScenes.Puzzle ){
				// StarScore_ > 0 guards the division; e.g. ScoreCurrent_ 1500 over StarScore_ 1000
				// gives 1.5, clamped to 1.0.
				if( StarScore_ > 0 )
				{
					//  星ゲージ制御
					float percent = (float)ScoreCurrent_ / (float)StarScore_;

					percent = ( percent > 1.0f ) ? 1.0f : percent;

					// Stars are set in order at 0.5, item_scale_ and 1.0 of the gauge; each star
					// object is activated when its threshold is reached and Play for that star
					// returns false. Nothing changes while a tutorial runs.
					if( !TutorialManager.IsExec() ) {
						// 左からの星ゲージ設定
						if( percent >= 0.5f && !GetStarSetting_.Play( (int)GetStarSetting.StarNum.FIRST ) )
						{
							getChildObject( (int)eObject.STAR_1 ).SetActive( true );
						}
						
						if( percent >= item_scale_ && !GetStarSetting_.Play( (int)GetStarSetting.StarNum.SECOND ) )
						{
							getChildObject( (int)eObject.STAR_2 ).SetActive( true );
						}

						if( percent >= 1.0f  && !GetStarSetting_.Play( (int)GetStarSetting.StarNum.THIRD ) )
						{
							getChildObject( (int)eObject.STAR_3 ).SetActive( true );
						}
					}
				}

				if( WorldDataBase_ != null ){
					bool banotherStar1 = false,banotherStar2 = false;
					// The extra-star checker gets the stage data, collected items, broken list,
					// score and the end flag, and reports through two out flags which extra stars
					// to activate.
					AnotherStarManager.IsExStar( StageDatabase_, GetItemList_, m_BrokenList, ScoreCurrent_, m_AnotherStarCheck, m_ExStarGimmickNum, bEnd, out banotherStar1, out banotherStar2 );
					if( banotherStar1 ) GetStarSetting_.ExStar1Active();
					if( banotherStar2 ) GetStarSetting_.ExStar2Active();
	
					// After an extra star's animation ends, the full cookie is shown once the
					// score reaches the stage's scoreBorder (hiding the half cookie), otherwise
					// the half cookie.
					if( GetStarSetting_.IsEndExStar1Anim ){
						if( ScoreCurrent_ >= StageDatabase_.scoreBorder ){
							if( !getChildObject( (int)eObject.STAR_EX1_COOKIE ).activeSelf )
							{
								getChildObject( (int)eObject.STAR_EX1_COOKIE_HALF ).SetActive( false );
								getChildObject( (int)eObject.STAR_EX1_COOKIE ).SetActive( true );
							}
						}
						else{
							getChildObject( (int)eObject.STAR_EX1_COOKIE_HALF ).SetActive( true );
						}
					}
					if( GetStarSetting_.IsEndExStar2Anim ){
						if( ScoreCurrent_ >= StageDatabase_.scoreBorder ){
							if( !getChildObject( (int)eObject.STAR_EX2_COOKIE ).activeSelf )
							{
								getChildObject( (int)eObject.STAR_EX2_COOKIE_HALF ).SetActive( false );
								getChildObject( (int)eObject.STAR_EX2_COOKIE ).SetActive( true );
							}
						}
						else{
							getChildObject( (int)eObject.STAR_EX2_COOKIE_HALF ).SetActive( true );
						}
					}
				}
			}
		}

		/// <summary>
		/// The first two loops drop finished bombs from BomList2_ and BomList_ and hide their
		/// objects.
		/// </summary>
		private void BomEffectProc(){
			int i;
            for ( i = BomList2_.Count - 1; i >= 0; i-- )
            {
                if ( !BomList2_[ i ].isPlay() )
                {
                    BomList2_[ i ].Obj.SetActive( false );
                    BomList2_.Remove( BomList2_[ i ] );
                }
            }

			for (i = BomList_.Count - 1; i >= 0 ; i--)
			{
				if (!BomList_[i].isPlay ())
				{
                    BomList_[ i ].Obj.SetActive( false );
					BomList_.Remove(BomList_[i]);
				}
			}
			// Picks the remaining bomb with the largest cell index, which is the lowest row; index
			// stays -1 when none are left.
			int index = -1;
			for( i = BomList_.Count - 1 ; i >= 0 ; i-- )
			{
				if( index == -1 || BomList_[index].Idx<BomList_[i].Idx ) index = i;
			}
			if (index >= 0) { // ボムが0個になったら処理しない
				if (CurrentScene_ == define.eScenes.Puzzle) {  // パズルのみ
					if (Phase_ != ePhase.STAGE_GOAL) {  // ゴールアニメ中でないとき
						// If that bomb is outside the limit Screen.height * bom_scroll_bottom_,
						// the view scrolls down toward it; the scrollbar value is saved as the
						// return point only when none is saved yet, so the first position is kept
						// across frames.
						if (isOutOfScreen( BomList_[index].Obj, true, Screen.height * bom_scroll_bottom_ ))
						{
							ScrollTargetBlock_ = (BlockList_[BomList_[index].Idx]);
							BomScrollPhase_ = eBomScrollPhase.DOWN;
							if( BomScrollRetTarget_ <= 0.0f )
							{
								BomScrollRetTarget_ = ScrollBar_.value;
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Works as a three-phase state on BomScrollPhase_: WAIT handles taps, DOWN waits for bombs
		/// to finish, UP scrolls back to the saved position.
		/// </summary>
		private void PuzzleTouchProc()
		{
			// ゴール並びにジェリー君ゴールはスルー
			if(Phase_ == ePhase.STAGE_GOAL || Phase_ == ePhase.MOVE_JERRY_DOOR)
			{
				return;
			}
			if( BomScrollPhase_ == eBomScrollPhase.WAIT ){
				GameOverCheck();
				if( (Phase_ == ePhase.STAGE_LOOP)||(Phase_ == ePhase.JERRY_STAGE_LOOP) )
				{
					// チュートリアル中はNG
					if( TutorialManager.IsExecAny() ) return;
					// 区切りライン取得中はNG
					if( bPeriodTouchBlock ) return;

					// 離した
					if( InputManager.isTouch() && InputManager.Phase() == InputManager.ePhase.Ended )
					{
						// Input is acted on only when the touch is released.
						UnityEngine.Vector2 position = InputManager.Position();
						Vector3 pos = Camera_.ScreenToWorldPoint( position );
						// 操作範囲（おそらくボード）内か確認
						float min = (CurrentScene_ == define.eScenes.Puzzle) ? -0.67f : -1f;	// この辺は上から操作した時の問題
						float max = (CurrentScene_ == define.eScenes.Puzzle) ? 0.855f : 1f;

                        if( UserInfo.PlayWorldType == WorldInfo.eWorldType.Kids )
                        {
                            min = -1f;
                            max = 1f;
                        }
						// The tap counts only inside x -0.55..0.55 and y between min and max:
						// -0.67..0.855 in the Puzzle scene, -1..1 in other scenes and in Kids
						// worlds.
						if( pos.x >= -0.55f && pos.x <= 0.55f
		                 && pos.y >= min && pos.y <= max )
						{
						// A raycast hit means a block with a collider was tapped; Tom's route
						// search is used in the Puzzle scene, Jerry's otherwise.
						Ray ray = Camera_.ScreenPointToRay( position );
						RaycastHit hit;
						bool result = Physics.Raycast(ray.origin, ray.direction, out hit, Mathf.Infinity);
						if( result )
						{
							TouchBlockSave_ = hit.collider.gameObject;
							// タップしたブロックへの経路を探索
							if( CurrentScene_ == define.eScenes.Puzzle )
								SearchTomMovePoint( hit.collider.gameObject );
							else
								SearchJerryMovePoint( hit.collider.gameObject );
						}
						else
						{
							// @Return 何かの処理が行われている時は当たり判定は行わない
							if( isTomMove_ || null != ScrollTargetBlock_ ) return;
							// @End

							Vector3 towork = getChildObject( (int)eObject.CHARA_TOP ).transform.InverseTransformPoint( pos ); 
							// With no hit, the tapped point is taken into the character root's
							// local space and turned into a cell index, but only when Tom is not
							// moving and no scroll target is set.
							int idx = Pos_to_Idx(towork);
							if( GoalCheck( idx ) )
							{
								// A goal tap sets STAGE_GOAL and m_bMustGoal only if a route to
								// the point is found.
								if( CharacterMoveRootSearch( towork ) == true )
								{
                                    // ゴール処理
                                    Phase_ = ePhase.STAGE_GOAL;
                                    m_bMustGoal = true;
								}
							}
							else if (JerryDoorCheck (idx)) {
								CharacterMoveRootSearch( towork );
							}
							else if( towork.y > TouchBlockBottom_ )
							{
								// A tap below TouchBlockBottom_ creates a "TargetDummy" object at
								// the tapped point under the character root to serve as the scroll
								// target, then searches a route there.
								ScrollTargetBlock_ = new GameObject( "TargetDummy" );
								ScrollTargetBlock_.transform.parent        = getChildObject( (int)eObject.CHARA_TOP ).transform;
								ScrollTargetBlock_.transform.localScale    = Vector3.one;
								ScrollTargetBlock_.transform.localPosition = towork;

								CharacterMoveRootSearch( towork );
							}
						}
						}
					}
				}
			}
			// BOMスクロール泣く場合下に下げる
			else if (BomScrollPhase_ == eBomScrollPhase.DOWN)
			{
				// The downward phase finishes once every bomb in BomList_ has ended.
				bool isComplete = false;
				// スクロールする物がない場合
				if (BomList_.Count <= 0)
					isComplete = true;
				if (isComplete)
				{
					ScrollTargetBlock_ = null;
					// 元の表示位置が取得できている場合
					if (BomScrollRetTarget_ > 0) {
						// 画面内にいたら
						GameObject top = getChildObject ((int)eObject.TOM);
						// If TOM is already within world y -0.7..0.7 the saved position is
						// dropped; otherwise the UP phase scrolls back.
						if (-0.7f < top.transform.position.y && top.transform.position.y < 0.7f) {
							BomScrollRetTarget_ = 0f;
							BomScrollPhase_ = eBomScrollPhase.WAIT;
						} else {
							BomScrollPhase_ = eBomScrollPhase.UP;
						}
					} else {
						BomScrollRetTarget_ = 0;
						BomScrollPhase_ = eBomScrollPhase.WAIT;
					}
				}
			}
			// BOMスクロール泣く場合元の表示位置に戻す
			else if (BomScrollPhase_ == eBomScrollPhase.UP)
			{
				GameObject top = getChildObject( (int)eObject.TOM );
				Vector3 screenPos = Camera_.WorldToScreenPoint( top.transform.position );

				// Scrolls back at 0.5 scrollbar units per second while above the target and TOM is
				// in the upper half of the screen; e.g. from 0.8 to 0.5 at 60 fps takes about 36
				// frames.
				if( BomScrollRetTarget_ < ScrollBar_.value && screenPos.y > Screen.height/2 )
				{
					ScrollBar_.value -= Time.deltaTime * 0.5f;
				}
				else
				{
					// スクロールしてもどこにもいないならなかったことにする
                    if( UserInfo.PlayWorldType == WorldInfo.eWorldType.Kids && top.transform.position.y < 0 )
                    {
                        // In Kids worlds, with TOM below world y 0, the view stays where it is and
                        // only the saved position is dropped.
                        BomScrollRetTarget_ = 0f;
                        BomScrollPhase_ = eBomScrollPhase.WAIT;
                    }
                    else
                    {
					    // Otherwise the scrollbar snaps to the saved value and the phase returns
					    // to WAIT.
					    ScrollBar_.value = BomScrollRetTarget_;
					    BomScrollRetTarget_ = 0.0f;
					    BomScrollPhase_ = eBomScrollPhase.WAIT;
                    }
				}
			}
		}

		private void PeriodLineProc()
		{
			// Period lines and signboards are handled only in the Puzzle scene.
			if (CurrentScene_ == define.eScenes.Puzzle) {
				Vector3 tom_pos = getChildObject ((int)eObject.TOM).transform.localPosition;

				for (int i = 0; i < PeriodLine_.Count; i++) {
					// A line not yet passed triggers when its height is at or above TOM's local y:
					// motion flag set, touch blocked, jingle played.
					if (!PeriodLine_ [i].isOver && PeriodLine_ [i].GetPeriodLine () >= tom_pos.y) {
						PeriodLine_ [i].FlagOn ();
						PeriodMotion_ = true;
						bPeriodTouchBlock = true;
						SystemRoot.SoundManagerScript.JinglePlay (SoundManager.eJingle.PERIOD_LINE);
						NextPeriodLengthLabel_ = getChildObject ((int)eObject.NEXTPERIOD_LENGTH).GetComponent<UILabel> ();
						// The label shows the next line's length, or after the last line the total
						// rows, e.g. BlockAllNum 120 / BlockColumn_ 6 = 20.
						if (i + 1 < PeriodLine_.Count) {
							NextPeriodLengthLabel_.text = PeriodLine_ [i + 1].GetLength ().ToString ();
							SetDepthUI (false);
						} else {
							NextPeriodLengthLabel_.text = (StageParam_.BlockAllNum / BlockColumn_).ToString ();
							SetDepthUI (true);
						}
						// キャラクター状態が掘りあり、掘り弾きの場合は待ちに強制
						if (CharaPhase_ == eCharaPhase.DIG ||
							CharaPhase_ == eCharaPhase.DIGIMPACT ||
							CharaPhase_ == eCharaPhase.DIGWAIT) {
							// Any digging phase is forced back to WAIT when a line triggers.
							CharaPhase_ = eCharaPhase.WAIT;
						}
					} else if (PeriodLine_ [i].isOver) {
						// Lines already passed keep fading.
						PeriodLine_ [i].LineFade ();
					}
				}
				for (int i = 0; i < SignBoard_.Count; i++) {
					if (SignBoard_ [i].isPlay) {
						if (!SignBoard_ [i].isTweenPlay () && !SignBoard_ [i].isOutPlay ()) {
							// A playing signboard is ended once both its tween and its out
							// animation have stopped.
							SignBoard_ [i].SetEnd ();
						}
					}
				}
			}
		}

		// ピッケル表示
		private void UpdatePickelCount()
		{
            // Kids worlds hide the dig frame and skip the counter.
            if( UserInfo.PlayWorldType == WorldInfo.eWorldType.Kids )
            {
                getChildObject( (int)eObject.DIG_FRAME ).SetActive( false );
            }
            else
            {
                DigCountLabelChara_.text = DigCount_.ToString();

                // ピッケル表示
                GameObject pickelObj = getChildObject( (int)eObject.DIG_FRAME );
                Vector3 pickelPos = pickelObj.transform.localPosition;

                // The pickaxe frame shows in STAGE_LOOP when the count is a multiple of 5 or at
                // most 5, raised 67 units; the bonus effect gets that position either way.
                if ((DigCount_ % 5 == 0 || DigCount_ <= 5)
                    && Phase_ == ePhase.STAGE_LOOP)
                {
                    pickelObj.SetActive( true );
                    pickelPos.y += 67;
                }
                else
                {
                    pickelObj.SetActive( false );
                }

                PickelBonus_.SetPosi( pickelPos );

                int calcWork = DigCount_;
                // スケール動作
                if (DigCount_ != DigCountOld_)
                {
                    DigCount100Tween_.ResetToBeginning();
                    DigCount100Tween_.PlayForward();
                    DigCount010Tween_.ResetToBeginning();
                    DigCount010Tween_.PlayForward();
                    DigCount001Tween_.ResetToBeginning();
                    DigCount001Tween_.PlayForward();
                }
                else if (DigCount100Tween_.enabled == false)
                {
                    DigCount100Tween_.gameObject.transform.localScale = Vector3.one;
                    DigCount010Tween_.gameObject.transform.localScale = Vector3.one;
                    DigCount001Tween_.gameObject.transform.localScale = Vector3.one;
                }

                // Splits the count into digit sprites, e.g. 237 gives "pz_pl_count_02", "_03" and
                // "_07".
                PickelCount100_.spriteName = "pz_pl_count_" + (calcWork / 100).ToString( "00" );
                calcWork %= 100;
                PickelCount010_.spriteName = "pz_pl_count_" + (calcWork / 10).ToString( "00" );
                calcWork %= 10;
                PickelCount001_.spriteName = "pz_pl_count_" + (calcWork).ToString( "00" );

                // Saved after the comparison so the next frame can detect a change.
                DigCountOld_ = DigCount_;

                // 100万年ピッケル演出をすすめる		2014/04/24
                PickelBonus_.Update();
            }
            }

		private void JerryStageCountDown()
		{
			// チュートリアルマネージャーが実行中なら中断
			if( TutorialManager.IsExec() ) return;

			// Only the bonus stage counts down.
			if( CurrentScene_ == define.eScenes.BonusStage ){
				// At zero the timer is clamped, and the stage goes to STAGE_GOAL once the big
				// countdown's TweenScale is no longer enabled.
				if( JerryStageTimer_ <= 0f ){
					JerryStageTimer_ = 0f;

					Transform tr  = getChildObject( (int)ObjectNumber.JERRY_END_COUNTDOWN ).transform;
					if( tr.gameObject.GetComponent<TweenScale>().enabled == false )
					{
						Phase_ = ePhase.STAGE_GOAL;
					}
				}else if( JerryStageTimer_ < 9f ){
					// Below 9 seconds the big countdown updates only when the whole second
					// changes, e.g. 8.9 and 8.0 both give 8, and 7.99 triggers 7.
					if( (int)oldTime_ != (int) JerryStageTimer_ ){
						SetEndCountDown( (int)JerryStageTimer_ );
						oldTime_ = (int)JerryStageTimer_;
					}
				}else if( JerryStageTimer_ < 10f ){
					// Between 9 and 10 seconds the big countdown replaces the mini one, once.
					if( getChildObject( (int)ObjectNumber.JERRY_END_COUNTDOWN ).activeSelf != true ){
					getChildObject( (int)ObjectNumber.JERRY_END_COUNTDOWN_MINI ).SetActive( false );
					getChildObject( (int)ObjectNumber.JERRY_END_COUNTDOWN ).SetActive( true );

					SetEndCountDown( (int)JerryStageTimer_ );
					oldTime_ = (int)JerryStageTimer_;
					}
				}else{
					getChildObject( (int)ObjectNumber.JERRY_END_COUNTDOWN_MINI ).SetActive( true );
					getChildObject( (int)ObjectNumber.JERRY_END_COUNTDOWN ).SetActive( false );

					Transform trans = getChildObject( (int)ObjectNumber.JERRY_END_COUNTDOWN_MINI ).transform;

					TweenScale ten = trans.Find( "end_countdown_mini10_set" ).GetComponent<TweenScale>();
					// The mini display's looping scale and alpha tweens start only while the tens
					// tween is disabled, so they are not restarted every frame.
					if( ten.enabled == false ){
						TweenAlpha alp = trans.Find( "end_countdown_mini10_set" ).GetComponent<TweenAlpha>();

					ten.enabled = true;
					ten.style = UITweener.Style.Loop;
					ten.ResetToBeginning();
					ten.PlayForward();

					alp.enabled = true;
					alp.style = UITweener.Style.Loop;
					alp.ResetToBeginning();
					alp.PlayForward();

						ten = trans.Find( "end_countdown_mini01_set" ).GetComponent<TweenScale>();
					ten.enabled = true;
						alp = trans.Find( "end_countdown_mini01_set" ).GetComponent<TweenAlpha>();
					ten.style = UITweener.Style.Loop;
					ten.ResetToBeginning();
					ten.PlayForward();

					alp.enabled = true;
					alp.style = UITweener.Style.Loop;
					alp.ResetToBeginning();
					alp.PlayForward();
					}

					UISprite sp = trans.Find( "end_countdown_mini10_set" ).GetComponent<UISprite>();
				// Two-digit mini display, e.g. 23.4 seconds gives tens "02" and ones "03".
				sp.spriteName = "pz_pl_count_" + ((int)JerryStageTimer_ / 10).ToString( "00" );

					sp = trans.Find( "end_countdown_mini01_set" ).GetComponent<UISprite>();
				sp.spriteName = "pz_pl_count_" + ((int)JerryStageTimer_ % 10).ToString( "00" );
				}

				// The timer drops after the display, so each frame shows the value it started
				// with.
				JerryStageTimer_ -= Time.deltaTime;

				PowTimer_.Update();
			}
		}

		// ギミック処理
		private void GimmickProc()
		{
			// Each gimmick goes to the handler for its Kind, cast to the matching class; kinds not
			// listed are skipped.
			for(int i = GimmickList_.Count-1 ; i >= 0 ; i--)
			{
				switch( GimmickList_[i].Kind ){
				case (int)GameCommon.eGimmickKind.GIMMICK_BOM:
					GimmickBomProc( (GimmickBom)GimmickList_[i] );
					break;
				case (int)GameCommon.eGimmickKind.GIMMICK_BALL:
					GimmickBallProc( (GimmickBowling)GimmickList_[i] );
					break;
				case (int)GameCommon.eGimmickKind.GIMMICK_PAINT:
					GimmickPaintProc( (GimmickPaint)GimmickList_[i] );
					break;
				case (int)GameCommon.eGimmickKind.GIMMICK_CREAM:
					GimmickCreamProc( (GimmickCream)GimmickList_[i] );
					break;
				case (int)GameCommon.eGimmickKind.GIMMICK_CRAB:
					GimmickCrabProc( (GimmickCrab)GimmickList_[i] );
					break;
				case (int)GameCommon.eGimmickKind.GIMMICK_TURARA:
					GimmickTuraraProc( (GimmickTurara)GimmickList_[i] );
					break;
				case (int)GameCommon.eGimmickKind.GIMMICK_SPARK:
					GimmickSparkProc( (GimmickSpark)GimmickList_[i] );
					break;
				case (int)GameCommon.eGimmickKind.GIMMICK_CANNON:
					GimmickCannonProc( (GimmickCannon)GimmickList_[i] );
					break;
				case (int)GameCommon.eGimmickKind.GIMMICK_GORILLA:
					GimmickGorillaProc( (GimmickGorilla)GimmickList_[i] );
					break;
				case (int)GameCommon.eGimmickKind.GIMMICK_RAINBOW:
					GimmickRainbowProc( (GimmickRainbow)GimmickList_[i] );
					break;
				case (int)GameCommon.eGimmickKind.GIMMICK_LASER:
					GimmickLaserProc( (GimmickLaser)GimmickList_[i] );
					break;
				case (int)GameCommon.eGimmickKind.GIMMICK_FOSSIL:
					GimmickFossilProc( (GimmickFossil)GimmickList_[i] );
					break;
				case (int)GameCommon.eGimmickKind.GIMMICK_COMMET:
					GimmickCommetProc( (GimmickCommet)GimmickList_[i] );
					break;
				case (int)GameCommon.eGimmickKind.GIMMICK_WHIRLINGTIDES:
					GimmickWhirlingTidesProc( (GimmickWhirlingTides)GimmickList_[i] );
					break;
				case (int)GameCommon.eGimmickKind.GIMMICK_HARVESTOFAUTUMN:
					GimmickHarvestOfAutumnProc( (GimmickHarvestOfAutumn)GimmickList_[i] );
					break;
				case (int)GameCommon.eGimmickKind.GIMMICK_GHOST:
					GimmickGhostProc( (GimmickGhost)GimmickList_[i] );
					break;
				case (int)GameCommon.eGimmickKind.GIMMICK_BOMBFLASK:
					GimmickBombFlaskProc( (GimmickBombFlask)GimmickList_[i] );
					break;
				case (int)GameCommon.eGimmickKind.GIMMICK_JINGLEBELL:
					GimmickJingleBellProc( (GimmickJingleBell)GimmickList_[i] );
					break;
				case (int)GameCommon.eGimmickKind.GIMMICK_BATTLEDORE:
					GimmickBattledoreProc( (GimmickBattledore)GimmickList_[i] );
					break;
				case (int)GameCommon.eGimmickKind.GIMMICK_PEGASUS:
					GimmickPegasusProc( (GimmickPegasus)GimmickList_[i] );
					break;
				case (int)GameCommon.eGimmickKind.GIMMICK_FRIENDS:
					GimmickFriendsProc( (GimmickFriends)GimmickList_[i] );
					break;
                case ( int )GameCommon.eGimmickKind.GIMMICK_ANGEL:
                    GimmickAngelProc( ( GimmickAngel )GimmickList_[ i ] );
                    break;
				}
			}

			// 弾の進行方向を調べるのにとトムコンの位置なのでここで実行
			int tomid = (CurrentScene_ == define.eScenes.Puzzle) ? 6 : 8;
			// The character's cell, from child 6 in the Puzzle scene or 8 otherwise, is computed
			// after the gimmicks run and shared by the three steps below.
			int charaid = CharaPos_to_Idx( getChildObject( tomid ) );

			// 大砲用鉛筆を含む弾処理
			CannonBurretProc( charaid );

			// レーザービーム処理
			LaserBeamProc( charaid );
			
			// 移動前に取得していたヒットギミックを処理
			GetGimmickItem( charaid );
		}

		// 移動前に取得していたヒットギミックを処理
		private void GetGimmickItem( int charaid )
		{
			// A pending hit gimmick in the character's cell is processed; when HitGimmickProc
			// returns true it is removed along with Jerry's target item.
			for(int i = HitGimmickList_.Count-1 ; i >= 0 ; i--)
			{
				if(HitGimmickList_[i].idx == charaid){
					if( HitGimmickProc( HitGimmickList_[i] )==true ){
						JerryTargetItemRemove( charaid );
						HitGimmickList_.Remove(HitGimmickList_[i]);
					}
				}
				// ジェリー君の飲み物が出現したか
				else if( IsAppearJerryDrink_ == false ){
					switch( (GameCommon.eGimmickKind)HitGimmickList_[ i ].kind )
					{
					case GameCommon.eGimmickKind.GIMMICK_CLOCK:
					case GameCommon.eGimmickKind.GIMMICK_DRINK:
						// Until the flag is set, a clock or drink within an index distance under 6
						// of the character, whose block exists but is inactive, marks Jerry's
						// drink as appeared; the distance is in cell indices and can reach into
						// neighbouring rows.
						if( Mathf.Abs( (int)HitGimmickList_[i].idx - charaid ) < 6 
						    && BlockList_[ HitGimmickList_[ i ].idx ] != null
						    && BlockList_[ HitGimmickList_[ i ].idx ].activeInHierarchy == false )
						{
							IsAppearJerryDrink_ = true;
						}
						break;
					}
				}
			}
		}

		// 大砲用鉛筆を含む弾処理
		private void CannonBurretProc( int tomid )
		{
			// Cannons are told to wait while the character moves or any bomb is live.
			bool wait = false;
			if( CharaPhase_ == eCharaPhase.MOVE || BomList_.Count > 0 )
			{
				wait = true;
			}
			// Walks backwards because CannonDestroy removes entries.
			for( int i = CannonList_.Count-1 ; i >= 0 ; --i )
			{
				CannonList_[i].RotUpdate( tomid, wait );
				
				GameObject obj = CannonList_[i].GetBullet();
				if( obj != null )
				{
					int idx = CharaPos_to_Idx( obj );

					// 左右はフレームをまたげないための判定
					if( CannonList_[i].GetDirection() == GimmickCannon.eDirection.LEFT )
					{
						// A left-going bullet that has left its cannon's cell and gone below x 0
						// is destroyed, and the loop ends for this frame.
						if( CannonList_[i].Idx != idx
						 && obj.transform.localPosition.x < 0.0f )
						{
							CannonDestroy( i );
							break; // これ以上の当たり判定は必要ない
						}
					}
					else if( CannonList_[i].GetDirection() == GimmickCannon.eDirection.RIGHT )
					{
						// The right limit is the last column's position, (BlockColumn_ - 1) *
						// BlockSize_.
						if( CannonList_[i].Idx != idx
						 && obj.transform.localPosition.x > ( ( BlockColumn_ - 1 ) * BlockSize_ ) )
						{
							CannonDestroy( i );
							break; // これ以上の当たり判定は必要ない
						}
					}
					//  上下はブロックの最大枚数以上かどうかの判定
					else
					{
						// Vertical bullets end above the first row or past the reserve count.
						if( idx < BlockColumn_ || idx >= StageParam_.BlockReserve.Count )
						{
                            CannonDestroy( i );
                            break; // これ以上の当たり判定は必要ない
                        }
					}

					// ブロックが無かった場合、削除
					if( BlockList_[ idx ] == null )
					{
						// An empty cell destroys the cannon and its bullet; an inactive block lets
						// the bullet pass.
						CannonDestroy( i );
					}
					// ブロックがあった場合
					else if( BlockList_[ idx ].activeSelf == true )
					{
						// 大砲ギミックのカウント数
						int DigCount = StageParam_.BlockList[ idx ].DigCount;
						// The hit uses the smaller of the block's DigCount and the bullet's Point,
						// e.g. DigCount 5 and Point 3 gives 3, stored in GimmickPointTmp_ before
						// the calls below.
						if( DigCount > CannonList_[ i ].Point ){ DigCount = CannonList_[ i ].Point; }

						// ベース取得用として一時記憶
						GimmickPointTmp_ = DigCount;

						CannonList_[ i ].DecPoint( GimmickPointTmp_ );

						BlockTouch( BlockList_[ idx ], (int)GameCommon.eGimmickKind.GIMMICK_CANNON );
						AddDigList_by_Gimmick( idx, (int)GameCommon.eGimmickKind.GIMMICK_CANNON );
						
						// タマがきえた
						if( CannonList_[ i ].Point <= 0 )
						{
							// A bullet with no points left is destroyed with its cannon.
							CannonDestroy( i );
						}
					}
				}
			}
		}

		/// <summary>
		/// idx is a position in CannonList_; the cannon object and its bullet are destroyed before
		/// the entry is removed.
		/// </summary>
		private void CannonDestroy( int idx )
		{
			GameObject.DestroyImmediate( CannonList_[ idx ].Obj );
			GameObject.DestroyImmediate( CannonList_[ idx ].GetBullet() );
			CannonList_.Remove( CannonList_[ idx ] );
		}
	}
}
