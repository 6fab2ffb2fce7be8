/*
 * Routes pause, logging and line-drawing calls to UnityEngine.Debug with the same signatures, so
 * code in the global namespace that writes Debug.Log binds to this class instead of Unity's. Each
 * method carries Conditional("ENABLE_DEBUG_LOG"). When that symbol is not defined where a call is
 * compiled, the compiler removes the call and its argument expressions, so messages built for
 * logging cost nothing in such builds.
 */
using UnityEngine;
using System.Diagnostics;

public static class Debug
{
	[Conditional("ENABLE_DEBUG_LOG")]
	public static void Break()
	{
		UnityEngine.Debug.Break();
	}

	[Conditional("ENABLE_DEBUG_LOG")]
	public static void Log(object message)
	{
		UnityEngine.Debug.Log(message);
	}

	[Conditional("ENABLE_DEBUG_LOG")]
	public static void Log(object message, Object context)
	{
		UnityEngine.Debug.Log(message, context);
	}

	[Conditional("ENABLE_DEBUG_LOG")]
	public static void LogWarning( object message )
	{
		UnityEngine.Debug.LogWarning(message);
	}

	[Conditional("ENABLE_DEBUG_LOG")]
	public static void LogWarning(object message, Object context)
	{
		UnityEngine.Debug.LogWarning(message, context);
	}

	[Conditional("ENABLE_DEBUG_LOG")]
	public static void DrawLine(Vector3 start, Vector3 end)
	{
		UnityEngine.Debug.DrawLine(start, end);
	}

	[Conditional("ENABLE_DEBUG_LOG")]
	public static void DrawLine(Vector3 start, Vector3 end, Color color)
	{
		UnityEngine.Debug.DrawLine(start, end, color);
	}

	[Conditional("ENABLE_DEBUG_LOG")]
	public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration)
	{
		UnityEngine.Debug.DrawLine(start, end, color, duration);
	}

	[Conditional("ENABLE_DEBUG_LOG")]
	public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration, bool depthTest)
	{
		UnityEngine.Debug.DrawLine(start, end, color, duration, depthTest);
	}

	[Conditional("ENABLE_DEBUG_LOG")]
	public static void LogError(object message)
	{
		UnityEngine.Debug.LogError(message);
	}

	[Conditional("ENABLE_DEBUG_LOG")]
	public static void LogError(object message, Object context)
	{
		UnityEngine.Debug.LogError(message, context);
	}
}
