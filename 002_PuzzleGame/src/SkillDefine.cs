//-------------------------------
// スキルの種類. 値はスキルマスターの数値
//-------------------------------

// skillcategory1
public enum ESkillMajorCategory : int
{
	ScoreUp = 0,		// 色ブロックのスコア倍率(parameter1:色+1)
	Collect,			// 収集系(parameter1:eSkillCollectKind)
	Item,				// アイテム(parameter1:ESkillEffectKind)
	Gimmick,			// ギミック(skillcategory2:EGimmickType, parameter1:ESkillEffectKind)
	World = 5,			// ワールド限定(parameter1:ワールドID 2:種別 3:イベントID)
}

// 効果の種類
public enum ESkillEffectKind : int
{
	eRATIO_UP = 0,		// 出現率アップ
	ePOWER_UP,			// 威力アップ
}

// 収集系スキルの種類
public enum eSkillCollectKind : int
{
	TREASURE_BOX_RATIO = 0,	// 宝箱の出現率
	GIFT,
	MOTIF,
	PICKEL,				// ピッケル数の追加
	SCORE,
	DEFINITE_SRARE,
	GOLD_BONUS,
	EVENT_POINT_BONUS,	// イベントポイント(%)
	VISIBLE_TREASURE,	// 隠し宝箱が見える
}
