/*
 * Converts between dp and pixels using the Activity's display density, rounding to the nearest
 * whole number by adding 0.5 before the cast truncates.
 */
namespace Shared
{
    static class DensityUtil
    {
        public static int Dip2Px(float dpValue)
        {
            float scale = Application.Activity.Resources.DisplayMetrics.Density;
            // Example: a density of 2.75 and 10 dp give 27.5 + 0.5 = 28 px.
            return (int)(dpValue * scale + 0.5f);
        }

        public static int Px2Dip(float pxValue)
        {
            float scale = Application.Activity.Resources.DisplayMetrics.Density;
            return (int)(pxValue / scale + 0.5f);
        }
    }
}
