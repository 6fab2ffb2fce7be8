// Stand-in for the Unity engine (UnityEngine): MonoBehaviour with messages by reflection and coroutines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		internal bool m_awoken, m_started, m_enabledCalled;
		internal readonly List<Coroutine> m_coroutines = new List<Coroutine>();

		static readonly Dictionary<(Type, string, int), MethodInfo> s_methods = new Dictionary<(Type, string, int), MethodInfo>();
		// The instance method of that name taking that many parameters, the most derived first.
		internal static MethodInfo FindMethod(Type type, string name, int parameters)
		{
			if (s_methods.TryGetValue((type, name, parameters), out MethodInfo m)) return m;
			for (Type t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (MethodInfo mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (mi.Name == name && mi.GetParameters().Length == parameters) { m = mi; break; }
			return s_methods[(type, name, parameters)] = m;
		}
		internal static MethodInfo FindMethod(Type type, string name) => FindMethod(type, name, 0) ?? FindMethod(type, name, 1);
		// Calls a message method by name (lifecycle messages take no argument); answers whether there was one.
		internal bool CallMessage(string name) => CallMessage(name, null, false);
		internal bool CallMessage(string name, object arg, bool withArg)
		{
			MethodInfo m = withArg ? FindMethod(GetType(), name, 1) ?? FindMethod(GetType(), name, 0) : FindMethod(GetType(), name);
			if (m == null) return false;
			object r;
			try { r = m.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { arg }); }
			catch (Exception e) { Debug.LogException(e.InnerException ?? e); return true; }
			// Any message that returns an IEnumerator is started as a coroutine here, Update and
			// LateUpdate included, while Unity reports an error for an Update written as a
			// coroutine.
			if (r is IEnumerator it) StartCoroutine(it);
			return true;
		}

		internal void Activate()
		{
			if (m_destroyed) return;
			if (!m_awoken) { m_awoken = true; EngineLoop.Register(this); CallMessage("Awake"); }
			if (enabled && !m_enabledCalled && !m_destroyed && gameObject.activeInHierarchy) { m_enabledCalled = true; CallMessage("OnEnable"); }
		}
		internal void Deactivate()
		{
			StopAllCoroutines();
			if (m_enabledCalled) { m_enabledCalled = false; CallMessage("OnDisable"); }
		}
		internal void EnabledChanged(bool value)
		{
			if (gameObject == null || !gameObject.activeInHierarchy) return;
			if (value) Activate();
			else if (m_enabledCalled) { m_enabledCalled = false; CallMessage("OnDisable"); }
		}
		internal void OnDestroyed()
		{
			if (m_enabledCalled) { m_enabledCalled = false; CallMessage("OnDisable"); }
			StopAllCoroutines();
			if (m_awoken) CallMessage("OnDestroy");
			EngineLoop.Unregister(this);
		}

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			if (routine == null) return null;
			if (gameObject == null || !gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
				return null;
			}
			var c = new Coroutine(this, routine);
			m_coroutines.Add(c);
			c.Resume();
			return c;
		}
		public Coroutine StartCoroutine(string methodName)
		{
			MethodInfo m = FindMethod(GetType(), methodName, 0);
			if (m == null) { Debug.LogError("Coroutine '" + methodName + "' couldn't be started!"); return null; }
			var c = StartCoroutine((IEnumerator)m.Invoke(this, null));
			if (c != null) c.methodName = methodName;
			return c;
		}
		public void StopCoroutine(Coroutine c) { if (c != null && m_coroutines.Contains(c)) c.Stop(); }
		public void StopCoroutine(IEnumerator routine) { foreach (Coroutine c in m_coroutines.ToArray()) if (c.routine == routine) c.Stop(); }
		public void StopCoroutine(string methodName) { foreach (Coroutine c in m_coroutines.ToArray()) if (c.methodName == methodName) c.Stop(); }
		public void StopAllCoroutines() { foreach (Coroutine c in m_coroutines.ToArray()) c.Stop(); }
	}

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
	public sealed class WaitForEndOfFrame : YieldInstruction { }

	public sealed class Coroutine : YieldInstruction
	{
		readonly MonoBehaviour m_owner;
		internal readonly IEnumerator routine;
		internal string methodName;
		internal bool done, endOfFrame;
		Func<bool> m_ready;
		Coroutine m_parent;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine) { m_owner = owner; this.routine = routine; }

		internal bool Ready => !done && m_ready != null && m_ready();

		internal void Stop()
		{
			done = true;
			m_owner.m_coroutines.Remove(this);
		}

		// Runs the routine until its next yield, then decides when it may go on.
		internal void Resume()
		{
			m_ready = null;
			endOfFrame = false;
			bool more;
			try { more = routine.MoveNext(); }
			catch (Exception e) { Debug.LogException(e); more = false; }
			if (done) return;
			if (!more) { Finish(); return; }
			object y = routine.Current;
			int frame = EngineLoop.FrameCount;
			switch (y)
			{
				case WaitForSeconds w:
					float until = Time.time + w.seconds;
					m_ready = () => Time.time >= until;
					break;
				case WaitForEndOfFrame _:
					endOfFrame = true;
					m_ready = () => true;
					break;
				case Coroutine c:
					m_ready = () => c.done;
					break;
				case IEnumerator it:
					Coroutine child = m_owner.StartCoroutine(it);
					if (child == null || child.done) m_ready = () => EngineLoop.FrameCount > frame;
					else { child.m_parent = this; m_ready = () => child.done; }
					break;
				case AsyncOperation op:
					m_ready = () => op.isDone;
					break;
				case WWW www:
					m_ready = () => www.isDone;
					break;
				default:
					m_ready = () => EngineLoop.FrameCount > frame;
					break;
			}
		}

		void Finish()
		{
			done = true;
			m_owner.m_coroutines.Remove(this);
			if (m_parent != null && !m_parent.done) m_parent.Resume();
		}
	}
}
