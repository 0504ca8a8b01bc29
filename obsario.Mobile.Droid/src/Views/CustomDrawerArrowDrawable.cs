/*
 * Drawer arrow icon whose bar thickness, bar length and gap are 2, 26 and 6 passed through ToPixel
 * for the given context.
 */
using Android.Content;
using AndroidX.AppCompat.Graphics.Drawable;
using telveTor.Droid.Util;

namespace obsario.Mobile.Droid.Views
{
    public class CustomDrawerArrowDrawable : DrawerArrowDrawable
    {
        public CustomDrawerArrowDrawable(Context context) : base(context)
        {
            BarThickness = (float)2.ToPixel(context);
            BarLength = (float)26.ToPixel(context);
            GapSize = (float)6.ToPixel(context);
        }
    }
}
