/*
 * Declares passive record types for three kinds of table row, each paired with a wrapper class
 * whose only field is a generic List of that row type. Color rows hold an int id and three
 * strings. Gimmick rows hold three ints: id, Parameter and Parameter2. Motif rows hold an int id
 * and three strings, plus an int hardness in every motif type except Cstefc_motif0. None of the
 * types has methods, a shared base type or an interface, and every constructor is empty, so all
 * fields start at their defaults (0 for ints, null for strings and lists) until a caller assigns
 * them.
 */
using UnityEngine;

/// <summary>
/// Wraps a list of Cstefc_color9_7 rows in a single field. The empty constructor does not create
/// the list, so list is null on a new instance, and a reader must assign it or check it for null
/// before enumerating.
/// </summary>
public class Cstefc_color9_7List
{
	/// <summary>
	/// List&lt;T&gt; accepts duplicate and null elements, and nothing here checks that ids are
	/// unique or ordered. A lookup by id therefore has to decide for itself whether to take the
	/// first match or handle repeats.
	/// </summary>
	public System.Collections.Generic.List<Cstefc_color9_7> list;

	public Cstefc_color9_7List()
	{
	}
}
/// <summary>
/// One color row: an int key and three string columns. It has the same field names and types as
/// Cstefc_color9_9, but the two are distinct types, so a value of one cannot be assigned to a
/// variable of the other without copying each field.
/// </summary>
public class Cstefc_color9_8
{
	/// <summary>
	/// Defaults to 0 when never set, so a row made by the constructor alone cannot be told apart,
	/// by id alone, from a row whose id really is 0.
	/// </summary>
	public int id;

	/// <summary>
	/// A string in the color rows, while every gimmick row below declares a field of the same name
	/// as int. Code that reads Parameter has to know which row type it holds.
	/// </summary>
	public string Parameter;

	/// <summary>
	/// Stores a name as text, not a material object. Turning it into an asset is left to whoever
	/// reads the row, and it stays null until assigned.
	/// </summary>
	public string normal_material;

	/// <summary>
	/// Independent of normal_material: assigning one never fills the other, so either can be null
	/// while the other is set.
	/// </summary>
	public string hinormal_material;

	/// <summary>
	/// Assigns nothing, so a fresh instance has id 0 and all three strings null.
	/// </summary>
	public Cstefc_color9_8()
	{
	}
}
/// <summary>
/// Same wrapper shape as the other List classes. Its list field is its only state and starts out
/// null.
/// </summary>
public class Cstefc_color9_8List
{
	/// <summary>
	/// Because this is a public field, any caller can replace the whole list or set it back to
	/// null. The wrapper keeps no count or index of its own.
	/// </summary>
	public System.Collections.Generic.List<Cstefc_color9_8> list;

	public Cstefc_color9_8List()
	{
	}
}
/// <summary>
/// Repeats the Cstefc_color9_8 layout field for field. If the two layouts must stay in step, a
/// change to one has to be copied by hand into the other.
/// </summary>
public class Cstefc_color9_9
{
	public int id;

	public string Parameter;

	public string normal_material;

	public string hinormal_material;

	public Cstefc_color9_9()
	{
	}
}
/// <summary>
/// Accepts only Cstefc_color9_9 elements. A List&lt;Cstefc_color9_8&gt; cannot be stored here, even
/// though its rows have the same fields.
/// </summary>
public class Cstefc_color9_9List
{
	public System.Collections.Generic.List<Cstefc_color9_9> list;

	public Cstefc_color9_9List()
	{
	}
}
/// <summary>
/// Gimmick row made only of ints. All three fields are value types, so a freshly constructed row
/// reads 0, 0, 0 rather than holding nulls, and an unset row looks like a valid all-zero row.
/// </summary>
public class Cstefc_gimmick_10_set
{
	public int id;

	/// <summary>
	/// An int in every gimmick row. It can hold 0 or negative values, and nothing here limits its
	/// range.
	/// </summary>
	public int Parameter;

	/// <summary>
	/// A separate column. Nothing in this type ties its value to Parameter or to id.
	/// </summary>
	public int Parameter2;

	/// <summary>
	/// Leaves all three ints at 0.
	/// </summary>
	public Cstefc_gimmick_10_set()
	{
	}
}

/// <summary>
/// Its single list field starts null. Adding a row requires assigning a new List first, or Add
/// throws a NullReferenceException.
/// </summary>
public class Cstefc_gimmick_10_setList
{
	/// <summary>
	/// The element type is fixed to Cstefc_gimmick_10_set. List&lt;T&gt; is invariant, so a list of
	/// any other gimmick row type is not assignable here, even when the fields match.
	/// </summary>
	public System.Collections.Generic.List<Cstefc_gimmick_10_set> list;

	public Cstefc_gimmick_10_setList()
	{
	}
}
/// <summary>
/// One of many gimmick row types in this file that repeat the same three int fields with no shared
/// base class or interface. Code that handles several of them must name each type separately or
/// copy the fields across.
/// </summary>
public class Cstefc_gimmick_1_1_set
{
	public int id;

	public int Parameter;

	public int Parameter2;

	public Cstefc_gimmick_1_1_set()
	{
	}
}

public class Cstefc_gimmick_1_1_setList
{
	public System.Collections.Generic.List<Cstefc_gimmick_1_1_set> list;

	public Cstefc_gimmick_1_1_setList()
	{
	}
}
public class Cstefc_gimmick_1_2_set
{
	public int id;

	public int Parameter;

	public int Parameter2;

	public Cstefc_gimmick_1_2_set()
	{
	}
}

public class Cstefc_gimmick_1_2_setList
{
	public System.Collections.Generic.List<Cstefc_gimmick_1_2_set> list;

	public Cstefc_gimmick_1_2_setList()
	{
	}
}
/// <summary>
/// No Equals or operator override is declared, so == on two of these rows compares references. Two
/// rows holding identical values still compare unequal.
/// </summary>
public class Cstefc_gimmick_1_3_set
{
	public int id;

	public int Parameter;

	public int Parameter2;

	public Cstefc_gimmick_1_3_set()
	{
	}
}

public class Cstefc_gimmick_1_3_setList
{
	public System.Collections.Generic.List<Cstefc_gimmick_1_3_set> list;

	public Cstefc_gimmick_1_3_setList()
	{
	}
}
/// <summary>
/// The type implements no IComparable, so sorting a list of these rows by id or Parameter needs a
/// comparer supplied by the caller.
/// </summary>
public class Cstefc_gimmick_1_4_set
{
	public int id;

	public int Parameter;

	public int Parameter2;

	public Cstefc_gimmick_1_4_set()
	{
	}
}

public class Cstefc_gimmick_1_4_setList
{
	public System.Collections.Generic.List<Cstefc_gimmick_1_4_set> list;

	public Cstefc_gimmick_1_4_setList()
	{
	}
}
/// <summary>
/// GetHashCode is the object default, so using a row as a dictionary or set key matches it by
/// reference, not by its three values.
/// </summary>
public class Cstefc_gimmick_2_1_set
{
	public int id;

	public int Parameter;

	public int Parameter2;

	public Cstefc_gimmick_2_1_set()
	{
	}
}

public class Cstefc_gimmick_2_1_setList
{
	public System.Collections.Generic.List<Cstefc_gimmick_2_1_set> list;

	public Cstefc_gimmick_2_1_setList()
	{
	}
}
public class Cstefc_gimmick_2_2_set
{
	public int id;

	public int Parameter;

	public int Parameter2;

	public Cstefc_gimmick_2_2_set()
	{
	}
}

public class Cstefc_gimmick_2_2_setList
{
	public System.Collections.Generic.List<Cstefc_gimmick_2_2_set> list;

	public Cstefc_gimmick_2_2_setList()
	{
	}
}
public class Cstefc_gimmick_2_3_set
{
	public int id;

	public int Parameter;

	public int Parameter2;

	public Cstefc_gimmick_2_3_set()
	{
	}
}

public class Cstefc_gimmick_2_3_setList
{
	public System.Collections.Generic.List<Cstefc_gimmick_2_3_set> list;

	public Cstefc_gimmick_2_3_setList()
	{
	}
}
public class Cstefc_gimmick_2_4_set
{
	public int id;

	public int Parameter;

	public int Parameter2;

	public Cstefc_gimmick_2_4_set()
	{
	}
}

public class Cstefc_gimmick_2_4_setList
{
	public System.Collections.Generic.List<Cstefc_gimmick_2_4_set> list;

	public Cstefc_gimmick_2_4_setList()
	{
	}
}
public class Cstefc_gimmick_2_5_set
{
	public int id;

	public int Parameter;

	public int Parameter2;

	public Cstefc_gimmick_2_5_set()
	{
	}
}

public class Cstefc_gimmick_2_5_setList
{
	public System.Collections.Generic.List<Cstefc_gimmick_2_5_set> list;

	public Cstefc_gimmick_2_5_setList()
	{
	}
}
/// <summary>
/// The plain-numbered _set types sit beside the two-part numbered ones but declare the identical
/// three fields. Only the type name differs.
/// </summary>
public class Cstefc_gimmick_2_set
{
	public int id;

	public int Parameter;

	public int Parameter2;

	public Cstefc_gimmick_2_set()
	{
	}
}

/// <summary>
/// Pairs with Cstefc_gimmick_2_set only. It cannot also carry Cstefc_gimmick_2_1_set rows, despite
/// the shared name prefix.
/// </summary>
public class Cstefc_gimmick_2_setList
{
	public System.Collections.Generic.List<Cstefc_gimmick_2_set> list;

	public Cstefc_gimmick_2_setList()
	{
	}
}
public class Cstefc_gimmick_3_1_set
{
	public int id;

	public int Parameter;

	public int Parameter2;

	public Cstefc_gimmick_3_1_set()
	{
	}
}

public class Cstefc_gimmick_3_1_setList
{
	public System.Collections.Generic.List<Cstefc_gimmick_3_1_set> list;

	public Cstefc_gimmick_3_1_setList()
	{
	}
}
public class Cstefc_gimmick_3_2_set
{
	public int id;

	public int Parameter;

	public int Parameter2;

	public Cstefc_gimmick_3_2_set()
	{
	}
}

public class Cstefc_gimmick_3_2_setList
{
	public System.Collections.Generic.List<Cstefc_gimmick_3_2_set> list;

	public Cstefc_gimmick_3_2_setList()
	{
	}
}
public class Cstefc_gimmick_3_3_set
{
	public int id;

	public int Parameter;

	public int Parameter2;

	public Cstefc_gimmick_3_3_set()
	{
	}
}

public class Cstefc_gimmick_3_3_setList
{
	public System.Collections.Generic.List<Cstefc_gimmick_3_3_set> list;

	public Cstefc_gimmick_3_3_setList()
	{
	}
}
public class Cstefc_gimmick_3_4_set
{
	public int id;

	public int Parameter;

	public int Parameter2;

	public Cstefc_gimmick_3_4_set()
	{
	}
}

public class Cstefc_gimmick_3_4_setList
{
	public System.Collections.Generic.List<Cstefc_gimmick_3_4_set> list;

	public Cstefc_gimmick_3_4_setList()
	{
	}
}
public class Cstefc_gimmick_3_5_set
{
	public int id;

	public int Parameter;

	public int Parameter2;

	public Cstefc_gimmick_3_5_set()
	{
	}
}

public class Cstefc_gimmick_3_5_setList
{
	public System.Collections.Generic.List<Cstefc_gimmick_3_5_set> list;

	public Cstefc_gimmick_3_5_setList()
	{
	}
}
public class Cstefc_gimmick_3_set
{
	public int id;

	public int Parameter;

	public int Parameter2;

	public Cstefc_gimmick_3_set()
	{
	}
}

public class Cstefc_gimmick_3_setList
{
	public System.Collections.Generic.List<Cstefc_gimmick_3_set> list;

	public Cstefc_gimmick_3_setList()
	{
	}
}
/// <summary>
/// These are classes, so a List holds references to rows. Editing a row's public field through one
/// reference is seen everywhere that same row is held.
/// </summary>
public class Cstefc_gimmick_4_1_set
{
	public int id;

	public int Parameter;

	public int Parameter2;

	public Cstefc_gimmick_4_1_set()
	{
	}
}

public class Cstefc_gimmick_4_1_setList
{
	public System.Collections.Generic.List<Cstefc_gimmick_4_1_set> list;

	public Cstefc_gimmick_4_1_setList()
	{
	}
}
public class Cstefc_gimmick_4_2_set
{
	public int id;

	public int Parameter;

	public int Parameter2;

	public Cstefc_gimmick_4_2_set()
	{
	}
}

public class Cstefc_gimmick_4_2_setList
{
	public System.Collections.Generic.List<Cstefc_gimmick_4_2_set> list;

	public Cstefc_gimmick_4_2_setList()
	{
	}
}
public class Cstefc_gimmick_4_3_set
{
	public int id;

	public int Parameter;

	public int Parameter2;

	public Cstefc_gimmick_4_3_set()
	{
	}
}

public class Cstefc_gimmick_4_3_setList
{
	public System.Collections.Generic.List<Cstefc_gimmick_4_3_set> list;

	public Cstefc_gimmick_4_3_setList()
	{
	}
}
public class Cstefc_gimmick_4_4_set
{
	public int id;

	public int Parameter;

	public int Parameter2;

	public Cstefc_gimmick_4_4_set()
	{
	}
}

public class Cstefc_gimmick_4_4_setList
{
	public System.Collections.Generic.List<Cstefc_gimmick_4_4_set> list;

	public Cstefc_gimmick_4_4_setList()
	{
	}
}
public class Cstefc_gimmick_4_5_set
{
	public int id;

	public int Parameter;

	public int Parameter2;

	public Cstefc_gimmick_4_5_set()
	{
	}
}

public class Cstefc_gimmick_4_5_setList
{
	public System.Collections.Generic.List<Cstefc_gimmick_4_5_set> list;

	public Cstefc_gimmick_4_5_setList()
	{
	}
}
/// <summary>
/// Same three-int layout as the other gimmick rows. Adding a field here changes only this type, not
/// its siblings.
/// </summary>
public class Cstefc_gimmick_4_set
{
	public int id;

	public int Parameter;

	public int Parameter2;

	public Cstefc_gimmick_4_set()
	{
	}
}

public class Cstefc_gimmick_4_setList
{
	public System.Collections.Generic.List<Cstefc_gimmick_4_set> list;

	public Cstefc_gimmick_4_setList()
	{
	}
}
public class Cstefc_gimmick_5_1_set
{
	public int id;

	public int Parameter;

	public int Parameter2;

	public Cstefc_gimmick_5_1_set()
	{
	}
}

public class Cstefc_gimmick_5_1_setList
{
	public System.Collections.Generic.List<Cstefc_gimmick_5_1_set> list;

	public Cstefc_gimmick_5_1_setList()
	{
	}
}
public class Cstefc_gimmick_5_2_set
{
	public int id;

	public int Parameter;

	public int Parameter2;

	public Cstefc_gimmick_5_2_set()
	{
	}
}

public class Cstefc_gimmick_5_2_setList
{
	public System.Collections.Generic.List<Cstefc_gimmick_5_2_set> list;

	public Cstefc_gimmick_5_2_setList()
	{
	}
}
public class Cstefc_gimmick_5_3_set
{
	public int id;

	public int Parameter;

	public int Parameter2;

	public Cstefc_gimmick_5_3_set()
	{
	}
}

public class Cstefc_gimmick_5_3_setList
{
	public System.Collections.Generic.List<Cstefc_gimmick_5_3_set> list;

	public Cstefc_gimmick_5_3_setList()
	{
	}
}
public class Cstefc_gimmick_5_4_set
{
	public int id;

	public int Parameter;

	public int Parameter2;

	public Cstefc_gimmick_5_4_set()
	{
	}
}

public class Cstefc_gimmick_5_4_setList
{
	public System.Collections.Generic.List<Cstefc_gimmick_5_4_set> list;

	public Cstefc_gimmick_5_4_setList()
	{
	}
}
public class Cstefc_gimmick_5_5_set
{
	public int id;

	public int Parameter;

	public int Parameter2;

	public Cstefc_gimmick_5_5_set()
	{
	}
}

public class Cstefc_gimmick_5_5_setList
{
	public System.Collections.Generic.List<Cstefc_gimmick_5_5_set> list;

	public Cstefc_gimmick_5_5_setList()
	{
	}
}
/// <summary>
/// As with every gimmick row, Parameter2 defaults to 0 when a source leaves it out. A missing value
/// and a real 0 read the same.
/// </summary>
public class Cstefc_gimmick_5_set
{
	public int id;

	public int Parameter;

	public int Parameter2;

	public Cstefc_gimmick_5_set()
	{
	}
}

public class Cstefc_gimmick_5_setList
{
	public System.Collections.Generic.List<Cstefc_gimmick_5_set> list;

	public Cstefc_gimmick_5_setList()
	{
	}
}
public class Cstefc_gimmick_6_1_set
{
	public int id;

	public int Parameter;

	public int Parameter2;

	public Cstefc_gimmick_6_1_set()
	{
	}
}

public class Cstefc_gimmick_6_1_setList
{
	public System.Collections.Generic.List<Cstefc_gimmick_6_1_set> list;

	public Cstefc_gimmick_6_1_setList()
	{
	}
}
public class Cstefc_gimmick_6_2_set
{
	public int id;

	public int Parameter;

	public int Parameter2;

	public Cstefc_gimmick_6_2_set()
	{
	}
}

public class Cstefc_gimmick_6_2_setList
{
	public System.Collections.Generic.List<Cstefc_gimmick_6_2_set> list;

	public Cstefc_gimmick_6_2_setList()
	{
	}
}
public class Cstefc_gimmick_6_3_set
{
	public int id;

	public int Parameter;

	public int Parameter2;

	public Cstefc_gimmick_6_3_set()
	{
	}
}

public class Cstefc_gimmick_6_3_setList
{
	public System.Collections.Generic.List<Cstefc_gimmick_6_3_set> list;

	public Cstefc_gimmick_6_3_setList()
	{
	}
}
public class Cstefc_gimmick_6_4_set
{
	public int id;

	public int Parameter;

	public int Parameter2;

	public Cstefc_gimmick_6_4_set()
	{
	}
}

public class Cstefc_gimmick_6_4_setList
{
	public System.Collections.Generic.List<Cstefc_gimmick_6_4_set> list;

	public Cstefc_gimmick_6_4_setList()
	{
	}
}
public class Cstefc_gimmick_6_5_set
{
	public int id;

	public int Parameter;

	public int Parameter2;

	public Cstefc_gimmick_6_5_set()
	{
	}
}

public class Cstefc_gimmick_6_5_setList
{
	public System.Collections.Generic.List<Cstefc_gimmick_6_5_set> list;

	public Cstefc_gimmick_6_5_setList()
	{
	}
}
public class Cstefc_gimmick_6_set
{
	public int id;

	public int Parameter;

	public int Parameter2;

	public Cstefc_gimmick_6_set()
	{
	}
}

public class Cstefc_gimmick_6_setList
{
	public System.Collections.Generic.List<Cstefc_gimmick_6_set> list;

	public Cstefc_gimmick_6_setList()
	{
	}
}
public class Cstefc_gimmick_7_1_set
{
	public int id;

	public int Parameter;

	public int Parameter2;

	public Cstefc_gimmick_7_1_set()
	{
	}
}

public class Cstefc_gimmick_7_1_setList
{
	public System.Collections.Generic.List<Cstefc_gimmick_7_1_set> list;

	public Cstefc_gimmick_7_1_setList()
	{
	}
}
public class Cstefc_gimmick_7_2_set
{
	public int id;

	public int Parameter;

	public int Parameter2;

	public Cstefc_gimmick_7_2_set()
	{
	}
}

public class Cstefc_gimmick_7_2_setList
{
	public System.Collections.Generic.List<Cstefc_gimmick_7_2_set> list;

	public Cstefc_gimmick_7_2_setList()
	{
	}
}
public class Cstefc_gimmick_7_3_set
{
	public int id;

	public int Parameter;

	public int Parameter2;

	public Cstefc_gimmick_7_3_set()
	{
	}
}

public class Cstefc_gimmick_7_3_setList
{
	public System.Collections.Generic.List<Cstefc_gimmick_7_3_set> list;

	public Cstefc_gimmick_7_3_setList()
	{
	}
}
public class Cstefc_gimmick_7_4_set
{
	public int id;

	public int Parameter;

	public int Parameter2;

	public Cstefc_gimmick_7_4_set()
	{
	}
}

public class Cstefc_gimmick_7_4_setList
{
	public System.Collections.Generic.List<Cstefc_gimmick_7_4_set> list;

	public Cstefc_gimmick_7_4_setList()
	{
	}
}
public class Cstefc_gimmick_7_5_set
{
	public int id;

	public int Parameter;

	public int Parameter2;

	public Cstefc_gimmick_7_5_set()
	{
	}
}

public class Cstefc_gimmick_7_5_setList
{
	public System.Collections.Generic.List<Cstefc_gimmick_7_5_set> list;

	public Cstefc_gimmick_7_5_setList()
	{
	}
}
/// <summary>
/// A row can be built with an object initializer, for example new Cstefc_gimmick_7_set { id = 3,
/// Parameter = 1 }. This leaves Parameter2 at 0, because the constructor sets nothing.
/// </summary>
public class Cstefc_gimmick_7_set
{
	public int id;

	public int Parameter;

	public int Parameter2;

	public Cstefc_gimmick_7_set()
	{
	}
}

public class Cstefc_gimmick_7_setList
{
	public System.Collections.Generic.List<Cstefc_gimmick_7_set> list;

	public Cstefc_gimmick_7_setList()
	{
	}
}
public class Cstefc_gimmick_8_1_set
{
	public int id;

	public int Parameter;

	public int Parameter2;

	public Cstefc_gimmick_8_1_set()
	{
	}
}

public class Cstefc_gimmick_8_1_setList
{
	public System.Collections.Generic.List<Cstefc_gimmick_8_1_set> list;

	public Cstefc_gimmick_8_1_setList()
	{
	}
}
public class Cstefc_gimmick_8_2_set
{
	public int id;

	public int Parameter;

	public int Parameter2;

	public Cstefc_gimmick_8_2_set()
	{
	}
}

public class Cstefc_gimmick_8_2_setList
{
	public System.Collections.Generic.List<Cstefc_gimmick_8_2_set> list;

	public Cstefc_gimmick_8_2_setList()
	{
	}
}
public class Cstefc_gimmick_8_3_set
{
	public int id;

	public int Parameter;

	public int Parameter2;

	public Cstefc_gimmick_8_3_set()
	{
	}
}

public class Cstefc_gimmick_8_3_setList
{
	public System.Collections.Generic.List<Cstefc_gimmick_8_3_set> list;

	public Cstefc_gimmick_8_3_setList()
	{
	}
}
public class Cstefc_gimmick_8_4_set
{
	public int id;

	public int Parameter;

	public int Parameter2;

	public Cstefc_gimmick_8_4_set()
	{
	}
}

public class Cstefc_gimmick_8_4_setList
{
	public System.Collections.Generic.List<Cstefc_gimmick_8_4_set> list;

	public Cstefc_gimmick_8_4_setList()
	{
	}
}
public class Cstefc_gimmick_8_5_set
{
	public int id;

	public int Parameter;

	public int Parameter2;

	public Cstefc_gimmick_8_5_set()
	{
	}
}

public class Cstefc_gimmick_8_5_setList
{
	public System.Collections.Generic.List<Cstefc_gimmick_8_5_set> list;

	public Cstefc_gimmick_8_5_setList()
	{
	}
}
public class Cstefc_gimmick_8_set
{
	public int id;

	public int Parameter;

	public int Parameter2;

	public Cstefc_gimmick_8_set()
	{
	}
}

public class Cstefc_gimmick_8_setList
{
	public System.Collections.Generic.List<Cstefc_gimmick_8_set> list;

	public Cstefc_gimmick_8_setList()
	{
	}
}
public class Cstefc_gimmick_9_1_set
{
	public int id;

	public int Parameter;

	public int Parameter2;

	public Cstefc_gimmick_9_1_set()
	{
	}
}

public class Cstefc_gimmick_9_1_setList
{
	public System.Collections.Generic.List<Cstefc_gimmick_9_1_set> list;

	public Cstefc_gimmick_9_1_setList()
	{
	}
}
public class Cstefc_gimmick_9_2_set
{
	public int id;

	public int Parameter;

	public int Parameter2;

	public Cstefc_gimmick_9_2_set()
	{
	}
}

public class Cstefc_gimmick_9_2_setList
{
	public System.Collections.Generic.List<Cstefc_gimmick_9_2_set> list;

	public Cstefc_gimmick_9_2_setList()
	{
	}
}
public class Cstefc_gimmick_9_3_set
{
	public int id;

	public int Parameter;

	public int Parameter2;

	public Cstefc_gimmick_9_3_set()
	{
	}
}

public class Cstefc_gimmick_9_3_setList
{
	public System.Collections.Generic.List<Cstefc_gimmick_9_3_set> list;

	public Cstefc_gimmick_9_3_setList()
	{
	}
}
public class Cstefc_gimmick_9_4_set
{
	public int id;

	public int Parameter;

	public int Parameter2;

	public Cstefc_gimmick_9_4_set()
	{
	}
}

public class Cstefc_gimmick_9_4_setList
{
	public System.Collections.Generic.List<Cstefc_gimmick_9_4_set> list;

	public Cstefc_gimmick_9_4_setList()
	{
	}
}
public class Cstefc_gimmick_9_5_set
{
	public int id;

	public int Parameter;

	public int Parameter2;

	public Cstefc_gimmick_9_5_set()
	{
	}
}

public class Cstefc_gimmick_9_5_setList
{
	public System.Collections.Generic.List<Cstefc_gimmick_9_5_set> list;

	public Cstefc_gimmick_9_5_setList()
	{
	}
}

/// <summary>
/// Same layout again. Code that copies rows between gimmick types has to assign id, Parameter and
/// Parameter2 one by one, since no conversion between the types is declared.
/// </summary>
public class Cstefc_gimmick_9_set
{
	public int id;

	public int Parameter;

	public int Parameter2;

	public Cstefc_gimmick_9_set()
	{
	}
}

public class Cstefc_gimmick_9_setList
{
	public System.Collections.Generic.List<Cstefc_gimmick_9_set> list;

	public Cstefc_gimmick_9_setList()
	{
	}
}
/// <summary>
/// The chu-named rows keep the three-int layout of the numbered gimmick rows.
/// </summary>
public class Cstefc_gimmick_chu1_set
{
	public int id;

	public int Parameter;

	public int Parameter2;

	public Cstefc_gimmick_chu1_set()
	{
	}
}

public class Cstefc_gimmick_chu1_setList
{
	public System.Collections.Generic.List<Cstefc_gimmick_chu1_set> list;

	public Cstefc_gimmick_chu1_setList()
	{
	}
}
public class Cstefc_gimmick_chu2_set
{
	public int id;

	public int Parameter;

	public int Parameter2;

	public Cstefc_gimmick_chu2_set()
	{
	}
}

public class Cstefc_gimmick_chu2_setList
{
	public System.Collections.Generic.List<Cstefc_gimmick_chu2_set> list;

	public Cstefc_gimmick_chu2_setList()
	{
	}
}
/// <summary>
/// Like its siblings, it has no validation. Any int combination, including duplicates of another
/// row's id, can be stored.
/// </summary>
public class Cstefc_gimmick_chu3_set
{
	public int id;

	public int Parameter;

	public int Parameter2;

	public Cstefc_gimmick_chu3_set()
	{
	}
}

/// <summary>
/// Its list starts null, so code that iterates it directly on a new wrapper throws until the list
/// is assigned.
/// </summary>
public class Cstefc_gimmick_chu3_setList
{
	public System.Collections.Generic.List<Cstefc_gimmick_chu3_set> list;

	public Cstefc_gimmick_chu3_setList()
	{
	}
}

/// <summary>
/// Motif row with an int id and three strings. Unlike Cstefc_motif0_0 and the motif10 and motif1
/// rows below, it declares no hardness field, so data for that column has nowhere to go in this
/// type.
/// </summary>
public class Cstefc_motif0
{
	public int id;

	/// <summary>
	/// A string, as in the color rows, not the int of the gimmick rows.
	/// </summary>
	public string Parameter;

	/// <summary>
	/// Holds a material name as text. It is null until assigned, and nothing here checks that the
	/// name refers to anything.
	/// </summary>
	public string motif_material;

	/// <summary>
	/// Holds a sprite name as text. Fetching the sprite is left to the reader, and a null here
	/// means the field was never set.
	/// </summary>
	public string sprite_name;

	public Cstefc_motif0()
	{
	}
}

/// <summary>
/// Wraps Cstefc_motif0 rows only. Its list is null after construction.
/// </summary>
public class Cstefc_motif0List
{
	public System.Collections.Generic.List<Cstefc_motif0> list;

	public Cstefc_motif0List()
	{
	}
}
/// <summary>
/// Extends the Cstefc_motif0 field set with an int hardness. It is a separate class, not a
/// subclass, so a Cstefc_motif0_0 cannot be passed where a Cstefc_motif0 is expected.
/// </summary>
public class Cstefc_motif0_0
{
	public int id;

	public string Parameter;

	public string motif_material;

	public string sprite_name;

	/// <summary>
	/// A plain int with no range check, so negative or very large values are stored as given, and
	/// an unset hardness reads 0.
	/// </summary>
	public int hardness;

	public Cstefc_motif0_0()
	{
	}
}
public class Cstefc_motif0_0List
{
	public System.Collections.Generic.List<Cstefc_motif0_0> list;

	public Cstefc_motif0_0List()
	{
	}
}
/// <summary>
/// Begins the motif10 rows, which all share the five fields id, Parameter, motif_material,
/// sprite_name and hardness.
/// </summary>
public class Cstefc_motif10_1
{
	public int id;

	public string Parameter;

	public string motif_material;

	public string sprite_name;

	public int hardness;

	public Cstefc_motif10_1()
	{
	}
}
public class Cstefc_motif10_1List
{
	public System.Collections.Generic.List<Cstefc_motif10_1> list;

	public Cstefc_motif10_1List()
	{
	}
}
/// <summary>
/// The types are listed in the text order of their names (10_1, 10_10 through 10_19, then 10_2).
/// Declaration order has no effect in C#, so a new type can be placed anywhere in the file.
/// </summary>
public class Cstefc_motif10_10
{
	public int id;

	public string Parameter;

	public string motif_material;

	public string sprite_name;

	public int hardness;

	public Cstefc_motif10_10()
	{
	}
}
public class Cstefc_motif10_10List
{
	public System.Collections.Generic.List<Cstefc_motif10_10> list;

	public Cstefc_motif10_10List()
	{
	}
}
public class Cstefc_motif10_11
{
	public int id;

	public string Parameter;

	public string motif_material;

	public string sprite_name;

	public int hardness;

	public Cstefc_motif10_11()
	{
	}
}
public class Cstefc_motif10_11List
{
	public System.Collections.Generic.List<Cstefc_motif10_11> list;

	public Cstefc_motif10_11List()
	{
	}
}
public class Cstefc_motif10_12
{
	public int id;

	public string Parameter;

	public string motif_material;

	public string sprite_name;

	public int hardness;

	public Cstefc_motif10_12()
	{
	}
}
public class Cstefc_motif10_12List
{
	public System.Collections.Generic.List<Cstefc_motif10_12> list;

	public Cstefc_motif10_12List()
	{
	}
}
public class Cstefc_motif10_13
{
	public int id;

	public string Parameter;

	public string motif_material;

	public string sprite_name;

	public int hardness;

	public Cstefc_motif10_13()
	{
	}
}
public class Cstefc_motif10_13List
{
	public System.Collections.Generic.List<Cstefc_motif10_13> list;

	public Cstefc_motif10_13List()
	{
	}
}
public class Cstefc_motif10_14
{
	public int id;

	public string Parameter;

	public string motif_material;

	public string sprite_name;

	public int hardness;

	public Cstefc_motif10_14()
	{
	}
}
public class Cstefc_motif10_14List
{
	public System.Collections.Generic.List<Cstefc_motif10_14> list;

	public Cstefc_motif10_14List()
	{
	}
}
public class Cstefc_motif10_15
{
	public int id;

	public string Parameter;

	public string motif_material;

	public string sprite_name;

	public int hardness;

	public Cstefc_motif10_15()
	{
	}
}
public class Cstefc_motif10_15List
{
	public System.Collections.Generic.List<Cstefc_motif10_15> list;

	public Cstefc_motif10_15List()
	{
	}
}
public class Cstefc_motif10_16
{
	public int id;

	public string Parameter;

	public string motif_material;

	public string sprite_name;

	public int hardness;

	public Cstefc_motif10_16()
	{
	}
}
public class Cstefc_motif10_16List
{
	public System.Collections.Generic.List<Cstefc_motif10_16> list;

	public Cstefc_motif10_16List()
	{
	}
}
public class Cstefc_motif10_17
{
	public int id;

	public string Parameter;

	public string motif_material;

	public string sprite_name;

	public int hardness;

	public Cstefc_motif10_17()
	{
	}
}
public class Cstefc_motif10_17List
{
	public System.Collections.Generic.List<Cstefc_motif10_17> list;

	public Cstefc_motif10_17List()
	{
	}
}
public class Cstefc_motif10_18
{
	public int id;

	public string Parameter;

	public string motif_material;

	public string sprite_name;

	public int hardness;

	public Cstefc_motif10_18()
	{
	}
}
public class Cstefc_motif10_18List
{
	public System.Collections.Generic.List<Cstefc_motif10_18> list;

	public Cstefc_motif10_18List()
	{
	}
}
public class Cstefc_motif10_19
{
	public int id;

	public string Parameter;

	public string motif_material;

	public string sprite_name;

	public int hardness;

	public Cstefc_motif10_19()
	{
	}
}
public class Cstefc_motif10_19List
{
	public System.Collections.Generic.List<Cstefc_motif10_19> list;

	public Cstefc_motif10_19List()
	{
	}
}
/// <summary>
/// Follows 10_19 in the file because of that text ordering, not because of any dependency between
/// the types.
/// </summary>
public class Cstefc_motif10_2
{
	public int id;

	public string Parameter;

	public string motif_material;

	public string sprite_name;

	public int hardness;

	public Cstefc_motif10_2()
	{
	}
}
public class Cstefc_motif10_2List
{
	public System.Collections.Generic.List<Cstefc_motif10_2> list;

	public Cstefc_motif10_2List()
	{
	}
}
public class Cstefc_motif10_20
{
	public int id;

	public string Parameter;

	public string motif_material;

	public string sprite_name;

	public int hardness;

	public Cstefc_motif10_20()
	{
	}
}
public class Cstefc_motif10_20List
{
	public System.Collections.Generic.List<Cstefc_motif10_20> list;

	public Cstefc_motif10_20List()
	{
	}
}
public class Cstefc_motif10_21
{
	public int id;

	public string Parameter;

	public string motif_material;

	public string sprite_name;

	public int hardness;

	public Cstefc_motif10_21()
	{
	}
}
public class Cstefc_motif10_21List
{
	public System.Collections.Generic.List<Cstefc_motif10_21> list;

	public Cstefc_motif10_21List()
	{
	}
}
public class Cstefc_motif10_22
{
	public int id;

	public string Parameter;

	public string motif_material;

	public string sprite_name;

	public int hardness;

	public Cstefc_motif10_22()
	{
	}
}
public class Cstefc_motif10_22List
{
	public System.Collections.Generic.List<Cstefc_motif10_22> list;

	public Cstefc_motif10_22List()
	{
	}
}
public class Cstefc_motif10_23
{
	public int id;

	public string Parameter;

	public string motif_material;

	public string sprite_name;

	public int hardness;

	public Cstefc_motif10_23()
	{
	}
}
public class Cstefc_motif10_23List
{
	public System.Collections.Generic.List<Cstefc_motif10_23> list;

	public Cstefc_motif10_23List()
	{
	}
}
public class Cstefc_motif10_24
{
	public int id;

	public string Parameter;

	public string motif_material;

	public string sprite_name;

	public int hardness;

	public Cstefc_motif10_24()
	{
	}
}
public class Cstefc_motif10_24List
{
	public System.Collections.Generic.List<Cstefc_motif10_24> list;

	public Cstefc_motif10_24List()
	{
	}
}
/// <summary>
/// Same five fields as every motif10 row. Reading a row whose strings were never assigned yields
/// nulls, not empty strings.
/// </summary>
public class Cstefc_motif10_25
{
	public int id;

	public string Parameter;

	public string motif_material;

	public string sprite_name;

	public int hardness;

	public Cstefc_motif10_25()
	{
	}
}
public class Cstefc_motif10_25List
{
	public System.Collections.Generic.List<Cstefc_motif10_25> list;

	public Cstefc_motif10_25List()
	{
	}
}
/// <summary>
/// A row of this type cannot be stored in Cstefc_motif10_2List or any other wrapper, because each
/// wrapper's list names exactly one element type.
/// </summary>
public class Cstefc_motif10_3
{
	public int id;

	public string Parameter;

	public string motif_material;

	public string sprite_name;

	public int hardness;

	public Cstefc_motif10_3()
	{
	}
}
public class Cstefc_motif10_3List
{
	public System.Collections.Generic.List<Cstefc_motif10_3> list;

	public Cstefc_motif10_3List()
	{
	}
}
public class Cstefc_motif10_4
{
	public int id;

	public string Parameter;

	public string motif_material;

	public string sprite_name;

	public int hardness;

	public Cstefc_motif10_4()
	{
	}
}
public class Cstefc_motif10_4List
{
	public System.Collections.Generic.List<Cstefc_motif10_4> list;

	public Cstefc_motif10_4List()
	{
	}
}
public class Cstefc_motif10_5
{
	public int id;

	public string Parameter;

	public string motif_material;

	public string sprite_name;

	public int hardness;

	public Cstefc_motif10_5()
	{
	}
}
public class Cstefc_motif10_5List
{
	public System.Collections.Generic.List<Cstefc_motif10_5> list;

	public Cstefc_motif10_5List()
	{
	}
}
public class Cstefc_motif10_6
{
	public int id;

	public string Parameter;

	public string motif_material;

	public string sprite_name;

	public int hardness;

	public Cstefc_motif10_6()
	{
	}
}
public class Cstefc_motif10_6List
{
	public System.Collections.Generic.List<Cstefc_motif10_6> list;

	public Cstefc_motif10_6List()
	{
	}
}
public class Cstefc_motif10_7
{
	public int id;

	public string Parameter;

	public string motif_material;

	public string sprite_name;

	public int hardness;

	public Cstefc_motif10_7()
	{
	}
}
public class Cstefc_motif10_7List
{
	public System.Collections.Generic.List<Cstefc_motif10_7> list;

	public Cstefc_motif10_7List()
	{
	}
}
public class Cstefc_motif10_8
{
	public int id;

	public string Parameter;

	public string motif_material;

	public string sprite_name;

	public int hardness;

	public Cstefc_motif10_8()
	{
	}
}
public class Cstefc_motif10_8List
{
	public System.Collections.Generic.List<Cstefc_motif10_8> list;

	public Cstefc_motif10_8List()
	{
	}
}
public class Cstefc_motif10_9
{
	public int id;

	public string Parameter;

	public string motif_material;

	public string sprite_name;

	public int hardness;

	public Cstefc_motif10_9()
	{
	}
}
public class Cstefc_motif10_9List
{
	public System.Collections.Generic.List<Cstefc_motif10_9> list;

	public Cstefc_motif10_9List()
	{
	}
}
/// <summary>
/// Begins the motif1 rows, which repeat the motif10 layout field for field under separate type
/// names.
/// </summary>
public class Cstefc_motif1_10
{
	public int id;

	public string Parameter;

	public string motif_material;

	public string sprite_name;

	/// <summary>
	/// Like every hardness field, it defaults to 0 and is never bounded.
	/// </summary>
	public int hardness;

	public Cstefc_motif1_10()
	{
	}
}
/// <summary>
/// Wraps Cstefc_motif1_10 rows. As with every wrapper, a null list and an empty list are different
/// states, and readers must handle both.
/// </summary>
public class Cstefc_motif1_10List
{
	public System.Collections.Generic.List<Cstefc_motif1_10> list;

	public Cstefc_motif1_10List()
	{
	}
}
public class Cstefc_motif1_11
{
	public int id;

	public string Parameter;

	public string motif_material;

	public string sprite_name;

	public int hardness;

	public Cstefc_motif1_11()
	{
	}
}
public class Cstefc_motif1_11List
{
	public System.Collections.Generic.List<Cstefc_motif1_11> list;

	public Cstefc_motif1_11List()
	{
	}
}
public class Cstefc_motif1_12
{
	public int id;

	public string Parameter;

	public string motif_material;

	public string sprite_name;

	public int hardness;

	public Cstefc_motif1_12()
	{
	}
}
public class Cstefc_motif1_12List
{
	public System.Collections.Generic.List<Cstefc_motif1_12> list;

	public Cstefc_motif1_12List()
	{
	}
}
/// <summary>
/// Has the same shape as the other motif rows, with public fields only and an empty constructor.
/// </summary>
public class Cstefc_motif1_13
{
	public int id;

	public string Parameter;

	public string motif_material;

	public string sprite_name;

	/// <summary>
	/// Reads 0 until assigned, the same as the id above it.
	/// </summary>
	public int hardness;

	public Cstefc_motif1_13()
	{
	}
}
