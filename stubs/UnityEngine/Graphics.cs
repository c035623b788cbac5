// Stand-in for Unity's textures, materials, renderers, GUITexture, GUI, Screen and Resources.
// Nothing is rendered: textures keep their pixels, GUI.DrawTexture records what was drawn.
using System;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace UnityEngine {

	public enum TextureFormat { RGB24 = 3, ARGB32 = 5 }

	public class Texture : Object {
		public int width { get; protected set; }
		public int height { get; protected set; }
	}

	public class Texture2D : Texture {
		private byte[] rgba;

		public Texture2D (int width, int height) {
			this.width = width;
			this.height = height;
		}

		public Texture2D (int width, int height, TextureFormat format, bool mipmap) : this (width, height) {
		}

		private byte[] Pixels { get { return rgba ?? (rgba = new byte[width * height * 4]); } }

		public void SetPixel (int x, int y, Color color) {
			int i = (y * width + x) * 4;
			Pixels[i] = (byte)(color.r * 255f);
			Pixels[i + 1] = (byte)(color.g * 255f);
			Pixels[i + 2] = (byte)(color.b * 255f);
			Pixels[i + 3] = (byte)(color.a * 255f);
		}

		public Color GetPixel (int x, int y) {
			int i = (y * width + x) * 4;
			return new Color (Pixels[i] / 255f, Pixels[i + 1] / 255f, Pixels[i + 2] / 255f, Pixels[i + 3] / 255f);
		}

		public void Apply () {
		}

		/// <summary>
		/// The stand-in screen has nothing drawn on it, so the block read is black. As in Unity, a read
		/// outside the drawing of a frame is refused and leaves the texture as it was.
		/// </summary>
		public void ReadPixels (Rect source, int destX, int destY, bool recalculateMipMaps = true) {
			if (!Engine.Rendering) {
				Engine.Log ("[Engine] ReadPixels outside the drawing of a frame: nothing read");
				return;
			}
			for (int y = 0; y < (int)source.height && destY + y < height; y++) {
				for (int x = 0; x < (int)source.width && destX + x < width; x++) {
					SetPixel (destX + x, destY + y, Color.black);
				}
			}
		}

		/// <summary>An RGBA PNG of the pixels, top row first.</summary>
		public byte[] EncodeToPNG () {
			MemoryStream raw = new MemoryStream ();
			using (ZLibStream z = new ZLibStream (raw, CompressionLevel.Fastest, true)) {
				for (int y = height - 1; y >= 0; y--) {
					z.WriteByte (0);
					z.Write (Pixels, y * width * 4, width * 4);
				}
			}
			MemoryStream png = new MemoryStream ();
			png.Write (new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
			byte[] header = new byte[13];
			BigEndian (header, 0, (uint)width);
			BigEndian (header, 4, (uint)height);
			header[8] = 8;
			header[9] = 6;
			Chunk (png, "IHDR", header);
			Chunk (png, "IDAT", raw.ToArray ());
			Chunk (png, "IEND", new byte[0]);
			return png.ToArray ();
		}

		/// <summary>Reads the size from a PNG's header; other data gives Unity's 8x8 error texture.</summary>
		internal static Texture2D FromPNG (byte[] data, string name) {
			bool isPng = data.Length > 24 && data[1] == 'P' && data[2] == 'N' && data[3] == 'G';
			Texture2D texture = isPng ? new Texture2D (ReadBigEndian (data, 16), ReadBigEndian (data, 20)) : new Texture2D (8, 8);
			texture.name = name;
			return texture;
		}

		static void Chunk (Stream s, string type, byte[] data) {
			byte[] word = new byte[4];
			BigEndian (word, 0, (uint)data.Length);
			s.Write (word);
			byte[] typeBytes = Encoding.ASCII.GetBytes (type);
			s.Write (typeBytes);
			s.Write (data);
			uint crc = 0xFFFFFFFF;
			crc = Crc (crc, typeBytes);
			crc = Crc (crc, data);
			BigEndian (word, 0, ~crc);
			s.Write (word);
		}

		static uint Crc (uint crc, byte[] data) {
			foreach (byte b in data) {
				crc ^= b;
				for (int k = 0; k < 8; k++) {
					crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
				}
			}
			return crc;
		}

		static void BigEndian (byte[] buffer, int at, uint value) {
			buffer[at] = (byte)(value >> 24);
			buffer[at + 1] = (byte)(value >> 16);
			buffer[at + 2] = (byte)(value >> 8);
			buffer[at + 3] = (byte)value;
		}

		static int ReadBigEndian (byte[] data, int at) {
			return (data[at] << 24) | (data[at + 1] << 16) | (data[at + 2] << 8) | data[at + 3];
		}
	}

	public class Material : Object {
		public Texture mainTexture;
		public Vector2 mainTextureOffset;
		public Vector2 mainTextureScale = new Vector2 (1f, 1f);

		public void SetTextureScale (string propertyName, Vector2 scale) {
			if (propertyName == "_MainTex") mainTextureScale = scale;
		}

		public void SetTextureOffset (string propertyName, Vector2 offset) {
			if (propertyName == "_MainTex") mainTextureOffset = offset;
		}
	}

	public class Renderer : Component {
		private Material mat;

		public Material material { get { return mat ?? (mat = new Material ()); } set { mat = value; } }
	}

	public class MeshRenderer : Renderer {
	}

	public class SkinnedMeshRenderer : Renderer {
	}

	/// <summary>
	/// A screen-space image. As the callers' insets assume, its object sits at the screen's centre
	/// (transform.position in viewport units) with a full-screen scale, so the drawn rect is the
	/// screen moved and grown by pixelInset.
	/// </summary>
	public class GUITexture : Behaviour {
		public Texture texture;
		public Rect pixelInset;

		public bool HitTest (Vector3 screenPosition) {
			float left = transform.position.x * Screen.width - Screen.width * 0.5f + pixelInset.x;
			float bottom = transform.position.y * Screen.height - Screen.height * 0.5f + pixelInset.y;
			float right = left + Screen.width + pixelInset.width;
			float top = bottom + Screen.height + pixelInset.height;
			return screenPosition.x >= left && screenPosition.x <= right
				&& screenPosition.y >= bottom && screenPosition.y <= top;
		}
	}

	public static class GUI {
		public static Color color;

		/// <summary>Kept in Engine.Drawn for this frame, with the colour it was drawn in.</summary>
		public static void DrawTexture (Rect position, Texture image) {
			Engine.Drawn.Add (new Engine.Drawing { texture = image, color = color, position = position });
		}
	}

	public static class Screen {
		public static int width { get { return 640; } }
		public static int height { get { return 1136; } }
	}

	/// <summary>Loads from the Resources folder shipped beside the program (src/Resources).</summary>
	public static class Resources {
		public static Object Load (string path) {
			string dir = Path.Combine (AppContext.BaseDirectory, "Resources", Path.GetDirectoryName (path));
			string file = Path.GetFileName (path);
			if (!Directory.Exists (dir)) return null;
			foreach (string found in Directory.GetFiles (dir, file + ".*")) {
				return Texture2D.FromPNG (File.ReadAllBytes (found), file);
			}
			return null;
		}
	}
}
