// Stand-in for Unity's engine: cameras as plain orthographic math, colliders as world-space boxes, raycasts
// (nearest hit), rigidbodies that keep their values, and the Collision2D that a reported contact carries.
using System;
using System.Linq;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float orthographicSize { get; set; } = 5f;
		public RenderTexture targetTexture { get; set; }
		float? aspectValue;
		public float aspect { get => aspectValue ?? (float)pixelWidth / pixelHeight; set => aspectValue = value; }
		public int pixelWidth => targetTexture != null ? targetTexture.width : Screen.width;
		public int pixelHeight => targetTexture != null ? targetTexture.height : Screen.height;
		public static Camera main => Object.FindObjectsOfType<Camera>().FirstOrDefault(c => c.CompareTag("MainCamera"));
		/// <summary>
		/// An empty body; Unity's Render draws the camera's view.
		/// </summary>
		public void Render() { }

		// The screen maps onto a 2*orthographicSize high view, centred on the camera, looking along its forward.
		Vector3 Offset(Vector3 screen) => transform.rotation * new Vector3(
			(screen.x / pixelWidth - 0.5f) * 2f * orthographicSize * aspect,
			(screen.y / pixelHeight - 0.5f) * 2f * orthographicSize, 0);
		public Ray ScreenPointToRay(Vector3 screen) => new Ray(transform.position + Offset(screen), transform.forward);
		public Vector3 ScreenToWorldPoint(Vector3 screen) => transform.position + Offset(screen) + transform.forward * screen.z;
		public Vector3 WorldToScreenPoint(Vector3 world)
		{
			Vector3 l = Quaternion.Inverse(transform.rotation) * (world - transform.position);
			return new Vector3((l.x / (2f * orthographicSize * aspect) + 0.5f) * pixelWidth, (l.y / (2f * orthographicSize) + 0.5f) * pixelHeight, l.z);
		}
	}

	public struct Ray
	{
		public Vector3 origin { get; set; }
		Vector3 dir;
		public Vector3 direction { get => dir; set => dir = value.normalized; }
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; dir = direction.normalized; }
		public Vector3 GetPoint(float d) => origin + dir * d;
	}

	public struct RaycastHit
	{
		public Vector3 point { get; set; }
		public Collider collider { get; set; }
		public Transform transform => collider?.transform;
		public Vector2 textureCoord { get; set; }
	}

	public class Collider : Component
	{
		public bool enabled { get; set; } = true;
		protected virtual Bounds LocalBounds => new Bounds(Vector3.zero, Vector3.one);
		/// <summary>
		/// Size takes scale but not rotation, so a rotated collider keeps its unrotated box;
		/// Unity's bounds enclose the rotated shape.
		/// </summary>
		public Bounds bounds
		{
			get
			{
				Bounds l = LocalBounds;
				Vector3 s = transform.lossyScale;
				return new Bounds(transform.TransformPoint(l.center), new Vector3(Math.Abs(l.size.x * s.x), Math.Abs(l.size.y * s.y), Math.Abs(l.size.z * s.z)));
			}
		}
	}
	public class BoxCollider : Collider
	{
		public Vector3 center { get; set; }
		public Vector3 size { get; set; } = Vector3.one;
		protected override Bounds LocalBounds => new Bounds(center, size);
	}
	/// <summary>
	/// Capsule and mesh colliders keep the base unit box, not their shape as in Unity.
	/// </summary>
	public class CapsuleCollider : Collider { }
	public class MeshCollider : Collider
	{
		public Mesh sharedMesh { get; set; }
	}

	public enum RigidbodyType2D { Dynamic, Kinematic, Static }
	public enum ForceMode2D { Force, Impulse }
	public class Rigidbody2D : Component
	{
		public Vector2 velocity { get; set; }
		public RigidbodyType2D bodyType { get; set; }
		// A unit mass: the impulse is the change of velocity.
		public void AddForce(Vector2 force, ForceMode2D mode) => velocity += force;
	}
	public class Collider2D : Behaviour
	{
		public bool isTrigger { get; set; }
	}
	public class BoxCollider2D : Collider2D { }

	public class Collision2D
	{
		public Collision2D(GameObject other) { gameObject = other; }
		public GameObject gameObject { get; }
	}

	public static class Physics
	{
		public const int DefaultRaycastLayers = ~(1 << 2);
		public static bool Raycast(Ray ray, out RaycastHit hitInfo) => Raycast(ray.origin, ray.direction, out hitInfo, float.PositiveInfinity, DefaultRaycastLayers);
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance) => Raycast(ray.origin, ray.direction, out hitInfo, maxDistance, DefaultRaycastLayers);
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask) => Raycast(ray.origin, ray.direction, out hitInfo, maxDistance, layerMask);
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo) => Raycast(origin, direction, out hitInfo, float.PositiveInfinity, DefaultRaycastLayers);
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance) => Raycast(origin, direction, out hitInfo, maxDistance, DefaultRaycastLayers);
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			Ray ray = new Ray(origin, direction);
			hitInfo = default;
			float best = float.PositiveInfinity;
			foreach (Collider c in Object.FindObjectsOfType<Collider>())
			{
				if (!c.enabled || (layerMask & (1 << c.gameObject.layer)) == 0) continue;
				Bounds b = c.bounds;
				if (!b.IntersectRay(ray, out float d) || d > maxDistance || d >= best) continue;
				best = d;
				Vector3 p = ray.GetPoint(d);
				// Every collider gets a texture coordinate from the box's x and y extents; Unity
				// fills it only for mesh colliders.
				hitInfo = new RaycastHit
				{
					point = p, collider = c,
					textureCoord = new Vector2(Ratio(p.x, b.min.x, b.size.x), Ratio(p.y, b.min.y, b.size.y)),
				};
			}
			return hitInfo.collider != null;
		}
		static float Ratio(float v, float min, float size) => size <= 0 ? 0 : Mathf.Clamp01((v - min) / size);
	}
}
