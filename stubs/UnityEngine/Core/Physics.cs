// Stand-in for Unity's engine: cameras as plain orthographic math, colliders as world-space boxes, raycasts
// (nearest hit), rigidbodies that keep their values, and the Collision2D that a reported contact carries.
using System;
using System.Linq;

namespace UnityEngine
{
	public enum CameraClearFlags { Skybox = 1, SolidColor = 2, Depth = 3, Nothing = 4 }

	public class Camera : Behaviour
	{
		public float orthographicSize { get; set; } = 5f;
		public bool orthographic { get; set; } = true;
		public float fieldOfView { get; set; } = 60f;
		public float nearClipPlane { get; set; } = 0.3f;
		public float farClipPlane { get; set; } = 1000f;
		public float depth { get; set; }
		public int cullingMask { get; set; } = -1;
		public Color backgroundColor { get; set; }
		public CameraClearFlags clearFlags { get; set; } = CameraClearFlags.Skybox;
		public RenderTexture targetTexture { get; set; }
		public Rect rect { get; set; } = new Rect(0, 0, 1, 1);
		float? aspectValue;
		public float aspect { get => aspectValue ?? (float)pixelWidth / pixelHeight; set => aspectValue = value; }
		public int pixelWidth => targetTexture != null ? targetTexture.width : Screen.width;
		public int pixelHeight => targetTexture != null ? targetTexture.height : Screen.height;
		public static Camera main => Object.FindObjectsOfType<Camera>().FirstOrDefault(c => c.CompareTag("MainCamera"));
		public static Camera[] allCameras => Object.FindObjectsOfType<Camera>();
		public void Render() { }
		public void ResetAspect() => aspectValue = null;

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
		public Vector3 ScreenToViewportPoint(Vector3 p) => new Vector3(p.x / pixelWidth, p.y / pixelHeight, p.z);
		public Vector3 ViewportToWorldPoint(Vector3 v) => ScreenToWorldPoint(new Vector3(v.x * pixelWidth, v.y * pixelHeight, v.z));
		public Vector3 WorldToViewportPoint(Vector3 w) { Vector3 s = WorldToScreenPoint(w); return new Vector3(s.x / pixelWidth, s.y / pixelHeight, s.z); }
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
		public Vector3 normal { get; set; }
		public float distance { get; set; }
		public Collider collider { get; set; }
		public Transform transform => collider == null ? null : (collider.attachedRigidbody != null ? collider.attachedRigidbody.transform : collider.transform);
		public Rigidbody rigidbody => collider?.attachedRigidbody;
		public Vector2 textureCoord { get; set; }
	}

	public class Collider : Component
	{
		public bool enabled { get; set; } = true;
		public bool isTrigger { get; set; }
		public Material sharedMaterial { get; set; }
		public Rigidbody attachedRigidbody => GetComponentInParent<Rigidbody>();
		protected virtual Bounds LocalBounds => new Bounds(Vector3.zero, Vector3.one);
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
	public class SphereCollider : Collider
	{
		public Vector3 center { get; set; }
		public float radius { get; set; } = 0.5f;
		protected override Bounds LocalBounds => new Bounds(center, Vector3.one * radius * 2f);
	}
	public class CapsuleCollider : Collider
	{
		public Vector3 center { get; set; }
		public float radius { get; set; } = 0.5f;
		public float height { get; set; } = 2f;
		public int direction { get; set; } = 1;
		protected override Bounds LocalBounds
		{
			get { Vector3 s = Vector3.one * radius * 2f; s[direction] = Math.Max(height, radius * 2f); return new Bounds(center, s); }
		}
	}
	public class MeshCollider : Collider
	{
		public Mesh sharedMesh { get; set; }
		public bool convex { get; set; }
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity { get; set; }
		public bool isKinematic { get; set; }
		public bool useGravity { get; set; } = true;
		public float mass { get; set; } = 1f;
	}

	public enum RigidbodyType2D { Dynamic, Kinematic, Static }
	public enum ForceMode2D { Force, Impulse }
	public class Rigidbody2D : Component
	{
		public Vector2 velocity { get; set; }
		public float angularVelocity { get; set; }
		public float gravityScale { get; set; } = 1f;
		public float mass { get; set; } = 1f;
		public bool isKinematic { get => bodyType == RigidbodyType2D.Kinematic; set => bodyType = value ? RigidbodyType2D.Kinematic : RigidbodyType2D.Dynamic; }
		public RigidbodyType2D bodyType { get; set; }
		public bool simulated { get; set; } = true;
		public bool freezeRotation { get; set; }
		public void AddForce(Vector2 force) => velocity += force / mass;
		public void AddForce(Vector2 force, ForceMode2D mode) => velocity += force / mass;
	}
	public class Collider2D : Behaviour
	{
		public bool isTrigger { get; set; }
		public Rigidbody2D attachedRigidbody => GetComponentInParent<Rigidbody2D>();
	}
	public class BoxCollider2D : Collider2D { public Vector2 size { get; set; } = Vector2.one; public Vector2 offset { get; set; } }
	public class CircleCollider2D : Collider2D { public float radius { get; set; } = 0.5f; }
	public class PolygonCollider2D : Collider2D { }

	public class Collision2D
	{
		public Collision2D(GameObject other) { gameObject = other; }
		public GameObject gameObject { get; }
		public Transform transform => gameObject.transform;
		public Collider2D collider => gameObject.GetComponent<Collider2D>();
		public Rigidbody2D rigidbody => gameObject.GetComponent<Rigidbody2D>();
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
				hitInfo = new RaycastHit
				{
					point = p, distance = d, collider = c, normal = -ray.direction,
					textureCoord = new Vector2(Ratio(p.x, b.min.x, b.size.x), Ratio(p.y, b.min.y, b.size.y)),
				};
			}
			return hitInfo.collider != null;
		}
		static float Ratio(float v, float min, float size) => size <= 0 ? 0 : Mathf.Clamp01((v - min) / size);
	}
}
