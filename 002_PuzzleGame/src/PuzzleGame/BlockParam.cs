/*
 * Holds the state of one puzzle board block. The constructor picks a block type from a type string
 * and sets its hardness and remaining dig count. Dig lowers that count and refreshes the count
 * label. A per-block dig timer runs down between DigCountStart and ResetDig. The two tokko effect
 * methods switch the label to "1" and swap its background sprite while the effect is on. Hidden
 * treasure blocks become visible through VisibleHiddenTreasure.
 */
using UnityEngine;

namespace PuzzleGame
{
public class BlockParam
{
   	//ブロックのステータス
	public int index				{get; private set;}	//ブロックのIndex
    public string color             {get; set;}
	public int hardness				{get; set;}		//個数
	public int defHardness			{get; set;}		//個数
	public StageParam.BlockType type{get; set;}		//タイプ
	public bool isDig				{get; set;}
	public int DigCount				{get; set;}		//掘る残り回数
	public string Motif				{get; set;}
	public int Param				{get; set;}
	public bool JerryIn				{get; set;}
	public int period				{get; private set;}
	public int group				{get; set;}
	public int gimmick				{get; set;}
	public bool chain_off			{get; set;}
	public GameObject hidden_box	{get; set;}		//お宝Obj
    public int truckId				{get; set;}
	public int railType				{get; private set;}
	public int fossil				{get; set;}
	public int motifID				{get; set;}
	public Transform baseTransform	{get; set;}		//親Objの情報
    public Transform maskTransform	{get; set;}		//白マスクの情報
    public Transform effTransform   {get; set;}     //エフェクトの情報
	public Transform countTransform	{get; set;}		//数字マスクの情報
    public Transform truckTransform {get; set;}     // へんけいブロック用トラックの情報
    public UILabel countLabel       {get; set;}     //個数のラベル
    public UISprite countSprite     {get; set;}     //個数の背景
    public int moveBlockIdx         {get; set;}     // 動かすブロックのインデックス
    public int InitDigCount         {get; set;}     //初期構成掘る残り回数.
    public GameObject tokkoEffObj   {get; set;}     //特効アニメobj
    public UISprite tokkoEffSprite  {get; set;}     //特効アニメスプライト
    public int BrokenGimmick        {get; set;}     //破壊ギミック存在したときに１になる
    public bool HideBlock			{get; set;}		//隠れブロックかどうか（発見後はfalseにしていく）

    public bool IsFinishedDigProc	{get; set;}	// DigProcの1パフォーマンスを終了したか	

    public bool IsTokkoActive		{get; private set;} // 特効発動してるブロック
    public bool IsMotifMaterial		{get; private set;} // モチーフアイテムがあるブロック
	/// <summary>
	/// Copy of DigCount taken when the tokko state flips, used to write the real count back to the
	/// label when the effect turns off.
	/// </summary>
	private int tempDigCount;
	/// <summary>
	/// Starts at DigInterval + 1, above DigInterval, so DigCountDown leaves it untouched until
	/// DigCountStart lowers it to DigInterval.
	/// </summary>
	private float digTimer_;

	public BlockParam(int idx, string col, string mot, int had, int gim, int param1, int truck, string _type, int gp, int pr, int rail, Database.Motif motifInfo, bool bHiddenTreasure)
	{
		index = idx;
		group = gp;
		period = pr;
		JerryIn = false;
		chain_off = false;
		hidden_box = null;
		// Cast through short, so only the low 16 bits of truck survive, sign-extended back to int.
		truckId = (short)truck;
		railType = rail;
		moveBlockIdx = -1;
		fossil = -1;
		motifID = -1;
		BrokenGimmick = 0;
		HideBlock = false;
		MotifInfo = null;
		IsVisibleTreasure_ = false;
		IsMotifMaterial = false;
		IsHiddenTreasure = bHiddenTreasure;

		// "BLANK" and any unrecognised string both give BlockTypeBlank with no color, hardness 0
		// and DigCount 0.
		switch(_type)
		{
		case "BLANK":
		default:
			type = StageParam.BlockType.BlockTypeBlank;
			break;
		case "BLOCK":
			type = StageParam.BlockType.BlockTypeNormal;
			color = col;
			hardness = 1;
			defHardness = 1;
			DigCount = 1;
			Param = param1;
			break;
		case "MOTIF":
			type = StageParam.BlockType.BlockTypeMotif;
			color = col;
			Motif = mot;
			hardness = had;
			defHardness = had;
			DigCount = had;
			Param = param1;
			// The motif id comes from UserInfo.PlayMotif, not from the mot argument.
			motifID = UserInfo.PlayMotif;
			MotifInfo = motifInfo;
			// True only when motif info was given and its material name is non-empty.
			IsMotifMaterial = (MotifInfo != null) && !string.IsNullOrEmpty(MotifInfo.material);
			break;
		case "START":
			type = StageParam.BlockType.BlockTypeStart;
			break;
		case "GOAL":
			type = StageParam.BlockType.BlockTypeGoal;
			break;
		case "RAINBOW":
			type = StageParam.BlockType.BlockTypeRainbow;
			color = col;
			hardness = 1;
			defHardness = 1;
			DigCount = 1;
			Param = param1;
			break;
		case "HARDBLOCK":
			type = StageParam.BlockType.BlockTypeHard;
			color = col;
			// Hard blocks get 10000 for hardness and digs, and their Param stays 0.
			hardness = 10000;
			defHardness = 10000;
			DigCount = 10000;
			break;
		case "TREASURE":
			type = StageParam.BlockType.BlockTypeTreasure;
			break;
		case "GIMMICK":
			type = StageParam.BlockType.BlockTypeGimmick;
			// The color is the gimmick number plus 30, padded to four digits: gim 5 gives "0035".
			color = (gim + 30).ToString("0000");
			had = 1;
			// Gimmick 26 needs three digs; every other gimmick needs one.
			if(gim == 26)
			{
				had = 3;
			}
			hardness = had;
			defHardness = had;
			DigCount = had;
			Param = param1;
			gimmick = gim;
			break;
		case "MOVEBLOCK":
			type = StageParam.BlockType.BlockTypeMoveBlock;
			color = col;
			hardness = 1;
			defHardness = 1;
			DigCount = 1;
			Param = param1;
			break;
		}

		// Both copies start equal to the dig count chosen above, so InitDigCount keeps the
		// starting value after digging.
		tempDigCount = DigCount;
		InitDigCount = DigCount;
		isDig = false;
		digTimer_ = GameCommon.DigInterval + 1f;
	}

	public void ResetDig()	//一回掘られたかフラグリセット
	{
		isDig = false;
		digTimer_ = GameCommon.DigInterval + 1f;
		IsFinishedDigProc = false;
	}

	/// <summary>
	/// Subtracts count and clamps at 0, so DigCount 3 dug by 5 ends at 0. The label shows "1" while
	/// tokko is active. The label is skipped when countLabel is null.
	/// </summary>
	public void Dig(int count,int digFree)
	{
		DigCount -= count;
		if(DigCount < 0)
		{
			DigCount = 0;
		}

        if (countLabel != null)
        {
            if (IsTokkoActive)
            {
                countLabel.text = "1";
            }
            else
            {
                countLabel.text = DigCount.ToString();
            }
        }

        // チェインギミックを持っているマスを掘ったら、チェインギミックを外す
        if (DigCount > 0)
        {
            BrokenGimmick = 0;
        }
        else
        {
            DigCount = 0;
            // The chain is only released when the block reaches zero and digFree is not negative.
            if (digFree >= 0)
            {
                chain_off = true;
            }
        }
    }
	/// <summary>
	/// Call once per frame: it only counts down after DigCountStart has put the timer at or below
	/// DigInterval. It stops at 0 and returns the time left.
	/// </summary>
	public float DigCountDown()
	{
		if(digTimer_ <= GameCommon.DigInterval)
		{
			digTimer_ -= 1f * Time.deltaTime;
			if(digTimer_ < 0)
			{
				digTimer_ = 0;
			}
		}
		return digTimer_;
	}

	public void DigCountStart()
	{
		digTimer_ = GameCommon.DigInterval;
	}

	public float DefhardnessCount()
	{
		// Returned as a float, though the stored hardness is an int.
		return defHardness;
	}

    // 掘る回数うぃ更新
    public void UpdateHardnessCount(int cnt)
    {
        DigCount = cnt;
        if (IsTokkoActive)
        {
            countLabel.text = "1";
        }
        else
        {
            countLabel.text = cnt.ToString();
        }
    }
    // 掘る回数うぃ更新
    public void UpdateHardnessCount()
    {
        if (IsTokkoActive)
        {
            countLabel.text = "1";
        }
        else
        {
            countLabel.text = DigCount.ToString();
        }
    }

    /// <summary>
    /// Runs only when the base's parent object is active, where SetTokkoEff checks the base's own
    /// object. On a state change it snapshots DigCount, toggles the effect object and swaps the
    /// count background. UpdateHardnessCount then rewrites the label to "1" or the same snapshot
    /// count. With no state change and bActive true, each call just applies alpha and scale to the
    /// effect animation.
    /// </summary>
    public void SetTokkoEffGimmick(bool bActive, float alpha, float scale)
    {
        if ((baseTransform != null) && (baseTransform.gameObject != null) && (baseTransform.parent.gameObject.activeSelf) && (effTransform != null))
        {
            if (IsTokkoActive != bActive)
            {
                tempDigCount = DigCount;
                IsTokkoActive = bActive;
                effTransform.gameObject.SetActive(bActive);
                if (bActive == true)
                {
                    countSprite.spriteName = "pz_moti_count01";
                    countLabel.text = "1";
                }
                else
                {
                    countSprite.spriteName = "pz_moti_count00";
                    countLabel.text = tempDigCount.ToString();
                }
                UpdateHardnessCount();
            }
            else
            {
                if (bActive == true)
                {
                    tokkoEffSprite.alpha = alpha;
                    tokkoEffObj.transform.localScale = new Vector3(scale, scale, 1f);
                }
            }
        }
    }

    /// <summary>
    /// Same as SetTokkoEffGimmick, except that it requires baseTransform's own object to be active.
    /// </summary>
    public void SetTokkoEff(bool bActive, float alpha, float scale)
    {
        if ((baseTransform != null) && (baseTransform.gameObject != null) && (baseTransform.gameObject.activeSelf) && (effTransform != null))
        {
            if (IsTokkoActive != bActive)
            {
                tempDigCount = DigCount;
                IsTokkoActive = bActive;
                effTransform.gameObject.SetActive(bActive);
                if (bActive == true)
                {
                    countSprite.spriteName = "pz_moti_count01";
                    countLabel.text = "1";
                }
                else
                {
                    countSprite.spriteName = "pz_moti_count00";
                    countLabel.text = tempDigCount.ToString();
                }
                UpdateHardnessCount();
            }
            else
            {
                if (bActive == true)
                {
                    tokkoEffSprite.alpha = alpha;
                    tokkoEffObj.transform.localScale = new Vector3(scale, scale, 1f );
                }
            }
        }
    }

	/// <summary>
	/// Becomes true only in VisibleHiddenTreasure.
	/// </summary>
	private bool IsVisibleTreasure_ = false;	// お宝出現条件を満たしてるか
	private TreasureInfo TreasureInfo_ = null;	// お宝情報

	public bool IsVisibleTreasure
	{
		get	{ return IsVisibleTreasure_;}
	}

	public TreasureInfo TreasureInfo
	{
		get	{ return TreasureInfo_;}
		set	{ TreasureInfo_ = value;}
	}

	/// <summary>
	/// Does nothing when no treasure object is attached. TreasureInfo is optional; when it is set,
	/// the treasure is drawn fully opaque with its depth changed.
	/// </summary>
	public void VisibleHiddenTreasure()
	{
		if(hidden_box == null)
			return;
		hidden_box.SetActive(true);
		IsVisibleTreasure_ = true;

		//ここで透明度フル、depth下げる処理
		if(TreasureInfo_!=null)
		{
			TreasureInfo_.SetDepth(false);
			TreasureInfo_.SetAlpha(1.0f);
		}
	}

    /// <summary>
    /// Set only by the constructor, and only for MOTIF blocks.
    /// </summary>
    public Database.Motif MotifInfo     { get; private set; }    // モチーフ情報
	public bool IsHiddenTreasure        { get; private set; }    // ヒドゥンギフトブロック
}
}
