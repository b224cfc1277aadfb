// Stand-in for the Unity engine (UnityEngine) textures and renderer: Texture2D with real pixels, RenderTexture, Graphics.Blit, ScreenCapture, WWW, WebCamTexture, Sprite, Material; not Unity's code, written from the scripts' calls.
using System;
using System.IO;
using StbImageSharp;
using StbImageWriteSharp;

namespace UnityEngine
{
    public enum TextureFormat { ARGB32 = 5, RGB24 = 3, PVRTC_RGBA2 = 31 }
    public enum FilterMode { Point, Bilinear }

    // Pixels in rows from the bottom (Unity's origin at the bottom left); a texture without pixels reads as opaque mid-grey.
    public class Texture : Object
    {
        internal static readonly Color Siva = new Color(128 / 255f, 128 / 255f, 128 / 255f, 1f);
        internal Color[] pikseli;
        internal int s, v;
        internal Texture() { }
        internal Texture(int sirina, int visina) { Velicina(sirina, visina); }
        internal void Velicina(int sirina, int visina) { s = Math.Max(1, sirina); v = Math.Max(1, visina); pikseli = new Color[s * v]; }
        public int width => s;
        public int height => v;
        public FilterMode filterMode { get; set; } = FilterMode.Bilinear;
        internal Color Piksel(int x, int y) => pikseli == null ? Siva : pikseli[Math.Clamp(y, 0, v - 1) * s + Math.Clamp(x, 0, s - 1)];
    }

    public sealed class Texture2D : Texture
    {
        public Texture2D(int width, int height) : base(width, height) { }
        /// <summary>
        /// Format and mipChain are ignored in this stub, and every texture keeps float RGBA pixels;
        /// Unity stores the requested format and mip levels.
        /// </summary>
        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain) : base(width, height) { }

        public Color GetPixel(int x, int y) => Piksel(x, y);
        public Color[] GetPixels(int x, int y, int blockWidth, int blockHeight)
        {
            var r = new Color[blockWidth * blockHeight];
            for (int j = 0; j < blockHeight; j++)
                for (int i = 0; i < blockWidth; i++) r[j * blockWidth + i] = Piksel(x + i, y + j);
            return r;
        }
        public void SetPixel(int x, int y, Color color) { if (x >= 0 && y >= 0 && x < s && y < v) pikseli[y * s + x] = color; }
        public void SetPixels(Color[] colors) => Array.Copy(colors, pikseli, Math.Min(colors.Length, pikseli.Length));
        /// <summary>
        /// Empty in this stub. In Unity, Apply uploads the changed pixels to the GPU, and texture
        /// changes are not shown until then.
        /// </summary>
        public void Apply() { }

        public void ReadPixels(Rect source, int destX, int destY)
        {
            // With no active RenderTexture this stub reads mid-grey, while Unity then reads from
            // the screen.
            Texture izvor = RenderTexture.active ?? new Texture();
            for (int j = 0; j < (int)source.height; j++)
                for (int i = 0; i < (int)source.width; i++)
                    SetPixel(destX + i, destY + j, izvor.Piksel((int)source.x + i, (int)source.y + j));
        }

        public bool LoadImage(byte[] data)
        {
            ImageResult slika;
            try { slika = ImageResult.FromMemory(data, StbImageSharp.ColorComponents.RedGreenBlueAlpha); }
            catch (Exception) { return false; }
            if (slika == null) return false;
            Velicina(slika.Width, slika.Height);
            for (int y = 0; y < v; y++)
                for (int x = 0; x < s; x++)
                {
                    int i = ((v - 1 - y) * s + x) * 4;
                    pikseli[y * s + x] = new Color(slika.Data[i] / 255f, slika.Data[i + 1] / 255f, slika.Data[i + 2] / 255f, slika.Data[i + 3] / 255f);
                }
            return true;
        }

        public byte[] EncodeToPNG()
        {
            var b = new byte[s * v * 4];
            for (int y = 0; y < v; y++)
                for (int x = 0; x < s; x++)
                {
                    var c = pikseli[y * s + x];
                    int i = ((v - 1 - y) * s + x) * 4;
                    b[i] = Bajt(c.r); b[i + 1] = Bajt(c.g); b[i + 2] = Bajt(c.b); b[i + 3] = Bajt(c.a);
                }
            return Png(b, s, v);
        }
        static byte Bajt(float f) => (byte)Math.Round(Mathf.Clamp01(f) * 255f);

        internal static byte[] Png(byte[] rgba, int w, int h)
        {
            using var m = new MemoryStream();
            new ImageWriter().WritePng(rgba, w, h, StbImageWriteSharp.ColorComponents.RedGreenBlueAlpha, m);
            return m.ToArray();
        }
    }

    public sealed class RenderTexture : Texture
    {
        public static RenderTexture active { get; set; }
        public RenderTexture(int width, int height, int depth) : base(width, height) { }
        public static RenderTexture GetTemporary(int width, int height) => new RenderTexture(width, height, 0);
        // The stand-in keeps no pool: nothing to give back.
        public static void ReleaseTemporary(RenderTexture temp) { }
    }

    public static class Graphics
    {
        // Nearest-pixel scaling of src into dst.
        public static void Blit(Texture source, RenderTexture dest)
        {
            for (int y = 0; y < dest.v; y++)
                for (int x = 0; x < dest.s; x++)
                    dest.pikseli[y * dest.s + x] = source.Piksel(x * source.width / dest.s, y * source.height / dest.v);
        }
    }

    // Renderer stand-in: at the end of the frame, a plain PNG of the screen's size times superSize in one mid-grey.
    public static class ScreenCapture
    {
        public static void CaptureScreenshot(string filename, int superSize)
        {
            string koren = Application.persistentDataPath;
            string putanja = filename.StartsWith(koren, StringComparison.Ordinal) ? filename : koren + "/" + filename.TrimStart('/');
            int w = Screen.width * Math.Max(1, superSize), h = Screen.height * Math.Max(1, superSize);
            Domacin.krajFrejma.Add(() =>
            {
                var b = new byte[w * h * 4];
                for (int i = 0; i < b.Length; i += 4) { b[i] = b[i + 1] = b[i + 2] = 128; b[i + 3] = 255; }
                var dir = Path.GetDirectoryName(putanja);
                // as Unity: a capture that can't be written is logged, the frame goes on
                try
                {
                    if (!string.IsNullOrEmpty(dir)) Directory.CreateDirectory(dir);
                    File.WriteAllBytes(putanja, Texture2D.Png(b, w, h));
                }
                catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
                {
                    Debug.LogError("Screenshot failed: " + e.Message);
                    return;
                }
                Domacin.Ispis("Screenshot: " + putanja);
            });
        }
    }

    public sealed class WWW
    {
        public byte[] bytes { get; }
        public bool isDone => true;
        public WWW(string url)
        {
            if (!url.StartsWith("file://")) return;
            try { bytes = File.ReadAllBytes(url.Substring(7)); }
            catch (Exception) { }
        }
        public void LoadImageIntoTexture(Texture2D texture) { if (bytes != null) texture.LoadImage(bytes); }
    }

    public struct WebCamDevice
    {
        public string name { get; set; }
        public bool isFrontFacing { get; set; }
    }

    // Camera device stand-in: no real camera; a fixed 1280x720 size once it plays.
    public sealed class WebCamTexture : Texture
    {
        public static WebCamDevice[] devices { get; set; } = PodrazumevaniUredjaji();
        internal static WebCamDevice[] PodrazumevaniUredjaji() => new[]
        {
            new WebCamDevice { name = "Kamera 0", isFrontFacing = false },
            new WebCamDevice { name = "Kamera 1", isFrontFacing = true },
        };

        bool pustana;
        public string deviceName { get; set; } = "";
        public WebCamTexture() { s = v = 16; }
        public WebCamTexture(string deviceName) : this() { this.deviceName = deviceName; }
        public WebCamTexture(string deviceName, int requestedWidth, int requestedHeight) : this(deviceName) { }
        public bool isPlaying => pustana;
        /// <summary>
        /// Always 0 in this stub, while Unity reports the rotation of the camera image.
        /// </summary>
        public int videoRotationAngle => 0;
        public void Play() { pustana = true; s = 1280; v = 720; }
        public void Stop() => pustana = false;
    }

    public sealed class Sprite : Object
    {
        public Texture2D texture { get; private set; }
        /// <summary>
        /// This stub ignores rect and pivot, while Unity's sprite uses them for its area and pivot.
        /// </summary>
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => new Sprite { texture = texture };
    }

    public class Material : Object
    {
        public Texture mainTexture { get; set; }
        public Material() { }
    }
}
