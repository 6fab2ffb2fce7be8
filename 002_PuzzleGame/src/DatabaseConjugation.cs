/*
 * Declares plain data holders for tables of game settings. Each row class has only public fields,
 * and each companion class whose name ends in List wraps one List of those rows in a field named
 * list. No type here has a constructor, property or method, so nothing checks, converts or links
 * the values. Every rule about ranges, ids or references between tables must be kept by the code
 * that fills and reads these objects. Only System.Collections.Generic is imported, for List<T>,
 * and the types sit in the global namespace, so each name must be unique across the whole program.
 */
using System.Collections.Generic;

/// <summary>
/// The four start_chu row types (suffixes 6_1 through 9_1) declare the same four int fields, but
/// each is its own type. A List of one cannot hold rows of another, so code that handles several of
/// them needs a separate path per type or an explicit field-by-field copy into a common shape.
/// </summary>
public class Cblockgroup_start_chu_6_1 {
	public int id;
	public int Parameter1;
	public int Parameter2;
	/// <summary>
	/// Among the row types with numeric suffixes, only the start_chu types have rail. The
	/// j_blockgroup numbered types carry just id, Parameter1 and Parameter2, so code moved between
	/// the two families must drop or supply this field.
	/// </summary>
	public int rail;
}

/// <summary>
/// list is a reference field with no initializer, so a new wrapper holds null, not an empty List.
/// Callers must assign it, or test for null, before reading Count or looping, or a
/// NullReferenceException is thrown. The same holds for every List wrapper in this file.
/// </summary>
public class Cblockgroup_start_chu_6_1List {
	public List<Cblockgroup_start_chu_6_1> list;
}

public class Cblockgroup_start_chu_7_1 {
	public int id;
	public int Parameter1;
	public int Parameter2;
	public int rail;
}

public class Cblockgroup_start_chu_7_1List {
	public List<Cblockgroup_start_chu_7_1> list;
}

/// <summary>
/// The int fields start at 0 on a new object. A row whose Parameter1, Parameter2 or rail was never
/// filled in therefore cannot be told apart from one explicitly set to 0.
/// </summary>
public class Cblockgroup_start_chu_8_1 {
	public int id;
	public int Parameter1;
	public int Parameter2;
	public int rail;
}

public class Cblockgroup_start_chu_8_1List {
	public List<Cblockgroup_start_chu_8_1> list;
}

public class Cblockgroup_start_chu_9_1 {
	public int id;
	public int Parameter1;
	public int Parameter2;
	public int rail;
}

public class Cblockgroup_start_chu_9_1List {
	public List<Cblockgroup_start_chu_9_1> list;
}

/// <summary>
/// Cevent1 and Cevent2 declare the same seventeen fields in the same order. Code that treats both
/// alike must be kept in step whenever a field is added, renamed or reordered in either one.
/// </summary>
public class Cevent1 {
	public int id;
	/// <summary>
	/// stage is held as a string, not an int, and is null on a new object. Code that compares or
	/// parses it must handle null first. A string comparison is also sensitive to case and
	/// surrounding spaces.
	/// </summary>
	public string stage;
	/// <summary>
	/// scoreborder and getexp are 32-bit ints, holding -2147483648 to 2147483647. Adding them up in
	/// an unchecked context wraps past the top instead of failing, for example 2147483647 + 1 gives
	/// -2147483648.
	/// </summary>
	public int scoreborder;
	public int getexp;
	/// <summary>
	/// gachapstar1 to gachapstar3 are three separate fields, not an array, so readers cannot loop
	/// over them by index. Adding a fourth means a new field here and a change in every reader.
	/// </summary>
	public int gachapstar1;
	public int gachapstar2;
	public int gachapstar3;
	public string srare;
	public int rocketnumber;
	public int tuffyhint;
	public int difficulty;
	public int continue_count;
	/// <summary>
	/// box_ratio_id is an int, while bronz_box, silver_box and gold_box are strings. Nothing in
	/// this file ties box_ratio_id or those strings to a row of another table, so each link depends
	/// on matching values held elsewhere.
	/// </summary>
	public int box_ratio_id;
	public string bronz_box;
	public string silver_box;
	public string gold_box;
	/// <summary>
	/// bonus_stage is an int rather than a bool, so any value, including negatives, can be stored.
	/// 0 is what a new object holds.
	/// </summary>
	public int bonus_stage;
}

public class Cevent1List {
	public List<Cevent1> list;
}

/// <summary>
/// Field-for-field twin of Cevent1, declared as a separate type. A Cevent1 cannot be added to a
/// Cevent2List or passed where a Cevent2 is expected without copying each of the seventeen fields.
/// </summary>
public class Cevent2 {
	public int id;
	public string stage;
	public int scoreborder;
	public int getexp;
	public int gachapstar1;
	public int gachapstar2;
	public int gachapstar3;
	public string srare;
	public int rocketnumber;
	public int tuffyhint;
	public int difficulty;
	public int continue_count;
	public int box_ratio_id;
	public string bronz_box;
	public string silver_box;
	public string gold_box;
	public int bonus_stage;
}

public class Cevent2List {
	public List<Cevent2> list;
}

/// <summary>
/// The fourteen Cintelstage1_ types and the fifteen Cintelstage2_ types in this file share this id,
/// quiztype, quizgroup shape. They have no common base class or interface beyond object, so generic
/// handling needs reflection or copying into one type.
/// </summary>
public class Cintelstage1_10 {
	public int id;
	public int quiztype;
	/// <summary>
	/// quizgroup is a string, while quiztype is an int. A new row holds null here and 0 in
	/// quiztype.
	/// </summary>
	public string quizgroup;
}

public class Cintelstage1_10List {
	public List<Cintelstage1_10> list;
}

/// <summary>
/// Declarations follow ordinal name order, so Cintelstage1_10 through Cintelstage1_15 come before
/// Cintelstage1_2. Comparing the names character by character, '1' sorts before '2'. Look by full
/// suffix, not by position, when searching for a class.
/// </summary>
public class Cintelstage1_11 {
	public int id;
	public int quiztype;
	public string quizgroup;
}

public class Cintelstage1_11List {
	public List<Cintelstage1_11> list;
}

public class Cintelstage1_12 {
	public int id;
	public int quiztype;
	public string quizgroup;
}

public class Cintelstage1_12List {
	public List<Cintelstage1_12> list;
}

public class Cintelstage1_13 {
	public int id;
	public int quiztype;
	public string quizgroup;
}

public class Cintelstage1_13List {
	public List<Cintelstage1_13> list;
}

public class Cintelstage1_14 {
	public int id;
	public int quiztype;
	public string quizgroup;
}

public class Cintelstage1_14List {
	public List<Cintelstage1_14> list;
}

public class Cintelstage1_15 {
	public int id;
	public int quiztype;
	public string quizgroup;
}

public class Cintelstage1_15List {
	public List<Cintelstage1_15> list;
}

public class Cintelstage1_2 {
	public int id;
	public int quiztype;
	public string quizgroup;
}

public class Cintelstage1_2List {
	public List<Cintelstage1_2> list;
}

public class Cintelstage1_3 {
	public int id;
	public int quiztype;
	public string quizgroup;
}

public class Cintelstage1_3List {
	public List<Cintelstage1_3> list;
}

public class Cintelstage1_4 {
	public int id;
	public int quiztype;
	public string quizgroup;
}

public class Cintelstage1_4List {
	public List<Cintelstage1_4> list;
}

public class Cintelstage1_5 {
	public int id;
	public int quiztype;
	public string quizgroup;
}

public class Cintelstage1_5List {
	public List<Cintelstage1_5> list;
}

public class Cintelstage1_6 {
	public int id;
	public int quiztype;
	public string quizgroup;
}

public class Cintelstage1_6List {
	public List<Cintelstage1_6> list;
}

public class Cintelstage1_7 {
	public int id;
	public int quiztype;
	public string quizgroup;
}

public class Cintelstage1_7List {
	public List<Cintelstage1_7> list;
}

public class Cintelstage1_8 {
	public int id;
	public int quiztype;
	public string quizgroup;
}

public class Cintelstage1_8List {
	public List<Cintelstage1_8> list;
}

public class Cintelstage1_9 {
	public int id;
	public int quiztype;
	public string quizgroup;
}

public class Cintelstage1_9List {
	public List<Cintelstage1_9> list;
}

/// <summary>
/// Starts the second intelstage series, which has the same three fields. Declared with suffixes 1,
/// then 10 to 15, then 2 to 9, in the same ordinal order.
/// </summary>
public class Cintelstage2_1 {
	public int id;
	public int quiztype;
	public string quizgroup;
}

public class Cintelstage2_1List {
	public List<Cintelstage2_1> list;
}

public class Cintelstage2_10 {
	public int id;
	public int quiztype;
	public string quizgroup;
}

public class Cintelstage2_10List {
	public List<Cintelstage2_10> list;
}

public class Cintelstage2_11 {
	public int id;
	public int quiztype;
	public string quizgroup;
}

public class Cintelstage2_11List {
	public List<Cintelstage2_11> list;
}

public class Cintelstage2_12 {
	public int id;
	public int quiztype;
	public string quizgroup;
}

public class Cintelstage2_12List {
	public List<Cintelstage2_12> list;
}

public class Cintelstage2_13 {
	public int id;
	public int quiztype;
	public string quizgroup;
}

public class Cintelstage2_13List {
	public List<Cintelstage2_13> list;
}

public class Cintelstage2_14 {
	public int id;
	public int quiztype;
	public string quizgroup;
}

public class Cintelstage2_14List {
	public List<Cintelstage2_14> list;
}

public class Cintelstage2_15 {
	public int id;
	public int quiztype;
	public string quizgroup;
}

public class Cintelstage2_15List {
	public List<Cintelstage2_15> list;
}

public class Cintelstage2_2 {
	public int id;
	public int quiztype;
	public string quizgroup;
}

public class Cintelstage2_2List {
	public List<Cintelstage2_2> list;
}

public class Cintelstage2_3 {
	public int id;
	public int quiztype;
	public string quizgroup;
}

public class Cintelstage2_3List {
	public List<Cintelstage2_3> list;
}

public class Cintelstage2_4 {
	public int id;
	public int quiztype;
	public string quizgroup;
}

public class Cintelstage2_4List {
	public List<Cintelstage2_4> list;
}

public class Cintelstage2_5 {
	public int id;
	public int quiztype;
	public string quizgroup;
}

public class Cintelstage2_5List {
	public List<Cintelstage2_5> list;
}

public class Cintelstage2_6 {
	public int id;
	public int quiztype;
	public string quizgroup;
}

public class Cintelstage2_6List {
	public List<Cintelstage2_6> list;
}

public class Cintelstage2_7 {
	public int id;
	public int quiztype;
	public string quizgroup;
}

public class Cintelstage2_7List {
	public List<Cintelstage2_7> list;
}

public class Cintelstage2_8 {
	public int id;
	public int quiztype;
	public string quizgroup;
}

public class Cintelstage2_8List {
	public List<Cintelstage2_8> list;
}

public class Cintelstage2_9 {
	public int id;
	public int quiztype;
	public string quizgroup;
}

public class Cintelstage2_9List {
	public List<Cintelstage2_9> list;
}

/// <summary>
/// Shares its first eight fields with Cevent1, except that the string field is named intelstage
/// instead of stage. It has none of the difficulty, continue, box or bonus fields, so a copy from
/// an event row must skip those.
/// </summary>
public class Cintelworld2 {
	public int id;
	public string intelstage;
	public int scoreborder;
	public int getexp;
	public int gachapstar1;
	public int gachapstar2;
	public int gachapstar3;
	public string srare;
}

public class Cintelworld2List {
	public List<Cintelworld2> list;
}

/// <summary>
/// Cj_blockgroup_goal, Cj_blockgroup_normal and Cj_blockgroup_start each carry id, difficulty and
/// square. Their numbered types (goal_1 to goal_5, normal_1 to normal_10, start_1 to start_5) carry
/// Parameter1 and Parameter2 instead, so id is the only field a base type shares with its numbered
/// ones.
/// </summary>
public class Cj_blockgroup_goal {
	public int id;
	public int difficulty;
	/// <summary>
	/// square is kept as raw text and is null on a new object. Any parsing of its contents, and any
	/// handling of empty or malformed text, is left to the reader.
	/// </summary>
	public string square;
}

public class Cj_blockgroup_goalList {
	public List<Cj_blockgroup_goal> list;
}

/// <summary>
/// Same three-field shape as every other numbered j_blockgroup type. Nothing here requires id
/// values to be unique or ordered within list, so lookups by id must decide what to do with
/// duplicates or gaps.
/// </summary>
public class Cj_blockgroup_goal_1 {
	public int id;
	public int Parameter1;
	public int Parameter2;
}

public class Cj_blockgroup_goal_1List {
	public List<Cj_blockgroup_goal_1> list;
}

public class Cj_blockgroup_goal_2 {
	public int id;
	public int Parameter1;
	public int Parameter2;
}

public class Cj_blockgroup_goal_2List {
	public List<Cj_blockgroup_goal_2> list;
}

public class Cj_blockgroup_goal_3 {
	public int id;
	public int Parameter1;
	public int Parameter2;
}

public class Cj_blockgroup_goal_3List {
	public List<Cj_blockgroup_goal_3> list;
}

public class Cj_blockgroup_goal_4 {
	public int id;
	public int Parameter1;
	public int Parameter2;
}

public class Cj_blockgroup_goal_4List {
	public List<Cj_blockgroup_goal_4> list;
}

public class Cj_blockgroup_goal_5 {
	public int id;
	public int Parameter1;
	public int Parameter2;
}

public class Cj_blockgroup_goal_5List {
	public List<Cj_blockgroup_goal_5> list;
}

public class Cj_blockgroup_normal {
	public int id;
	public int difficulty;
	public string square;
}

public class Cj_blockgroup_normalList {
	public List<Cj_blockgroup_normal> list;
}

/// <summary>
/// The normal series runs from _1 to _10, with _10 declared between _1 and _2 because of ordinal
/// name order.
/// </summary>
public class Cj_blockgroup_normal_1 {
	public int id;
	public int Parameter1;
	public int Parameter2;
}

public class Cj_blockgroup_normal_1List {
	public List<Cj_blockgroup_normal_1> list;
}

public class Cj_blockgroup_normal_10 {
	public int id;
	public int Parameter1;
	public int Parameter2;
}

public class Cj_blockgroup_normal_10List {
	public List<Cj_blockgroup_normal_10> list;
}

public class Cj_blockgroup_normal_2 {
	public int id;
	public int Parameter1;
	public int Parameter2;
}

public class Cj_blockgroup_normal_2List {
	public List<Cj_blockgroup_normal_2> list;
}

public class Cj_blockgroup_normal_3 {
	public int id;
	public int Parameter1;
	public int Parameter2;
}

public class Cj_blockgroup_normal_3List {
	public List<Cj_blockgroup_normal_3> list;
}

public class Cj_blockgroup_normal_4 {
	public int id;
	public int Parameter1;
	public int Parameter2;
}

public class Cj_blockgroup_normal_4List {
	public List<Cj_blockgroup_normal_4> list;
}

public class Cj_blockgroup_normal_5 {
	public int id;
	public int Parameter1;
	public int Parameter2;
}

public class Cj_blockgroup_normal_5List {
	public List<Cj_blockgroup_normal_5> list;
}

public class Cj_blockgroup_normal_6 {
	public int id;
	public int Parameter1;
	public int Parameter2;
}

public class Cj_blockgroup_normal_6List {
	public List<Cj_blockgroup_normal_6> list;
}

public class Cj_blockgroup_normal_7 {
	public int id;
	public int Parameter1;
	public int Parameter2;
}

public class Cj_blockgroup_normal_7List {
	public List<Cj_blockgroup_normal_7> list;
}

public class Cj_blockgroup_normal_8 {
	public int id;
	public int Parameter1;
	public int Parameter2;
}

public class Cj_blockgroup_normal_8List {
	public List<Cj_blockgroup_normal_8> list;
}

public class Cj_blockgroup_normal_9 {
	public int id;
	public int Parameter1;
	public int Parameter2;
}

public class Cj_blockgroup_normal_9List {
	public List<Cj_blockgroup_normal_9> list;
}

/// <summary>
/// Same id, difficulty, square shape as Cj_blockgroup_goal and Cj_blockgroup_normal. difficulty is
/// an unbounded int, so any allowed range must be checked by the code that reads it.
/// </summary>
public class Cj_blockgroup_start {
	public int id;
	public int difficulty;
	public string square;
}

public class Cj_blockgroup_startList {
	public List<Cj_blockgroup_start> list;
}

public class Cj_blockgroup_start_1 {
	public int id;
	public int Parameter1;
	public int Parameter2;
}

public class Cj_blockgroup_start_1List {
	public List<Cj_blockgroup_start_1> list;
}

public class Cj_blockgroup_start_2 {
	public int id;
	public int Parameter1;
	public int Parameter2;
}

public class Cj_blockgroup_start_2List {
	public List<Cj_blockgroup_start_2> list;
}

public class Cj_blockgroup_start_3 {
	public int id;
	public int Parameter1;
	public int Parameter2;
}

public class Cj_blockgroup_start_3List {
	public List<Cj_blockgroup_start_3> list;
}

public class Cj_blockgroup_start_4 {
	public int id;
	public int Parameter1;
	public int Parameter2;
}

public class Cj_blockgroup_start_4List {
	public List<Cj_blockgroup_start_4> list;
}

public class Cj_blockgroup_start_5 {
	public int id;
	public int Parameter1;
	public int Parameter2;
}

public class Cj_blockgroup_start_5List {
	public List<Cj_blockgroup_start_5> list;
}

/// <summary>
/// Cns_gold and Cns_silver have no id field. Each row is only an int array, so rows are told apart
/// solely by their index in list, and reordering list changes which row a given index reaches.
/// </summary>
public class Cns_gold {
	/// <summary>
	/// table has no fixed length and is null until assigned. Readers must check for null and
	/// compare an index with Length before reading, since an index of Length or more throws
	/// IndexOutOfRangeException.
	/// </summary>
	public int[] table;
}

public class Cns_goldList {
	public List<Cns_gold> list;
}

public class Cns_silver {
	public int[] table;
}

public class Cns_silverList {
	public List<Cns_silver> list;
}

/// <summary>
/// The thirty-one Cperiod10_ types in this file all have these seven int fields in this order:
/// suffixes 10_1 through 10_5, then the same for 11 to 15, and 1_1.
/// </summary>
public class Cperiod10_10_1 {
	public int id;
	public int blockgroup;
	/// <summary>
	/// Nothing here keeps difficultymin at or below difficultymax. With min 5 and max 3, a reader
	/// that picks values from min to max inclusive finds none, so that case must be handled or
	/// rejected where the rows are used.
	/// </summary>
	public int difficultymin;
	public int difficultymax;
	/// <summary>
	/// blockgroupsiz and fix both default to 0, so an unset value looks the same as an explicit 0.
	/// A reader that divides by blockgroupsiz must guard against 0 or get a DivideByZeroException.
	/// </summary>
	public int blockgroupsiz;
	public int fix;
	/// <summary>
	/// rallspeed is an int, so this type stores whole numbers only. A fractional value has to be
	/// scaled or rounded before it is stored here.
	/// </summary>
	public int rallspeed;
}

/// <summary>
/// Like every wrapper here, list starts null and may hold any number of rows, including none.
/// Readers must decide what an empty list means instead of assuming a first element exists.
/// </summary>
public class Cperiod10_10_1List {
	public List<Cperiod10_10_1> list;
}

public class Cperiod10_10_2 {
	public int id;
	public int blockgroup;
	public int difficultymin;
	public int difficultymax;
	public int blockgroupsiz;
	public int fix;
	public int rallspeed;
}

public class Cperiod10_10_2List {
	public List<Cperiod10_10_2> list;
}

public class Cperiod10_10_3 {
	public int id;
	public int blockgroup;
	public int difficultymin;
	public int difficultymax;
	public int blockgroupsiz;
	public int fix;
	public int rallspeed;
}

public class Cperiod10_10_3List {
	public List<Cperiod10_10_3> list;
}

public class Cperiod10_10_4 {
	public int id;
	public int blockgroup;
	public int difficultymin;
	public int difficultymax;
	public int blockgroupsiz;
	public int fix;
	public int rallspeed;
}

public class Cperiod10_10_4List {
	public List<Cperiod10_10_4> list;
}

public class Cperiod10_10_5 {
	public int id;
	public int blockgroup;
	public int difficultymin;
	public int difficultymax;
	public int blockgroupsiz;
	public int fix;
	public int rallspeed;
}

public class Cperiod10_10_5List {
	public List<Cperiod10_10_5> list;
}

/// <summary>
/// Repeats the Cperiod10_10_ shape. No field records which series a row came from, so once rows
/// from several period types are copied into one collection, their origin is lost unless it is
/// stored alongside.
/// </summary>
public class Cperiod10_11_1 {
	public int id;
	public int blockgroup;
	public int difficultymin;
	public int difficultymax;
	public int blockgroupsiz;
	public int fix;
	public int rallspeed;
}

public class Cperiod10_11_1List {
	public List<Cperiod10_11_1> list;
}

public class Cperiod10_11_2 {
	public int id;
	public int blockgroup;
	public int difficultymin;
	public int difficultymax;
	public int blockgroupsiz;
	public int fix;
	public int rallspeed;
}

public class Cperiod10_11_2List {
	public List<Cperiod10_11_2> list;
}

public class Cperiod10_11_3 {
	public int id;
	public int blockgroup;
	public int difficultymin;
	public int difficultymax;
	public int blockgroupsiz;
	public int fix;
	public int rallspeed;
}

public class Cperiod10_11_3List {
	public List<Cperiod10_11_3> list;
}

public class Cperiod10_11_4 {
	public int id;
	public int blockgroup;
	public int difficultymin;
	public int difficultymax;
	public int blockgroupsiz;
	public int fix;
	public int rallspeed;
}

public class Cperiod10_11_4List {
	public List<Cperiod10_11_4> list;
}

public class Cperiod10_11_5 {
	public int id;
	public int blockgroup;
	public int difficultymin;
	public int difficultymax;
	public int blockgroupsiz;
	public int fix;
	public int rallspeed;
}

public class Cperiod10_11_5List {
	public List<Cperiod10_11_5> list;
}

/// <summary>
/// Each period type is distinct, so a method that reads one series must take that exact wrapper
/// type. Passing a Cperiod10_12_1List where a Cperiod10_11_1List is expected does not compile.
/// </summary>
public class Cperiod10_12_1 {
	public int id;
	public int blockgroup;
	public int difficultymin;
	public int difficultymax;
	public int blockgroupsiz;
	public int fix;
	public int rallspeed;
}

public class Cperiod10_12_1List {
	public List<Cperiod10_12_1> list;
}

public class Cperiod10_12_2 {
	public int id;
	public int blockgroup;
	public int difficultymin;
	public int difficultymax;
	public int blockgroupsiz;
	public int fix;
	public int rallspeed;
}

public class Cperiod10_12_2List {
	public List<Cperiod10_12_2> list;
}

public class Cperiod10_12_3 {
	public int id;
	public int blockgroup;
	public int difficultymin;
	public int difficultymax;
	public int blockgroupsiz;
	public int fix;
	public int rallspeed;
}

public class Cperiod10_12_3List {
	public List<Cperiod10_12_3> list;
}

public class Cperiod10_12_4 {
	public int id;
	public int blockgroup;
	public int difficultymin;
	public int difficultymax;
	public int blockgroupsiz;
	public int fix;
	public int rallspeed;
}

public class Cperiod10_12_4List {
	public List<Cperiod10_12_4> list;
}

public class Cperiod10_12_5 {
	public int id;
	public int blockgroup;
	public int difficultymin;
	public int difficultymax;
	public int blockgroupsiz;
	public int fix;
	public int rallspeed;
}

public class Cperiod10_12_5List {
	public List<Cperiod10_12_5> list;
}

/// <summary>
/// Same seven fields again. Because the field order matches across series, a copy routine written
/// for one period type can be reused for another by changing only the type names.
/// </summary>
public class Cperiod10_13_1 {
	public int id;
	public int blockgroup;
	public int difficultymin;
	public int difficultymax;
	public int blockgroupsiz;
	public int fix;
	public int rallspeed;
}

public class Cperiod10_13_1List {
	public List<Cperiod10_13_1> list;
}

public class Cperiod10_13_2 {
	public int id;
	public int blockgroup;
	public int difficultymin;
	public int difficultymax;
	public int blockgroupsiz;
	public int fix;
	public int rallspeed;
}

public class Cperiod10_13_2List {
	public List<Cperiod10_13_2> list;
}

public class Cperiod10_13_3 {
	public int id;
	public int blockgroup;
	public int difficultymin;
	public int difficultymax;
	public int blockgroupsiz;
	public int fix;
	public int rallspeed;
}

public class Cperiod10_13_3List {
	public List<Cperiod10_13_3> list;
}

public class Cperiod10_13_4 {
	public int id;
	public int blockgroup;
	public int difficultymin;
	public int difficultymax;
	public int blockgroupsiz;
	public int fix;
	public int rallspeed;
}

public class Cperiod10_13_4List {
	public List<Cperiod10_13_4> list;
}

public class Cperiod10_13_5 {
	public int id;
	public int blockgroup;
	public int difficultymin;
	public int difficultymax;
	public int blockgroupsiz;
	public int fix;
	public int rallspeed;
}

public class Cperiod10_13_5List {
	public List<Cperiod10_13_5> list;
}

/// <summary>
/// The five types in each series share one prefix and differ only in the last number, 1 to 5. The
/// number appears only in the type name, not in any field value.
/// </summary>
public class Cperiod10_14_1 {
	public int id;
	public int blockgroup;
	public int difficultymin;
	public int difficultymax;
	public int blockgroupsiz;
	public int fix;
	public int rallspeed;
}

public class Cperiod10_14_1List {
	public List<Cperiod10_14_1> list;
}

public class Cperiod10_14_2 {
	public int id;
	public int blockgroup;
	public int difficultymin;
	public int difficultymax;
	public int blockgroupsiz;
	public int fix;
	public int rallspeed;
}

public class Cperiod10_14_2List {
	public List<Cperiod10_14_2> list;
}

public class Cperiod10_14_3 {
	public int id;
	public int blockgroup;
	public int difficultymin;
	public int difficultymax;
	public int blockgroupsiz;
	public int fix;
	public int rallspeed;
}

public class Cperiod10_14_3List {
	public List<Cperiod10_14_3> list;
}

public class Cperiod10_14_4 {
	public int id;
	public int blockgroup;
	public int difficultymin;
	public int difficultymax;
	public int blockgroupsiz;
	public int fix;
	public int rallspeed;
}

public class Cperiod10_14_4List {
	public List<Cperiod10_14_4> list;
}

public class Cperiod10_14_5 {
	public int id;
	public int blockgroup;
	public int difficultymin;
	public int difficultymax;
	public int blockgroupsiz;
	public int fix;
	public int rallspeed;
}

public class Cperiod10_14_5List {
	public List<Cperiod10_14_5> list;
}

/// <summary>
/// Last numbered series of the 10_1x group. Its five types follow the same shape and the same
/// null-list rule as the series above.
/// </summary>
public class Cperiod10_15_1 {
	public int id;
	public int blockgroup;
	public int difficultymin;
	public int difficultymax;
	public int blockgroupsiz;
	public int fix;
	public int rallspeed;
}

public class Cperiod10_15_1List {
	public List<Cperiod10_15_1> list;
}

public class Cperiod10_15_2 {
	public int id;
	public int blockgroup;
	public int difficultymin;
	public int difficultymax;
	public int blockgroupsiz;
	public int fix;
	public int rallspeed;
}

public class Cperiod10_15_2List {
	public List<Cperiod10_15_2> list;
}

public class Cperiod10_15_3 {
	public int id;
	public int blockgroup;
	public int difficultymin;
	public int difficultymax;
	public int blockgroupsiz;
	public int fix;
	public int rallspeed;
}

public class Cperiod10_15_3List {
	public List<Cperiod10_15_3> list;
}

public class Cperiod10_15_4 {
	public int id;
	public int blockgroup;
	public int difficultymin;
	public int difficultymax;
	public int blockgroupsiz;
	public int fix;
	public int rallspeed;
}

public class Cperiod10_15_4List {
	public List<Cperiod10_15_4> list;
}

public class Cperiod10_15_5 {
	public int id;
	public int blockgroup;
	public int difficultymin;
	public int difficultymax;
	public int blockgroupsiz;
	public int fix;
	public int rallspeed;
}

public class Cperiod10_15_5List {
	public List<Cperiod10_15_5> list;
}

/// <summary>
/// Declared after Cperiod10_15_5 because of ordinal order. Comparing Cperiod10_1_1 with
/// Cperiod10_15_5, the first difference is '_' against '5', and '_' has the higher character code,
/// so 10_1_1 sorts last.
/// </summary>
public class Cperiod10_1_1 {
	public int id;
	public int blockgroup;
	public int difficultymin;
	public int difficultymax;
	public int blockgroupsiz;
	public int fix;
	public int rallspeed;
}

/// <summary>
/// Final wrapper in the file. Like the others, its list must be assigned before any row is read.
/// </summary>
public class Cperiod10_1_1List {
	public List<Cperiod10_1_1> list;
}
