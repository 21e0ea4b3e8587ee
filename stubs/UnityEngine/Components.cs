// Engine stand-in (not Unity's code): plain physics (sphere colliders), animation, audio that
// prints what plays, and rendering and GUI that draw nothing.
using System.Collections.Generic;

namespace UnityEngine
{
	[System.Flags]
	public enum RigidbodyConstraints
	{
		None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8,
		FreezeRotationX = 16, FreezeRotationY = 32, FreezeRotationZ = 64
	}

	public class Rigidbody : Component
	{
		public RigidbodyConstraints constraints;
		public Vector3 position { get { return transform.position; } set { transform.position = value; } }
		/// <summary>
		/// Moves the transform at once, where Unity's MovePosition takes effect at the next physics
		/// step.
		/// </summary>
		public void MovePosition(Vector3 position) { transform.position = position; }

		// Nothing is simulated here, so there is nothing to put to sleep.
		public void Sleep() { }
	}

	// A sphere of radius at its transform's position.
	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		public float radius = 0.5f;
	}

	public class Collision
	{
		public Collider collider;
	}

	public struct RaycastHit
	{
		public Vector3 point, normal;
		public float distance;
		public Collider collider;
	}

	public static class Physics
	{
		internal static readonly HashSet<KeyValuePair<Collider, Collider>> contacts = new HashSet<KeyValuePair<Collider, Collider>>();

		static List<Collider> Active() { return Engine.All<Collider>().FindAll(c => c.enabled); }

		// The nearest collider that the ray meets, skipping any that holds the ray's origin.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit();
			Vector3 d = direction.normalized;
			float nearest = float.MaxValue;
			foreach (Collider c in Active())
			{
				Vector3 oc = origin - c.transform.position;
				float b = Vector3.Dot(oc, d), cc = oc.sqrMagnitude - c.radius * c.radius, disc = b * b - cc;
				if (cc <= 0f || disc < 0f)
					continue;
				float t = -b - (float)System.Math.Sqrt(disc);
				if (t >= 0f && t < nearest)
				{
					nearest = t;
					hitInfo.collider = c;
					hitInfo.distance = t;
					hitInfo.point = origin + d * t;
					hitInfo.normal = (hitInfo.point - c.transform.position).normalized;
				}
			}
			return hitInfo.collider != null;
		}

		// Two colliders that start to overlap: OnTriggerEnter on both when one is a trigger, else
		// OnCollisionEnter on both.
		internal static void Step()
		{
			// Unlike Unity, neither collider needs a rigidbody, and only the Enter messages are
			// sent; a pair that stays together or parts gets no Stay or Exit message.
			List<Collider> all = Active();
			HashSet<KeyValuePair<Collider, Collider>> now = new HashSet<KeyValuePair<Collider, Collider>>();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++)
				{
					Collider a = all[i], b = all[j];
					if (a.gameObject == b.gameObject || Vector3.Distance(a.transform.position, b.transform.position) >= a.radius + b.radius)
						continue;
					KeyValuePair<Collider, Collider> pair = new KeyValuePair<Collider, Collider>(a, b);
					now.Add(pair);
					if (contacts.Contains(pair))
						continue;
					if (a.isTrigger || b.isTrigger)
					{
						a.gameObject.SendMessage("OnTriggerEnter", b);
						b.gameObject.SendMessage("OnTriggerEnter", a);
					}
					else
					{
						a.gameObject.SendMessage("OnCollisionEnter", new Collision { collider = b });
						b.gameObject.SendMessage("OnCollisionEnter", new Collision { collider = a });
					}
				}
			contacts.Clear();
			contacts.UnionWith(now);
		}
	}

	public enum WrapMode { Default = 0, Once = 1, Loop = 2 }

	public enum PlayMode { StopSameLayer = 0, StopAll = 4 }

	public class AnimationClip : Object
	{
		public float length = 1f;
	}

	public class AnimationState
	{
		public string name;
		public int layer;
		public WrapMode wrapMode;
		public float length, time;
		public bool enabled;

		internal AnimationState Copy() { return (AnimationState)MemberwiseClone(); }
	}

	// A clip plays until it is stopped, replaced on its layer, stopped by PlayMode.StopAll, or, with
	// WrapMode.Once, until its length has passed.
	public class Animation : Behaviour
	{
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

		public void AddClip(AnimationClip clip, string newName)
		{
			states[newName] = new AnimationState { name = newName, length = clip.length };
		}

		public AnimationState this[string name]
		{
			get { AnimationState s; return states.TryGetValue(name, out s) ? s : null; }
		}

		public bool Play(string animation) { return Play(animation, PlayMode.StopSameLayer); }

		public bool Play(string animation, PlayMode mode)
		{
			AnimationState s = this[animation];
			if (s == null)
				return false;
			foreach (AnimationState other in states.Values)
				if (other != s && (mode == PlayMode.StopAll || other.layer == s.layer))
					other.enabled = false;
			if (!s.enabled)
				s.time = 0f;
			s.enabled = true;
			return true;
		}

		/// <summary>
		/// fadeLength is ignored and the clip replaces the others on its layer at once, where Unity
		/// blends over that time.
		/// </summary>
		public bool CrossFade(string animation, float fadeLength) { return Play(animation); }

		public void Stop(string name)
		{
			AnimationState s = this[name];
			if (s != null)
				s.enabled = false;
		}

		public bool IsPlaying(string name)
		{
			AnimationState s = this[name];
			return s != null && s.enabled;
		}

		internal void Advance(float dt)
		{
			foreach (AnimationState s in states.Values)
				if (s.enabled)
				{
					s.time += dt;
					if (s.wrapMode == WrapMode.Once && s.time >= s.length)
						s.enabled = false;
				}
		}

		internal override void OnClone()
		{
			Dictionary<string, AnimationState> copy = new Dictionary<string, AnimationState>();
			foreach (KeyValuePair<string, AnimationState> pair in states)
				copy[pair.Key] = pair.Value.Copy();
			states = copy;
		}
	}

	public class AudioClip : Object { }

	public class AudioListener : Behaviour { }

	// Nothing is mixed: a sound that plays while an enabled listener is in the scene is printed.
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f, pitch = 1f;
		public bool mute;
		bool playing;

		/// <summary>
		/// Stays true until Stop, since no clip ever ends here; Unity's turns false once the clip
		/// has played through.
		/// </summary>
		public bool isPlaying { get { return playing; } }

		public void Play()
		{
			if (!enabled || !gameObject.activeInHierarchy)
				return;
			playing = true;
			Sound(clip);
		}

		public void Stop() { playing = false; }

		public void PlayOneShot(AudioClip clip) { PlayOneShot(clip, 1f); }

		public void PlayOneShot(AudioClip clip, float volumeScale)
		{
			if (enabled && gameObject.activeInHierarchy)
				Sound(clip);
		}

		void Sound(AudioClip played)
		{
			if (!mute && played != null && Engine.All<AudioListener>().Exists(l => l.enabled))
				Engine.Print("sound: " + played.name);
		}
	}

	public class Material : Object { }
	public class Texture : Object { }
	public class Sprite : Object { }

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material[] sharedMaterials = new Material[0];

		public Material material
		{
			// Gives the shared material itself; Unity's getter makes the renderer its own copy on
			// first use.
			get { return sharedMaterials.Length > 0 ? sharedMaterials[0] : null; }
			set { sharedMaterials = new Material[] { value }; }
		}
	}

	public class MeshRenderer : Renderer { }

	public class MeshFilter : Component
	{
		public Mesh mesh;
		public Mesh sharedMesh { get { return mesh; } set { mesh = value; } }
	}

	public class Mesh : Object
	{
		public Vector3[] vertices = new Vector3[0];
		public Vector3[] normals = new Vector3[0];
		public Vector2[] uv = new Vector2[0];
		List<int[]> subMeshes = new List<int[]> { new int[0] };

		public int subMeshCount
		{
			get { return subMeshes.Count; }
			set { while (subMeshes.Count < value) subMeshes.Add(new int[0]); subMeshes.RemoveRange(value, subMeshes.Count - value); }
		}

		public int[] triangles
		{
			get { List<int> all = new List<int>(); subMeshes.ForEach(all.AddRange); return all.ToArray(); }
			set { subMeshes = new List<int[]> { value }; }
		}

		public int[] GetTriangles(int submesh) { return subMeshes[submesh]; }
		public void SetTriangles(int[] triangles, int submesh) { subMeshes[submesh] = triangles; }
	}

	public class GUIStyle { }

	public class GUISkin : Object
	{
		public GUIStyle[] customStyles = new GUIStyle[0];
	}

	public static class GUI
	{
		public static GUISkin skin;

		// True when a touch of this frame falls in the rect (touch y counts from the bottom).
		public static bool Button(Rect position, string text, GUIStyle style)
		{
			foreach (Touch t in Input.touches)
				if (position.Contains(new Vector2(t.position.x, Screen.height - t.position.y)))
					return true;
			return false;
		}

		public static void DrawTexture(Rect position, Texture image) { Engine.drawn.Add(image.name); }
	}
}
