// Stand-in for the Unity engine's built-in components: audio, camera, renderer, GUITexture,
// colliders, rigidbody, character controller and navigation agent, with plain physics (world
// bounding boxes, rotation ignored) and ray casts.
using System;
using System.Linq;

namespace UnityEngine
{
	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool mute, loop;
		public float volume = 1;
		bool Audible => enabled && !mute && gameObject.activeInHierarchy;
		public void PlayOneShot(AudioClip clip) => PlayOneShot(clip, 1);
		public void PlayOneShot(AudioClip clip, float volumeScale) { if (Audible) Host.Emit("sound " + clip?.name); }
		public void Stop() { if (Audible && clip != null) Host.Emit("sound stop " + clip.name); }
		/// <summary>
		/// This stub ignores the position and only reports the clip name, unlike Unity, which plays
		/// the clip from a temporary source placed at that point.
		/// </summary>
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) => Host.Emit("sound " + clip?.name);
	}

	public class AudioListener : Behaviour
	{
		public static float volume = 1;
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60;
		public static Camera main => Host.Objects.Where(g => g.tag == "MainCamera" && g.activeInHierarchy)
			.Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);
		public Ray ViewportPointToRay(Vector3 p)
		{
			float tan = (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2), aspect = (float)Screen.width / Screen.height;
			var d = new Vector3((p.x * 2 - 1) * tan * aspect, (p.y * 2 - 1) * tan, 1);
			return new Ray(transform.position, transform.rotation * d);
		}
	}

	public class Texture : Object { }
	public class Texture2D : Texture { }

	public class Material : Object
	{
		public Color color = Color.white;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();
		internal override void OnCloned() => material = new Material { color = material.color };
	}

	public class GUITexture : Behaviour
	{
		public Texture texture;
		public Rect pixelInset;
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point, normal;
		public float distance;
		public Transform transform => collider?.transform;
	}

	public class Collision
	{
		public GameObject gameObject { get; }
		public Collider collider { get; }
		public Transform transform => gameObject.transform;
		public Collision(GameObject other, Collider collider) { gameObject = other; this.collider = collider; }
	}

	public class Collider : Component
	{
		public bool enabled = true, isTrigger;
		public Vector3 center;
		internal virtual Vector3 Size => Vector3.one;
		// The distance at which the ray enters the box, and the face normal there.
		internal bool Enter(Ray ray, out float dist, out Vector3 normal)
		{
			// The world box: centre and size, rotation ignored.
			Vector3 c = transform.position + transform.rotation * center, h = Size / 2;
			float[] o = { ray.origin.x - c.x, ray.origin.y - c.y, ray.origin.z - c.z };
			float[] d = { ray.direction.x, ray.direction.y, ray.direction.z }, e = { h.x, h.y, h.z };
			float tmin = float.NegativeInfinity, tmax = float.PositiveInfinity; int axis = 0;
			normal = Vector3.zero; dist = 0;
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(d[i]) < 1e-8f) { if (Math.Abs(o[i]) > e[i]) return false; continue; }
				float t1 = (-e[i] - o[i]) / d[i], t2 = (e[i] - o[i]) / d[i];
				if (Math.Min(t1, t2) > tmin) { tmin = Math.Min(t1, t2); axis = i; }
				tmax = Math.Min(tmax, Math.Max(t1, t2));
			}
			if (tmin > tmax || tmin < 0) return false;
			float[] n = new float[3]; n[axis] = d[axis] > 0 ? -1 : 1;
			normal = new Vector3(n[0], n[1], n[2]); dist = tmin;
			return true;
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;
		internal override Vector3 Size => size;
	}

	public class CapsuleCollider : Collider
	{
		public float radius = 0.5f, height = 2;
		internal override Vector3 Size => new Vector3(radius * 2, height, radius * 2);
	}

	public class CharacterController : CapsuleCollider
	{
		float? ground;
		public bool isGrounded { get; private set; }
		/// <summary>Moves, and lands on flat ground at the height (under its parent) it started at.</summary>
		public void Move(Vector3 motion)
		{
			Transform t = transform;
			ground ??= t.localPosition.y;
			t.position += motion;
			isGrounded = t.localPosition.y <= ground.Value + 1e-4f;
			if (isGrounded) t.localPosition = new Vector3(t.localPosition.x, ground.Value, t.localPosition.z);
		}
	}

	[Flags]
	public enum RigidbodyConstraints { None = 0, FreezeAll = 126 }

	public class Rigidbody : Component
	{
		/// <summary>
		/// This stub only stores these flags, so no body falls or is pushed, unlike Unity, where a
		/// non-kinematic body using gravity falls each physics step.
		/// </summary>
		public bool isKinematic, useGravity = true;
		public RigidbodyConstraints constraints;
		public Vector3 position { get => transform.position; set => transform.position = value; }
		/// <summary>
		/// This stub moves the transform at once, unlike Unity, which applies the move during the
		/// next physics step.
		/// </summary>
		public void MovePosition(Vector3 position) => transform.position = position;
	}

	public class NavMeshAgent : Behaviour
	{
		public float speed = 3.5f, stoppingDistance;
		public bool updatePosition = true, updateRotation = true;
		public Vector3 destination { get; private set; }
		bool hasDestination, stopped;
		// As in Unity 4, a new destination does not resume an agent that Stop halted; Resume does.
		public bool SetDestination(Vector3 target) { destination = target; hasDestination = true; return true; }
		public void Stop() => stopped = true;
		public void Resume() => stopped = false;
		/// <summary>Walks straight to the destination at its speed.</summary>
		internal override void Step()
		{
			if (!enabled || stopped || !hasDestination) return;
			Vector3 to = destination - transform.position;
			to.y = 0;
			if (to.magnitude <= Math.Max(stoppingDistance, 1e-3f)) return;
			// It ends a hair inside its stopping distance, so the distance it stops at counts as arrived.
			if (updatePosition) transform.position = Vector3.MoveTowards(transform.position, transform.position + to.normalized * (to.magnitude - stoppingDistance * 0.999f), speed * Time.deltaTime);
			if (updateRotation) transform.rotation = Quaternion.LookRotation(to);
		}
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);
		public static bool Raycast(Ray ray, out RaycastHit hit) => Raycast(ray.origin, ray.direction, out hit, float.PositiveInfinity);
		/// <summary>The nearest enabled collider the ray enters within the distance.</summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float distance)
		{
			var ray = new Ray(origin, direction);
			hit = default;
			float best = distance;
			foreach (GameObject go in Host.Objects.Where(g => g.activeInHierarchy))
				foreach (Collider c in go.components.OfType<Collider>())
					if (c.enabled && !c.destroyed && c.Enter(ray, out float d, out Vector3 n) && d <= best)
					{
						best = d;
						hit = new RaycastHit { collider = c, distance = d, normal = n, point = ray.origin + ray.direction * d };
					}
			return hit.collider != null;
		}
	}
}
