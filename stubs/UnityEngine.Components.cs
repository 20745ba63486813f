// Stand-in for the Unity components src/ uses: the legacy GUI (GUITexture, GUIText), uGUI (Image,
// Text, Button), sound, animation, physics and mesh components, Camera and the attributes. Nothing
// is drawn, heard or simulated: each keeps the state the scripts set, so that a run or a test can
// read it. Physics.Raycast hits nothing.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute { public RequireComponent(Type type) { } }
	public class ExecuteInEditMode : Attribute { }

	public class Texture : Object
	{
		public int width = 256, height = 256;
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public class Sprite : Object
	{
		public Rect rect;
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) { return new Sprite { name = texture.name, rect = rect }; }
	}

	public class Material : Object
	{
		public Color color = new Color(1, 1, 1);
	}

	public enum TextAnchor { MiddleRight }

	public class GUITexture : Behaviour
	{
		public Texture texture;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		public Rect pixelInset;

		/// <summary>The transform's position as a fraction of the screen, in pixels, plus the inset.</summary>
		public Rect GetScreenRect()
		{
			Vector3 p = transform.position;
			return new Rect(p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
		}
	}

	public class GUIText : Behaviour
	{
		public string text = "";
		public int fontSize;
		public Material material = new Material();
	}

	public class AudioClip : Object
	{
		public float length = 1f;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public float spatialBlend;
		float playedAt = float.NegativeInfinity;

		/// <summary>Playing from Play until the clip's length has passed, or for ever when looping.</summary>
		public bool isPlaying { get { return clip != null && (loop ? playedAt > float.NegativeInfinity : Time.time - playedAt < clip.length); } }
		public void Play() { playedAt = Time.time; }
		public void PlayOneShot(AudioClip clip) { }
	}

	public static class AudioListener
	{
		public static float volume = 1f;
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<string, int> integers = new Dictionary<string, int>();
		readonly List<string> triggers = new List<string>();
		public int GetInteger(string name) { return integers.TryGetValue(name, out var v) ? v : 0; }
		public void SetInteger(string name, int value) { integers[name] = value; }
		public void SetTrigger(string name) { triggers.Add(name); }
	}

	public class Animation : Behaviour
	{
		string playing;
		public bool IsPlaying(string name) { return playing == name; }
		public void CrossFade(string animation) { playing = animation; }
		public bool Play(string animation) { playing = animation; return true; }
	}

	public class ParticleSystem : Component { }

	public enum ForceMode { Impulse }
	public enum RigidbodyConstraints { None }

	public class Rigidbody : Component
	{
		public float mass = 1f;
		public Vector3 velocity;
		public RigidbodyConstraints constraints;
		public bool isKinematic;
		public void AddForce(Vector3 force, ForceMode mode) { velocity += force / mass; }
	}

	public class Collider : Component
	{
		public bool isTrigger;
	}

	public struct ContactPoint
	{
		public Vector3 point;
	}

	/// <summary>Made by the host for a contact between two objects.</summary>
	public class Collision
	{
		public GameObject gameObject;
		public ContactPoint[] contacts;
		public Transform transform { get { return gameObject.transform; } }
	}

	public struct Ray
	{
		public Vector3 origin, direction;
	}

	public struct RaycastHit
	{
		public Transform transform;
	}

	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit();
			return false;
		}
	}

	public class Camera : Behaviour
	{
		/// <summary>The camera on the object tagged MainCamera.</summary>
		public static Camera main { get { var go = GameObject.FindWithTag("MainCamera"); return go == null ? null : go.GetComponent<Camera>(); } }
		public Ray ScreenPointToRay(Vector3 position) { return new Ray { origin = transform.position, direction = transform.forward }; }
	}

	public class Mesh : Object
	{
		public CombineInstance[] combined;
		public void CombineMeshes(CombineInstance[] combine) { combined = combine; }
	}

	public struct CombineInstance
	{
		public Mesh mesh;
		public Matrix4x4 transform;
	}

	public class MeshFilter : Component
	{
		public Mesh sharedMesh;
		public Mesh mesh { get { return sharedMesh; } set { sharedMesh = value; } }
	}

	public class MeshRenderer : Component { }
}

namespace UnityEngine.AI
{
	public class NavMeshAgent : Behaviour { }
}

namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		public Sprite sprite;
		public float fillAmount = 1f;
	}

	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Button : Behaviour
	{
		public bool interactable = true;
	}
}
