/*
 * Provides immutable tuples of two, three and four items, with value equality and hashing built
 * from the items. Equality treats two null items as equal and otherwise uses object.Equals per
 * item. Hashes combine item hashes so equal tuples hash alike and can serve as dictionary keys.
 * The two- and four-item forms also offer ==, != and Unpack, while the static Tuple class creates
 * only three-item tuples.
 */
using System;

namespace Wellalia
{
	// Tuple
	public sealed class Tuple<T1, T2>
	{
		private readonly T1 item1;
		private readonly T2 item2;
		
		public Tuple(T1 item1, T2 item2)
		{
			this.item1 = item1;
			this.item2 = item2;
		}
		
		public T1 Item1
		{
			get { return this.item1; }
		}
		
		public T2 Item2
		{
			get { return this.item2; }
		}
		
		public override string ToString()
		{
			return string.Format("Tuple({0}, {1})", Item1, Item2);
		}
		
		public override int GetHashCode()
		{
			int hash = 17;
			unchecked
			{
				// Starts at 17 and multiplies by 23 before adding each item's hash: items hashing
				// to 1 and 2 give (17*23+1)*23+2 = 9018. Null items add 0, and unchecked lets
				// large values wrap instead of throwing.
				hash = hash * 23 + ((Item1 == null) ? 0 : Item1.GetHashCode());
				hash = hash * 23 + ((Item2 == null) ? 0 : Item2.GetHashCode());
			}
			return hash;
		}
		
		public override bool Equals(object o)
		{
			// Any object that is not a two-item tuple of the same type arguments, including null,
			// is unequal.
			if(!(o is Tuple<T1, T2>))
				return false;
			Tuple<T1, T2> other = (Tuple<T1, T2>)o;
			return this == other;
		}

		public bool Equals(Tuple<T1, T2> other)
		{
			return this == other;
		}

		public void Unpack(Action<T1, T2> unpackerDelegate)
		{
			unpackerDelegate(Item1, Item2);
		}
		
		public static bool operator==(Tuple<T1,T2> a, Tuple<T1,T2> b)
		{
			// Two null references are equal and a single null is not; the items are then compared
			// with object.Equals, so null items match only null items.
			if (object.ReferenceEquals(a, null)) return object.ReferenceEquals(b, null);
			if (object.ReferenceEquals(b, null)) return false;
			if (a.item1 == null && b.item1 != null)
				return false;
			if (a.item2 == null && b.item2 != null)
				return false;
			return object.Equals(a.item1, b.item1) &&
				object.Equals(a.item2, b.item2);	
		}
		
		public static bool operator!=(Tuple<T1,T2> a, Tuple<T1,T2> b)
		{
			return !(a == b);
		}
	}
	
	// Tuple
	/// <summary>
	/// Tuple.
	/// </summary>
	public static class Tuple
	{
		/// <summary>
		/// Lets the compiler infer the three type arguments from the values, so Tuple.Create(1,
		/// "a", 2.0) gives Tuple&lt;int, string, double&gt;.
		/// </summary>
		public static Tuple<T1, T2, T3> Create<T1, T2, T3>(T1 item1, T2 item2, T3 item3)
		{
			return new Tuple<T1, T2, T3>(item1, item2, item3);
		}
	}

	public sealed class Tuple<T1, T2, T3>
	{
		private readonly T1 item1;
		private readonly T2 item2;
		private readonly T3 item3;

		public Tuple(T1 item1, T2 item2, T3 item3)
		{
			this.item1 = item1;
			this.item2 = item2;
			this.item3 = item3;
		}

		public T1 Item1
		{
			get { return this.item1; }
		}

		public T2 Item2
		{
			get { return this.item2; }
		}

		public T3 Item3
		{
			get { return this.item3; }
		}

		public override int GetHashCode()
		{
			int hash = 17;
			unchecked
			{
				hash = hash * 23 + ((Item1 == null) ? 0 : Item1.GetHashCode());
				hash = hash * 23 + ((Item2 == null) ? 0 : Item2.GetHashCode());
				hash = hash * 23 + ((Item3 == null) ? 0 : Item3.GetHashCode());
			}
			return hash;
		}

		public override bool Equals(object o)
		{
			// The three-item form has no == operator, so equality is checked here directly, item
			// by item with object.Equals.
			Tuple<T1, T2, T3> other = o as Tuple<T1, T2, T3>;
			return !object.ReferenceEquals(other, null) && object.Equals(item1, other.item1) &&
				object.Equals(item2, other.item2) && object.Equals(item3, other.item3);
		}
	}

	public sealed class Tuple<T1, T2, T3, T4>
	{
		private readonly T1 item1;
		private readonly T2 item2;
		private readonly T3 item3;
		private readonly T4 item4;
		
		public Tuple(T1 item1, T2 item2, T3 item3, T4 item4)
		{
			this.item1 = item1;
			this.item2 = item2;
			this.item3 = item3;
			this.item4 = item4;
		}
		
		public T1 Item1
		{
			get { return this.item1; }
		}
		
		public T2 Item2
		{
			get { return this.item2; }
		}
		
		public T3 Item3
		{
			get { return this.item3; }
		}
		
		public T4 Item4
		{
			get { return this.item4; }
		}

		public override int GetHashCode()
		{
			int hash = 17;
			unchecked
			{
				hash = hash * 23 + ((Item1 == null) ? 0 : Item1.GetHashCode());
				hash = hash * 23 + ((Item2 == null) ? 0 : Item2.GetHashCode());
				hash = hash * 23 + ((Item3 == null) ? 0 : Item3.GetHashCode());
				hash = hash * 23 + ((Item4 == null) ? 0 : Item4.GetHashCode());
			}
			return hash;
		}
		
		public override bool Equals(object o)
		{
			// Requires the exact runtime type, then compares through the == operator below.
			if (o == null || o.GetType() != typeof(Tuple<T1, T2, T3, T4>)) return false;
			Tuple<T1, T2, T3, T4> other = (Tuple<T1, T2, T3, T4>)o;
			return this == other;
		}

		/// <summary>
		/// Hands the items to the delegate in order, so a caller can receive them as four named
		/// lambda parameters.
		/// </summary>
		public void Unpack(Action<T1, T2, T3, T4> unpackerDelegate)
		{
			unpackerDelegate(Item1, Item2, Item3, Item4);
		}

		public static bool operator== (Tuple<T1,T2,T3,T4> a, Tuple<T1,T2,T3,T4> b)
		{
			if (object.ReferenceEquals(a, null)) return object.ReferenceEquals(b, null);
			if (object.ReferenceEquals(b, null)) return false;
			if (a.item1 == null && b.item1 != null)
				return false;
			if (a.item2 == null && b.item2 != null)
				return false;
			if (a.item3 == null && b.item3 != null)
				return false;
			if (a.item4 == null && b.item4 != null)
				return false;
			return object.Equals(a.item1, b.item1) &&
				object.Equals(a.item2, b.item2) &&
					object.Equals(a.item3, b.item3) &&
					object.Equals(a.item4, b.item4);
		}

		public static bool operator!=(Tuple<T1,T2,T3,T4> a, Tuple<T1,T2,T3,T4> b)
		{
			return !(a == b);
		}
	}
}
