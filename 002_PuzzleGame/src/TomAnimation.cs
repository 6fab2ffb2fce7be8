/*
 * Supplies this character's motion tables to the DecorationCharaAnimation_Main base class through
 * the overridden list properties, and adds a trap check while walking. The wait lists are parallel
 * arrays of eight: ID, enabled flag, back-facing flag, voice and SE share one index, and the last
 * entry has an empty ID and is disabled. The unique lists hold three entries at positions matching
 * eTomAnime. When a walking step finds a trap, the trap is removed and caught, and the character
 * switches to the CaughtTrap animation and waits.
 */
using UnityEngine;

public class TomAnimation : DecorationCharaAnimation_Main
{
	/**
	 * トム独自待機モーション(通常待機モーションは基底クラスで管理)
	 */
	protected static readonly string[] waitActionIDList_ =
		{
			"003",
			"005",
			"007",
			"015",
			"024",
			"030",
			"032",
			string.Empty
		};

	/// <summary>
	/// Only index 7, the empty-ID entry, is disabled.
	/// </summary>
	protected static readonly bool[] waitActionEnableList_ =
		{
			true, 
			true, 
			true, 
			true, 
			true, 
			true, 
			true, 
			false 
		};
	
	/// <summary>
	/// Only entry 0 is marked true in the back-facing list.
	/// </summary>
	protected static readonly bool[] waitActionEnableBackList_ =
		{
			true, 
			false, 
			false, 
			false, 
			false, 
			false, 
			false, 
			false 
		};

	protected static readonly SoundManager.eVoice[] waitActionVoiceList_ =
		{
			SoundManager.eVoice.NONE,
			SoundManager.eVoice.NONE,
			SoundManager.eVoice.TOM_YAWN,
			SoundManager.eVoice.TOM_SONG,
			SoundManager.eVoice.NONE,
			SoundManager.eVoice.TOM_QUESTION,
			SoundManager.eVoice.TOM_NOD,
			SoundManager.eVoice.NONE 
		};

	/// <summary>
	/// Eight default-valued entries, one per wait action.
	/// </summary>
	protected static readonly SoundManager.eSe[] waitActionSeList_ = new SoundManager.eSe[8];


	/**
	 * トム独自アクションモーションID(0～
	 */
	protected static readonly string[] uniqueActionIDList_ =
		{
			"017",
			"019",
			"021",
		};

	/// <summary>
	/// Three entries, all false by default, one per unique action.
	/// </summary>
	protected static readonly bool[] uniqueActionEnableBackList_ = new bool[3];

	/// <summary>
	/// By position, CaughtTrap (index 2) pairs "021" with TOM_SHOUT and REACTION_MOUSETRAP.
	/// </summary>
	protected static readonly SoundManager.eVoice[] uniqueActionVoiceList_ =
		{
			SoundManager.eVoice.TOM_LAUGH3,
			SoundManager.eVoice.NONE,
			SoundManager.eVoice.TOM_SHOUT,
		};

	protected static readonly SoundManager.eSe[] uniqueActionSeList_ =
		{
            SoundManager.eSe.NONE,
			SoundManager.eSe.NONE,
			SoundManager.eSe.REACTION_MOUSETRAP,
		};

    public TomAnimation( UISpriteAnimation anim, DecorationObjectData.DecoBase dBase )
    {
		initialize( anim, dBase, 0 );
    }

	protected override string[] waitActionIDList{
		get{ return waitActionIDList_; }
	}
	protected override bool[] waitActionEnableList{
		get{ return waitActionEnableList_; }
	}
	protected override bool[] waitActionEnableBackList{
		get{ return waitActionEnableBackList_; }
	}
	protected override SoundManager.eVoice[] waitActionVoiceList{
		get{ return waitActionVoiceList_; }
	}
	protected override SoundManager.eSe[] waitActionSeList{
		get{ return waitActionSeList_; }
	}

	protected override string[] uniqueActionIDList{
		get{ return uniqueActionIDList_; }
	}
	protected override bool[] uniqueActionEnableBackList{
		get{ return uniqueActionEnableBackList_; }
	}
	protected override SoundManager.eVoice[] uniqueActionVoiceList{
		get{ return uniqueActionVoiceList_; }
	}
	protected override SoundManager.eSe[] uniqueActionSeList{
		get{ return uniqueActionSeList_; }
	}

	//------------------------------ モーション関連 
	private enum eTomAnime
	{
		Find = 0,
		Chase,
		CaughtTrap,
		EnumMax
	};

	//------------------------------ 更新処理 
	public override void MyUpdate()
	{
		// Only the Walk state gets the extra trap check; other states do nothing here.
		switch( state_ )
		{
		case eState.Walk:
			if( checkTrap() )
			{
 				// After a catch the character waits, with isBackPos_ cleared and actionStartPos_
 				// reset to zero.
 				changeAnimation_Unique( (int)eTomAnime.CaughtTrap, dir_ );
				state_ = eState.Wait;
				isBackPos_		= false;
				actionStartPos_ = Vector2.zero;
			}
			break;
		}
		return;
	}

	/**
	 * 衝突判定
	 */
	private bool checkTrap()
	{
		int num;
		// A negative result means no trap at the character's local position.
		num = decoBase_.checkTrap(charaObj_.transform.localPosition);
		if( num < 0 ){
			return false;
		}

		// ストッパーを解除する。
		decoBase_.removeTrap(num);
		// 捕まる
		decoBase_.caughtTrap(num);
			
		// Stores the trap index in moveIndex_, sets timer_ to 3 seconds and restarts route search
		// before reporting the catch.
		moveIndex_ = num;
		timer_ = 3.0f;
		routeSearchInit();
		return true;
	}

	//------------------------------ モーション操作関数
	
	// 行動分類からアニメーションスプライトのIDを取得
	protected override string GetAnimationSpriteID_ActionCategory( int iActionCategory )
	{
		// Five categories map to fixed sprite numbers padded to three digits, e.g. Sleep gives
		// "009"; any other value is padded itself, e.g. an unmatched 42 gives "042".
		switch( (DecorationData.eActionCategory)iActionCategory )
		{
		case DecorationData.eActionCategory.Bathing:
			return 13.ToString( "000" );
		case DecorationData.eActionCategory.Eat:
			return 11.ToString( "000" );
		case DecorationData.eActionCategory.Sit:
			return 26.ToString( "000" );
		case DecorationData.eActionCategory.Sleep:
			return 9.ToString( "000" );
		case DecorationData.eActionCategory.View:
			return 28.ToString( "000" );
		default:
			return iActionCategory.ToString( "000" );
		}
	}

}
