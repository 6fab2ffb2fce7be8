// Stand-in for the Unity engine (UnityEngine): Object base with Unity's "destroyed object equals null" rule, Instantiate and Destroy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		static int s_nextId;
		int m_id = ++s_nextId;
		internal bool m_destroyed;
		string m_name = "";

		public virtual string name { get => m_name; set => m_name = value ?? ""; }
		public override string ToString() => name + " (" + GetType().FullName + ")";
		public override bool Equals(object o) => o is Object other ? this == other : o == null && !Alive(this);
		public override int GetHashCode() => m_id;

		static bool Alive(Object o) => (object)o != null && !o.m_destroyed;
		public static implicit operator bool(Object o) => Alive(o);
		public static bool operator ==(Object a, Object b)
		{
			if ((object)a == null || (object)b == null || a.m_destroyed || b.m_destroyed)
				return !Alive(a) && !Alive(b);
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) => !(a == b);

		public static T Instantiate<T>(T original) where T : Object => (T)Instantiate((Object)original);
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object => (T)Instantiate((Object)original, position, rotation);
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => Clone(original, null, t => { t.position = position; t.rotation = rotation; });
		public static Object Instantiate(Object original) => Clone(original, null, null);

		// Copy of the object; for a GameObject (or a component of one) of its whole tree, placed
		// under parent before the copies get Awake.
		static Object Clone(Object original, Transform parent, Action<Transform> place)
		{
			if (!Alive(original)) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject go = original as GameObject ?? (original as Component)?.gameObject;
			if (go == null)
			{
				// An object that is neither a GameObject nor a component gets a shallow copy here,
				// sharing its arrays and lists with the original, where Unity copies its
				// serialized fields.
				Object copy = (Object)original.MemberwiseClone();
				copy.m_id = ++s_nextId;
				copy.name = original.name + "(Clone)";
				return copy;
			}
			var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			GameObject clone = go.CloneTree(map, null);
			clone.name = go.name + "(Clone)";
			foreach (var kv in map)
				if (kv.Key is Component src && !(src is Transform))
					CopyFields(src, kv.Value, map);
			clone.transform.SetParent(parent, false);
			place?.Invoke(clone.transform);
			clone.AwakeTree();
			return original is GameObject ? clone : map[original];
		}

		// Copies the component's fields member by member, re-pointing references to objects of the
		// copied tree; arrays, lists and [Serializable] objects are copied, other objects keep the
		// copy's own (as Unity, which copies only what it can serialize).
		static void CopyFields(object src, object dst, Dictionary<Object, Object> map)
		{
			for (Type t = src.GetType(); t != null && t.Assembly != typeof(Object).Assembly; t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					// Private fields are copied here even without [SerializeField], while Unity's
					// Instantiate copies only public fields and those marked [SerializeField].
					if (f.IsInitOnly || f.IsNotSerialized) continue;
					object v = f.GetValue(src);
					if (Copyable(v)) f.SetValue(dst, CopyValue(v, map));
				}
		}

		static bool Copyable(object v)
		{
			if (v == null || v is Object || v is string || v is Array || v is Delegate) return true;
			Type t = v.GetType();
			return t.IsValueType || (t.IsGenericType ? t.GetGenericTypeDefinition() == typeof(List<>) : t.IsSerializable);
		}

		static object CopyValue(object v, Dictionary<Object, Object> map, int depth = 0)
		{
			switch (v)
			{
				case null: return null;
				case Object o: return map.TryGetValue(o, out Object c) ? c : o;
				case string _: return v;
				case Delegate d: return d.Target is Object target && map.TryGetValue(target, out Object to) ? Delegate.CreateDelegate(d.GetType(), to, d.Method) : v;
				case Array a:
					{
						Array n = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
						for (int i = 0; i < a.Length; i++) n.SetValue(CopyValue(a.GetValue(i), map, depth), i);
						return n;
					}
				case IList l when v.GetType().IsGenericType && v.GetType().GetGenericTypeDefinition() == typeof(List<>):
					{
						IList n = (IList)Activator.CreateInstance(v.GetType());
						foreach (object e in l) n.Add(CopyValue(e, map, depth));
						return n;
					}
			}
			Type t = v.GetType();
			if (t.IsValueType || !Copyable(v) || depth > 10) return v;
			object copy = System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(t);
			for (; t != null; t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					f.SetValue(copy, CopyValue(f.GetValue(v), map, depth + 1));
			return copy;
		}

		public static void Destroy(Object obj) => Destroy(obj, 0f);
		public static void Destroy(Object obj, float t)
		{
			if (!Alive(obj)) return;
			EngineLoop.QueueDestroy(obj, t);
		}
		public static void DestroyImmediate(Object obj) => DestroyImmediate(obj, false);
		/// <summary>
		/// allowDestroyingAssets is ignored in this stub, so any live object is destroyed at once,
		/// while Unity refuses to destroy an asset unless it is true.
		/// </summary>
		public static void DestroyImmediate(Object obj, bool allowDestroyingAssets)
		{
			if (!Alive(obj)) return;
			obj.DestroyNow();
		}
		internal virtual void DestroyNow() { m_destroyed = true; }

		/// <summary>
		/// This does nothing in this stub, unlike Unity, which keeps the target's root GameObject
		/// alive across scene loads.
		/// </summary>
		public static void DontDestroyOnLoad(Object target) { }

		public static T FindObjectOfType<T>() where T : Object => (T)FindObjectOfType(typeof(T));
		public static Object FindObjectOfType(Type type)
		{
			Object[] all = FindObjectsOfType(type);
			return all.Length > 0 ? all[0] : null;
		}
		internal static Object[] FindObjectsOfType(Type type)
		{
			var list = new List<Object>();
			foreach (GameObject go in EngineLoop.AllObjects())
			{
				if (!go.activeInHierarchy) continue;
				if (type.IsInstanceOfType(go)) list.Add(go);
				foreach (Component c in go.m_components)
					if (type.IsInstanceOfType(c) && !c.m_destroyed) list.Add(c);
			}
			return list.ToArray();
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute { }
}
