/*
 * Declares plain data holders for rows of block group tables. Each row type has the same four
 * public int fields and no logic. Each matching List type wraps a List of that row type in its
 * only field. None of the types has methods, a constructor, a base class or an interface, so the
 * tables share only their field shape, and code that reads them must name each type separately.
 * The using line is what lets every wrapper refer to List<T>.
 */
using System.Collections.Generic;

/// <summary>
/// One row of a table. A new instance has all four ints at 0, and nothing here checks their ranges
/// or requires id to be unique within a list, so any such rule must be kept by whatever fills the
/// list.
/// </summary>
public class Cblockgroup_normal_5_6_13{
    /// <summary>
    /// Since a field left unset and a field set to 0 both read as 0, a row cannot show whether id
    /// was ever assigned.
    /// </summary>
    public int id;
    public int Parameter1 ;
    public int Parameter2 ;
    /// <summary>
    /// rail, like the two Parameter fields, is a bare int with no meaning defined in this type.
    /// </summary>
    public int rail;
}
/// <summary>
/// Wraps one whole table of the row type above. It has no constructor, so a new wrapper's list is
/// null until something assigns it.
/// </summary>
public class Cblockgroup_normal_5_6_13List{
    /// <summary>
    /// Until assigned the list is null, which is a different state from an empty list, so code that
    /// iterates it must check for null first. Entries keep insertion order and duplicates stay.
    /// </summary>
    public List<Cblockgroup_normal_5_6_13> list;//专门用来装表
}

/// <summary>
/// Same fields as the 5_6_13 row but a separate type, so a row of this type cannot be added to the
/// 5_6_13 list or cast to that type. Moving data between tables needs field-by-field copying.
/// </summary>
public class Cblockgroup_normal_5_6_14{
    public int id;
    public int Parameter1 ;
    public int Parameter2 ;
    public int rail;
}
/// <summary>
/// The element type of each wrapper is fixed by its generic argument, so pairing a wrapper with the
/// wrong row type fails at compile time, not at run time.
/// </summary>
public class Cblockgroup_normal_5_6_14List{
    public List<Cblockgroup_normal_5_6_14> list;//专门用来装表
}

/// <summary>
/// Rows are classes, not structs, so a list holds references. Two entries, or two lists, can point
/// at one row object, and a change made through one shows in all of them.
/// </summary>
public class Cblockgroup_normal_5_6_15{
    public int id;
    public int Parameter1 ;
    public int Parameter2 ;
    public int rail;
}
public class Cblockgroup_normal_5_6_15List{
    public List<Cblockgroup_normal_5_6_15> list;//专门用来装表
}

/// <summary>
/// All fields are public, so any code holding a row can change it in place with no check or
/// notification.
/// </summary>
public class Cblockgroup_normal_5_6_16{
    public int id;
    public int Parameter1 ;
    public int Parameter2 ;
    public int rail;
}
public class Cblockgroup_normal_5_6_16List{
    public List<Cblockgroup_normal_5_6_16> list;//专门用来装表
}

/// <summary>
/// Adding or renaming a field in one row type leaves every other row type unchanged. Code that
/// treats the tables alike needs each type changed in step.
/// </summary>
public class Cblockgroup_normal_5_6_17{
    public int id;
    public int Parameter1 ;
    public int Parameter2 ;
    public int rail;
}
public class Cblockgroup_normal_5_6_17List{
    public List<Cblockgroup_normal_5_6_17> list;//专门用来装表
}

/// <summary>
/// The name is the only thing that ties this type to its table. Renaming it breaks every place that
/// names it.
/// </summary>
public class Cblockgroup_normal_5_6_18{
    public int id;
    public int Parameter1 ;
    public int Parameter2 ;
    public int rail;
}
/// <summary>
/// Assigning a wrapper to another variable copies the reference, not the list, so both variables
/// then share one list.
/// </summary>
public class Cblockgroup_normal_5_6_18List{
    public List<Cblockgroup_normal_5_6_18> list;//专门用来装表
}

public class Cblockgroup_normal_5_6_19{
    public int id;
    public int Parameter1 ;
    public int Parameter2 ;
    public int rail;
}
public class Cblockgroup_normal_5_6_19List{
    public List<Cblockgroup_normal_5_6_19> list;//专门用来装表
}

/// <summary>
/// _2 follows _19 because the declarations run in the text order of their names. C# ignores
/// declaration order, so where a new table type is placed changes nothing.
/// </summary>
public class Cblockgroup_normal_5_6_2{
    public int id;
    public int Parameter1 ;
    public int Parameter2 ;
    public int rail;
}
/// <summary>
/// As with every wrapper here, list can be set back to null at any time because the field is public
/// and writable.
/// </summary>
public class Cblockgroup_normal_5_6_2List{
    public List<Cblockgroup_normal_5_6_2> list;//专门用来装表
}

public class Cblockgroup_normal_5_6_20{
    public int id;
    public int Parameter1 ;
    public int Parameter2 ;
    public int rail;
}
public class Cblockgroup_normal_5_6_20List{
    public List<Cblockgroup_normal_5_6_20> list;//专门用来装表
}

/// <summary>
/// Same four fields in the same order. Field order in the source does not change how code accesses
/// them by name.
/// </summary>
public class Cblockgroup_normal_5_6_3{
    public int id;
    public int Parameter1 ;
    public int Parameter2 ;
    public int rail;
}
public class Cblockgroup_normal_5_6_3List{
    public List<Cblockgroup_normal_5_6_3> list;//专门用来装表
}

public class Cblockgroup_normal_5_6_4{
    public int id;
    public int Parameter1 ;
    public int Parameter2 ;
    public int rail;
}
public class Cblockgroup_normal_5_6_4List{
    public List<Cblockgroup_normal_5_6_4> list;//专门用来装表
}

/// <summary>
/// An int field holds values from int.MinValue to int.MaxValue. Storing a long in it needs an
/// explicit cast, which can silently wrap values out of range.
/// </summary>
public class Cblockgroup_normal_5_6_5{
    public int id;
    public int Parameter1 ;
    public int Parameter2 ;
    public int rail;
}
public class Cblockgroup_normal_5_6_5List{
    public List<Cblockgroup_normal_5_6_5> list;//专门用来装表
}

/// <summary>
/// Like the other row types, this one lives in the global namespace, so its name must not clash
/// with any other global type.
/// </summary>
public class Cblockgroup_normal_5_6_6{
    public int id;
    public int Parameter1 ;
    public int Parameter2 ;
    public int rail;
}
public class Cblockgroup_normal_5_6_6List{
    public List<Cblockgroup_normal_5_6_6> list;//专门用来装表
}

public class Cblockgroup_normal_5_6_7{
    public int id;
    public int Parameter1 ;
    public int Parameter2 ;
    public int rail;
}
public class Cblockgroup_normal_5_6_7List{
    public List<Cblockgroup_normal_5_6_7> list;//专门用来装表
}

/// <summary>
/// No equality members are declared, so two rows with equal field values still compare unequal
/// unless they are the same object. This matters for List.Contains and Remove.
/// </summary>
public class Cblockgroup_normal_5_6_8{
    public int id;
    public int Parameter1 ;
    public int Parameter2 ;
    public int rail;
}
public class Cblockgroup_normal_5_6_8List{
    public List<Cblockgroup_normal_5_6_8> list;//专门用来装表
}

/// <summary>
/// Last of the 5_6 types in text order. The 5_71 group follows with the same row-and-wrapper
/// pairing.
/// </summary>
public class Cblockgroup_normal_5_6_9{
    public int id;
    public int Parameter1 ;
    public int Parameter2 ;
    public int rail;
}
public class Cblockgroup_normal_5_6_9List{
    public List<Cblockgroup_normal_5_6_9> list;//专门用来装表
}

/// <summary>
/// The 5_71 group, like the 5_72 and 5_73 groups after it, has types for _1 through _20, declared
/// in text order of their names.
/// </summary>
public class Cblockgroup_normal_5_71_1{
    public int id;
    public int Parameter1 ;
    public int Parameter2 ;
    public int rail;
}
/// <summary>
/// A wrapper's list may be empty, so code must not assume the list has a first element.
/// </summary>
public class Cblockgroup_normal_5_71_1List{
    public List<Cblockgroup_normal_5_71_1> list;//专门用来装表
}

public class Cblockgroup_normal_5_71_10{
    public int id;
    public int Parameter1 ;
    public int Parameter2 ;
    public int rail;
}
public class Cblockgroup_normal_5_71_10List{
    public List<Cblockgroup_normal_5_71_10> list;//专门用来装表
}

/// <summary>
/// Sorting a table's list by id is up to its user. The type imposes no order.
/// </summary>
public class Cblockgroup_normal_5_71_11{
    public int id;
    public int Parameter1 ;
    public int Parameter2 ;
    public int rail;
}
public class Cblockgroup_normal_5_71_11List{
    public List<Cblockgroup_normal_5_71_11> list;//专门用来装表
}

public class Cblockgroup_normal_5_71_12{
    public int id;
    public int Parameter1 ;
    public int Parameter2 ;
    public int rail;
}
public class Cblockgroup_normal_5_71_12List{
    public List<Cblockgroup_normal_5_71_12> list;//专门用来装表
}

/// <summary>
/// Because fields are public and there are no properties, nothing can validate a value as it is
/// set. A bad value stays until something overwrites it.
/// </summary>
public class Cblockgroup_normal_5_71_13{
    public int id;
    public int Parameter1 ;
    public int Parameter2 ;
    public int rail;
}
public class Cblockgroup_normal_5_71_13List{
    public List<Cblockgroup_normal_5_71_13> list;//专门用来装表
}

public class Cblockgroup_normal_5_71_14{
    public int id;
    public int Parameter1 ;
    public int Parameter2 ;
    public int rail;
}
public class Cblockgroup_normal_5_71_14List{
    public List<Cblockgroup_normal_5_71_14> list;//专门用来装表
}

public class Cblockgroup_normal_5_71_15{
    public int id;
    public int Parameter1 ;
    public int Parameter2 ;
    public int rail;
}
/// <summary>
/// Replacing list drops the wrapper's reference to the old list. Holders of the old list keep their
/// own reference and see no further changes made through the wrapper.
/// </summary>
public class Cblockgroup_normal_5_71_15List{
    public List<Cblockgroup_normal_5_71_15> list;//专门用来装表
}

public class Cblockgroup_normal_5_71_16{
    public int id;
    public int Parameter1 ;
    public int Parameter2 ;
    public int rail;
}
public class Cblockgroup_normal_5_71_16List{
    public List<Cblockgroup_normal_5_71_16> list;//专门用来装表
}

public class Cblockgroup_normal_5_71_17{
    public int id;
    public int Parameter1 ;
    public int Parameter2 ;
    public int rail;
}
public class Cblockgroup_normal_5_71_17List{
    public List<Cblockgroup_normal_5_71_17> list;//专门用来装表
}

/// <summary>
/// Same layout as every other row type. The default constructor leaves every field at 0.
/// </summary>
public class Cblockgroup_normal_5_71_18{
    public int id;
    public int Parameter1 ;
    public int Parameter2 ;
    public int rail;
}
public class Cblockgroup_normal_5_71_18List{
    public List<Cblockgroup_normal_5_71_18> list;//专门用来装表
}

public class Cblockgroup_normal_5_71_19{
    public int id;
    public int Parameter1 ;
    public int Parameter2 ;
    public int rail;
}
public class Cblockgroup_normal_5_71_19List{
    public List<Cblockgroup_normal_5_71_19> list;//专门用来装表
}

/// <summary>
/// _2 again follows _19 and precedes _20, because the types are in text order of their names rather
/// than numeric order.
/// </summary>
public class Cblockgroup_normal_5_71_2{
    public int id;
    public int Parameter1 ;
    public int Parameter2 ;
    public int rail;
}
public class Cblockgroup_normal_5_71_2List{
    public List<Cblockgroup_normal_5_71_2> list;//专门用来装表
}

public class Cblockgroup_normal_5_71_20{
    public int id;
    public int Parameter1 ;
    public int Parameter2 ;
    public int rail;
}
public class Cblockgroup_normal_5_71_20List{
    public List<Cblockgroup_normal_5_71_20> list;//专门用来装表
}

/// <summary>
/// Every row type is separate, so a method that works on one table's rows cannot take another
/// table's rows without an overload or a copy.
/// </summary>
public class Cblockgroup_normal_5_71_3{
    public int id;
    public int Parameter1 ;
    public int Parameter2 ;
    public int rail;
}
public class Cblockgroup_normal_5_71_3List{
    public List<Cblockgroup_normal_5_71_3> list;//专门用来装表
}

public class Cblockgroup_normal_5_71_4{
    public int id;
    public int Parameter1 ;
    public int Parameter2 ;
    public int rail;
}
public class Cblockgroup_normal_5_71_4List{
    public List<Cblockgroup_normal_5_71_4> list;//专门用来装表
}

public class Cblockgroup_normal_5_71_5{
    public int id;
    public int Parameter1 ;
    public int Parameter2 ;
    public int rail;
}
/// <summary>
/// A null entry can be added to the list, so readers that touch row fields should expect possible
/// null elements.
/// </summary>
public class Cblockgroup_normal_5_71_5List{
    public List<Cblockgroup_normal_5_71_5> list;//专门用来装表
}

public class Cblockgroup_normal_5_71_6{
    public int id;
    public int Parameter1 ;
    public int Parameter2 ;
    public int rail;
}
public class Cblockgroup_normal_5_71_6List{
    public List<Cblockgroup_normal_5_71_6> list;//专门用来装表
}

public class Cblockgroup_normal_5_71_7{
    public int id;
    public int Parameter1 ;
    public int Parameter2 ;
    public int rail;
}
public class Cblockgroup_normal_5_71_7List{
    public List<Cblockgroup_normal_5_71_7> list;//专门用来装表
}

public class Cblockgroup_normal_5_71_8{
    public int id;
    public int Parameter1 ;
    public int Parameter2 ;
    public int rail;
}
public class Cblockgroup_normal_5_71_8List{
    public List<Cblockgroup_normal_5_71_8> list;//专门用来装表
}

/// <summary>
/// Last of the 5_71 group in text order. The 5_72 group starts next and repeats the same field set.
/// </summary>
public class Cblockgroup_normal_5_71_9{
    public int id;
    public int Parameter1 ;
    public int Parameter2 ;
    public int rail;
}
public class Cblockgroup_normal_5_71_9List{
    public List<Cblockgroup_normal_5_71_9> list;//专门用来装表
}

/// <summary>
/// First of the 5_72 group. Its _1 through _20 types match the 5_71 types field for field.
/// </summary>
public class Cblockgroup_normal_5_72_1{
    public int id;
    public int Parameter1 ;
    public int Parameter2 ;
    public int rail;
}
public class Cblockgroup_normal_5_72_1List{
    public List<Cblockgroup_normal_5_72_1> list;//专门用来装表
}

public class Cblockgroup_normal_5_72_10{
    public int id;
    public int Parameter1 ;
    public int Parameter2 ;
    public int rail;
}
/// <summary>
/// Wrapper for the 5_72_10 table. It holds only the list, with no count, version or id index of its
/// own.
/// </summary>
public class Cblockgroup_normal_5_72_10List{
    public List<Cblockgroup_normal_5_72_10> list;//专门用来装表
}

public class Cblockgroup_normal_5_72_11{
    public int id;
    public int Parameter1 ;
    public int Parameter2 ;
    public int rail;
}
public class Cblockgroup_normal_5_72_11List{
    public List<Cblockgroup_normal_5_72_11> list;//专门用来装表
}

public class Cblockgroup_normal_5_72_12{
    public int id;
    public int Parameter1 ;
    public int Parameter2 ;
    public int rail;
}
public class Cblockgroup_normal_5_72_12List{
    public List<Cblockgroup_normal_5_72_12> list;//专门用来装表
}

public class Cblockgroup_normal_5_72_13{
    public int id;
    public int Parameter1 ;
    public int Parameter2 ;
    public int rail;
}
public class Cblockgroup_normal_5_72_13List{
    public List<Cblockgroup_normal_5_72_13> list;//专门用来装表
}

/// <summary>
/// Reading id, Parameter1, Parameter2 and rail from a row never fails once the row itself is
/// non-null, since ints cannot be null.
/// </summary>
public class Cblockgroup_normal_5_72_14{
    public int id;
    public int Parameter1 ;
    public int Parameter2 ;
    public int rail;
}
public class Cblockgroup_normal_5_72_14List{
    public List<Cblockgroup_normal_5_72_14> list;//专门用来装表
}

public class Cblockgroup_normal_5_72_15{
    public int id;
    public int Parameter1 ;
    public int Parameter2 ;
    public int rail;
}
public class Cblockgroup_normal_5_72_15List{
    public List<Cblockgroup_normal_5_72_15> list;//专门用来装表
}

public class Cblockgroup_normal_5_72_16{
    public int id;
    public int Parameter1 ;
    public int Parameter2 ;
    public int rail;
}
public class Cblockgroup_normal_5_72_16List{
    public List<Cblockgroup_normal_5_72_16> list;//专门用来装表
}

public class Cblockgroup_normal_5_72_17{
    public int id;
    public int Parameter1 ;
    public int Parameter2 ;
    public int rail;
}
/// <summary>
/// Changing a row that is already in the list needs no write-back to the list, because the list
/// holds a reference to that same object.
/// </summary>
public class Cblockgroup_normal_5_72_17List{
    public List<Cblockgroup_normal_5_72_17> list;//专门用来装表
}

public class Cblockgroup_normal_5_72_18{
    public int id;
    public int Parameter1 ;
    public int Parameter2 ;
    public int rail;
}
public class Cblockgroup_normal_5_72_18List{
    public List<Cblockgroup_normal_5_72_18> list;//专门用来装表
}

public class Cblockgroup_normal_5_72_19{
    public int id;
    public int Parameter1 ;
    public int Parameter2 ;
    public int rail;
}
public class Cblockgroup_normal_5_72_19List{
    public List<Cblockgroup_normal_5_72_19> list;//专门用来装表
}

public class Cblockgroup_normal_5_72_2{
    public int id;
    public int Parameter1 ;
    public int Parameter2 ;
    public int rail;
}
public class Cblockgroup_normal_5_72_2List{
    public List<Cblockgroup_normal_5_72_2> list;//专门用来装表
}

public class Cblockgroup_normal_5_72_20{
    public int id;
    public int Parameter1 ;
    public int Parameter2 ;
    public int rail;
}
public class Cblockgroup_normal_5_72_20List{
    public List<Cblockgroup_normal_5_72_20> list;//专门用来装表
}

/// <summary>
/// Types stay distinct even where their fields match, so a 5_72_3 row and a 5_71_3 row are not
/// interchangeable.
/// </summary>
public class Cblockgroup_normal_5_72_3{
    public int id;
    public int Parameter1 ;
    public int Parameter2 ;
    public int rail;
}
public class Cblockgroup_normal_5_72_3List{
    public List<Cblockgroup_normal_5_72_3> list;//专门用来装表
}

public class Cblockgroup_normal_5_72_4{
    public int id;
    public int Parameter1 ;
    public int Parameter2 ;
    public int rail;
}
public class Cblockgroup_normal_5_72_4List{
    public List<Cblockgroup_normal_5_72_4> list;//专门用来装表
}

public class Cblockgroup_normal_5_72_5{
    public int id;
    public int Parameter1 ;
    public int Parameter2 ;
    public int rail;
}
public class Cblockgroup_normal_5_72_5List{
    public List<Cblockgroup_normal_5_72_5> list;//专门用来装表
}

public class Cblockgroup_normal_5_72_6{
    public int id;
    public int Parameter1 ;
    public int Parameter2 ;
    public int rail;
}
public class Cblockgroup_normal_5_72_6List{
    public List<Cblockgroup_normal_5_72_6> list;//专门用来装表
}

/// <summary>
/// Same pattern again. Any shared handling across tables must repeat per type, as no common base
/// type exists.
/// </summary>
public class Cblockgroup_normal_5_72_7{
    public int id;
    public int Parameter1 ;
    public int Parameter2 ;
    public int rail;
}
public class Cblockgroup_normal_5_72_7List{
    public List<Cblockgroup_normal_5_72_7> list;//专门用来装表
}

public class Cblockgroup_normal_5_72_8{
    public int id;
    public int Parameter1 ;
    public int Parameter2 ;
    public int rail;
}
public class Cblockgroup_normal_5_72_8List{
    public List<Cblockgroup_normal_5_72_8> list;//专门用来装表
}

public class Cblockgroup_normal_5_72_9{
    public int id;
    public int Parameter1 ;
    public int Parameter2 ;
    public int rail;
}
public class Cblockgroup_normal_5_72_9List{
    public List<Cblockgroup_normal_5_72_9> list;//专门用来装表
}

/// <summary>
/// First of the 5_73 group, again covering _1 through _20 in text order.
/// </summary>
public class Cblockgroup_normal_5_73_1{
    public int id;
    public int Parameter1 ;
    public int Parameter2 ;
    public int rail;
}
public class Cblockgroup_normal_5_73_1List{
    public List<Cblockgroup_normal_5_73_1> list;//专门用来装表
}

public class Cblockgroup_normal_5_73_10{
    public int id;
    public int Parameter1 ;
    public int Parameter2 ;
    public int rail;
}
public class Cblockgroup_normal_5_73_10List{
    public List<Cblockgroup_normal_5_73_10> list;//专门用来装表
}

public class Cblockgroup_normal_5_73_11{
    public int id;
    public int Parameter1 ;
    public int Parameter2 ;
    public int rail;
}
public class Cblockgroup_normal_5_73_11List{
    public List<Cblockgroup_normal_5_73_11> list;//专门用来装表
}

public class Cblockgroup_normal_5_73_12{
    public int id;
    public int Parameter1 ;
    public int Parameter2 ;
    public int rail;
}
/// <summary>
/// Wrapper for the 5_73_12 table. Its list behaves like every other list here: null at start, then
/// insertion order and duplicates kept once assigned.
/// </summary>
public class Cblockgroup_normal_5_73_12List{
    public List<Cblockgroup_normal_5_73_12> list;//专门用来装表
}

public class Cblockgroup_normal_5_73_13{
    public int id;
    public int Parameter1 ;
    public int Parameter2 ;
    public int rail;
}
public class Cblockgroup_normal_5_73_13List{
    public List<Cblockgroup_normal_5_73_13> list;//专门用来装表
}

public class Cblockgroup_normal_5_73_14{
    public int id;
    public int Parameter1 ;
    public int Parameter2 ;
    public int rail;
}
public class Cblockgroup_normal_5_73_14List{
    public List<Cblockgroup_normal_5_73_14> list;//专门用来装表
}

public class Cblockgroup_normal_5_73_15{
    public int id;
    public int Parameter1 ;
    public int Parameter2 ;
    public int rail;
}
public class Cblockgroup_normal_5_73_15List{
    public List<Cblockgroup_normal_5_73_15> list;//专门用来装表
}

public class Cblockgroup_normal_5_73_16{
    public int id;
    public int Parameter1 ;
    public int Parameter2 ;
    public int rail;
}
public class Cblockgroup_normal_5_73_16List{
    public List<Cblockgroup_normal_5_73_16> list;//专门用来装表
}

public class Cblockgroup_normal_5_73_17{
    public int id;
    public int Parameter1 ;
    public int Parameter2 ;
    public int rail;
}
public class Cblockgroup_normal_5_73_17List{
    public List<Cblockgroup_normal_5_73_17> list;//专门用来装表
}

/// <summary>
/// Rows created with object initializers get only the fields named there. Every other field stays
/// at 0.
/// </summary>
public class Cblockgroup_normal_5_73_18{
    public int id;
    public int Parameter1 ;
    public int Parameter2 ;
    public int rail;
}
public class Cblockgroup_normal_5_73_18List{
    public List<Cblockgroup_normal_5_73_18> list;//专门用来装表
}

public class Cblockgroup_normal_5_73_19{
    public int id;
    public int Parameter1 ;
    public int Parameter2 ;
    public int rail;
}
public class Cblockgroup_normal_5_73_19List{
    public List<Cblockgroup_normal_5_73_19> list;//专门用来装表
}

public class Cblockgroup_normal_5_73_2{
    public int id;
    public int Parameter1 ;
    public int Parameter2 ;
    public int rail;
}
public class Cblockgroup_normal_5_73_2List{
    public List<Cblockgroup_normal_5_73_2> list;//专门用来装表
}

public class Cblockgroup_normal_5_73_20{
    public int id;
    public int Parameter1 ;
    public int Parameter2 ;
    public int rail;
}
public class Cblockgroup_normal_5_73_20List{
    public List<Cblockgroup_normal_5_73_20> list;//专门用来装表
}

/// <summary>
/// Same fields. Code that compares a row against an all-zero default cannot tell an unset row from
/// a row whose data is all zeros.
/// </summary>
public class Cblockgroup_normal_5_73_3{
    public int id;
    public int Parameter1 ;
    public int Parameter2 ;
    public int rail;
}
public class Cblockgroup_normal_5_73_3List{
    public List<Cblockgroup_normal_5_73_3> list;//专门用来装表
}

public class Cblockgroup_normal_5_73_4{
    public int id;
    public int Parameter1 ;
    public int Parameter2 ;
    public int rail;
}
public class Cblockgroup_normal_5_73_4List{
    public List<Cblockgroup_normal_5_73_4> list;//专门用来装表
}

public class Cblockgroup_normal_5_73_5{
    public int id;
    public int Parameter1 ;
    public int Parameter2 ;
    public int rail;
}
public class Cblockgroup_normal_5_73_5List{
    public List<Cblockgroup_normal_5_73_5> list;//专门用来装表
}

public class Cblockgroup_normal_5_73_6{
    public int id;
    public int Parameter1 ;
    public int Parameter2 ;
    public int rail;
}
public class Cblockgroup_normal_5_73_6List{
    public List<Cblockgroup_normal_5_73_6> list;//专门用来装表
}

public class Cblockgroup_normal_5_73_7{
    public int id;
    public int Parameter1 ;
    public int Parameter2 ;
    public int rail;
}
public class Cblockgroup_normal_5_73_7List{
    public List<Cblockgroup_normal_5_73_7> list;//专门用来装表
}

public class Cblockgroup_normal_5_73_8{
    public int id;
    public int Parameter1 ;
    public int Parameter2 ;
    public int rail;
}
public class Cblockgroup_normal_5_73_8List{
    public List<Cblockgroup_normal_5_73_8> list;//专门用来装表
}

/// <summary>
/// Last of the 5_73 group in text order, before the 5_74 group.
/// </summary>
public class Cblockgroup_normal_5_73_9{
    public int id;
    public int Parameter1 ;
    public int Parameter2 ;
    public int rail;
}
public class Cblockgroup_normal_5_73_9List{
    public List<Cblockgroup_normal_5_73_9> list;//专门用来装表
}

/// <summary>
/// The 5_74 group begins with _1 and, in text order, moves on to _10 next.
/// </summary>
public class Cblockgroup_normal_5_74_1{
    public int id;
    public int Parameter1 ;
    public int Parameter2 ;
    public int rail;
}
public class Cblockgroup_normal_5_74_1List{
    public List<Cblockgroup_normal_5_74_1> list;//专门用来装表
}

public class Cblockgroup_normal_5_74_10{
    public int id;
    public int Parameter1 ;
    public int Parameter2 ;
    public int rail;
}
public class Cblockgroup_normal_5_74_10List{
    public List<Cblockgroup_normal_5_74_10> list;//专门用来装表
}

public class Cblockgroup_normal_5_74_11{
    public int id;
    public int Parameter1 ;
    public int Parameter2 ;
    public int rail;
}
/// <summary>
/// Wrapper for the 5_74_11 table. A new wrapper gets no list until one is assigned.
/// </summary>
public class Cblockgroup_normal_5_74_11List{
    public List<Cblockgroup_normal_5_74_11> list;//专门用来装表
}

public class Cblockgroup_normal_5_74_12{
    public int id;
    public int Parameter1 ;
    public int Parameter2 ;
    public int rail;
}
public class Cblockgroup_normal_5_74_12List{
    public List<Cblockgroup_normal_5_74_12> list;//专门用来装表
}

public class Cblockgroup_normal_5_74_13{
    public int id;
    public int Parameter1 ;
    public int Parameter2 ;
    public int rail;
}
public class Cblockgroup_normal_5_74_13List{
    public List<Cblockgroup_normal_5_74_13> list;//专门用来装表
}

/// <summary>
/// Last row type declared. It has the same four int fields, all starting at 0.
/// </summary>
public class Cblockgroup_normal_5_74_14{
    public int id;
    public int Parameter1 ;
    public int Parameter2 ;
    public int rail;
}
public class Cblockgroup_normal_5_74_14List{
    /// <summary>
    /// A null list here, as in any wrapper, makes a foreach over it throw a NullReferenceException,
    /// so assign a list or check before iterating.
    /// </summary>
    public List<Cblockgroup_normal_5_74_14> list;//专门用来装表
}
