// Stand-in for the Unity engine's rendering, sound and GUI (UnityEngine): nothing is drawn or played;
// the objects keep what the game sets on them, so a host or a test can read it.
using System.Collections.Generic;

namespace UnityEngine {

	public class Texture : Object {
		public int width, height;
	}

	public class Texture2D : Texture {
		public Texture2D() { }

		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
		}
	}

	public class Material : Object {
		public Texture mainTexture;
	}

	public class Renderer : Component {
		public Material material = new Material();
		public bool enabled = true;
		public string sortingLayerName;
	}

	public class SpriteRenderer : Renderer {
		public Sprite sprite;
		public Color color = new Color(1, 1, 1, 1);
	}

	public struct Bounds {
		public Vector3 size;
	}

	public class Sprite : Object {
		public Texture2D texture;
		public Bounds bounds;

		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit)
		{
			return new Sprite { texture = texture, bounds = new Bounds { size = new Vector3(rect.width / pixelsPerUnit, rect.height / pixelsPerUnit, 0) } };
		}
	}

	public class Camera : Behaviour {
		public Color backgroundColor;
		public float orthographicSize = 5f;

		/// <summary>
		/// The camera on the object tagged MainCamera.
		/// </summary>
		public static Camera main {
			get
			{
				GameObject g = GameObject.FindGameObjectWithTag("MainCamera");
				return g == null ? null : g.camera;
			}
		}
	}

	public class GUIText : Behaviour {
		public string text;
	}

	public static class GUI {
		/// <summary>
		/// What each label shows this frame.
		/// </summary>
		public static List<string> labels = new List<string>();

		public static void Label(Rect position, string text)
		{
			labels.Add(text);
		}
	}

	public class ParticleSystem : Component {
		public bool isPlaying;

		public void Play()
		{
			isPlaying = true;
		}
	}

	public class Animator : Behaviour {
		/// <summary>
		/// The last trigger set.
		/// </summary>
		public string trigger;

		public void SetTrigger(string triggerName)
		{
			trigger = triggerName;
		}
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour {
		/// <summary>
		/// There is no sound device: nothing is played.
		/// </summary>
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { }
	}
}
