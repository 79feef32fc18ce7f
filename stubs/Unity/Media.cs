// Stand-in for the Unity engine's drawing, sound, UI and events (LineRenderer, SpriteRenderer, Texture2D,
// Sprite, GUI, AudioSource, UnityEngine.UI, UnityEngine.Events): they keep what they are given and write
// what a player would see or hear to the output. The screen read back by ReadPixels is blank.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;

namespace UnityEngine
{
    public class Material : Object { }

    public class LineRenderer : Component
    {
        List<Vector3> points = new List<Vector3>();
        public Material material;
        public bool useWorldSpace = true;
        public float widthMultiplier = 1;
        public int numCapVertices;
        public int positionCount
        {
            get => points.Count;
            set { while (points.Count < value) points.Add(Vector3.zero); points.RemoveRange(value, points.Count - value); }
        }
        /// <summary>Out of range, as in Unity, sets nothing.</summary>
        public void SetPosition(int index, Vector3 position) { if (index < points.Count) points[index] = position; }
        public Vector3 GetPosition(int index) => points[index];
    }

    public class SpriteRenderer : Component
    {
        public Color color = Color.white;
    }

    public class Sprite : Object
    {
        /// <summary>
        /// Unity builds the sprite from the given region of the texture, but this stub ignores
        /// texture, rect and pivot and returns a bare sprite named "sprite".
        /// </summary>
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => new Sprite { name = "sprite" };
    }

    public enum TextureFormat { RGB24 = 3, RGBA32 = 4 }
    public enum TextureWrapMode { Repeat, Clamp }

    public class Texture2D : Object
    {
        readonly Color[] pixels;
        public int width { get; }
        public int height { get; }
        public TextureFormat format { get; }
        public TextureWrapMode wrapMode;

        /// <summary>
        /// mipChain is ignored here, where Unity would also allocate mipmap levels.
        /// </summary>
        public Texture2D(int width, int height, TextureFormat format = TextureFormat.RGBA32, bool mipChain = false)
        {
            this.width = Math.Max(1, width);
            this.height = Math.Max(1, height);
            this.format = format;
            pixels = new Color[this.width * this.height];
        }
        /// <summary>Reads the screen, which is blank here: black.</summary>
        public void ReadPixels(Rect source, int destX, int destY)
        {
            for (int y = destY; y < Math.Min(height, destY + (int)source.height); y++)
                for (int x = destX; x < Math.Min(width, destX + (int)source.width); x++) SetPixel(x, y, Color.black);
        }
        /// <summary>
        /// Empty in this stub, whereas Unity uploads the changed pixels to the graphics card.
        /// Pixels live in one array here, so GetPixel sees SetPixel at once.
        /// </summary>
        public void Apply() { }
        /// <summary>
        /// Out-of-range coordinates are always clamped to the edge here. Unity clamps or repeats
        /// them according to wrapMode, which this stub never reads.
        /// </summary>
        public Color GetPixel(int x, int y) => pixels[Math.Clamp(y, 0, height - 1) * width + Math.Clamp(x, 0, width - 1)];
        public void SetPixel(int x, int y, Color c) { if (x >= 0 && y >= 0 && x < width && y < height) pixels[y * width + x] = c; }
        /// <summary>
        /// Unity blends the four nearest pixels, while this stub returns the single pixel under (u,
        /// v) with no interpolation.
        /// </summary>
        public Color GetPixelBilinear(float u, float v) => GetPixel((int)(u * width), (int)(v * height));

        /// <summary>A PNG file of the pixels: 8-bit RGB, rows top first, zlib-compressed.</summary>
        public byte[] EncodeToPNG()
        {
            // Alpha is dropped even for an RGBA32 texture, whose alpha Unity keeps in the PNG.
            var raw = new MemoryStream();
            for (int y = height - 1; y >= 0; y--)
            {
                raw.WriteByte(0);
                for (int x = 0; x < width; x++)
                {
                    var c = GetPixel(x, y);
                    foreach (var f in new[] { c.r, c.g, c.b }) raw.WriteByte((byte)(Mathf.Clamp01(f) * 255));
                }
            }
            var data = new MemoryStream();
            using (var z = new ZLibStream(data, CompressionLevel.Optimal, true)) raw.WriteTo(z);
            var png = new MemoryStream();
            png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
            Chunk(png, "IHDR", Be(width).Concat(Be(height)).Concat(new byte[] { 8, 2, 0, 0, 0 }).ToArray());
            Chunk(png, "IDAT", data.ToArray());
            Chunk(png, "IEND", new byte[0]);
            return png.ToArray();
        }
        static byte[] Be(int v) => new[] { (byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v };
        static void Chunk(Stream s, string type, byte[] data)
        {
            var body = type.Select(ch => (byte)ch).Concat(data).ToArray();
            uint crc = 0xFFFFFFFF;
            foreach (var b in body)
            {
                crc ^= b;
                for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
            }
            s.Write(Be(data.Length));
            s.Write(body);
            s.Write(Be((int)~crc));
        }
    }

    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight }
    public class GUIStyleState { public Color textColor; }
    public class GUIStyle
    {
        public TextAnchor alignment;
        public int fontSize;
        public GUIStyleState normal = new GUIStyleState();
    }
    public static class GUI
    {
        static string shown;
        /// <summary>Writes the label to the output when its text changes.</summary>
        public static void Label(Rect position, string text, GUIStyle style)
        {
            if (text != shown) Debug.Log("[label] " + text);
            shown = text;
        }
    }

    public class AudioClip : Object
    {
        public AudioClip(string name) { this.name = name; }
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1;
        public bool mute;
        /// <summary>Writes the clip to the output unless the source is muted or silent.</summary>
        public void PlayOneShot(AudioClip clip) { if (!mute && volume > 0 && clip != null) Debug.Log("[sound] " + clip.name); }
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        List<UnityAction> listeners = new List<UnityAction>();
        public void AddListener(UnityAction call) => listeners.Add(call);
        public void Invoke() { foreach (var l in listeners.ToArray()) l(); }
        internal UnityEvent Copy()
        {
            var c = (UnityEvent)MemberwiseClone();
            c.listeners = new List<UnityAction>(listeners);
            return c;
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour { public string text = ""; }

    public class Button : Behaviour
    {
        public class ButtonClickedEvent : Events.UnityEvent { }
        public bool interactable = true;
        public ButtonClickedEvent onClick = new ButtonClickedEvent();
    }

    public class RawImage : Behaviour { public Rect uvRect = new Rect(0, 0, 1, 1); }
}
