// Stand-in for ProgressBlocker, an outside debug overlay that shows a blocking progress message:
// the message goes to the log instead of the screen.
using UnityEngine;

public class ProgressBlocker
{
	public static readonly ProgressBlocker Instance = new ProgressBlocker();

	public void ResetMessage( string msg )
	{
		Debug.Log( msg );
	}
}
