// Stands in for AndroidX.RecyclerView: the recycler view asks its adapter for a holder per item and binds it whenever
// the adapter or its data changes (every row is "on screen"), so adapter code runs as on a device.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Util;
using Android.Views;

namespace AndroidX.RecyclerView.Widget
{
    public class RecyclerView : ViewGroup
    {
        public const int ScrollStateIdle = 0, ScrollStateDragging = 1, ScrollStateSettling = 2;
        public const int NoPosition = -1;
        Adapter adapter;
        LayoutManager layout;
        readonly List<ItemDecoration> decorations = new List<ItemDecoration>();
        readonly List<OnScrollListener> scrollListeners = new List<OnScrollListener>();
        internal readonly List<ViewHolder> Holders = new List<ViewHolder>();
        int scrollOffset;

        public RecyclerView(Context context) : base(context) { }
        public RecyclerView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public RecyclerView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle) { }

        public Adapter GetAdapter() => adapter;
        public virtual void SetAdapter(Adapter value)
        {
            if (adapter != null) adapter.Observers.Remove(this);
            adapter = value;
            if (adapter != null) { adapter.Observers.Add(this); adapter.OnAttachedToRecyclerView(this); }
            Rebind();
        }
        public void SetLayoutManager(LayoutManager value) { layout = value; if (layout != null) layout.Recycler = this; }
        public LayoutManager GetLayoutManager() => layout;
        public void AddItemDecoration(ItemDecoration decor) => decorations.Add(decor);
        public void AddOnScrollListener(OnScrollListener listener) => scrollListeners.Add(listener);
        public void RemoveOnScrollListener(OnScrollListener listener) => scrollListeners.Remove(listener);
        /// <summary>
        /// The animator is dropped here, unlike AndroidX, which uses the item animator it is given
        /// to animate item changes.
        /// </summary>
        public void SetItemAnimator(ItemAnimator animator) { }
        public bool HasFixedSize { get; set; }
        public int GetChildAdapterPosition(View child) => Holders.FindIndex(h => h.ItemView == child);
        public ViewHolder FindViewHolderForAdapterPosition(int position) => position >= 0 && position < Holders.Count ? Holders[position] : null;
        /// <summary>
        /// Downward scrolling (a positive direction) always gives false in this stub, and upward
        /// depends only on the offset kept by ScrollBy. AndroidX asks the layout manager whether
        /// the content can move either way.
        /// </summary>
        public bool CanScrollVertically(int direction) => direction < 0 ? scrollOffset > 0 : false;
        public int ComputeVerticalScrollOffset() => scrollOffset;
        /// <summary>
        /// Both scroll calls do nothing in this stub, unlike AndroidX, which hands the scroll to
        /// its layout manager.
        /// </summary>
        public void ScrollToPosition(int position) { }
        public void SmoothScrollToPosition(int position) { }
        /// <summary>A scroll by the user's finger.</summary>
        public void ScrollBy(int dx, int dy)
        {
            scrollOffset = Math.Max(0, scrollOffset + dy);
            foreach (var l in scrollListeners.ToList()) l.OnScrolled(this, dx, dy);
            foreach (var l in scrollListeners.ToList()) l.OnScrollStateChanged(this, ScrollStateIdle);
        }

        /// <summary>
        /// A holder is created and bound for every item on each rebind. AndroidX creates holders
        /// only for the rows that fit on screen and recycles them as the list scrolls.
        /// </summary>
        internal void Rebind()
        {
            RemoveAllViews();
            Holders.Clear();
            if (adapter == null) return;
            int count = adapter.ItemCount;
            for (int i = 0; i < count; i++)
            {
                var holder = adapter.OnCreateViewHolder(this, adapter.GetItemViewType(i));
                holder.Position = i;
                adapter.OnBindViewHolder(holder, i);
                Holders.Add(holder);
                if (holder.ItemView != null) AddView(holder.ItemView);
            }
        }

        public abstract class Adapter : Java.Lang.Object
        {
            internal readonly List<RecyclerView> Observers = new List<RecyclerView>();
            public abstract int ItemCount { get; }
            public bool HasStableIds { get; set; }
            public abstract ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType);
            public abstract void OnBindViewHolder(ViewHolder holder, int position);
            public virtual int GetItemViewType(int position) => 0;
            public virtual long GetItemId(int position) => NoPosition;
            public virtual void OnAttachedToRecyclerView(RecyclerView recyclerView) { }
            public virtual void OnViewAttachedToWindow(Java.Lang.Object holder) { }
            public virtual void OnViewDetachedFromWindow(Java.Lang.Object holder) { }
            public virtual void OnViewRecycled(Java.Lang.Object holder) { }
            /// <summary>
            /// Every notify call rebuilds all holders in this stub. AndroidX rebinds only the
            /// positions named and animates those changes.
            /// </summary>
            public void NotifyDataSetChanged() { foreach (var r in Observers.ToList()) r.Rebind(); }
            public void NotifyItemChanged(int position) => NotifyDataSetChanged();
            public void NotifyItemInserted(int position) => NotifyDataSetChanged();
            public void NotifyItemRemoved(int position) => NotifyDataSetChanged();
            public void NotifyItemRangeChanged(int start, int count) => NotifyDataSetChanged();
            public void NotifyItemRangeInserted(int start, int count) => NotifyDataSetChanged();
            public void NotifyItemRangeRemoved(int start, int count) => NotifyDataSetChanged();
            public void NotifyItemMoved(int from, int to) => NotifyDataSetChanged();
        }

        public abstract class ViewHolder : Java.Lang.Object
        {
            protected ViewHolder(View itemView) { ItemView = itemView; }
            public View ItemView { get; }
            internal int Position = NoPosition;
            public int AdapterPosition => Position;
            public int BindingAdapterPosition => Position;
            public int LayoutPosition => Position;
            public bool IsRecyclable { get; set; } = true;
            public int ItemViewType { get; internal set; }
        }

        public abstract class LayoutManager : Java.Lang.Object
        {
            internal RecyclerView Recycler;
            public virtual void SmoothScrollToPosition(RecyclerView recyclerView, State state, int position) { }
            public virtual void ScrollToPosition(int position) { }
            public int ItemCount => Recycler?.GetAdapter()?.ItemCount ?? 0;
            public int ChildCount => Recycler?.ChildCount ?? 0;
        }

        public class State : Java.Lang.Object { public int ItemCount { get; set; } }
        public abstract class ItemDecoration : Java.Lang.Object
        {
            public virtual void GetItemOffsets(Android.Graphics.Rect outRect, View view, RecyclerView parent, State state) { }
        }
        public abstract class ItemAnimator : Java.Lang.Object { }
        public abstract class OnScrollListener : Java.Lang.Object
        {
            public virtual void OnScrolled(RecyclerView recyclerView, int dx, int dy) { }
            public virtual void OnScrollStateChanged(RecyclerView recyclerView, int newState) { }
        }
        public new class LayoutParams : MarginLayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height) { }
            public LayoutParams(ViewGroup.LayoutParams source) : base(source) { }
        }
    }

    public class LinearLayoutManager : RecyclerView.LayoutManager
    {
        public const int Horizontal = 0, Vertical = 1;
        public LinearLayoutManager(Context context) : this(context, Vertical, false) { }
        public LinearLayoutManager(Context context, int orientation, bool reverseLayout) { Orientation = orientation; ReverseLayout = reverseLayout; }
        public int Orientation { get; set; }
        public bool ReverseLayout { get; set; }
        /// <summary>
        /// The first visible position is 0 whatever the scroll offset, and the last is the final
        /// item (-1 when the list is empty). AndroidX reports the rows actually laid out on screen.
        /// </summary>
        public int FindFirstVisibleItemPosition() => ItemCount > 0 ? 0 : RecyclerView.NoPosition;
        public int FindLastVisibleItemPosition() => ItemCount - 1;
        public int FindFirstCompletelyVisibleItemPosition() => FindFirstVisibleItemPosition();
        public int FindLastCompletelyVisibleItemPosition() => FindLastVisibleItemPosition();
    }

    public class GridLayoutManager : LinearLayoutManager
    {
        public GridLayoutManager(Context context, int spanCount) : base(context) { SpanCount = spanCount; }
        public int SpanCount { get; set; }
        public SpanSizeLookup Lookup { get; private set; }
        public void SetSpanSizeLookup(SpanSizeLookup lookup) { Lookup = lookup; }
        public abstract class SpanSizeLookup : Java.Lang.Object
        {
            public abstract int GetSpanSize(int position);
        }
    }

    public class PagerSnapHelper : Java.Lang.Object
    {
        public RecyclerView Attached { get; private set; }
        /// <summary>
        /// Attaching only records the view. AndroidX's snap helper also snaps scrolling to whole
        /// pages.
        /// </summary>
        public void AttachToRecyclerView(RecyclerView recyclerView) { Attached = recyclerView; }
    }
}
