// Stand-in for Unity's 2D physics (UnityEngine): bodies under gravity and forces, circle
// colliders, contact messages and ray casts, computed each fixed step from the scene. Unity
// itself can't be had here.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	/// <summary>
	/// A body of mass 1. Forces added since the last step act for one step; a kinematic body holds
	/// still.
	/// </summary>
	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float angularVelocity;
		public bool isKinematic;
		public float gravityScale = 1;
		public float mass = 1;
		internal Vector2 force;

		public void AddForce (Vector2 force)
		{
			this.force += force;
		}

		/// <summary>
		/// Nothing turns here, so only the force counts, not where it acts.
		/// </summary>
		public void AddForceAtPosition (Vector2 force, Vector2 position)
		{
			this.force += force;
		}
	}

	public class Collider2D : Behaviour
	{
	}

	public class CircleCollider2D : Collider2D
	{
		public float radius = 0.5f;
	}

	public class Collision2D
	{
		public GameObject gameObject { get; internal set; }
	}

	public struct RaycastHit2D
	{
		public Vector2 point;
		public Transform transform;
	}

	public static class Physics2D
	{
		public static Vector2 gravity = new Vector2 (0, -9.81f);

		internal static HashSet<(CircleCollider2D, CircleCollider2D)> touching = new HashSet<(CircleCollider2D, CircleCollider2D)> ();

		static CircleCollider2D[] Colliders ()
		{
			return Engine.Active<CircleCollider2D> ().Where (c => c.enabled).ToArray ();
		}

		static bool Moves (CircleCollider2D collider)
		{
			Rigidbody2D body = collider.GetComponent<Rigidbody2D> ();
			return body != null && !body.isKinematic;
		}

		/// <summary>
		/// Moves every body, then sends OnCollisionEnter2D to both sides of each pair of colliders
		/// that has begun to overlap, where one of them moves.
		/// </summary>
		internal static void Step (float dt)
		{
			foreach (Rigidbody2D body in Engine.Active<Rigidbody2D> ()) {
				if (!body.isKinematic) {
					body.velocity += (gravity * body.gravityScale + body.force * (1 / body.mass)) * dt;
					body.transform.position += (Vector3)(body.velocity * dt);
				}
				body.force = Vector2.zero;
			}
			CircleCollider2D[] colliders = Colliders ();
			var now = new HashSet<(CircleCollider2D, CircleCollider2D)> ();
			for (int i = 0; i < colliders.Length; i++)
				for (int j = i + 1; j < colliders.Length; j++) {
					CircleCollider2D a = colliders [i], b = colliders [j];
					if ((Moves (a) || Moves (b)) && ((Vector2)a.transform.position - (Vector2)b.transform.position).magnitude < a.radius + b.radius)
						now.Add ((a, b));
				}
			foreach ((CircleCollider2D a, CircleCollider2D b) in now.Except (touching).ToArray ()) {
				a.gameObject.SendMessage ("OnCollisionEnter2D", new Collision2D { gameObject = b.gameObject });
				b.gameObject.SendMessage ("OnCollisionEnter2D", new Collision2D { gameObject = a.gameObject });
			}
			touching = now;
		}

		/// <summary>
		/// The nearest collider on the ray; a ray that starts inside one hits at its origin. A miss
		/// has no transform.
		/// </summary>
		public static RaycastHit2D Raycast (Vector2 origin, Vector2 direction)
		{
			Vector2 dir = direction * (1 / direction.magnitude);
			RaycastHit2D hit = new RaycastHit2D ();
			float nearest = float.MaxValue;
			foreach (CircleCollider2D collider in Colliders ()) {
				Vector2 centre = collider.transform.position;
				float along = Vector2.Dot (centre - origin, dir);
				float off = (centre - (origin + dir * along)).magnitude;
				float distance = (centre - origin).magnitude <= collider.radius ? 0
					: along >= 0 && off <= collider.radius ? along - (float)Math.Sqrt (collider.radius * collider.radius - off * off)
					: float.MaxValue;
				if (distance < nearest) {
					nearest = distance;
					hit.point = origin + dir * distance;
					hit.transform = collider.transform;
				}
			}
			return hit;
		}
	}
}
