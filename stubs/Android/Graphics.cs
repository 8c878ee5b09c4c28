// Stand-in for Mono.Android's Android.Graphics (Color, Bitmap with real PNG output, BitmapFactory,
// Typeface), Android.Graphics.Drawables, Android.Content.Res (Resources, ColorStateList), Android.Text
// (Html, SpannableString, input filters, TextChangedEventArgs), Android.Text.Style and Android.Util.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using Android.Graphics;

namespace Android.Graphics
{
    public struct Color
    {
        internal readonly byte A, R, G, B;
        public Color(int r, int g, int b) : this(r, g, b, 255) { }
        public Color(int r, int g, int b, int a) { R = (byte)r; G = (byte)g; B = (byte)b; A = (byte)a; }
        internal int Argb => A << 24 | R << 16 | G << 8 | B;

        // "#RRGGBB" or "#AARRGGBB"
        public static Color ParseColor(string colorString)
        {
            // Only hex forms are read here. A color name such as "red", which Android's parseColor
            // accepts, has no '#' to trim, so it fails with a FormatException as invalid hex.
            var v = Convert.ToUInt32(colorString.TrimStart('#'), 16);
            if (colorString.Length == 7) v |= 0xFF000000;
            else if (colorString.Length != 9) throw new ArgumentException("Unknown color " + colorString);
            return new Color((int)(v >> 16 & 255), (int)(v >> 8 & 255), (int)(v & 255), (int)(v >> 24));
        }

        public static Color Black => new(0, 0, 0);
        public static Color Blue => new(0, 0, 255);
        public static Color Green => new(0, 128, 0);
        public static Color OrangeRed => new(255, 69, 0);
        public static Color Red => new(255, 0, 0);
        public static Color White => new(255, 255, 255);
        public override string ToString() => "#" + ((uint)Argb).ToString("X8");
    }

    public enum TypefaceStyle { Normal = 0, Bold = 1, Italic = 2, BoldItalic = 3 }
    public class Typeface : Java.Lang.Object { }

    public class Bitmap : Java.Lang.Object
    {
        internal readonly int Width, Height;
        internal readonly int[] Pixels; // ARGB
        internal Bitmap(int width, int height, Color fill)
        {
            Width = width; Height = height;
            Pixels = Enumerable.Repeat(fill.Argb, width * height).ToArray();
        }

        // Writes the bitmap as a PNG (quality does not apply to PNG).
        public bool Compress(CompressFormat format, int quality, Stream stream)
        {
            void Chunk(string type, byte[] data)
            {
                var body = System.Text.Encoding.ASCII.GetBytes(type).Concat(data).ToArray();
                stream.Write(BigEndian(data.Length));
                stream.Write(body);
                stream.Write(BigEndian((int)Crc(body)));
            }
            stream.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
            Chunk("IHDR", BigEndian(Width).Concat(BigEndian(Height)).Concat(new byte[] { 8, 6, 0, 0, 0 }).ToArray());
            var raw = new MemoryStream();
            using (var z = new ZLibStream(raw, CompressionLevel.Optimal, true))
                for (int y = 0; y < Height; y++)
                {
                    z.WriteByte(0);
                    for (int x = 0; x < Width; x++) { var p = Pixels[y * Width + x]; z.Write(new[] { (byte)(p >> 16), (byte)(p >> 8), (byte)p, (byte)(p >> 24) }); }
                }
            Chunk("IDAT", raw.ToArray());
            Chunk("IEND", new byte[0]);
            return true;
        }

        static byte[] BigEndian(int v) => new[] { (byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v };
        static uint Crc(byte[] data)
        {
            uint c = 0xFFFFFFFF;
            foreach (var b in data) { c ^= b; for (int k = 0; k < 8; k++) c = (c & 1) != 0 ? 0xEDB88320 ^ (c >> 1) : c >> 1; }
            return ~c;
        }

        internal void Dot(float cx, float cy, float radius, Color color)
        {
            int r = Math.Max(1, (int)Math.Ceiling(radius));
            for (int y = (int)cy - r; y <= (int)cy + r; y++)
                for (int x = (int)cx - r; x <= (int)cx + r; x++)
                    if (x >= 0 && y >= 0 && x < Width && y < Height && (x - cx) * (x - cx) + (y - cy) * (y - cy) <= radius * radius + 0.5f)
                        Pixels[y * Width + x] = color.Argb;
        }

        public sealed class CompressFormat : Java.Lang.Object
        {
            CompressFormat() { }
            public static CompressFormat Png { get; } = new CompressFormat();
        }
    }

    public static class BitmapFactory
    {
        // Reads the size of an embedded PNG drawable or mipmap (Resources/drawable/<name>.png).
        public static Bitmap DecodeResource(Content.Res.Resources res, int id)
        {
            var name = App.Res.Name(id);
            var file = App.Res.App.GetManifestResourceNames().FirstOrDefault(n => (n.StartsWith("Resources/drawable/") || n.StartsWith("Resources/mipmap/")) && System.IO.Path.GetFileNameWithoutExtension(n) == name)
                ?? throw new Content.Res.Resources.NotFoundException("drawable " + name + " is not embedded");
            using var s = App.Res.Open(file);
            var head = new byte[24];
            int w = 1, h = 1;
            // Only a PNG header gives a size here. Any other image, such as a JPEG or WebP
            // drawable that Android decodes, gives a 1×1 bitmap.
            if (s.Read(head, 0, 24) == 24 && head[1] == 'P' && head[2] == 'N' && head[3] == 'G')
            { w = head[16] << 24 | head[17] << 16 | head[18] << 8 | head[19]; h = head[20] << 24 | head[21] << 16 | head[22] << 8 | head[23]; }
            // The pixels are never decoded, so the result is fully transparent. Its size is also
            // not scaled for screen density, as Android's DecodeResource scales drawables.
            return new Bitmap(w, h, new Color(0, 0, 0, 0));
        }
    }
}

namespace Android.Graphics.Drawables
{
    public class Drawable : Java.Lang.Object
    {
        internal readonly string Name;
        internal Drawable(string name) { Name = name; }
        public override string ToString() => Name;
    }
}

namespace Android.Content.Res
{
    public class Resources : Java.Lang.Object
    {
        internal Resources() { }
        public class NotFoundException : Exception { public NotFoundException(string message) : base(message) { } }
    }

    public class ColorStateList : Java.Lang.Object
    {
        internal readonly Color DefaultColor;
        internal ColorStateList(Color color) { DefaultColor = color; }
    }
}

namespace Android.Util
{
    public interface IAttributeSet { }
}

namespace Android.Text
{
    public enum FromHtmlOptions { ModeLegacy = 0 }
    [Flags] public enum InputTypes { Null = 0, ClassText = 1, ClassNumber = 2 }
    public enum SpanTypes { ExclusiveExclusive = 33 }

    public interface ISpanned : Java.Lang.ICharSequence { }

    public interface IInputFilter
    {
        Java.Lang.ICharSequence FilterFormatted(Java.Lang.ICharSequence source, int start, int end, ISpanned dest, int dstart, int dend);
    }

    public class SpannableString : Java.Lang.Object, ISpanned
    {
        readonly string text;
        internal readonly List<(Java.Lang.Object What, int Start, int End)> Spans = new();
        public SpannableString(string source) { text = source ?? ""; }
        public int Length() => text.Length;
        public void SetSpan(Java.Lang.Object what, int start, int end, SpanTypes flags)
        {
            if (start < 0 || end > text.Length || start > end) throw new IndexOutOfRangeException("span " + start + "..." + end + " of length " + text.Length);
            Spans.Add((what, start, end));
        }
        public override string ToString() => text;
        public IEnumerator<char> GetEnumerator() => text.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => text.GetEnumerator();
    }

    public static class Html
    {
        // The text of an HTML fragment: line breaks and paragraphs kept, other tags dropped, entities decoded.
        public static ISpanned FromHtml(string source) => FromHtml(source, FromHtmlOptions.ModeLegacy);
        public static ISpanned FromHtml(string source, FromHtmlOptions flags)
        {
            var s = Regex.Replace(source ?? "", @"\s+", " ");
            s = Regex.Replace(s, @"<br\s*/?>|</p>|</div>", "\n", RegexOptions.IgnoreCase);
            // Every remaining tag is removed without leaving a span, so <b>, <i> or <font color>
            // give plain text here. Android's FromHtml returns such text with style spans.
            s = Regex.Replace(s, "<[^>]*>", "");
            return new SpannableString(WebUtility.HtmlDecode(s).TrimEnd('\n'));
        }
    }

    public class TextChangedEventArgs : EventArgs
    {
        public TextChangedEventArgs(IEnumerable<char> text, int start, int beforeCount, int afterCount)
        { Text = text; Start = start; BeforeCount = beforeCount; AfterCount = afterCount; }
        public IEnumerable<char> Text { get; }
        public int Start { get; }
        public int BeforeCount { get; }
        public int AfterCount { get; }
    }
}

namespace Android.Text.Style
{
    public class ForegroundColorSpan : Java.Lang.Object
    {
        internal readonly Color Color;
        public ForegroundColorSpan(Color color) { Color = color; }
    }

    public class StyleSpan : Java.Lang.Object
    {
        internal readonly TypefaceStyle Style;
        public StyleSpan(TypefaceStyle style) { Style = style; }
    }
}
