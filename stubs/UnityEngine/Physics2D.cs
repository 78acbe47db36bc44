// Stand-in for the Unity engine's 2D physics (UnityEngine): boxes, velocities and trigger messages,
// with no gravity and no collision response.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	/// <summary>
	/// A box of the given size around its transform's position.
	/// </summary>
	public class Collider2D : Behaviour {
		public Vector2 size = new Vector2(1, 1);
		public bool isTrigger;

		internal bool Overlaps(Collider2D other)
		{
			Vector3 a = transform.position, b = other.transform.position;
			return Math.Abs(a.x - b.x) * 2 < size.x + other.size.x && Math.Abs(a.y - b.y) * 2 < size.y + other.size.y;
		}
	}

	public class Rigidbody2D : Component {
		public Vector2 velocity;
	}

	public struct RaycastHit2D {
		public Collider2D collider;
	}

	public static class LayerMask {
		static List<string> names = new List<string> { "Default" };

		/// <summary>
		/// Default is 0; each new name gets the next number from 8 up.
		/// </summary>
		public static int NameToLayer(string layerName)
		{
			if (!names.Contains(layerName))
				names.Add(layerName);
			int index = names.IndexOf(layerName);
			return index == 0 ? 0 : index + 7;
		}
	}

	public static class Physics2D {
		static List<Tuple<Collider2D, Collider2D>> touching = new List<Tuple<Collider2D, Collider2D>>();

		static List<Collider2D> Colliders()
		{
			return Engine.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Collider2D>()).Where(c => c.enabled).ToList();
		}

		/// <summary>
		/// Moves each body by its velocity, then tells both objects of each pair that has begun to
		/// overlap, one of them a trigger, with OnTriggerEnter2D.
		/// </summary>
		internal static void Step()
		{
			foreach (Rigidbody2D body in Engine.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Rigidbody2D>()).ToList())
				body.transform.position += body.velocity * Time.deltaTime;
			List<Collider2D> all = Colliders();
			var overlapping = new List<Tuple<Collider2D, Collider2D>>();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++)
				{
					Collider2D a = all[i], b = all[j];
					if (!(a.isTrigger || b.isTrigger) || a.gameObject == b.gameObject || !a.Overlaps(b))
						continue;
					overlapping.Add(Tuple.Create(a, b));
					if (touching.Contains(Tuple.Create(a, b)) || touching.Contains(Tuple.Create(b, a)))
						continue;
					Engine.Message(a.gameObject, "OnTriggerEnter2D", b);
					Engine.Message(b.gameObject, "OnTriggerEnter2D", a);
				}
			touching = overlapping;
		}

		/// <summary>
		/// Each enabled box on a layer in the mask that the segment crosses, nearest first.
		/// </summary>
		public static RaycastHit2D[] RaycastAll(Vector2 origin, Vector2 direction, float distance, int layerMask)
		{
			var hits = new List<KeyValuePair<float, Collider2D>>();
			foreach (Collider2D c in Colliders().Where(c => (layerMask & 1 << c.gameObject.layer) != 0))
			{
				float near = 0, far = distance;
				Vector3 center = c.transform.position;
				if (Slab(origin.x, direction.x, center.x, c.size.x, ref near, ref far) && Slab(origin.y, direction.y, center.y, c.size.y, ref near, ref far))
					hits.Add(new KeyValuePair<float, Collider2D>(near, c));
			}
			return hits.OrderBy(h => h.Key).Select(h => new RaycastHit2D { collider = h.Value }).ToArray();
		}

		static bool Slab(float origin, float direction, float center, float size, ref float near, ref float far)
		{
			float low = center - size / 2, high = center + size / 2;
			if (direction == 0)
				return origin >= low && origin <= high;
			float t1 = (low - origin) / direction, t2 = (high - origin) / direction;
			near = Math.Max(near, Math.Min(t1, t2));
			far = Math.Min(far, Math.Max(t1, t2));
			return near <= far;
		}
	}
}
