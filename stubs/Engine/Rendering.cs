// Stand-in for UnityEngine's rendering, animation, audio, 2D colliders and UI: no renderer, state only.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
	public enum TextureFormat { RGB24, RGBA32, ARGB32 }

	public class Texture2D : Object
	{
		public int width { get; private set; }
		public int height { get; private set; }
		byte[] pixels;
		public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, false) { }
		public Texture2D(int width, int height, TextureFormat format, bool mipmap)
		{
			this.width = width;
			this.height = height;
			// Each pixel is kept as three bytes whatever the format, and the mipmap flag is
			// ignored, unlike Unity, which stores pixels in the given format and builds mipmaps on
			// request.
			pixels = new byte[width * height * 3];
		}
		/// <summary>
		/// Reads the screen: with no renderer the frame is blank. As in Unity, the screen can be read
		/// only where the frame is drawn (after WaitForEndOfFrame); elsewhere Unity logs this error.
		/// </summary>
		public void ReadPixels(Rect source, int destX, int destY)
		{
			if (!Engine.frameDrawn)
				Debug.Log("ReadPixels was called to read pixels from system frame buffer, while not inside drawing frame.");
			// The source rectangle and destination are ignored and every pixel is zeroed, whereas
			// Unity copies that screen region into the texture at destX, destY.
			Array.Clear(pixels, 0, pixels.Length);
		}
		public void Apply() { }

		/// <summary>A valid RGB PNG of the texture's pixels.</summary>
		public byte[] EncodeToPNG()
		{
			MemoryStream raw = new MemoryStream();
			using (ZLibStream z = new ZLibStream(raw, CompressionLevel.Fastest, true))
			{
				for (int y = 0; y < height; y++)
				{
					z.WriteByte(0);
					z.Write(pixels, y * width * 3, width * 3);
				}
			}
			MemoryStream png = new MemoryStream();
			png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
			byte[] ihdr = new byte[13];
			BigEndian(ihdr, 0, (uint)width);
			BigEndian(ihdr, 4, (uint)height);
			// The image is always written as 8-bit RGB with no alpha channel, even for an RGBA32
			// or ARGB32 texture, whose PNG in Unity keeps alpha.
			ihdr[8] = 8; ihdr[9] = 2;
			Chunk(png, "IHDR", ihdr);
			Chunk(png, "IDAT", raw.ToArray());
			Chunk(png, "IEND", new byte[0]);
			return png.ToArray();
		}

		static void BigEndian(byte[] b, int at, uint v) { b[at] = (byte)(v >> 24); b[at + 1] = (byte)(v >> 16); b[at + 2] = (byte)(v >> 8); b[at + 3] = (byte)v; }

		static void Chunk(Stream s, string type, byte[] data)
		{
			byte[] head = new byte[8];
			BigEndian(head, 0, (uint)data.Length);
			for (int i = 0; i < 4; i++) head[4 + i] = (byte)type[i];
			s.Write(head, 0, 8);
			s.Write(data, 0, data.Length);
			uint crc = 0xffffffff;
			for (int i = 4; i < 8 + data.Length; i++)
			{
				crc ^= i < 8 ? head[i] : data[i - 8];
				for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? 0xedb88320 ^ (crc >> 1) : crc >> 1;
			}
			byte[] c = new byte[4];
			BigEndian(c, 0, ~crc);
			s.Write(c, 0, 4);
		}
	}

	public class Sprite : Object
	{
		public Texture2D texture;
		public Rect rect;
		public Vector2 pivot;
		public float pixelsPerUnit = 100f;
		/// <summary>A blank placeholder sprite of the given size in world units.</summary>
		public Sprite(string name, float width = 1f, float height = 1f)
		{
			this.name = name;
			rect = new Rect(0, 0, width * pixelsPerUnit, height * pixelsPerUnit);
			texture = new Texture2D((int)rect.width, (int)rect.height) { name = name };
		}
		Sprite() { }
		/// <summary>
		/// The box is centred on the origin whatever the pivot, while Unity's sprite bounds shift
		/// with the pivot.
		/// </summary>
		public Bounds bounds { get { return new Bounds(Vector3.zero, new Vector3(rect.width / pixelsPerUnit, rect.height / pixelsPerUnit, 0)); } }
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
		{
			return new Sprite { texture = texture, rect = rect, pivot = pivot, name = texture.name };
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }

		/// <summary>The world box around a w by h rectangle turned by a rotation.</summary>
		internal static Vector3 Turned(Quaternion q, float w, float h)
		{
			Vector3 a = q * new Vector3(w, 0, 0), b = q * new Vector3(0, h, 0);
			return new Vector3(Math.Abs(a.x) + Math.Abs(b.x), Math.Abs(a.y) + Math.Abs(b.y), 0);
		}
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
		public override Bounds bounds
		{
			get
			{
				Vector3 size = sprite == null ? Vector3.zero : Vector3.Scale(sprite.bounds.size, transform.lossyScale);
				return new Bounds(transform.position, Turned(transform.rotation, size.x, size.y));
			}
		}
	}

	public class LineRenderer : Renderer
	{
		public List<Vector3> positions = new List<Vector3>();
		public int positionCount { get { return positions.Count; } set { while (positions.Count < value) positions.Add(Vector3.zero); if (positions.Count > value) positions.RemoveRange(value, positions.Count - value); } }
		/// <summary>
		/// An index past the end grows the line to index + 1, padding it with zero points, where
		/// Unity reports the index as out of bounds and sets nothing.
		/// </summary>
		public void SetPosition(int index, Vector3 position) { if (index >= positionCount) positionCount = index + 1; positions[index] = position; }
	}

	public class Collider2D : Behaviour
	{
		public Vector2 offset;
		public virtual Vector2 Size() { SpriteRenderer sr = GetComponent<SpriteRenderer>(); return sr == null || sr.sprite == null ? Vector2.one : (Vector2)sr.sprite.bounds.size; }
		public Bounds bounds
		{
			get
			{
				Vector3 s = transform.lossyScale;
				Vector2 size = Size();
				Vector3 center = transform.position + transform.rotation * new Vector3(offset.x * s.x, offset.y * s.y, 0);
				return new Bounds(center, Renderer.Turned(transform.rotation, size.x * s.x, size.y * s.y));
			}
		}
	}
	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = Vector2.one;
		public override Vector2 Size() { return size; }
	}
	public class PolygonCollider2D : Collider2D { }

	public struct AnimatorStateInfo
	{
		public float normalizedTime { get; internal set; }
		public float length { get; internal set; }
	}

	/// <summary>Plays named states; a state's length is one second unless the layout sets it.</summary>
	public class Animator : Behaviour
	{
		public string state;
		public float speed = 1f;
		public Dictionary<string, float> lengths = new Dictionary<string, float>();
		float startTime;

		public void Play(string stateName) { Play(stateName, -1, float.NegativeInfinity); }
		public void Play(string stateName, int layer, float normalizedTime)
		{
			if (stateName == state && float.IsNegativeInfinity(normalizedTime)) return;
			state = stateName;
			float t = float.IsNegativeInfinity(normalizedTime) ? 0 : normalizedTime;
			startTime = Time.time - t * Length(stateName) / Math.Max(0.0001f, speed);
		}
		float Length(string s) { float l; return s != null && lengths.TryGetValue(s, out l) ? l : 1f; }
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layer)
		{
			float len = Length(state);
			return new AnimatorStateInfo { length = len, normalizedTime = (Time.time - startTime) * speed / len };
		}
	}

	public class AudioClip : Object
	{
		public float length;
		/// <summary>A silent placeholder clip.</summary>
		public AudioClip(string name, float length = 1f) { this.name = name; this.length = length; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public bool loop, mute;
		float playingUntil = -1f;
		/// <summary>
		/// This is timed in scaled Time.time, so at a timeScale below one a clip seems to play
		/// longer, while Unity plays audio in real time whatever the timeScale.
		/// </summary>
		public bool isPlaying { get { return playingUntil >= 0 && (loop || Time.time < playingUntil); } }
		public void Play() { if (clip != null) playingUntil = Time.time + clip.length; }
		public void PlayOneShot(AudioClip c) { PlayOneShot(c, 1f); }
		public void PlayOneShot(AudioClip c, float volumeScale) { if (c != null) playingUntil = Math.Max(playingUntil, Time.time + c.length); }
		public void Stop() { playingUntil = -1f; }
	}

	public static class AudioListener
	{
		public static float volume = 1f;
	}

	public class CanvasGroup : Component
	{
		public float alpha = 1f;
	}

	public class Camera : Behaviour { }
}

namespace UnityEngine.UI
{
	public class Graphic : Behaviour { public Color color = Color.white; }
	public class Text : Graphic { public string text = ""; public int fontSize = 14; }
}
