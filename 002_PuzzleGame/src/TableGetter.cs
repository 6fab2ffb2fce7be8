/*
 * Declares flat record types, each with an integer id and three string fields, and wrapper types
 * that each hold one public List of the matching record. None of these types has its own methods,
 * properties or constructors. Data only gets in when outside code assigns fields, and every field
 * starts at its default: 0 for id, null for the strings and for each list. The record types share
 * one shape but are unrelated classes with no common base or interface. A value of one cannot go
 * into another's list, or be passed where another is expected, without copying it field by field.
 */
using UnityEngine;
using System.Collections.Generic;
public class Cstefc_color2_6List
{
	/// <summary>
	/// The field has no initializer, so it stays null until assigned, and reading Count or
	/// iterating before then throws NullReferenceException. List&lt;T&gt; itself enforces no unique
	/// ids, no ordering and no non-null entries, so any of these must be checked by whoever reads
	/// the list.
	/// </summary>
	public List<Cstefc_color2_6> list;
}

public class Cstefc_color2_7
{
	/// <summary>
	/// An id left unset reads as 0, so id alone cannot tell a record that was never filled in from
	/// one explicitly given 0. No range check exists, so negative values are accepted too.
	/// </summary>
	public int id;
	/// <summary>
	/// A plain string that is neither parsed nor validated here; it is null until something assigns
	/// it.
	/// </summary>
	public string Parameter;
	/// <summary>
	/// This and the next field are independent strings. Nothing requires both to be set or ties one
	/// value to the other.
	/// </summary>
	public string normal_material;
	public string hinormal_material;

}


public class Cstefc_color2_7List
{
	public List<Cstefc_color2_7> list;
}

public class Cstefc_color2_8
{
	public int id;
	public string Parameter;
	public string normal_material;
	public string hinormal_material;

}


public class Cstefc_color2_8List
{
	public List<Cstefc_color2_8> list;
}

public class Cstefc_color2_9
{
	public int id;
	public string Parameter;
	public string normal_material;
	public string hinormal_material;

}


public class Cstefc_color2_9List
{
	public List<Cstefc_color2_9> list;
}

/// <summary>
/// Declaration order here is lexical (3_1, 3_10 through 3_14, then 3_2), but in C# the order of
/// type declarations has no effect. New types can be placed anywhere without changing behaviour.
/// </summary>
public class Cstefc_color3_1
{
	public int id;
	public string Parameter;
	public string normal_material;
	public string hinormal_material;

}


public class Cstefc_color3_1List
{
	/// <summary>
	/// Because this is a public field rather than a property, any caller can swap in another List
	/// or null at any time. Every holder of the same wrapper instance sees that change at once.
	/// </summary>
	public List<Cstefc_color3_1> list;
}

/// <summary>
/// Each record is its own type, so adding or renaming a field here changes only this class. The
/// similarly named classes keep their four fields and must be edited one by one if they should
/// match.
/// </summary>
public class Cstefc_color3_10
{
	public int id;
	public string Parameter;
	public string normal_material;
	public string hinormal_material;

}


public class Cstefc_color3_10List
{
	public List<Cstefc_color3_10> list;
}

public class Cstefc_color3_11
{
	public int id;
	public string Parameter;
	public string normal_material;
	public string hinormal_material;

}


public class Cstefc_color3_11List
{
	public List<Cstefc_color3_11> list;
}

public class Cstefc_color3_12
{
	public int id;
	public string Parameter;
	public string normal_material;
	public string hinormal_material;

}


public class Cstefc_color3_12List
{
	public List<Cstefc_color3_12> list;
}

public class Cstefc_color3_13
{
	public int id;
	public string Parameter;
	public string normal_material;
	public string hinormal_material;

}


public class Cstefc_color3_13List
{
	public List<Cstefc_color3_13> list;
}

public class Cstefc_color3_14
{
	public int id;
	public string Parameter;
	public string normal_material;
	public string hinormal_material;

}


public class Cstefc_color3_14List
{
	public List<Cstefc_color3_14> list;
}

public class Cstefc_color3_2
{
	public int id;
	public string Parameter;
	public string normal_material;
	public string hinormal_material;

}


public class Cstefc_color3_2List
{
	public List<Cstefc_color3_2> list;
}

public class Cstefc_color3_3
{
	public int id;
	public string Parameter;
	public string normal_material;
	public string hinormal_material;

}


public class Cstefc_color3_3List
{
	public List<Cstefc_color3_3> list;
}

public class Cstefc_color3_4
{
	public int id;
	public string Parameter;
	public string normal_material;
	public string hinormal_material;

}


public class Cstefc_color3_4List
{
	public List<Cstefc_color3_4> list;
}

public class Cstefc_color3_5
{
	public int id;
	public string Parameter;
	public string normal_material;
	public string hinormal_material;

}


public class Cstefc_color3_5List
{
	public List<Cstefc_color3_5> list;
}

public class Cstefc_color3_6
{
	public int id;
	public string Parameter;
	public string normal_material;
	public string hinormal_material;

}


public class Cstefc_color3_6List
{
	public List<Cstefc_color3_6> list;
}

public class Cstefc_color3_7
{
	public int id;
	public string Parameter;
	public string normal_material;
	public string hinormal_material;

}


public class Cstefc_color3_7List
{
	public List<Cstefc_color3_7> list;
}

public class Cstefc_color3_8
{
	public int id;
	public string Parameter;
	public string normal_material;
	public string hinormal_material;

}


public class Cstefc_color3_8List
{
	public List<Cstefc_color3_8> list;
}

public class Cstefc_color3_9
{
	public int id;
	public string Parameter;
	public string normal_material;
	public string hinormal_material;

}


public class Cstefc_color3_9List
{
	public List<Cstefc_color3_9> list;
}

/// <summary>
/// These are classes, so assigning a record to another variable copies the reference, not the data.
/// A field changed through one variable is visible through every other variable and list slot that
/// refers to the same instance.
/// </summary>
public class Cstefc_color4_1
{
	public int id;
	public string Parameter;
	public string normal_material;
	public string hinormal_material;

}


public class Cstefc_color4_1List
{
	/// <summary>
	/// A List of a class type can hold null entries, and adding one is not rejected. Code that
	/// reads id or the strings from each element needs to allow for a null element.
	/// </summary>
	public List<Cstefc_color4_1> list;
}

public class Cstefc_color4_10
{
	public int id;
	public string Parameter;
	public string normal_material;
	public string hinormal_material;

}


public class Cstefc_color4_10List
{
	public List<Cstefc_color4_10> list;
}

public class Cstefc_color4_11
{
	public int id;
	public string Parameter;
	public string normal_material;
	public string hinormal_material;

}


public class Cstefc_color4_11List
{
	public List<Cstefc_color4_11> list;
}

public class Cstefc_color4_12
{
	public int id;
	public string Parameter;
	public string normal_material;
	public string hinormal_material;

}


public class Cstefc_color4_12List
{
	public List<Cstefc_color4_12> list;
}

public class Cstefc_color4_13
{
	public int id;
	public string Parameter;
	public string normal_material;
	public string hinormal_material;

}


public class Cstefc_color4_13List
{
	public List<Cstefc_color4_13> list;
}

public class Cstefc_color4_14
{
	public int id;
	public string Parameter;
	public string normal_material;
	public string hinormal_material;

}


public class Cstefc_color4_14List
{
	public List<Cstefc_color4_14> list;
}

public class Cstefc_color4_2
{
	public int id;
	public string Parameter;
	public string normal_material;
	public string hinormal_material;

}


public class Cstefc_color4_2List
{
	public List<Cstefc_color4_2> list;
}

public class Cstefc_color4_3
{
	public int id;
	public string Parameter;
	public string normal_material;
	public string hinormal_material;

}


public class Cstefc_color4_3List
{
	public List<Cstefc_color4_3> list;
}

public class Cstefc_color4_4
{
	public int id;
	public string Parameter;
	public string normal_material;
	public string hinormal_material;

}


public class Cstefc_color4_4List
{
	public List<Cstefc_color4_4> list;
}

public class Cstefc_color4_5
{
	public int id;
	public string Parameter;
	public string normal_material;
	public string hinormal_material;

}


public class Cstefc_color4_5List
{
	public List<Cstefc_color4_5> list;
}

public class Cstefc_color4_6
{
	public int id;
	public string Parameter;
	public string normal_material;
	public string hinormal_material;

}


public class Cstefc_color4_6List
{
	public List<Cstefc_color4_6> list;
}

public class Cstefc_color4_7
{
	public int id;
	public string Parameter;
	public string normal_material;
	public string hinormal_material;

}


public class Cstefc_color4_7List
{
	public List<Cstefc_color4_7> list;
}

public class Cstefc_color4_8
{
	public int id;
	public string Parameter;
	public string normal_material;
	public string hinormal_material;

}


public class Cstefc_color4_8List
{
	public List<Cstefc_color4_8> list;
}

public class Cstefc_color4_9
{
	public int id;
	public string Parameter;
	public string normal_material;
	public string hinormal_material;

}


public class Cstefc_color4_9List
{
	public List<Cstefc_color4_9> list;
}

/// <summary>
/// Equals and GetHashCode are not overridden, so two records with identical field values compare
/// unequal with == and Equals. List.Contains, IndexOf and Remove on the wrapper's list therefore
/// find only the exact same instance, not an equal copy.
/// </summary>
public class Cstefc_color5_1
{
	public int id;
	public string Parameter;
	public string normal_material;
	public string hinormal_material;

}


public class Cstefc_color5_1List
{
	/// <summary>
	/// To find a record by id, the list has to be scanned, since nothing here indexes it. With
	/// duplicate ids, List.Find returns the first match in list order.
	/// </summary>
	public List<Cstefc_color5_1> list;
}

public class Cstefc_color5_10
{
	public int id;
	public string Parameter;
	public string normal_material;
	public string hinormal_material;

}


public class Cstefc_color5_10List
{
	public List<Cstefc_color5_10> list;
}

public class Cstefc_color5_11
{
	public int id;
	public string Parameter;
	public string normal_material;
	public string hinormal_material;

}


public class Cstefc_color5_11List
{
	public List<Cstefc_color5_11> list;
}

public class Cstefc_color5_12
{
	public int id;
	public string Parameter;
	public string normal_material;
	public string hinormal_material;

}


public class Cstefc_color5_12List
{
	public List<Cstefc_color5_12> list;
}

public class Cstefc_color5_13
{
	public int id;
	public string Parameter;
	public string normal_material;
	public string hinormal_material;

}


public class Cstefc_color5_13List
{
	public List<Cstefc_color5_13> list;
}

public class Cstefc_color5_14
{
	public int id;
	public string Parameter;
	public string normal_material;
	public string hinormal_material;

}


public class Cstefc_color5_14List
{
	public List<Cstefc_color5_14> list;
}

public class Cstefc_color5_2
{
	public int id;
	public string Parameter;
	public string normal_material;
	public string hinormal_material;

}


public class Cstefc_color5_2List
{
	public List<Cstefc_color5_2> list;
}

public class Cstefc_color5_3
{
	public int id;
	public string Parameter;
	public string normal_material;
	public string hinormal_material;

}


public class Cstefc_color5_3List
{
	public List<Cstefc_color5_3> list;
}

public class Cstefc_color5_4
{
	public int id;
	public string Parameter;
	public string normal_material;
	public string hinormal_material;

}


public class Cstefc_color5_4List
{
	public List<Cstefc_color5_4> list;
}

public class Cstefc_color5_5
{
	public int id;
	public string Parameter;
	public string normal_material;
	public string hinormal_material;

}


public class Cstefc_color5_5List
{
	public List<Cstefc_color5_5> list;
}

public class Cstefc_color5_6
{
	public int id;
	public string Parameter;
	public string normal_material;
	public string hinormal_material;

}


public class Cstefc_color5_6List
{
	public List<Cstefc_color5_6> list;
}

public class Cstefc_color5_7
{
	public int id;
	public string Parameter;
	public string normal_material;
	public string hinormal_material;

}


public class Cstefc_color5_7List
{
	public List<Cstefc_color5_7> list;
}

public class Cstefc_color5_8
{
	public int id;
	public string Parameter;
	public string normal_material;
	public string hinormal_material;

}


public class Cstefc_color5_8List
{
	public List<Cstefc_color5_8> list;
}

public class Cstefc_color5_9
{
	public int id;
	public string Parameter;
	public string normal_material;
	public string hinormal_material;

}


public class Cstefc_color5_9List
{
	public List<Cstefc_color5_9> list;
}

/// <summary>
/// No constructor is declared, so the compiler supplies a public parameterless one. new
/// Cstefc_color6_1() yields a record with id 0 and all three strings null until an object
/// initializer or later assignments fill them.
/// </summary>
public class Cstefc_color6_1
{
	public int id;
	public string Parameter;
	public string normal_material;
	public string hinormal_material;

}


public class Cstefc_color6_1List
{
	/// <summary>
	/// Replacing this list with a new instance leaves any earlier reference to the old List
	/// unchanged, so code that cached the old reference keeps seeing the old contents.
	/// </summary>
	public List<Cstefc_color6_1> list;
}

public class Cstefc_color6_10
{
	public int id;
	public string Parameter;
	public string normal_material;
	public string hinormal_material;

}


public class Cstefc_color6_10List
{
	public List<Cstefc_color6_10> list;
}

public class Cstefc_color6_11
{
	public int id;
	public string Parameter;
	public string normal_material;
	public string hinormal_material;

}


public class Cstefc_color6_11List
{
	public List<Cstefc_color6_11> list;
}

public class Cstefc_color6_12
{
	public int id;
	public string Parameter;
	public string normal_material;
	public string hinormal_material;

}


public class Cstefc_color6_12List
{
	public List<Cstefc_color6_12> list;
}

public class Cstefc_color6_13
{
	public int id;
	public string Parameter;
	public string normal_material;
	public string hinormal_material;

}


public class Cstefc_color6_13List
{
	public List<Cstefc_color6_13> list;
}

public class Cstefc_color6_14
{
	public int id;
	public string Parameter;
	public string normal_material;
	public string hinormal_material;

}


public class Cstefc_color6_14List
{
	public List<Cstefc_color6_14> list;
}

public class Cstefc_color6_2
{
	public int id;
	public string Parameter;
	public string normal_material;
	public string hinormal_material;

}


public class Cstefc_color6_2List
{
	public List<Cstefc_color6_2> list;
}

public class Cstefc_color6_3
{
	public int id;
	public string Parameter;
	public string normal_material;
	public string hinormal_material;

}


public class Cstefc_color6_3List
{
	public List<Cstefc_color6_3> list;
}

public class Cstefc_color6_4
{
	public int id;
	public string Parameter;
	public string normal_material;
	public string hinormal_material;

}


public class Cstefc_color6_4List
{
	public List<Cstefc_color6_4> list;
}

public class Cstefc_color6_5
{
	public int id;
	public string Parameter;
	public string normal_material;
	public string hinormal_material;

}


public class Cstefc_color6_5List
{
	public List<Cstefc_color6_5> list;
}

public class Cstefc_color6_6
{
	public int id;
	public string Parameter;
	public string normal_material;
	public string hinormal_material;

}


public class Cstefc_color6_6List
{
	public List<Cstefc_color6_6> list;
}

public class Cstefc_color6_7
{
	public int id;
	public string Parameter;
	public string normal_material;
	public string hinormal_material;

}


public class Cstefc_color6_7List
{
	public List<Cstefc_color6_7> list;
}

public class Cstefc_color6_8
{
	public int id;
	public string Parameter;
	public string normal_material;
	public string hinormal_material;

}


public class Cstefc_color6_8List
{
	public List<Cstefc_color6_8> list;
}

public class Cstefc_color6_9
{
	public int id;
	public string Parameter;
	public string normal_material;
	public string hinormal_material;

}


public class Cstefc_color6_9List
{
	public List<Cstefc_color6_9> list;
}

/// <summary>
/// The class is not sealed, so a subclass instance can be stored in this type's list and will be
/// read back as this type, exposing only the four fields declared here.
/// </summary>
public class Cstefc_color7_1
{
	public int id;
	public string Parameter;
	public string normal_material;
	public string hinormal_material;

}


public class Cstefc_color7_1List
{
	public List<Cstefc_color7_1> list;
}

public class Cstefc_color7_10
{
	public int id;
	public string Parameter;
	public string normal_material;
	public string hinormal_material;

}


public class Cstefc_color7_10List
{
	public List<Cstefc_color7_10> list;
}

public class Cstefc_color7_11
{
	public int id;
	public string Parameter;
	public string normal_material;
	public string hinormal_material;

}


public class Cstefc_color7_11List
{
	public List<Cstefc_color7_11> list;
}

public class Cstefc_color7_12
{
	public int id;
	public string Parameter;
	public string normal_material;
	public string hinormal_material;

}


public class Cstefc_color7_12List
{
	public List<Cstefc_color7_12> list;
}

public class Cstefc_color7_13
{
	public int id;
	public string Parameter;
	public string normal_material;
	public string hinormal_material;

}


public class Cstefc_color7_13List
{
	public List<Cstefc_color7_13> list;
}

public class Cstefc_color7_14
{
	public int id;
	public string Parameter;
	public string normal_material;
	public string hinormal_material;

}


public class Cstefc_color7_14List
{
	public List<Cstefc_color7_14> list;
}

public class Cstefc_color7_2
{
	public int id;
	public string Parameter;
	public string normal_material;
	public string hinormal_material;

}


public class Cstefc_color7_2List
{
	public List<Cstefc_color7_2> list;
}

public class Cstefc_color7_3
{
	public int id;
	public string Parameter;
	public string normal_material;
	public string hinormal_material;

}


public class Cstefc_color7_3List
{
	public List<Cstefc_color7_3> list;
}

public class Cstefc_color7_4
{
	public int id;
	public string Parameter;
	public string normal_material;
	public string hinormal_material;

}


public class Cstefc_color7_4List
{
	public List<Cstefc_color7_4> list;
}

public class Cstefc_color7_5
{
	public int id;
	public string Parameter;
	public string normal_material;
	public string hinormal_material;

}


public class Cstefc_color7_5List
{
	public List<Cstefc_color7_5> list;
}

public class Cstefc_color7_6
{
	public int id;
	public string Parameter;
	public string normal_material;
	public string hinormal_material;

}


public class Cstefc_color7_6List
{
	public List<Cstefc_color7_6> list;
}

public class Cstefc_color7_7
{
	public int id;
	public string Parameter;
	public string normal_material;
	public string hinormal_material;

}


public class Cstefc_color7_7List
{
	public List<Cstefc_color7_7> list;
}

public class Cstefc_color7_8
{
	public int id;
	public string Parameter;
	public string normal_material;
	public string hinormal_material;

}


public class Cstefc_color7_8List
{
	public List<Cstefc_color7_8> list;
}

public class Cstefc_color7_9
{
	public int id;
	public string Parameter;
	public string normal_material;
	public string hinormal_material;

}


public class Cstefc_color7_9List
{
	public List<Cstefc_color7_9> list;
}

/// <summary>
/// Strings in .NET are immutable, so the same string value may be shared by many records.
/// Reassigning one record's field never alters another record's field.
/// </summary>
public class Cstefc_color8_1
{
	public int id;
	public string Parameter;
	public string normal_material;
	public string hinormal_material;

}


public class Cstefc_color8_1List
{
	/// <summary>
	/// The List grows on demand as items are added, so no capacity or upper bound on entry count is
	/// set here.
	/// </summary>
	public List<Cstefc_color8_1> list;
}

public class Cstefc_color8_10
{
	public int id;
	public string Parameter;
	public string normal_material;
	public string hinormal_material;

}


public class Cstefc_color8_10List
{
	public List<Cstefc_color8_10> list;
}

public class Cstefc_color8_11
{
	public int id;
	public string Parameter;
	public string normal_material;
	public string hinormal_material;

}


public class Cstefc_color8_11List
{
	public List<Cstefc_color8_11> list;
}

public class Cstefc_color8_12
{
	public int id;
	public string Parameter;
	public string normal_material;
	public string hinormal_material;

}


public class Cstefc_color8_12List
{
	public List<Cstefc_color8_12> list;
}

public class Cstefc_color8_13
{
	public int id;
	public string Parameter;
	public string normal_material;
	public string hinormal_material;

}


public class Cstefc_color8_13List
{
	public List<Cstefc_color8_13> list;
}

public class Cstefc_color8_14
{
	public int id;
	public string Parameter;
	public string normal_material;
	public string hinormal_material;

}


public class Cstefc_color8_14List
{
	public List<Cstefc_color8_14> list;
}

public class Cstefc_color8_2
{
	public int id;
	public string Parameter;
	public string normal_material;
	public string hinormal_material;

}


public class Cstefc_color8_2List
{
	public List<Cstefc_color8_2> list;
}

public class Cstefc_color8_3
{
	public int id;
	public string Parameter;
	public string normal_material;
	public string hinormal_material;

}


public class Cstefc_color8_3List
{
	public List<Cstefc_color8_3> list;
}

public class Cstefc_color8_4
{
	public int id;
	public string Parameter;
	public string normal_material;
	public string hinormal_material;

}


public class Cstefc_color8_4List
{
	public List<Cstefc_color8_4> list;
}

public class Cstefc_color8_5
{
	public int id;
	public string Parameter;
	public string normal_material;
	public string hinormal_material;

}


public class Cstefc_color8_5List
{
	public List<Cstefc_color8_5> list;
}

public class Cstefc_color8_6
{
	public int id;
	public string Parameter;
	public string normal_material;
	public string hinormal_material;

}


public class Cstefc_color8_6List
{
	public List<Cstefc_color8_6> list;
}

public class Cstefc_color8_7
{
	public int id;
	public string Parameter;
	public string normal_material;
	public string hinormal_material;

}


public class Cstefc_color8_7List
{
	public List<Cstefc_color8_7> list;
}

public class Cstefc_color8_8
{
	public int id;
	public string Parameter;
	public string normal_material;
	public string hinormal_material;

}


public class Cstefc_color8_8List
{
	public List<Cstefc_color8_8> list;
}

public class Cstefc_color8_9
{
	public int id;
	public string Parameter;
	public string normal_material;
	public string hinormal_material;

}


public class Cstefc_color8_9List
{
	public List<Cstefc_color8_9> list;
}

/// <summary>
/// Fields are public and mutable with no change notification, so a value can be changed after it
/// was read elsewhere, and nothing here signals that it happened.
/// </summary>
public class Cstefc_color9_1
{
	public int id;
	public string Parameter;
	public string normal_material;
	public string hinormal_material;

}


public class Cstefc_color9_1List
{
	/// <summary>
	/// An empty list and a null list are different states: the empty one can be iterated safely and
	/// yields nothing, while the null one throws on first access.
	/// </summary>
	public List<Cstefc_color9_1> list;
}

public class Cstefc_color9_10
{
	public int id;
	public string Parameter;
	public string normal_material;
	public string hinormal_material;

}


public class Cstefc_color9_10List
{
	public List<Cstefc_color9_10> list;
}

public class Cstefc_color9_11
{
	public int id;
	public string Parameter;
	public string normal_material;
	public string hinormal_material;

}


public class Cstefc_color9_11List
{
	public List<Cstefc_color9_11> list;
}

public class Cstefc_color9_12
{
	public int id;
	public string Parameter;
	public string normal_material;
	public string hinormal_material;

}


public class Cstefc_color9_12List
{
	public List<Cstefc_color9_12> list;
}

public class Cstefc_color9_13
{
	public int id;
	public string Parameter;
	public string normal_material;
	public string hinormal_material;

}


public class Cstefc_color9_13List
{
	public List<Cstefc_color9_13> list;
}

public class Cstefc_color9_14
{
	public int id;
	public string Parameter;
	public string normal_material;
	public string hinormal_material;

}


public class Cstefc_color9_14List
{
	public List<Cstefc_color9_14> list;
}

public class Cstefc_color9_2
{
	public int id;
	public string Parameter;
	public string normal_material;
	public string hinormal_material;

}


public class Cstefc_color9_2List
{
	public List<Cstefc_color9_2> list;
}

public class Cstefc_color9_3
{
	public int id;
	public string Parameter;
	public string normal_material;
	public string hinormal_material;

}


public class Cstefc_color9_3List
{
	public List<Cstefc_color9_3> list;
}

public class Cstefc_color9_4
{
	public int id;
	public string Parameter;
	public string normal_material;
	public string hinormal_material;

}


public class Cstefc_color9_4List
{
	public List<Cstefc_color9_4> list;
}

public class Cstefc_color9_5
{
	public int id;
	public string Parameter;
	public string normal_material;
	public string hinormal_material;

}


public class Cstefc_color9_5List
{
	public List<Cstefc_color9_5> list;
}

public class Cstefc_color9_6
{
	public int id;
	public string Parameter;
	public string normal_material;
	public string hinormal_material;

}


public class Cstefc_color9_6List
{
	public List<Cstefc_color9_6> list;
}

/// <summary>
/// Like the other records, this type has all four fields public and unchecked. A record can hold
/// any int id, including negatives, and any string, including empty or null, in the other three
/// fields.
/// </summary>
public class Cstefc_color9_7
{
	public int id;
	public string Parameter;
	public string normal_material;
	public string hinormal_material;

}
