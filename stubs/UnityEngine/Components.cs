// Stand-in for the Unity engine (UnityEngine): the built-in components the game uses. There is no
// renderer, sound device or physics engine: what a script only feeds to those is recorded.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Renderer : Component
	{
		public bool enabled = true;
		public string sortingLayerName = "Default";
		public int sortingOrder;
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class MeshRenderer : Renderer { }

	public class Animator : Behaviour
	{
		/// <summary>The triggers set, in order, for the host to read.</summary>
		public readonly List<string> triggers = new List<string>();
		/// <summary>
		/// Only records the name; no animator state changes, unlike Unity.
		/// </summary>
		public void SetTrigger(string name) => triggers.Add(name);
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public float volume = 1;
		public bool isPlaying { get; private set; }
		public void Play() => isPlaying = true;
		/// <summary>
		/// The delay is ignored and isPlaying stays true until Stop, whereas in Unity it turns
		/// false when a non-looping clip ends.
		/// </summary>
		public void PlayDelayed(float delay) => isPlaying = true;
		public void Stop() => isPlaying = false;
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }
		public void Play() => isPlaying = true;
		public void Stop() => isPlaying = false;
	}

	public abstract class Collider2D : Behaviour
	{
		public abstract Bounds bounds { get; }
		/// <summary>Whether the point lies inside, whatever the depth.</summary>
		public bool OverlapPoint(Vector2 point) => bounds.Contains(new Vector3(point.x, point.y, bounds.center.z));
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1, 1);
		public Vector2 offset;
		public override Bounds bounds
		{
			get
			{
				Vector3 s = transform.lossyScale, c = transform.TransformPoint(offset);
				return new Bounds(new Vector3(c.x, c.y, 0), new Vector3(System.Math.Abs(size.x * s.x), System.Math.Abs(size.y * s.y), 0));
			}
		}
	}

	public abstract class Collider : Behaviour
	{
		public abstract Bounds bounds { get; }
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;
		public Vector3 center;
		public override Bounds bounds
		{
			get
			{
				Vector3 s = transform.lossyScale;
				return new Bounds(transform.TransformPoint(center), new Vector3(System.Math.Abs(size.x * s.x), System.Math.Abs(size.y * s.y), System.Math.Abs(size.z * s.z)));
			}
		}
	}

	public class Rigidbody2D : Component { }

	public class Rigidbody : Component
	{
		public bool useGravity;
		/// <summary>The forces given, added up.</summary>
		public Vector3 force;
		/// <summary>
		/// Forces are only summed; the body never moves, unlike Unity's physics.
		/// </summary>
		public void AddForce(Vector3 f) => force += f;
	}

	public class Collision2D
	{
		public GameObject gameObject;
	}

	public class Collision
	{
		public GameObject gameObject;
	}

	public static class Physics2D
	{
		/// <summary>The enabled 2D collider nearest the camera whose bounds hold the point.</summary>
		public static Collider2D OverlapPoint(Vector2 point, int layerMask = -1) => (Collider2D)Host.HitAt(point, layerMask, true);
	}

	public class Camera : Behaviour
	{
		public float orthographicSize = 5;
		float? aspectValue;
		public float aspect
		{
			get => aspectValue ?? (float)Screen.width / Screen.height;
			set => aspectValue = value;
		}

		/// <summary>The enabled camera tagged "MainCamera".</summary>
		public static Camera main => Host.objects.Where(g => g.activeInHierarchy && g.tag == "MainCamera")
			.Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);

		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3(c.x + (p.x / Screen.width - 0.5f) * 2 * orthographicSize * aspect,
				c.y + (p.y / Screen.height - 0.5f) * 2 * orthographicSize, c.z + p.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 w)
		{
			Vector3 c = transform.position;
			return new Vector3(((w.x - c.x) / (2 * orthographicSize * aspect) + 0.5f) * Screen.width,
				((w.y - c.y) / (2 * orthographicSize) + 0.5f) * Screen.height, w.z - c.z);
		}
	}
}
