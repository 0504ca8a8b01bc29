using System;
using Android.Content;
using Android.Graphics;
using Android.Widget;

namespace obsario.Mobile.Droid.Views
{
    /// <summary>
    /// The header picture behind toolbars and empty lists: scaled to the view's width, its
    /// bottom-right part cut to the view's size.
    /// </summary>
    internal static class ToolbarEffect
    {
        public static void Apply(Context context, ImageView view)
        {
            if (view == null || view.Width <= 0 || view.Height <= 0)
            {
                return;
            }
            using (var source = BitmapFactory.DecodeResource(context.Resources, ObsarioMobileResource.Drawable.header_background))
            {
                var height = Math.Max(view.Height, source.Height * view.Width / source.Width);
                var width = Math.Max(view.Width, source.Width * height / source.Height);
                using (var scaled = Bitmap.CreateScaledBitmap(source, width, height, true))
                {
                    var cropped = Bitmap.CreateBitmap(scaled, scaled.Width - view.Width, scaled.Height - view.Height, view.Width, view.Height);
                    view.SetImageBitmap(cropped);
                }
            }
        }
    }
}
