// Stand-in for the Unity engine's scene components and assets: Camera, renderers, text, sound, Animator, Texture2D, WWW (nothing is drawn or heard).
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float orthographicSize = 3.2f;
		public Color backgroundColor;
		/// <summary>
		/// Unlike Unity's, this does not require the camera it finds to be enabled.
		/// </summary>
		public static Camera main => GameObject.FindWithTag("MainCamera")?.GetComponent<Camera>();

		float HalfWidth => orthographicSize * Screen.width / Screen.height;
		/// <summary>
		/// Treats the camera as orthographic and unrotated, while Unity applies its full
		/// projection. With size 3.2 on 960 × 640, the half width is 4.8, so a point 4.8 right of
		/// the camera gets x 1.
		/// </summary>
		public Vector3 WorldToViewportPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3((p.x - c.x) / (2 * HalfWidth) + 0.5f, (p.y - c.y) / (2 * orthographicSize) + 0.5f, p.z - c.z);
		}
		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 v = WorldToViewportPoint(p);
			return new Vector3(v.x * Screen.width, v.y * Screen.height, v.z);
		}
		public Vector3 ScreenToWorldPoint(Vector3 s)
		{
			Vector3 c = transform.position;
			return new Vector3(c.x + (s.x / Screen.width - 0.5f) * 2 * HalfWidth, c.y + (s.y / Screen.height - 0.5f) * 2 * orthographicSize, c.z + s.z);
		}
		public Ray ScreenPointToRay(Vector3 s) => new Ray(ScreenToWorldPoint(new Vector3(s.x, s.y, 0)), Vector3.forward);
	}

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

	// A blank placeholder: missing art has a 1 x 1 unit box unless a scene sets another.
	public class Sprite : Object
	{
		public Bounds bounds { get; set; } = new Bounds(Vector3.zero, new Vector3(1, 1, 0));
	}

	public class TextMesh : Component
	{
		public string text = "";
		public Color color = Color.white;
	}

	public class GUIText : Behaviour
	{
		public string text = "";
		public Color color = Color.white;
		public int fontSize;
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<string, int> ints = new Dictionary<string, int>();
		public void SetInteger(string name, int value) => ints[name] = value;
		public int GetInteger(string name) => ints.TryGetValue(name, out var v) ? v : 0;
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public bool isPlaying { get; private set; }
		public void Play() => isPlaying = true;
		public void Pause() => isPlaying = false;
		// Kept as EngineHost.LastClipPlayed.
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) => EngineHost.LastClipPlayed = clip;
	}

	public enum TextureFormat { ARGB32 = 5, RGB24 = 3, RGBA32 = 4 }

	// Blank pixels: nothing is drawn, so a read of the screen gives black.
	public class Texture2D : Object
	{
		public int width { get; internal set; }
		public int height { get; internal set; }
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
		public Texture2D(int width, int height, TextureFormat format, bool mipmap) : this(width, height) { }
		public void ReadPixels(Rect source, int destX, int destY) { }
		public void Apply() { }

		/// <summary>
		/// Always gives an 8-bit RGB PNG of black pixels at the texture's size, whatever its
		/// format, while Unity encodes the stored pixels.
		/// </summary>
		public byte[] EncodeToPNG()
		{
			var raw = new MemoryStream();
			using (var z = new ZLibStream(raw, CompressionLevel.Optimal, true))
				for (int y = 0; y < height; y++) z.Write(new byte[1 + width * 3]);
			var png = new MemoryStream();
			png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
			Chunk(png, "IHDR", Be(width).Concat(Be(height)).Concat(new byte[] { 8, 2, 0, 0, 0 }).ToArray());
			Chunk(png, "IDAT", raw.ToArray());
			Chunk(png, "IEND", new byte[0]);
			return png.ToArray();
		}
		static byte[] Be(int v) => new[] { (byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v };
		static void Chunk(Stream s, string type, byte[] data)
		{
			byte[] body = type.Select(ch => (byte)ch).Concat(data).ToArray();
			uint crc = 0xFFFFFFFF;
			foreach (byte b in body)
			{
				crc ^= b;
				for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xEDB88320 : crc >> 1;
			}
			s.Write(Be(data.Length));
			s.Write(body);
			s.Write(Be((int)~crc));
		}
	}

	// No network: a request is done at once with an empty answer and a blank texture.
	public class WWW
	{
		public string url { get; }
		public WWW(string url) { this.url = url; }
		public Texture2D texture => new Texture2D(1, 1);
		// The downloaded picture (blank here) replaces the texture's contents and size.
		public void LoadImageIntoTexture(Texture2D tex) { tex.width = texture.width; tex.height = texture.height; }
	}

	public class WWWForm
	{
		public readonly Dictionary<string, object> fields = new Dictionary<string, object>();
		public void AddField(string name, string value) => fields[name] = value;
		/// <summary>
		/// fileName and mimeType are ignored here, while Unity's form sends them with the upload.
		/// </summary>
		public void AddBinaryData(string name, byte[] contents, string fileName = null, string mimeType = null) => fields[name] = contents;
	}
}
