using System;
using Android.Content;
using Android.Util;
using Android.Views;

namespace MvvmCross.Plugins.PictureChooser.Droid.Camera
{
    /// <summary>
    /// A TextureView that keeps the aspect ratio given by SetAspectRatio, fitting inside the space
    /// it is measured with.
    /// </summary>
    public class AutoFitTextureView : TextureView
    {
        private int ratioWidth = 0;
        private int ratioHeight = 0;

        public AutoFitTextureView(Context context) : this(context, null)
        {
        }

        public AutoFitTextureView(Context context, IAttributeSet attrs) : this(context, attrs, 0)
        {
        }

        public AutoFitTextureView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
        {
        }

        public void SetAspectRatio(int width, int height)
        {
            if (width < 0 || height < 0)
                throw new ArgumentException("Size cannot be negative.");
            ratioWidth = width;
            ratioHeight = height;
            RequestLayout();
        }

        /// <summary>
        /// The size the view takes in the given space: the whole space without a ratio, otherwise
        /// the largest size of that ratio whose width fills the space or whose height does.
        /// </summary>
        public (int Width, int Height) MeasureFor(int width, int height)
        {
            if (ratioWidth == 0 || ratioHeight == 0)
                return (width, height);
            if (width < (float)height * ratioWidth / ratioHeight)
                return (width, width * ratioHeight / ratioWidth);
            return (height * ratioWidth / ratioHeight, height);
        }

        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            base.OnMeasure(widthMeasureSpec, heightMeasureSpec);
            var size = MeasureFor(widthMeasureSpec, heightMeasureSpec);
            Width = size.Width;
            Height = size.Height;
        }
    }
}
