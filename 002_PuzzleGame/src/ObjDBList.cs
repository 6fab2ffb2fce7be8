/*
 * Declares pairs of plain data classes: each record class holds four public int fields (id,
 * Parameter1, Parameter2, rail), and its wrapper class holds one public List of that record type.
 * No type here declares a method or constructor, so values get in and out only through code that
 * sets or reads the public fields, either directly or through reflection. Within each pair, the
 * wrapper owns the list and the list holds references to record instances. The using directive
 * brings in List<T>, the only library type these declarations need.
 */
using System.Collections.Generic;


/// <summary>
/// A class rather than a struct, so assigning an instance to another variable or adding it to a
/// list shares one object. A change to a field made through one reference is seen through every
/// other reference.
/// </summary>
public class Cblockgroup_normal_5_3_6
{   public int id;
	/// <summary>
	/// A record built with new starts with every int field at 0, so a stored 0 cannot be told apart
	/// from a field that was never set. For example, new Cblockgroup_normal_5_3_6 { id = 3, rail =
	/// 1 } leaves Parameter1 and Parameter2 at 0.
	/// </summary>
	public int Parameter1;
	public int Parameter2;
	/// <summary>
	/// rail is a signed 32-bit int from -2147483648 to 2147483647, and no declaration here narrows
	/// that range. Arithmetic on it in an unchecked context wraps around: 2147483647 + 1 gives
	/// -2147483648.
	/// </summary>
	public int rail;
}

/// <summary>
/// The wrapper's only state is list. A freshly created instance has list equal to null, not an
/// empty list, because neither an initializer nor a constructor creates one.
/// </summary>
public class Cblockgroup_normal_5_3_6List
{
	/// <summary>
	/// Reading list.Count or running foreach over list before anything assigns it throws
	/// NullReferenceException. An assigned but empty list gives Count 0, and a loop over it runs
	/// zero times.
	/// </summary>
	public List<Cblockgroup_normal_5_3_6> list;
}

/// <summary>
/// Has the same four fields as Cblockgroup_normal_5_3_6 but is a distinct type. An instance of it
/// cannot be added to a List&lt;Cblockgroup_normal_5_3_6&gt;, and no conversion between the two
/// exists, so moving data across means copying field by field.
/// </summary>
public class Cblockgroup_normal_5_3_7
{   public int id;
	public int Parameter1;
	public int Parameter2;
	public int rail;
}

public class Cblockgroup_normal_5_3_7List
{
	/// <summary>
	/// List&lt;T&gt; accepts null entries and repeated references to the same record. Code that
	/// walks this list should expect both.
	/// </summary>
	public List<Cblockgroup_normal_5_3_7> list;
}

public class Cblockgroup_normal_5_3_8
{   public int id;
	public int Parameter1;
	public int Parameter2;
	public int rail;
}

public class Cblockgroup_normal_5_3_8List
{
	/// <summary>
	/// List&lt;T&gt; does no locking of its own. Code that adds to or removes from this list on
	/// more than one thread has to coordinate those calls itself.
	/// </summary>
	public List<Cblockgroup_normal_5_3_8> list;
}

public class Cblockgroup_normal_5_3_9
{   public int id;
	public int Parameter1;
	public int Parameter2;
	public int rail;
}

public class Cblockgroup_normal_5_3_9List
{
	public List<Cblockgroup_normal_5_3_9> list;
}

/// <summary>
/// Declarations follow the text order of the names, not their numeric order. After 5_40_1 come
/// 5_40_10 through 5_40_19, then 5_40_2, then 5_40_20, then 5_40_3, because the character '2' sorts
/// after '1'.
/// </summary>
public class Cblockgroup_normal_5_40_1
{   public int id;
	public int Parameter1;
	public int Parameter2;
	public int rail;
}

public class Cblockgroup_normal_5_40_1List
{
	/// <summary>
	/// list is public and not readonly, so any holder of the wrapper can replace it or set it to
	/// null. Other references to the replaced list keep pointing at the old object.
	/// </summary>
	public List<Cblockgroup_normal_5_40_1> list;
}

/// <summary>
/// No Equals or GetHashCode override is declared, so equality is by reference. Two records with
/// identical field values are not equal, and List.Contains, IndexOf and Remove match only the very
/// same instance.
/// </summary>
public class Cblockgroup_normal_5_40_10
{   public int id;
	public int Parameter1;
	public int Parameter2;
	public int rail;
}

public class Cblockgroup_normal_5_40_10List
{
	public List<Cblockgroup_normal_5_40_10> list;
}

public class Cblockgroup_normal_5_40_11
{   public int id;
	public int Parameter1;
	public int Parameter2;
	public int rail;
}

public class Cblockgroup_normal_5_40_11List
{
	public List<Cblockgroup_normal_5_40_11> list;
}

public class Cblockgroup_normal_5_40_12
{   public int id;
	public int Parameter1;
	public int Parameter2;
	public int rail;
}

public class Cblockgroup_normal_5_40_12List
{
	/// <summary>
	/// Calling list.Sort() with no comparer throws InvalidOperationException, because the record
	/// class does not implement IComparable. Passing a comparison, such as (a, b) =&gt;
	/// a.id.CompareTo(b.id), sorts by id instead.
	/// </summary>
	public List<Cblockgroup_normal_5_40_12> list;
}

public class Cblockgroup_normal_5_40_13
{   public int id;
	public int Parameter1;
	public int Parameter2;
	public int rail;
}

public class Cblockgroup_normal_5_40_13List
{
	public List<Cblockgroup_normal_5_40_13> list;
}

public class Cblockgroup_normal_5_40_14
{   public int id;
	public int Parameter1;
	public int Parameter2;
	public int rail;
}

public class Cblockgroup_normal_5_40_14List
{
	public List<Cblockgroup_normal_5_40_14> list;
}

public class Cblockgroup_normal_5_40_15
{   public int id;
	public int Parameter1;
	public int Parameter2;
	public int rail;
}

public class Cblockgroup_normal_5_40_15List
{
	public List<Cblockgroup_normal_5_40_15> list;
}

public class Cblockgroup_normal_5_40_16
{   public int id;
	public int Parameter1;
	public int Parameter2;
	public int rail;
}

public class Cblockgroup_normal_5_40_16List
{
	public List<Cblockgroup_normal_5_40_16> list;
}

public class Cblockgroup_normal_5_40_17
{   public int id;
	public int Parameter1;
	public int Parameter2;
	public int rail;
}

public class Cblockgroup_normal_5_40_17List
{
	public List<Cblockgroup_normal_5_40_17> list;
}

public class Cblockgroup_normal_5_40_18
{   public int id;
	public int Parameter1;
	public int Parameter2;
	public int rail;
}

public class Cblockgroup_normal_5_40_18List
{
	public List<Cblockgroup_normal_5_40_18> list;
}

public class Cblockgroup_normal_5_40_19
{   public int id;
	public int Parameter1;
	public int Parameter2;
	public int rail;
}

public class Cblockgroup_normal_5_40_19List
{
	public List<Cblockgroup_normal_5_40_19> list;
}

/// <summary>
/// Because of the text ordering, Cblockgroup_normal_5_40_2 sits after 5_40_19 rather than next to
/// 5_40_1. Searching the file in numeric order will not find it beside its neighbour.
/// </summary>
public class Cblockgroup_normal_5_40_2
{   public int id;
	public int Parameter1;
	public int Parameter2;
	public int rail;
}

public class Cblockgroup_normal_5_40_2List
{
	public List<Cblockgroup_normal_5_40_2> list;
}

public class Cblockgroup_normal_5_40_20
{   public int id;
	public int Parameter1;
	public int Parameter2;
	public int rail;
}

public class Cblockgroup_normal_5_40_20List
{
	public List<Cblockgroup_normal_5_40_20> list;
}

public class Cblockgroup_normal_5_40_3
{   public int id;
	public int Parameter1;
	public int Parameter2;
	public int rail;
}

public class Cblockgroup_normal_5_40_3List
{
	public List<Cblockgroup_normal_5_40_3> list;
}

public class Cblockgroup_normal_5_40_4
{   public int id;
	public int Parameter1;
	public int Parameter2;
	public int rail;
}

public class Cblockgroup_normal_5_40_4List
{
	public List<Cblockgroup_normal_5_40_4> list;
}

public class Cblockgroup_normal_5_40_5
{   public int id;
	public int Parameter1;
	public int Parameter2;
	public int rail;
}

public class Cblockgroup_normal_5_40_5List
{
	public List<Cblockgroup_normal_5_40_5> list;
}

public class Cblockgroup_normal_5_40_6
{   public int id;
	public int Parameter1;
	public int Parameter2;
	public int rail;
}

public class Cblockgroup_normal_5_40_6List
{
	public List<Cblockgroup_normal_5_40_6> list;
}

public class Cblockgroup_normal_5_40_7
{   public int id;
	public int Parameter1;
	public int Parameter2;
	public int rail;
}

public class Cblockgroup_normal_5_40_7List
{
	public List<Cblockgroup_normal_5_40_7> list;
}

public class Cblockgroup_normal_5_40_8
{   public int id;
	public int Parameter1;
	public int Parameter2;
	public int rail;
}

public class Cblockgroup_normal_5_40_8List
{
	public List<Cblockgroup_normal_5_40_8> list;
}

public class Cblockgroup_normal_5_40_9
{   public int id;
	public int Parameter1;
	public int Parameter2;
	public int rail;
}

public class Cblockgroup_normal_5_40_9List
{
	public List<Cblockgroup_normal_5_40_9> list;
}

/// <summary>
/// The 5_41_ group begins here, right after 5_40_9, since '1' in the fourth character sorts after
/// '0'. Its members follow the same 1, 10 to 19, 2, 20, 3 to 9 sequence.
/// </summary>
public class Cblockgroup_normal_5_41_1
{   public int id;
	public int Parameter1;
	public int Parameter2;
	public int rail;
}

public class Cblockgroup_normal_5_41_1List
{
	public List<Cblockgroup_normal_5_41_1> list;
}

public class Cblockgroup_normal_5_41_10
{   public int id;
	public int Parameter1;
	public int Parameter2;
	public int rail;
}

public class Cblockgroup_normal_5_41_10List
{
	public List<Cblockgroup_normal_5_41_10> list;
}

public class Cblockgroup_normal_5_41_11
{   public int id;
	public int Parameter1;
	public int Parameter2;
	public int rail;
}

public class Cblockgroup_normal_5_41_11List
{
	public List<Cblockgroup_normal_5_41_11> list;
}

public class Cblockgroup_normal_5_41_12
{   public int id;
	public int Parameter1;
	public int Parameter2;
	public int rail;
}

public class Cblockgroup_normal_5_41_12List
{
	public List<Cblockgroup_normal_5_41_12> list;
}

public class Cblockgroup_normal_5_41_13
{   public int id;
	public int Parameter1;
	public int Parameter2;
	public int rail;
}

public class Cblockgroup_normal_5_41_13List
{
	public List<Cblockgroup_normal_5_41_13> list;
}

public class Cblockgroup_normal_5_41_14
{   public int id;
	public int Parameter1;
	public int Parameter2;
	public int rail;
}

public class Cblockgroup_normal_5_41_14List
{
	public List<Cblockgroup_normal_5_41_14> list;
}

public class Cblockgroup_normal_5_41_15
{   public int id;
	public int Parameter1;
	public int Parameter2;
	public int rail;
}

public class Cblockgroup_normal_5_41_15List
{
	public List<Cblockgroup_normal_5_41_15> list;
}

public class Cblockgroup_normal_5_41_16
{   public int id;
	public int Parameter1;
	public int Parameter2;
	public int rail;
}

public class Cblockgroup_normal_5_41_16List
{
	public List<Cblockgroup_normal_5_41_16> list;
}

public class Cblockgroup_normal_5_41_17
{   public int id;
	public int Parameter1;
	public int Parameter2;
	public int rail;
}

public class Cblockgroup_normal_5_41_17List
{
	public List<Cblockgroup_normal_5_41_17> list;
}

public class Cblockgroup_normal_5_41_18
{   public int id;
	public int Parameter1;
	public int Parameter2;
	public int rail;
}

public class Cblockgroup_normal_5_41_18List
{
	public List<Cblockgroup_normal_5_41_18> list;
}

public class Cblockgroup_normal_5_41_19
{   public int id;
	public int Parameter1;
	public int Parameter2;
	public int rail;
}

public class Cblockgroup_normal_5_41_19List
{
	public List<Cblockgroup_normal_5_41_19> list;
}

public class Cblockgroup_normal_5_41_2
{   public int id;
	public int Parameter1;
	public int Parameter2;
	public int rail;
}

public class Cblockgroup_normal_5_41_2List
{
	public List<Cblockgroup_normal_5_41_2> list;
}

public class Cblockgroup_normal_5_41_20
{   public int id;
	public int Parameter1;
	public int Parameter2;
	public int rail;
}

public class Cblockgroup_normal_5_41_20List
{
	public List<Cblockgroup_normal_5_41_20> list;
}

public class Cblockgroup_normal_5_41_3
{   public int id;
	public int Parameter1;
	public int Parameter2;
	public int rail;
}

public class Cblockgroup_normal_5_41_3List
{
	public List<Cblockgroup_normal_5_41_3> list;
}

public class Cblockgroup_normal_5_41_4
{   public int id;
	public int Parameter1;
	public int Parameter2;
	public int rail;
}

public class Cblockgroup_normal_5_41_4List
{
	public List<Cblockgroup_normal_5_41_4> list;
}

public class Cblockgroup_normal_5_41_5
{   public int id;
	public int Parameter1;
	public int Parameter2;
	public int rail;
}

public class Cblockgroup_normal_5_41_5List
{
	public List<Cblockgroup_normal_5_41_5> list;
}

public class Cblockgroup_normal_5_41_6
{   public int id;
	public int Parameter1;
	public int Parameter2;
	public int rail;
}

public class Cblockgroup_normal_5_41_6List
{
	public List<Cblockgroup_normal_5_41_6> list;
}

public class Cblockgroup_normal_5_41_7
{   public int id;
	public int Parameter1;
	public int Parameter2;
	public int rail;
}

public class Cblockgroup_normal_5_41_7List
{
	public List<Cblockgroup_normal_5_41_7> list;
}

public class Cblockgroup_normal_5_41_8
{   public int id;
	public int Parameter1;
	public int Parameter2;
	public int rail;
}

public class Cblockgroup_normal_5_41_8List
{
	public List<Cblockgroup_normal_5_41_8> list;
}

public class Cblockgroup_normal_5_41_9
{   public int id;
	public int Parameter1;
	public int Parameter2;
	public int rail;
}

public class Cblockgroup_normal_5_41_9List
{
	public List<Cblockgroup_normal_5_41_9> list;
}

/// <summary>
/// The 5_4_ group comes after the whole 5_41_ group. Comparing character by character, the '1' in
/// 5_41 sorts before the '_' in 5_4_ ('1' is 49, '_' is 95), so 5_4_1 follows 5_41_9.
/// </summary>
public class Cblockgroup_normal_5_4_1
{   public int id;
	public int Parameter1;
	public int Parameter2;
	public int rail;
}

public class Cblockgroup_normal_5_4_1List
{
	/// <summary>
	/// A filled wrapper is typically built in one step, as new Cblockgroup_normal_5_4_1List { list
	/// = new List&lt;Cblockgroup_normal_5_4_1&gt;() }. Without the list assignment, the first Add
	/// call fails on null.
	/// </summary>
	public List<Cblockgroup_normal_5_4_1> list;
}

public class Cblockgroup_normal_5_4_10
{   public int id;
	public int Parameter1;
	public int Parameter2;
	public int rail;
}

public class Cblockgroup_normal_5_4_10List
{
	public List<Cblockgroup_normal_5_4_10> list;
}

public class Cblockgroup_normal_5_4_11
{   public int id;
	public int Parameter1;
	public int Parameter2;
	public int rail;
}

public class Cblockgroup_normal_5_4_11List
{
	public List<Cblockgroup_normal_5_4_11> list;
}

public class Cblockgroup_normal_5_4_12
{   public int id;
	public int Parameter1;
	public int Parameter2;
	public int rail;
}

public class Cblockgroup_normal_5_4_12List
{
	public List<Cblockgroup_normal_5_4_12> list;
}

public class Cblockgroup_normal_5_4_13
{   public int id;
	public int Parameter1;
	public int Parameter2;
	public int rail;
}

public class Cblockgroup_normal_5_4_13List
{
	public List<Cblockgroup_normal_5_4_13> list;
}

public class Cblockgroup_normal_5_4_14
{   public int id;
	public int Parameter1;
	public int Parameter2;
	public int rail;
}

public class Cblockgroup_normal_5_4_14List
{
	public List<Cblockgroup_normal_5_4_14> list;
}

public class Cblockgroup_normal_5_4_15
{   public int id;
	public int Parameter1;
	public int Parameter2;
	public int rail;
}

public class Cblockgroup_normal_5_4_15List
{
	public List<Cblockgroup_normal_5_4_15> list;
}

public class Cblockgroup_normal_5_4_16
{   public int id;
	public int Parameter1;
	public int Parameter2;
	public int rail;
}

public class Cblockgroup_normal_5_4_16List
{
	public List<Cblockgroup_normal_5_4_16> list;
}

public class Cblockgroup_normal_5_4_17
{   public int id;
	public int Parameter1;
	public int Parameter2;
	public int rail;
}

public class Cblockgroup_normal_5_4_17List
{
	public List<Cblockgroup_normal_5_4_17> list;
}

public class Cblockgroup_normal_5_4_18
{   public int id;
	public int Parameter1;
	public int Parameter2;
	public int rail;
}

public class Cblockgroup_normal_5_4_18List
{
	public List<Cblockgroup_normal_5_4_18> list;
}

public class Cblockgroup_normal_5_4_19
{   public int id;
	public int Parameter1;
	public int Parameter2;
	public int rail;
}

public class Cblockgroup_normal_5_4_19List
{
	public List<Cblockgroup_normal_5_4_19> list;
}

public class Cblockgroup_normal_5_4_2
{   public int id;
	public int Parameter1;
	public int Parameter2;
	public int rail;
}

public class Cblockgroup_normal_5_4_2List
{
	public List<Cblockgroup_normal_5_4_2> list;
}

public class Cblockgroup_normal_5_4_20
{   public int id;
	public int Parameter1;
	public int Parameter2;
	public int rail;
}

public class Cblockgroup_normal_5_4_20List
{
	public List<Cblockgroup_normal_5_4_20> list;
}

/// <summary>
/// 5_4_3 follows 5_4_20 by the same text ordering. Removing or renaming one class in a group does
/// not shift any other, since nothing here refers to another declaration by position.
/// </summary>
public class Cblockgroup_normal_5_4_3
{   public int id;
	public int Parameter1;
	public int Parameter2;
	public int rail;
}

public class Cblockgroup_normal_5_4_3List
{
	public List<Cblockgroup_normal_5_4_3> list;
}

public class Cblockgroup_normal_5_4_4
{   public int id;
	public int Parameter1;
	public int Parameter2;
	public int rail;
}

public class Cblockgroup_normal_5_4_4List
{
	public List<Cblockgroup_normal_5_4_4> list;
}

public class Cblockgroup_normal_5_4_5
{   public int id;
	public int Parameter1;
	public int Parameter2;
	public int rail;
}

public class Cblockgroup_normal_5_4_5List
{
	public List<Cblockgroup_normal_5_4_5> list;
}

public class Cblockgroup_normal_5_4_6
{   public int id;
	public int Parameter1;
	public int Parameter2;
	public int rail;
}

public class Cblockgroup_normal_5_4_6List
{
	/// <summary>
	/// Removing an element shifts every later element down by one index. Code that removes while
	/// looping forward by index skips the element that moved into the freed slot; looping backward
	/// from Count - 1 avoids this.
	/// </summary>
	public List<Cblockgroup_normal_5_4_6> list;
}

public class Cblockgroup_normal_5_4_7
{   public int id;
	public int Parameter1;
	public int Parameter2;
	public int rail;
}

public class Cblockgroup_normal_5_4_7List
{
	public List<Cblockgroup_normal_5_4_7> list;
}

public class Cblockgroup_normal_5_4_8
{   public int id;
	public int Parameter1;
	public int Parameter2;
	public int rail;
}

public class Cblockgroup_normal_5_4_8List
{
	public List<Cblockgroup_normal_5_4_8> list;
}

public class Cblockgroup_normal_5_4_9
{   public int id;
	public int Parameter1;
	public int Parameter2;
	public int rail;
}

public class Cblockgroup_normal_5_4_9List
{
	public List<Cblockgroup_normal_5_4_9> list;
}

/// <summary>
/// In the 5_51_ group, text ordering places 5_51_10 through 5_51_19, then 5_51_2, 5_51_20 and
/// 5_51_3 through 5_51_6 between 5_51_1 and 5_51_7.
/// </summary>
public class Cblockgroup_normal_5_51_1
{   public int id;
	public int Parameter1;
	public int Parameter2;
	public int rail;
}

public class Cblockgroup_normal_5_51_1List
{
	public List<Cblockgroup_normal_5_51_1> list;
}

public class Cblockgroup_normal_5_51_10
{   public int id;
	public int Parameter1;
	public int Parameter2;
	public int rail;
}

public class Cblockgroup_normal_5_51_10List
{
	public List<Cblockgroup_normal_5_51_10> list;
}

public class Cblockgroup_normal_5_51_11
{   public int id;
	public int Parameter1;
	public int Parameter2;
	public int rail;
}

public class Cblockgroup_normal_5_51_11List
{
	public List<Cblockgroup_normal_5_51_11> list;
}

public class Cblockgroup_normal_5_51_12
{   public int id;
	public int Parameter1;
	public int Parameter2;
	public int rail;
}

public class Cblockgroup_normal_5_51_12List
{
	/// <summary>
	/// Copying this list with new List&lt;T&gt;(list) copies the references, not the records.
	/// Editing a field through the copy changes the same object the original list holds.
	/// </summary>
	public List<Cblockgroup_normal_5_51_12> list;
}

public class Cblockgroup_normal_5_51_13
{   public int id;
	public int Parameter1;
	public int Parameter2;
	public int rail;
}

public class Cblockgroup_normal_5_51_13List
{
	public List<Cblockgroup_normal_5_51_13> list;
}

public class Cblockgroup_normal_5_51_14
{   public int id;
	public int Parameter1;
	public int Parameter2;
	public int rail;
}

public class Cblockgroup_normal_5_51_14List
{
	public List<Cblockgroup_normal_5_51_14> list;
}

public class Cblockgroup_normal_5_51_15
{   public int id;
	public int Parameter1;
	public int Parameter2;
	public int rail;
}

public class Cblockgroup_normal_5_51_15List
{
	public List<Cblockgroup_normal_5_51_15> list;
}

public class Cblockgroup_normal_5_51_16
{   public int id;
	public int Parameter1;
	public int Parameter2;
	public int rail;
}

public class Cblockgroup_normal_5_51_16List
{
	public List<Cblockgroup_normal_5_51_16> list;
}

public class Cblockgroup_normal_5_51_17
{   public int id;
	public int Parameter1;
	public int Parameter2;
	public int rail;
}

public class Cblockgroup_normal_5_51_17List
{
	public List<Cblockgroup_normal_5_51_17> list;
}

public class Cblockgroup_normal_5_51_18
{   public int id;
	public int Parameter1;
	public int Parameter2;
	public int rail;
}

public class Cblockgroup_normal_5_51_18List
{
	public List<Cblockgroup_normal_5_51_18> list;
}

public class Cblockgroup_normal_5_51_19
{   public int id;
	public int Parameter1;
	public int Parameter2;
	public int rail;
}

public class Cblockgroup_normal_5_51_19List
{
	public List<Cblockgroup_normal_5_51_19> list;
}

/// <summary>
/// Like every record class here, it can be created with new and no arguments, because a class that
/// declares no constructor gets a public parameterless one. Fields can then be assigned in any
/// order.
/// </summary>
public class Cblockgroup_normal_5_51_2
{   public int id;
	public int Parameter1;
	public int Parameter2;
	public int rail;
}

public class Cblockgroup_normal_5_51_2List
{
	public List<Cblockgroup_normal_5_51_2> list;
}

public class Cblockgroup_normal_5_51_20
{   public int id;
	public int Parameter1;
	public int Parameter2;
	public int rail;
}

public class Cblockgroup_normal_5_51_20List
{
	public List<Cblockgroup_normal_5_51_20> list;
}

public class Cblockgroup_normal_5_51_3
{   public int id;
	public int Parameter1;
	public int Parameter2;
	public int rail;
}

public class Cblockgroup_normal_5_51_3List
{
	public List<Cblockgroup_normal_5_51_3> list;
}

public class Cblockgroup_normal_5_51_4
{   public int id;
	public int Parameter1;
	public int Parameter2;
	public int rail;
}

public class Cblockgroup_normal_5_51_4List
{
	public List<Cblockgroup_normal_5_51_4> list;
}

public class Cblockgroup_normal_5_51_5
{   public int id;
	public int Parameter1;
	public int Parameter2;
	public int rail;
}

public class Cblockgroup_normal_5_51_5List
{
	public List<Cblockgroup_normal_5_51_5> list;
}

/// <summary>
/// Records in different lists may share an id value. Code that joins or merges lists by id has to
/// decide how to handle matches, since nothing in these types rejects them.
/// </summary>
public class Cblockgroup_normal_5_51_6
{   public int id;
	public int Parameter1;
	public int Parameter2;
	public int rail;
}

public class Cblockgroup_normal_5_51_6List
{
	public List<Cblockgroup_normal_5_51_6> list;
}

/// <summary>
/// The declaration order ends with 5_51_7. Under text ordering, 5_51_8 and 5_51_9 would sort after
/// it, so new classes in this group belong further down.
/// </summary>
public class Cblockgroup_normal_5_51_7
{   public int id;
	public int Parameter1;
	public int Parameter2;
	public int rail;
}

public class Cblockgroup_normal_5_51_7List
{
	/// <summary>
	/// A null entry in this list is returned as is by the indexer. Reading a field such as
	/// list[0].id on that entry throws NullReferenceException, so callers that allow nulls must
	/// check each element first.
	/// </summary>
	public List<Cblockgroup_normal_5_51_7> list;
}
