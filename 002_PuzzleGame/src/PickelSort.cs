using System.Collections.Generic;

/// <summary>
/// ピックルの並び替え.
/// Types 0 to 25 are the tool sorts listed by the sort dialog, 26 and up sort by the normal worlds
/// in NormalWorldList order, and 1000 to 1007 are the material sorts.
/// </summary>
public class PickelSort
{
	public enum eType
	{
		New = 0,		// 新着
		Rare,			// レア度
		Lv,				// レベル
		DigNum,			// 採掘力
		ScoreMag,		// スコア倍率
		SellValue,		// 売却額
		GainExp,		// 合成時の経験値
		GoldCost,		// 強化費用
		Mark,			// 属性
		Skill,			// ここから25まで: スキルの並び順パラメータ(1〜17)を持つものを先頭に

		World = 26,		// ここから: ワールドスキルを持つものを先頭に

		MaterialFirst = 1000,	// ここから1007まで: 素材の並び
	}

	/// <summary>
	/// 素材の並び(MaterialFirst + i)が使うキー.
	/// </summary>
	private static readonly eType[] sc_eMaterialKeyList = {
		eType.New,
		eType.Rare,
		eType.GainExp,
		eType.SellValue,
		eType.GoldCost,
		eType.Lv,
		eType.Mark,
		eType.DigNum,
	};

	/// <summary>
	/// 並び替え. bAscOrder が false なら値の大きいものから.
	/// New, Skill and World put the matching ones first in both orders; ties fall back to UniqueId.
	/// </summary>
	public static void Sort( List<UserPickel> list, eType type, bool bAscOrder )
	{
		if( type >= eType.MaterialFirst && type < eType.MaterialFirst + sc_eMaterialKeyList.Length ){
			type = sc_eMaterialKeyList[ type - eType.MaterialFirst ];
		}

		list.Sort( ( a, b ) => Compare( a, b, type, bAscOrder ) );
	}

	private static int Compare( UserPickel a, UserPickel b, eType type, bool bAscOrder )
	{
		int ret = 0;
		if( IsFlagSort( type ) ){
			ret = IsMatch( b, type ).CompareTo( IsMatch( a, type ) );
			if( ret != 0 ){
				return ret;
			}
		}
		else{
			ret = GetValue( a, type ).CompareTo( GetValue( b, type ) );
		}

		if( ret == 0 ){
			ret = a.UniqueId.CompareTo( b.UniqueId );
		}
		return bAscOrder ? ret : -ret;
	}

	private static bool IsFlagSort( eType type )
	{
		return ( type == eType.New || type >= eType.Skill );
	}

	private static float GetValue( UserPickel data, eType type )
	{
		switch( type ){
		case eType.Rare:		return data.MasterData.rare;
		case eType.Lv:			return data.Lv;
		case eType.DigNum:		return data.Dig;
		case eType.ScoreMag:	return data.ScoreMag;
		case eType.SellValue:	return data.SellValue;
		case eType.GainExp:		return data.GainExp;
		case eType.GoldCost:	return data.GoldCost;
		case eType.Mark:		return data.MasterData.mark;
		}
		return 0f;
	}

	private static bool IsMatch( UserPickel data, eType type )
	{
		if( type == eType.New ){
			return data.IsNew;
		}

		if( type < eType.World ){
			int iSortParam = type - eType.Skill + 1;
			foreach( Cskill skill in data.SkillDataList ){
				if( skill.sortparam == iSortParam ){
					return true;
				}
			}
			return false;
		}

		List<WorldInfo> worldList = UserInfo.NormalWorldList;
		int iWorld = type - eType.World;
		if( iWorld >= worldList.Count ){
			return false;
		}
		// ワールドスキル: parameter1 がワールドID, parameter2 がワールド種別.
		foreach( Cskill skill in data.SkillDataList ){
			if( skill.skillcategory1 == (int)UserPickel.eSkillCategory.WorldSkill &&
			    skill.parameter1 == worldList[ iWorld ].WorldID &&
			    skill.parameter2 == (int)worldList[ iWorld ].Type ){
				return true;
			}
		}
		return false;
	}

	//--------------------------------------------------------------------------------

	public static string getSortName( int type, bool bList )
	{
		return getSortName( (eType)type, bList );
	}

	/// <summary>
	/// ソート名. bList is true for the dialog's option buttons and false for the screen's sort
	/// button; both show the same name.
	/// </summary>
	public static string getSortName( eType type, bool bList )
	{
		if( type >= eType.MaterialFirst ){
			return Message.GetMessage( message.e_decoration.SORT_BUT_MSG_1 + (int)eType.Skill + ( type - eType.MaterialFirst ) );
		}

		if( type < eType.Skill ){
			return Message.GetMessage( message.e_decoration.SORT_BUT_MSG_1 + (int)type );
		}

		if( type < eType.World ){
			// その並び順パラメータを持つ最初のスキルの名前.
			UserPickel.mountSkillList();
			int iSortParam = type - eType.Skill + 1;
			Cskill skill = UserPickel.SkillList.list.Find( p => p.sortparam == iSortParam );
			return UserPickel.getSkillName( skill );
		}

		List<WorldInfo> worldList = UserInfo.NormalWorldList;
		int iWorld = type - eType.World;
		return ( iWorld < worldList.Count ) ? worldList[ iWorld ].WorldName : string.Empty;
	}
}
