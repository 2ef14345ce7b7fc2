/*
 * Small helpers for debug output and for turning a packed uint into an Android color.
 */
namespace Shared
{
    public static class RENVETOUtils
    {
        public static void WriteLine(string text)
        {
            System.Diagnostics.Debug.WriteLine(text);
        }

        /// <summary>
        /// Reads the value as 0xAARRGGBB.
        /// </summary>
        public static Android.Graphics.Color GetUIColorWithUint(uint color)
        {
            // For example, 0x80FF0000 gives alpha 128, red 255, green 0 and blue 0, because each
            // cast keeps only the low byte.
            return Android.Graphics.Color.Argb((byte)(color >> 24), (byte)(color >> 16), (byte)(color >> 8), (byte)color);
        }
    }
}
