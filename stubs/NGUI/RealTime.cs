// Stand-in for the NGUI library: RealTime, the frame time that ignores Time.timeScale.
using UnityEngine;

public static class RealTime
{
	// The engine stand-in's frame loop advances real time by this much each frame.
	public static float deltaTime { get { return EngineLoop.DeltaTime; } }
}
