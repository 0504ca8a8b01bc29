/*
 * Gives RightArrowView a different arrow outline by overriding makeArrow. The constructors only
 * pass their arguments to the base class.
 */
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using telveTor.Droid.Util;
using System;

namespace telveTor.Droid.Widget
{
    public class LeftBottomArrowView : RightArrowView 
    {
        public LeftBottomArrowView(Context context) : base(context)
        {
        }

        public LeftBottomArrowView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public LeftBottomArrowView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }

        public LeftBottomArrowView(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
        {
        }

        public LeftBottomArrowView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// Builds a right triangle with its right angle at the origin. One leg runs down the left
        /// edge by height, since Android's y axis grows downward, and the other runs along the top
        /// by length. For example, length 10 and height 6 give corners (0,0), (0,6) and (10,0).
        /// </summary>
        protected override Path makeArrow(float length, float height)
        {
            var path = new Path();
            path.MoveTo(0, 0);
            path.LineTo(0, height);
            path.LineTo(length, 0);
            path.LineTo(0, 0);
            path.Close();
            return path;
        }
    }
}
