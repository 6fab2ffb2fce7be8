/*
 * Declares plain data records and list holders for a family of numbered variants, with no methods
 * or logic of their own. There are 80 record classes, 53 with the Cperiod4 prefix and 27 with
 * Cperiod5, and each carries the same seven public int fields: id, blockgroup, difficultymin,
 * difficultymax, blockgroupsiz, fix and rallspeed. Each record class is followed by a matching
 * ...List class whose single list field holds instances of that one record type. No base type,
 * interface or static state ties the classes together, so data moves through them only when other
 * code reads and writes their fields.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// No constructor is declared, so the compiler supplies a public parameterless one. An object
/// initializer such as new Cperiod4_10_2 { id = 3 } sets id to 3 and leaves the other six fields at
/// the int default of 0.
/// </summary>
public class Cperiod4_10_2
{
    /// <summary>
    /// Nothing in this class assigns or checks id, so two records in the same list may hold equal
    /// ids; any uniqueness has to come from whoever fills the list.
    /// </summary>
    public int  id;
    public int  blockgroup;
    /// <summary>
    /// difficultymin and difficultymax are stored exactly as given and no ordering between them is
    /// enforced here, so a record with min 5 and max 2 is accepted as is.
    /// </summary>
    public int  difficultymin;
    public int  difficultymax;
    /// <summary>
    /// Like every field here it is an int with no range check, so zero and negative values are
    /// stored as given.
    /// </summary>
    public int  blockgroupsiz;
    /// <summary>
    /// fix is an int rather than a bool, so it can hold any whole number, not only 0 and 1.
    /// </summary>
    public int  fix;
    /// <summary>
    /// rallspeed is an int, so only whole values fit; a fractional value has to be rounded or
    /// scaled by the code that sets it.
    /// </summary>
    public int  rallspeed;
}

/// <summary>
/// Holds only Cperiod4_10_2 instances; the generic type argument makes adding a record of any
/// sibling class a compile-time error even though the fields match.
/// </summary>
public class Cperiod4_10_2List
{
    /// <summary>
    /// The initializer runs for every new wrapper, so a freshly built one has an empty list with
    /// Count 0 rather than null; because the field is public, outside code can still replace it,
    /// including with null.
    /// </summary>
    public List<Cperiod4_10_2> list = new List<Cperiod4_10_2>();
}
/// <summary>
/// Same seven fields as Cperiod4_10_2, yet an unrelated type with no shared base class or
/// interface, so code that handles both must name each type separately.
/// </summary>
public class Cperiod4_10_3
{
    public int  id;
    public int  blockgroup;
    public int  difficultymin;
    public int  difficultymax;
    public int  blockgroupsiz;
    public int  fix;
    public int  rallspeed;
}

public class Cperiod4_10_3List
{
    /// <summary>
    /// Each wrapper instance gets its own new List from the initializer; two wrappers share one
    /// list only if code assigns the same reference to both.
    /// </summary>
    public List<Cperiod4_10_3> list = new List<Cperiod4_10_3>();
}
/// <summary>
/// The field order matches in every record class here, so a change to the set of fields has to be
/// repeated in all 80 record classes to keep them alike.
/// </summary>
public class Cperiod4_10_4
{
    public int  id;
    public int  blockgroup;
    public int  difficultymin;
    public int  difficultymax;
    public int  blockgroupsiz;
    public int  fix;
    public int  rallspeed;
}

public class Cperiod4_10_4List
{
    /// <summary>
    /// List&lt;T&gt; keeps insertion order, so list[0] is the first record added; on an empty list,
    /// reading list[0] throws ArgumentOutOfRangeException.
    /// </summary>
    public List<Cperiod4_10_4> list = new List<Cperiod4_10_4>();
}
public class Cperiod4_11_1
{
    public int  id;
    public int  blockgroup;
    public int  difficultymin;
    public int  difficultymax;
    public int  blockgroupsiz;
    public int  fix;
    public int  rallspeed;
}

public class Cperiod4_11_1List
{
    /// <summary>
    /// List&lt;T&gt; accepts null and duplicate entries, so a loop that reads fields from list
    /// meets a null element if any caller added one.
    /// </summary>
    public List<Cperiod4_11_1> list = new List<Cperiod4_11_1>();
}
/// <summary>
/// Records are classes, not structs, so reading one out of a list yields a reference: setting
/// fields on it changes the entry stored in the list itself.
/// </summary>
public class Cperiod4_11_2
{
    public int  id;
    public int  blockgroup;
    public int  difficultymin;
    public int  difficultymax;
    public int  blockgroupsiz;
    public int  fix;
    public int  rallspeed;
}

public class Cperiod4_11_2List
{
    /// <summary>
    /// Adding the same Cperiod4_11_2 object twice gives Count 2 with both slots pointing at one
    /// record; changing its id then shows up at both indexes.
    /// </summary>
    public List<Cperiod4_11_2> list = new List<Cperiod4_11_2>();
}
public class Cperiod4_11_3
{
    public int  id;
    public int  blockgroup;
    public int  difficultymin;
    public int  difficultymax;
    public int  blockgroupsiz;
    public int  fix;
    public int  rallspeed;
}

public class Cperiod4_11_3List
{
    public List<Cperiod4_11_3> list = new List<Cperiod4_11_3>();
}
/// <summary>
/// No Equals or GetHashCode override exists, so two records with identical field values are still
/// unequal; List.Contains, IndexOf and Remove therefore match by reference, and finding a record by
/// value means comparing fields such as id.
/// </summary>
public class Cperiod4_11_4
{
    public int  id;
    public int  blockgroup;
    public int  difficultymin;
    public int  difficultymax;
    public int  blockgroupsiz;
    public int  fix;
    public int  rallspeed;
}

public class Cperiod4_11_4List
{
    /// <summary>
    /// Remove takes out only the first entry that is the same object, so with one record added
    /// twice, one copy remains and Count drops from 2 to 1.
    /// </summary>
    public List<Cperiod4_11_4> list = new List<Cperiod4_11_4>();
}
/// <summary>
/// The 4_12 group has five variants, 1 through 5, one more than the 4_11 group above.
/// </summary>
public class Cperiod4_12_1
{
    public int  id;
    public int  blockgroup;
    public int  difficultymin;
    public int  difficultymax;
    public int  blockgroupsiz;
    public int  fix;
    public int  rallspeed;
}

public class Cperiod4_12_1List
{
    /// <summary>
    /// Calling list.Sort() with no comparer throws InvalidOperationException, since these records
    /// implement no IComparable; sorting with a comparison such as (a, b) =&gt;
    /// a.id.CompareTo(b.id) orders ids 7, 2, 5 as 2, 5, 7.
    /// </summary>
    public List<Cperiod4_12_1> list = new List<Cperiod4_12_1>();
}
public class Cperiod4_12_2
{
    public int  id;
    public int  blockgroup;
    public int  difficultymin;
    public int  difficultymax;
    public int  blockgroupsiz;
    public int  fix;
    public int  rallspeed;
}

public class Cperiod4_12_2List
{
    public List<Cperiod4_12_2> list = new List<Cperiod4_12_2>();
}
public class Cperiod4_12_3
{
    public int  id;
    public int  blockgroup;
    public int  difficultymin;
    public int  difficultymax;
    public int  blockgroupsiz;
    public int  fix;
    public int  rallspeed;
}

public class Cperiod4_12_3List
{
    public List<Cperiod4_12_3> list = new List<Cperiod4_12_3>();
}
public class Cperiod4_12_4
{
    public int  id;
    public int  blockgroup;
    public int  difficultymin;
    public int  difficultymax;
    public int  blockgroupsiz;
    public int  fix;
    public int  rallspeed;
}

public class Cperiod4_12_4List
{
    public List<Cperiod4_12_4> list = new List<Cperiod4_12_4>();
}
public class Cperiod4_12_5
{
    public int  id;
    public int  blockgroup;
    public int  difficultymin;
    public int  difficultymax;
    public int  blockgroupsiz;
    public int  fix;
    public int  rallspeed;
}

public class Cperiod4_12_5List
{
    public List<Cperiod4_12_5> list = new List<Cperiod4_12_5>();
}
/// <summary>
/// Cperiod4_13_1 and Cperiod4_12_1 differ only in one digit of the name and have the same members,
/// so a mistyped name still compiles and puts the data under the other variant's type.
/// </summary>
public class Cperiod4_13_1
{
    public int  id;
    public int  blockgroup;
    public int  difficultymin;
    public int  difficultymax;
    public int  blockgroupsiz;
    public int  fix;
    public int  rallspeed;
}

public class Cperiod4_13_1List
{
    /// <summary>
    /// Each int field spans -2147483648 to 2147483647; arithmetic on these values in C#'s default
    /// unchecked context wraps instead of failing, e.g. int.MaxValue plus 1 becomes int.MinValue.
    /// </summary>
    public List<Cperiod4_13_1> list = new List<Cperiod4_13_1>();
}
public class Cperiod4_13_2
{
    public int  id;
    public int  blockgroup;
    public int  difficultymin;
    public int  difficultymax;
    public int  blockgroupsiz;
    public int  fix;
    public int  rallspeed;
}

public class Cperiod4_13_2List
{
    public List<Cperiod4_13_2> list = new List<Cperiod4_13_2>();
}
public class Cperiod4_13_3
{
    public int  id;
    public int  blockgroup;
    public int  difficultymin;
    public int  difficultymax;
    public int  blockgroupsiz;
    public int  fix;
    public int  rallspeed;
}

public class Cperiod4_13_3List
{
    public List<Cperiod4_13_3> list = new List<Cperiod4_13_3>();
}
public class Cperiod4_13_4
{
    public int  id;
    public int  blockgroup;
    public int  difficultymin;
    public int  difficultymax;
    public int  blockgroupsiz;
    public int  fix;
    public int  rallspeed;
}

public class Cperiod4_13_4List
{
    public List<Cperiod4_13_4> list = new List<Cperiod4_13_4>();
}
public class Cperiod4_13_5
{
    public int  id;
    public int  blockgroup;
    public int  difficultymin;
    public int  difficultymax;
    public int  blockgroupsiz;
    public int  fix;
    public int  rallspeed;
}

public class Cperiod4_13_5List
{
    public List<Cperiod4_13_5> list = new List<Cperiod4_13_5>();
}
/// <summary>
/// These are public fields, not properties, so no code runs when one changes; anything that depends
/// on the values has to read them again to see an update.
/// </summary>
public class Cperiod4_14_1
{
    public int  id;
    public int  blockgroup;
    public int  difficultymin;
    public int  difficultymax;
    public int  blockgroupsiz;
    public int  fix;
    public int  rallspeed;
}

public class Cperiod4_14_1List
{
    /// <summary>
    /// Assigning a new List to list drops every record the old one held from this wrapper; any
    /// other reference to the old list keeps seeing its old contents.
    /// </summary>
    public List<Cperiod4_14_1> list = new List<Cperiod4_14_1>();
}
public class Cperiod4_14_2
{
    public int  id;
    public int  blockgroup;
    public int  difficultymin;
    public int  difficultymax;
    public int  blockgroupsiz;
    public int  fix;
    public int  rallspeed;
}

public class Cperiod4_14_2List
{
    public List<Cperiod4_14_2> list = new List<Cperiod4_14_2>();
}
public class Cperiod4_14_3
{
    public int  id;
    public int  blockgroup;
    public int  difficultymin;
    public int  difficultymax;
    public int  blockgroupsiz;
    public int  fix;
    public int  rallspeed;
}

public class Cperiod4_14_3List
{
    public List<Cperiod4_14_3> list = new List<Cperiod4_14_3>();
}
public class Cperiod4_14_4
{
    public int  id;
    public int  blockgroup;
    public int  difficultymin;
    public int  difficultymax;
    public int  blockgroupsiz;
    public int  fix;
    public int  rallspeed;
}

public class Cperiod4_14_4List
{
    public List<Cperiod4_14_4> list = new List<Cperiod4_14_4>();
}
public class Cperiod4_14_5
{
    public int  id;
    public int  blockgroup;
    public int  difficultymin;
    public int  difficultymax;
    public int  blockgroupsiz;
    public int  fix;
    public int  rallspeed;
}

public class Cperiod4_14_5List
{
    public List<Cperiod4_14_5> list = new List<Cperiod4_14_5>();
}
/// <summary>
/// The 4_15 group is the last two-digit group under the Cperiod4 prefix in this file, with five
/// variants, 1 through 5.
/// </summary>
public class Cperiod4_15_1
{
    public int  id;
    public int  blockgroup;
    public int  difficultymin;
    public int  difficultymax;
    public int  blockgroupsiz;
    public int  fix;
    public int  rallspeed;
}

public class Cperiod4_15_1List
{
    public List<Cperiod4_15_1> list = new List<Cperiod4_15_1>();
}
public class Cperiod4_15_2
{
    public int  id;
    public int  blockgroup;
    public int  difficultymin;
    public int  difficultymax;
    public int  blockgroupsiz;
    public int  fix;
    public int  rallspeed;
}

public class Cperiod4_15_2List
{
    public List<Cperiod4_15_2> list = new List<Cperiod4_15_2>();
}
public class Cperiod4_15_3
{
    public int  id;
    public int  blockgroup;
    public int  difficultymin;
    public int  difficultymax;
    public int  blockgroupsiz;
    public int  fix;
    public int  rallspeed;
}

public class Cperiod4_15_3List
{
    public List<Cperiod4_15_3> list = new List<Cperiod4_15_3>();
}
public class Cperiod4_15_4
{
    public int  id;
    public int  blockgroup;
    public int  difficultymin;
    public int  difficultymax;
    public int  blockgroupsiz;
    public int  fix;
    public int  rallspeed;
}

public class Cperiod4_15_4List
{
    public List<Cperiod4_15_4> list = new List<Cperiod4_15_4>();
}
public class Cperiod4_15_5
{
    public int  id;
    public int  blockgroup;
    public int  difficultymin;
    public int  difficultymax;
    public int  blockgroupsiz;
    public int  fix;
    public int  rallspeed;
}

public class Cperiod4_15_5List
{
    public List<Cperiod4_15_5> list = new List<Cperiod4_15_5>();
}
/// <summary>
/// The Cperiod4 types now run from 4_1 to 4_9; they come after 4_15 because the file follows
/// character order of the names, in which '0' in "4_10" sorts before '_' in "4_1_".
/// </summary>
public class Cperiod4_1_1
{
    public int  id;
    public int  blockgroup;
    public int  difficultymin;
    public int  difficultymax;
    public int  blockgroupsiz;
    public int  fix;
    public int  rallspeed;
}

public class Cperiod4_1_1List
{
    public List<Cperiod4_1_1> list = new List<Cperiod4_1_1>();
}
public class Cperiod4_1_2
{
    public int  id;
    public int  blockgroup;
    public int  difficultymin;
    public int  difficultymax;
    public int  blockgroupsiz;
    public int  fix;
    public int  rallspeed;
}

public class Cperiod4_1_2List
{
    public List<Cperiod4_1_2> list = new List<Cperiod4_1_2>();
}
/// <summary>
/// A cast between sibling records, such as (Cperiod4_2_2) applied to a Cperiod4_2_1, does not
/// compile, since no conversion is declared between these unrelated classes.
/// </summary>
public class Cperiod4_2_1
{
    public int  id;
    public int  blockgroup;
    public int  difficultymin;
    public int  difficultymax;
    public int  blockgroupsiz;
    public int  fix;
    public int  rallspeed;
}

public class Cperiod4_2_1List
{
    public List<Cperiod4_2_1> list = new List<Cperiod4_2_1>();
}
public class Cperiod4_2_2
{
    public int  id;
    public int  blockgroup;
    public int  difficultymin;
    public int  difficultymax;
    public int  blockgroupsiz;
    public int  fix;
    public int  rallspeed;
}

public class Cperiod4_2_2List
{
    public List<Cperiod4_2_2> list = new List<Cperiod4_2_2>();
}
public class Cperiod4_3_1
{
    public int  id;
    public int  blockgroup;
    public int  difficultymin;
    public int  difficultymax;
    public int  blockgroupsiz;
    public int  fix;
    public int  rallspeed;
}

public class Cperiod4_3_1List
{
    public List<Cperiod4_3_1> list = new List<Cperiod4_3_1>();
}
public class Cperiod4_3_2
{
    public int  id;
    public int  blockgroup;
    public int  difficultymin;
    public int  difficultymax;
    public int  blockgroupsiz;
    public int  fix;
    public int  rallspeed;
}

public class Cperiod4_3_2List
{
    public List<Cperiod4_3_2> list = new List<Cperiod4_3_2>();
}
/// <summary>
/// Each record holds its seven ints directly with no nested objects, so copying the seven fields
/// into a new instance yields a fully independent record.
/// </summary>
public class Cperiod4_4_1
{
    public int  id;
    public int  blockgroup;
    public int  difficultymin;
    public int  difficultymax;
    public int  blockgroupsiz;
    public int  fix;
    public int  rallspeed;
}

public class Cperiod4_4_1List
{
    public List<Cperiod4_4_1> list = new List<Cperiod4_4_1>();
}
public class Cperiod4_4_2
{
    public int  id;
    public int  blockgroup;
    public int  difficultymin;
    public int  difficultymax;
    public int  blockgroupsiz;
    public int  fix;
    public int  rallspeed;
}

public class Cperiod4_4_2List
{
    public List<Cperiod4_4_2> list = new List<Cperiod4_4_2>();
}
public class Cperiod4_4_3
{
    public int  id;
    public int  blockgroup;
    public int  difficultymin;
    public int  difficultymax;
    public int  blockgroupsiz;
    public int  fix;
    public int  rallspeed;
}

public class Cperiod4_4_3List
{
    public List<Cperiod4_4_3> list = new List<Cperiod4_4_3>();
}
public class Cperiod4_5_1
{
    public int  id;
    public int  blockgroup;
    public int  difficultymin;
    public int  difficultymax;
    public int  blockgroupsiz;
    public int  fix;
    public int  rallspeed;
}

public class Cperiod4_5_1List
{
    public List<Cperiod4_5_1> list = new List<Cperiod4_5_1>();
}
public class Cperiod4_5_2
{
    public int  id;
    public int  blockgroup;
    public int  difficultymin;
    public int  difficultymax;
    public int  blockgroupsiz;
    public int  fix;
    public int  rallspeed;
}

public class Cperiod4_5_2List
{
    public List<Cperiod4_5_2> list = new List<Cperiod4_5_2>();
}
public class Cperiod4_5_3
{
    public int  id;
    public int  blockgroup;
    public int  difficultymin;
    public int  difficultymax;
    public int  blockgroupsiz;
    public int  fix;
    public int  rallspeed;
}

public class Cperiod4_5_3List
{
    public List<Cperiod4_5_3> list = new List<Cperiod4_5_3>();
}
public class Cperiod4_6_1
{
    public int  id;
    public int  blockgroup;
    public int  difficultymin;
    public int  difficultymax;
    public int  blockgroupsiz;
    public int  fix;
    public int  rallspeed;
}

public class Cperiod4_6_1List
{
    public List<Cperiod4_6_1> list = new List<Cperiod4_6_1>();
}
public class Cperiod4_6_2
{
    public int  id;
    public int  blockgroup;
    public int  difficultymin;
    public int  difficultymax;
    public int  blockgroupsiz;
    public int  fix;
    public int  rallspeed;
}

public class Cperiod4_6_2List
{
    public List<Cperiod4_6_2> list = new List<Cperiod4_6_2>();
}
public class Cperiod4_6_3
{
    public int  id;
    public int  blockgroup;
    public int  difficultymin;
    public int  difficultymax;
    public int  blockgroupsiz;
    public int  fix;
    public int  rallspeed;
}

public class Cperiod4_6_3List
{
    public List<Cperiod4_6_3> list = new List<Cperiod4_6_3>();
}
public class Cperiod4_7_1
{
    public int  id;
    public int  blockgroup;
    public int  difficultymin;
    public int  difficultymax;
    public int  blockgroupsiz;
    public int  fix;
    public int  rallspeed;
}

public class Cperiod4_7_1List
{
    public List<Cperiod4_7_1> list = new List<Cperiod4_7_1>();
}
public class Cperiod4_7_2
{
    public int  id;
    public int  blockgroup;
    public int  difficultymin;
    public int  difficultymax;
    public int  blockgroupsiz;
    public int  fix;
    public int  rallspeed;
}

public class Cperiod4_7_2List
{
    public List<Cperiod4_7_2> list = new List<Cperiod4_7_2>();
}
public class Cperiod4_7_3
{
    public int  id;
    public int  blockgroup;
    public int  difficultymin;
    public int  difficultymax;
    public int  blockgroupsiz;
    public int  fix;
    public int  rallspeed;
}

public class Cperiod4_7_3List
{
    public List<Cperiod4_7_3> list = new List<Cperiod4_7_3>();
}
public class Cperiod4_8_1
{
    public int  id;
    public int  blockgroup;
    public int  difficultymin;
    public int  difficultymax;
    public int  blockgroupsiz;
    public int  fix;
    public int  rallspeed;
}

public class Cperiod4_8_1List
{
    public List<Cperiod4_8_1> list = new List<Cperiod4_8_1>();
}
public class Cperiod4_8_2
{
    public int  id;
    public int  blockgroup;
    public int  difficultymin;
    public int  difficultymax;
    public int  blockgroupsiz;
    public int  fix;
    public int  rallspeed;
}

public class Cperiod4_8_2List
{
    public List<Cperiod4_8_2> list = new List<Cperiod4_8_2>();
}
public class Cperiod4_8_3
{
    public int  id;
    public int  blockgroup;
    public int  difficultymin;
    public int  difficultymax;
    public int  blockgroupsiz;
    public int  fix;
    public int  rallspeed;
}

public class Cperiod4_8_3List
{
    public List<Cperiod4_8_3> list = new List<Cperiod4_8_3>();
}
public class Cperiod4_8_4
{
    public int  id;
    public int  blockgroup;
    public int  difficultymin;
    public int  difficultymax;
    public int  blockgroupsiz;
    public int  fix;
    public int  rallspeed;
}

public class Cperiod4_8_4List
{
    public List<Cperiod4_8_4> list = new List<Cperiod4_8_4>();
}
/// <summary>
/// Nothing here limits how many records a list holds; Count grows by one with each Add and memory
/// is the only bound.
/// </summary>
public class Cperiod4_9_1
{
    public int  id;
    public int  blockgroup;
    public int  difficultymin;
    public int  difficultymax;
    public int  blockgroupsiz;
    public int  fix;
    public int  rallspeed;
}

public class Cperiod4_9_1List
{
    public List<Cperiod4_9_1> list = new List<Cperiod4_9_1>();
}
public class Cperiod4_9_2
{
    public int  id;
    public int  blockgroup;
    public int  difficultymin;
    public int  difficultymax;
    public int  blockgroupsiz;
    public int  fix;
    public int  rallspeed;
}

public class Cperiod4_9_2List
{
    public List<Cperiod4_9_2> list = new List<Cperiod4_9_2>();
}
public class Cperiod4_9_3
{
    public int  id;
    public int  blockgroup;
    public int  difficultymin;
    public int  difficultymax;
    public int  blockgroupsiz;
    public int  fix;
    public int  rallspeed;
}

public class Cperiod4_9_3List
{
    public List<Cperiod4_9_3> list = new List<Cperiod4_9_3>();
}
public class Cperiod4_9_4
{
    public int  id;
    public int  blockgroup;
    public int  difficultymin;
    public int  difficultymax;
    public int  blockgroupsiz;
    public int  fix;
    public int  rallspeed;
}

public class Cperiod4_9_4List
{
    public List<Cperiod4_9_4> list = new List<Cperiod4_9_4>();
}
/// <summary>
/// The Cperiod5 prefix starts here; its 27 record classes carry exactly the same seven fields, but
/// Cperiod5_10_1 and a Cperiod4 class with the same suffix are still unrelated types.
/// </summary>
public class Cperiod5_10_1
{
    public int  id;
    public int  blockgroup;
    public int  difficultymin;
    public int  difficultymax;
    public int  blockgroupsiz;
    public int  fix;
    public int  rallspeed;
}

public class Cperiod5_10_1List
{
    /// <summary>
    /// With object initializer syntax, new Cperiod5_10_1List { list = existing }, the field
    /// initializer's empty list is created first and then replaced by existing.
    /// </summary>
    public List<Cperiod5_10_1> list = new List<Cperiod5_10_1>();
}
public class Cperiod5_10_2
{
    public int  id;
    public int  blockgroup;
    public int  difficultymin;
    public int  difficultymax;
    public int  blockgroupsiz;
    public int  fix;
    public int  rallspeed;
}

public class Cperiod5_10_2List
{
    public List<Cperiod5_10_2> list = new List<Cperiod5_10_2>();
}
public class Cperiod5_10_3
{
    public int  id;
    public int  blockgroup;
    public int  difficultymin;
    public int  difficultymax;
    public int  blockgroupsiz;
    public int  fix;
    public int  rallspeed;
}

public class Cperiod5_10_3List
{
    public List<Cperiod5_10_3> list = new List<Cperiod5_10_3>();
}
public class Cperiod5_10_4
{
    public int  id;
    public int  blockgroup;
    public int  difficultymin;
    public int  difficultymax;
    public int  blockgroupsiz;
    public int  fix;
    public int  rallspeed;
}

public class Cperiod5_10_4List
{
    public List<Cperiod5_10_4> list = new List<Cperiod5_10_4>();
}
public class Cperiod5_11_1
{
    public int  id;
    public int  blockgroup;
    public int  difficultymin;
    public int  difficultymax;
    public int  blockgroupsiz;
    public int  fix;
    public int  rallspeed;
}

public class Cperiod5_11_1List
{
    public List<Cperiod5_11_1> list = new List<Cperiod5_11_1>();
}
public class Cperiod5_11_2
{
    public int  id;
    public int  blockgroup;
    public int  difficultymin;
    public int  difficultymax;
    public int  blockgroupsiz;
    public int  fix;
    public int  rallspeed;
}

public class Cperiod5_11_2List
{
    public List<Cperiod5_11_2> list = new List<Cperiod5_11_2>();
}
public class Cperiod5_11_3
{
    public int  id;
    public int  blockgroup;
    public int  difficultymin;
    public int  difficultymax;
    public int  blockgroupsiz;
    public int  fix;
    public int  rallspeed;
}

public class Cperiod5_11_3List
{
    public List<Cperiod5_11_3> list = new List<Cperiod5_11_3>();
}
public class Cperiod5_11_4
{
    public int  id;
    public int  blockgroup;
    public int  difficultymin;
    public int  difficultymax;
    public int  blockgroupsiz;
    public int  fix;
    public int  rallspeed;
}

public class Cperiod5_11_4List
{
    public List<Cperiod5_11_4> list = new List<Cperiod5_11_4>();
}
/// <summary>
/// Since this is a class, default(Cperiod5_12_1) is null; a field of this type left unset in some
/// other object is null, not a record with zeroed fields.
/// </summary>
public class Cperiod5_12_1
{
    public int  id;
    public int  blockgroup;
    public int  difficultymin;
    public int  difficultymax;
    public int  blockgroupsiz;
    public int  fix;
    public int  rallspeed;
}

public class Cperiod5_12_1List
{
    public List<Cperiod5_12_1> list = new List<Cperiod5_12_1>();
}
public class Cperiod5_12_2
{
    public int  id;
    public int  blockgroup;
    public int  difficultymin;
    public int  difficultymax;
    public int  blockgroupsiz;
    public int  fix;
    public int  rallspeed;
}

public class Cperiod5_12_2List
{
    public List<Cperiod5_12_2> list = new List<Cperiod5_12_2>();
}
public class Cperiod5_12_3
{
    public int  id;
    public int  blockgroup;
    public int  difficultymin;
    public int  difficultymax;
    public int  blockgroupsiz;
    public int  fix;
    public int  rallspeed;
}

public class Cperiod5_12_3List
{
    public List<Cperiod5_12_3> list = new List<Cperiod5_12_3>();
}
public class Cperiod5_12_4
{
    public int  id;
    public int  blockgroup;
    public int  difficultymin;
    public int  difficultymax;
    public int  blockgroupsiz;
    public int  fix;
    public int  rallspeed;
}

public class Cperiod5_12_4List
{
    public List<Cperiod5_12_4> list = new List<Cperiod5_12_4>();
}
public class Cperiod5_12_5
{
    public int  id;
    public int  blockgroup;
    public int  difficultymin;
    public int  difficultymax;
    public int  blockgroupsiz;
    public int  fix;
    public int  rallspeed;
}

public class Cperiod5_12_5List
{
    public List<Cperiod5_12_5> list = new List<Cperiod5_12_5>();
}
/// <summary>
/// Records carry no link back to a wrapper; which list a record belongs to is known only by
/// searching lists, and one record can sit in several lists at once.
/// </summary>
public class Cperiod5_13_1
{
    public int  id;
    public int  blockgroup;
    public int  difficultymin;
    public int  difficultymax;
    public int  blockgroupsiz;
    public int  fix;
    public int  rallspeed;
}

public class Cperiod5_13_1List
{
    /// <summary>
    /// Adding or removing entries while a foreach loop runs over list throws
    /// InvalidOperationException on the next step, so changes have to be collected first or made in
    /// an index loop.
    /// </summary>
    public List<Cperiod5_13_1> list = new List<Cperiod5_13_1>();
}
public class Cperiod5_13_2
{
    public int  id;
    public int  blockgroup;
    public int  difficultymin;
    public int  difficultymax;
    public int  blockgroupsiz;
    public int  fix;
    public int  rallspeed;
}

public class Cperiod5_13_2List
{
    public List<Cperiod5_13_2> list = new List<Cperiod5_13_2>();
}
public class Cperiod5_13_3
{
    public int  id;
    public int  blockgroup;
    public int  difficultymin;
    public int  difficultymax;
    public int  blockgroupsiz;
    public int  fix;
    public int  rallspeed;
}

public class Cperiod5_13_3List
{
    public List<Cperiod5_13_3> list = new List<Cperiod5_13_3>();
}
public class Cperiod5_13_4
{
    public int  id;
    public int  blockgroup;
    public int  difficultymin;
    public int  difficultymax;
    public int  blockgroupsiz;
    public int  fix;
    public int  rallspeed;
}

public class Cperiod5_13_4List
{
    public List<Cperiod5_13_4> list = new List<Cperiod5_13_4>();
}
public class Cperiod5_13_5
{
    public int  id;
    public int  blockgroup;
    public int  difficultymin;
    public int  difficultymax;
    public int  blockgroupsiz;
    public int  fix;
    public int  rallspeed;
}

public class Cperiod5_13_5List
{
    public List<Cperiod5_13_5> list = new List<Cperiod5_13_5>();
}
/// <summary>
/// list.Clear() sets Count to 0 but does not touch the records themselves, which stay usable
/// through any other reference that holds them.
/// </summary>
public class Cperiod5_14_1
{
    public int  id;
    public int  blockgroup;
    public int  difficultymin;
    public int  difficultymax;
    public int  blockgroupsiz;
    public int  fix;
    public int  rallspeed;
}

public class Cperiod5_14_1List
{
    public List<Cperiod5_14_1> list = new List<Cperiod5_14_1>();
}
public class Cperiod5_14_2
{
    public int  id;
    public int  blockgroup;
    public int  difficultymin;
    public int  difficultymax;
    public int  blockgroupsiz;
    public int  fix;
    public int  rallspeed;
}

public class Cperiod5_14_2List
{
    /// <summary>
    /// Count reports how many records are held; Capacity may be larger, since List&lt;T&gt; grows
    /// its backing array in steps rather than one slot at a time.
    /// </summary>
    public List<Cperiod5_14_2> list = new List<Cperiod5_14_2>();
}
public class Cperiod5_14_3
{
    public int  id;
    public int  blockgroup;
    public int  difficultymin;
    public int  difficultymax;
    public int  blockgroupsiz;
    public int  fix;
    public int  rallspeed;
}

public class Cperiod5_14_3List
{
    public List<Cperiod5_14_3> list = new List<Cperiod5_14_3>();
}
public class Cperiod5_14_4
{
    public int  id;
    public int  blockgroup;
    public int  difficultymin;
    public int  difficultymax;
    public int  blockgroupsiz;
    public int  fix;
    public int  rallspeed;
}

public class Cperiod5_14_4List
{
    public List<Cperiod5_14_4> list = new List<Cperiod5_14_4>();
}
public class Cperiod5_14_5
{
    public int  id;
    public int  blockgroup;
    public int  difficultymin;
    public int  difficultymax;
    public int  blockgroupsiz;
    public int  fix;
    public int  rallspeed;
}

public class Cperiod5_14_5List
{
    public List<Cperiod5_14_5> list = new List<Cperiod5_14_5>();
}
/// <summary>
/// The 5_15 group, with four variants from 1 to 4, closes the file.
/// </summary>
public class Cperiod5_15_1
{
    public int  id;
    public int  blockgroup;
    public int  difficultymin;
    public int  difficultymax;
    public int  blockgroupsiz;
    public int  fix;
    public int  rallspeed;
}

public class Cperiod5_15_1List
{
    public List<Cperiod5_15_1> list = new List<Cperiod5_15_1>();
}
public class Cperiod5_15_2
{
    public int  id;
    public int  blockgroup;
    public int  difficultymin;
    public int  difficultymax;
    public int  blockgroupsiz;
    public int  fix;
    public int  rallspeed;
}

public class Cperiod5_15_2List
{
    public List<Cperiod5_15_2> list = new List<Cperiod5_15_2>();
}
public class Cperiod5_15_3
{
    public int  id;
    public int  blockgroup;
    public int  difficultymin;
    public int  difficultymax;
    public int  blockgroupsiz;
    public int  fix;
    public int  rallspeed;
}

public class Cperiod5_15_3List
{
    public List<Cperiod5_15_3> list = new List<Cperiod5_15_3>();
}
public class Cperiod5_15_4
{
    public int  id;
    public int  blockgroup;
    public int  difficultymin;
    public int  difficultymax;
    public int  blockgroupsiz;
    public int  fix;
    public int  rallspeed;
}

/// <summary>
/// Like the other 79 wrappers it exposes only its list field with no lookup by id, so finding a
/// record means scanning, e.g. list.Find(r =&gt; r.id == 4), which returns null when no record has
/// id 4.
/// </summary>
public class Cperiod5_15_4List
{
    public List<Cperiod5_15_4> list = new List<Cperiod5_15_4>();
}
