// Stand-in for Android (Mono.Android: Android.Graphics, Android.Graphics.Drawables), for building and
// running the library here. Bitmaps are real: decoding, cropping, scaling and saving hand on to
// SkiaSharp. Paints, shaders and drawing on a canvas keep their values; only a bitmap drawn into a
// bitmap canvas is painted.
using System;
using System.IO;
using SkiaSharp;

namespace Android.Graphics
{
    public struct Color
    {
        readonly int argb;
        public Color(int argb) { this.argb = argb; }
        public Color(int r, int g, int b) : this(255, r, g, b) { }
        Color(int a, int r, int g, int b) { argb = (a & 0xff) << 24 | (r & 0xff) << 16 | (g & 0xff) << 8 | (b & 0xff); }

        public byte A => (byte)(argb >> 24);
        public byte R => (byte)(argb >> 16);
        public byte G => (byte)(argb >> 8);
        public byte B => (byte)argb;

        public static Color Argb(int alpha, int red, int green, int blue) => new Color(alpha, red, green, blue);
        public static Color Rgb(int red, int green, int blue) => new Color(255, red, green, blue);
        public int ToArgb() => argb;
        public static implicit operator int(Color color) => color.argb;

        public static Color Black => new Color(unchecked((int)0xFF000000));
        public static Color White => new Color(unchecked((int)0xFFFFFFFF));
        public static Color Transparent => new Color(0);
        public static Color Gray => new Color(unchecked((int)0xFF808080));
        public static Color GhostWhite => new Color(unchecked((int)0xFFF8F8FF));
        public static Color WhiteSmoke => new Color(unchecked((int)0xFFF5F5F5));
    }

    public class Point : Java.Lang.Object
    {
        public int X;
        public int Y;
        public Point(int x, int y) { X = x; Y = y; }
    }

    public class Rect : Java.Lang.Object
    {
        public int Left, Top, Right, Bottom;
        public Rect() { }
        public Rect(int left, int top, int right, int bottom) { Set(left, top, right, bottom); }
        public void Set(int left, int top, int right, int bottom)
        {
            Left = left;
            Top = top;
            Right = right;
            Bottom = bottom;
        }
        public int Width() => Right - Left;
        public int Height() => Bottom - Top;
    }

    public class RectF : Java.Lang.Object
    {
        public float Left, Top, Right, Bottom;
        public RectF(float left, float top, float right, float bottom)
        {
            Left = left;
            Top = top;
            Right = right;
            Bottom = bottom;
        }
    }

    public class Matrix : Java.Lang.Object
    {
        internal SKMatrix Sk = SKMatrix.Identity;
        public void SetScale(float sx, float sy) { Sk = SKMatrix.CreateScale(sx, sy); }
        public bool PostScale(float sx, float sy) { Sk = Sk.PostConcat(SKMatrix.CreateScale(sx, sy)); return true; }
        public bool PostRotate(float degrees) { Sk = Sk.PostConcat(SKMatrix.CreateRotationDegrees(degrees)); return true; }
    }

    public enum TypefaceStyle { Normal = 0, Bold = 1, Italic = 2, BoldItalic = 3 }

    public sealed class Typeface : Java.Lang.Object
    {
        Typeface(string name, TypefaceStyle style)
        {
            Name = name;
            Style = style;
        }
        internal string Name { get; }
        public TypefaceStyle Style { get; }
        public bool IsBold => (Style & TypefaceStyle.Bold) != 0;
        public static readonly Typeface Default = new Typeface(null, TypefaceStyle.Normal);
        public static Typeface DefaultFromStyle(TypefaceStyle style) => new Typeface(null, style);

        /// <summary>Throws when the asset is missing, as Android does.</summary>
        public static Typeface CreateFromAsset(Android.Content.Res.AssetManager mgr, string path)
        {
            using (mgr.Open(path)) { }
            return new Typeface(path, TypefaceStyle.Normal);
        }
    }

    public class Shader : Java.Lang.Object
    {
        public enum TileMode { Clamp = 0, Repeat = 1, Mirror = 2 }
        public Matrix LocalMatrix { get; private set; }
        public void SetLocalMatrix(Matrix localM) { LocalMatrix = localM; }
    }

    public class BitmapShader : Shader
    {
        /// <summary>
        /// The tile modes are dropped and the shader is never applied when drawing, unlike Android,
        /// which repeats, mirrors or clamps the bitmap.
        /// </summary>
        public BitmapShader(Bitmap bitmap, TileMode tileX, TileMode tileY) { Bitmap = bitmap; }
        internal Bitmap Bitmap { get; }
    }

    public class Paint : Java.Lang.Object
    {
        public bool AntiAlias { get; set; }
        public float TextSize { get; set; }
        public Shader Shader { get; private set; }
        public Shader SetShader(Shader shader) { Shader = shader; return shader; }
        /// <summary>Counts characters times the text size.</summary>
        public float MeasureText(string text) => (text?.Length ?? 0) * TextSize;
    }

    public class TextPaint : Paint
    {
    }

    public class Canvas : Java.Lang.Object
    {
        internal readonly SKCanvas Sk;
        public Canvas() { }
        public Canvas(Bitmap bitmap) { Sk = new SKCanvas(bitmap.Sk); }
        /// <summary>
        /// These three calls draw nothing, even on a bitmap canvas. Only BitmapDrawable.Draw paints
        /// into Sk. On Android they fill the shape with the paint.
        /// </summary>
        public void DrawRoundRect(RectF rect, float rx, float ry, Paint paint) { }
        public void DrawRect(float left, float top, float right, float bottom, Paint paint) { }
        public void DrawCircle(float cx, float cy, float radius, Paint paint) { }
    }

    public sealed class Bitmap : Java.Lang.Object, Android.OS.IParcelable
    {
        internal SKBitmap Sk;
        internal Bitmap(SKBitmap bitmap) { Sk = bitmap; }

        public sealed class Config : Java.Lang.Object
        {
            Config() { }
            public static readonly Config Argb8888 = new Config();
            public static readonly Config Rgb565 = new Config();
        }

        public sealed class CompressFormat : Java.Lang.Object
        {
            internal readonly SKEncodedImageFormat Format;
            CompressFormat(SKEncodedImageFormat format) { Format = format; }
            public static readonly CompressFormat Jpeg = new CompressFormat(SKEncodedImageFormat.Jpeg);
            public static readonly CompressFormat Png = new CompressFormat(SKEncodedImageFormat.Png);
        }

        public int Width => Sk.Width;
        public int Height => Sk.Height;
        public bool IsRecycled { get; private set; }
        /// <summary>
        /// Only the flag changes: the pixels stay usable. On Android a recycled bitmap frees its
        /// pixels, and GetPixel or drawing it then throws.
        /// </summary>
        public void Recycle() { IsRecycled = true; }

        /// <summary>The pixel as 0xAARRGGBB.</summary>
        public int GetPixel(int x, int y) => unchecked((int)(uint)Sk.GetPixel(x, y));

        public static Bitmap CreateBitmap(int width, int height, Config config)
        {
            var info = config == Config.Rgb565 ? new SKImageInfo(width, height, SKColorType.Rgb565, SKAlphaType.Opaque) : new SKImageInfo(width, height, SKColorType.Bgra8888, SKAlphaType.Premul);
            return new Bitmap(new SKBitmap(info));
        }

        /// <summary>The part of the source at (x, y, width, height), transformed by the matrix.</summary>
        public static Bitmap CreateBitmap(Bitmap source, int x, int y, int width, int height, Matrix m, bool filter)
        {
            var matrix = m?.Sk ?? SKMatrix.Identity;
            var bounds = matrix.MapRect(new SKRect(0, 0, width, height));
            var result = new SKBitmap(Math.Max(1, (int)Math.Round(bounds.Width)), Math.Max(1, (int)Math.Round(bounds.Height)));
            using (var canvas = new SKCanvas(result))
            using (var image = SKImage.FromBitmap(source.Sk))
            {
                canvas.Translate(-bounds.Left, -bounds.Top);
                canvas.Concat(in matrix);
                canvas.DrawImage(image, new SKRect(x, y, x + width, y + height), new SKRect(0, 0, width, height), sampling(filter));
            }
            return new Bitmap(result);
        }

        internal static SKSamplingOptions sampling(bool filter) => new SKSamplingOptions(filter ? SKFilterMode.Linear : SKFilterMode.Nearest);

        public bool Compress(CompressFormat format, int quality, Stream stream)
        {
            if (quality < 0 || quality > 100) throw new ArgumentException("quality must be 0..100");
            using (var image = SKImage.FromBitmap(Sk))
            using (var data = image.Encode(format.Format, quality))
            {
                if (data == null) return false;
                data.SaveTo(stream);
                return true;
            }
        }
    }

    public static class BitmapFactory
    {
        public class Options : Java.Lang.Object
        {
            public bool InJustDecodeBounds { get; set; }
            public int InSampleSize { get; set; }
            public int OutWidth { get; set; }
            public int OutHeight { get; set; }
        }

        static Bitmap decode(Stream stream, Options opts)
        {
            using (var codec = SKCodec.Create(stream))
            {
                if (codec == null) return null;
                if (opts != null)
                {
                    opts.OutWidth = codec.Info.Width;
                    opts.OutHeight = codec.Info.Height;
                    if (opts.InJustDecodeBounds) return null;
                }
                var bitmap = SKBitmap.Decode(codec);
                if (bitmap == null) return null;
                int sample = Math.Max(1, opts?.InSampleSize ?? 1);
                if (sample > 1)
                {
                    // Any sample size divides both sides here, with each clamped to at least 1.
                    // For example, a 1000x600 image at sample 3 becomes 333x200. Android rounds
                    // the value down to a power of two, so it would use 2 and give 500x300.
                    bitmap = bitmap.Resize(new SKImageInfo(Math.Max(1, bitmap.Width / sample), Math.Max(1, bitmap.Height / sample)), Bitmap.sampling(true));
                    if (opts != null)
                    {
                        opts.OutWidth = bitmap.Width;
                        opts.OutHeight = bitmap.Height;
                    }
                }
                return new Bitmap(bitmap);
            }
        }

        public static Bitmap DecodeByteArray(byte[] data, int offset, int length) => decode(new MemoryStream(data, offset, length), null);

        public static Bitmap DecodeFile(string pathName)
        {
            try
            {
                using (var stream = File.OpenRead(pathName))
                    return decode(stream, null);
            }
            catch (Exception) { return null; }
        }

        /// <summary>Reads the descriptor from its start, leaving its position as it was.</summary>
        public static Bitmap DecodeFileDescriptor(Java.IO.FileDescriptor fd, Rect outPadding, Options opts)
        {
            var stream = fd.Stream;
            long position = stream.Position;
            try
            {
                stream.Position = 0;
                var copy = new MemoryStream();
                stream.CopyTo(copy);
                copy.Position = 0;
                return decode(copy, opts);
            }
            finally
            {
                stream.Position = position;
            }
        }
    }
}

namespace Android.Graphics.Drawables
{
    public abstract class Drawable : Java.Lang.Object
    {
        public Rect Bounds { get; } = new Rect();
        public virtual int IntrinsicWidth => -1;
        public virtual int IntrinsicHeight => -1;
        public void SetBounds(int left, int top, int right, int bottom) { Bounds.Set(left, top, right, bottom); }
        public virtual void Draw(Canvas canvas) { }
    }

    /// <summary>
    /// Neither this nor GradientDrawable overrides Draw, so drawing either paints nothing here. On
    /// Android both fill their bounds.
    /// </summary>
    public class ColorDrawable : Drawable
    {
        public ColorDrawable(Color color) { Color = color; }
        public int Color { get; }
    }

    public class BitmapDrawable : Drawable
    {
        public BitmapDrawable(Bitmap bitmap) { Bitmap = bitmap; }
        public Bitmap Bitmap { get; }
        public override int IntrinsicWidth => Bitmap?.Width ?? -1;
        public override int IntrinsicHeight => Bitmap?.Height ?? -1;

        /// <summary>Paints the bitmap over the bounds of a canvas that draws into a bitmap.</summary>
        public override void Draw(Canvas canvas)
        {
            if (canvas.Sk == null || Bitmap == null) return;
            using (var image = SKImage.FromBitmap(Bitmap.Sk))
                canvas.Sk.DrawImage(image, new SKRect(Bounds.Left, Bounds.Top, Bounds.Right, Bounds.Bottom), Bitmap.sampling(true));
            canvas.Sk.Flush();
        }
    }

    /// <summary>Keeps its fill, corners, stroke and size.</summary>
    public class GradientDrawable : Drawable
    {
        int width = -1, height = -1;
        float[] cornerRadii;
        public int FillColor { get; private set; }
        public float CornerRadius { get; private set; }
        public int StrokeWidth { get; private set; }
        public int StrokeColor { get; private set; }
        public override int IntrinsicWidth => width;
        public override int IntrinsicHeight => height;

        public void SetColor(int argb) { FillColor = argb; }
        public void SetCornerRadius(float radius)
        {
            CornerRadius = radius;
            cornerRadii = null;
        }
        public void SetCornerRadii(float[] radii) { cornerRadii = (float[])radii?.Clone(); }
        public float[] GetCornerRadii() => (float[])cornerRadii?.Clone();
        public void SetStroke(int width, Color color)
        {
            StrokeWidth = width;
            StrokeColor = color;
        }
        public void SetSize(int width, int height)
        {
            this.width = width;
            this.height = height;
        }
    }
}
