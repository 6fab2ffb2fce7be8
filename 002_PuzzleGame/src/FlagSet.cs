/*
 * Fixed-size bit set stored in 64-bit words, with bit i in word i/64 at position i%64. Reads at or
 * past the size return false, and writes there are ignored. The Enum overloads convert the value
 * to an int and reuse the same bit methods.
 */
using System;

public class FlagSet
{
	public FlagSet()
	{
		flags_ = new UInt64[ 1 ];
		for (int ii = 0; ii < this.flags_.Length; ++ii)
		{
			this.flags_[ ii ] = 0x0000000000000000;
		}
		this.num_ = 64;
	}

	public FlagSet( int num )
	{
		// Rounds up with a spare word: num = 100 gives 2 words (128 bits) and num = 64 also gives
		// 2, but indices stay capped at num.
		this.flags_ = new UInt64[ num / 64 + 1 ];
		this.num_ = num;
	}
	
	public FlagSet( UInt64[] flags )
	{
		// Keeps the caller's array itself, so later Set and Remove calls change it; the size
		// covers all of its bits, e.g. 3 words give 192.
		this.flags_ = flags;
		this.num_ = flags.Length * 64;
	}
	
	public bool Get( int index )
	{
		if( index >= this.num_ )
		{
			return false;
		}
		var flag = this.flags_[ this.GetIndex( index ) ];
		// E.g. index 70 reads word 1, shifts right by 6 and keeps the lowest bit.
		var rFlag = flag >> this.GetIndex64(index) & 01;
		return (rFlag == 01);	
	}
	
	public void Set( int index )
	{
		if( index >= this.num_ )
		{
			return;
		}

		var bit = (UInt64)0x0000000000000001 << this.GetIndex64(index);
		this.flags_[ this.GetIndex( index ) ] |= bit;
	}
	
	public void Remove( int index )
	{
		if( index >= this.num_ )
		{
			return;
		}

		var bit = (UInt64)0x0000000000000001 << this.GetIndex64(index);
		// ANDs with the inverted mask so only the target bit is cleared.
		this.flags_[ this.GetIndex( index ) ] = this.flags_[ this.GetIndex( index ) ] & ~bit;
	}
	
	// The flag enums (Common.eFlag, Flags.eType, ...) name bit numbers of the same set.
	public bool Get( Enum index ) { return this.Get( Convert.ToInt32( index ) ); }
	public void Set( Enum index ) { this.Set( Convert.ToInt32( index ) ); }
	public void Remove( Enum index ) { this.Remove( Convert.ToInt32( index ) ); }

	public void DebugLog()
	{
		string cLog = string.Empty;
		for( int i = 0; i < this.num_; i++ )
		{
			if( i > 0 && ( i % 63 ) == 0 )
			{
				cLog += "\n";
			}
			cLog += ( string.Empty + ( ( this.Get( i ) ) ? 1 : 0 ) );
		}
	}
	
	private int GetIndex( int index )
	{
		return index / 64;
	}
	
	private int GetIndex64( int index )
	{
		return index % 64;
	}
	
	private UInt64[] flags_;
	private int num_;
}
