// Stand-in of the game engine: plain physics. A collider is the axis-aligned box at its object's
// position, its size the object's scale; bodies fall and move by their velocity.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Collider : Behaviour {
		public bool isTrigger;
	}

	public class Collider2D : Behaviour { }

	public class Collision {
		public GameObject gameObject;
	}

	public class Rigidbody : Component {
		public float mass = 1;
		public Vector3 velocity;
		public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius) {
			var away = transform.position - explosionPosition;
			float falloff = Math.Max(0, 1 - away.magnitude / explosionRadius);
			// Adds all of it to velocity at once, as an impulse, whereas Unity's default applies
			// it as a force over one physics step.
			velocity += away.normalized * (explosionForce * falloff / mass);
		}
	}

	public class Rigidbody2D : Component {
		public float mass = 1;
		public Vector2 velocity;
		public void AddForce(Vector2 force) {
			velocity += force * (1 / mass);
		}
	}

	public static class Physics {
		static HashSet<(Component, Component)> touching = new HashSet<(Component, Component)>();
		static HashSet<(Component, Component)> ignored = new HashSet<(Component, Component)>();

		public static void IgnoreCollision(Collider a, Collider b) {
			ignored.Add((a, b));
			ignored.Add((b, a));
		}

		public static bool Raycast(Ray ray, out RaycastHit hit) {
			hit = new RaycastHit();
			float nearest = float.MaxValue;
			foreach (var c in Host.Live<Collider>()) {
				float enter = float.MinValue, exit = nearest;
				for (int k = 0; k < 3; k++) {
					float o = ray.origin[k], d = ray.direction[k], half = Math.Abs(c.transform.localScale[k]) / 2;
					float low = c.transform.position[k] - half, high = c.transform.position[k] + half;
					if (d == 0) {
						if (o < low || o > high) {
							exit = float.MinValue;
						}
						continue;
					}
					enter = Math.Max(enter, Math.Min((low - o) / d, (high - o) / d));
					exit = Math.Min(exit, Math.Max((low - o) / d, (high - o) / d));
				}
				if (enter >= 0 && enter <= exit) {
					nearest = enter;
					hit.point = ray.origin + ray.direction * enter;
					hit.collider = c;
				}
			}
			return hit.collider != null;
		}

		public static Collider[] OverlapSphere(Vector3 position, float radius) {
			return Host.Live<Collider>().Where(c => {
				float gap = 0;
				for (int k = 0; k < 3; k++) {
					float e = Math.Max(0, Math.Abs(position[k] - c.transform.position[k]) - Math.Abs(c.transform.localScale[k]) / 2);
					gap += e * e;
				}
				return gap <= radius * radius;
			}).ToArray();
		}

		/// <summary>
		/// Bodies are never stopped or pushed apart when they meet, as Unity would do.
		/// </summary>
		internal static void Step() {
			float dt = Time.deltaTime;
			foreach (var r in Host.Live<Rigidbody>()) {
				r.velocity += new Vector3(0, -9.81f, 0) * dt;
				r.transform.position += r.velocity * dt;
			}
			foreach (var r in Host.Live<Rigidbody2D>()) {
				r.velocity += new Vector2(0, -9.81f) * dt;
				r.transform.position += (Vector3)(r.velocity * dt);
			}
			var now = new HashSet<(Component, Component)>();
			Pairs(Host.Live<Collider>(), 3, now);
			Pairs(Host.Live<Collider2D>(), 2, now);
			touching = now;
		}

		static void Pairs(Behaviour[] colliders, int dimensions, HashSet<(Component, Component)> now) {
			for (int i = 0; i < colliders.Length; i++) {
				for (int j = i + 1; j < colliders.Length; j++) {
					var a = colliders[i];
					var b = colliders[j];
					if (!Overlap(a.transform, b.transform, dimensions) || ignored.Contains((a, b))) {
						continue;
					}
					now.Add((a, b));
					// Only enter messages are sent, never stay or exit.
					if (touching.Contains((a, b))) {
						continue;
					}
					// Triggers fire here with no Rigidbody on either side, whereas Unity sends
					// trigger messages only when one of the pair has one.
					if (dimensions == 2 || ((Collider)a).isTrigger || ((Collider)b).isTrigger) {
						string message = dimensions == 2 ? "OnTriggerEnter2D" : "OnTriggerEnter";
						Host.Send(a.gameObject, message, b);
						Host.Send(b.gameObject, message, a);
					}
					else if (a.rigidbody || b.rigidbody) {
						Host.Send(a.gameObject, "OnCollisionEnter", new Collision { gameObject = b.gameObject });
						Host.Send(b.gameObject, "OnCollisionEnter", new Collision { gameObject = a.gameObject });
					}
				}
			}
		}

		static bool Overlap(Transform a, Transform b, int dimensions) {
			for (int k = 0; k < dimensions; k++) {
				if (Math.Abs(a.position[k] - b.position[k]) * 2 >= Math.Abs(a.localScale[k]) + Math.Abs(b.localScale[k])) {
					return false;
				}
			}
			return true;
		}

		internal static void Reset() {
			touching.Clear();
			ignored.Clear();
		}
	}
}
