// Stand-in for the Unity engine's built-in components. Physics: a Rigidbody moves by its velocity
// each fixed step and contacts are not detected (the host delivers them). What renders or plays
// (particles, audio, animation, camera, GUI, sprites, materials, text) only keeps its state.
using System.Linq;

namespace UnityEngine
{
	public enum ForceMode { Force, Impulse }

	public class Rigidbody : Component
	{
		public float mass = 1f;
		public float drag;
		public Vector3 velocity;
		public bool isKinematic;

		public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
		{
			if (isKinematic) return;
			velocity += mode == ForceMode.Impulse ? force / mass : force * Time.deltaTime / mass;
		}

		public void WakeUp() { }

		void FixedUpdate()
		{
			if (isKinematic) return;
			transform.position += velocity * Time.deltaTime;
			velocity *= Mathf.Max(0f, 1f - drag * Time.deltaTime);
		}
	}

	public class Collider : Component
	{
		public bool isTrigger;
		public Rigidbody attachedRigidbody { get { return GetComponentInParent<Rigidbody>(); } }
	}

	public class CapsuleCollider : Collider { }
	public class SphereCollider : Collider { }
	public class BoxCollider : Collider { }

	public struct ContactPoint
	{
		public Vector3 point;
	}

	/// <summary>A contact between two bodies, as the physics engine reports it to each of them.</summary>
	public class Collision
	{
		public GameObject gameObject;
		public ContactPoint[] contacts;
		public Collision(GameObject other, params Vector3[] points)
		{
			gameObject = other;
			contacts = points.Select(p => new ContactPoint { point = p }).ToArray();
		}
	}

	public class ParticleSystem : Component
	{
		public struct MainModule { }
		public struct EmissionModule { }

		public bool isPlaying { get; private set; }
		public MainModule main { get { return new MainModule(); } }
		public EmissionModule emission { get { return new EmissionModule(); } }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		public void Clear() { }
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class AudioListener : Behaviour { }

	public struct AnimatorStateInfo
	{
		internal string state;
		public float normalizedTime { get; internal set; }
		public bool IsName(string name) { return state == name; }
	}

	/// <summary>Plays one state a layer; its normalized time grows by one a second of game time.</summary>
	public class Animator : Behaviour
	{
		AnimatorStateInfo info;

		public void Play(string stateName, int layer = -1)
		{
			if (info.state != stateName) Play(stateName, layer, 0f);
		}

		public void Play(string stateName, int layer, float normalizedTime)
		{
			info.state = stateName;
			info.normalizedTime = normalizedTime;
		}

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layer) { return info; }

		void Update() { info.normalizedTime += Time.deltaTime; }
	}

	public enum PlayMode { StopSameLayer, StopAll }

	public class Animation : Behaviour
	{
		public string clip { get; private set; }
		public bool Play(string animation, PlayMode mode = PlayMode.StopSameLayer)
		{
			clip = animation;
			return true;
		}
	}

	/// <summary>Looks straight down: a world point maps to the screen by its x and z around the camera.</summary>
	public class Camera : Behaviour
	{
		public float pixelsPerUnit = 20f;

		public static Camera main
		{
			get { return Engine.SceneObjects().Where(g => g.tag == "MainCamera").SelectMany(g => g.GetComponents<Camera>()).FirstOrDefault(c => c.enabled); }
		}

		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3(Screen.width / 2f + (p.x - c.x) * pixelsPerUnit, Screen.height / 2f + (p.z - c.z) * pixelsPerUnit, c.y - p.y);
		}
	}

	public static class GUI
	{
		public static Color color = Color.white;
		public static float HorizontalScrollbar(Rect position, float value, float size, float leftValue, float rightValue) { return value; }
	}

	public class Sprite : Object { }

	public class Material : Object
	{
		public Color color;
	}

	public class Renderer : Component
	{
		public Material[] materials = new Material[0];
		public Material material
		{
			get { return materials.FirstOrDefault(); }
			set { materials = new[] { value }; }
		}
	}

	public class SkinnedMeshRenderer : Renderer { }
	public class MeshRenderer : Renderer { }

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class TextMesh : Component
	{
		public string text;
	}
}
