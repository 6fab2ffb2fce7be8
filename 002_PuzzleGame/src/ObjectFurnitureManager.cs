/*
 * A managed object with a three-phase state machine: initialize sets the Init phase, update
 * switches on the phase with no work in any branch, and isEnd reports true only in the End phase.
 */
using UnityEngine;

public class ObjectFurnitureManager : ManageObject {
	private enum ePhase
	{
		Init,	//! 初期化
		Main,
		End,	//! 終了
	};
	private ePhase 	phase_;

	public ObjectFurnitureManager()
	{
	}


	public override void initialize()
	{
		phase_ = ePhase.Init;
	}

	public override void update()
	{
		switch( phase_ )
		{
		case ePhase.Init:
			{
			}
			break;

		case ePhase.Main:
			{
			}
			break;

		case ePhase.End:
			break;
		}
	}

	//!	終了判定
	public override bool isEnd()
	{
		return ( phase_ == ePhase.End );
	}

	//!	リリース
	public override void release()
	{
		// 親クラスの処理も呼ぶ.
		base.release();
	}
}
