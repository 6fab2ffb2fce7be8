// Stand-in for the Unity engine (UnityEngine): GameObject and Component, a real object tree.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public sealed class GameObject : Object
	{
		internal readonly List<Component> m_components = new List<Component>();
		bool m_active = true;
		internal bool m_isAsset;
		public Transform transform { get; private set; }
		/// <summary>
		/// Any int is kept as the layer here, while Unity only accepts layers 0 to 31.
		/// </summary>
		public int layer { get; set; }

		public GameObject() : this("New Game Object") { }
		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			transform.Attach(this);
			m_components.Add(transform);
			EngineLoop.Register(this);
		}

		public GameObject gameObject => this;
		public bool activeSelf => m_active;
		public bool activeInHierarchy => m_active && !m_destroyed && !m_isAsset && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value)
		{
			if (m_active == value) return;
			bool before = activeInHierarchy;
			m_active = value;
			bool after = activeInHierarchy;
			if (!before && after) AwakeTree();
			else if (before && !after) DisableTree();
		}

		// Awake/OnEnable for everything in this (now active) tree.
		internal void AwakeTree()
		{
			if (!activeInHierarchy) return;
			foreach (Component c in m_components.ToArray()) (c as MonoBehaviour)?.Activate();
			foreach (Transform ch in transform.Children()) ch.gameObject.AwakeTree();
		}
		internal void DisableTree()
		{
			foreach (Transform ch in transform.Children()) if (ch.gameObject.m_active) ch.gameObject.DisableTree();
			foreach (Component c in m_components.ToArray()) (c as MonoBehaviour)?.Deactivate();
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
		public Component AddComponent(Type type)
		{
			var c = (Component)Activator.CreateInstance(type, true);
			c.Attach(this);
			m_components.Add(c);
			if (c is MonoBehaviour mb && activeInHierarchy) mb.Activate();
			return c;
		}

		public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
		public Component GetComponent(Type type)
		{
			foreach (Component c in m_components) if (type.IsInstanceOfType(c) && !c.m_destroyed) return c;
			return null;
		}
		public T[] GetComponents<T>() => Array.ConvertAll(GetComponents(typeof(T)), c => (T)(object)c);
		internal Component[] GetComponents(Type type)
		{
			var l = new List<Component>();
			foreach (Component c in m_components) if (type.IsInstanceOfType(c) && !c.m_destroyed) l.Add(c);
			return l.ToArray();
		}
		public T GetComponentInChildren<T>(bool includeInactive = false) => (T)(object)GetComponentInChildren(typeof(T), includeInactive);
		internal Component GetComponentInChildren(Type type, bool includeInactive)
		{
			Component[] all = GetComponentsInChildren(type, includeInactive);
			return all.Length > 0 ? all[0] : null;
		}
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) => Array.ConvertAll(GetComponentsInChildren(typeof(T), includeInactive), c => (T)(object)c);
		internal Component[] GetComponentsInChildren(Type type, bool includeInactive)
		{
			var l = new List<Component>();
			Collect(type, includeInactive, l);
			return l.ToArray();
		}
		void Collect(Type type, bool includeInactive, List<Component> l)
		{
			if (!includeInactive && !activeInHierarchy) return;
			l.AddRange(GetComponents(type));
			foreach (Transform ch in transform.Children()) ch.gameObject.Collect(type, includeInactive, l);
		}
		public T GetComponentInParent<T>() => (T)(object)GetComponentInParent(typeof(T));
		internal Component GetComponentInParent(Type type)
		{
			for (Transform t = transform; t != null; t = t.parent)
			{
				Component c = t.gameObject.GetComponent(type);
				if (c != null) return c;
			}
			return null;
		}

		public void SendMessage(string method, SendMessageOptions options) => SendMessage(method, null, options);
		/// <summary>
		/// Messages reach this object's behaviours even when the object is inactive, whereas Unity
		/// sends no messages to inactive objects.
		/// </summary>
		public void SendMessage(string method, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			bool found = false;
			foreach (Component c in m_components.ToArray())
				if (c is MonoBehaviour mb && !mb.m_destroyed) found |= mb.CallMessage(method, value, value != null);
			if (!found && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + method + " has no receiver!");
		}

		// An active object of that name; "a/b" asks for b under a, "/a" for a at the root.
		public static GameObject Find(string name)
		{
			string[] path = name.TrimStart('/').Split('/');
			foreach (GameObject go in EngineLoop.AllObjects())
			{
				if (!go.activeInHierarchy) continue;
				Transform t = go.transform;
				int i = path.Length - 1;
				while (i >= 0 && t != null && t.name == path[i]) { t = t.parent; i--; }
				if (i < 0 && (!name.StartsWith("/") || t == null)) return go;
			}
			return null;
		}

		// Copy of this tree (objects and components, not yet their fields), filling map original -> copy.
		internal GameObject CloneTree(Dictionary<Object, Object> map, Transform parent)
		{
			var go = new GameObject(name) { layer = layer };
			go.m_active = m_active;
			map[this] = go;
			map[transform] = go.transform;
			go.transform.CopyLocal(transform);
			if (parent != null) go.transform.SetParent(parent, false);
			foreach (Component c in m_components)
			{
				if (c is Transform || c.m_destroyed) continue;
				var nc = (Component)Activator.CreateInstance(c.GetType(), true);
				nc.Attach(go);
				if (c is Behaviour b) ((Behaviour)nc).SetEnabledQuiet(b.enabled);
				go.m_components.Add(nc);
				map[c] = nc;
			}
			foreach (Transform ch in transform.Children()) ch.gameObject.CloneTree(map, go.transform);
			return go;
		}

		internal override void DestroyNow()
		{
			if (m_destroyed) return;
			if (activeInHierarchy) DisableTree();
			foreach (Transform ch in transform.Children()) ch.gameObject.DestroyNow();
			foreach (Component c in m_components.ToArray()) if (!(c is Transform)) c.DestroyNow();
			m_destroyed = true;
			transform.SetParent(null, false);
			transform.m_destroyed = true;
			EngineLoop.Unregister(this);
		}
		internal void RemoveComponent(Component c) => m_components.Remove(c);
	}

	public class Component : Object
	{
		GameObject m_gameObject;
		internal void Attach(GameObject go) { m_gameObject = go; }
		public GameObject gameObject => m_gameObject;
		public Transform transform => m_gameObject?.transform;
		public override string name { get => m_gameObject?.name; set { if (m_gameObject != null) m_gameObject.name = value; } }

		public T GetComponent<T>() => m_gameObject.GetComponent<T>();
		public T GetComponentInChildren<T>(bool includeInactive = false) => m_gameObject.GetComponentInChildren<T>(includeInactive);
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) => m_gameObject.GetComponentsInChildren<T>(includeInactive);
		public T GetComponentInParent<T>() => m_gameObject.GetComponentInParent<T>();

		internal override void DestroyNow()
		{
			if (m_destroyed) return;
			if (this is Transform) { m_gameObject.DestroyNow(); return; }
			(this as MonoBehaviour)?.OnDestroyed();
			m_destroyed = true;
			m_gameObject?.RemoveComponent(this);
		}
	}

	public class Behaviour : Component
	{
		bool m_enabled = true;
		public bool enabled
		{
			get => m_enabled;
			set
			{
				if (m_enabled == value) return;
				m_enabled = value;
				(this as MonoBehaviour)?.EnabledChanged(value);
			}
		}
		internal void SetEnabledQuiet(bool v) { m_enabled = v; }
		public bool isActiveAndEnabled => m_enabled && gameObject != null && gameObject.activeInHierarchy;
	}
}
