using Android.Content;
using Android.Util;

namespace telveTor.Droid.Util
{
    /// <summary>
    /// dp to pixels with the screen's density, rounded to the nearest pixel.
    /// </summary>
    public static class UnitConversionExtentions
    {
        public static int ToPixel(this int dp, Context context)
        {
            return ToPixel((float)dp, context);
        }

        public static int ToPixel(this float dp, Context context)
        {
            return (int)(TypedValue.ApplyDimension(ComplexUnitType.Dip, dp, context.Resources.DisplayMetrics) + 0.5f);
        }
    }
}
