using UnityEngine;
using System.Collections.Generic;
using Wellalia;

/*
 *	ユーザーのピッケルデータ
 * */
public class UserPickel
{
	// masterdata
	 
	// アプリケーション起動中はMemberの参照を保持しておく(配信などでデータ差し替えがあるかもしれないため)
	private Cpickel MasterData_ = null;

	private uint UniqueId_;	// 固有キー
	private int  PickelId_;	// データベースID(同一キャラの場合は同一)
	private int  Lv_;		// 現在レベル
	private int LimitOverCount_ = 0;	// リミットオーバー回数(0:まだ、1:一度解放済み、2:二度解放済み)
	private int Exp_ = 0;		//	保持経験値
	private bool isEventPickel_ = false;	// イベントで取得したピッケルかどうか
	private int rarityNum = 5;	// レア度の種類数

	// 表示用制御パラメーター
	private bool isNew_;	// New!マークをつけるかどうか(入手時にisNewが立つので、そこで更新してください)

	public UserPickel(uint uId, int pId, int lv, bool isEvent = false)
	{
		UniqueId_ = uId;
		PickelId_ = pId;
		Lv_ = lv;

		MasterData_ = null;
		LimitOverCount_ = 0;
		Exp_ = 0;
		isEventPickel_ = isEvent;
	}

	/// <summary>
	/// スキル候補表示の際のスプライトの割当
	/// </summary>
	private static readonly message.e_common[] sc_iSkillTitleIdList = new message.e_common[]{
		message.e_common.PICKEL_SKILL,
		message.e_common.PICKEL_SKILL_EVENT,
	};
	
	private static readonly Tuple<byte, byte, byte>[] sc_tplSkillNameColorList = new Tuple<byte, byte, byte>[]{
		new Tuple<byte, byte, byte>(255, 255, 255),
		new Tuple<byte, byte, byte>(255, 154, 210),
	};

	private static readonly Tuple<byte, byte, byte>[] sc_tplSkillColorList = new Tuple<byte, byte, byte>[]{
		new Tuple<byte, byte, byte>(009, 047, 123),
		new Tuple<byte, byte, byte>(255, 000, 141),
	};

	private static readonly Tuple<byte, byte, byte>[] sc_tplSkillBGColorList = new Tuple<byte, byte, byte>[]{
		new Tuple<byte, byte, byte>(179, 201, 238),
		new Tuple<byte, byte, byte>(255, 204, 232),
	};

	public static readonly int sc_iSkillNumMax = 4;

	public static readonly string[] raritySpriteNameList = new string[]{
		"de_rarity_n",
		"de_rarity_hn",
		"de_rarity_r",
		"de_rarity_hr",
		"de_rarity_sr",
	};
	
	/// <summary>
	/// データのクローン(表示制御用パラメーター以外)
	/// </summary>
	/// <returns>The clone.</returns>
	public UserPickel Clone()
	{
		return new UserPickel(this.UniqueId_, this.PickelId_, this.Lv_, this.isEventPickel_){
			Exp = this.Exp_,
			LimitOverCount = this.LimitOverCount_,
		};
	}
	
	// ピッケルID：一度決められたキャラの一意の数値
	public uint UniqueId
	{
		get
		{
			return UniqueId_;
		}
	}
	
	// データベースID：ピッケルのマスターリスト上のID
	public int PickelId
	{
		get
		{
			return PickelId_;
		}
	}
	
	// 土データ：レベルを上げるのに必要な経験値（次のレベルに上がるのに貯める経験値ではない）
	public int Dig
	{
		get
		{
			// まだ読み込まれていない場合は、リストを最新に更新する
			CdigList digTable = UserPickel.DigTable;
			if(digTable == null){
				digTable = JsonLoad.Load<CdigList>("dig", JsonLoad.NO_SAVE_TAG);
			}

			// 格納されている後ろからチェック
			if(digTable.list.Count < MasterData.dig || MasterData.dig < 1){
				return 0;
			}

			// 格納されているかチェック
			if(digTable.list[MasterData.dig-1].table.Length < Lv_ || Lv_ < 1){
				return 0;
			}

			return digTable.list[MasterData.dig-1].table[Lv_-1];
		}
	}
	
	// 次のレベルまでの経験値
	public int NextExp
	{
		get
		{
			// まだ読み込まれていない場合は、リストを最新に更新する
			CpickelgrowList pickelgrowTable = UserPickel.NextExpTable;
			if(pickelgrowTable == null){
				pickelgrowTable = JsonLoad.Load<CpickelgrowList>("pickelgrow", JsonLoad.NO_SAVE_TAG);
			}
			return pickelgrowTable.list[MasterData.pickelgrow-1].table[Lv_-1];
		}
	}
	
	// スコア会心率
	public float ScoreMag
	{
		get
		{
			// まだ読み込まれていない場合は、リストを最新に更新する
			CscoreMAGList scoreMagTable = UserPickel.ScoreMagTable;
			if(scoreMagTable == null){
				scoreMagTable = JsonLoad.Load<CscoreMAGList>("scoreMAG", JsonLoad.NO_SAVE_TAG);
			}

			// 格納されているかチェック
			if(MasterData.scoreMAG < 1 || MasterData.scoreMAG > scoreMagTable.list.Count){
				return 0f;
			}
			if(Lv_ < 1 || Lv_ > scoreMagTable.list[MasterData.scoreMAG-1].table.Length){
				return 0f;
			}

			return (float)scoreMagTable.list[MasterData.scoreMAG-1].table[Lv_-1];
		}
	}
	
	// 売却額
	public int SellValue
	{
		get
		{
			// まだ読み込まれていない場合は、リストを最新に更新する
			CpickelsellList pickelsellTable = UserPickel.SellValueTable;
			if(pickelsellTable == null){
				pickelsellTable = JsonLoad.Load<CpickelsellList>("pickelsell", JsonLoad.NO_SAVE_TAG);
			}
			return pickelsellTable.list[MasterData.pickelsell-1].table[Lv_-1];
		}
	}

	// レベルアップ時に必要なゴールドの額
	public int GoldCost
	{
		get
		{
			// まだ読み込まれていない場合は、リストを最新に更新する
			CconsumptionList consumptionTable = UserPickel.GoldCostTable;
			if(consumptionTable == null){
				consumptionTable = JsonLoad.Load<CconsumptionList>("consumption", JsonLoad.NO_SAVE_TAG);
			}
			return consumptionTable.list[MasterData.consumption-1].table[Lv_-1];
		}
	}

	// レベルアップ時に得られるExpの額
	public int GainExp
	{
		get
		{
			// まだ読み込まれていない場合は、リストを最新に更新する
			CpickelexpList pickelexpTable = UserPickel.GainExpTable;
			if(pickelexpTable == null){
				pickelexpTable = JsonLoad.Load<CpickelexpList>("pickelexp", JsonLoad.NO_SAVE_TAG);
			}
			return pickelexpTable.list[MasterData.pickelexp-1].table[Lv_-1];
		}
	}
	
	// キャラクターのレベル
	public int Lv
	{
		get
		{
			return this.Lv_;
		}
		set
		{
			this.Lv_ = value;
		}
	}
	
	// リミットオーバー回数(0とMasterデータのレベルMAXで決まるパラメータを、それぞれ0,1,2(予定)のインデックスに)
	public int LimitOverCount
	{
		get
		{
			return this.LimitOverCount_;
		}
		set
		{
			// リミットオーバーできる数の範囲内の値にする
			this.LimitOverCount_ = Mathf.Clamp(value, 0, 2);
		}
	}
	
	
	/// <summary>
	/// ピッケル上限解放レベルの取得
	/// </summary>
	/// <value>The limit lv.</value>
	public int LimitLv
	{
		get
		{
			switch(LimitOverCount){
			case 0:	return MasterData.level_max;
			case 1: return MasterData.awakening_level_max1;
			case 2: return MasterData.awakening_level_max2;
			default:return MasterData.level_max;
			}
		}
	}
	
	/// <summary>
	/// リミットブレイクできるかどうかを返します
	/// </summary>
	/// <returns>If 真, can break limit.Otherwise 偽, cannot break limit.</returns>
	public bool IsLimitOver()
	{
		bool ret = false;
		if(this.LimitOverCount_ < 2){
			ret = true;
		}
		return ret;
	}

	/// <summary>
	/// 現在の進化度合いで一番レベルが大きくなるかどうかを返します
	/// </summary>
	public bool IsMaxLv
	{
		get
		{
			return LimitLv <= Lv;
		}
	}
	
	// スキル１の名前
	public string Skill1_Name
	{
		get
		{
			return this.getSkillName(0);
		}
	}
	// スキル2の名前
	public string Skill2_Name
	{
		get
		{
			return this.getSkillName(1);
		}
	}
	// スキル3の名前
	public string Skill3_Name
	{
		get
		{
			return this.getSkillName(2);
		}
	}
	// スキル4の名前
	public string Skill4_Name
	{
		get
		{
			return this.getSkillName(3);
		}
	}

	// スキル１の効果
	public string Skill1_Effect
	{
		get
		{
			return this.getSkillEffect(0);
		}
	}
	// スキル2の効果
	public string Skill2_Effect
	{
		get
		{
			return this.getSkillEffect(1);
		}
	}
	// スキル3の効果
	public string Skill3_Effect
	{
		get
		{
			return this.getSkillEffect(2);
		}
	}
	// スキル4の効果
	public string Skill4_Effect
	{
		get
		{
			return this.getSkillEffect(3);
		}
	}

	// スキル１の効果
	public Cskill Skill1_Data
	{
		get
		{
			return this.getSkillData(MasterData.skill1);
		}
	}
	// スキル2の効果
	public Cskill Skill2_Data
	{
		get
		{
			return this.getSkillData(MasterData.skill2);
		}
	}
	// スキル3の効果
	public Cskill Skill3_Data
	{
		get
		{
			return this.getSkillData(MasterData.skill3);
		}
	}
	// スキル4の効果
	public Cskill Skill4_Data
	{
		get
		{
			return this.getSkillData(MasterData.skill4);
		}
	}

	// スキルリスト
	public Cskill[] SkillDataList
	{
		get
		{
			if(this.skillDataList_ == null){
				List<Cskill> listSkill = new List<Cskill>();
				Cskill scrSkill = null;
				
				scrSkill = Skill1_Data;
				if(scrSkill != null){
					listSkill.Add(scrSkill);
				}
				scrSkill = Skill2_Data;
				if(scrSkill != null){
					listSkill.Add(scrSkill);
				}
				scrSkill = Skill3_Data;
				if(scrSkill != null){
					listSkill.Add(scrSkill);
				}
				scrSkill = Skill4_Data;
				if(scrSkill != null){
					listSkill.Add(scrSkill);
				}
				
				this.skillDataList_ = listSkill.ToArray();
			}
			return this.skillDataList_;
		}
	}

	// スキルIDの列挙
	public int[] SkillIdList
	{
		get
		{
			if(this.skillIdList_ == null){
				this.skillIdList_ = new int[]{
					MasterData.skill1,
					MasterData.skill2,
					MasterData.skill3,
					MasterData.skill4,
				};
			}
			return this.skillIdList_;
		}
	}

	/// <summary>
	/// 指定したスキルIDがスキルに含まれているかどうか
	/// </summary>
	/// <returns><c>true</c> if is exist skill specified skill identifier skll identifier; otherwise, <c>false</c>.</returns>
	/// <param name="iSkillId">I skill identifier.</param>
	public bool IsExistSkill(int iSkillId)
	{
		foreach(int iCheckId in SkillIdList){
			if(iSkillId == iCheckId){
				return true;
			}
		}
		return false;
	}


	// 経験値：次のレベルまで
	public int Exp
	{
		get
		{
			return Exp_;
		}
		set
		{
			Exp_ = value;
		}
	}
	
	// イベントピッケルかどうか
	public bool IsEventPickel
	{
		get
		{
			return this.isEventPickel_;
		}
	}
	
	// マスターデータが入っているリスト
	public Cpickel MasterData
	{
		get
		{
			if(this.MasterData_ == null)
			{
				// まだ読み込まれていない場合は、リストを最新に更新する
				CpickelList list = PickelMasterDataList_;
				if(list == null){
					list = JsonLoad.Load<CpickelList>("pickel", JsonLoad.NO_SAVE_TAG);
				}
				
				for(int i = 0; i < list.list.Count; i++)
				{
					if(list.list[i].id == this.PickelId_)
					{
						this.MasterData_ = list.list[i];
						break;
					}
				}
			}
			
			return this.MasterData_;
		}
	}
	
	// New!フラグ
	public bool IsNew
	{
		get
		{
			return isNew_;
		}
		set
		{
			isNew_ = value;
		}
	}
	
	// 名前
	public string Name
	{
		get
		{
			return Message.Instance.getMessage("pickelname", MasterData.pickelname);
		}
	}
	
	/// <summary>
	/// スキルIDから名前を取得
	/// </summary>
	/// <returns>The skill name.</returns>
	/// <param name="id">スキルID</param>
	private string getSkillName(int id)
	{
		int[] aiSkillIdList = this.SkillIdList;

		if(aiSkillIdList[id] > 0){
			// まだ読み込まれていない場合は、リストを最新に更新する
			CskillList skillList = SkillList;
			if(skillList == null){
				skillList = JsonLoad.Load<CskillList>("skill", JsonLoad.NO_SAVE_TAG);
			}
			if (aiSkillIdList[id] > skillList.list.Count) return "Unknown";
			
			return getSkillName(skillList.list[aiSkillIdList[id] - 1]);
		}
		return string.Empty;
	}

	/// <summary>
	/// スキルIDから名前を取得
	/// </summary>
	/// <returns>The skill name.</returns>
	/// <param name="scrSkillData">スキルデータスクリプト</param>
	public static string getSkillName(Cskill scrSkillData)
	{
		if(scrSkillData == null)
		{
			return string.Empty;
		}

		return Message.Instance.getMessage("skillname", scrSkillData.skillname);
	}
	
	/// <summary>
	/// スキルIDから説明文を取得
	/// </summary>
	/// <returns>The skill effect.</returns>
	/// <param name="id">スキルID</param>
	private string getSkillEffect(int id)
	{
		int[] aiSkillIdList = this.SkillIdList;
		
		if(aiSkillIdList[id] > 0){
			// まだ読み込まれていない場合は、リストを最新に更新する
			CskillList skillList = SkillList;
			if(skillList == null){
				skillList = JsonLoad.Load<CskillList>("skill", JsonLoad.NO_SAVE_TAG);
			}
			return Message.Instance.getMessage("skilldescription", skillList.list[aiSkillIdList[id] - 1].skilldescription);
		}
		return string.Empty;
	}
	
	/// <summary>
	/// スキルIDからカテゴリ１を取得
	/// </summary>
	/// <returns>The skill category.</returns>
	/// <param name="skillId">Skill identifier.</param>
	private int getSkillCategory(int skillId)
	{
		if(skillId > 0){
			// まだ読み込まれていない場合は、リストを最新に更新する
			CskillList skillList = SkillList;
			if(skillList == null){
				skillList = JsonLoad.Load<CskillList>("skill", JsonLoad.NO_SAVE_TAG);
			}
			return skillList.list[skillId - 1].skillcategory1;
		}
		return 0;
	}
	
	/// <summary>
	/// スキルIDから並び順パラメーターを取得
	/// </summary>
	/// <returns>The skill sort param.</returns>
	/// <param name="skillId">Skill identifier.</param>
	private int getSkillSortParam(int skillId)
	{
		if(skillId > 0){
			// まだ読み込まれていない場合は、リストを最新に更新する
			CskillList skillList = SkillList;
			if(skillList == null){
				skillList = JsonLoad.Load<CskillList>("skill", JsonLoad.NO_SAVE_TAG);
			}
			return skillList.list[skillId - 1].sortparam;
		}
		return 0;
	}
	
	/// <summary>
	/// スキルのマスターデータを取得
	/// </summary>
	/// <returns>The skill data.</returns>
	/// <param name="skillId">Skill identifier.</param>
	private Cskill getSkillData(int skillId)
	{
		if(skillId > 0)
		{
			// まだ読み込まれていない場合は、リストを最新に更新する
			CskillList skillList = SkillList;
			if(skillList == null){
				skillList = JsonLoad.Load<CskillList>("skill", JsonLoad.NO_SAVE_TAG);
			}
			if(skillList.list.Count < skillId){
				return skillList.list[0];
			}
			return skillList.list[skillId - 1];
		}
		return null;
	}
	
	public enum ePickelType : int
	{
		None = 0,
		Pickel,
		Material,
		
		EnumMax,
	}
	
	/// <summary>
	/// ピッケルタイプの取得
	/// </summary>
	/// <returns>The type.</returns>
	public UserPickel.ePickelType GetPickelType()
	{
		return (UserPickel.ePickelType)this.MasterData.pickeltype;
	}

	/// <summary>
	/// ピッケルの評価値を取得
	/// </summary>
	/// <returns>The evaluation.</returns>
	/// <param name="iMotifId">モチーフID</param>
	/// <param name="clsFloorData">フロア情報</param>
	/// <param name="iStageId">ステージID</param>
	/// <param name="iFloorId">階層ID</param>
	/// <param name="clsEventInfo">イベント情報</param>
	/// <param name="tokkoMag">特攻の倍率</param>
	public float GetEvaluation(int iMotifId, Database.MotifList clsFloorData, int iStageId, int iFloorId, EventInfo clsEventInfo, Database.World worldInfo, List<int> gimmicks = null, int tokkoMag = 20)
	{
		int iNumTokko = 0;
		int iEventEffectiveValue = 0;

		if(0 < tokkoMag){
			Cskill[] aclsSkillList = this.SkillDataList;
			foreach(Cskill clsSkill in aclsSkillList)
			{
				if(null != clsFloorData && null != clsFloorData.list){
					foreach(Database.Motif clsMotif in clsFloorData.list){
						if(!IsIchigekiSkill(clsSkill, iMotifId, (int)clsMotif.hardness - 1)){
							continue;
						}

						iNumTokko ++;
					}
				}
				
				// イベント有効スキルの場合にイベント有効値を加算
				if(IsEventEffectiveSkill(clsSkill.id, clsEventInfo, iStageId, iFloorId)){
					iEventEffectiveValue += GetSkillScore(clsSkill, tokkoMag);
				}

				if (worldInfo != null){
					// ワールドに存在するギミックの場合にイベント有効地を加算
					if(IsStageExistGimmick(clsSkill, worldInfo, gimmicks)){
						iEventEffectiveValue += GetSkillScore(clsSkill, tokkoMag);
					}
					
					// 対象のワールドに適合する場合はイベント有効値を加算
					if(IsWorldSkill(clsSkill, worldInfo)){
						iEventEffectiveValue += GetSkillScore(clsSkill, tokkoMag);
					}
				}
			}
		}
		
		return ((iNumTokko * tokkoMag) + iEventEffectiveValue + this.Dig) * (100f * this.ScoreMag);
	}


	/// <summary>
	/// スキルのスコア値を計算
	/// </summary>
	/// <returns>The skill score.</returns>
	/// <param name="skill">Skill.</param>
	/// <param name="mag">会心の倍率</param>
	private int GetSkillScore(Cskill skill, int mag){
		int iSkillValue = Database.SkillDatabase.GetSkillPower(getSkillName(skill));
		if(iSkillValue == 0){
			iSkillValue = 5;
		}

		return (mag / 2) + ((iSkillValue * mag) / 10);
	}
	
	/// <summary>
	/// 指定したイベントで有効なスキルを持っているかを返します
	/// </summary>
	/// <returns><c>true</c> if is have event effective skill the specified clsEventList; otherwise, <c>false</c>.</returns>
	/// <param name="clsEventList">Cls event list.</param>
	public bool IsHaveEventEffectiveSkill(params EventInfo[] clsEventList)
	{
		if(null == clsEventList){
			return false;
		}
		
		int[] aiSkillIdList = this.SkillIdList;
		foreach(int iSkillId in aiSkillIdList){
			if(IsEventEffectiveSkill(iSkillId, clsEventList)){
				return true;
			}
		}
		return false;
	}
	
	/// <summary>
	/// 指定したイベントで有効なスキルを持っているかを返します
	/// </summary>
	/// <returns><c>true</c> if is have event effective skill the specified iSkillIndex clsEventList; otherwise, <c>false</c>.</returns>
	/// <param name="skillIndex">Skill index.</param>
	/// <param name="clsEventList">Cls event list.</param>
	public bool IsHaveEventEffectiveSkill(int iSkillIndex, params EventInfo[] clsEventList)
	{
		if(null == clsEventList){
			return false;
		}
		
		int iSkillId = 0;
		
		switch(iSkillIndex){
		case 1:			iSkillId = this.MasterData.skill1;			break;
		case 2:			iSkillId = this.MasterData.skill2;			break;
		case 3:			iSkillId = this.MasterData.skill3;			break;
		case 4:			iSkillId = this.MasterData.skill4;			break;
		}
		
		for(int iEventIndex = 0;iEventIndex < clsEventList.Length;iEventIndex ++){
			if(null == clsEventList[iEventIndex]){
				continue;
			}
			
			if(clsEventList[iEventIndex].IsEffectiveSkill(iSkillId)){
				return true;
			}
		}
		return false;
	}
	
	/// <summary>
	/// 指定したコスプレ種別IDを返します
	/// </summary>
	/// <returns>The co splay I.</returns>
	/// <param name="eKind">E kind.</param>
	private int GetCosPlayID(eCosplayKind eKind)
	{
		int iRet = 0;
		switch(eKind){
		case eCosplayKind.Tom_Head:		iRet = MasterData.tom_head;		break;
		}
		return iRet;
	}
	
	/// <summary>
	/// コスプレができるかどうかを返します
	/// </summary>
	/// <returns><c>true</c>, if co splay was ised, <c>false</c> otherwise.</returns>
	public bool IsCosPlay()
	{
		for(int iIndex = 0;iIndex < (int)eCosplayKind.EnumMax;iIndex ++){
			// 一つでもコスプレができなければ不可能と判定
			if(!IsCosPlay((eCosplayKind)iIndex)){
				return false;
			}
		}
		return true;
	}
	
	/// <summary>
	/// コスプレの格納場所を指定し、コスプレができるかどうかを返します
	/// </summary>
	/// <returns><c>true</c>, if co splay was ised, <c>false</c> otherwise.</returns>
	/// <param name="eKind">E kind.</param>
	public bool IsCosPlay(eCosplayKind eKind)
	{
		return GetCosPlayID(eKind) > 0;
	}
	
	/// <summary>
	/// 指定したコスプレ種別のアトラスIDを返します
	/// </summary>
	/// <returns>The co splay atlas I.</returns>
	/// <param name="eKind">E kind.</param>
	public string GetCosPlayAtlasID(eCosplayKind eKind)
	{
		return GetCosPlayID(eKind).ToString("0000");
	}
	
	/// <summary>
	/// 指定したコスプレ種別のアトラスへのファイルパスを返します
	/// </summary>
	/// <returns>The co splay atlas path.</returns>
	public string GetCosPlayAtlasPath(eCosplayKind eKind)
	{
		string ret = GetCosPlayAtlasID(eKind);
		return "pickel/ch_obj/ch_obj" + ret + "/ch_obj" + ret;
	}
	
	/// <summary>
	/// 指定したコスプレ種別のアトラスのアセット名を返します
	/// </summary>
	/// <returns>The co splay atlas asset name.</returns>
	public string GetCosPlayAtlasAssetName(eCosplayKind eKind)
	{
		string strResult = string.Empty;
		switch(eKind){
		case eCosplayKind.Tom_Head:
			strResult = "pickel_ch_obj" + GetCosPlayAtlasID(eKind);
			break;
		}
		
		return strResult;
	}
	
	/// <summary>
	/// すべてのコスプレに使われるアトラスのアセット名リストを取得します
	/// </summary>
	/// <returns>The co splay atlas asset name list.</returns>
	public string[] GetCosPlayAtlasAssetNameList()
	{
		List<string> listRet = new List<string>();
		for(int iNumCosPlayKind = 0;iNumCosPlayKind < (int)eCosplayKind.EnumMax;iNumCosPlayKind ++){
			listRet.Add(GetCosPlayAtlasAssetName((eCosplayKind)iNumCosPlayKind));
		}
		
		return listRet.ToArray();
	}
	
	/// <summary>
	/// 指定したコスプレ種別のサムネイルバナーのファイルへのパスを返します
	/// </summary>
	/// <returns>The co splay atlas path.</returns>
	public string GetCosPlayThumbPath(eCosplayKind eKind)
	{
		string ret = GetCosPlayAtlasID(eKind);
		return "pickel/ch_obj_thumbnail/ch_obj" + ret;
	}
	
	/// <summary>
	/// 指定したコスプレ種別のサムネイルバナーのアセット名を返します
	/// </summary>
	/// <returns>The co splay atlas asset name.</returns>
	public string GetCosPlayThumbAssetName(eCosplayKind eKind)
	{
		string strResult = string.Empty;
		switch(eKind){
		case eCosplayKind.Tom_Head:
			strResult = "pickel_ch_obj" + GetCosPlayAtlasID(eKind) + "_thumb";
			break;
		}
		
		return strResult;
	}
	
	/// <summary>
	/// すべてのサムネイルバナーに使われるアトラスのアセット名リストを取得します
	/// </summary>
	/// <returns>The co splay atlas asset name list.</returns>
	public string[] GetCosPlayThumbAssetNameList()
	{
		List<string> listRet = new List<string>();
		for(int iNumCosPlayKind = 0;iNumCosPlayKind < (int)eCosplayKind.EnumMax;iNumCosPlayKind ++){
			listRet.Add(GetCosPlayThumbAssetName((eCosplayKind)iNumCosPlayKind));
		}
		
		return listRet.ToArray();
	}

	/// <summary>
	/// 一撃に一致するスキルかどうかを返す
	/// </summary>
	/// <returns><c>true</c> if specified scr skill is ichigeki skill; otherwise, <c>false</c>.</returns>
	/// <param name="iMotifId">モチーフID</param>
	/// <param name="iHardNess">一撃に一致する硬さ</param>
	/// <param name="iMotifCount">I motif count.</param>
	private static bool IsAnyIchigekiSkill(Cskill scrSkill)
	{
		if(scrSkill.skillcategory1 != 3){
			return false;
		}

		if(scrSkill.skillcategory2 != 999){
			return false;
		}

		return true;
	}

	/// <summary>
	/// 一撃に一致するスキルかどうかを返す
	/// </summary>
	/// <returns><c>true</c> if specified scr skill is ichigeki skill; otherwise, <c>false</c>.</returns>
	/// <param name="iMotifId">モチーフID</param>
	/// <param name="iHardNess">一撃に一致する硬さ</param>
	/// <param name="iMotifCount">I motif count.</param>
	private static bool IsIchigekiSkill(Cskill scrSkill, int iMotifId, int iHardNess)
	{
		if(!IsAnyIchigekiSkill(scrSkill)){
			return false;
		}

		if(scrSkill.parameter1 != iMotifId){
			return false;
		}
		
		if(scrSkill.effectval != iHardNess){
			return false;
		}

		return true;
	}

	/// <summary>
	/// 指定したイベントで有効なスキルかどうかを返します
	/// </summary>
	/// <returns><c>true</c> if is event effective skill the specified iSkillId clsEventInfo; otherwise, <c>false</c>.</returns>
	/// <param name="iSkillId">I skill identifier.</param>
	/// <param name="clsEventInfo">Cls event info.</param>
	/// <param name="iStageId">I stage identifier.</param>
	/// <param name="iFloorId">I floor identifier.</param>
	public static bool IsEventEffectiveSkill(int iSkillId, EventInfo clsEventInfo, int iStageId = -1, int iFloorId = -1)
	{
		if(null == clsEventInfo){
			return false;
		}
		
		if(clsEventInfo.EventID <= EventInfo.sc_WeeklyEventID || eEventKind.WeeklyChallenge == clsEventInfo.EventKind){
			// 一撃イベントはイベントではないので除外
			return false;
		}
		
		return clsEventInfo.IsEffectiveSkill(iSkillId, iStageId, iFloorId);
	}

	/// <summary>
	/// 指定したイベントで有効なスキルかどうかを返します
	/// </summary>
	/// <returns><c>true</c> if is event effective skill the specified iSkillId clsEventInfo; otherwise, <c>false</c>.</returns>
	/// <param name="iSkillId">I skill identifier.</param>
	/// <param name="clsEventList">Cls event list.</param>
	/// <param name="iStageId">I stage identifier.</param>
	/// <param name="iFloorId">I floor identifier.</param>
	public static bool IsEventEffectiveSkill(int iSkillId, EventInfo[] clsEventList, int iStageId = -1, int iFloorId = -1)
	{
		if(null == clsEventList){
			return false;
		}
		
		for(int iIndex = 0;iIndex < clsEventList.Length;iIndex ++){
			if(IsEventEffectiveSkill(iSkillId, clsEventList[iIndex], iStageId, iFloorId)){
				return true;
			}
		}
		
		return false;
	}

	/// <summary>
	/// おすすめスキルIDのリストを返します
	/// </summary>
	/// <returns>The search recommend skill identifier list.</returns>
	public static List<int> SearchRecommendSkillIDList(int iMotifId, Database.MotifList clsFloorData, int iStageId, int iFloorId, EventInfo clsEventInfo, Database.World worldInfo, List<int> gimmicks = null){
		mountSkillList();
		List<int> listRecommendSkillIDs = new List<int>();
		Cskill clsSkillData = null;
		for(int iNumSkillIndex = 0;iNumSkillIndex < UserPickel.SkillList_.list.Count;iNumSkillIndex ++){
			clsSkillData = UserPickel.SkillList_.list[iNumSkillIndex];
			if(null == clsSkillData){
				continue;
			}
			
			if(null != clsFloorData && null != clsFloorData.list){
				for(int iNumFloorIndex = 0;iNumFloorIndex < clsFloorData.list.Count;iNumFloorIndex ++){
					if(IsIchigekiSkill(clsSkillData, iMotifId, (int)clsFloorData.list[iNumFloorIndex].hardness - 1)){
						listRecommendSkillIDs.Add(clsSkillData.id);
						//一撃スキルが二体以上出現した場合は二つ以上表示されるが 仕様のためそのまま
                    }
				}
			}
			
			// イベント有効スキル判定
			if(IsEventEffectiveSkill(clsSkillData.id, clsEventInfo, iStageId, iFloorId)){
				listRecommendSkillIDs.Add(clsSkillData.id);
			} else if (null != worldInfo) {
				// ワールドギミックスキル判定
				if(IsStageExistGimmick(clsSkillData, worldInfo, gimmicks)){
					listRecommendSkillIDs.Add(clsSkillData.id);
				}
				
				// ワールドスキル判定
				if(IsWorldSkill(clsSkillData, worldInfo)){
					listRecommendSkillIDs.Add(clsSkillData.id);
				}
			}
		}
		
		return listRecommendSkillIDs;
	}

	/// <summary>
	/// ワールドのギミックに関わるスキルかどうかの判定を行います
	/// </summary>
	/// <returns><c>true</c> if is stage exist gimmick the specified clsSkillData worldInfo; otherwise, <c>false</c>.</returns>
	/// <param name="clsSkillData">Cls skill data.</param>
	/// <param name="worldInfo">World info.</param>
	private static bool IsStageExistGimmick(Cskill clsSkillData, Database.World worldInfo, List<int> gimmicks){
		if(3 == clsSkillData.skillcategory1 &&
		   4 <= clsSkillData.skillcategory2 && clsSkillData.skillcategory2 < 23 &&
		   !worldInfo.special_gimick_list.Contains(clsSkillData.skillcategory2)){
			// 発生候補にないギミックのスキルは除外
			GameCommon.eGimmickKind eGimmickKind = GameCommon.GimmickType2Kind((EGimmickType)clsSkillData.skillcategory2);
			
			if((null != gimmicks && gimmicks.Contains((int)eGimmickKind)) ||
			   (GameCommon.eGimmickKind.GIMMICK_FOSSIL == eGimmickKind && 0 < worldInfo.is_set_fossile)){
				// 発生するギミックならば表示
				return true;
			}
		}
		return false;
	}
	
	/// <summary>
	/// ワールドに関わるスキルかどうかの判定を行います
	/// </summary>
	/// <returns><c>true</c> if is world skill the specified clsSkillData worldInfo; otherwise, <c>false</c>.</returns>
	/// <param name="clsSkillData">Cls skill data.</param>
	/// <param name="worldInfo">World info.</param>
	private static bool IsWorldSkill(Cskill clsSkillData, Database.World worldInfo)
	{
		if(5 == clsSkillData.skillcategory1)
		{
			int iWorldId = clsSkillData.parameter1;
			int iWorldType = clsSkillData.parameter2;
			int iWorldEventId = clsSkillData.parameter3;
			
			// 検索種別と対象ワールド種別が一致しているか
			if(worldInfo.type == 3 && clsSkillData.parameter2 == 3){
				// イベント対象
				if(0 != iWorldEventId){
					// IDまで一致していること
					if(iWorldEventId == worldInfo.event_id){
						return true;
					}
				}
			} else {
				// ID & 種別が一致している
				if(iWorldId == worldInfo.world_id && iWorldType == worldInfo.type){
					return true;
				}
			}
		}
		
		return false;
	}

	/// <summary>
	/// スキル詳細ダイアログの色を変更する
	/// </summary>
	/// <param name="eKind">スキル種別</param>
	public static void ChangeSkillUI(eSkillUI eKind, UILabel scrTitle, UISprite scrTitleBase, UILabel scrSkillName)
	{
		int iId = (int)eKind;
		
		if(null != scrTitle){
			scrTitle.text = Message.Instance.getMessage("common", (int)sc_iSkillTitleIdList[iId]);
			scrTitle.color = new Color32(
				sc_tplSkillColorList[iId].Item1, 
				sc_tplSkillColorList[iId].Item2, 
				sc_tplSkillColorList[iId].Item3, 
				(byte)255);
		}
		
		if(null != scrTitleBase){
			scrTitleBase.color = new Color32(
				sc_tplSkillBGColorList[iId].Item1, 
				sc_tplSkillBGColorList[iId].Item2, 
				sc_tplSkillBGColorList[iId].Item3, 
				(byte)255);
		}
		
		if(null != scrSkillName){
			scrSkillName.color = new Color32(
				sc_tplSkillNameColorList[iId].Item1, 
				sc_tplSkillNameColorList[iId].Item2, 
				sc_tplSkillNameColorList[iId].Item3, 
				(byte)255);
		}
	}

	/// <summary>
	/// indexからPickelの名前を取得する
	/// </summary>
	/// <param name="iPickelId">Pickel index</param>
	public static string GetPickelName(int iPickelId)
	{
		string strRet = string.Empty;

		if(UserPickel.PickelMasterList == null || UserPickel.PickelMasterList.list == null) {

			mountPickelMasterDataList();
		}

		for(int i = 0; i < UserPickel.PickelMasterList.list.Count; i++)
		{
			if(UserPickel.PickelMasterList.list[i].id != iPickelId){
				continue;
			}
			
			strRet = Message.Instance.getMessage("pickelname", UserPickel.PickelMasterList.list[i].pickelname);
			break;
		}

		return strRet;
	}
	
	/// <summary>
	/// 属性から色を取得する
	/// </summary>
	public Color getBaseColor()
	{
		Color color;

		switch((eMark)this.MasterData.mark)
		{
		case eMark.Moon:		color = new Color(0.49411765f, 0.88235295f, 0.88235295f);	break;
		case eMark.Spade:		color = new Color(1.00000000f, 0.77254903f, 0.77254903f);	break;
		case eMark.Clover:		color = new Color(0.80000000f, 0.97647060f, 0.60392157f);	break;
		case eMark.Dia:			color = new Color(0.67058825f, 0.86274510f, 1.00000000f);	break;
		case eMark.Heart:		color = new Color(1.00000000f, 0.80784315f, 0.98823529f);	break;
		case eMark.Sun:			color = new Color(0.74901960f, 0.75294117f, 1.00000000f);	break;
		default:				color = new Color(1.00000000f, 1.00000000f, 1.00000000f, 0f);	break;
		}

	    return color;
	}

	/// <summary>
	/// Pickelの枠名を返す
	/// </summary>
	/// <returns>The frame spr name.</returns>
	public string getFrameSprName()
	{
		string sprName = string.Empty;
		switch((eRare)this.MasterData.rare){
		case UserPickel.eRare.eNormal:			sprName = "waku_rarity_000";								break;
		case UserPickel.eRare.eHiNormal:		sprName = "waku_rarity_001";								break;
		case UserPickel.eRare.eRare:			sprName = "waku_rarity_002";								break;
		case UserPickel.eRare.eHiRare:			sprName = "waku_rarity_003";								break;
		case UserPickel.eRare.eSRare:			sprName = "waku_rarity_004";								break;
		default:								sprName = "waku_rarity_000";								break;
		}

		return sprName;
	}
	
	/// <summary>
	/// Pickelの属性を返す
	/// </summary>
	/// <returns>The frame spr name.</returns>
	public string getAttriSprName()
	{
		return "pickelselect_pk_attri_" + (this.MasterData.mark - 1).ToString("00");
	}

	/// <summary>
	/// ピッケル選択用 レア度画像の名前
	/// </summary>
	/// <returns>The rare spr name select.</returns>
	public string getRareSprName_Select()
	{
		string strReturn = raritySpriteNameList[this.MasterData.rare - 1];

		if(0 < LimitOverCount){
			strReturn += "_p";
		}

		if(1 < LimitOverCount){
			strReturn += "p";
		}

		return strReturn;
	}

	/// <summary>
	/// ピッケル詳細用 レア度画像の名前の取得
	/// </summary>
	/// <returns>The rare spr name detail.</returns>
	public string getRareSprName_Detail()
	{
		return "pickel_detail_rarity_" + (this.MasterData.rare - 1 + (this.LimitOverCount * rarityNum)).ToString("00");
	}

	public string getRareSpriteName()
	{
		return getRareSpriteName_Gacha(this.MasterData.rare);
	}
	
	/// <summary>
	/// ガチャ用 レアリティスプライトの名前を取得
	/// </summary>
	/// <returns>The rare sprite name.</returns>
	/// <param name="scrData">Scr data.</param>
	public static string getRareSpriteName_Gacha(int iRarity)
	{
		return "gacha_dir_rarity_" + (iRarity - 1).ToString("000");
	}

	// 一括マウント(GameStartデータとして使用するときは、どれかに不具合があった際にリセットされるため注意)
	public static void mountAll()
	{
		mountSkillList();
		mountDigTable();
		mountNextExpTable();
		mountScoreMagTable();
		mountSellValueTable();
		mountGoldCostTable();
		mountGainExpTable();
	}
	// 一括クリア(GameStart以外で使ってください)
	public static void removeMountAll()
	{
		removeSkillList();
		removeDigTable();
		removeNextExpTable();
		removeScoreMagTable();
		removeSellValueTable();
		removeGoldCostTable();
		removeGainExpTable();
	}

	/// <summary>
	/// 土データリスト
	/// </summary>
	/// <returns>The skill list.</returns>
	public static CdigList DigTable
	{
		get
		{
			return DigTable_;
		}
	}
	/// <summary>
	/// 土データリストのデータをマウントする
	/// </summary>
	public static void mountDigTable()
	{
		if (DigTable_ == null) {
			DigTable_ = JsonLoad.Load<CdigList>("dig", JsonLoad.NO_SAVE_TAG);
		}
	}
	/// <summary>
	/// 土データリストのデータをクリア
	/// </summary>
	public static void removeDigTable()
	{
		DigTable_ = null;
	}
	
	/// <summary>
	/// 次レベルまでの経験値リスト
	/// </summary>
	/// <returns>The skill list.</returns>
	public static CpickelgrowList NextExpTable
	{
		get
		{
			return NextExpTable_;
		}
	}
	/// <summary>
	/// 次レベルまでの経験値リストのデータをマウントする
	/// </summary>
	public static void mountNextExpTable()
	{
		if (NextExpTable_ == null) {
			NextExpTable_ = JsonLoad.Load<CpickelgrowList>("pickelgrow", JsonLoad.NO_SAVE_TAG);
		}
	}
	/// <summary>
	/// 次レベルまでの経験値列テーブルのデータをクリア
	/// </summary>
	public static void removeNextExpTable()
	{
		NextExpTable_ = null;
	}
	
	/// <summary>
	/// スコアDEG
	/// </summary>
	/// <returns>The skill list.</returns>
	public static CscoreMAGList ScoreMagTable
	{
		get
		{
			return ScoreMagTable_;
		}
	}
	/// <summary>
	/// スコアDEGテーブルのデータをマウントする
	/// </summary>
	public static void mountScoreMagTable()
	{
		if (ScoreMagTable_ == null) {
			ScoreMagTable_ = JsonLoad.Load<CscoreMAGList>("scoreMAG", JsonLoad.NO_SAVE_TAG);
		}
	}
	/// <summary>
	/// スコアDEGテーブルのデータをクリア
	/// </summary>
	public static void removeScoreMagTable()
	{
		ScoreMagTable_ = null;
	}
	
	/// <summary>
	/// 売却額リスト
	/// </summary>
	/// <returns>The skill list.</returns>
	public static CpickelsellList SellValueTable
	{
		get
		{
			return SellValueTable_;
		}
	}
	/// <summary>
	/// 売却額リストのデータをマウントする
	/// </summary>
	public static void mountSellValueTable()
	{
		if (SellValueTable_ == null) {
			SellValueTable_ = JsonLoad.Load<CpickelsellList>("pickelsell", JsonLoad.NO_SAVE_TAG);
		}
	}
	/// <summary>
	/// 売却額リストのデータをクリア
	/// </summary>
	public static void removeSellValueTable()
	{
		SellValueTable_ = null;
	}
	
	/// <summary>
	/// レベルアップ時に必要なゴールドの額リスト
	/// </summary>
	/// <returns>The skill list.</returns>
	public static CconsumptionList GoldCostTable
	{
		get
		{
			return GoldCostTable_;
		}
	}
	/// <summary>
	/// レベルアップ時に必要なゴールドの額リストのデータをマウントする
	/// </summary>
	public static void mountGoldCostTable()
	{
		if (GoldCostTable_ == null) {
			GoldCostTable_ = JsonLoad.Load<CconsumptionList>("consumption", JsonLoad.NO_SAVE_TAG);
		}
	}
	/// <summary>
	/// レベルアップ時に必要なゴールドの額リストのデータをクリア
	/// </summary>
	public static void removeGoldCostTable()
	{
		GoldCostTable_ = null;
	}
	
	/// <summary>
	/// レベルアップ時に得られるExpの額リスト
	/// </summary>
	/// <returns>The skill list.</returns>
	public static CpickelexpList GainExpTable
	{
		get
		{
			return GainExpTable_;
		}
	}
	/// <summary>
	/// レベルアップ時に得られるExpの額リストのデータをマウントする
	/// </summary>
	public static void mountGainExpTable()
	{
		if (GainExpTable_ == null) {
			GainExpTable_ = JsonLoad.Load<CpickelexpList>("pickelexp", JsonLoad.NO_SAVE_TAG);
		}
	}
	/// <summary>
	/// レベルアップ時に得られるExpの額リストのデータをクリア
	/// </summary>
	public static void removeGainExpTable()
	{
		GainExpTable_ = null;
	}
	
	/// <summary>
	/// スキルマスターデータ
	/// </summary>
	/// <returns>The skill list.</returns>
	public static CskillList SkillList
	{
		get
		{
			return SkillList_;
		}
	}

	/// <summary>
	/// スキルデータをマウントする
	/// </summary>
	public static void mountSkillList()
	{
		if (SkillList_ == null) {
			SkillList_ = JsonLoad.Load<CskillList>("skill", JsonLoad.NO_SAVE_TAG);
		}
	}

	/// <summary>
	/// スキルデータをクリア
	/// </summary>
	public static void removeSkillList()
	{
		SkillList_ = null;
	}
	
	/// <summary>
	/// 強制的にスキルデータをリロードしてマウントする(非同期)
	/// </summary>
	public static void MountSkillList_Async()
	{

		if (SkillList_ != null){
			return;
		}
		new AsyncLoadJson<CskillList>(GameCommon.APPDATA_PATH + "skill.json", Receive).Start();

	}
	
	/// <summary>
	/// データを受け取り、メンバ変数に格納する
	/// </summary>
	/// <param name="file">ファイル名</param>
	/// <param name="error">エラーの目印</param>
	/// <param name="result">result</param>

	private static void Receive(string file, string error, CskillList result) {
		if (string.IsNullOrEmpty(error)) {
			SkillList_ = result;
		} else {
    		#if DEBUG
            		ProgressBlocker.Instance.ResetMessage("failed to load storage strings");
    		#endif
        }
		
	}
	
	
	
	// ピッケルマスターリストを返す
	public static CpickelList PickelMasterList
	{
		get
		{
			return PickelMasterDataList_;
		}
	}
	public static void mountPickelMasterDataList()
	{
		if (PickelMasterDataList_ == null) {
			PickelMasterDataList_ = JsonLoad.Load<CpickelList>("pickel", JsonLoad.NO_SAVE_TAG);
		}
	}
	public static void removePickelMasterDataList()
	{
		PickelMasterDataList_ = null;
	}

	/// <summary>
	/// 指定したピッケルIDのマスターデータが存在するかどうかをチェックする
	/// </summary>
	/// <returns><c>true</c> if is exist master data the specified iPickelId; otherwise, <c>false</c>.</returns>
	/// <param name="iPickelId">I pickel identifier.</param>
	public static bool IsExistMasterData(int iPickelId)
	{
		return null != GetPickelData(iPickelId);
	}
	
	// IDのマスターデータを返します
	public static Cpickel GetPickelData(int iPickelId)
	{
		mountPickelMasterDataList();
		return UserPickel.PickelMasterList.list.Find(p=>p.id == iPickelId);
	}

	// 属性
	public enum eMark : int
	{
		None = 0,

		Moon,
		Spade,
		Clover,
		Dia,
		Heart,
		Sun,
	}
	
	/// <summary>
	/// レア度
	/// </summary>
	public enum eRare : int
	{
		eNone = 0,

		eNormal,
		eHiNormal,
		eRare,
		eHiRare,
		eSRare,
		eMax,
	}
	
	/// <summary>
	/// スキルカテゴリ1
	/// </summary>
	public enum eSkillCategory : int
	{
		None = 0,

		ScoreUp,
		Auxiliary,
		Gimick,
		Item,
		WorldSkill,
		Combine,
	}
	
	// メンバ変数(※各データベースの参照は、プロパティから行うようにして、マウントの有無によって自動的に動的マウントするようにすること！)
	 
	private int[]					skillIdList_;
	private Cskill[]				skillDataList_;
	
	/// <summary>
	/// スキル詳細ダイアログの種別
	/// </summary>
	public enum eSkillUI : int
	{
		Normal = 0,
		EventEffective,
		
		EnumMax,
	}
	
	/// <summary>
	/// コスプレ種別
	/// </summary>
	public enum eCosplayKind : int
	{
		Tom_Head = 0,
		
		EnumMax,
	}
	
		/// <summary>
	/// ピッケルのマスターデータ
	/// </summary>
	private static CpickelList PickelMasterDataList_ = null;
	
	/// <summary>
	/// 土データリスト
	/// </summary>
	private static CdigList DigTable_ = null;
	
	/// <summary>
	/// 次レベルまでの経験値リスト
	/// </summary>
	private static CpickelgrowList NextExpTable_ = null;
	
	/// <summary>
	/// スコアDEG
	/// </summary>
	private static CscoreMAGList ScoreMagTable_ = null;
	
	/// <summary>
	/// 売却額リスト
	/// </summary>
	private static CpickelsellList SellValueTable_ = null;
	
	/// <summary>
	/// レベルアップ時に必要なゴールドの額リスト
	/// </summary>
	private static CconsumptionList GoldCostTable_ = null;
	
	/// <summary>
	/// レベルアップ時に得られるExpの額リスト
	/// </summary>
	private static CpickelexpList GainExpTable_ = null;
	
	/// <summary>
	/// スキルのマスターデータ
	/// </summary>
	private static CskillList SkillList_ = null;
}
