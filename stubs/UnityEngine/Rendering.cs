// Stand-in for the Unity engine: renderers, sprites, textures, materials and sorting layers (not Unity's code).
// Nothing is drawn: a renderer keeps its settings and reports its bounds. Art is a blank placeholder.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace UnityEngine
{
    public class Renderer : Component
    {
        bool enabled_ = true;
        int sortingLayerID_;
        int sortingOrder_;
        Material sharedMaterial_;
        [NonSerialized] bool ownsMaterial;

        public bool enabled { get { return enabled_; } set { enabled_ = value; } }
        internal override bool IsEnabledForLoop { get { return enabled_; } }

        // A plain renderer has no extent: a point at the transform's position.
        public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }

        public int sortingLayerID { get { return sortingLayerID_; } set { sortingLayerID_ = value; } }
        public string sortingLayerName { get { return SortingLayer.IDToName(sortingLayerID_); } set { sortingLayerID_ = SortingLayer.NameToID(value); } }
        public int sortingOrder { get { return sortingOrder_; } set { sortingOrder_ = value; } }

        // As in Unity, the first read makes this renderer its own copy of the shared material.
        public Material material
        {
            get
            {
                if (!ownsMaterial)
                {
                    sharedMaterial_ = sharedMaterial_ != null ? new Material(sharedMaterial_) : new Material();
                    ownsMaterial = true;
                }
                return sharedMaterial_;
            }
            set { sharedMaterial_ = value; ownsMaterial = true; }
        }
    }

    public class SpriteRenderer : Renderer
    {
        Sprite sprite_;
        Color color_ = new Color(1f, 1f, 1f, 1f);
        bool flipX_, flipY_;

        public Sprite sprite { get { return sprite_; } set { sprite_ = value; } }
        public Color color { get { return color_; } set { color_ = value; } }
        public bool flipX { get { return flipX_; } set { flipX_ = value; } }

        // The sprite's bounds, mirrored by the flips, placed, rotated and scaled by the transform (world AABB).
        public override Bounds bounds
        {
            get
            {
                if (sprite_ == null) return base.bounds;
                var b = sprite_.bounds;
                var c = b.center;
                if (flipX_) c.x = -c.x;
                if (flipY_) c.y = -c.y;
                return StandInGeometry.WorldBox(transform, c, b.size);
            }
        }
    }

    public class Texture : Object
    {
        internal int width_, height_;
    }

    // Placeholder art: a size and no pixels to speak of (every pixel is clear).
    public class Texture2D : Texture
    {
        public Texture2D(int width, int height)
        {
            width_ = width;
            height_ = height;
            name = "";
        }

        // A real PNG (8-bit RGBA, no interlace) of the texture's pixels.
        public byte[] EncodeToPNG()
        {
            var raw = new byte[(width_ * 4 + 1) * height_]; // filter byte 0 then clear pixels, per row
            byte[] idat;
            using (var ms = new MemoryStream())
            {
                using (var z = new ZLibStream(ms, CompressionLevel.Optimal, true)) z.Write(raw, 0, raw.Length);
                idat = ms.ToArray();
            }
            var ihdr = new byte[13];
            WriteBE(ihdr, 0, (uint)width_);
            WriteBE(ihdr, 4, (uint)height_);
            ihdr[8] = 8; // bit depth
            ihdr[9] = 6; // colour type RGBA
            using (var png = new MemoryStream())
            {
                png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
                WriteChunk(png, "IHDR", ihdr);
                WriteChunk(png, "IDAT", idat);
                WriteChunk(png, "IEND", new byte[0]);
                return png.ToArray();
            }
        }

        static void WriteChunk(Stream s, string type, byte[] data)
        {
            var buf = new byte[12 + data.Length];
            WriteBE(buf, 0, (uint)data.Length);
            Encoding.ASCII.GetBytes(type, 0, 4, buf, 4);
            Buffer.BlockCopy(data, 0, buf, 8, data.Length);
            WriteBE(buf, 8 + data.Length, StandInCrc32.Compute(buf, 4, 4 + data.Length));
            s.Write(buf, 0, buf.Length);
        }

        static void WriteBE(byte[] b, int at, uint v)
        {
            b[at] = (byte)(v >> 24); b[at + 1] = (byte)(v >> 16); b[at + 2] = (byte)(v >> 8); b[at + 3] = (byte)v;
        }
    }

    public enum TextureFormat
    {
        DXT1 = 10,
        DXT5 = 12,
        PVRTC_RGBA2 = 31,
        PVRTC_RGBA4 = 33,
        ATC_RGBA8 = 36,
    }

    public sealed class Sprite : Object
    {
        Sprite() { name = ""; }

        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }
        public Vector2 pivot { get; private set; } // in pixels from the rect's bottom-left corner
        public float pixelsPerUnit { get; private set; }

        // In local units around the pivot; z extent 0.1 as Unity's sprite bounds have.
        public Bounds bounds
        {
            get
            {
                var center = new Vector3((rect.width * 0.5f - pivot.x) / pixelsPerUnit, (rect.height * 0.5f - pivot.y) / pixelsPerUnit, 0f);
                return new Bounds(center, new Vector3(rect.width / pixelsPerUnit, rect.height / pixelsPerUnit, 0.2f));
            }
        }

        // pivot is normalized to the rect: (0.5, 0.5) is its centre.
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit = 100f)
        {
            return new Sprite
            {
                texture = texture,
                rect = rect,
                pivot = new Vector2(pivot.x * rect.width, pivot.y * rect.height),
                pixelsPerUnit = pixelsPerUnit,
            };
        }
    }

    public class Material : Object
    {
        Vector2 mainTextureOffset_;
        Vector2 mainTextureScale_ = new Vector2(1f, 1f);

        // Unity makes a material from a shader; the stand-in has none, so a blank material is made directly.
        public Material() { name = ""; }
        public Material(Material source)
        {
            name = source.name;
            mainTextureOffset_ = source.mainTextureOffset_;
            mainTextureScale_ = source.mainTextureScale_;
        }

        public Vector2 mainTextureOffset { get { return mainTextureOffset_; } set { mainTextureOffset_ = value; } }
        public Vector2 mainTextureScale { get { return mainTextureScale_; } set { mainTextureScale_ = value; } }
    }

    // The project's sorting layers are not known here: "Default" is id and value 0, and every other
    // name gets the next id and value on its first use.
    public struct SortingLayer
    {
        static readonly List<string> names = new List<string> { "Default" };

        public static int NameToID(string name)
        {
            if (string.IsNullOrEmpty(name)) return 0;
            int i = names.IndexOf(name);
            if (i < 0) { names.Add(name); i = names.Count - 1; }
            return i;
        }

        public static string IDToName(int id) { return id >= 0 && id < names.Count ? names[id] : "<unknown layer>"; }
        public static int GetLayerValueFromID(int id) { return id >= 0 && id < names.Count ? id : 0; }

        // Host helper (not Unity API): forgets every layer but "Default".
        public static void Reset() { names.RemoveRange(1, names.Count - 1); }
    }

    internal static class StandInGeometry
    {
        // The world-space axis-aligned box around a local box placed by a transform.
        public static Bounds WorldBox(Transform t, Vector3 center, Vector3 size)
        {
            var e = size * 0.5f;
            Vector3 min = Vector3.zero, max = Vector3.zero;
            for (int i = 0; i < 8; i++)
            {
                var corner = t.TransformPoint(center + new Vector3((i & 1) == 0 ? -e.x : e.x, (i & 2) == 0 ? -e.y : e.y, (i & 4) == 0 ? -e.z : e.z));
                min = i == 0 ? corner : Vector3.Min(min, corner);
                max = i == 0 ? corner : Vector3.Max(max, corner);
            }
            return new Bounds((min + max) * 0.5f, max - min);
        }
    }

    internal static class StandInCrc32
    {
        static readonly uint[] table = MakeTable();

        static uint[] MakeTable()
        {
            var t = new uint[256];
            for (uint n = 0; n < 256; n++)
            {
                uint c = n;
                for (int k = 0; k < 8; k++) c = (c & 1) != 0 ? 0xEDB88320u ^ (c >> 1) : c >> 1;
                t[n] = c;
            }
            return t;
        }

        public static uint Compute(byte[] data, int offset, int count)
        {
            uint c = 0xFFFFFFFFu;
            for (int i = offset; i < offset + count; i++) c = table[(c ^ data[i]) & 0xFF] ^ (c >> 8);
            return c ^ 0xFFFFFFFFu;
        }
    }
}
