// Stand-in for the NGUI library: EventDelegate, a listener that a list (onClick, onFinished,
// onChange, onSubmit...) calls in order.
using System.Collections.Generic;

[System.Serializable]
public class EventDelegate
{
	public delegate void Callback();

	Callback mCallback;

	public EventDelegate( Callback call ) { mCallback = call; }

	public void Execute()
	{
		if( mCallback != null ) mCallback();
	}

	// Calls every listener of the list; listeners added or removed meanwhile count from the next call.
	public static void Execute( List<EventDelegate> list )
	{
		if( list == null ) return;
		foreach( EventDelegate del in list.ToArray() ) del.Execute();
	}

	// Adds the callback once: adding the same method of the same object again does nothing.
	public static void Add( List<EventDelegate> list, Callback callback )
	{
		if( list == null || callback == null ) return;
		foreach( EventDelegate del in list ) if( Equals( del.mCallback, callback ) ) return;
		list.Add( new EventDelegate( callback ) );
	}

	// Replaces every listener of the list by this one.
	public static void Set( List<EventDelegate> list, Callback callback )
	{
		if( list == null ) return;
		list.Clear();
		Add( list, callback );
	}

	public static bool Remove( List<EventDelegate> list, Callback callback )
	{
		if( list == null ) return false;
		return list.RemoveAll( del => Equals( del.mCallback, callback ) ) > 0;
	}
}
