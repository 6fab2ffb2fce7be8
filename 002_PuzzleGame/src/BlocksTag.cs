/*
 * Declares plain data holders for block groups. Each record class has only public fields and no
 * behavior, and each has a companion class whose only member is a List of that record.
 * Cblockgroup_start_10 holds an id, a difficulty and a square string. Every other record holds the
 * same four ints: id, Parameter1, Parameter2 and rail. The types share no base class or interface,
 * so code that fills or reads them has to name each concrete type. Nothing here assigns a field,
 * so ints start at 0 and the string and lists start at null until other code sets them.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// This record alone carries difficulty and square in place of the Parameter1, Parameter2 and rail
/// trio, so code that handles the other records cannot read it the same way.
/// </summary>
public class Cblockgroup_start_10 {
	/*****
	 * Get data
	*/
	public int 		id;
	/// <summary>
	/// The difficulty has no range limit, so negative or very large values are stored as given; a
	/// fresh instance reads 0.
	/// </summary>
	public  int 	difficulty;
	/// <summary>
	/// The square is a reference field that stays null when unassigned, so a reader must check for
	/// null before using its length or characters.
	/// </summary>
	public string square;

	
}
	
/// <summary>
/// Calling new on this wrapper leaves list null, so a caller must assign a List before calling Add,
/// Count or foreach, or the call throws a NullReferenceException.
/// </summary>
public class Cblockgroup_start_10List {

			/// <summary>
			/// The list is exposed as a public field, so any holder of the wrapper can replace it
			/// or change its contents, and every other holder of the same wrapper sees that change.
			/// </summary>
			public List<Cblockgroup_start_10> list;
}




/// <summary>
/// This is the first of the records that share the four-int layout. They are still separate
/// classes, so a value of one type cannot be assigned to a variable of another without copying each
/// field. For example, new Cblockgroup_normal_hazimari_1() starts with id 0, Parameter1 0,
/// Parameter2 0 and rail 0.
/// </summary>
public class Cblockgroup_normal_hazimari_1 {
	/*****
	 * Get data
	*/
	public int 		id;
	/// <summary>
	/// Parameter1 and Parameter2 are plain ints that take any value, including negatives; the code
	/// that reads them decides what they mean.
	/// </summary>
	public  int 	Parameter1;
	public int Parameter2;
	/// <summary>
	/// A default rail of 0 looks the same as an explicitly stored 0, so a reader cannot tell a
	/// record whose rail was never set.
	/// </summary>
	public int 	rail;
	
}
	
/// <summary>
/// This wrapper follows the same rule as the others: list starts null, and because the element type
/// is a class, a List can also hold null entries, so a loop over it should check each item.
/// </summary>
public class Cblockgroup_normal_hazimari_1List {

			public List<Cblockgroup_normal_hazimari_1> list;
}



/// <summary>
/// This class has exactly the same fields as the hazimari_1 record; only its type name tells the
/// two lists apart.
/// </summary>
public class Cblockgroup_normal_hazimari_2 {
	/*****
	 * Get data
	*/
	public int 		id;
	public  int 	Parameter1;
	public int Parameter2;
	public int 	rail;
	
}
	
/// <summary>
/// The list starts null here as well, so code reading this group must check for null before using
/// it.
/// </summary>
public class Cblockgroup_normal_hazimari_2List {

			public List<Cblockgroup_normal_hazimari_2> list;
}



public class Cblockgroup_normal_hazimari_3 {
	/*****
	 * Get data
	*/
	public int 		id;
	public  int 	Parameter1;
	public int Parameter2;
	public int 	rail;
	
}
	
public class Cblockgroup_normal_hazimari_3List {

			public List<Cblockgroup_normal_hazimari_3> list;
}



public class Cblockgroup_normal_hazimari_4 {
	/*****
	 * Get data
	*/
	public int 		id;
	public  int 	Parameter1;
	public int Parameter2;
	public int 	rail;
	
}
	
public class Cblockgroup_normal_hazimari_4List {

			public List<Cblockgroup_normal_hazimari_4> list;
}



public class Cblockgroup_normal_hazimari_5 {
	/*****
	 * Get data
	*/
	public int 		id;
	public  int 	Parameter1;
	public int Parameter2;
	public int 	rail;
	
}
	
public class Cblockgroup_normal_hazimari_5List {

			public List<Cblockgroup_normal_hazimari_5> list;
}



/// <summary>
/// Fields match the rest of the hazimari run, and values are kept as given with no range checks.
/// </summary>
public class Cblockgroup_normal_hazimari_6 {
	/*****
	 * Get data
	*/
	public int 		id;
	public  int 	Parameter1;
	public int Parameter2;
	public int 	rail;
	
}
	
public class Cblockgroup_normal_hazimari_6List {

			public List<Cblockgroup_normal_hazimari_6> list;
}



public class Cblockgroup_normal_hazimari_7 {
	/*****
	 * Get data
	*/
	public int 		id;
	public  int 	Parameter1;
	public int Parameter2;
	public int 	rail;
	
}
	
public class Cblockgroup_normal_hazimari_7List {

			public List<Cblockgroup_normal_hazimari_7> list;
}



public class Cblockgroup_normal_hazimari_8 {
	/*****
	 * Get data
	*/
	public int 		id;
	public  int 	Parameter1;
	public int Parameter2;
	public int 	rail;
	
}
	
public class Cblockgroup_normal_hazimari_8List {

			public List<Cblockgroup_normal_hazimari_8> list;
}



public class Cblockgroup_normal_hazimari_9 {
	/*****
	 * Get data
	*/
	public int 		id;
	public  int 	Parameter1;
	public int Parameter2;
	public int 	rail;
	
}
	
public class Cblockgroup_normal_hazimari_9List {

			public List<Cblockgroup_normal_hazimari_9> list;
}



/// <summary>
/// From number 10 on, the hazimari types keep the same four-int layout, so code that walks these
/// records can use one per-type routine for each.
/// </summary>
public class Cblockgroup_normal_hazimari_10 {
	/*****
	 * Get data
	*/
	public int 		id;
	public  int 	Parameter1;
	public int Parameter2;
	public int 	rail;
	
}
	
public class Cblockgroup_normal_hazimari_10List {

			public List<Cblockgroup_normal_hazimari_10> list;
}



public class Cblockgroup_normal_hazimari_11 {
	/*****
	 * Get data
	*/
	public int 		id;
	public  int 	Parameter1;
	public int Parameter2;
	public int 	rail;
	
}
	
public class Cblockgroup_normal_hazimari_11List {

			public List<Cblockgroup_normal_hazimari_11> list;
}



public class Cblockgroup_normal_hazimari_12 {
	/*****
	 * Get data
	*/
	public int 		id;
	public  int 	Parameter1;
	public int Parameter2;
	public int 	rail;
	
}
	
public class Cblockgroup_normal_hazimari_12List {

			public List<Cblockgroup_normal_hazimari_12> list;
}



public class Cblockgroup_normal_hazimari_13 {
	/*****
	 * Get data
	*/
	public int 		id;
	public  int 	Parameter1;
	public int Parameter2;
	public int 	rail;
	
}
	
public class Cblockgroup_normal_hazimari_13List {

			public List<Cblockgroup_normal_hazimari_13> list;
}



public class Cblockgroup_normal_hazimari_14 {
	/*****
	 * Get data
	*/
	public int 		id;
	public  int 	Parameter1;
	public int Parameter2;
	public int 	rail;
	
}
	
public class Cblockgroup_normal_hazimari_14List {

			public List<Cblockgroup_normal_hazimari_14> list;
}



/// <summary>
/// The last hazimari record has the same shape as the other hazimari records, with every int
/// starting at 0.
/// </summary>
public class Cblockgroup_normal_hazimari_15 {
	/*****
	 * Get data
	*/
	public int 		id;
	public  int 	Parameter1;
	public int Parameter2;
	public int 	rail;
	
}
	
/// <summary>
/// The last hazimari wrapper exposes its list as a public field, so its contents can be changed by
/// any code holding the wrapper.
/// </summary>
public class Cblockgroup_normal_hazimari_15List {

			public List<Cblockgroup_normal_hazimari_15> list;
}



/// <summary>
/// The start_5_1 run uses the four-int layout of the hazimari records, not the difficulty and
/// square fields of Cblockgroup_start_10, even though both carry the start prefix.
/// </summary>
public class Cblockgroup_start_5_1_2 {
	/*****
	 * Get data
	*/
	public int 		id;
	public  int 	Parameter1;
	public int Parameter2;
	public int 	rail;
	
}
	
/// <summary>
/// This wrapper's list is null until it is assigned, exactly as in the other wrappers.
/// </summary>
public class Cblockgroup_start_5_1_2List {

			public List<Cblockgroup_start_5_1_2> list;
}



public class Cblockgroup_start_5_1_3 {
	/*****
	 * Get data
	*/
	public int 		id;
	public  int 	Parameter1;
	public int Parameter2;
	public int 	rail;
	
}
	
public class Cblockgroup_start_5_1_3List {

			public List<Cblockgroup_start_5_1_3> list;
}



public class Cblockgroup_start_5_1_4 {
	/*****
	 * Get data
	*/
	public int 		id;
	public  int 	Parameter1;
	public int Parameter2;
	public int 	rail;
	
}
	
public class Cblockgroup_start_5_1_4List {

			public List<Cblockgroup_start_5_1_4> list;
}



public class Cblockgroup_start_5_1_5 {
	/*****
	 * Get data
	*/
	public int 		id;
	public  int 	Parameter1;
	public int Parameter2;
	public int 	rail;
	
}
	
public class Cblockgroup_start_5_1_5List {

			public List<Cblockgroup_start_5_1_5> list;
}



/// <summary>
/// Cblockgroup_start_chu has no numeric suffix, but its fields match the numbered start_chu records
/// that follow it.
/// </summary>
public class Cblockgroup_start_chu {
	/*****
	 * Get data
	*/
	public int 		id;
	public  int 	Parameter1;
	public int Parameter2;
	public int 	rail;
	
}
	
/// <summary>
/// Code that treats start_chu and start_chu_1_1 alike still has to handle their two list types
/// separately, because the wrappers have no common base.
/// </summary>
public class Cblockgroup_start_chuList {

			public List<Cblockgroup_start_chu> list;
}



/// <summary>
/// This record's fields are identical to the other start_chu records; only the type name sets it
/// apart.
/// </summary>
public class Cblockgroup_start_chu_10_1 {
	/*****
	 * Get data
	*/
	public int 		id;
	public  int 	Parameter1;
	public int Parameter2;
	public int 	rail;
	
}
	
public class Cblockgroup_start_chu_10_1List {

			public List<Cblockgroup_start_chu_10_1> list;
}



public class Cblockgroup_start_chu_1_1 {
	/*****
	 * Get data
	*/
	public int 		id;
	public  int 	Parameter1;
	public int Parameter2;
	public int 	rail;
	
}
	
public class Cblockgroup_start_chu_1_1List {

			public List<Cblockgroup_start_chu_1_1> list;
}



public class Cblockgroup_start_chu_1_2 {
	/*****
	 * Get data
	*/
	public int 		id;
	public  int 	Parameter1;
	public int Parameter2;
	public int 	rail;
	
}
	
public class Cblockgroup_start_chu_1_2List {

			public List<Cblockgroup_start_chu_1_2> list;
}



public class Cblockgroup_start_chu_1_3 {
	/*****
	 * Get data
	*/
	public int 		id;
	public  int 	Parameter1;
	public int Parameter2;
	public int 	rail;
	
}
	
public class Cblockgroup_start_chu_1_3List {

			public List<Cblockgroup_start_chu_1_3> list;
}



public class Cblockgroup_start_chu_1_4 {
	/*****
	 * Get data
	*/
	public int 		id;
	public  int 	Parameter1;
	public int Parameter2;
	public int 	rail;
	
}
	
public class Cblockgroup_start_chu_1_4List {

			public List<Cblockgroup_start_chu_1_4> list;
}



public class Cblockgroup_start_chu_1_5 {
	/*****
	 * Get data
	*/
	public int 		id;
	public  int 	Parameter1;
	public int Parameter2;
	public int 	rail;
	
}
	
public class Cblockgroup_start_chu_1_5List {

			public List<Cblockgroup_start_chu_1_5> list;
}



/// <summary>
/// The start_chu numbering changes its first part here while the layout stays the same four ints.
/// </summary>
public class Cblockgroup_start_chu_2_1 {
	/*****
	 * Get data
	*/
	public int 		id;
	public  int 	Parameter1;
	public int Parameter2;
	public int 	rail;
	
}
	
public class Cblockgroup_start_chu_2_1List {

			public List<Cblockgroup_start_chu_2_1> list;
}



public class Cblockgroup_start_chu_3_1 {
	/*****
	 * Get data
	*/
	public int 		id;
	public  int 	Parameter1;
	public int Parameter2;
	public int 	rail;
	
}
	
public class Cblockgroup_start_chu_3_1List {

			public List<Cblockgroup_start_chu_3_1> list;
}



public class Cblockgroup_start_chu_4_1 {
	/*****
	 * Get data
	*/
	public int 		id;
	public  int 	Parameter1;
	public int Parameter2;
	public int 	rail;
	
}
	
public class Cblockgroup_start_chu_4_1List {

			public List<Cblockgroup_start_chu_4_1> list;
}



public class Cblockgroup_start_chu_5_1 {
	/*****
	 * Get data
	*/
	public int 		id;
	public  int 	Parameter1;
	public int Parameter2;
	public int 	rail;
	
}
	
public class Cblockgroup_start_chu_5_1List {

			public List<Cblockgroup_start_chu_5_1> list;
}



/// <summary>
/// The normal_5_8 run starts here, with the same four ints and the same defaults of 0 on a fresh
/// instance.
/// </summary>
public class Cblockgroup_normal_5_8_1 {
	/*****
	 * Get data
	*/
	public int 		id;
	public  int 	Parameter1;
	public int Parameter2;
	public int 	rail;
	
}
	
/// <summary>
/// This wrapper starts with a null list, just as every other wrapper does.
/// </summary>
public class Cblockgroup_normal_5_8_1List {

			public List<Cblockgroup_normal_5_8_1> list;
}



public class Cblockgroup_normal_5_8_2 {
	/*****
	 * Get data
	*/
	public int 		id;
	public  int 	Parameter1;
	public int Parameter2;
	public int 	rail;
	
}
	
public class Cblockgroup_normal_5_8_2List {

			public List<Cblockgroup_normal_5_8_2> list;
}



public class Cblockgroup_normal_5_8_3 {
	/*****
	 * Get data
	*/
	public int 		id;
	public  int 	Parameter1;
	public int Parameter2;
	public int 	rail;
	
}
	
public class Cblockgroup_normal_5_8_3List {

			public List<Cblockgroup_normal_5_8_3> list;
}



public class Cblockgroup_normal_5_8_4 {
	/*****
	 * Get data
	*/
	public int 		id;
	public  int 	Parameter1;
	public int Parameter2;
	public int 	rail;
	
}
	
public class Cblockgroup_normal_5_8_4List {

			public List<Cblockgroup_normal_5_8_4> list;
}



public class Cblockgroup_normal_5_8_5 {
	/*****
	 * Get data
	*/
	public int 		id;
	public  int 	Parameter1;
	public int Parameter2;
	public int 	rail;
	
}
	
public class Cblockgroup_normal_5_8_5List {

			public List<Cblockgroup_normal_5_8_5> list;
}



public class Cblockgroup_normal_5_8_6 {
	/*****
	 * Get data
	*/
	public int 		id;
	public  int 	Parameter1;
	public int Parameter2;
	public int 	rail;
	
}
	
public class Cblockgroup_normal_5_8_6List {

			public List<Cblockgroup_normal_5_8_6> list;
}



public class Cblockgroup_normal_5_8_7 {
	/*****
	 * Get data
	*/
	public int 		id;
	public  int 	Parameter1;
	public int Parameter2;
	public int 	rail;
	
}
	

public class Cblockgroup_normal_5_8_7List {

			public List<Cblockgroup_normal_5_8_7> list;
}



public class Cblockgroup_normal_5_8_8 {
	/*****
	 * Get data
	*/
	public int 		id;
	public  int 	Parameter1;
	public int Parameter2;
	public int 	rail;
	
}
	
public class Cblockgroup_normal_5_8_8List {

			public List<Cblockgroup_normal_5_8_8> list;
}



public class Cblockgroup_normal_5_8_9 {
	/*****
	 * Get data
	*/
	public int 		id;
	public  int 	Parameter1;
	public int Parameter2;
	public int 	rail;
	
}
	
public class Cblockgroup_normal_5_8_9List {

			public List<Cblockgroup_normal_5_8_9> list;
}



/// <summary>
/// From normal_5_8_10 onward the records keep the id, Parameter1, Parameter2 and rail layout
/// unchanged.
/// </summary>
public class Cblockgroup_normal_5_8_10 {
	/*****
	 * Get data
	*/
	public int 		id;
	public  int 	Parameter1;
	public int Parameter2;
	public int 	rail;
	
}
	
public class Cblockgroup_normal_5_8_10List {

			public List<Cblockgroup_normal_5_8_10> list;
}



public class Cblockgroup_normal_5_8_11 {
	/*****
	 * Get data
	*/
	public int 		id;
	public  int 	Parameter1;
	public int Parameter2;
	public int 	rail;
	
}
	
public class Cblockgroup_normal_5_8_11List {

			public List<Cblockgroup_normal_5_8_11> list;
}



public class Cblockgroup_normal_5_8_12 {
	/*****
	 * Get data
	*/
	public int 		id;
	public  int 	Parameter1;
	public int Parameter2;
	public int 	rail;
	
}
	
public class Cblockgroup_normal_5_8_12List {

			public List<Cblockgroup_normal_5_8_12> list;
}



public class Cblockgroup_normal_5_8_13 {
	/*****
	 * Get data
	*/
	public int 		id;
	public  int 	Parameter1;
	public int Parameter2;
	public int 	rail;
	
}
	
public class Cblockgroup_normal_5_8_13List {

			public List<Cblockgroup_normal_5_8_13> list;
}



public class Cblockgroup_normal_5_8_14 {
	/*****
	 * Get data
	*/
	public int 		id;
	public  int 	Parameter1;
	public int Parameter2;
	public int 	rail;
	
}
	
public class Cblockgroup_normal_5_8_14List {

			public List<Cblockgroup_normal_5_8_14> list;
}



public class Cblockgroup_normal_5_8_15 {
	/*****
	 * Get data
	*/
	public int 		id;
	public  int 	Parameter1;
	public int Parameter2;
	public int 	rail;
	
}
	
public class Cblockgroup_normal_5_8_15List {

			public List<Cblockgroup_normal_5_8_15> list;
}



public class Cblockgroup_normal_5_8_16 {
	/*****
	 * Get data
	*/
	public int 		id;
	public  int 	Parameter1;
	public int Parameter2;
	public int 	rail;
	
}
	
public class Cblockgroup_normal_5_8_16List {

			public List<Cblockgroup_normal_5_8_16> list;
}



public class Cblockgroup_normal_5_8_17 {
	/*****
	 * Get data
	*/
	public int 		id;
	public  int 	Parameter1;
	public int Parameter2;
	public int 	rail;
	
}
	
public class Cblockgroup_normal_5_8_17List {

			public List<Cblockgroup_normal_5_8_17> list;
}



public class Cblockgroup_normal_5_8_18 {
	/*****
	 * Get data
	*/
	public int 		id;
	public  int 	Parameter1;
	public int Parameter2;
	public int 	rail;
	
}
	
public class Cblockgroup_normal_5_8_18List {

			public List<Cblockgroup_normal_5_8_18> list;
}



public class Cblockgroup_normal_5_8_19 {
	/*****
	 * Get data
	*/
	public int 		id;
	public  int 	Parameter1;
	public int Parameter2;
	public int 	rail;
	
}
	
public class Cblockgroup_normal_5_8_19List {

			public List<Cblockgroup_normal_5_8_19> list;
}



/// <summary>
/// This is the last normal_5_8 record, with the same fields and no checks.
/// </summary>
public class Cblockgroup_normal_5_8_20 {
	/*****
	 * Get data
	*/
	public int 		id;
	public  int 	Parameter1;
	public int Parameter2;
	public int 	rail;
	
}
	
/// <summary>
/// This wrapper closes the normal_5_8 run, and its list field is public and mutable like the rest.
/// </summary>
public class Cblockgroup_normal_5_8_20List {

			public List<Cblockgroup_normal_5_8_20> list;
}



/// <summary>
/// The normal_5_9 run starts here; its fields are the same four ints as normal_5_8, so two
/// same-numbered records from the two runs differ only in type.
/// </summary>
public class Cblockgroup_normal_5_9_1 {
	/*****
	 * Get data
	*/
	public int 		id;
	public  int 	Parameter1;
	public int Parameter2;
	public int 	rail;
	
}
	
/// <summary>
/// This list is null until assigned, so a reader must check it before taking Count.
/// </summary>
public class Cblockgroup_normal_5_9_1List {

			public List<Cblockgroup_normal_5_9_1> list;
}



public class Cblockgroup_normal_5_9_2 {
	/*****
	 * Get data
	*/
	public int 		id;
	public  int 	Parameter1;
	public int Parameter2;
	public int 	rail;
	
}
	
public class Cblockgroup_normal_5_9_2List {

			public List<Cblockgroup_normal_5_9_2> list;
}



public class Cblockgroup_normal_5_9_3 {
	/*****
	 * Get data
	*/
	public int 		id;
	public  int 	Parameter1;
	public int Parameter2;
	public int 	rail;
	
}
	
public class Cblockgroup_normal_5_9_3List {

			public List<Cblockgroup_normal_5_9_3> list;
}



public class Cblockgroup_normal_5_9_4 {
	/*****
	 * Get data
	*/
	public int 		id;
	public  int 	Parameter1;
	public int Parameter2;
	public int 	rail;
	
}
	
public class Cblockgroup_normal_5_9_4List {

			public List<Cblockgroup_normal_5_9_4> list;
}



public class Cblockgroup_normal_5_9_5 {
	/*****
	 * Get data
	*/
	public int 		id;
	public  int 	Parameter1;
	public int Parameter2;
	public int 	rail;
	
}
	
public class Cblockgroup_normal_5_9_5List {

			public List<Cblockgroup_normal_5_9_5> list;
}



public class Cblockgroup_normal_5_9_6 {
	/*****
	 * Get data
	*/
	public int 		id;
	public  int 	Parameter1;
	public int Parameter2;
	public int 	rail;
	
}
	
public class Cblockgroup_normal_5_9_6List {

			public List<Cblockgroup_normal_5_9_6> list;
}



public class Cblockgroup_normal_5_9_7 {
	/*****
	 * Get data
	*/
	public int 		id;
	public  int 	Parameter1;
	public int Parameter2;
	public int 	rail;
	
}
	
public class Cblockgroup_normal_5_9_7List {

			public List<Cblockgroup_normal_5_9_7> list;
}



public class Cblockgroup_normal_5_9_8 {
	/*****
	 * Get data
	*/
	public int 		id;
	public  int 	Parameter1;
	public int Parameter2;
	public int 	rail;
	
}
	
public class Cblockgroup_normal_5_9_8List {

			public List<Cblockgroup_normal_5_9_8> list;
}



public class Cblockgroup_normal_5_9_9 {
	/*****
	 * Get data
	*/
	public int 		id;
	public  int 	Parameter1;
	public int Parameter2;
	public int 	rail;
	
}
	
public class Cblockgroup_normal_5_9_9List {

			public List<Cblockgroup_normal_5_9_9> list;
}



/// <summary>
/// Records from here through normal_5_9_20 keep the same layout, and none enforces a range on any
/// field.
/// </summary>
public class Cblockgroup_normal_5_9_10 {
	/*****
	 * Get data
	*/
	public int 		id;
	public  int 	Parameter1;
	public int Parameter2;
	public int 	rail;
	
}
	
public class Cblockgroup_normal_5_9_10List {

			public List<Cblockgroup_normal_5_9_10> list;
}



public class Cblockgroup_normal_5_9_11 {
	/*****
	 * Get data
	*/
	public int 		id;
	public  int 	Parameter1;
	public int Parameter2;
	public int 	rail;
	
}
	
public class Cblockgroup_normal_5_9_11List {

			public List<Cblockgroup_normal_5_9_11> list;
}



public class Cblockgroup_normal_5_9_12 {
	/*****
	 * Get data
	*/
	public int 		id;
	public  int 	Parameter1;
	public int Parameter2;
	public int 	rail;
	
}
	
public class Cblockgroup_normal_5_9_12List {

			public List<Cblockgroup_normal_5_9_12> list;
}



public class Cblockgroup_normal_5_9_13 {
	/*****
	 * Get data
	*/
	public int 		id;
	public  int 	Parameter1;
	public int Parameter2;
	public int 	rail;
	
}
	
public class Cblockgroup_normal_5_9_13List {

			public List<Cblockgroup_normal_5_9_13> list;
}



public class Cblockgroup_normal_5_9_14 {
	/*****
	 * Get data
	*/
	public int 		id;
	public  int 	Parameter1;
	public int Parameter2;
	public int 	rail;
	
}
	
public class Cblockgroup_normal_5_9_14List {

			public List<Cblockgroup_normal_5_9_14> list;
}



public class Cblockgroup_normal_5_9_15 {
	/*****
	 * Get data
	*/
	public int 		id;
	public  int 	Parameter1;
	public int Parameter2;
	public int 	rail;
	
}
	
public class Cblockgroup_normal_5_9_15List {

			public List<Cblockgroup_normal_5_9_15> list;
}



public class Cblockgroup_normal_5_9_16 {
	/*****
	 * Get data
	*/
	public int 		id;
	public  int 	Parameter1;
	public int Parameter2;
	public int 	rail;
	
}
	
public class Cblockgroup_normal_5_9_16List {

			public List<Cblockgroup_normal_5_9_16> list;
}



public class Cblockgroup_normal_5_9_17 {
	/*****
	 * Get data
	*/
	public int 		id;
	public  int 	Parameter1;
	public int Parameter2;
	public int 	rail;
	
}
	
public class Cblockgroup_normal_5_9_17List {

			public List<Cblockgroup_normal_5_9_17> list;
}



public class Cblockgroup_normal_5_9_18 {
	/*****
	 * Get data
	*/
	public int 		id;
	public  int 	Parameter1;
	public int Parameter2;
	public int 	rail;
	
}
	
public class Cblockgroup_normal_5_9_18List {

			public List<Cblockgroup_normal_5_9_18> list;
}



public class Cblockgroup_normal_5_9_19 {
	/*****
	 * Get data
	*/
	public int 		id;
	public  int 	Parameter1;
	public int Parameter2;
	public int 	rail;
	
}
	
public class Cblockgroup_normal_5_9_19List {

			public List<Cblockgroup_normal_5_9_19> list;
}



/// <summary>
/// This is the last normal_5_9 record, and each of its ints is 0 until it is assigned.
/// </summary>
public class Cblockgroup_normal_5_9_20 {
	/*****
	 * Get data
	*/
	public int 		id;
	public  int 	Parameter1;
	public int Parameter2;
	public int 	rail;
	
}
	
/// <summary>
/// This wrapper closes the normal_5_9 run and follows the same null-until-assigned rule.
/// </summary>
public class Cblockgroup_normal_5_9_20List {

			public List<Cblockgroup_normal_5_9_20> list;
}



/// <summary>
/// The normal_5_82 run starts here at 2 rather than 1, and its records keep the four-int layout.
/// </summary>
public class Cblockgroup_normal_5_82_2 {
	/*****
	 * Get data
	*/
	public int 		id;
	public  int 	Parameter1;
	public int Parameter2;
	public int 	rail;
	
}
	
/// <summary>
/// The list starts null here too, so a caller must create it before adding records.
/// </summary>
public class Cblockgroup_normal_5_82_2List {

			public List<Cblockgroup_normal_5_82_2> list;
}



public class Cblockgroup_normal_5_82_3 {
	/*****
	 * Get data
	*/
	public int 		id;
	public  int 	Parameter1;
	public int Parameter2;
	public int 	rail;
	
}
	
public class Cblockgroup_normal_5_82_3List {

			public List<Cblockgroup_normal_5_82_3> list;
}



public class Cblockgroup_normal_5_82_4 {
	/*****
	 * Get data
	*/
	public int 		id;
	public  int 	Parameter1;
	public int Parameter2;
	public int 	rail;
	
}
	
public class Cblockgroup_normal_5_82_4List {

			public List<Cblockgroup_normal_5_82_4> list;
}



public class Cblockgroup_normal_5_82_5 {
	/*****
	 * Get data
	*/
	public int 		id;
	public  int 	Parameter1;
	public int Parameter2;
	public int 	rail;
	
}
	
public class Cblockgroup_normal_5_82_5List {

			public List<Cblockgroup_normal_5_82_5> list;
}



public class Cblockgroup_normal_5_82_6 {
	/*****
	 * Get data
	*/
	public int 		id;
	public  int 	Parameter1;
	public int Parameter2;
	public int 	rail;
	
}
	
public class Cblockgroup_normal_5_82_6List {

			public List<Cblockgroup_normal_5_82_6> list;
}



public class Cblockgroup_normal_5_82_7 {
	/*****
	 * Get data
	*/
	public int 		id;
	public  int 	Parameter1;
	public int Parameter2;
	public int 	rail;
	
}
	
public class Cblockgroup_normal_5_82_7List {

			public List<Cblockgroup_normal_5_82_7> list;
}



public class Cblockgroup_normal_5_82_8 {
	/*****
	 * Get data
	*/
	public int 		id;
	public  int 	Parameter1;
	public int Parameter2;
	public int 	rail;
	
}
	
public class Cblockgroup_normal_5_82_8List {

			public List<Cblockgroup_normal_5_82_8> list;
}



public class Cblockgroup_normal_5_82_9 {
	/*****
	 * Get data
	*/
	public int 		id;
	public  int 	Parameter1;
	public int Parameter2;
	public int 	rail;
	
}
	
public class Cblockgroup_normal_5_82_9List {

			public List<Cblockgroup_normal_5_82_9> list;
}



/// <summary>
/// After normal_5_82_9 the type names continue at 18, with the same fields as before.
/// </summary>
public class Cblockgroup_normal_5_82_18 {
	/*****
	 * Get data
	*/
	public int 		id;
	public  int 	Parameter1;
	public int Parameter2;
	public int 	rail;
	
}
	
public class Cblockgroup_normal_5_82_18List {

			public List<Cblockgroup_normal_5_82_18> list;
}



public class Cblockgroup_normal_5_82_19 {
	/*****
	 * Get data
	*/
	public int 		id;
	public  int 	Parameter1;
	public int Parameter2;
	public int 	rail;
	
}
	
public class Cblockgroup_normal_5_82_19List {

			public List<Cblockgroup_normal_5_82_19> list;
}



/// <summary>
/// This is the last record type in the document, with id, Parameter1, Parameter2 and rail all
/// starting at 0.
/// </summary>
public class Cblockgroup_normal_5_82_20 {
	/*****
	 * Get data
	*/
	public int 		id;
	public  int 	Parameter1;
	public int Parameter2;
	public int 	rail;
	
}


/// <summary>
/// The last wrapper behaves like every other: list is a public field that is null until set, and it
/// may hold null entries.
/// </summary>
public class Cblockgroup_normal_5_82_20List {

			public List<Cblockgroup_normal_5_82_20> list;
}
