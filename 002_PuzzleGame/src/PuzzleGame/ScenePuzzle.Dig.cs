/*
 * Breaks blocks and scores the chains that follow, and also runs the scene's game-over, goal,
 * door, scroll, rainbow, treasure and bomb checks. A pick strike or a gimmick damages a block
 * through BlockTouch. Gimmick hits and chain neighbours are queued in AddDigList2_, which
 * DigBlockProc merges into DigList_ at the start of each call before it counts down, breaks
 * finished blocks and queues same-colour neighbours. Each break adds to the open ChainResult
 * through AddChainScore, and the chain closes on the first call where nothing broke and nothing is
 * close to breaking. The DigBlockListCheck coroutine revisits DigList_ one entry per frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace PuzzleGame
{
	/// <summary>
	/// パズルシーン：ブロックを掘る・連鎖・ゴール・ゲームオーバー・スクロール・宝箱
	/// </summary>
	public partial class ScenePuzzle : ManageObject
	{
		// ブロック1個の点数(硬さ倍)
		const int BlockBaseScore = 100;

		// 左右上下のマス(左右の端の外は-1、上下は盤の外の番号のまま)
		private int[] AroundIdx( int idx )
		{
			// The order is left, right, up, down. With 7 columns, cell 7 gives -1, 8, 0, 14 and
			// cell 3 gives 2, 4, -4, 10, so callers must bounds-check every entry.
			return new int[] {
				( idx % BlockColumn_ > 0 ) ? idx - 1 : -1,
				( idx % BlockColumn_ < BlockColumn_ - 1 ) ? idx + 1 : -1,
				idx - BlockColumn_,
				idx + BlockColumn_,
			};
		}

		// シーン開始: update()がLOAD_SCENEからステージを読み込む
		public override void initialize()
		{
			Phase_ = ePhase.LOAD_SCENE;
		}

		// 掘っているキャラクター(トム、ボーナスステージはジェリー)のいるマス
		private int DigCharaIdx()
		{
			return CharaPos_to_Idx( getChildObject( ( CurrentScene_ == define.eScenes.Puzzle ) ? (int)eObject.TOM : (int)eObject.JERRY_L ) );
		}

		//--------------------------------------------------
		// ブロックを叩く. gimmickが0以下ならピッケル(残り回数を使う)、それ以外はギミックがGimmickPointTmp_だけ掘る
		//--------------------------------------------------
		private void BlockTouch( GameObject obj, int gimmick )
		{
			int idx = Pos_to_Idx( obj.transform.localPosition );
			BlockParam block = StageParam_.BlockList[ idx ];
			// For gimmicks, power is GimmickPointTmp_, which BomExplosionProc sets to the block's
			// whole DigCount. Pick strikes replace it with 1, or with the whole remaining DigCount
			// for a one-hit strike.
			int power = GimmickPointTmp_;
			if( gimmick <= 0 )
			{
				// ボーナスステージはピッケルを使わない
				if( CurrentScene_ == define.eScenes.Puzzle )
				{
					// With no picks left the tap does nothing; otherwise each strike spends one.
					if( DigCount_ <= 0 ) return;
					DigCount_--;
				}
				// 特効のブロック(スキル)とパワーアップ中は一撃
				power = ( block.IsTokkoActive || JerryStagePowTimer_ > 0f ) ? block.DigCount : 1;
				SearchDigList( idx, DigCharaIdx() );
			}
			// 壊れなければDigで外れる
			block.BrokenGimmick = ( gimmick > 0 ) ? gimmick : 0;
			block.Dig( power, gimmick );
			if( block.DigCount > 0 )
			{
				BlockShake_.Add( new BlockShake( obj ) );
				PlaySE( SoundManager.eSe.R_BLOCK_CRACK );
			}
		}

		//--------------------------------------------------
		// ギミックが叩いたブロックを掘る対象にする(キャラが届かなくても壊れる)
		//--------------------------------------------------
		private void AddDigList_by_Gimmick( int idx, int gimmick )
		{
			// Cells already queued or already in DigList_ are ignored, so each cell is dug by only
			// one DigBlock at a time.
			if( AddDigList2_.ContainsKey( idx ) || DigList_.Exists( p => p.Idx == idx ) ) return;
			BlockParam block = StageParam_.BlockList[ idx ];
			AddDigList2_.Add( idx, new DigBlock( idx, BlockList_[ idx ], block.motifID, block.InitDigCount, gimmick ) );
		}

		//--------------------------------------------------
		// 掘る対象のブロックの処理. 掘りきったブロックを壊し、同じ色のとなりへ連鎖させる
		// bEndはゴール中(ピッケルはもう当たらない)
		//--------------------------------------------------
		private void DigBlockProc( bool bEnd )
		{
			// ピッケルが当たった(掘り始めの1フレーム)
			if( !bEnd && CharaPhase_ == eCharaPhase.DIGIMPACT && DigImpactTime_ >= dig_impact_time_
			 && TouchBlockSave_ != null && TouchBlockSave_.activeSelf )
			{
				// DigImpactTime_ equals dig_impact_time_ only before DIGIMPACT's first decrement,
				// and the activeSelf test rules out a block that has already broken.
				BlockTouch( TouchBlockSave_, -1 );
			}

			// Blocks queued during the loop below go into AddDigList2_ rather than into DigList_,
			// which the loop is walking. They join DigList_ here on the next call.
			foreach( KeyValuePair<int, DigBlock> pair in AddDigList2_ )
			{
				if( !DigList_.Exists( p => p.Idx == pair.Key ) )
				{
					DigList_.Add( pair.Value );
					StageParam_.BlockList[ pair.Key ].maskTransform.gameObject.SetActive( true );
				}
			}
			AddDigList2_.Clear();

			bool bBreak = false;
			bool bChain = false;
			for( int i = DigList_.Count - 1; i >= 0; i-- )
			{
				int idx = DigList_[ i ].Idx;
				BlockParam block = StageParam_.BlockList[ idx ];
				// ラインごと消えた、他で消えたもの
				if( block == null || BlockList_[ idx ] == null || !BlockList_[ idx ].activeSelf )
				{
					DigList_.RemoveAt( i );
					continue;
				}
				// 連鎖の待ちが終わったら掘りきる
				float time = block.DigCountDown();
				if( block.DigCount > 0 && time <= 0f )
				{
					block.Dig( block.DigCount, -1 );
				}
				if( block.DigCount > 0 )
				{
					// A block still standing but within DigInterval of breaking keeps the chain
					// open.
					bChain |= ( time <= GameCommon.DigInterval );
					continue;
				}

				DigList_[ i ].Reset();
				DigList_.RemoveAt( i );
				block.maskTransform.gameObject.SetActive( false );
				BlockList_[ idx ].SetActive( false );
				bBreak = true;

				SaveBottomBlock( idx );
				SetBrokenBlock( idx );
				SetGimmickCnt( idx );
				if( block.type == StageParam.BlockType.BlockTypeMotif )
				{
					SetMotifProduct( idx );
				}
				PlaySE( ( block.type == StageParam.BlockType.BlockTypeMotif ) ? SoundManager.eSe.R_BLOCK_BREAK : SoundManager.eSe.BLOCK_BREAK );
				AddChainScore( idx, block );

				// となりの同じ色は少し待って壊れる
				foreach( int n in AroundIdx( idx ) )
				{
					if( n < 0 || n >= BlockList_.Count || n >= StageParam_.BlockList.Count || StageParam_.BlockList[ n ] == null ) continue;
					// A neighbour joins only if BlockChainCheck accepts it against this block's
					// colour and settings, it still has a count left, and its countdown is within
					// DigInterval.
					if( BlockChainCheck( n, block.color, block.chain_off, block.defHardness )
					 && StageParam_.BlockList[ n ].DigCount > 0 && StageParam_.BlockList[ n ].DigCountDown() <= GameCommon.DigInterval )
					{
						AddDigList_by_Gimmick( n, 0 );
					}
				}
				// 空いたところから掘れるブロックに印
				SetDigFlag( idx, -1, false );
			}

			// 壊れるものが無くなったら連鎖おしまい
			ChainResult chain = CurrentChain();
			// The open chain closes on the first call where nothing broke and nothing is about to.
			// The total is summed over all block types, and the position falls back to
			// Vector3.zero when the last block's object is gone.
			if( !bBreak && !bChain && chain != null )
			{
				int num = 0;
				foreach( int n in ChainCount_ ) num += n;
				GameObject last = BlockList_[ chain.blockIdx ];
				chain.end( num, ( last != null ) ? last.transform.position : Vector3.zero );
			}
		}

		// 続いている連鎖(無ければnull)
		private ChainResult CurrentChain()
		{
			// endWait marks a finished chain; AddChainScore then starts a new one.
			if( ChainResultList_.Count == 0 || ChainResultList_[ ChainResultList_.Count - 1 ].endWait ) return null;
			return ChainResultList_[ ChainResultList_.Count - 1 ];
		}

		//--------------------------------------------------
		// 壊れたブロックの点数を連鎖に足す. ピッケル・ランク・家具の倍率の割合も渡す
		//--------------------------------------------------
		private void AddChainScore( int idx, BlockParam block )
		{
			// Colours that do not parse as integers, or that reach BomEffectPoolMax, add no score
			// and do not open a chain.
			int color;
			// ギミックの色(30～)は連鎖の点にならない
			if( !int.TryParse( block.color, out color ) || color >= BomEffectPoolMax ) return;

			ChainResult chain = CurrentChain();
			if( chain == null )
			{
				chain = new ChainResult( getChildObject( (int)eObject.CHAIN_RESULT ), BlockColumn_ );
				ChainResultList_.Add( chain );
				System.Array.Clear( ChainCount_, 0, ChainCount_.Length );
			}
			ChainCount_[ (int)block.type ]++;

			// This is the pick in use for the current period. IDs and levels are 1-based, hence
			// the -1 on each lookup.
			UserPickel pickel = PosstionPickelList_[ ClearPeriodCount_ ];
			float pickelMag = (float)ScoreMagDataBase_.list[ PickelDataBase_.list[ pickel.PickelId - 1 ].scoreMAG - 1 ].table[ pickel.Lv - 1 ];
			float rankMag = UserInfo.CalcScoreBonusRank();
			float furnitureMag = ( UserInfo.WorldList != null ) ? UserInfo.CalcScoreBonusMagnification() : 0f;
			// Example: pick 1.5, rank 0.2 and furniture 0.3 give mag 2.0, so a block with
			// DefhardnessCount 2 scores 100 × 2 × 2.0 = 400. The shares 0.75, 0.1 and 0.15 are
			// passed alongside.
			float mag = pickelMag + rankMag + furnitureMag;
			chain.add( idx, color, ChainCount_[ (int)block.type ], BlockBaseScore * block.DefhardnessCount() * mag,
				pickelMag / mag, rankMag / mag, furnitureMag / mag );
		}

		//--------------------------------------------------
		// 掘る対象の見直し(コルーチン). 1フレームに1つずつ、キャラから届かなくなったものを外す
		//--------------------------------------------------
		private IEnumerator DigBlockListCheck()
		{
			DigSearchCallNum_ = 0;
			while( getGameObject() != null && !isEnd() )
			{
				// Wraps to 0 at the end of the list, or after the list has shrunk.
				if( DigSearchCallNum_ >= DigList_.Count )
				{
					DigSearchCallNum_ = 0;
				}
				// The index advances only when RemoveDigList2 returns false, so after a true
				// result the same slot is checked on the next frame.
				if( !RemoveDigList2( DigSearchCallNum_ ) )
				{
					DigSearchCallNum_++;
				}
				yield return null;
			}
		}

		//--------------------------------------------------
		// ピッケルが無くなったらゲームオーバー. 初回はピッケル回復のチュートリアル、以降はコンティニュー
		//--------------------------------------------------
		private void GameOverCheck()
		{
			// Only the Puzzle scene with no picks left can end this way. The next check then waits
			// until the character is idle and no central bomb effects remain.
			if( CurrentScene_ != define.eScenes.Puzzle || DigCount_ > 0 ) return;
			// 動き終わってから
			if( isTomMove_ || ( CharaPhase_ != eCharaPhase.WAIT && CharaPhase_ != eCharaPhase.IDLE ) || BomList_.Count > 0 ) return;

			// The first time, the pick recovery tutorial runs instead of the game-over dialog.
			if( !TutorialManager.IsSee( eTutorialLabel.MAIN_GAME_PickelRecovery_01 ) )
			{
				Phase_ = ePhase.TUTORIAL_PICKELRECOV_INIT;
				return;
			}
			IsGameOver_ = true;
			Phase_ = ePhase.DIALOG_FADEIN;
		}

		//--------------------------------------------------
		// タップしたマスがゴールか
		//--------------------------------------------------
		private bool GoalCheck( int idx )
		{
			return GoalIdx_.Contains( idx );
		}

		//--------------------------------------------------
		// ゴール中：トムがゴールの扉に着いたら扉を開けてスポットを当てる
		//--------------------------------------------------
		private void GoalDoorProc()
		{
			int charaIdx = CharaPos_to_Idx( getChildObject( (int)eObject.TOM ) );
			foreach( GoalDoor door in GoalList_ )
			{
				// Each door opens only once.
				if( door.isOpen_ || door.Idx_ != charaIdx ) continue;
				door.isOpen_ = true;
				UISpriteAnimation anim = door.Object_.GetComponent<UISpriteAnimation>();
				anim.ResetToBeginning();
				anim.Play();
				PlaySE( SoundManager.eSe.DOOR_OPEN );
				getChildObject( AD_T.CLEARARROW_TOM ).SetActive( true );
			}
		}

		//--------------------------------------------------
		// タップしたマスが出ているジェリーの洞窟の扉で、トムが行けるならボーナスステージへ
		//--------------------------------------------------
		private bool JerryDoorCheck( int idx )
		{
			foreach( JerryStageDoor door in JerryInList_ )
			{
				if( door.idx != idx || door.isClear || !door.DoorObject.activeSelf ) continue;
				// A door Tom cannot reach returns false and stays unused. A reachable door is
				// marked clear, so it cannot be entered twice.
				if( RootSearch_.SearchStart( CharaPos_to_Idx( getChildObject( (int)eObject.TOM ) ), idx ).Count < 2 ) return false;
				door.isClear = true;
				GoJerryStage_ = true;
				return true;
			}
			return false;
		}

		//--------------------------------------------------
		// スクロール対象が画面の中(下端bom_scroll_bottom_～上端bom_scroll_top_)に来るまでスクロール
		//--------------------------------------------------
		private void ScrollProc()
		{
			if( !ScrollToObject( ScrollTargetBlock_, 1.0f ) )
			{
				// Scrolling stops once the target is inside the band or the bar value no longer
				// changes. At that point an object named TargetDummy is destroyed; other targets
				// are kept.
				if( ScrollTargetBlock_.name == "TargetDummy" )
				{
					GameObject.Destroy( ScrollTargetBlock_ );
				}
				ScrollTargetBlock_ = null;
			}
		}

		//--------------------------------------------------
		// キャラクターが画面に入るようにスクロール. rateはスクロールの速さの倍率
		//--------------------------------------------------
		private void ScrollTomPos( float rate )
		{
			// Scrolls toward the character, then sets bScrollLast only when every stage block
			// exists and the bar is at its bottom.
			ScrollToObject( getChildObject( ( CurrentScene_ == define.eScenes.Puzzle ) ? (int)eObject.TOM : (int)eObject.JERRY_L ), rate );
			// ステージの最後まで出来ていて一番下まで来た
			bScrollLast = ( BlockList_.Count >= StageParam_.BlockAllNum && ScrollBar_.value >= 1f );
		}

		// 1秒にScrollSpeed*rateライン動かす. 動いたらtrue
		private bool ScrollToObject( GameObject obj, float rate )
		{
			float y = Camera_.WorldToScreenPoint( obj.transform.position ).y;
			float before = ScrollBar_.value;
			// The step is a fraction of the bar: ScrollSpeed × rate lines per second, divided by
			// the row count (integer division). With ScrollSpeed 3, rate 1, 420 reserve blocks in
			// 7 columns (60 rows) and a 0.02 s frame, the step is 0.001.
			float step = ScrollSpeed * rate * Time.deltaTime / ( StageParam_.BlockReserve.Count / BlockColumn_ );
			if( y < Screen.height * bom_scroll_bottom_ )
			{
				ScrollBar_.value += step;
			}
			else if( y > Screen.height * bom_scroll_top_ )
			{
				ScrollBar_.value -= step;
			}
			// Returns false when the object is already inside the band, or when the bar value did
			// not change.
			return ScrollBar_.value != before;
		}

		//--------------------------------------------------
		// 画面の外か. bUnderなら下端からoffset(ピクセル)より下、そうでなければ上端からoffsetより上
		//--------------------------------------------------
		private bool isOutOfScreen( GameObject obj, bool bUnder, float offset )
		{
			float y = Camera_.WorldToScreenPoint( obj.transform.position ).y;
			return bUnder ? ( y < offset ) : ( y > Screen.height - offset );
		}

		//--------------------------------------------------
		// 虹色ブロックはrainbow_time_ごとにグループの色(最初の3色)を順に変わる
		//--------------------------------------------------
		private void RainbowBlockChange()
		{
			RainbowTimer_ += Time.deltaTime;
			if( RainbowTimer_ < rainbow_time_ ) return;
			RainbowTimer_ = 0f;

			foreach( RainbowBlockInfo info in RainbowList_ )
			{
				BlockParam block = StageParam_.BlockList[ info.idx_ ];
				if( block == null || BlockList_[ info.idx_ ] == null || !BlockList_[ info.idx_ ].activeSelf ) continue;
				// Cycles through slots 0, 1 and 2 of the group's colours.
				info.colIdx_ = ( info.colIdx_ + 1 ) % 3;
				// 虹色は色+10
				int color = StageParam_.ColorGroup( block.group )[ info.colIdx_ ] + 10;
				// Example: colour 3 in the chosen slot becomes 13, is stored as "0013", and gives
				// the sprite name pz_st00_0013.
				block.color = color.ToString( "0000" );
				info.basesprt_.spriteName = "pz_st00_" + block.color;
				info.effect( 2, info.colIdx_ );
				info.ChangePattern( color );
			}
		}

		//--------------------------------------------------
		// 宝箱：埋まっていたものはブロックが掘られたら見え、キャラが着いたら開ける
		//--------------------------------------------------
		private void TreasureProc()
		{
			int charaIdx = DigCharaIdx();
			for( int i = TreasureList_.Count - 1; i >= 0; i-- )
			{
				TreasureInfo info = TreasureList_[ i ];
				BlockParam block = StageParam_.BlockList[ info.idx_ ];
				// A chest buried in a block is shown once that block's object is inactive, that
				// is, once the block has been broken.
				if( block != null && block.hidden_box == info.treasure_ && !block.IsVisibleTreasure
				 && BlockList_[ info.idx_ ] != null && !BlockList_[ info.idx_ ].activeSelf )
				{
					block.VisibleHiddenTreasure();
				}
				// The chest opens when the digging character stands on its cell while it is still
				// shown.
				if( info.idx_ == charaIdx && info.treasure_.activeSelf )
				{
					TreasureProcMain( i );
				}
			}
		}

		//--------------------------------------------------
		// 宝箱を開ける. 花火はゴールで打ち上げる数に、それ以外は中身が飛んで取得される
		//--------------------------------------------------
		private void TreasureProcMain( int i )
		{
			TreasureInfo info = TreasureList_[ i ];
			info.phase_ = TreasureInfo.ePhase.END;
			info.treasure_.SetActive( false );
			JerryTargetItemRemove( info.idx_ );
			PlaySE( SoundManager.eSe.TRASUER_BOX );
			// Fireworks only raise CurrentFireworkNum_. Other chests drop their item under
			// item_gravity_ and add it to FlyItemList_.
			if( info.treasure_.name.StartsWith( "FireWork" ) )
			{
				CurrentFireworkNum_++;
			}
			else
			{
				info.item_.SetActive( true );
				AddRigidBody( info.item_, item_gravity_ );
				FlyItemList_.Add( new FlyItem( info.item_, info.sprt_.spriteName ) );
			}
			TreasureList_.RemoveAt( i );
		}

		//--------------------------------------------------
		// 爆発. bOnlyならそのマスだけ(花火)、そうでなければまわり(1+スキルの威力マス)を壊す(ボム)
		// 真ん中の爆発はBomList_(画面外ならスクロールして見せる)、まわりはBomList2_
		//--------------------------------------------------
		private void BomExplosionProc( int idx, bool bOnly )
		{
			int kind = (int)GameCommon.eGimmickKind.GIMMICK_BOM;
			// A range of 0 hits only idx. Otherwise, with skill power 1 the range is 2, and a 5 ×
			// 5 square is hit.
			int range = bOnly ? 0 : 1 + PuzzleSkill.GetGimmickPower( GameCommon.eGimmickKind.GIMMICK_BOM );
			for( int y = -range; y <= range; y++ )
			{
				for( int x = -range; x <= range; x++ )
				{
					// The column test stops the square from wrapping across rows. With 7 columns,
					// idx 14 and x = -1 give column -1, which is skipped instead of hitting cell
					// 13.
					int column = idx % BlockColumn_ + x;
					int n = idx + x + y * BlockColumn_;
					if( column < 0 || BlockColumn_ <= column || n < 0 || BlockList_.Count <= n || BlockList_[ n ] == null ) continue;

					GameObject effect = BomEffectPool_[ BomEffectPoolCnt_ ];
					// Works as a ring buffer: once the pool wraps, the oldest effect object is
					// reused.
					BomEffectPoolCnt_ = ( BomEffectPoolCnt_ + 1 ) % BomEffectPoolMax;
					effect.transform.localPosition = BlockList_[ n ].transform.localPosition;
					// Turning the effect off and on restarts it even while it is still playing.
					effect.SetActive( false );
					effect.SetActive( true );
					( ( n == idx ) ? BomList_ : BomList2_ ).Add( new BomEffect( n, effect ) );

					// 硬いブロックは壊れない
					if( BlockList_[ n ].activeSelf && StageParam_.BlockList[ n ].type != StageParam.BlockType.BlockTypeHard )
					{
						// GimmickPointTmp_ is set to the full DigCount so BlockTouch brings it to
						// zero. Queuing the cell then lets DigBlockProc break it.
						GimmickPointTmp_ = StageParam_.BlockList[ n ].DigCount;
						BlockTouch( BlockList_[ n ], kind );
						AddDigList_by_Gimmick( n, kind );
					}
				}
			}
		}
	}
}
