// Stand-in for Unity's textures and sprites: pixels are really kept (bottom row first, as in Unity);
// PNG/JPG go through StbImageSharp / StbImageWriteSharp. Nothing renders, so a RenderTexture stays blank.
using System;
using System.IO;
using StbImageSharp;
using StbImageWriteSharp;

namespace UnityEngine {
	public enum TextureFormat { RGB24 = 3, RGBA32 = 4, ARGB32 = 5 }

	public class Texture : Object {
		public virtual int width { get; set; }
		public virtual int height { get; set; }
		internal Color[] pikseli = new Color[0];

		internal Color Piksel(int x, int y) {
			return x >= 0 && y >= 0 && x < width && y < height ? pikseli[y * width + x] : default;
		}
	}

	public class RenderTexture : Texture {
		public static RenderTexture active;

		static RenderTexture() { EngineHost.Resetting += () => active = null; }

		public RenderTexture(int width, int height, int depth) { this.width = width; this.height = height; pikseli = new Color[width * height]; }
	}

	public class Texture2D : Texture {
		public TextureFormat format { get; private set; }

		public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true) {}
		/// <summary>
		/// mipChain is ignored here: only one level of pixels is kept, while Unity builds mip
		/// levels when it is true.
		/// </summary>
		public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain) {
			this.width = width; this.height = height; format = textureFormat;
			pikseli = new Color[width * height];
		}

		void Postavi(int x, int y, Color c) {
			if (x < 0 || y < 0 || x >= width || y >= height) return;
			if (format == TextureFormat.RGB24) c.a = 1f;
			// The colour is kept as given, not rounded to the 8-bit channels that an RGBA32
			// texture in Unity holds, so GetPixels can return values that Unity would have
			// rounded.
			pikseli[y * width + x] = c;
		}

		public Color[] GetPixels() { return (Color[])pikseli.Clone(); }
		/// <summary>
		/// Pixels of the block that fall outside the texture come back as default (transparent
		/// black) in this stub, where Unity reports an out-of-bounds error instead.
		/// </summary>
		public Color[] GetPixels(int x, int y, int blockWidth, int blockHeight) {
			Color[] blok = new Color[blockWidth * blockHeight];
			for (int j = 0; j < blockHeight; j++)
				for (int i = 0; i < blockWidth; i++) blok[j * blockWidth + i] = Piksel(x + i, y + j);
			return blok;
		}
		public void SetPixels(Color[] colors) { SetPixels(0, 0, width, height, colors); }
		public void SetPixels(int x, int y, int blockWidth, int blockHeight, Color[] colors) {
			for (int j = 0; j < blockHeight; j++)
				for (int i = 0; i < blockWidth; i++) Postavi(x + i, y + j, colors[j * blockWidth + i]);
		}
		/// <summary>
		/// Empty in this stub, while Unity uploads the changed pixels to the GPU; GetPixels and the
		/// encoders here read the kept array directly, so their results never depend on calling it.
		/// </summary>
		public void Apply() {}

		// Reads from RenderTexture.active; without one, from the screen, where nothing is drawn.
		public void ReadPixels(Rect source, int destX, int destY) {
			RenderTexture izvor = RenderTexture.active;
			for (int j = 0; j < (int)source.height; j++)
				for (int i = 0; i < (int)source.width; i++)
					Postavi(destX + i, destY + j, izvor == null ? default : izvor.Piksel((int)source.x + i, (int)source.y + j));
		}

		// Rows top first and 8-bit channels, as image files hold them.
		byte[] Bajtovi() {
			byte[] b = new byte[width * height * 4];
			for (int y = 0; y < height; y++)
				for (int x = 0; x < width; x++) {
					Color32 c = pikseli[y * width + x];
					int k = ((height - 1 - y) * width + x) * 4;
					b[k] = c.r; b[k + 1] = c.g; b[k + 2] = c.b; b[k + 3] = c.a;
				}
			return b;
		}

		public byte[] EncodeToPNG() {
			MemoryStream ms = new MemoryStream();
			new ImageWriter().WritePng(Bajtovi(), width, height, StbImageWriteSharp.ColorComponents.RedGreenBlueAlpha, ms);
			return ms.ToArray();
		}

		public byte[] EncodeToJPG() { return EncodeToJPG(75); }
		public byte[] EncodeToJPG(int quality) {
			MemoryStream ms = new MemoryStream();
			new ImageWriter().WriteJpg(Bajtovi(), width, height, StbImageWriteSharp.ColorComponents.RedGreenBlueAlpha, ms, quality);
			return ms.ToArray();
		}

		// Takes the image's own size; false (texture unchanged) when the bytes are no image.
		public bool LoadImage(byte[] data) {
			ImageResult slika;
			try { slika = ImageResult.FromMemory(data, StbImageSharp.ColorComponents.RedGreenBlueAlpha); }
			catch (Exception) { return false; }
			width = slika.Width; height = slika.Height; format = TextureFormat.RGBA32;
			pikseli = new Color[width * height];
			for (int y = 0; y < height; y++)
				for (int x = 0; x < width; x++) {
					int k = ((height - 1 - y) * width + x) * 4;
					pikseli[y * width + x] = new Color32(slika.Data[k], slika.Data[k + 1], slika.Data[k + 2], slika.Data[k + 3]);
				}
			return true;
		}
	}

	// A sprite cut from a texture: a quad (two triangles) around its pivot, 100 pixels to a unit.
	public class Sprite : Object {
		public Texture2D texture { get; private set; }
		public Rect rect { get; private set; }
		public Vector2 pivot { get; private set; }
		public float pixelsPerUnit { get; private set; }
		public Vector2[] vertices { get; private set; }
		public Vector2[] uv { get; private set; }
		public ushort[] triangles { get; private set; }
		public Bounds bounds { get; private set; }

		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) { return Create(texture, rect, pivot, 100f); }
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit) {
			float w = rect.width / pixelsPerUnit, h = rect.height / pixelsPerUnit;
			float x0 = -pivot.x * w, y0 = -pivot.y * h;
			float u0 = rect.x / texture.width, v0 = rect.y / texture.height, u1 = (rect.x + rect.width) / texture.width, v1 = (rect.y + rect.height) / texture.height;
			return new Sprite {
				texture = texture, rect = rect, pivot = new Vector2(pivot.x * rect.width, pivot.y * rect.height), pixelsPerUnit = pixelsPerUnit,
				vertices = new[] { new Vector2(x0, y0 + h), new Vector2(x0 + w, y0 + h), new Vector2(x0, y0), new Vector2(x0 + w, y0) },
				uv = new[] { new Vector2(u0, v1), new Vector2(u1, v1), new Vector2(u0, v0), new Vector2(u1, v0) },
				triangles = new ushort[] { 0, 1, 2, 2, 1, 3 },
				bounds = new Bounds(new Vector3(x0 + w / 2f, y0 + h / 2f, 0f), new Vector3(w, h, 0f))
			};
		}
	}
}
