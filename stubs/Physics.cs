// Stand-in for the Unity engine's physics and cameras. Physics is not simulated: bodies and wheel
// colliders keep what is set on them, the host reports contacts, and a raycast tests colliders as
// boxes (position +- scale / 2). Cameras are orthographic along +z.
using System;
using System.Linq;

namespace UnityEngine
{
	public class Rigidbody : Component
	{
		public float mass = 1f, drag;
		public bool useGravity = true, isKinematic;
		public Vector3 centerOfMass;
	}

	public class Collider : Component
	{
		public bool isTrigger;

		/// <summary>The body on this object or on its nearest parent that has one.</summary>
		public Rigidbody attachedRigidbody
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parent)
					if (t.GetComponent<Rigidbody>() != null)
						return t.GetComponent<Rigidbody>();
				return null;
			}
		}
	}

	public class WheelCollider : Collider
	{
		public float motorTorque, brakeTorque, steerAngle;
		public float rpm { get { return 0; } }
	}

	public struct WheelHit
	{
	}

	public class ContactPoint
	{
		public Collider thisCollider, otherCollider;
	}

	public class Collision
	{
		public GameObject gameObject;
		public Collider collider;
		public ContactPoint[] contacts;
	}

	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hit)
		{
			hit = new RaycastHit { distance = float.MaxValue };
			foreach (Collider collider in Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Collider>()))
			{
				Vector3 center = collider.transform.position, half = collider.transform.localScale * 0.5f;
				float near = 0, far = float.MaxValue;
				if (Slab(ray.origin.x, ray.direction.x, center.x, half.x, ref near, ref far) && Slab(ray.origin.y, ray.direction.y, center.y, half.y, ref near, ref far)
					&& Slab(ray.origin.z, ray.direction.z, center.z, half.z, ref near, ref far) && near < hit.distance)
					hit = new RaycastHit { collider = collider, distance = near };
			}
			return hit.collider != null;
		}

		static bool Slab(float origin, float direction, float center, float half, ref float near, ref float far)
		{
			if (direction == 0)
				return Math.Abs(origin - center) <= Math.Abs(half);
			float t1 = (center - half - origin) / direction, t2 = (center + half - origin) / direction;
			near = Math.Max(near, Math.Min(t1, t2));
			far = Math.Min(far, Math.Max(t1, t2));
			return near <= far;
		}

		/// <summary>
		/// The host's report of a contact between two colliders that begins or goes on: trigger or
		/// collision messages to the scripts of each side's object and, where that object has no
		/// body, of its nearest parent that has one.
		/// </summary>
		public static void Contact(Collider a, Collider b, bool begins)
		{
			string message = (a.isTrigger || b.isTrigger ? "OnTrigger" : "OnCollision") + (begins ? "Enter" : "Stay");
			Touch(a, b, message);
			Touch(b, a, message);
		}

		static void Touch(Collider self, Collider other, string message)
		{
			object argument = other;
			if (message.StartsWith("OnCollision"))
				argument = new Collision
				{
					gameObject = other.attachedRigidbody == null ? other.gameObject : other.attachedRigidbody.gameObject,
					collider = other,
					contacts = new[] { new ContactPoint { thisCollider = self, otherCollider = other } }
				};
			Deliver(self.gameObject, message, argument);
			Rigidbody body = self.attachedRigidbody;
			if (self.GetComponent<Rigidbody>() == null && body != null)
				Deliver(body.gameObject, message, argument);
		}

		static void Deliver(GameObject target, string message, object argument)
		{
			foreach (MonoBehaviour script in target.components.OfType<MonoBehaviour>().ToList())
				Engine.Call(script, message, argument);
		}
	}

	public class Camera : Behaviour
	{
		public float orthographicSize = 5f;
		float PixelsPerUnit { get { return Screen.height / (2 * orthographicSize); } }

		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3(Screen.width / 2f + (p.x - c.x) * PixelsPerUnit, Screen.height / 2f + (p.y - c.y) * PixelsPerUnit, p.z - c.z);
		}

		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3(c.x + (p.x - Screen.width / 2f) / PixelsPerUnit, c.y + (p.y - Screen.height / 2f) / PixelsPerUnit, c.z + p.z);
		}

		public Ray ScreenPointToRay(Vector3 p) { return new Ray(ScreenToWorldPoint(new Vector3(p.x, p.y, 0)), Vector3.forward); }
	}
}
