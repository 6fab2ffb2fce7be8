/*
 * Caches stage master-data tables loaded from JSON and declares the plain classes that such data
 * is read into. Each of the six public getters forwards to GetInfo with its own dictionary.
 * GetInfo returns the cached object when the key is present; otherwise it loads through
 * JsonLoad.Load with JsonLoad.NO_SAVE_TAG and keeps only non-null results. A key that failed to
 * load is tried again on every call, while a loaded one is served from memory until AllClear
 * empties all six caches. The data classes follow one pattern: a row class with public fields,
 * plus a companion List class whose single list field holds the rows.
 */
using System;
using System.Collections.Generic;

public static class StageDataBase {
	// ----------------------------------------------
	// ステージ情報
	static Dictionary<string, Cperiod1_1_1List> svPeriodList =new Dictionary<string, Cperiod1_1_1List> ();
	static Dictionary<string, Cstefc_color1_1List> svColorList = new Dictionary<string, Cstefc_color1_1List> ();
	static Dictionary<string, Cstefc_motif1_1List> svMotifList = new Dictionary<string, Cstefc_motif1_1List> ();
	static Dictionary<string, Cstefc_gimmick_kihon_setList> svGimmickList = new Dictionary<string, Cstefc_gimmick_kihon_setList> ();
	static Dictionary<string, Cblockgroup_start_5List> svBlockGroupList = new Dictionary<string, Cblockgroup_start_5List> ();
	static Dictionary<string, Cblockgroup_start_5_1_1List> svBlockList = new Dictionary<string, Cblockgroup_start_5_1_1List> ();

	/// <summary>
	/// The key serves both as the cache key and as the name handed to JsonLoad. Each getter has its
	/// own dictionary, so the same key passed to GetColor and GetMotif is loaded and cached twice,
	/// once per type. A null key makes ContainsKey throw ArgumentNullException before any load.
	/// </summary>
	private static T GetInfo<T>(Dictionary<string, T> list, string key ){
		if (list.ContainsKey (key) )return list [key];
		T dest = JsonLoad.Load<T>(key,JsonLoad.NO_SAVE_TAG);
		// Because only non-null results are stored, a failed load is not remembered, and a later
		// call with the same key attempts the load again.
		if( dest != null )list.Add (key, dest);
		return dest;
	}

	/// <summary>
	/// After this call, each getter reloads on its next call for any key. Objects returned earlier
	/// stay usable by whoever holds them, since only the dictionary references are dropped.
	/// </summary>
	public static void AllClear(){
		svPeriodList.Clear ();
		svColorList.Clear ();
		svMotifList.Clear ();
		svGimmickList.Clear ();
		svBlockGroupList.Clear ();
		svBlockList.Clear ();
	}

	/// <summary>
	/// Returns the same cached instance to every caller with the same key, so a change made to it
	/// is seen by all of them until AllClear. Returns null when nothing is cached and JsonLoad
	/// yields null; the other five getters behave the same way.
	/// </summary>
	public static Cperiod1_1_1List GetPeriodInfo( string key ){
		return GetInfo<Cperiod1_1_1List>(svPeriodList, key );
	}

	public static Cstefc_color1_1List GetColor( string key ){
		return GetInfo<Cstefc_color1_1List>(svColorList, key );
	}

	public static Cstefc_motif1_1List GetMotif( string key ){
		return GetInfo<Cstefc_motif1_1List>(svMotifList, key );
	}

	public static Cstefc_gimmick_kihon_setList GetGimmick( string key ){
		return GetInfo<Cstefc_gimmick_kihon_setList>(svGimmickList, key );
	}

	public static Cblockgroup_start_5List GetBlockGroup( string key ){
		return GetInfo<Cblockgroup_start_5List>(svBlockGroupList, key );
	}

	public static Cblockgroup_start_5_1_1List GetBlockList( string key ){
		return GetInfo<Cblockgroup_start_5_1_1List>(svBlockList, key );
	}
}

/// <summary>
/// The row and list classes below have no constructors and only public fields. A new instance
/// therefore holds 0 for ints and null for strings, arrays and lists until something assigns them.
/// </summary>
public class Cactualresults{
	public int id;
	public int type;
	public int groupIndex;
	public int valueId;
	public int achievementId;
}
/// <summary>
/// Each List class wraps its rows in one field named list, the field that DebugMenu.dataloadtest
/// walks for CdigList.
/// </summary>
public class CactualresultsList{
	public List<Cactualresults>	list;
}
public class Cansquizgroup1{
	public int id;
	public string ansquiz;
}
public class Cansquizgroup1List{
	public List<Cansquizgroup1>	list;
}
/// <summary>
/// Its list class is what GetBlockGroup caches; square is the only string field.
/// </summary>
public class Cblockgroup_start_5{
	public int id;
	public int difficulty;
	public string square;
}
public class Cblockgroup_start_5List{
	public List<Cblockgroup_start_5>	list;
}
/// <summary>
/// Its list class is what GetBlockList caches. Parameter1 and Parameter2 are capitalised, unlike
/// parameter1 and parameter2 on Cgimmick.
/// </summary>
public class Cblockgroup_start_5_1_1{
	public int id;
	public int Parameter1;
	public int Parameter2;
	public int rail;
}
public class Cblockgroup_start_5_1_1List{
	public List<Cblockgroup_start_5_1_1>	list;
}
/// <summary>
/// Rows of this kind carry an unnamed int array instead of named fields, so columns are reachable
/// only by position, as dataloadtest does with Cdig.
/// </summary>
public class Cconsumption{
	public int[]	table;
}
public class CconsumptionList{
	public List<Cconsumption>	list;
}
public class CdailymissionList{
	public List<Cdailymission>	list;
}
public class Cdig{
	public int[]	table;
}
public class CdigList{
	public List<Cdig>	list;
}
/// <summary>
/// A single flat row with numbered field groups: material_n pairs with material_value_n for n from
/// 1 to 6, fun_typeN pairs with fun_valueN for N from 1 to 5, and stage_1 to stage_15 stand alone.
/// Adding a slot means adding a field, since no arrays are used.
/// </summary>
public class Cfurniture{
	public int id;
	public string atlas_name;
	public string furniture_name;
	public int furniturename;
	public int rot_type;
	public int eventID;
	public int category;
	public int rera;
	public int world;
	public int w_type;
	public int w_event;
	public int sell;
	public int unlockLevel;
	public int unlockSpStar;
	public int catalogpage;
	public int catalogX;
	public int catalogY;
	public int actioncategory;
	public int desktop_over;
	public int desktop;
	public int sizx;
	public int sizy;
	public int on_sizx;
	public int on_sizy;
	public int moneycost;
	public int material_1;
	public int material_value_1;
	public int material_2;
	public int material_value_2;
	public int material_3;
	public int material_value_3;
	public int material_4;
	public int material_value_4;
	public int material_5;
	public int material_value_5;
	public int material_6;
	public int material_value_6;
	public int fun_type1;
	public int fun_value1;
	public int fun_type2;
	public int fun_value2;
	public int fun_type3;
	public int fun_value3;
	public int fun_type4;
	public int fun_value4;
	public int fun_type5;
	public int fun_value5;
	public int stage_1;
	public int stage_2;
	public int stage_3;
	public int stage_4;
	public int stage_5;
	public int stage_6;
	public int stage_7;
	public int stage_8;
	public int stage_9;
	public int stage_10;
	public int stage_11;
	public int stage_12;
	public int stage_13;
	public int stage_14;
	public int stage_15;
	/// <summary>
	/// The eleven act_ fields are separate ints, one per column name.
	/// </summary>
	public int act_tom;
	public int act_jerry;
	public int act_spike;
	public int act_butch;
	public int act_one;
	public int act_little;
	public int act_tuffy;
	public int act_tyke;
	public int act_bot;
	public int act_toodles;
	public int act_napoleon;
}
public class CfurnitureList{
	public List<Cfurniture>	list;
}
public class Cgimmick{
	public int id;
	public int	parameter1;
	public int	parameter2;
}
public class CgimmickList{
	public List<Cgimmick>	list;
}
public class Cimb_motif1_1{
	public int id;
	public string Parameter;
}
public class Cimb_motif1_1List{
	public List<Cimb_motif1_1>	list;
}
public class Cintelstage1_1{
	public int id;
	public int quiztype;
	public string quizgroup;
}
public class Cintelstage1_1List{
	public List<Cintelstage1_1>	list;
}
public class Cintelworld1{
	public int id;
	public string	intelstage;
	public int scoreborder;
	public int getexp;
	public int gachapstar1;
	public int gachapstar2;
	public int gachapstar3;
	public string srare;
}
public class Cintelworld1List{
	public List<Cintelworld1>	list;
}
public class Citem_material{
	public int id;
	public string	name;
	public int materialname;
	public int rare;
	public string	image;
	public int world;
	public int type;
	public int eventId;
	public int stage;
	public int sell;
}
public class Citem_materialList{
	public List<Citem_material>	list;
}
public class Clocal_notification_manager{
	public int id;
	public int	sec;
	public string	message;
}
public class Clocal_notification_managerList{
	public List<Clocal_notification_manager>	list;
}
/// <summary>
/// Has no id field; it begins with world, type and eventId instead.
/// </summary>
public class Cmaterial_world{
	public int world;
	public int type;
	public int eventId;
	public int stage;
	public int material_id;
}
public class Cmaterial_worldList{
	public List<Cmaterial_world>	list;
}
public class Cns_bronz{
	public int[]	table;
}
public class Cns_bronzList{
	public List<Cns_bronz>	list;
}
public class Cns_treasure{
	public int[]	table;
}
public class Cns_treasureList{
	public List<Cns_treasure>	list;
}
/// <summary>
/// Its list class is what GetPeriodInfo caches. All fields are ints, including difficultymin and
/// difficultymax as separate bounds.
/// </summary>
public class Cperiod1_1_1{
	public int id;
	public int	blockgroup;
	public int	difficultymin;
	public int	difficultymax;
	public int	blockgroupsiz;
	public int	fix;
	public int	rallspeed;
}
public class Cperiod1_1_1List{
	public List<Cperiod1_1_1>	list;
}
/// <summary>
/// The int fields consumption, pickelexp, pickelgrow and pickelsell share names with the table
/// classes Cconsumption, Cpickelexp, Cpickelgrow and Cpickelsell, but this file declares no link
/// between them.
/// </summary>
public class Cpickel{
	public int id;
	public string	name;
	public int	pickelname;
	public int pickeltype;
	public int pickellook;
	public int rare;
	public int dig;
	public int scoreMAG;
	public int level_max;
	public int awakening_level_max1;
	public int awakening_level_max2;
	public int pickelgrow;
	public int	consumption;
	public int	pickelexp;
	public int	pickelsell;
	public int	skill1;
	public int	skill2;
	public int	skill3;
	public int	skill4;
	public int	eventcategory;
	public int mark;
	public int tom_head;
}
public class CpickelList{
	public List<Cpickel>	list;
}
public class Cpickelexp{
	public int[]	table;
}
public class CpickelexpList{
	public List<Cpickelexp>	list;
}
public class Cpickelgrow{
	public int[]	table;
}
public class CpickelgrowList{
	public List<Cpickelgrow>	list;
}
public class Cpickelsell{
	public int[]	table;
}
public class CpickelsellList{
	public List<Cpickelsell>	list;
}
public class Cpz_bgm{
	public int	id;
	public int	world_id;
	public int	world_type;
	public int	world_event;
	public string	name;
}
public class Cpz_bgmList{
	public List<Cpz_bgm>	list;
}
public class Cquizgroup1{
	public int id;
	public int	quizmes;
	public string	quizhit;
	public string	ansquizgroup;
}
public class Cquizgroup1List{
	public List<Cquizgroup1>	list;
}
public class Crank{
	public int id;
	public int	rankexp;
}
public class CrankList{
	public List<Crank>	list;
}

/// <summary>
/// Creward and Creward_ext declare the same fields in the same order, yet they are distinct types.
/// A value of one cannot be assigned to the other without copying it field by field.
/// </summary>
public class Creward{
	public int	id;
	public int	difficultymes;
	public int	conditionsmes;
	public int	rewardmes;
	public int	categorycarve;
	public int	rewardconditions;
	public int	rewardconditions_value;
	public int	rewardcategory;
	public int	rewardcategory_param;
	public int	rewardcategory_value;
	public int	show_type;
}
public class CrewardList{
	public List<Creward>	list;
}
public class Creward_ext{
	public int	id;
	public int	difficultymes;
	public int	conditionsmes;
	public int	rewardmes;
	public int	categorycarve;
	public int	rewardconditions;
	public int	rewardconditions_value;
	public int	rewardcategory;
	public int	rewardcategory_param;
	public int	rewardcategory_value;
	public int	show_type;
}
public class Creward_extList{
	public List<Creward_ext>	list;
}
/// <summary>
/// The only table row holding doubles, so its entries can be fractional, unlike the int tables.
/// </summary>
public class CscoreMAG{
	public double[]	table;
}
public class CscoreMAGList{
	public List<CscoreMAG>	list;
}
public class Cskill{
	public int id;
	public int	skillcategory1;
	public int	skillcategory2;
	public int	skillname;
	public int	skilldescription;
	public int	parameter1;
	public int	parameter2;
	public int	parameter3;
	public int	effectval;
	public int	sortparam;
	public int	special_gimmick_id;
}
public class CskillList{
	public List<Cskill>	list;
}
public class Cstage1_1{
	public int id;
	public	string	peiriod;
	public int	j_stage;
	public string	img_motif;
	public string	stefc_color;
	public string	stefc_motif;
	public string	stefc_gimmick;
}
public class Cstage1_1List{
	public List<Cstage1_1>	list;
}
/// <summary>
/// Its list class is what GetColor caches. Parameter and both material names are strings here,
/// whereas Cstefc_gimmick_kihon_set uses int Parameter and Parameter2.
/// </summary>
public class Cstefc_color1_1{
	public int id;
	public string	Parameter;
	public string	normal_material;
	public string	hinormal_material;
}
public class Cstefc_color1_1List{
	public List<Cstefc_color1_1>	list;
}
/// <summary>
/// Its list class is what GetGimmick caches; all three fields are ints.
/// </summary>
public class Cstefc_gimmick_kihon_set{
	public int id;
	public int	Parameter;
	public int	Parameter2;
}
public class Cstefc_gimmick_kihon_setList{
	public List<Cstefc_gimmick_kihon_set>	list;
}
/// <summary>
/// Its list class is what GetMotif caches. hardness and stone_num are its only numeric fields
/// besides id.
/// </summary>
public class Cstefc_motif1_1{
	public int id;
	public string	Parameter;
	public string	motif_material;
	public string	sprite_name;
	public int	hardness;
	public int	stone_num;
}
public class Cstefc_motif1_1List{
	public List<Cstefc_motif1_1>	list;
}
/// <summary>
/// Field names here are capitalised, unlike the other row classes, and the title and message each
/// come as a plain field and a field with the _E suffix.
/// </summary>
public class Ctips{
	public int	ID;
	public int	Type;
	public int	WorldID;
	public int	WorldType;
	public int	EventID;
	public int	StageID;
	public string	Title;
	public string	Message;
	public string	Title_E;
	public string	Message_E;
}
public class CtipsList{
	public List<Ctips>	list;
}
public class Ctreasure_box_ratio{
	public int[]	table;
}
public class Ctreasure_box_ratioList{
	public List<Ctreasure_box_ratio>	list;
}
/// <summary>
/// Shares its leading fields with Cintelworld1: id, one string column, scoreborder, getexp,
/// gachapstar1 to 3 and srare. It adds further fields, including the two ex_title groups, where
/// each ex_title is followed by its own stype, val and t_val.
/// </summary>
public class Cworld1{
	public int id;
	public string	stage;
	public int scoreborder;
	public int getexp;
	public int gachapstar1;
	public int gachapstar2;
	public int gachapstar3;
	public string	srare;
	public int rocketnumber;
	public int tuffyhint;
	public int difficulty;
	public int continue_count;
	public int box_ratio_id;
	public string	bronz_box;
	public string	silver_box;
	public string	gold_box;
	public int bonus_stage;
	public int hn_rate;
	public string	ex_title1;
	public int stype_1;
	public int val_1;
	public int t_val_1;
	public string	ex_title2;
	public int stype_2;
	public int val_2;
	public int t_val_2;
	public int rp_rate;
}
public class Cworld1List{
	public List<Cworld1>	list;
}
/// <summary>
/// Like Cmaterial_world, it has no id field and begins with world_id, world_type and event_id
/// instead.
/// </summary>
public class Cworld_master{
	public int world_id;
	public int	world_type;
	public int	event_id;
	public int	motif_id;
	public string	stage_asset_name;
	public string	res_path;
	public int	special_gimmick;
	public string	special_gimick_list_str;
	public int	is_set_fossile;
}
public class Cworld_masterList{
	public List<Cworld_master>	list;
}
/// <summary>
/// hardness also appears on Cstefc_motif1_1, but the two are separate types with nothing in this
/// file relating them.
/// </summary>
public class Cworldmotif1{
	public int id;
	public string	name;
	public int	hardness;
}
public class Cworldmotif1List{
	public List<Cworldmotif1>	list;
}
