// Stand-in for Android (Mono.Android: Android.Util, Android.Text), for building and running the
// library here.
using System;
using System.Collections.Generic;

namespace Android.Util
{
    public interface IAttributeSet : Android.Runtime.IJavaObject
    {
    }

    public enum ComplexUnitType { Px = 0, Dip = 1, Sp = 2, Pt = 3, In = 4, Mm = 5 }

    public class DisplayMetrics : Java.Lang.Object
    {
        public int WidthPixels { get; set; }
        public int HeightPixels { get; set; }
        public float Density { get; set; }
        public float ScaledDensity { get; set; }
        public int DensityDpi => (int)(Density * 160);
    }

    public static class TypedValue
    {
        public static float ApplyDimension(ComplexUnitType unit, float value, DisplayMetrics metrics)
        {
            switch (unit)
            {
                case ComplexUnitType.Dip: return value * metrics.Density;
                case ComplexUnitType.Sp: return value * metrics.ScaledDensity;
                // Pt, In and Mm scale by DensityDpi here; Android scales them by the display's
                // xdpi, which can differ from densityDpi.
                case ComplexUnitType.Pt: return value * metrics.DensityDpi / 72f;
                case ComplexUnitType.In: return value * metrics.DensityDpi;
                case ComplexUnitType.Mm: return value * metrics.DensityDpi / 25.4f;
                default: return value;
            }
        }
    }

    /// <summary>Goes to the debug output.</summary>
    public static class Log
    {
        static int write(string level, string tag, string msg)
        {
            System.Diagnostics.Debug.WriteLine(level + "/" + tag + ": " + msg);
            // Always 0 here; Android's Log methods return the number of bytes written.
            return 0;
        }
        public static int Debug(string tag, string msg) => write("D", tag, msg);
        public static int Error(string tag, string msg) => write("E", tag, msg);
        public static int Verbose(string tag, string msg) => write("V", tag, msg);
    }
}

namespace Android.Text
{
    [Flags]
    public enum InputTypes
    {
        Null = 0,
        ClassText = 1,
        ClassNumber = 2,
        TextVariationPassword = 128,
        TextVariationVisiblePassword = 144,
    }

    public class TextChangedEventArgs : EventArgs
    {
        public TextChangedEventArgs(IEnumerable<char> text) { Text = text; }
        public IEnumerable<char> Text { get; }
    }

    public static class TextUtils
    {
        public sealed class TruncateAt : Java.Lang.Object
        {
            TruncateAt() { }
            public static readonly TruncateAt Start = new TruncateAt();
            public static readonly TruncateAt Middle = new TruncateAt();
            public static readonly TruncateAt End = new TruncateAt();
            public static readonly TruncateAt Marquee = new TruncateAt();
        }
    }
}
