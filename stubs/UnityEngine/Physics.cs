// Stand-in for Unity 4's physics: box colliders (axis-aligned, scaled by their object), raycasts,
// and rigidbodies that move by their velocity and stop at the first collider in their way, with
// OnCollisionEnter on both objects. There is no gravity and no solver.
using System;

namespace UnityEngine
{
	/// <summary>
	/// Every collider here is an axis-aligned box built from center and size, with the box corners
	/// worked out from those two values.
	/// </summary>
	public class Collider : Component
	{
		public bool enabled = true;
		public Vector3 center;
		public Vector3 size = Vector3.one;

		// Distance along the ray to the box; a ray that starts inside the box does not hit it.
		internal bool Cast(Vector3 origin, Vector3 direction, out float distance, out Vector3 normal)
		{
			Vector3 c = transform.TransformPoint(center), s = Vector3.Scale(transform.lossyScale, size);
			float[] o = { origin.x, origin.y, origin.z }, d = { direction.x, direction.y, direction.z };
			float[] lo = { c.x - Math.Abs(s.x) / 2, c.y - Math.Abs(s.y) / 2, c.z - Math.Abs(s.z) / 2 };
			float[] hi = { c.x + Math.Abs(s.x) / 2, c.y + Math.Abs(s.y) / 2, c.z + Math.Abs(s.z) / 2 };
			float near = float.NegativeInfinity, far = float.PositiveInfinity;
			int axis = 0;
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(d[i]) < 1e-9f)
				{
					if (o[i] < lo[i] || o[i] > hi[i]) { distance = 0; normal = Vector3.zero; return false; }
					continue;
				}
				float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
				if (Math.Min(t1, t2) > near) { near = Math.Min(t1, t2); axis = i; }
				far = Math.Min(far, Math.Max(t1, t2));
			}
			float[] n = new float[3];
			n[axis] = d[axis] > 0 ? -1 : 1;
			normal = new Vector3(n[0], n[1], n[2]);
			distance = near;
			return near >= 0 && near <= far;
		}
	}

	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hitInfo) { return Raycast(ray.origin, ray.direction, out hitInfo, float.PositiveInfinity); }
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance) { return Raycast(ray.origin, ray.direction, out hitInfo, distance); }
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo) { return Raycast(origin, direction, out hitInfo, float.PositiveInfinity); }

		// The nearest enabled collider on an active object.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance)
		{
			hitInfo = new RaycastHit();
			direction = direction.normalized;
			bool found = false;
			foreach (Collider c in Engine.Components(typeof(Collider), true))
				if (c.enabled && c.Cast(origin, direction, out float d, out Vector3 normal) && d <= distance && (!found || d < hitInfo.distance))
				{
					found = true;
					hitInfo = new RaycastHit { point = origin + direction * d, normal = normal, distance = d, collider = c };
				}
			return found;
		}
	}

	[Flags]
	public enum RigidbodyConstraints
	{
		None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8,
		FreezeRotationX = 16, FreezeRotationY = 32, FreezeRotationZ = 64,
		FreezePosition = 14, FreezeRotation = 112, FreezeAll = 126
	}

	/// <summary>
	/// Only the other object is filled in, unlike Unity's Collision, which also carries contact
	/// points, relative velocity and the collider that was hit.
	/// </summary>
	public class Collision
	{
		public GameObject gameObject;
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public float mass = 1;
		public RigidbodyConstraints constraints;

		public Vector3 position { get { return transform.position; } set { transform.position = value; } }
		public void AddForce(Vector3 force) { velocity += force * (Time.fixedDeltaTime / mass); }
		/// <summary>
		/// Moves the transform at once, unlike Unity, which moves the rigidbody to the target
		/// during the next physics step.
		/// </summary>
		public void MovePosition(Vector3 target) { transform.position = target; }

		internal void Step(float deltaTime)
		{
			Vector3 move = velocity * deltaTime;
			if ((constraints & RigidbodyConstraints.FreezePositionX) != 0) move.x = 0;
			if ((constraints & RigidbodyConstraints.FreezePositionY) != 0) move.y = 0;
			if ((constraints & RigidbodyConstraints.FreezePositionZ) != 0) move.z = 0;
			if (move.sqrMagnitude == 0) return;
			RaycastHit hit;
			if (!Physics.Raycast(position, move, out hit, move.magnitude) || hit.transform.root == transform.root)
			{
				position += move;
				return;
			}
			position = hit.point;
			velocity = Vector3.zero;
			GameObject other = hit.collider.gameObject;
			foreach (Component c in gameObject.components.ToArray())
				if (c is MonoBehaviour b) Engine.Call(b, "OnCollisionEnter", new Collision { gameObject = other });
			foreach (Component c in other.components.ToArray())
				if (c is MonoBehaviour b) Engine.Call(b, "OnCollisionEnter", new Collision { gameObject = gameObject });
		}
	}
}
