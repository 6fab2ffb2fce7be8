namespace PuzzleGame
{
	/// <summary>
	/// Values run implicitly from BG = 0 up to CHARATOP_PICKEL_IMAGE = 34, so inserting a member
	/// shifts every later number.
	/// </summary>
	public enum eGameDepth
	{
		BG,					// 背景
		DOOR,				// ゲートの間としての扉
        LIGHT,              //中心の光
		BLOCK,				// 普通のブロック
		BLOCK_ANM,			// アニメーション用のブロック
		BLOCK_SHAKE,		// 震えるブロック用
		NOTICEFRAME,		// 下にマウスがあるときの青枠

		NOTICEBALL,			// NoticeFrameをつけたネズミの情景
		NOTICEEFFECT,		// マウスをつけた時に出るエフェクト
		CRACK,				// 氷割れの効果
		MASK,				// ブロックが浮くエフェクト
		TREASURE_BOX,		// 宝箱
		TREASURE_BOX_EFFECT,// 宝箱エフェクト
		TREASURE_ITEM_EFFECT,// 乗り移りアイテムのエフェクト
		TREASURE_ITEM,		// 乗り移りアイテム
		MOTIF_BLOCK,		// モチーフ上のブロック
		MOTIF_BLOCK_SHAKE,	// 震えるモチーフブロック用
		MOTIF_CRACK,		// 氷割れの効果　モチーフ用
		MOTIF_MASK,			// ブロックが浮くエフェクト　モチーフ用

		HARDNESS_PANEL,		// ハードネスプレート
		HARDNESS_COUNT,		// ハードネスプレートのカウント

		VISIBLE_TREASURE,	// 最初から表示されている宝
		VISIBLE_TREASURE_EFFECT,	// 最初から表示されている宝
		
		FIREWARK_FILTER,	// 花火レイヤーのフィルター
		FIREWARK,			// 花火
		EFFECT,				// 演出用教義（ブロック削りなど）

        PERIOD_EFFECT,      // Period演出用（強制クリア時など，ステージ上演出のレイヤー順）
        PERIOD_FLAG,        // Periodフラットレイヤー（エフェクト表示後は，一旦非表示になるUI上のゲートのあたり）
        PERIOD_BOX,         // Periodボックス（ゴール地点の北）
        PERIOD_LINE,
        
		JERRY_DOOR_POINT,	// ボスの穴（茶色い部分）
		TOM,				// トム
		JERRY,				// ジェリー

		CHARATOP_PICKEL_FRAME,	// キャラトップピクルのフレーム量
		CHARATOP_PICKEL_IMAGE,	// キャラトップピクルの中身

		/// <summary>
		/// Pinned at 40, leaving 35 to 39 free; more than five new entries above would silently
		/// share PAINT's value.
		/// </summary>
		PAINT = 40,			// 絵の具
		/// <summary>
		/// Pinned at 50, so TEXT_SHADOW through WARNING take 51 to 55, and 41 to 49 stay unused.
		/// </summary>
		SCORE_TEXT = 50,	// 獲得ピクルなどに出す文字
		TEXT_SHADOW,		// 文字の影
		TEXT_LABEL,			// 文字のラベル
		TEXT_VALUE,			// 文字の値
		FLY_ITEM,			// ゲット演出シーンで飛ばすアイテム
        WARNING,            // 残り手数Warningアニメーション用
	}
}
