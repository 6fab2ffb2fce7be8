// Stand-in for the Unity engine (UnityEngine): the frame loop that the host and the tests drive, and Time.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class EngineLoop
	{
		public static float DeltaTime = 1f / 30f;
		public static int FrameCount;

		sealed class PendingDestroy { public Object obj; public float due; }

		static readonly List<GameObject> s_objects = new List<GameObject>();
		static readonly List<MonoBehaviour> s_behaviours = new List<MonoBehaviour>();
		static readonly HashSet<MonoBehaviour> s_known = new HashSet<MonoBehaviour>();
		static readonly List<PendingDestroy> s_destroy = new List<PendingDestroy>();

		internal static void Register(GameObject go) => s_objects.Add(go);
		internal static void Unregister(GameObject go) => s_objects.Remove(go);
		internal static void Register(MonoBehaviour mb) { if (s_known.Add(mb)) s_behaviours.Add(mb); }
		internal static void Unregister(MonoBehaviour mb) { if (s_known.Remove(mb)) s_behaviours.Remove(mb); }
		internal static List<GameObject> AllObjects() => new List<GameObject>(s_objects);
		internal static void QueueDestroy(Object obj, float t) => s_destroy.Add(new PendingDestroy { obj = obj, due = Time.time + t });

		static bool Live(MonoBehaviour mb) => !mb.m_destroyed && mb.enabled && mb.gameObject.activeInHierarchy;

		public static void Step()
		{
			Time.deltaTime = DeltaTime * Time.timeScale;
			FrameCount++;
			Time.time += DeltaTime * Time.timeScale;
			Time.realtimeSinceStartup += DeltaTime;

			for (bool any = true; any;)
			{
				any = false;
				foreach (MonoBehaviour mb in s_behaviours.ToArray())
					if (!mb.m_started && Live(mb)) { mb.m_started = true; any = true; mb.CallMessage("Start"); }
			}
			// Physics moves once per step by deltaTime and no FixedUpdate message is sent, whereas
			// Unity runs physics and FixedUpdate at a fixed timestep, zero or more times a frame.
			Rigidbody2D.StepAll(Time.deltaTime);
			Animator.StepAll(Time.deltaTime);
			foreach (MonoBehaviour mb in s_behaviours.ToArray()) if (mb.m_started && Live(mb)) mb.CallMessage("Update");
			RunCoroutines(false);
			foreach (MonoBehaviour mb in s_behaviours.ToArray()) if (mb.m_started && Live(mb)) mb.CallMessage("LateUpdate");
			RunCoroutines(true);
			foreach (PendingDestroy d in s_destroy.ToArray())
				if (Time.time >= d.due) { s_destroy.Remove(d); Object.DestroyImmediate(d.obj); }
		}

		static void RunCoroutines(bool endOfFrame)
		{
			foreach (MonoBehaviour mb in s_behaviours.ToArray())
				foreach (Coroutine c in mb.m_coroutines.ToArray())
					if (c.endOfFrame == endOfFrame && c.Ready && !mb.m_destroyed && mb.gameObject.activeInHierarchy) c.Resume();
		}

		public static void Run(int frames)
		{
			for (int i = 0; i < frames; i++) Step();
		}

		// Set by Application.Quit: the program ends after this frame (the host's run stops).
		public static bool Quitting { get; internal set; }

		public static void Reset()
		{
			foreach (GameObject go in AllObjects()) if (go.transform.parent == null) Object.DestroyImmediate(go);
			s_objects.Clear();
			s_behaviours.Clear();
			s_known.Clear();
			s_destroy.Clear();
			Rigidbody2D.s_all.Clear();
			Animator.s_all.Clear();
			Input.touches.Clear();
			Resources.s_assets.Clear();
			FrameCount = 0;
			Quitting = false;
			Time.Reset();
		}
	}

	/// <summary>
	/// Time advances here by the fixed EngineLoop.DeltaTime on each step, not by measured frame
	/// time as in Unity, and realtimeSinceStartup follows the steps rather than the wall clock.
	/// </summary>
	public static class Time
	{
		public static float deltaTime { get; internal set; } = EngineLoop.DeltaTime;
		public static float time { get; internal set; }
		public static float realtimeSinceStartup { get; internal set; }
		public static float timeScale { get; set; } = 1f;
		internal static void Reset()
		{
			time = realtimeSinceStartup = 0f;
			timeScale = 1f;
		}
	}
}
