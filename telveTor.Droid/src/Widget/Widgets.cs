using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;

namespace telveTor.Droid.Widget
{
    /// <summary>
    /// Space around list rows: the given spacing between rows, plus ListTop above the first row and
    /// ListBottom below the last.
    /// </summary>
    public class SpaceItemDecoration : RecyclerView.ItemDecoration
    {
        readonly int space;

        public SpaceItemDecoration(Context context) : this(context, 0)
        {
        }

        public SpaceItemDecoration(Context context, int spaceDp)
        {
            space = (int)TypedValue.ApplyDimension(ComplexUnitType.Dip, spaceDp, context.Resources.DisplayMetrics);
        }

        public int ListTop { get; set; }

        public int ListBottom { get; set; }

        public override void GetItemOffsets(Rect outRect, View view, RecyclerView parent, RecyclerView.State state)
        {
            var position = parent.GetChildAdapterPosition(view);
            var count = parent.GetAdapter()?.ItemCount ?? 0;
            outRect.Top = position == 0 ? ListTop : space;
            outRect.Bottom = position == count - 1 ? ListBottom : 0;
        }
    }

    /// <summary>
    /// A linear layout manager whose scrolls to a position are smooth.
    /// </summary>
    public class SmoothLinearLayoutManager : LinearLayoutManager
    {
        public SmoothLinearLayoutManager(Context context) : base(context)
        {
        }

        public SmoothLinearLayoutManager(Context context, int orientation, bool reverseLayout) : base(context, orientation, reverseLayout)
        {
        }

        public int TargetPosition { get; private set; } = -1;

        public override void SmoothScrollToPosition(RecyclerView recyclerView, RecyclerView.State state, int position)
        {
            TargetPosition = position;
            base.SmoothScrollToPosition(recyclerView, state, position);
        }
    }

    /// <summary>
    /// A frame whose touches show a ripple.
    /// </summary>
    public class RippleFrameLayout : FrameLayout
    {
        public RippleFrameLayout(Context context) : base(context)
        {
        }

        public RippleFrameLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public Android.Graphics.Color RippleColor { get; set; } = new Android.Graphics.Color(0x33, 0, 0, 0);
    }

    /// <summary>
    /// A pager adapter over a list of fragments.
    /// </summary>
    public class SimpleFragmentPagerAdapter : AndroidX.Fragment.App.FragmentPagerAdapter
    {
        public SimpleFragmentPagerAdapter(AndroidX.Fragment.App.FragmentManager fm) : base(fm)
        {
        }

        public List<AndroidX.Fragment.App.Fragment> Frags { get; } = new List<AndroidX.Fragment.App.Fragment>();

        public override int Count => Frags.Count;

        public override AndroidX.Fragment.App.Fragment GetItem(int position)
        {
            return Frags[position];
        }
    }

    /// <summary>
    /// A row that slides open to show actions behind it.
    /// </summary>
    public class SwipeLayout : FrameLayout
    {
        public enum Status
        {
            Middle,
            Open,
            Close
        }

        Status status = Status.Close;

        public SwipeLayout(Context context) : base(context)
        {
        }

        public SwipeLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public event EventHandler<Status> StatusChanged;

        public Status getOpenStatus()
        {
            return status;
        }

        public void open()
        {
            setStatus(Status.Open);
        }

        public void close()
        {
            setStatus(Status.Close);
        }

        void setStatus(Status value)
        {
            if (status == value)
                return;
            status = value;
            StatusChanged?.Invoke(this, value);
        }
    }

    /// <summary>
    /// An outline with rounded top corners: the rounded rectangle reaches below the view by the
    /// radius, so its bottom corners are cut off.
    /// </summary>
    public class TopRoundedOutlineProvider : ViewOutlineProvider
    {
        readonly float radius;

        public TopRoundedOutlineProvider(float radius)
        {
            this.radius = radius;
        }

        public override void GetOutline(View view, Outline outline)
        {
            outline.SetRoundRect(0, 0, view.Width, view.Height + (int)radius, radius);
        }
    }
}
