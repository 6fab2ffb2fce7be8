/*
 * Five world special gimmick classes built on PuzzleGimmick. They differ only in which gimmick
 * kind they ask PuzzleSkill about. Each constructor adds the summed power bonus of the active
 * skills for its kind to the Point that the base constructor set.
 */
using UnityEngine;

namespace PuzzleGame
{
	// ワールドのスペシャルギミック. 威力(Point)はギミック表の値にスキルの分を足したもの

	// コメット(スペースギミック)
	public class GimmickCommet : PuzzleGimmick
	{
		public GimmickCommet( GameObject obj, int kind, int idx ) : base( obj, kind, idx )
		{
			// The bonus is read from PuzzleSkill's active list, so if PuzzleSkill.init has not
			// filled that list, only the debug bonus, when one is set, is added.
			Point += PuzzleSkill.GetGimmickPower( GameCommon.eGimmickKind.GIMMICK_COMMET );
		}
	}

	// ゴースト
	public class GimmickGhost : PuzzleGimmick
	{
		public GimmickGhost( GameObject obj, int kind, int idx ) : base( obj, kind, idx )
		{
			Point += PuzzleSkill.GetGimmickPower( GameCommon.eGimmickKind.GIMMICK_GHOST );
		}
	}

	// ボトル爆弾
	public class GimmickBombFlask : PuzzleGimmick
	{
		public GimmickBombFlask( GameObject obj, int kind, int idx ) : base( obj, kind, idx )
		{
			Point += PuzzleSkill.GetGimmickPower( GameCommon.eGimmickKind.GIMMICK_BOMBFLASK );
		}
	}

	// 羽子板
	public class GimmickBattledore : PuzzleGimmick
	{
		public GimmickBattledore( GameObject obj, int kind, int idx ) : base( obj, kind, idx )
		{
			Point += PuzzleSkill.GetGimmickPower( GameCommon.eGimmickKind.GIMMICK_BATTLEDORE );
		}
	}

	// フレンズ
	public class GimmickFriends : PuzzleGimmick
	{
		public GimmickFriends( GameObject obj, int kind, int idx ) : base( obj, kind, idx )
		{
			Point += PuzzleSkill.GetGimmickPower( GameCommon.eGimmickKind.GIMMICK_FRIENDS );
		}
	}
}
