/*
 * Declares pairs of data-only types and no methods, so nothing here reads, checks or changes the
 * data: each record class holds seven public int fields (id, blockgroup, difficultymin,
 * difficultymax, blockgroupsiz, fix, rallspeed), and each matching List class wraps a List of that
 * record. Every record and wrapper is marked Serializable, and their public fields are the whole
 * of their state. All record types have the same shape but are distinct classes with no shared
 * base class or interface. Any rule on the values, such as unique ids or min not above max, is
 * left to the code that fills or reads these lists.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// [Serializable()] with empty parentheses means the same as [Serializable]; the attribute is not
/// inherited, so a class derived from one of these records would need its own mark to be
/// serialized.
/// </summary>
[Serializable()]
public class Cperiod5_15_5
{
	/// <summary>
	/// Nothing here keeps id unique within a list: with two rows both holding id 4, List.Find with
	/// a predicate on id returns the first one in list order and never the second.
	/// </summary>
	public int id;
	public int blockgroup;
	/// <summary>
	/// difficultymin and difficultymax are not checked against each other, so a row may hold min 7
	/// and max 3; a test like value &gt;= difficultymin &amp;&amp; value &lt;= difficultymax then
	/// matches no value at all.
	/// </summary>
	public int difficultymin;
	public int difficultymax;
	/// <summary>
	/// blockgroupsiz has no bounds; zero and negative values are stored as given, so guarding them
	/// before using the value as a count or size is left to the reader.
	/// </summary>
	public int blockgroupsiz;
	/// <summary>
	/// fix is a plain int with no range check, so every value placed in it is kept unchanged.
	/// </summary>
	public int fix;
	/// <summary>
	/// Like the other fields, rallspeed spans the int range −2,147,483,648 to 2,147,483,647; adding
	/// two large values in an unchecked context wraps around to a negative number.
	/// </summary>
	public int rallspeed;
}
/// <summary>
/// Each record type gets a wrapper class whose only member is a list of that type, so a whole table
/// of rows can be handled as one serializable object.
/// </summary>
[Serializable()]
public class Cperiod5_15_5List
{
	/// <summary>
	/// list is null until something assigns it, so a foreach over it, or reading list.Count, throws
	/// NullReferenceException when it was never set; an empty list instead means zero rows.
	/// </summary>
	public List<Cperiod5_15_5> list;
}

/// <summary>
/// Cperiod5_1_1 has the same seven fields as Cperiod5_15_5 but is a separate class, so the compiler
/// rejects adding one to the other's list; moving a row means copying each field.
/// </summary>
[Serializable()]
public class Cperiod5_1_1
{
	/// <summary>
	/// A row created with new has all seven fields at 0, which cannot be told apart from a row
	/// whose values really are 0.
	/// </summary>
	public int id;
	public int blockgroup;
	public int difficultymin;
	public int difficultymax;
	public int blockgroupsiz;
	public int fix;
	public int rallspeed;
}
[Serializable()]
public class Cperiod5_1_1List
{
	/// <summary>
	/// These classes don't override Equals, so List.Contains and IndexOf compare references; a
	/// fresh row holding the same seven values as a listed row is not found.
	/// </summary>
	public List<Cperiod5_1_1> list;
}

/// <summary>
/// The declarations follow string order of their names, which is why Cperiod5_15_5 comes before
/// Cperiod5_1_1 and Cperiod6_10_1 before Cperiod6_1_1; look types up by name, not by numeric
/// position.
/// </summary>
[Serializable()]
public class Cperiod5_1_2
{
	public int id;
	public int blockgroup;
	public int difficultymin;
	public int difficultymax;
	public int blockgroupsiz;
	public int fix;
	public int rallspeed;
}
[Serializable()]
public class Cperiod5_1_2List
{
	/// <summary>
	/// An index outside 0 to Count − 1 throws ArgumentOutOfRangeException: with three rows, list[2]
	/// returns the last row while list[3] fails.
	/// </summary>
	public List<Cperiod5_1_2> list;
}

[Serializable()]
public class Cperiod5_2_1
{
	/// <summary>
	/// Rows are reference types, so the same Cperiod5_2_1 object can sit in two lists at once, and
	/// a change made to its fields through one list shows through the other.
	/// </summary>
	public int id;
	public int blockgroup;
	public int difficultymin;
	public int difficultymax;
	public int blockgroupsiz;
	public int fix;
	public int rallspeed;
}
[Serializable()]
public class Cperiod5_2_1List
{
	/// <summary>
	/// List&lt;T&gt; holds null for these class types; a loop that reads row.id on every entry
	/// throws NullReferenceException at the first null row.
	/// </summary>
	public List<Cperiod5_2_1> list;
}

[Serializable()]
public class Cperiod5_2_2
{
	/// <summary>
	/// Public fields can be written by any code holding a row, so a value changed after the list is
	/// filled is what every later reader sees.
	/// </summary>
	public int id;
	public int blockgroup;
	public int difficultymin;
	public int difficultymax;
	public int blockgroupsiz;
	public int fix;
	public int rallspeed;
}
[Serializable()]
public class Cperiod5_2_2List
{
	/// <summary>
	/// List.Sort() with no comparer throws InvalidOperationException here, because the record types
	/// don't implement IComparable; pass a Comparison such as (a, b) =&gt; a.id.CompareTo(b.id).
	/// </summary>
	public List<Cperiod5_2_2> list;
}

[Serializable()]
public class Cperiod5_2_3
{
	/// <summary>
	/// id is a signed int, so zero and negative ids are accepted; 0 is also what a row holds when
	/// id was never assigned.
	/// </summary>
	public int id;
	public int blockgroup;
	public int difficultymin;
	public int difficultymax;
	public int blockgroupsiz;
	public int fix;
	public int rallspeed;
}
[Serializable()]
public class Cperiod5_2_3List
{
	/// <summary>
	/// The wrapper has no constructor, so list starts null after new Cperiod5_2_3List(); code
	/// building one by hand has to assign a new List before calling Add.
	/// </summary>
	public List<Cperiod5_2_3> list;
}

[Serializable()]
public class Cperiod5_3_1
{
	public int id;
	public int blockgroup;
	public int difficultymin;
	public int difficultymax;
	public int blockgroupsiz;
	public int fix;
	public int rallspeed;
}
[Serializable()]
public class Cperiod5_3_1List
{
	/// <summary>
	/// Null and empty are separate states: Count 0 means a list exists with no rows, while null
	/// means list was never set, and code reading these wrappers has to handle both.
	/// </summary>
	public List<Cperiod5_3_1> list;
}

[Serializable()]
public class Cperiod5_3_2
{
	/// <summary>
	/// Compare difficultymin with CompareTo rather than subtraction: a.difficultymin −
	/// b.difficultymin overflows when the values are far apart, such as int.MaxValue and −1, and
	/// gives the wrong sign.
	/// </summary>
	public int id;
	public int blockgroup;
	public int difficultymin;
	public int difficultymax;
	public int blockgroupsiz;
	public int fix;
	public int rallspeed;
}
[Serializable()]
public class Cperiod5_3_2List
{
	public List<Cperiod5_3_2> list;
}

[Serializable()]
public class Cperiod5_3_3
{
	public int id;
	public int blockgroup;
	public int difficultymin;
	public int difficultymax;
	public int blockgroupsiz;
	public int fix;
	public int rallspeed;
}
[Serializable()]
public class Cperiod5_3_3List
{
	public List<Cperiod5_3_3> list;
}

[Serializable()]
public class Cperiod5_4_1
{
	/// <summary>
	/// List.Sort is unstable, so two rows with equal keys, for example the same blockgroup, may
	/// swap places after sorting; add id as a second key when order matters.
	/// </summary>
	public int id;
	public int blockgroup;
	public int difficultymin;
	public int difficultymax;
	public int blockgroupsiz;
	public int fix;
	public int rallspeed;
}
[Serializable()]
public class Cperiod5_4_1List
{
	public List<Cperiod5_4_1> list;
}

[Serializable()]
public class Cperiod5_4_2
{
	public int id;
	public int blockgroup;
	public int difficultymin;
	public int difficultymax;
	public int blockgroupsiz;
	public int fix;
	public int rallspeed;
}
[Serializable()]
public class Cperiod5_4_2List
{
	/// <summary>
	/// Removing rows inside a foreach over list throws InvalidOperationException once the loop
	/// moves on; RemoveAll with a predicate or a backward for loop avoids that.
	/// </summary>
	public List<Cperiod5_4_2> list;
}

[Serializable()]
public class Cperiod5_4_3
{
	public int id;
	public int blockgroup;
	public int difficultymin;
	public int difficultymax;
	public int blockgroupsiz;
	public int fix;
	public int rallspeed;
}
[Serializable()]
public class Cperiod5_4_3List
{
	public List<Cperiod5_4_3> list;
}

[Serializable()]
public class Cperiod5_5_1
{
	/// <summary>
	/// List.Find returns null when no row matches, so reading a field of its result without a null
	/// check throws; FindIndex returns −1 in the same case.
	/// </summary>
	public int id;
	public int blockgroup;
	public int difficultymin;
	public int difficultymax;
	public int blockgroupsiz;
	public int fix;
	public int rallspeed;
}
[Serializable()]
public class Cperiod5_5_1List
{
	public List<Cperiod5_5_1> list;
}

[Serializable()]
public class Cperiod5_5_2
{
	public int id;
	public int blockgroup;
	public int difficultymin;
	public int difficultymax;
	public int blockgroupsiz;
	public int fix;
	public int rallspeed;
}
[Serializable()]
public class Cperiod5_5_2List
{
	/// <summary>
	/// new List&lt;Cperiod5_5_2&gt;(list) copies only references, so editing a row in the copy also
	/// edits the row seen through the original wrapper.
	/// </summary>
	public List<Cperiod5_5_2> list;
}

[Serializable()]
public class Cperiod5_5_3
{
	public int id;
	public int blockgroup;
	public int difficultymin;
	public int difficultymax;
	public int blockgroupsiz;
	public int fix;
	public int rallspeed;
}
[Serializable()]
public class Cperiod5_5_3List
{
	public List<Cperiod5_5_3> list;
}

[Serializable()]
public class Cperiod5_6_1
{
	/// <summary>
	/// Building a Dictionary keyed by id with Add throws ArgumentException on the second row
	/// sharing an id, while assigning through the indexer silently keeps the last such row.
	/// </summary>
	public int id;
	public int blockgroup;
	public int difficultymin;
	public int difficultymax;
	public int blockgroupsiz;
	public int fix;
	public int rallspeed;
}
[Serializable()]
public class Cperiod5_6_1List
{
	public List<Cperiod5_6_1> list;
}

[Serializable()]
public class Cperiod5_6_2
{
	public int id;
	public int blockgroup;
	public int difficultymin;
	public int difficultymax;
	public int blockgroupsiz;
	public int fix;
	public int rallspeed;
}
[Serializable()]
public class Cperiod5_6_2List
{
	public List<Cperiod5_6_2> list;
}

[Serializable()]
public class Cperiod5_6_3
{
	public int id;
	public int blockgroup;
	public int difficultymin;
	public int difficultymax;
	public int blockgroupsiz;
	public int fix;
	public int rallspeed;
}
[Serializable()]
public class Cperiod5_6_3List
{
	/// <summary>
	/// The same row object can be added twice, and Count then counts it twice; nothing in the
	/// wrapper rejects repeats.
	/// </summary>
	public List<Cperiod5_6_3> list;
}

[Serializable()]
public class Cperiod5_7_1
{
	public int id;
	public int blockgroup;
	public int difficultymin;
	public int difficultymax;
	public int blockgroupsiz;
	public int fix;
	public int rallspeed;
}
[Serializable()]
public class Cperiod5_7_1List
{
	public List<Cperiod5_7_1> list;
}

[Serializable()]
public class Cperiod5_7_2
{
	/// <summary>
	/// An inclusive range check differs from an exclusive one at the edge: with difficultymin 2 and
	/// difficultymax 5, value 5 passes value &lt;= difficultymax but fails value &lt;
	/// difficultymax.
	/// </summary>
	public int id;
	public int blockgroup;
	public int difficultymin;
	public int difficultymax;
	public int blockgroupsiz;
	public int fix;
	public int rallspeed;
}
[Serializable()]
public class Cperiod5_7_2List
{
	public List<Cperiod5_7_2> list;
}

[Serializable()]
public class Cperiod5_7_3
{
	public int id;
	public int blockgroup;
	public int difficultymin;
	public int difficultymax;
	public int blockgroupsiz;
	public int fix;
	public int rallspeed;
}
[Serializable()]
public class Cperiod5_7_3List
{
	/// <summary>
	/// Because the classes share no base type, one method cannot take List&lt;Cperiod5_7_3&gt; and
	/// List&lt;Cperiod5_7_2&gt; as the same parameter type; IEnumerable&lt;object&gt; accepts both
	/// through covariance.
	/// </summary>
	public List<Cperiod5_7_3> list;
}

[Serializable()]
public class Cperiod5_7_4
{
	public int id;
	public int blockgroup;
	public int difficultymin;
	public int difficultymax;
	public int blockgroupsiz;
	public int fix;
	public int rallspeed;
}
[Serializable()]
public class Cperiod5_7_4List
{
	public List<Cperiod5_7_4> list;
}

[Serializable()]
public class Cperiod5_8_1
{
	/// <summary>
	/// Reflection lookups of these fields are case-sensitive by default, so GetField("id") finds
	/// the field while GetField("Id") returns null.
	/// </summary>
	public int id;
	public int blockgroup;
	public int difficultymin;
	public int difficultymax;
	public int blockgroupsiz;
	public int fix;
	public int rallspeed;
}
[Serializable()]
public class Cperiod5_8_1List
{
	public List<Cperiod5_8_1> list;
}

[Serializable()]
public class Cperiod5_8_2
{
	public int id;
	public int blockgroup;
	public int difficultymin;
	public int difficultymax;
	public int blockgroupsiz;
	public int fix;
	public int rallspeed;
}
[Serializable()]
public class Cperiod5_8_2List
{
	/// <summary>
	/// Summing blockgroupsiz over many rows in an int can overflow; accumulating in a long keeps
	/// totals above int.MaxValue correct.
	/// </summary>
	public List<Cperiod5_8_2> list;
}

[Serializable()]
public class Cperiod5_8_3
{
	public int id;
	public int blockgroup;
	public int difficultymin;
	public int difficultymax;
	public int blockgroupsiz;
	public int fix;
	public int rallspeed;
}
[Serializable()]
public class Cperiod5_8_3List
{
	public List<Cperiod5_8_3> list;
}

[Serializable()]
public class Cperiod5_8_4
{
	public int id;
	public int blockgroup;
	public int difficultymin;
	public int difficultymax;
	public int blockgroupsiz;
	public int fix;
	public int rallspeed;
}
[Serializable()]
public class Cperiod5_8_4List
{
	public List<Cperiod5_8_4> list;
}

[Serializable()]
public class Cperiod5_9_1
{
	/// <summary>
	/// Integer division truncates toward zero: rallspeed 5 divided by 2 gives 2, and −5 divided by
	/// 2 gives −2.
	/// </summary>
	public int id;
	public int blockgroup;
	public int difficultymin;
	public int difficultymax;
	public int blockgroupsiz;
	public int fix;
	public int rallspeed;
}
[Serializable()]
public class Cperiod5_9_1List
{
	public List<Cperiod5_9_1> list;
}

[Serializable()]
public class Cperiod5_9_2
{
	public int id;
	public int blockgroup;
	public int difficultymin;
	public int difficultymax;
	public int blockgroupsiz;
	public int fix;
	public int rallspeed;
}
[Serializable()]
public class Cperiod5_9_2List
{
	/// <summary>
	/// Taking the midpoint as (difficultymin + difficultymax) / 2 overflows when both are near
	/// int.MaxValue; difficultymin + (difficultymax − difficultymin) / 2 avoids that when min is
	/// not above max.
	/// </summary>
	public List<Cperiod5_9_2> list;
}

[Serializable()]
public class Cperiod5_9_3
{
	public int id;
	public int blockgroup;
	public int difficultymin;
	public int difficultymax;
	public int blockgroupsiz;
	public int fix;
	public int rallspeed;
}
[Serializable()]
public class Cperiod5_9_3List
{
	public List<Cperiod5_9_3> list;
}

[Serializable()]
public class Cperiod5_9_4
{
	public int id;
	public int blockgroup;
	public int difficultymin;
	public int difficultymax;
	public int blockgroupsiz;
	public int fix;
	public int rallspeed;
}
[Serializable()]
public class Cperiod5_9_4List
{
	public List<Cperiod5_9_4> list;
}

[Serializable()]
public class Cperiod6_10_1
{
	/// <summary>
	/// Adding 1 to difficultymax when it already holds int.MaxValue wraps to int.MinValue in an
	/// unchecked context, turning an exclusive upper bound into the lowest possible value.
	/// </summary>
	public int id;
	public int blockgroup;
	public int difficultymin;
	public int difficultymax;
	public int blockgroupsiz;
	public int fix;
	public int rallspeed;
}
[Serializable()]
public class Cperiod6_10_1List
{
	public List<Cperiod6_10_1> list;
}

[Serializable()]
public class Cperiod6_10_2
{
	public int id;
	public int blockgroup;
	public int difficultymin;
	public int difficultymax;
	public int blockgroupsiz;
	public int fix;
	public int rallspeed;
}
[Serializable()]
public class Cperiod6_10_2List
{
	/// <summary>
	/// List.BinarySearch on id gives correct results only after the list is sorted with the same
	/// comparer; on an unsorted list it can miss a row that is present.
	/// </summary>
	public List<Cperiod6_10_2> list;
}

[Serializable()]
public class Cperiod6_10_3
{
	public int id;
	public int blockgroup;
	public int difficultymin;
	public int difficultymax;
	public int blockgroupsiz;
	public int fix;
	public int rallspeed;
}
[Serializable()]
public class Cperiod6_10_3List
{
	public List<Cperiod6_10_3> list;
}

[Serializable()]
public class Cperiod6_10_4
{
	public int id;
	public int blockgroup;
	public int difficultymin;
	public int difficultymax;
	public int blockgroupsiz;
	public int fix;
	public int rallspeed;
}
[Serializable()]
public class Cperiod6_10_4List
{
	public List<Cperiod6_10_4> list;
}

[Serializable()]
public class Cperiod6_11_1
{
	/// <summary>
	/// Clear() keeps the list object and sets Count to 0, so other holders of the same List see it
	/// empty too, while assigning null affects only this wrapper.
	/// </summary>
	public int id;
	public int blockgroup;
	public int difficultymin;
	public int difficultymax;
	public int blockgroupsiz;
	public int fix;
	public int rallspeed;
}
[Serializable()]
public class Cperiod6_11_1List
{
	public List<Cperiod6_11_1> list;
}

[Serializable()]
public class Cperiod6_11_2
{
	public int id;
	public int blockgroup;
	public int difficultymin;
	public int difficultymax;
	public int blockgroupsiz;
	public int fix;
	public int rallspeed;
}
[Serializable()]
public class Cperiod6_11_2List
{
	/// <summary>
	/// A Dictionary or HashSet keyed by these rows uses reference identity, so two separate rows
	/// with equal values count as different keys.
	/// </summary>
	public List<Cperiod6_11_2> list;
}

[Serializable()]
public class Cperiod6_11_3
{
	public int id;
	public int blockgroup;
	public int difficultymin;
	public int difficultymax;
	public int blockgroupsiz;
	public int fix;
	public int rallspeed;
}
[Serializable()]
public class Cperiod6_11_3List
{
	public List<Cperiod6_11_3> list;
}

[Serializable()]
public class Cperiod6_11_4
{
	public int id;
	public int blockgroup;
	public int difficultymin;
	public int difficultymax;
	public int blockgroupsiz;
	public int fix;
	public int rallspeed;
}
[Serializable()]
public class Cperiod6_11_4List
{
	public List<Cperiod6_11_4> list;
}

[Serializable()]
public class Cperiod6_11_5
{
	public int id;
	public int blockgroup;
	public int difficultymin;
	public int difficultymax;
	public int blockgroupsiz;
	public int fix;
	public int rallspeed;
}
[Serializable()]
public class Cperiod6_11_5List
{
	public List<Cperiod6_11_5> list;
}

[Serializable()]
public class Cperiod6_12_1
{
	/// <summary>
	/// Code that must handle every record type alike can only reach the seven fields through
	/// reflection or by mapping each type separately, since no interface declares them.
	/// </summary>
	public int id;
	public int blockgroup;
	public int difficultymin;
	public int difficultymax;
	public int blockgroupsiz;
	public int fix;
	public int rallspeed;
}
[Serializable()]
public class Cperiod6_12_1List
{
	public List<Cperiod6_12_1> list;
}

[Serializable()]
public class Cperiod6_12_2
{
	public int id;
	public int blockgroup;
	public int difficultymin;
	public int difficultymax;
	public int blockgroupsiz;
	public int fix;
	public int rallspeed;
}
[Serializable()]
public class Cperiod6_12_2List
{
	/// <summary>
	/// Filtering with list.Where(r =&gt; r.blockgroup == g) from System.Linq returns an empty
	/// sequence rather than null when no row matches.
	/// </summary>
	public List<Cperiod6_12_2> list;
}

[Serializable()]
public class Cperiod6_12_3
{
	public int id;
	public int blockgroup;
	public int difficultymin;
	public int difficultymax;
	public int blockgroupsiz;
	public int fix;
	public int rallspeed;
}
[Serializable()]
public class Cperiod6_12_3List
{
	public List<Cperiod6_12_3> list;
}

[Serializable()]
public class Cperiod6_12_4
{
	public int id;
	public int blockgroup;
	public int difficultymin;
	public int difficultymax;
	public int blockgroupsiz;
	public int fix;
	public int rallspeed;
}
[Serializable()]
public class Cperiod6_12_4List
{
	public List<Cperiod6_12_4> list;
}

[Serializable()]
public class Cperiod6_12_5
{
	public int id;
	public int blockgroup;
	public int difficultymin;
	public int difficultymax;
	public int blockgroupsiz;
	public int fix;
	public int rallspeed;
}
[Serializable()]
public class Cperiod6_12_5List
{
	public List<Cperiod6_12_5> list;
}

[Serializable()]
public class Cperiod6_13_1
{
	/// <summary>
	/// Reading Cperiod6_13_1 rows while another thread adds to the same List is not supported by
	/// List&lt;T&gt;, which takes no locks of its own.
	/// </summary>
	public int id;
	public int blockgroup;
	public int difficultymin;
	public int difficultymax;
	public int blockgroupsiz;
	public int fix;
	public int rallspeed;
}
[Serializable()]
public class Cperiod6_13_1List
{
	public List<Cperiod6_13_1> list;
}

[Serializable()]
public class Cperiod6_13_2
{
	public int id;
	public int blockgroup;
	public int difficultymin;
	public int difficultymax;
	public int blockgroupsiz;
	public int fix;
	public int rallspeed;
}
[Serializable()]
public class Cperiod6_13_2List
{
	/// <summary>
	/// Sorting by a field, then reading the first or last row, picks one row only; with several
	/// rows tied on that field, which tied row is first is not fixed.
	/// </summary>
	public List<Cperiod6_13_2> list;
}

[Serializable()]
public class Cperiod6_13_3
{
	public int id;
	public int blockgroup;
	public int difficultymin;
	public int difficultymax;
	public int blockgroupsiz;
	public int fix;
	public int rallspeed;
}
[Serializable()]
public class Cperiod6_13_3List
{
	public List<Cperiod6_13_3> list;
}

[Serializable()]
public class Cperiod6_13_4
{
	public int id;
	public int blockgroup;
	public int difficultymin;
	public int difficultymax;
	public int blockgroupsiz;
	public int fix;
	public int rallspeed;
}
[Serializable()]
public class Cperiod6_13_4List
{
	public List<Cperiod6_13_4> list;
}

[Serializable()]
public class Cperiod6_13_5
{
	public int id;
	public int blockgroup;
	public int difficultymin;
	public int difficultymax;
	public int blockgroupsiz;
	public int fix;
	public int rallspeed;
}
[Serializable()]
public class Cperiod6_13_5List
{
	public List<Cperiod6_13_5> list;
}

[Serializable()]
public class Cperiod6_14_1
{
	/// <summary>
	/// Equal difficultymin and difficultymax, for example both 4, form a one-value range that an
	/// inclusive test matches only at 4.
	/// </summary>
	public int id;
	public int blockgroup;
	public int difficultymin;
	public int difficultymax;
	public int blockgroupsiz;
	public int fix;
	public int rallspeed;
}
[Serializable()]
public class Cperiod6_14_1List
{
	public List<Cperiod6_14_1> list;
}

[Serializable()]
public class Cperiod6_14_2
{
	public int id;
	public int blockgroup;
	public int difficultymin;
	public int difficultymax;
	public int blockgroupsiz;
	public int fix;
	public int rallspeed;
}
[Serializable()]
public class Cperiod6_14_2List
{
	/// <summary>
	/// A List's Capacity can exceed its Count; only indexes below Count are valid, whatever the
	/// capacity.
	/// </summary>
	public List<Cperiod6_14_2> list;
}

[Serializable()]
public class Cperiod6_14_3
{
	public int id;
	public int blockgroup;
	public int difficultymin;
	public int difficultymax;
	public int blockgroupsiz;
	public int fix;
	public int rallspeed;
}
[Serializable()]
public class Cperiod6_14_3List
{
	public List<Cperiod6_14_3> list;
}

[Serializable()]
public class Cperiod6_14_4
{
	public int id;
	public int blockgroup;
	public int difficultymin;
	public int difficultymax;
	public int blockgroupsiz;
	public int fix;
	public int rallspeed;
}
[Serializable()]
public class Cperiod6_14_4List
{
	public List<Cperiod6_14_4> list;
}

[Serializable()]
public class Cperiod6_14_5
{
	public int id;
	public int blockgroup;
	public int difficultymin;
	public int difficultymax;
	public int blockgroupsiz;
	public int fix;
	public int rallspeed;
}
[Serializable()]
public class Cperiod6_14_5List
{
	public List<Cperiod6_14_5> list;
}

[Serializable()]
public class Cperiod6_15_1
{
	/// <summary>
	/// Renaming a field in one record type leaves the other types unchanged, so the seven-field
	/// shape shared across types is kept only by hand.
	/// </summary>
	public int id;
	public int blockgroup;
	public int difficultymin;
	public int difficultymax;
	public int blockgroupsiz;
	public int fix;
	public int rallspeed;
}
[Serializable()]
public class Cperiod6_15_1List
{
	public List<Cperiod6_15_1> list;
}

[Serializable()]
public class Cperiod6_15_2
{
	public int id;
	public int blockgroup;
	public int difficultymin;
	public int difficultymax;
	public int blockgroupsiz;
	public int fix;
	public int rallspeed;
}
[Serializable()]
public class Cperiod6_15_2List
{
	/// <summary>
	/// Sorting a list in place reorders it for every holder of that List object, not just the
	/// caller doing the sort.
	/// </summary>
	public List<Cperiod6_15_2> list;
}

[Serializable()]
public class Cperiod6_15_3
{
	public int id;
	public int blockgroup;
	public int difficultymin;
	public int difficultymax;
	public int blockgroupsiz;
	public int fix;
	public int rallspeed;
}
[Serializable()]
public class Cperiod6_15_3List
{
	public List<Cperiod6_15_3> list;
}

[Serializable()]
public class Cperiod6_15_4
{
	public int id;
	public int blockgroup;
	public int difficultymin;
	public int difficultymax;
	public int blockgroupsiz;
	public int fix;
	public int rallspeed;
}
[Serializable()]
public class Cperiod6_15_4List
{
	public List<Cperiod6_15_4> list;
}

[Serializable()]
public class Cperiod6_15_5
{
	public int id;
	public int blockgroup;
	public int difficultymin;
	public int difficultymax;
	public int blockgroupsiz;
	public int fix;
	public int rallspeed;
}
[Serializable()]
public class Cperiod6_15_5List
{
	public List<Cperiod6_15_5> list;
}

[Serializable()]
public class Cperiod6_1_1
{
	/// <summary>
	/// Cperiod6_1_1 sits after the Cperiod6_15 types because of string order of names, not numeric
	/// order of the middle number.
	/// </summary>
	public int id;
	public int blockgroup;
	public int difficultymin;
	public int difficultymax;
	public int blockgroupsiz;
	public int fix;
	public int rallspeed;
}
[Serializable()]
public class Cperiod6_1_1List
{
	public List<Cperiod6_1_1> list;
}

[Serializable()]
public class Cperiod6_1_2
{
	public int id;
	public int blockgroup;
	public int difficultymin;
	public int difficultymax;
	public int blockgroupsiz;
	public int fix;
	public int rallspeed;
}
[Serializable()]
public class Cperiod6_1_2List
{
	/// <summary>
	/// list.Exists with a predicate returns false on an empty list, and throws
	/// NullReferenceException if list is null.
	/// </summary>
	public List<Cperiod6_1_2> list;
}

[Serializable()]
public class Cperiod6_1_3
{
	public int id;
	public int blockgroup;
	public int difficultymin;
	public int difficultymax;
	public int blockgroupsiz;
	public int fix;
	public int rallspeed;
}
[Serializable()]
public class Cperiod6_1_3List
{
	public List<Cperiod6_1_3> list;
}

[Serializable()]
public class Cperiod6_2_1
{
	/// <summary>
	/// ToArray copies the references into a new array; later Add or Remove on list does not change
	/// the array, but field edits on shared rows do.
	/// </summary>
	public int id;
	public int blockgroup;
	public int difficultymin;
	public int difficultymax;
	public int blockgroupsiz;
	public int fix;
	public int rallspeed;
}
[Serializable()]
public class Cperiod6_2_1List
{
	public List<Cperiod6_2_1> list;
}

[Serializable()]
public class Cperiod6_2_2
{
	public int id;
	public int blockgroup;
	public int difficultymin;
	public int difficultymax;
	public int blockgroupsiz;
	public int fix;
	public int rallspeed;
}
[Serializable()]
public class Cperiod6_2_2List
{
	/// <summary>
	/// A negative blockgroupsiz used as a List capacity or array length throws
	/// ArgumentOutOfRangeException or OverflowException, depending on the call receiving it.
	/// </summary>
	public List<Cperiod6_2_2> list;
}

[Serializable()]
public class Cperiod6_2_3
{
	public int id;
	public int blockgroup;
	public int difficultymin;
	public int difficultymax;
	public int blockgroupsiz;
	public int fix;
	public int rallspeed;
}
[Serializable()]
public class Cperiod6_2_3List
{
	public List<Cperiod6_2_3> list;
}

[Serializable()]
public class Cperiod6_3_1
{
	/// <summary>
	/// Comparing fix between rows is a plain int comparison; nothing here groups or orders rows by
	/// it.
	/// </summary>
	public int id;
	public int blockgroup;
	public int difficultymin;
	public int difficultymax;
	public int blockgroupsiz;
	public int fix;
	public int rallspeed;
}
[Serializable()]
public class Cperiod6_3_1List
{
	public List<Cperiod6_3_1> list;
}

[Serializable()]
public class Cperiod6_3_2
{
	public int id;
	public int blockgroup;
	public int difficultymin;
	public int difficultymax;
	public int blockgroupsiz;
	public int fix;
	public int rallspeed;
}
[Serializable()]
public class Cperiod6_3_2List
{
	/// <summary>
	/// Insert at an index equal to Count appends at the end; an index above Count throws
	/// ArgumentOutOfRangeException.
	/// </summary>
	public List<Cperiod6_3_2> list;
}

[Serializable()]
public class Cperiod6_3_3
{
	public int id;
	public int blockgroup;
	public int difficultymin;
	public int difficultymax;
	public int blockgroupsiz;
	public int fix;
	public int rallspeed;
}
[Serializable()]
public class Cperiod6_3_3List
{
	public List<Cperiod6_3_3> list;
}

[Serializable()]
public class Cperiod6_4_1
{
	/// <summary>
	/// Min and Max from System.Linq over an empty sequence of ints throw InvalidOperationException,
	/// so an empty list needs a check before taking the highest difficultymax.
	/// </summary>
	public int id;
	public int blockgroup;
	public int difficultymin;
	public int difficultymax;
	public int blockgroupsiz;
	public int fix;
	public int rallspeed;
}
[Serializable()]
public class Cperiod6_4_1List
{
	public List<Cperiod6_4_1> list;
}

[Serializable()]
public class Cperiod6_4_2
{
	public int id;
	public int blockgroup;
	public int difficultymin;
	public int difficultymax;
	public int blockgroupsiz;
	public int fix;
	public int rallspeed;
}
[Serializable()]
public class Cperiod6_4_2List
{
	/// <summary>
	/// The wrapper exposes the List itself, so any caller can replace list with a different List or
	/// null, and later readers see the replacement.
	/// </summary>
	public List<Cperiod6_4_2> list;
}

[Serializable()]
public class Cperiod6_4_3
{
	public int id;
	public int blockgroup;
	public int difficultymin;
	public int difficultymax;
	public int blockgroupsiz;
	public int fix;
	public int rallspeed;
}
[Serializable()]
public class Cperiod6_4_3List
{
	public List<Cperiod6_4_3> list;
}

[Serializable()]
public class Cperiod6_5_1
{
	/// <summary>
	/// Converting a row to another record type with the same fields still needs seven assignments,
	/// one per field; no cast exists between these classes.
	/// </summary>
	public int id;
	public int blockgroup;
	public int difficultymin;
	public int difficultymax;
	public int blockgroupsiz;
	public int fix;
	public int rallspeed;
}
[Serializable()]
public class Cperiod6_5_1List
{
	public List<Cperiod6_5_1> list;
}

[Serializable()]
public class Cperiod6_5_2
{
	public int id;
	public int blockgroup;
	public int difficultymin;
	public int difficultymax;
	public int blockgroupsiz;
	public int fix;
	public int rallspeed;
}
[Serializable()]
public class Cperiod6_5_2List
{
	/// <summary>
	/// GroupBy on blockgroup keeps rows in their original list order inside each group.
	/// </summary>
	public List<Cperiod6_5_2> list;
}

[Serializable()]
public class Cperiod6_5_3
{
	public int id;
	public int blockgroup;
	public int difficultymin;
	public int difficultymax;
	public int blockgroupsiz;
	public int fix;
	public int rallspeed;
}
[Serializable()]
public class Cperiod6_5_3List
{
	public List<Cperiod6_5_3> list;
}

[Serializable()]
public class Cperiod6_6_1
{
	/// <summary>
	/// The int defaults apply per field, so a row with id set and the other six fields unset holds
	/// 0 in each of those six.
	/// </summary>
	public int id;
	public int blockgroup;
	public int difficultymin;
	public int difficultymax;
	public int blockgroupsiz;
	public int fix;
	public int rallspeed;
}
[Serializable()]
public class Cperiod6_6_1List
{
	public List<Cperiod6_6_1> list;
}

[Serializable()]
public class Cperiod6_6_2
{
	public int id;
	public int blockgroup;
	public int difficultymin;
	public int difficultymax;
	public int blockgroupsiz;
	public int fix;
	public int rallspeed;
}
[Serializable()]
public class Cperiod6_6_2List
{
	/// <summary>
	/// Count is read from the List directly and reflects rows added or removed at any time after
	/// loading.
	/// </summary>
	public List<Cperiod6_6_2> list;
}

[Serializable()]
public class Cperiod6_6_3
{
	public int id;
	public int blockgroup;
	public int difficultymin;
	public int difficultymax;
	public int blockgroupsiz;
	public int fix;
	public int rallspeed;
}
[Serializable()]
public class Cperiod6_6_3List
{
	public List<Cperiod6_6_3> list;
}

[Serializable()]
public class Cperiod6_6_4
{
	/// <summary>
	/// Reversing list with Reverse() changes it in place, unlike the LINQ Reverse on an
	/// IEnumerable, which returns a new sequence.
	/// </summary>
	public int id;
	public int blockgroup;
	public int difficultymin;
	public int difficultymax;
	public int blockgroupsiz;
	public int fix;
	public int rallspeed;
}
[Serializable()]
public class Cperiod6_6_4List
{
	public List<Cperiod6_6_4> list;
}

[Serializable()]
public class Cperiod6_7_1
{
	public int id;
	public int blockgroup;
	public int difficultymin;
	public int difficultymax;
	public int blockgroupsiz;
	public int fix;
	public int rallspeed;
}
[Serializable()]
public class Cperiod6_7_1List
{
	/// <summary>
	/// Cperiod6_7_1List follows the same pattern: list may be null, empty, hold duplicates, or hold
	/// null rows.
	/// </summary>
	public List<Cperiod6_7_1> list;
}

[Serializable()]
public class Cperiod6_7_2
{
	/// <summary>
	/// Cperiod6_7_2 repeats the seven int fields with the same names and default of 0, as every
	/// other record type here does.
	/// </summary>
	public int id;
	public int blockgroup;
	public int difficultymin;
	public int difficultymax;
	public int blockgroupsiz;
	public int fix;
	public int rallspeed;
}
[Serializable()]
public class Cperiod6_7_2List
{
	/// <summary>
	/// As with every wrapper here, list in Cperiod6_7_2List is the only member, so all rows of this
	/// type pass through it.
	/// </summary>
	public List<Cperiod6_7_2> list;
}
