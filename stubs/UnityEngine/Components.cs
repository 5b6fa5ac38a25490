// Stand-in for Unity's built-in components and assets. Nothing is rendered or heard: what would be
// shown or played is kept or reported to the host.
using System;
using System.Collections.Generic;
using System.IO;
using StbImageWriteSharp;

namespace UnityEngine
{
	/// <summary>A blank placeholder sprite with a name and a size in world units.</summary>
	public class Sprite : Object
	{
		public Vector2 size = new Vector2(1, 1);
		public Sprite(string name, float width = 1, float height = 1) { this.name = name; size = new Vector2(width, height); }
	}

	public class AudioClip : Object
	{
		public AudioClip(string name) { this.name = name; }
	}

	public class Material : Object
	{
		public Color color = Color.white;
		public Material(string name) { this.name = name; }
		public Material(Material source) { name = source.name; color = source.color; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public string sortingLayerName = "Default";
		public int sortingOrder;
		public Material material;
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
		internal static readonly List<string> Layers = new List<string> { "Default", "middleBg", "UpBg", "DragLayers" };
		internal static int Layer(SpriteRenderer r) => r is null ? 0 : Math.Max(0, Layers.IndexOf(r.sortingLayerName));
		internal Vector2 Size => sprite?.size ?? new Vector2(1, 1);

		/// <summary>
		/// Unlike Unity, these bounds are centred on the transform position and ignore rotation and
		/// the sprite's pivot. Only the sprite size times the lossy scale sets the extent.
		/// </summary>
		public Bounds bounds
		{
			get
			{
				Vector3 s = transform.lossyScale;
				return new Bounds(transform.position, new Vector3(Math.Abs(Size.x * s.x), Math.Abs(Size.y * s.y), 0));
			}
		}
	}

	public class LineRenderer : Renderer
	{
		public Color startColor = Color.white, endColor = Color.white;
		public float startWidth = 1, endWidth = 1;
		public readonly Vector3[] positions = new Vector3[2];
		public void SetColors(Color start, Color end) { startColor = start; endColor = end; }
		public void SetWidth(float start, float end) { startWidth = start; endWidth = end; }
		public void SetPosition(int index, Vector3 position) => positions[index] = position;
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
		public List<(string boolName, string method, float seconds)> clipEvents = new List<(string, string, float)>();

		/// <summary>A clip event: while boolName stays set, the method is sent to the object when the clip ends.</summary>
		public void AddClipEvent(string boolName, string method, float seconds) => clipEvents.Add((boolName, method, seconds));

		public bool GetBool(string name) => bools.TryGetValue(name, out bool v) && v;

		/// <summary>
		/// No state machine runs in this stub, unlike Unity's Animator. Only a change from false to
		/// true schedules the clip events registered for that bool. Each fires after its seconds if
		/// the bool is still set and the object is active.
		/// </summary>
		public void SetBool(string name, bool value)
		{
			bool was = GetBool(name);
			bools[name] = value;
			if (was || !value) return;
			foreach (var e in clipEvents)
				if (e.boolName == name)
					Host.AddTimer(this, e.seconds, () => { if (GetBool(name) && go.activeInHierarchy) Host.SendMessage(go, e.method); });
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool isPlaying { get; private set; }
		string Name => clip ? clip.name : name;

		public void Play()
		{
			isPlaying = true;
			Host.Report("music played: " + Name);
		}

		public void Stop()
		{
			isPlaying = false;
			Host.Report("music stopped: " + Name);
		}

		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) => Host.Report("sound: " + (clip ? clip.name : "(none)"));
	}

	public class ParticleSystem : Component
	{
		public void Play() => Host.Report("particles: " + name);
	}

	public class Rigidbody2D : Component
	{
		public float gravityScale = 1;
	}

	public abstract class Collider2D : Behaviour
	{
		public bool isTrigger;
		protected abstract Vector2 BoxSize { get; }

		Vector2 Extents
		{
			get
			{
				Vector3 s = transform.lossyScale;
				return new Vector2(Math.Abs(BoxSize.x * s.x) / 2, Math.Abs(BoxSize.y * s.y) / 2);
			}
		}

		internal bool Contains(Vector2 p)
		{
			Vector2 c = transform.position, e = Extents;
			return Math.Abs(p.x - c.x) <= e.x && Math.Abs(p.y - c.y) <= e.y;
		}

		internal bool Overlaps(Collider2D other)
		{
			Vector2 a = transform.position, b = other.transform.position, ea = Extents, eb = other.Extents;
			return Math.Abs(a.x - b.x) < ea.x + eb.x && Math.Abs(a.y - b.y) < ea.y + eb.y;
		}

		protected Vector2 SpriteSize => GetComponent<SpriteRenderer>()?.Size ?? new Vector2(1, 1);
	}

	public class BoxCollider2D : Collider2D
	{
		Vector2? boxSize;
		public Vector2 size { get => boxSize ?? SpriteSize; set => boxSize = value; }
		protected override Vector2 BoxSize => size;
	}

	/// <summary>
	/// Unity follows the polygon outline, but this stub tests the sprite's rectangle.
	/// </summary>
	public class PolygonCollider2D : Collider2D
	{
		protected override Vector2 BoxSize => SpriteSize;
	}

	public enum TextureFormat { RGB24, RGBA32 }

	public class Texture2D : Object
	{
		readonly int width, height;
		readonly byte[] pixels;

		public Texture2D(int width, int height, TextureFormat format, bool mipChain)
		{
			this.width = Math.Max(1, width);
			this.height = Math.Max(1, height);
			pixels = new byte[this.width * this.height * 3];
		}

		/// <summary>Copies that part of the screen: nothing is rendered, so the screen is blank (black).</summary>
		public void ReadPixels(Rect source, int destX, int destY)
		{
			for (int y = destY; y < Math.Min(height, destY + (int)source.height); y++)
				Array.Clear(pixels, (y * width + destX) * 3, Math.Max(0, Math.Min(width - destX, (int)source.width)) * 3);
		}

		/// <summary>
		/// Does nothing in this stub, whereas Unity uploads the pixels to the texture.
		/// </summary>
		public void Apply() { }

		public byte[] EncodeToJPG()
		{
			using var stream = new MemoryStream();
			new ImageWriter().WriteJpg(pixels, width, height, ColorComponents.RedGreenBlue, stream, 75);
			return stream.ToArray();
		}
	}

	/// <summary>The Android bridge: there is no Android device here, so every use fails as it would without one.</summary>
	public class AndroidJavaObject : IDisposable
	{
		public AndroidJavaObject(string className, params object[] args) => throw new NotSupportedException("no Android device: " + className);
		protected AndroidJavaObject() => throw new NotSupportedException("no Android device");
		public T GetStatic<T>(string field) => default;
		public T Call<T>(string method, params object[] args) => default;
		public void Call(string method, params object[] args) { }
		public T CallStatic<T>(string method, params object[] args) => default;
		public void CallStatic(string method, params object[] args) { }
		public void Dispose() { }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}
}

namespace UnityEngine.UI
{
	public class Graphic : Behaviour
	{
		public Color color = Color.white;
		public RectTransform rectTransform => (RectTransform)transform;
	}

	public class Image : Graphic
	{
		public Sprite sprite;
	}

	public class Text : Graphic
	{
		public string text = "";
	}
}
