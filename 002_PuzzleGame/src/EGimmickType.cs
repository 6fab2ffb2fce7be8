/// <summary>
/// Numbers the puzzle gimmicks; markers eRecommendFirst (4) and eRecommendLast (23) bracket eCrab
/// through eAngel, eCommet opens the 13–23 block, and eSpecial sits apart at 999.
/// </summary>
public enum EGimmickType : int
{
	eNone = 0,
	eBomb,
	eBall,
	ePaint,
	eRecommendFirst,//=4
	eCrab = eRecommendFirst,//=4
	eCream,//=5
	eLaser,
	eIcicle,
	eSpark,
	eCannon,
	eRainbow,
	eGorilla,
	eFossil,//=12
	eAllSpriteChangeGimmickFirst,//=13
	eCommet = eAllSpriteChangeGimmickFirst,
	eWhirlingTides,
	eHarvestOfAutumn,
	eGhost,
	eBombFlask,
	eJingleBell,
	eBattleDore,
	ePegasus,
	eFriends,
	eAngel,
	eAllSpriteChangeGimmickLast,//=23
	eRecommendLast = eAllSpriteChangeGimmickLast,
	eSpecial = 999,
};
