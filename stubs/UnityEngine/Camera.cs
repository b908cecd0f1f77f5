// Stand-in for UnityEngine (Unity engine): Camera projection, Ray, RaycastHit, LayerMask, colliders and Physics.Raycast.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	// A perspective camera looking along its transform's forward, sized to the Screen
	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;
		private const float nearClipPlane = 0.3f;

		private float tanHalf { get { return (float)Math.Tan(fieldOfView * Math.PI / 360.0); } }
		private float aspect { get { return (float)Screen.width / Screen.height; } }

		// Screen pixels (origin bottom left) to a world ray from the near plane
		public Ray ScreenPointToRay(Vector3 pos)
		{
			float nx = pos.x / Screen.width * 2f - 1f;
			float ny = pos.y / Screen.height * 2f - 1f;
			Vector3 local = new Vector3(nx * tanHalf * aspect, ny * tanHalf, 1f);
			Quaternion rot = transform.rotation;
			return new Ray(transform.position + rot * (local * nearClipPlane), rot * local);
		}

		// World point to viewport (0..1 across the view, z = depth along forward)
		public Vector3 WorldToViewportPoint(Vector3 p)
		{
			Vector3 local = Quaternion.Inverse(transform.rotation) * (p - transform.position);
			return new Vector3(
				(local.x / (local.z * tanHalf * aspect) + 1f) / 2f,
				(local.y / (local.z * tanHalf) + 1f) / 2f,
				local.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 v = WorldToViewportPoint(p);
			return new Vector3(v.x * Screen.width, v.y * Screen.height, v.z);
		}
	}

	public struct Ray
	{
		private Vector3 _origin;
		private Vector3 _direction;

		internal Ray(Vector3 origin, Vector3 direction)
		{
			_origin = origin;
			_direction = direction.normalized;
		}

		internal Vector3 origin { get { return _origin; } }
		internal Vector3 direction { get { return _direction; } }

		internal Vector3 GetPoint(float distance)
		{
			return _origin + _direction * distance;
		}
	}

	public struct RaycastHit
	{
		internal Collider hitCollider;
		internal float hitDistance;
		private Vector3 _point;

		internal RaycastHit(Collider c, float distance, Vector3 point)
		{
			hitCollider = c;
			hitDistance = distance;
			_point = point;
		}

		public Vector3 point { get { return _point; } }
		public Transform transform { get { return hitCollider != null ? hitCollider.transform : null; } }
	}

	// A bit mask of layers; the inspector value is its int
	public struct LayerMask
	{
		private int mask;

		public static implicit operator int(LayerMask m) { return m.mask; }
		public static implicit operator LayerMask(int v) { LayerMask m = new LayerMask(); m.mask = v; return m; }
	}

	public abstract class Collider : Component
	{
		// Distance along the ray to where it enters, or -1
		internal abstract float intersect(Ray ray);
	}

	public class BoxCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public Vector3 size = new Vector3(1f, 1f, 1f);

		// Slab test in the box's local space; distance measured back in world space
		internal override float intersect(Ray ray)
		{
			Transform t = transform;
			Vector3 o = t.InverseTransformPoint(ray.origin);
			Vector3 d = t.InverseTransformPoint(ray.origin + ray.direction) - o;
			float near = float.NegativeInfinity;
			float far = float.PositiveInfinity;
			float[] os = { o.x, o.y, o.z };
			float[] ds = { d.x, d.y, d.z };
			float[] cs = { center.x, center.y, center.z };
			float[] hs = { Math.Abs(size.x) / 2f, Math.Abs(size.y) / 2f, Math.Abs(size.z) / 2f };
			for (int i = 0; i < 3; i++)
			{
				float lo = cs[i] - hs[i];
				float hi = cs[i] + hs[i];
				if (Math.Abs(ds[i]) < 1e-9f)
				{
					if (os[i] < lo || os[i] > hi)
						return -1f;
					continue;
				}
				float t1 = (lo - os[i]) / ds[i];
				float t2 = (hi - os[i]) / ds[i];
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
			}
			if (near > far || far < 0f)
				return -1f;
			// d is one world unit of the ray, so the local parameter is the world distance
			return Math.Max(near, 0f);
		}
	}

	public static class Physics
	{
		// Every layer but "Ignore Raycast" (2)
		private const int DefaultRaycastLayers = ~(1 << 2);

		// The nearest collider of an active object on a layer in the mask
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			hitInfo = new RaycastHit();
			bool found = false;
			foreach (GameObject go in GameObject.all)
			{
				if ((layerMask & (1 << go.layer)) == 0 || !go.activeInHierarchy)
					continue;
				foreach (Component c in go.components)
				{
					Collider col = c as Collider;
					if (col == null || col.destroyed)
						continue;
					float dist = col.intersect(ray);
					if (dist < 0f || dist > maxDistance || (found && dist >= hitInfo.hitDistance))
						continue;
					hitInfo = new RaycastHit(col, dist, ray.GetPoint(dist));
					found = true;
				}
			}
			return found;
		}

		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			return Raycast(ray, out hitInfo, maxDistance, DefaultRaycastLayers);
		}

		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			return Raycast(ray, out hitInfo, float.PositiveInfinity, DefaultRaycastLayers);
		}
	}
}
