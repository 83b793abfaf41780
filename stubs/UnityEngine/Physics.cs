/*
 * Stand-in for the Unity engine (not Unity itself): a plain physics step with mass 1, gravity,
 * forces, axis-aligned boxes and spheres, trigger and collision messages, and ray casts.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Rigidbody : Component
	{
		public bool useGravity = true;
		public Vector3 velocity;
		/// <summary>
		/// angularVelocity is never applied: Physics.Step does not turn the transform, unlike
		/// Unity, which rotates the body by it on each physics step.
		/// </summary>
		public Vector3 angularVelocity;

		/// <summary>Pushes along (body − p), weaker with the distance from p to the body's collider, nothing beyond r.</summary>
		public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius)
		{
			Collider c = GetComponent<Collider>();
			float distance = Vector3.Distance(c == null ? transform.position : c.Closest(explosionPosition), explosionPosition);
			if (distance < explosionRadius)
			{
				velocity += (transform.position - explosionPosition).normalized * (explosionForce * (1 - distance / explosionRadius) * Time.deltaTime);
			}
		}

		public void AddRelativeForce(Vector3 force) => velocity += transform.rotation * force * Time.deltaTime;
		public void AddTorque(Vector3 torque) => angularVelocity += torque * Time.deltaTime;
		public void AddRelativeTorque(Vector3 torque) => AddTorque(transform.rotation * torque);
	}

	public abstract class Collider : Component
	{
		public bool isTrigger;

		internal virtual Vector3 middle => transform.position;

		/// <summary>The point of this collider nearest to p (p itself when inside).</summary>
		internal abstract Vector3 Closest(Vector3 p);

		/// <summary>How far along the ray its surface is, or infinity.</summary>
		internal abstract float Cast(Ray ray);
	}

	/// <summary>
	/// This box ignores the transform's rotation and scale, unlike Unity, whose BoxCollider turns
	/// and scales with its object.
	/// </summary>
	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = new Vector3(1, 1, 1);

		internal override Vector3 middle => transform.position + center;
		Vector3 min => middle - size / 2;
		Vector3 max => middle + size / 2;

		internal override Vector3 Closest(Vector3 p) => new Vector3(Math.Clamp(p.x, min.x, max.x), Math.Clamp(p.y, min.y, max.y), Math.Clamp(p.z, min.z, max.z));

		internal override float Cast(Ray ray)
		{
			float near = 0, far = float.PositiveInfinity;
			for (int i = 0; i < 3; i++)
			{
				float o = ray.origin[i], d = ray.direction[i];
				if (d == 0 && (o < min[i] || o > max[i]))
				{
					return float.PositiveInfinity;
				}
				if (d != 0)
				{
					float t1 = (min[i] - o) / d, t2 = (max[i] - o) / d;
					near = Math.Max(near, Math.Min(t1, t2));
					far = Math.Min(far, Math.Max(t1, t2));
				}
			}
			return near <= far ? near : float.PositiveInfinity;
		}
	}

	public class SphereCollider : Collider
	{
		public float radius = 0.5f;

		internal override Vector3 Closest(Vector3 p)
		{
			Vector3 d = p - middle;
			return middle + d.normalized * Math.Min(radius, d.magnitude);
		}

		internal override float Cast(Ray ray)
		{
			Vector3 oc = ray.origin - middle;
			float b = Vector3.Dot(oc, ray.direction), disc = b * b - Vector3.Dot(oc, oc) + radius * radius;
			return disc >= 0 && -b - MathF.Sqrt(disc) >= 0 ? -b - MathF.Sqrt(disc) : float.PositiveInfinity;
		}
	}

	public struct ContactPoint
	{
		public Collider otherCollider;
	}

	public class Collision
	{
		public ContactPoint[] contacts;
	}

	public struct Ray
	{
		public Vector3 origin, direction;

		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
	}

	public struct RaycastHit
	{
		public float distance;
		public Collider collider;
	}

	public static class Physics
	{
		const float Touch = 0.01f;
		static readonly Vector3 gravity = new Vector3(0, -9.81f, 0);
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		static List<T> All<T>() => Engine.objects.SelectMany(o => o.components.OfType<T>()).ToList();
		static bool Solid(Collider c) => !c.isTrigger && c.GetComponent<Rigidbody>() == null;

		/// <summary>The nearest solid collider along the ray, leaving out those that hold its origin.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hit)
		{
			hit = new RaycastHit { distance = float.PositiveInfinity };
			// Triggers are left out here, whereas Unity's Raycast hits triggers by default.
			foreach (Collider c in All<Collider>().Where(c => !c.isTrigger && Vector3.Distance(c.Closest(ray.origin), ray.origin) > 0))
			{
				float t = c.Cast(ray);
				if (t < hit.distance)
				{
					hit = new RaycastHit { distance = t, collider = c };
				}
			}
			return hit.collider != null;
		}

		internal static void Reset() => touching.Clear();

		internal static void Step()
		{
			List<Collider> colliders = All<Collider>();
			foreach (Rigidbody body in All<Rigidbody>())
			{
				if (body.useGravity)
				{
					body.velocity += gravity * Time.deltaTime;
				}
				body.transform.position += body.velocity * Time.deltaTime;
				SphereCollider sphere = body.GetComponent<SphereCollider>();
				if (sphere != null && !sphere.isTrigger)
				{
					// Only a sphere is pushed out, and only from colliders without a Rigidbody;
					// Unity also resolves boxes and contacts between two bodies.
					foreach (Collider wall in colliders.Where(Solid))
					{
						KeepOut(body, sphere, wall);
					}
				}
			}

			var now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < colliders.Count; i++)
			{
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Collider a = colliders[i], b = colliders[j];
					if (a.gameObject != b.gameObject && (a.GetComponent<Rigidbody>() != null || b.GetComponent<Rigidbody>() != null)
						&& Touching(a, b))
					{
						now.Add((a, b));
						bool enter = !touching.Contains((a, b));
						Tell(a, b, enter);
						Tell(b, a, enter);
					}
				}
			}
			touching = now;
		}

		static void KeepOut(Rigidbody body, SphereCollider sphere, Collider wall)
		{
			Vector3 p = wall.Closest(sphere.middle);
			Vector3 d = sphere.middle - p;
			if (d.magnitude < sphere.radius)
			{
				Vector3 n = d.magnitude > 0 ? d.normalized : Vector3.up;
				body.transform.position = p + n * sphere.radius;
				body.velocity -= n * Math.Min(0, Vector3.Dot(body.velocity, n));
			}
		}

		static bool Touching(Collider a, Collider b)
		{
			if (a is SphereCollider s)
			{
				return Vector3.Distance(b.Closest(s.middle), s.middle) <= s.radius + Touch;
			}
			if (b is SphereCollider)
			{
				return Touching(b, a);
			}
			Vector3 gap = a.middle - b.middle, reach = (((BoxCollider)a).size + ((BoxCollider)b).size) / 2;
			return Enumerable.Range(0, 3).All(i => Math.Abs(gap[i]) <= reach[i] + Touch);
		}

		/// <summary>Sends one side of a touching pair its messages, the other collider as argument.</summary>
		static void Tell(Collider self, Collider other, bool enter)
		{
			// No Exit message is ever sent here, whereas Unity sends OnTriggerExit and
			// OnCollisionExit when a pair stops touching.
			if (self.isTrigger || other.isTrigger)
			{
				if (enter)
				{
					Engine.Send(self.gameObject, "OnTriggerEnter", other);
				}
				Engine.Send(self.gameObject, "OnTriggerStay", other);
				return;
			}
			var collision = new Collision { contacts = new[] { new ContactPoint { otherCollider = other } } };
			if (enter)
			{
				Engine.Send(self.gameObject, "OnCollisionEnter", collision);
			}
			Engine.Send(self.gameObject, "OnCollisionStay", collision);
		}
	}
}
