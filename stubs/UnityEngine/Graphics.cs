// Stand-in for the Unity engine (UnityEngine): Camera, textures, text assets and other plain assets (no rendering).
using System;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float orthographicSize { get; set; } = 1f;
		public RenderTexture targetTexture { get; set; }
		public int pixelWidth => Screen.width;
		public int pixelHeight => Screen.height;

		// Orthographic mapping: the screen centre is the camera position, the height spans 2 * orthographicSize.
		float UnitsPerPixel => 2f * orthographicSize / Screen.height;
		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			float u = UnitsPerPixel;
			return transform.TransformPoint(new Vector3((p.x - Screen.width / 2f) * u, (p.y - Screen.height / 2f) * u, p.z));
		}
		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 l = transform.InverseTransformPoint(p);
			float u = UnitsPerPixel;
			return new Vector3(l.x / u + Screen.width / 2f, l.y / u + Screen.height / 2f, l.z);
		}
		public Ray ScreenPointToRay(Vector3 p) => new Ray(ScreenToWorldPoint(p), transform.forward);
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
		internal Vector3 GetPoint(float d) => origin + direction * d;
	}

	public enum TextureFormat { RGB24 = 3, RGBA32 = 4, ARGB32 = 5 }

	public class Texture : Object
	{
		public virtual int width { get; set; }
		public virtual int height { get; set; }
	}

	public class Texture2D : Texture
	{
		Color[] m_pixels;
		internal Texture2D() : this(2, 2) { }
		public Texture2D(int width, int height) { Resize(width, height); }
		public Texture2D(int width, int height, TextureFormat format, bool mipmap) : this(width, height) { }
		void Resize(int w, int h) { width = w; height = h; m_pixels = new Color[w * h]; }
		/// <summary>
		/// Coordinates outside the texture are ignored here, whereas Unity clamps or repeats them
		/// according to the texture's wrap mode.
		/// </summary>
		public void SetPixel(int x, int y, Color c) { if (x >= 0 && y >= 0 && x < width && y < height) m_pixels[y * width + x] = c; }
		/// <summary>
		/// Empty because there is no GPU copy to upload to, and SetPixel already changes the pixels
		/// EncodeToPNG writes; Unity's Apply uploads the changes.
		/// </summary>
		public void Apply() { }
		// Nothing is rendered here, so the screen reads as blank pixels.
		public void ReadPixels(Rect source, int destX, int destY) { }

		// No image decoder: a PNG gives its size (from its header), the pixels stay blank.
		public bool LoadImage(byte[] data)
		{
			if (data == null || data.Length < 24) return false;
			if (data[1] == 'P' && data[2] == 'N' && data[3] == 'G')
				Resize(BigEndian(data, 16), BigEndian(data, 20));
			// Any data of 24 bytes or more gives true here, PNG or not, while Unity's LoadImage
			// gives false for data it cannot decode.
			return true;
		}
		static int BigEndian(byte[] b, int i) => b[i] << 24 | b[i + 1] << 16 | b[i + 2] << 8 | b[i + 3];

		// A real PNG (RGBA, 8 bits) of the pixels, top row first.
		public byte[] EncodeToPNG()
		{
			var raw = new MemoryStream();
			using (var z = new ZLibStream(raw, CompressionLevel.Optimal, true))
				for (int y = height - 1; y >= 0; y--)
				{
					z.WriteByte(0);
					for (int x = 0; x < width; x++)
					{
						Color32 c = m_pixels[y * width + x];
						z.Write(new[] { c.r, c.g, c.b, c.a });
					}
				}
			var png = new MemoryStream();
			png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
			var ihdr = new byte[13];
			Put(ihdr, 0, width); Put(ihdr, 4, height);
			ihdr[8] = 8; ihdr[9] = 6;
			Chunk(png, "IHDR", ihdr);
			Chunk(png, "IDAT", raw.ToArray());
			Chunk(png, "IEND", new byte[0]);
			return png.ToArray();
		}
		static void Put(byte[] b, int i, int v) { b[i] = (byte)(v >> 24); b[i + 1] = (byte)(v >> 16); b[i + 2] = (byte)(v >> 8); b[i + 3] = (byte)v; }
		static void Chunk(Stream s, string type, byte[] data)
		{
			var head = new byte[8];
			Put(head, 0, data.Length);
			Encoding.ASCII.GetBytes(type, 0, 4, head, 4);
			s.Write(head);
			s.Write(data);
			uint crc = 0xFFFFFFFF;
			for (int i = 4; i < 8 + data.Length; i++)
			{
				crc ^= i < 8 ? head[i] : data[i - 8];
				for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
			}
			var tail = new byte[4];
			Put(tail, 0, (int)~crc);
			s.Write(tail);
		}
	}

	public class RenderTexture : Texture
	{
		public RenderTexture(int width, int height, int depth) { this.width = width; this.height = height; }
		public static RenderTexture active { get; set; }
	}

	public class TextAsset : Object
	{
		internal TextAsset() : this("") { }
		internal TextAsset(string text) { this.text = text; }
		public string text { get; }
	}

	public class Material : Object
	{
		public int renderQueue { get; set; } = 3000;
	}

	public class Mesh : Object
	{
		public Vector3[] vertices { get; set; } = new Vector3[0];
		public Vector2[] uv { get; set; } = new Vector2[0];
		public Color[] colors { get; set; } = new Color[0];
		public int[] triangles { get; set; } = new int[0];
		public void RecalculateNormals() { }
	}

	public class Renderer : Component
	{
		public Material material { get; set; } = new Material();
	}
}
