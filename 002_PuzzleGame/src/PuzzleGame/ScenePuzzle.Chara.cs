/*
 * Runs the controlled character (Tom in the Puzzle scene, Jerry in any other scene) through the
 * phase machine in CharacterActionMain and starts its walks from taps. SearchMovePoint or
 * CharacterMoveRootSearch fills MainCharaMoveIdx_, sets isTomMove_ and enters MOVE. WAIT holds
 * until isTomMove_ is false; then a pending DigTargetBlock_ leads through DIG, DIGIMPACT and
 * DIGWAIT back to WAIT, and without one the character settles in IDLE. DIG copies the target into
 * TouchBlockSave_, the block DigBlockProc strikes, so both files share these fields. The Tom
 * motion helpers change animation only when the requested clip and facing are not already current,
 * and MoveSe stops the previous move sound before starting the next one.
 */
using System.Collections.Generic;
using UnityEngine;

namespace PuzzleGame
{
	/// <summary>
	/// パズルシーン：キャラクター（トム・ジェリー）の移動と動作
	/// </summary>
	public partial class ScenePuzzle : ManageObject
	{
		// タップで掘ると決まったブロック（隣に着いたら掘る。掘り終わるまで持つ）
		GameObject DigTargetBlock_;

		//--------------------------------------------------
		// パズルで使わないアセット（部屋・ワールド選択）を解放する
		//--------------------------------------------------
		private void initAsset()
		{
			SystemRoot.AssetManagerScript.ClearAsset( AssetManager.eAssetType.Decoration );
			SystemRoot.AssetManagerScript.ClearAsset( AssetManager.eAssetType.WorldSelect );
		}

		//--------------------------------------------------
		// キャラクターアクション：CharaPhase_ に従って移動・掘り・待機を進める
		//--------------------------------------------------
		private void CharacterActionMain()
		{
			// Every case reads the character, its Animator and the Tom or Jerry helpers from this
			// flag, so any scene other than Puzzle drives Jerry instead of Tom.
			bool isPuzzle = ( CurrentScene_ == define.eScenes.Puzzle );
			GameObject chara = getChildObject( isPuzzle ? (int)eObject.TOM : (int)eObject.JERRY_L );
			Animator anim = isPuzzle ? animatorTom_ : animatorJerry_;

			switch( CharaPhase_ )
			{
			case eCharaPhase.WAIT:
				// 最後の一歩が終わるまで待つ
				if( isTomMove_ ) break;
				isTomFall_ = false;
				// 掘るブロックの隣に着いた。区切りラインを越えた時は掘らない
				if( DigTargetBlock_ != null && !bPeriodTouchBlock )
				{
					CharaPhase_ = eCharaPhase.DIG;
					break;
				}
				// This is reached when no dig is pending or a period line was crossed; clearing
				// the target here keeps it from being dug on a later WAIT.
				DigTargetBlock_ = null;
				if( isPuzzle ) TomWaitMotion();
				else JerryWaitMotion();
				CharaPhase_ = eCharaPhase.IDLE;
				break;

			case eCharaPhase.IDLE:
				if( isTomMove_ ) break;
				if( !isPuzzle )
				{
					// 足元が掘られたら落ちる
					if( !CheckCharacterUnderBlock( chara ) ) JerryFall();
				}
				else if( PeriodMotion_ )
				{
					// 区切りラインを越えた：区切りの動作をしてから次の区間へ
					if( currentTom_.name != "ch_t007_set" )
					{
						// The name test keeps AnimChange and PassedPeriod from repeating every
						// frame; once currentTom_ is ch_t007_set, IDLE only waits for that clip to
						// reach normalizedTime 1.
						AnimChange( "t007" );
						PassedPeriod();
					}
					else if( anim.GetCurrentAnimatorStateInfo( 0 ).normalizedTime >= 1f )
					{
						TomWaitMotion();
					}
				}
				break;

			case eCharaPhase.MOVE:
				CharacterMoveMain();
				break;

			case eCharaPhase.DIG:
				// DigBlockProc strikes TouchBlockSave_, not DigTargetBlock_, so the target is
				// copied before the dig starts.
				TouchBlockSave_ = DigTargetBlock_;
				SetDigAnimation();
				if( !isPuzzle )
				{
					// ジェリーは掘るブロックの方へ寄る
					int dir = Pos_to_Idx( TouchBlockSave_.transform.localPosition ) - CharaPos_to_Idx( chara );
					// dir is the block cell minus the character cell: ±1 means beside it in the
					// same row, and -BlockColumn_ means one row up. With 7 columns, Jerry at 20
					// and a block at 13 give -7, so the upper adjustment runs; a block below (+7)
					// gets none.
					if( dir == 1 || dir == -1 ) JerrySideDigPosAdjustment( dir );
					else if( dir == -BlockColumn_ ) JerryUpperDigPosAdjustment();
				}
				// 同じ掘りモーションが続いても頭から再生する
				anim = isPuzzle ? animatorTom_ : animatorJerry_;
				anim.Play( anim.GetCurrentAnimatorStateInfo( 0 ).shortNameHash, 0, 0f );
				PlaySE( SoundManager.eSe.PICKEL );
				// 次のフレームで DigBlockProc がピッケルを当てる
				DigImpactTime_ = dig_impact_time_;
				CharaPhase_ = eCharaPhase.DIGIMPACT;
				break;

			case eCharaPhase.DIGIMPACT:
				DigImpactTime_ -= Time.deltaTime;
				if( DigImpactTime_ <= 0f ) CharaPhase_ = eCharaPhase.DIGWAIT;
				break;

			case eCharaPhase.DIGWAIT:
				if( anim.GetCurrentAnimatorStateInfo( 0 ).normalizedTime < 1f ) break;
				DigTargetBlock_ = null;
				CharaPhase_ = eCharaPhase.WAIT;
				break;
			}
		}

		//--------------------------------------------------
		// 指定位置（キャラクタートップのローカル座標）への経路を探して移動を始める
		// 経路がなければ false
		//--------------------------------------------------
		private bool CharacterMoveRootSearch( Vector3 pos )
		{
			GameObject chara = getChildObject( ( CurrentScene_ == define.eScenes.Puzzle ) ? (int)eObject.TOM : (int)eObject.JERRY_L );
			// The path runs from the character's cell to the cell under pos. Fewer than two cells
			// means there is no step to take, and the phase is left unchanged.
			List<int> root = RootSearch_.SearchStart( CharaPos_to_Idx( chara ), Pos_to_Idx( pos ) );
			if( root.Count < 2 ) return false;

			DigTargetBlock_ = null;
			MoveTargetList_.Clear();
			MainCharaMoveIdx_ = root;
			isTomMove_ = true;
			CharaPhase_ = eCharaPhase.MOVE;
			return true;
		}

		// タップしたブロックへ（トム）
		private void SearchTomMovePoint( GameObject block )
		{
			SearchMovePoint( block, getChildObject( (int)eObject.TOM ) );
		}

		// タップしたブロックへ（ジェリー）
		private void SearchJerryMovePoint( GameObject block )
		{
			SearchMovePoint( block, getChildObject( (int)eObject.JERRY_L ) );
		}

		//--------------------------------------------------
		// タップしたブロックの隣まで歩いてから掘る。隣にいればすぐ掘る
		//--------------------------------------------------
		private void SearchMovePoint( GameObject block, GameObject chara )
		{
			// 移動中・掘り中はタップを受け付けない（叩くブロックは掘っているものに戻す）
			if( isTomMove_ || ( CharaPhase_ != eCharaPhase.WAIT && CharaPhase_ != eCharaPhase.IDLE ) )
			{
				TouchBlockSave_ = DigTargetBlock_;
				return;
			}

			int blockIdx = Pos_to_Idx( block.transform.localPosition );
			int charaIdx = CharaPos_to_Idx( chara );
			// ブロックからキャラクターへ探して（ブロックのマスへは探せない）逆にたどり、ブロック自身は外す
			List<int> root = RootSearch_.SearchStart( blockIdx, charaIdx );
			if( root.Count < 2 ) return;
			root.Reverse();
			root.RemoveAt( root.Count - 1 );

			DigTargetBlock_ = block;
			if( root.Count < 2 )
			{
				CharaPhase_ = eCharaPhase.DIG;
				return;
			}

			// ブロックの上下左右の空きマスのどれかに着いたら止まる
			MoveTargetList_.Clear();
			foreach( int idx in AroundIdx( blockIdx ) )
			{
				// AroundIdx gives -1 past the left or right edge but raw indexes past the top or
				// bottom, so bounds are checked here. Solid cells are skipped because the
				// character can stop only in a cleared one.
				if( idx < 0 || idx >= BlockList_.Count || BlockList_[ idx ] == null || BlockList_[ idx ].activeSelf ) continue;
				// Manhattan distance in cells. With 7 columns, cell 19 against the character at 27
				// gives |5-6| + |2-3| = 2.
				int dist = Mathf.Abs( idx % BlockColumn_ - charaIdx % BlockColumn_ ) + Mathf.Abs( idx / BlockColumn_ - charaIdx / BlockColumn_ );
				MoveTargetList_.Add( new MoveTargetIndex( dist, idx ) );
			}

			MainCharaMoveIdx_ = root;
			isTomMove_ = true;
			CharaPhase_ = eCharaPhase.MOVE;
		}

		//--------------------------------------------------
		// トムステージのジェリー：アイテムを取りに行っていない時は待機
		//--------------------------------------------------
		private void TomStageJerryMove()
		{
			if( CurrentScene_ != define.eScenes.Puzzle ) return;
			if( !JerryGetItemAction() ) JerryWaitMotion();
		}

		//--------------------------------------------------
		// 移動SE：鳴っている移動SEを止めて次を鳴らす（NONE は止めるだけ）
		//--------------------------------------------------
		private void MoveSe( eObject chara, SoundManager.eSe se )
		{
			// The previous move sound stops even when se is NONE, which is how the wait motion
			// silences walking.
			SystemRoot.SoundManagerScript.SeStop( currentSe );
			currentSe = se;
			// 見えていないキャラクターは鳴らさない
			if( se != SoundManager.eSe.NONE && getChildObject( (int)chara ).activeInHierarchy )
			{
				PlaySE( se );
			}
		}

		//--------------------------------------------------
		// トムのモーション（ジェリーと同じ並び：t000 待機 t001 歩き t003 落下 t005 上昇 t006 浮遊
		// t100 横掘り t101 下掘り t102 上掘り t110/t111 浮いたまま横/上掘り）
		//--------------------------------------------------
		private void TomWaitMotion()
		{
			if( currentTom_.name == "ch_t000_set" ) return;
			MoveSe( eObject.TOM, SoundManager.eSe.NONE );
			AnimChange( "t000" );
		}

		private void TomLeftMoveMotion()
		{
			TomSideMoveMotion( UIBasicSprite.Flip.Horizontally );
		}

		private void TomRightMoveMotion()
		{
			TomSideMoveMotion( UIBasicSprite.Flip.Nothing );
		}

		// 足元にブロックがあれば歩き、なければ浮いて進む
		private void TomSideMoveMotion( UIBasicSprite.Flip flip )
		{
			bool ground = CheckCharacterUnderBlock( getChildObject( (int)eObject.TOM ) );
			// While the same clip and facing are current, nothing restarts, so the move sound also
			// keeps playing.
			if( IsTomMotion( ground ? "t001" : "t006", flip ) ) return;
			AnimChange( ground ? "t001" : "t006", flip );
			MoveSe( eObject.TOM, ground ? SoundManager.eSe.TOM_MOVE : SoundManager.eSe.TOM_RISE );
		}

		// そのモーションを同じ向きで再生中か（一歩ごとに頭から再生し直さないため）
		private bool IsTomMotion( string name, UIBasicSprite.Flip flip )
		{
			// A negative x scale on T_PATTERN is read as facing left, matching Flip.Horizontally.
			// The same clip with the other facing counts as different and is replayed.
			bool left = getChildObject( (int)eObject.T_PATTERN ).transform.localScale.x < 0f;
			return currentTom_.name == "ch_" + name + "_set" && left == ( flip == UIBasicSprite.Flip.Horizontally );
		}

		private void TomUpMoveMotion()
		{
			if( currentTom_.name == "ch_t005_set" ) return;
			AnimChange( "t005" );
			MoveSe( eObject.TOM, SoundManager.eSe.TOM_RISE2 );
		}

		private void TomDownMoveMotion()
		{
			if( currentTom_.name == "ch_t003_set" ) return;
			AnimChange( "t003" );
			MoveSe( eObject.TOM, SoundManager.eSe.TOM_FALL );
		}

		private void TomLeftDigMotion()
		{
			TomSideDigMotion( UIBasicSprite.Flip.Horizontally );
		}

		private void TomRightDigMotion()
		{
			TomSideDigMotion( UIBasicSprite.Flip.Nothing );
		}

		// 足元にブロックがあれば立って、なければ浮いたまま横を掘る
		private void TomSideDigMotion( UIBasicSprite.Flip flip )
		{
			string name = CheckCharacterUnderBlock( getChildObject( (int)eObject.TOM ) ) ? "t100" : "t110";
			if( IsTomMotion( name, flip ) ) return;
			AnimChange( name, flip );
		}

		private void TomUnderDigMotion()
		{
			if( currentTom_.name == "ch_t101_set" ) return;
			AnimChange( "t101" );
		}

		private void TomUpperDigMotion()
		{
			string name = CheckCharacterUnderBlock( getChildObject( (int)eObject.TOM ) ) ? "t102" : "t111";
			if( currentTom_.name == "ch_" + name + "_set" ) return;
			AnimChange( name );
		}
	}
}
