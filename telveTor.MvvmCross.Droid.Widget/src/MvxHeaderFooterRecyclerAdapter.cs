/*
 * Wraps an MvvmCross recycler adapter so that fixed header layouts come before the bound items and
 * footer layouts come after them, all in one list. Positions are laid out as headers, then items,
 * then footers. GetItemViewType encodes which section a position is in, and OnCreateViewHolder
 * decodes that to pick a layout. Bindable positions are shifted by the header count before
 * reaching the base adapter. When a GridLayoutManager is attached, headers and footers are made to
 * span the full row.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Android.Views;
using MvvmCross.Binding;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Extensions;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using AndroidX.RecyclerView.Widget;
using MvvmCross.DroidX.RecyclerView;

namespace telveTor.MvvmCross.Droid.Widget
{
    public class MvxHeaderFooterRecyclerAdapter : MvxRecyclerAdapter
    {
        /// <summary>
        /// View types 1 to 998 are headers, 999 is the bound item, and 1000 and up are footers, so
        /// OnCreateViewHolder can tell them apart by comparing against typeItem.
        /// </summary>
        private const int typeHeaderBase = 1;
        private const int typeItem = 999;
        private const int typeFooterBase = 1000;

        private List<HeaderInfo> headerViews = new List<HeaderInfo>();
        private List<FooterInfo> footerViews = new List<FooterInfo>();

        /// <summary>
        /// If this is null, GetItemId falls back to each item's own hash code.
        /// </summary>
        private Func<object, long> selector;

        public void SetStableIdSelector(Func<object, long> selector)
        {
            this.selector = selector;
        }

        public int HeaderCount { get { return headerViews.Count; } }

        public void AddHeaderView(int layoutId)
        {
            headerViews.Add(new HeaderInfo { ResourceID = layoutId });
        }

        public int FooterCount { get { return footerViews.Count; } }

        public void AddFooterView(int layoutId)
        {
            footerViews.Add(new FooterInfo { ResourceID = layoutId });
        }

        /// <summary>
        /// FooterView is set only once OnCreateViewHolder has inflated that footer, so this returns
        /// null before then and for indexes out of range.
        /// </summary>
        public View GetFooterView(int footerPosition)
        {
            if (footerPosition >= 0 && footerPosition < FooterCount)
            {
                return footerViews[footerPosition].FooterView;
            }
            return null;
        }

        IMvxBindingContextOwner contextOwner;

        /// <summary>
        /// The owner's binding context must be an IMvxAndroidBindingContext or this cast throws.
        /// The owner is kept so header and footer layouts can be inflated with its bindings.
        /// </summary>
        public MvxHeaderFooterRecyclerAdapter(IMvxBindingContextOwner contextOwner) : base((IMvxAndroidBindingContext)contextOwner.BindingContext)
        {
            // Stable ids need GetItemId to return the same value for the same entry across
            // updates.
            HasStableIds = true;
            this.contextOwner = contextOwner;
        }

        public override int GetItemViewType(int position)
        {
            if (position < HeaderCount)
            {
                return typeHeaderBase + position;
            }
            else if (position >= HeaderCount + base.ItemCount)
            {
                // Adds the absolute position, so OnCreateViewHolder can recover the footer index.
                // For example, with 2 headers and 5 items, position 7 gives 1007.
                return typeFooterBase + position;
            }
            return typeItem;
        }

        public override int ItemCount
        {
            get { return base.ItemCount + HeaderCount + footerViews.Count; }
        }

        public override System.Collections.IEnumerable ItemsSource
        {
            get { return base.ItemsSource; }
            set
            {
                // Assigning the instance already in use is ignored, so the base setter runs only
                // for a different collection.
                if (base.ItemsSource != value)
                {
                    base.ItemsSource = value;
                }
            }
        }

        public override long GetItemId(int position)
        {

            // The info objects do not override GetHashCode, so header and footer ids follow object
            // identity and stay fixed while the entry exists.
            if (position < HeaderCount)
                return headerViews[position].GetHashCode();
            else if (position >= HeaderCount + base.ItemCount)
                return footerViews[position - base.ItemCount - HeaderCount].GetHashCode();

            if (selector != null)
                return selector(ItemsSource.ElementAt(position - HeaderCount));
            else
                return ItemsSource.ElementAt(position - HeaderCount).GetHashCode();
        }

        public override AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            if (viewType < typeItem)
            {
                // Header types start at 1, so type 1 maps to index 0.
                HeaderInfo hInfo = headerViews[viewType - typeHeaderBase];
                var bindingContext = new MvxAndroidBindingContext(parent.Context, BindingContext.LayoutInflaterHolder);
                return new HeaderViewHolder(contextOwner.BindingInflate(hInfo.ResourceID, parent, false), bindingContext);
            }
            else if (viewType > typeItem)
            {
                // This reverses the footer encoding: 1007 − 1000 − 5 − 2 gives index 0. It relies
                // on the item and header counts being unchanged since the type was computed.
                FooterInfo info = footerViews[viewType - typeFooterBase - base.ItemCount - HeaderCount];
                var bindingContext = new MvxAndroidBindingContext(parent.Context, BindingContext.LayoutInflaterHolder);
                info.FooterView = contextOwner.BindingInflate(info.ResourceID, parent, false);
                return new FooterViewHolder(info.FooterView, bindingContext);
            }
            else
            {
                // Item rows use the recycler view's item template, so the parent must be an
                // MvxRecyclerView.
                return base.OnCreateViewHolder(parent, (parent as MvxRecyclerView).ItemTemplateId);
            }
        }

        public override void OnAttachedToRecyclerView(AndroidX.RecyclerView.Widget.RecyclerView recyclerView)
        {
            base.OnAttachedToRecyclerView(recyclerView);

            var gridLayoutManager = recyclerView.GetLayoutManager() as GridLayoutManager;
            if (gridLayoutManager != null)
            {
                applyHeaderFooterSpanSize(gridLayoutManager);
            }
        }

        public override void OnBindViewHolder(AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder holder, int position)
        {
            // Only item rows are bound here, shifted so that position 3 with 2 headers binds item
            // 1. Headers and footers get their bindings through BindingInflate when they are
            // created.
            if (position >= HeaderCount && position < HeaderCount + base.ItemCount)
            {
                base.OnBindViewHolder(holder, position - HeaderCount);
            }
        }


        private void applyHeaderFooterSpanSize(GridLayoutManager gridLayoutManager)
        {
            gridLayoutManager.SetSpanSizeLookup(new HeaderFooterSpanSizeLookup(this, gridLayoutManager.SpanCount));
        }

        private sealed class HeaderViewHolder : MvxRecyclerViewHolder
        {
            /// <summary>
            /// Header and footer holders are marked not recyclable, so RecyclerView will not reuse
            /// them for other rows.
            /// </summary>
            public HeaderViewHolder(View itemView, IMvxAndroidBindingContext bindingContext) : base(itemView, bindingContext) { IsRecyclable = false; }
        }

        private sealed class FooterViewHolder : MvxRecyclerViewHolder
        {
            public FooterViewHolder(View itemView, IMvxAndroidBindingContext bindingContext) : base(itemView, bindingContext) { IsRecyclable = false; }
        }

        private sealed class HeaderFooterSpanSizeLookup : GridLayoutManager.SpanSizeLookup
        {
            readonly MvxHeaderFooterRecyclerAdapter adapter;
            readonly int size;

            public HeaderFooterSpanSizeLookup(MvxHeaderFooterRecyclerAdapter adapter, int size)
            {
                this.adapter = adapter;
                this.size = size;
            }

            /// <summary>
            /// Headers and footers fill the whole row, and items take one span each. For example,
            /// with 3 spans, 1 header, 4 items and 1 footer, positions 0 and 5 return 3 and the
            /// others return 1. The span count is the one captured when the adapter was attached.
            /// </summary>
            public override int GetSpanSize(int position)
            {
                bool isHeaderOrFooter = (((adapter.HeaderCount > 0 && position <= (adapter.HeaderCount - 1))) ||
                                         (adapter.FooterCount > 0 && position >= (adapter.ItemCount - adapter.FooterCount)));
                if (isHeaderOrFooter)
                {
                    return size;
                }

                return 1;
            }
        }

        private sealed class HeaderInfo
        {
            public int ResourceID { get; set; }
        }

        private sealed class FooterInfo
        {
            public int ResourceID { get; set; }

            public View FooterView { get; set; }
        }
    }
}
