// Stand-in for the Unity engine: colliders, overlap and ray queries, rigid bodies and the camera's projection.
using System;
using System.Linq;

namespace UnityEngine
{
	public abstract class Collider : Component
	{
		public bool isTrigger;

		/// <summary>The distance from the point to this shape, 0 inside.</summary>
		internal abstract float Distance(Vector3 point);

		/// <summary>Where the ray enters this shape, or null.</summary>
		internal abstract float? Hit(Ray ray);
	}

	/// <summary>A cube of size 1 in the object's own space.</summary>
	public class BoxCollider : Collider
	{
		Vector3 Local(Vector3 point) => Quaternion.Inverse(transform.rotation) * (point - transform.position);
		Vector3 Half => Vector3.Scale(transform.lossyScale, new Vector3(0.5f, 0.5f, 0.5f));

		internal override float Distance(Vector3 point)
		{
			Vector3 p = Local(point), h = Half;
			return new Vector3(Outside(p.x, h.x), Outside(p.y, h.y), Outside(p.z, h.z)).magnitude;
		}

		static float Outside(float p, float half) => Math.Max(Math.Abs(p) - Math.Abs(half), 0);

		internal override float? Hit(Ray ray)
		{
			Vector3 o = Local(ray.origin), d = Quaternion.Inverse(transform.rotation) * ray.direction, h = Half;
			float near = float.MinValue, far = float.MaxValue;
			float[] os = { o.x, o.y, o.z }, ds = { d.x, d.y, d.z }, hs = { Math.Abs(h.x), Math.Abs(h.y), Math.Abs(h.z) };
			for (int i = 0; i < 3; i++) {
				if (Math.Abs(ds[i]) < 1e-9f) {
					if (Math.Abs(os[i]) > hs[i])
						return null;
					continue;
				}
				float t1 = (-hs[i] - os[i]) / ds[i], t2 = (hs[i] - os[i]) / ds[i];
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
			}
			if (near > far || far < 0)
				return null;
			return Math.Max(near, 0);
		}
	}

	/// <summary>A sphere of radius 0.5, times the object's largest scale.</summary>
	public class SphereCollider : Collider
	{
		float Radius => 0.5f * new[] { transform.lossyScale.x, transform.lossyScale.y, transform.lossyScale.z }.Max(Math.Abs);

		internal override float Distance(Vector3 point) => Math.Max((point - transform.position).magnitude - Radius, 0);

		internal override float? Hit(Ray ray)
		{
			Vector3 m = ray.origin - transform.position;
			float b = Dot(m, ray.direction), c = Dot(m, m) - Radius * Radius, disc = b * b - c;
			if (disc < 0 || (c > 0 && b > 0))
				return null;
			return Math.Max(-b - (float)Math.Sqrt(disc), 0);
		}

		static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
	}

	/// <summary>When not kinematic, it falls under gravity and moves with its velocity at each fixed step.</summary>
	public class Rigidbody : Component
	{
		public bool isKinematic;
		Vector3 velocity;

		/// <summary>Pushes away from position, less with distance, not at all beyond radius.</summary>
		public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius)
		{
			Vector3 away = transform.position - explosionPosition;
			if (away.magnitude > explosionRadius)
				return;
			velocity += away.normalized * explosionForce * (1 - away.magnitude / explosionRadius) * Time.fixedDeltaTime;
		}

		internal void Step()
		{
			if (isKinematic)
				return;
			velocity += new Vector3(0, -9.81f, 0) * Time.fixedDeltaTime;
			transform.position += velocity * Time.fixedDeltaTime;
		}
	}

	public struct Ray
	{
		public Vector3 origin, direction;

		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
	}

	public struct RaycastHit
	{
		public Collider collider;
	}

	public static class Physics
	{
		static Collider[] Colliders() =>
			Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Collider>()).ToArray();

		/// <summary>Every collider that the sphere meets, triggers included.</summary>
		public static Collider[] OverlapSphere(Vector3 position, float radius) =>
			Colliders().Where(c => c.Distance(position) <= radius).ToArray();

		/// <summary>The nearest collider along the ray.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit { collider = Colliders().Select(c => (c, t: c.Hit(ray)))
				.Where(h => h.t != null).OrderBy(h => h.t).Select(h => h.c).FirstOrDefault() };
			return hitInfo.collider != null;
		}
	}

	/// <summary>A perspective camera, 60 degrees high, with the screen's aspect.</summary>
	public class Camera : Component
	{
		static readonly float tanHalf = (float)Math.Tan(30 * Mathf.Deg2Rad);

		public static Camera main =>
			Engine.objects.Where(o => o.tag == "MainCamera" && o.activeInHierarchy).Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null);

		float aspect => (float)Screen.width / Screen.height;

		public Ray ScreenPointToRay(Vector3 position)
		{
			var local = new Vector3((position.x / Screen.width * 2 - 1) * tanHalf * aspect, (position.y / Screen.height * 2 - 1) * tanHalf, 1);
			return new Ray(transform.position, transform.rotation * local);
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 p = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			return new Vector3((p.x / (p.z * tanHalf * aspect) + 1) / 2 * Screen.width, (p.y / (p.z * tanHalf) + 1) / 2 * Screen.height, p.z);
		}
	}
}
