// Stand-in for the Unity engine (UnityEngine): colliders, ray casts against box and mesh colliders, and a plain 2D rigid body.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled { get; set; } = true;
		internal virtual bool RayHit(Ray ray, out float distance, out Vector3 point) { distance = 0f; point = Vector3.zero; return false; }
	}

	public class BoxCollider : Collider
	{
		public Vector3 center { get; set; }
		public Vector3 size { get; set; } = Vector3.one;

		// Slab test in the box's local space.
		internal override bool RayHit(Ray ray, out float distance, out Vector3 point)
		{
			distance = 0f; point = Vector3.zero;
			Vector3 o = transform.InverseTransformPoint(ray.origin), d = transform.InverseTransformPoint(ray.origin + ray.direction) - o;
			Vector3 lo = center - size * 0.5f, hi = center + size * 0.5f;
			float tmin = float.NegativeInfinity, tmax = float.PositiveInfinity;
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(d[i]) < 1e-9f) { if (o[i] < lo[i] || o[i] > hi[i]) return false; continue; }
				float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
				tmin = Math.Max(tmin, Math.Min(t1, t2));
				tmax = Math.Min(tmax, Math.Max(t1, t2));
			}
			// A ray that starts inside the box hits it here at distance 0, while Unity's ray casts
			// do not detect a collider that holds the ray's origin.
			if (tmax < Math.Max(tmin, 0f)) return false;
			point = ray.GetPoint(Math.Max(tmin, 0f));
			distance = Vector3.Distance(ray.origin, point);
			return true;
		}
	}

	// Ray test against the triangles of its mesh.
	public class MeshCollider : Collider
	{
		public Mesh sharedMesh { get; set; }

		internal override bool RayHit(Ray ray, out float distance, out Vector3 point)
		{
			distance = float.PositiveInfinity; point = Vector3.zero;
			if (sharedMesh == null) return false;
			Vector3[] v = sharedMesh.vertices;
			int[] tri = sharedMesh.triangles;
			for (int i = 0; i + 2 < tri.Length; i += 3)
			{
				Vector3 a = transform.TransformPoint(v[tri[i]]), e1 = transform.TransformPoint(v[tri[i + 1]]) - a, e2 = transform.TransformPoint(v[tri[i + 2]]) - a;
				Vector3 p = Vector3.Cross(ray.direction, e2);
				float det = Vector3.Dot(e1, p);
				// Triangles are hit from either side here, while Unity's mesh colliders ignore
				// back faces by default.
				if (Math.Abs(det) < 1e-9f) continue;
				Vector3 s = ray.origin - a;
				float u = Vector3.Dot(s, p) / det;
				Vector3 q = Vector3.Cross(s, e1);
				float w = Vector3.Dot(ray.direction, q) / det, t = Vector3.Dot(e2, q) / det;
				if (u < 0f || w < 0f || u + w > 1f || t < 0f || t >= distance) continue;
				distance = t;
				point = ray.GetPoint(t);
			}
			return !float.IsPositiveInfinity(distance);
		}
	}

	public class CircleCollider2D : Component
	{
		public float radius { get; set; } = 0.5f;
	}

	public struct RaycastHit
	{
		public Collider collider { get; internal set; }
		public Vector3 point { get; internal set; }
		public float distance { get; internal set; }
		public Transform transform => collider != null ? collider.transform : null;
	}

	public static class Physics
	{
		public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float maxDistance)
		{
			var hits = new List<RaycastHit>();
			var ray = new Ray(origin, direction);
			foreach (Collider c in Object.FindObjectsOfType(typeof(Collider)))
				if (c.enabled && c.RayHit(ray, out float dist, out Vector3 p) && dist <= maxDistance)
					hits.Add(new RaycastHit { collider = c, point = p, distance = dist });
			return hits.ToArray();
		}
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance)
		{
			hit = default;
			bool any = false;
			foreach (RaycastHit h in RaycastAll(origin, direction, maxDistance))
				if (!any || h.distance < hit.distance) { hit = h; any = true; }
			return any;
		}
	}

	public static class LayerMask
	{
		static readonly string[] s_layers = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI" };
		public static int NameToLayer(string name) => Array.IndexOf(s_layers, name);
	}

	/// <summary>
	/// This class has no behaviour in this stub, with no gravity or motion, unlike Unity's
	/// simulated Rigidbody.
	/// </summary>
	public class Rigidbody : Component { }

	// Moves its object by velocity and gravity each frame.
	public class Rigidbody2D : Component
	{
		internal static readonly List<Rigidbody2D> s_all = new List<Rigidbody2D>();
		public Rigidbody2D() { s_all.Add(this); }
		public Vector2 velocity { get; set; }
		public float gravityScale { get; set; } = 1f;

		internal static void StepAll(float dt)
		{
			s_all.RemoveAll(r => r.m_destroyed);
			foreach (Rigidbody2D r in s_all.ToArray())
			{
				if (r.gameObject == null || !r.gameObject.activeInHierarchy) continue;
				// Bodies never collide or feel drag in this stub, and gravity is a fixed -9.81
				// along y, scaled by gravityScale.
				r.velocity += new Vector2(0f, -9.81f * r.gravityScale * dt);
				r.transform.position += (Vector3)(r.velocity * dt);
			}
		}
	}
}
