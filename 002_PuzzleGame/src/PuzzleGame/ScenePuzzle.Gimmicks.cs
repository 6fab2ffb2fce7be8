/*
 * Each Proc method takes one gimmick and moves it one step through its Phase state machine per
 * call. Nearly every gimmick stays idle until IsGimmickBlockBroken reports that its cell's block
 * is inactive. Damage always goes through GimmickDig. GimmickDig caps the dig count at the power
 * it is given and returns that count, so callers can take it from their remaining Point. Targets
 * are picked at random by GetGimmickTarget from active, non-hard, on-screen blocks. Finished
 * gimmicks leave GimmickList_ through GimmickRemove. The cannon and laser instead leave once they
 * have dropped out of CannonList_ or LaserList_.
 */
using System.Collections.Generic;
using UnityEngine;

namespace PuzzleGame
{
	/// <summary>
	/// パズルシーン：ギミックの毎フレーム処理
	/// </summary>
	public partial class ScenePuzzle : ManageObject
	{
		// 数で効くギミック(つらら・化石・渦潮・収穫・天使)がブロックに与える威力. 天馬のダメージと同じ
		const int GimmickFullDamage = 100;

		// ボム
		private void GimmickBomProc( GimmickBom g )
		{
			// The bomb drops one cell at a time while the slot below is empty, waits 0.5 before
			// exploding, and is removed once its effect has finished.
			switch( g.Phase )
			{
			case GimmickBom.ePhase.FallCheck:
				if( !IsGimmickBlockBroken( g.Idx ) ) break;
				// GimmickFall returns true only when it has started a one-row move. FallMove then
				// comes back here, so the bomb keeps dropping until it lands on an active block or
				// reaches the bottom.
				g.Phase = GimmickFall( g ) ? GimmickBom.ePhase.FallMove : GimmickBom.ePhase.Interval;
				break;
			case GimmickBom.ePhase.FallMove:
				if( !IsGimmickMove( g ) ) g.Phase = GimmickBom.ePhase.FallCheck;
				break;
			case GimmickBom.ePhase.Interval:
				if( g.DelayTime() >= 0.5f ) g.Phase = GimmickBom.ePhase.Explosion;
				break;
			case GimmickBom.ePhase.Explosion:
				g.BomExplosion();
				BomExplosionProc( g.Idx, false );
				PlaySE( SoundManager.eSe.BOM );
				g.Phase = GimmickBom.ePhase.Wait;
				break;
			case GimmickBom.ePhase.Wait:
				if( !g.isEffect() ) g.Phase = GimmickBom.ePhase.End;
				break;
			case GimmickBom.ePhase.End:
				GimmickRemove( g );
				break;
			}
		}

		// ボール：ブロックを壊しながら下に落ちていく
		private void GimmickBallProc( GimmickBowling g )
		{
			switch( g.Phase )
			{
			case GimmickBowling.ePhase.Move:
				if( !IsGimmickBlockBroken( g.Idx ) ) break;
				// Cells are stored row by row, so adding BlockColumn_ gives the same column one
				// row down.
				int below = g.Idx + BlockColumn_;
				// The ball leaves when its power is spent, when it falls past the end of the list,
				// or when the slot below is null.
				if( g.Point <= 0 || below >= BlockList_.Count || BlockList_[ below ] == null )
				{
					g.Phase = GimmickBowling.ePhase.OutMove;
					break;
				}
				g.BallShakeStop();
				// GimmickDig returns how much it dug, capped at Point. For example, with Point 3
				// and a block DigCount of 5, it digs 3 and Point becomes 0. An empty cell returns
				// 0, so the ball drops through it at no cost.
				g.DecPoint( GimmickDig( below, g.Kind, g.Point ) );
				// 威力を使いきったら止まる
				if( g.Point <= 0 )
				{
					g.Phase = GimmickBowling.ePhase.OutMove;
					break;
				}
				// This moves the ball one row down and updates Idx to the cell just dug.
				GimmickMoveTo( g, BlockColumn_ );
				PlaySE( SoundManager.eSe.BOWLING );
				g.Phase = GimmickBowling.ePhase.MoveWait;
				break;
			case GimmickBowling.ePhase.MoveWait:
				if( !IsGimmickMove( g ) ) g.Phase = GimmickBowling.ePhase.Move;
				break;
			case GimmickBowling.ePhase.OutMove:
				GimmickRemove( g );
				break;
			}
		}

		// ペンキ：落ちた先の下のブロックをペンキの色にする
		private void GimmickPaintProc( GimmickPaint g )
		{
			switch( g.Phase )
			{
			case GimmickPaint.ePhase.FallCheck:
				if( !IsGimmickBlockBroken( g.Idx ) ) break;
				g.Phase = GimmickFall( g ) ? GimmickPaint.ePhase.FallMove : GimmickPaint.ePhase.Interval;
				break;
			case GimmickPaint.ePhase.FallMove:
				if( !IsGimmickMove( g ) ) g.Phase = GimmickPaint.ePhase.FallCheck;
				break;
			case GimmickPaint.ePhase.Interval:
				// There is no delay here: the hit happens on the next call.
				g.Phase = GimmickPaint.ePhase.FloorHit;
				break;
			case GimmickPaint.ePhase.FloorHit:
				g.PaintProc();
				PlaySE( SoundManager.eSe.PAINT_HIT );
				g.Phase = GimmickPaint.ePhase.Wait;
				break;
			case GimmickPaint.ePhase.Wait:
				if( g.DelayTime() )
				{
					// 幅PaintDefaultWidth、高さPaintDefaultHeight+威力の範囲
					int height = PaintDefaultHeight + PuzzleSkill.GetGimmickPower( GameCommon.eGimmickKind.GIMMICK_PAINT );
					// Rows start at 1, so painting begins one row below the paint's own cell.
					// Integer division centres the width: a width of 3 gives x from -1 to 1.
					for( int y = 1; y <= height; y++ )
					{
						for( int x = -PaintDefaultWidth / 2; x <= PaintDefaultWidth / 2; x++ )
						{
							// Cells off the board come back as -1, and GimmickPaintBlock ignores
							// them.
							GimmickPaintBlock( GimmickOffsetIdx( g.Idx, x, y ), g.color );
						}
					}
					PlaySE( SoundManager.eSe.PAINT_FLOW );
					g.Phase = GimmickPaint.ePhase.Wait2;
				}
				break;
			case GimmickPaint.ePhase.Wait2:
				if( !g.isEffect() ) g.Phase = GimmickPaint.ePhase.End;
				break;
			case GimmickPaint.ePhase.End:
				GimmickRemove( g );
				break;
			}
		}

		// クリーム：まわりのブロックをクリームの色にする
		private void GimmickCreamProc( GimmickCream g )
		{
			switch( g.Phase )
			{
			case GimmickCream.ePhase.Scatter:
				if( !IsGimmickBlockBroken( g.Idx ) ) break;
				if( g.PaintTimming() ) g.Phase = GimmickCream.ePhase.Paint;
				break;
			case GimmickCream.ePhase.Paint:
				// 飛び散りの大きさ(6～20)に合わせた範囲
				int range = (int)( g.Obj.transform.localScale.x / 6f );
				for( int y = -range; y <= range; y++ )
				{
					for( int x = -range; x <= range; x++ )
					{
						GimmickPaintBlock( GimmickOffsetIdx( g.Idx, x, y ), g.color );
					}
				}
				PlaySE( SoundManager.eSe.CLEAM );
				g.Phase = GimmickCream.ePhase.End;
				break;
			case GimmickCream.ePhase.End:
				if( g.isEnd() ) GimmickRemove( g );
				break;
			}
		}

		// カニ：真横のブロックを掘りながら歩く
		private void GimmickCrabProc( GimmickCrab g )
		{
			switch( g.Phase )
			{
			// OldSide is 0 until the crab first moves. After that it holds -1 or +1 as the walking
			// direction.
			case GimmickCrab.ePhase.Wait:
				if( !IsGimmickBlockBroken( g.Idx ) ) break;
				if( g.OldSide == 0 )
				{
					// 広い方へ向かう
					g.OldSide = ( g.Idx % BlockColumn_ < BlockColumn_ / 2 ) ? 1 : -1;
				}
				int next = GimmickOffsetIdx( g.Idx, g.OldSide, 0 );
				// next is -1 when the step would leave the board sideways or go past the list.
				// Either case, a null slot, or spent power ends the walk.
				if( g.Point <= 0 || next < 0 || BlockList_[ next ] == null )
				{
					g.Phase = GimmickCrab.ePhase.End;
				}
				else if( BlockList_[ next ].activeSelf )
				{
					g.BreakIdx = next;
					g.Phase = ( g.OldSide < 0 ) ? GimmickCrab.ePhase.L_DigInit : GimmickCrab.ePhase.R_DigInit;
				}
				else
				{
					g.Phase = ( g.OldSide < 0 ) ? GimmickCrab.ePhase.L_Move : GimmickCrab.ePhase.R_Move;
				}
				break;
			case GimmickCrab.ePhase.L_DigInit:
			case GimmickCrab.ePhase.R_DigInit:
				// PhaseNext remembers the walking direction so DigWait can resume the walk after
				// the dig.
				g.PhaseNext = ( g.Phase == GimmickCrab.ePhase.L_DigInit ) ? GimmickCrab.ePhase.L_Move : GimmickCrab.ePhase.R_Move;
				g.DigAnimInit();
				PlaySE( SoundManager.eSe.CRAB );
				g.Phase = GimmickCrab.ePhase.Dig;
				break;
			case GimmickCrab.ePhase.Dig:
				if( !g.isDigAnim() )
				{
					// The dig only happens once the dig animation has finished.
					g.DecPoint( GimmickDig( g.BreakIdx, g.Kind, g.Point ) );
					g.Phase = GimmickCrab.ePhase.DigWait;
				}
				break;
			case GimmickCrab.ePhase.DigWait:
				// 威力を使いきったらおしまい
				g.Phase = ( g.Point <= 0 ) ? GimmickCrab.ePhase.End : g.PhaseNext;
				break;
			case GimmickCrab.ePhase.L_Move:
			case GimmickCrab.ePhase.R_Move:
				// Passing ±1 moves the crab one column sideways and shifts Idx to match.
				GimmickMoveTo( g, g.OldSide );
				g.Phase = GimmickCrab.ePhase.MoveWait;
				break;
			case GimmickCrab.ePhase.MoveWait:
				if( !IsGimmickMove( g ) ) g.Phase = GimmickCrab.ePhase.Wait;
				break;
			case GimmickCrab.ePhase.End:
				g.End();
				// 終了アニメが終わるとオブジェクトは消えている
				if( !g.isEndAnim() ) GimmickList_.Remove( g );
				break;
			}
		}

		// つらら：画面内のブロックに順に落ちる
		private void GimmickTuraraProc( GimmickTurara g )
		{
			switch( g.Phase )
			{
			case GimmickTurara.ePhase.Init:
				if( !IsGimmickBlockBroken( g.Idx ) ) break;
				g.Phase = GimmickTurara.ePhase.Move;
				break;
			case GimmickTurara.ePhase.Move:
				if( g.Delay() )
				{
					// Blocks already aimed at by existing icicles are excluded, so each icicle
					// gets a different block.
					List<int> targets = new List<int>();
					foreach( TuraraObject t in g.GetList ) targets.Add( t.TargetIdx_ );
					int target = GetGimmickTarget( targets );
					// When no target is found, null and -1 are passed on. A false return from
					// CreateTurara ends spawning.
					if( !g.CreateTurara( ( target >= 0 ) ? BlockList_[ target ] : null, target ) )
					{
						g.Phase = GimmickTurara.ePhase.Wait;
					}
				}
				break;
			case GimmickTurara.ePhase.Wait:
				// Hit is set first and then reset to Wait while any icicle is still visible. The
				// phase therefore only advances once all icicles have landed.
				g.Phase = GimmickTurara.ePhase.Hit;
				foreach( TuraraObject t in g.GetList )
				{
					if( t.MainObj_.activeSelf ) g.Phase = GimmickTurara.ePhase.Wait;
				}
				break;
			case GimmickTurara.ePhase.Hit:
				// 破片を少し見せる
				if( g.Delay() ) g.Phase = GimmickTurara.ePhase.End;
				break;
			case GimmickTurara.ePhase.End:
				foreach( TuraraObject t in g.GetList ) GameObject.Destroy( t.RootObj_ );
				GimmickRemove( g );
				// return skips the landing loop below, because the icicle roots were just
				// destroyed.
				return;
			}

			// 落ちきったつららがブロックを壊す
			foreach( TuraraObject t in g.GetList )
			{
				// A visible icicle whose Move_ is disabled has finished falling. Hiding MainObj_
				// makes sure it digs only once.
				if( t.MainObj_.activeSelf && !t.Move_.enabled )
				{
					t.MainObj_.SetActive( false );
					for( int i = 0; i < t.Effect_.Length; i++ ) t.Effect_[ i ].SetActive( true );
					GimmickDig( t.TargetIdx_, g.Kind, GimmickFullDamage );
					PlaySE( SoundManager.eSe.ICICLE );
				}
			}
		}

		// スパーク：少し待ってまわりを掘る
		private void GimmickSparkProc( GimmickSpark g )
		{
			switch( g.Phase )
			{
			case GimmickSpark.ePhase.Scatter:
				if( !IsGimmickBlockBroken( g.Idx ) ) break;
				if( g.DigTimming() ) g.Phase = GimmickSpark.ePhase.Dig;
				break;
			case GimmickSpark.ePhase.Dig:
				// This digs the 3x3 square centred on the spark, each cell with power Point.
				GimmickDigArea( g.Idx, g.Kind, g.Point );
				PlaySE( SoundManager.eSe.SPARK );
				g.Phase = GimmickSpark.ePhase.End;
				break;
			case GimmickSpark.ePhase.End:
				if( g.isEnd() ) GimmickRemove( g );
				break;
			}
		}

		// 大砲：ブロックが壊れた時に向いている方へ撃つ. 弾はCannonBurretProc
		private void GimmickCannonProc( GimmickCannon g )
		{
			switch( g.Phase )
			{
			case GimmickCannon.ePhase.Wait:
				// 箱の中で回る(CannonBurretProc)
				if( !CannonList_.Contains( g ) ) CannonList_.Add( g );
				if( IsGimmickBlockBroken( g.Idx ) )
				{
					g.Skill();
					g.Fire( g.Obj.transform.parent.gameObject );
					PlaySE( SoundManager.eSe.CANNON );
					g.Phase = GimmickCannon.ePhase.Launch;
				}
				break;
			case GimmickCannon.ePhase.Launch:
				// 弾が消えたらCannonDestroyでリストから外れている
				if( !CannonList_.Contains( g ) ) GimmickList_.Remove( g );
				break;
			}
		}

		// ゴリラ：下を叩いて、左右に衝撃波を出す
		private void GimmickGorillaProc( GimmickGorilla g )
		{
			// below is worked out from the current Idx on each call, so it follows the gorilla as
			// it falls.
			int below = g.Idx + BlockColumn_;
			switch( g.Phase )
			{
			case GimmickGorilla.ePhase.Wait:
				if( !IsGimmickBlockBroken( g.Idx ) ) break;
				// The gorilla falls like the bomb until it lands, then smashes the cell below.
				g.Phase = GimmickFall( g ) ? GimmickGorilla.ePhase.MoveWait : GimmickGorilla.ePhase.Dig;
				break;
			case GimmickGorilla.ePhase.MoveWait:
				if( !IsGimmickMove( g ) ) g.Phase = GimmickGorilla.ePhase.Wait;
				break;
			case GimmickGorilla.ePhase.Dig:
				// The count dug below is ignored, so the smash does not reduce the side waves'
				// power.
				GimmickDig( below, g.Kind, g.Point );
				PlaySE( SoundManager.eSe.GORILLA_SMASH );
				g.Phase = GimmickGorilla.ePhase.DigWait;
				break;
			case GimmickGorilla.ePhase.DigWait:
				g.SideAttack();
				PlaySE( SoundManager.eSe.GORILLA_IMPACT );
				g.Phase = GimmickGorilla.ePhase.SideAttack;
				break;
			case GimmickGorilla.ePhase.SideAttack:
				// 1フレームに1マスずつ、叩いた段を左右に進む
				if( g.LeftPoint > 0 )
				{
					int idx = GimmickOffsetIdx( below, -g.LeftDist, 0 );
					// Leaving the board sets that side's power to 0. An empty cell digs 0, so the
					// wave passes it at full power. For example, LeftPoint 4 against a block with
					// DigCount 1 leaves 3.
					g.LeftPoint = ( idx < 0 ) ? 0 : g.LeftPoint - GimmickDig( idx, g.Kind, g.LeftPoint );
					g.LeftDist++;
				}
				if( g.RightPoint > 0 )
				{
					int idx = GimmickOffsetIdx( below, g.RightDist, 0 );
					g.RightPoint = ( idx < 0 ) ? 0 : g.RightPoint - GimmickDig( idx, g.Kind, g.RightPoint );
					g.RightDist++;
				}
				if( g.LeftPoint <= 0 && g.RightPoint <= 0 )
				{
					g.End();
					// 終了パターンを移動時間だけ見せる
					GimmickMoveTo( g, 0 );
					g.Phase = GimmickGorilla.ePhase.End;
				}
				break;
			case GimmickGorilla.ePhase.End:
				if( !IsGimmickMove( g ) ) GimmickRemove( g );
				break;
			}
		}

		// 虹：かかったマスを順に掘る
		private void GimmickRainbowProc( GimmickRainbow g )
		{
			switch( g.Phase )
			{
			case GimmickRainbow.ePhase.Move:
				if( !IsGimmickBlockBroken( g.Idx ) ) break;
				// Update returns the fill progress. Entries flagged dig_ are dug on this call, and
				// inactive cells cost nothing because GimmickDig returns 0 for them.
				float fill = g.Update();
				foreach( RainbowDigTimming t in g.TimmingList )
				{
					if( t.dig_ ) GimmickDig( t.idx_, g.Kind, g.Point );
				}
				if( fill >= 1.0f )
				{
					g.End();
					PlaySE( SoundManager.eSe.RAINBOW );
					g.Phase = GimmickRainbow.ePhase.End;
				}
				break;
			case GimmickRainbow.ePhase.End:
				if( !g.isEndAnim() ) GimmickRemove( g );
				break;
			}
		}

		// レーザー：ブロックが壊れた時に向いている方へ撃つ. ビームはLaserBeamProc
		private void GimmickLaserProc( GimmickLaser g )
		{
			switch( g.Phase )
			{
			case GimmickLaser.ePhase.Wait:
				// 箱の中で回る(LaserBeamProc)
				if( !LaserList_.Contains( g ) ) LaserList_.Add( g );
				if( IsGimmickBlockBroken( g.Idx ) )
				{
					g.Fire( g.Obj.transform.parent.gameObject );
					PlaySE( SoundManager.eSe.LASER );
					g.Phase = GimmickLaser.ePhase.Launch;
				}
				break;
			case GimmickLaser.ePhase.Launch:
				// ビームが消えたらLaserBeamProcでリストから外れている
				if( !LaserList_.Contains( g ) ) GimmickList_.Remove( g );
				break;
			}
		}

		// 化石：ブロックが壊れたら欠片を飛ばして画面内のブロックを壊す
		private void GimmickFossilProc( GimmickFossil g )
		{
			switch( g.Phase )
			{
			case GimmickFossil.ePhase.Init:
				if( IsGimmickBlockBroken( g.Idx ) ) g.Phase = GimmickFossil.ePhase.Move;
				break;
			case GimmickFossil.ePhase.Move:
				GameObject parent = g.Obj.transform.parent.gameObject;
				// g.GetTargetList() is passed as the exclusion list. The loop stops early when no
				// target is left, so fewer than DebrisNum pieces may fly.
				for( int n = 0; n < g.DebrisNum; n++ )
				{
					int target = GetGimmickTarget( g.GetTargetList() );
					if( target < 0 ) break;
					g.CreateDebris( target, BlockList_[ target ].transform.localPosition, g.Obj.transform.localPosition, parent );
				}
				PlaySE( SoundManager.eSe.FOSSIL );
				g.Phase = GimmickFossil.ePhase.MoveWait;
				break;
			case GimmickFossil.ePhase.MoveWait:
				for( int n = 0; n < g.DebrisNum; n++ )
				{
					// isMoveDebris gives a block index when that piece should hit, and a negative
					// value otherwise.
					int target = g.isMoveDebris( n );
					if( target >= 0 ) GimmickDig( target, g.Kind, GimmickFullDamage );
				}
				if( g.isAllEnd() ) g.Phase = GimmickFossil.ePhase.End;
				break;
			// SideAttack is handled the same way as End: the gimmick is removed.
			case GimmickFossil.ePhase.SideAttack:
			case GimmickFossil.ePhase.End:
				GimmickRemove( g );
				break;
			}
		}

		// コメット
		private void GimmickCommetProc( GimmickCommet g )
		{
			GimmickWorldProc( g, SoundManager.eSe.BOM );
		}

		// 渦潮：まわりのブロックを巻き込んで壊す
		private void GimmickWhirlingTidesProc( GimmickWhirlingTides g )
		{
			switch( g.Phase )
			{
			case GimmickWhirlingTides.EPhase.eInit:
				if( !IsGimmickBlockBroken( g.Idx ) ) break;
				// 巻き込める範囲はPoint(1～5)マス
				for( int y = -g.Point; y <= g.Point; y++ )
				{
					for( int x = -g.Point; x <= g.Point; x++ )
					{
						int idx = GimmickOffsetIdx( g.Idx, x, y );
						if( IsGimmickTarget( idx ) )
						{
							// The block object and its index are added in the same order. This
							// keeps them paired for the break pass in eInhale.
							g.AddMoveObj( BlockList_[ idx ] );
							g.BlockIdList.Add( idx );
						}
					}
				}
				PlaySE( SoundManager.eSe.WHIRLINGTIDES );
				g.Phase = GimmickWhirlingTides.EPhase.eMoveBlock;
				break;
			case GimmickWhirlingTides.EPhase.eMoveBlock:
				g.MoveBlock();
				if( g.IsInhale() )
				{
					g.PlayEndAnime();
					g.Phase = GimmickWhirlingTides.EPhase.eInhale;
				}
				break;
			case GimmickWhirlingTides.EPhase.eInhale:
				g.EndMoneBlock();
				if( g.IsPlayEndAnime() )
				{
					foreach( int idx in g.BlockIdList )
					{
						// 素材は巻き込まれた位置から出る. ブロックは元のマスに戻してから壊す
						Transform tr = BlockList_[ idx ].transform;
						BlockBreakLocalPosList_[ idx ] = tr.localPosition;
						// This restores the grid position: the column times BlockSize_ across, and
						// the row times BlockSize_ down as negative y. For example, with 7
						// columns, idx 16 is column 2, row 2, which gives (2·size, -2·size).
						tr.localPosition = new Vector3( idx % BlockColumn_ * BlockSize_, -( idx / BlockColumn_ * BlockSize_ ), 0 );
						tr.localRotation = Quaternion.identity;
						// The block's scale depends on which scene is running.
						tr.localScale = ( CurrentScene_ == define.eScenes.Puzzle ) ? Vector3.one : Vector3.one * GameCommon.JERRY_BLOCK_SCALE;
						GimmickDig( idx, g.Kind, GimmickFullDamage );
					}
					g.ClearList();
					g.Phase = GimmickWhirlingTides.EPhase.eEnd;
				}
				break;
			case GimmickWhirlingTides.EPhase.eEnd:
				GimmickRemove( g );
				break;
			}
		}

		// 秋の収穫：果物が画面内のブロックに落ちて壊す
		private void GimmickHarvestOfAutumnProc( GimmickHarvestOfAutumn g )
		{
			switch( g.Phase )
			{
			case GimmickHarvestOfAutumn.EPhase.eInit:
				if( !IsGimmickBlockBroken( g.Idx ) ) break;
				// picked keeps growing, so no block is chosen twice. Spawning stops early if the
				// screen runs out of targets.
				List<int> picked = new List<int>();
				List<KeyValuePair<int, GameObject>> targets = new List<KeyValuePair<int, GameObject>>();
				for( int n = 0; n < g.AppearFruitNum; n++ )
				{
					int target = GetGimmickTarget( picked );
					if( target < 0 ) break;
					picked.Add( target );
					targets.Add( new KeyValuePair<int, GameObject>( target, BlockList_[ target ] ) );
				}
				g.CreateObjects( targets );
				g.Phase = GimmickHarvestOfAutumn.EPhase.eExecute;
				break;
			case GimmickHarvestOfAutumn.EPhase.eExecute:
				g.Execute();
				// RemoveBlocks is read after each Execute. Each index in it gets full damage.
				foreach( int idx in g.RemoveBlocks ) GimmickDig( idx, g.Kind, GimmickFullDamage );
				if( g.IsEnd ) g.Phase = GimmickHarvestOfAutumn.EPhase.eEnd;
				break;
			case GimmickHarvestOfAutumn.EPhase.eEnd:
				GimmickRemove( g );
				break;
			}
		}

		// ゴースト
		private void GimmickGhostProc( GimmickGhost g )
		{
			GimmickWorldProc( g, SoundManager.eSe.GHOST_DISAPPEAR );
		}

		// ボトル爆弾
		private void GimmickBombFlaskProc( GimmickBombFlask g )
		{
			GimmickWorldProc( g, SoundManager.eSe.BOMBFLASK_02 );
		}

		// 鈴：画面内のブロックに衝撃波を出す
		private void GimmickJingleBellProc( GimmickJingleBell g )
		{
			switch( g.Phase )
			{
			case GimmickJingleBell.EPhase.Init:
				if( !IsGimmickBlockBroken( g.Idx ) ) break;
				List<int> picked = new List<int>();
				// There is one wave per entry in Waves, each aimed at a different block.
				for( int n = 0; n < g.CurrentSpecialEffect.Waves.Length; n++ )
				{
					int target = GetGimmickTarget( picked );
					if( target < 0 ) break;
					picked.Add( target );
					// The wave is given the target's column and row rather than its index.
					g.AddSoundWave( target % BlockColumn_, target / BlockColumn_, BlockList_[ target ] );
				}
				g.Phase = GimmickJingleBell.EPhase.Execute;
				break;
			case GimmickJingleBell.EPhase.Execute:
				g.Execute();
				// (マス, 威力)
				foreach( KeyValuePair<int, int> block in g.RemoveBlocks ) GimmickDig( block.Key, g.Kind, block.Value );
				if( g.IsEnd ) GimmickRemove( g );
				break;
			}
		}

		// 羽子板
		private void GimmickBattledoreProc( GimmickBattledore g )
		{
			GimmickWorldProc( g, SoundManager.eSe.BATTLEDORE1 );
		}

		// 天馬：画面内のブロックに順に飛んでいく
		private void GimmickPegasusProc( GimmickPegasus g )
		{
			// The pegasus has no phase: once its block is broken, it runs every frame until IsEnd.
			if( !IsGimmickBlockBroken( g.Idx ) ) return;
			if( g.IsSpawn() )
			{
				// The target may be -1 when no on-screen block is left. It is passed on unchanged.
				g.AddPegasus( g.Obj.transform.localPosition, GetGimmickTarget( g.TargetIndexes ) );
			}
			g.Execute();
			// The damage comes from the current special effect rather than from Point.
			foreach( int idx in g.RemoveBlocks ) GimmickDig( idx, g.Kind, g.CurrentSpecialEffect.Damage );
			if( g.IsEnd ) GimmickRemove( g );
		}

		// フレンズ
		private void GimmickFriendsProc( GimmickFriends g )
		{
			GimmickWorldProc( g, SoundManager.eSe.FRIEND1 );
		}

		// 天使：トムの高さまで来て矢を放つ
		private void GimmickAngelProc( GimmickAngel g )
		{
			switch( g.Phase )
			{
			case GimmickAngel.ePhase.Init:
				if( !IsGimmickBlockBroken( g.Idx ) ) break;
				g.Phase = GimmickAngel.ePhase.Execute;
				break;
			case GimmickAngel.ePhase.Execute:
				// The child object index used for the Tom position differs between the Puzzle
				// scene and the other scene.
				int tomid = ( CurrentScene_ == define.eScenes.Puzzle ) ? 6 : 8;
				Vector3 tomPos = getChildObject( tomid ).transform.localPosition;
				g.Execute( ref tomPos, g.Obj.transform.parent );
				foreach( int idx in g.RemoveBlocks ) GimmickDig( idx, g.Kind, GimmickFullDamage );
				if( g.IsEnd ) GimmickRemove( g );
				break;
			}
		}

		// ブロックの上のギミックを取った. true:処理した
		private bool HitGimmickProc( HitGimmick hit )
		{
			// 効果量はギミック表の値にスキルの分を足したもの
			int value = GimmickDataBase_.list[ hit.kind - 1 ].parameter2 + PuzzleSkill.GetGimmickPower( (GameCommon.eGimmickKind)hit.kind );
			Vector3 pos = hit.Obj.transform.localPosition;
			switch( (GameCommon.eGimmickKind)hit.kind )
			{
			case GameCommon.eGimmickKind.GIMMICK_TOOLBOX:	// ピッケル追加
				DigCount_ += value;
				PicCountEffect_.Add( new PickelCountUpEffect( pos, value, HitGimmickRoot_, getChildObject( (int)eObject.PIC_PLUS ) ) );
				PlaySE( SoundManager.eSe.TOOLBOX );
				break;
			case GameCommon.eGimmickKind.GIMMICK_CLOCK:		// 時間追加
				JerryStageTimer_ += value;
				PicCountEffect_.Add( new PickelCountUpEffect( pos, value, HitGimmickRoot_, getChildObject( (int)eObject.TIME_PLUS ) ) );
				PlaySE( SoundManager.eSe.CLOCK );
				break;
			case GameCommon.eGimmickKind.GIMMICK_DRINK:		// パワーアップ
				JerryStagePowTimer_ += value;
				PowTimer_.Add( value );
				PlaySE( SoundManager.eSe.POWERUP );
				break;
			}
			// The pickup is destroyed for every kind, including kinds the switch does not handle.
			// The method then always returns true.
			GameObject.DestroyImmediate( hit.Obj );
			return true;
		}

		// レーザービーム：伸ばして先端のブロックを掘り、左右の壁で反射する
		private void LaserBeamProc( int charaid )
		{
			// wait is true while the character is moving or bombs are pending. It is passed to
			// each laser's rotation.
			bool wait = ( CharaPhase_ == eCharaPhase.MOVE || BomList_.Count > 0 );
			// The list is walked backwards so that removing the current laser does not skip the
			// next one.
			for( int i = LaserList_.Count - 1; i >= 0; --i )
			{
				GimmickLaser laser = LaserList_[ i ];
				// A false return from RotUpdate drops the laser from the list. GimmickLaserProc's
				// Launch phase then removes it from GimmickList_.
				if( !laser.RotUpdate( charaid, wait ) )
				{
					LaserList_.Remove( laser );
					continue;
				}
				if( laser.GetBullet() == null || !laser.Extend() ) continue;

				Vector3 tip = laser.TipPosition( laser.GetBullet().GetComponent<UISprite>().localSize.y );
				// The walls are half a block beyond the outer column centres. For example, with
				// BlockSize_ 100 and 7 columns, they are at -50 and 650.
				float left = -BlockSize_ / 2;
				float right = ( BlockColumn_ - 1 ) * BlockSize_ + BlockSize_ / 2;
				if( tip.x < left || right < tip.x )
				{
					// 壁で反射
					tip.x = ( tip.x < left ) ? left : right;
					laser.CreateBeamReflection( tip - laser.Obj.transform.localPosition );
					continue;
				}
				int idx = Pos_to_Idx( tip );
				// 上下に抜けたらおしまい
				if( tip.y > BlockSize_ / 2 || idx >= BlockList_.Count || BlockList_[ idx ] == null )
				{
					// Leaving the top or bottom spends all remaining power before the beam stops.
					laser.DecPoint( laser.Point );
					laser.ExtendEnd();
					continue;
				}
				// Before stops the tip from digging the same cell again on each frame it spends
				// inside it.
				if( idx != laser.Before )
				{
					laser.Before = idx;
					laser.DecPoint( GimmickDig( idx, laser.Kind, laser.Point ) );
					if( laser.Point <= 0 ) laser.ExtendEnd();
				}
			}
		}

		//---------------------------------------------------
		// ワールドのスペシャルギミック：まわりを威力で掘って消える
		private void GimmickWorldProc( PuzzleGimmick g, SoundManager.eSe se )
		{
			// World gimmicks act once: on the first call after their block breaks, they dig a 3x3
			// area, play their sound and are removed.
			if( !IsGimmickBlockBroken( g.Idx ) ) return;
			GimmickDigArea( g.Idx, g.Kind, g.Point );
			PlaySE( se );
			GimmickRemove( g );
		}

		// ギミックでブロックを掘る. 掘った数(pointまで)を返す
		private int GimmickDig( int idx, int kind, int point )
		{
			// Out-of-range, null or already inactive cells return 0, so callers lose no power on
			// them.
			if( idx < 0 || BlockList_.Count <= idx || BlockList_[ idx ] == null || !BlockList_[ idx ].activeSelf ) return 0;
			int digCount = StageParam_.BlockList[ idx ].DigCount;
			// For example, DigCount 5 with point 3 returns 3, and DigCount 2 with point 3 returns
			// 2.
			if( digCount > point ){ digCount = point; }
			// GimmickPointTmp_ is set to the capped count before BlockTouch and
			// AddDigList_by_Gimmick run.
			GimmickPointTmp_ = digCount;
			BlockTouch( BlockList_[ idx ], kind );
			AddDigList_by_Gimmick( idx, kind );
			return digCount;
		}

		// まわり3x3を掘る
		private void GimmickDigArea( int idx, int kind, int point )
		{
			// The nine cells include the centre, which is usually already broken and so costs
			// nothing.
			for( int y = -1; y <= 1; y++ )
			{
				for( int x = -1; x <= 1; x++ )
				{
					GimmickDig( GimmickOffsetIdx( idx, x, y ), kind, point );
				}
			}
		}

		// ずらしたマス. 盤の左右からはみ出たら-1
		private int GimmickOffsetIdx( int idx, int x, int y )
		{
			int column = idx % BlockColumn_ + x;
			// The column check stops sideways offsets from wrapping onto another row. For example,
			// with 7 columns, idx 13 is column 6, and x +1 gives column 7, so -1 is returned
			// instead of 14.
			if( column < 0 || BlockColumn_ <= column ) return -1;
			int ret = idx + x + y * BlockColumn_;
			// Offsets above the first row or past the end of the list also give -1.
			return ( ret < 0 || BlockList_.Count <= ret ) ? -1 : ret;
		}

		// ブロックをギミックの色にする
		private void GimmickPaintBlock( int idx, string color )
		{
			if( idx < 0 || BlockList_[ idx ] == null || !BlockList_[ idx ].activeSelf ) return;
			// Only normal blocks are recoloured. The stored color and the sprite name are kept in
			// step.
			if( StageParam_.BlockList[ idx ].type != StageParam.BlockType.BlockTypeNormal ) return;
			StageParam_.BlockList[ idx ].color = color;
			StageParam_.BlockList[ idx ].baseTransform.GetComponent<UISprite>().spriteName = "pz_st00_" + color;
		}

		// 下が空いていれば1マス落とす
		private bool GimmickFall( PuzzleGimmick g )
		{
			int below = g.Idx + BlockColumn_;
			// The gimmick falls only into a slot that exists and holds an inactive block. A null
			// slot or an active block stops it.
			if( below >= BlockList_.Count || BlockList_[ below ] == null || BlockList_[ below ].activeSelf ) return false;
			GimmickMoveTo( g, BlockColumn_ );
			return true;
		}

		// 隣のマスへ移動させる
		private void GimmickMoveTo( PuzzleGimmick g, int add )
		{
			Vector3 pos = g.Obj.transform.localPosition;
			g.From = pos;
			// add % BlockColumn_ is the column shift and add / BlockColumn_ the row shift. add =
			// BlockColumn_ gives (0, -BlockSize_). add = -1 gives -1 and 0 in C#, so (-BlockSize_,
			// 0).
			pos.x += ( add % BlockColumn_ ) * BlockSize_;
			pos.y -= ( add / BlockColumn_ ) * BlockSize_;
			g.To = pos;
			g.Move();
			// Idx is shifted by the same add, so it keeps matching the position the gimmick tweens
			// to.
			g.AddIdx( add );
		}

		/// <summary>
		/// This is true while the gimmick's TweenPosition is still enabled. Callers poll it to wait
		/// for a move started by GimmickMoveTo.
		/// </summary>
		private bool IsGimmickMove( PuzzleGimmick g )
		{
			return g.Obj.GetComponent<TweenPosition>().enabled;
		}

		// ギミックの入っていたブロックが壊れたか(ラインごと消えたものは動かない)
		private bool IsGimmickBlockBroken( int idx )
		{
			return BlockList_[ idx ] != null && !BlockList_[ idx ].activeSelf;
		}

		private void GimmickRemove( PuzzleGimmick g )
		{
			// The gimmick's objects are destroyed before its entry is removed from the list.
			g.Destroy();
			GimmickList_.Remove( g );
		}

		// ギミックの狙える画面内のブロック
		private bool IsGimmickTarget( int idx )
		{
			if( idx < 0 || BlockList_[ idx ] == null || !BlockList_[ idx ].activeSelf ) return false;
			if( StageParam_.BlockList[ idx ].type == StageParam.BlockType.BlockTypeHard ) return false;
			// Only height is checked: the block's world y must lie between the screen's bottom and
			// top edges.
			float y = BlockList_[ idx ].transform.position.y;
			return ScreenToWorldLeftBottom.y <= y && y <= ScreenToWorldRightUp.y;
		}

		// 画面内のブロックから狙い先を選ぶ. 無ければ-1
		private int GetGimmickTarget( List<int> exclude )
		{
			List<int> list = new List<int>();
			// Slots before BlockDelete_ are never considered.
			for( int i = BlockDelete_; i < BlockList_.Count; i++ )
			{
				if( IsGimmickTarget( i ) && !exclude.Contains( i ) ) list.Add( i );
			}
			// Random.Range with int bounds excludes the upper bound, so each candidate is equally
			// likely.
			return ( list.Count > 0 ) ? list[ UnityEngine.Random.Range( 0, list.Count ) ] : -1;
		}
	}
}
