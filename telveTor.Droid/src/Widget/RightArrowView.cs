using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;
using System;

namespace telveTor.Droid.Widget
{
    /// <summary>
    /// A small filled arrow drawn in the view's bounds; subclasses give the arrow's outline.
    /// </summary>
    public class RightArrowView : View
    {
        readonly Paint paint = new Paint(PaintFlags.AntiAlias);

        public RightArrowView(Context context) : base(context)
        {
        }

        public RightArrowView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public RightArrowView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }

        public RightArrowView(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
        {
        }

        public RightArrowView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public Color ArrowColor
        {
            get { return paint.Color; }
            set { paint.Color = value; Invalidate(); }
        }

        protected override void OnDraw(Canvas canvas)
        {
            base.OnDraw(canvas);
            canvas.DrawPath(makeArrow(Width, Height), paint);
        }

        /// <summary>
        /// Triangle pointing right: its base is the left edge, its tip the middle of the right edge.
        /// </summary>
        protected virtual Path makeArrow(float length, float height)
        {
            var path = new Path();
            path.MoveTo(0, 0);
            path.LineTo(length, height / 2);
            path.LineTo(0, height);
            path.LineTo(0, 0);
            path.Close();
            return path;
        }
    }
}
