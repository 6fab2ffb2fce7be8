// Stand-in for the Unity engine (UnityEngine): Animator, Animation and particle systems (no clips: state and time only).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public struct AnimatorStateInfo
	{
		public float normalizedTime { get; internal set; }
		public int shortNameHash { get; internal set; }
		public float length { get; internal set; }
	}

	// No clips are loaded: each state lasts one second and its normalized time runs with speed.
	public class Animator : Behaviour
	{
		internal static readonly List<Animator> s_all = new List<Animator>();
		int m_state;
		float m_time;
		bool m_stopped;
		public Animator() { s_all.Add(this); }
		public float speed { get; set; } = 1f;

		static int StringToHash(string name) => name == null ? 0 : name.GetHashCode();
		public void Play(string stateName, int layer, float normalizedTime) => Play(StringToHash(stateName), layer, normalizedTime);
		public void Play(int stateNameHash, int layer, float normalizedTime) { m_state = stateNameHash; m_time = float.IsNegativeInfinity(normalizedTime) ? 0f : normalizedTime; m_stopped = false; }
		// The game uses playback mode with a high speed to run the animation to its end; time keeps running.
		public void StartPlayback() { }
		public void Stop() => m_stopped = true;
		public AnimatorTransitionInfo GetAnimatorTransitionInfo(int layer) => new AnimatorTransitionInfo { nameHash = m_state };
		public void Play(string stateName) => Play(stateName, 0, 0f);
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layer) => new AnimatorStateInfo { normalizedTime = m_time, shortNameHash = m_state, length = 1f };

		internal static void StepAll(float dt)
		{
			s_all.RemoveAll(a => a.m_destroyed);
			foreach (Animator a in s_all)
				if (a.isActiveAndEnabled && !a.m_stopped) a.m_time += dt * a.speed;
		}
	}

	public struct AnimatorTransitionInfo
	{
		public int nameHash { get; internal set; }
	}

	public class AnimationState
	{
		internal float start = float.NaN;
		public string name { get; internal set; }
		public float length { get; internal set; } = 1f;
		public float normalizedTime => float.IsNaN(start) ? 0f : (Time.time - start) / length;
	}

	// Legacy animation component. No clips: a state exists once it is asked for by name, lasts one
	// second and runs while the animation plays.
	public class Animation : Behaviour, IEnumerable
	{
		readonly Dictionary<string, AnimationState> m_states = new Dictionary<string, AnimationState>();
		public AnimationState this[string name]
		{
			get
			{
				if (!m_states.TryGetValue(name ?? "", out AnimationState s)) m_states[name ?? ""] = s = new AnimationState { name = name ?? "" };
				return s;
			}
		}
		public bool Play() { foreach (AnimationState s in m_states.Values) s.start = Time.time; return true; }
		public void Stop() { foreach (AnimationState s in m_states.Values) s.start = float.NaN; }
		public IEnumerator GetEnumerator() => new List<AnimationState>(m_states.Values).GetEnumerator();
	}

	// Emits nothing; it counts as playing for its duration after Play.
	public class ParticleSystem : Component
	{
		float m_start = float.NegativeInfinity;
		public float duration { get; set; } = 5f;
		public bool loop { get; set; }
		public void Play() => m_start = Time.time;
		public void Stop() => m_start = float.NegativeInfinity;
		public bool isPlaying => loop ? !float.IsNegativeInfinity(m_start) : Time.time - m_start < duration;
	}

	public static class GUI
	{
		public static void Label(Rect position, string text) { }
		public static string TextField(Rect position, string text, int maxLength) => text;
		public static bool Button(Rect position, string text) => false;
	}

	public delegate void AndroidJavaRunnable();

	// No Java here: every call answers the default value.
	public class AndroidJavaObject
	{
		public AndroidJavaObject(string className, params object[] args) { }
		public void Call(string method, params object[] args) { }
		public T Call<T>(string method, params object[] args) => default;
		public void CallStatic(string method, params object[] args) { }
		public T CallStatic<T>(string method, params object[] args) => default;
		public T Get<T>(string field) => default;
		public T GetStatic<T>(string field) => default;
		public void SetStatic<T>(string field, T value) { }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}
}

namespace UnityEngine.UI
{
	// The namespace is named by a using line; no UI type of it is called.
	internal static class Namespace { }
}
