// Stands in for the bindable Android views of MvvmCross (MvvmCross.Platforms.Android.Binding.Views/.Target) and
// MvvmCross.DroidX (recycler view and adapter, swipe refresh layout). Each keeps a binding context whose DataContext
// is the item or view model it shows; list views make and bind one row per item of ItemsSource.
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Linq;
using System.Windows.Input;
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;
using MvvmCross.Base;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Extensions;
using MvvmCross.Platforms.Android.Binding.BindingContext;

namespace MvvmCross.Platforms.Android.Binding.Views
{
    public interface IMvxListItemView : IMvxBindingContextOwner, IMvxDataConsumer
    {
        int TemplateId { get; }
        View Content { get; }
    }

    /// <summary>A row made from a template: its bindings follow its DataContext.</summary>
    public class MvxListItemView : FrameLayout, IMvxListItemView
    {
        public MvxListItemView(Context context, IMvxLayoutInflaterHolder holder, object source, int templateId) : base(context)
        {
            TemplateId = templateId;
            BindingContext = new MvxAndroidBindingContext(context, holder, source);
            Content = BindingContext is IMvxAndroidBindingContext c ? c.BindingInflate(templateId, this, true) : null;
        }
        public int TemplateId { get; }
        public View Content { get; }
        public IMvxBindingContext BindingContext { get; set; }
        public object DataContext { get => BindingContext.DataContext; set => BindingContext.DataContext = value; }
    }

    public class MvxFrameControl : FrameLayout, IMvxBindingContextOwner, IMvxDataConsumer
    {
        public MvxFrameControl(int templateId, Context context, IAttributeSet attrs) : base(context, attrs)
        {
            TemplateId = templateId;
            var holder = context as IMvxLayoutInflaterHolder;
            BindingContext = new MvxAndroidBindingContext(context, holder);
            ((IMvxAndroidBindingContext)BindingContext).BindingInflate(templateId, this, true);
        }

        public MvxFrameControl(Context context, IAttributeSet attrs) : this(0, context, attrs) { }

        public int TemplateId { get; }
        public IMvxBindingContext BindingContext { get; set; }
        public object DataContext { get => BindingContext.DataContext; set => BindingContext.DataContext = value; }
    }

    /// <summary>
    /// Unlike MvvmCross, where MvxAdapter is an Android BaseAdapter that list views use directly,
    /// this stub is a plain Java object, so it cannot be handed to an Android list. Rows come only
    /// from calls to GetView, as MvxLinearLayout makes.
    /// </summary>
    public class MvxAdapter : Java.Lang.Object
    {
        IEnumerable itemsSource;
        public MvxAdapter(Context context) : this(context, MvxBindingContextStackRegistration<IMvxAndroidBindingContext>.Current) { }
        public MvxAdapter(Context context, IMvxAndroidBindingContext bindingContext)
        {
            Context = context;
            BindingContext = bindingContext ?? new MvxAndroidBindingContext(context, context as IMvxLayoutInflaterHolder);
        }
        public Context Context { get; }
        public IMvxAndroidBindingContext BindingContext { get; }
        public int ItemTemplateId { get; set; }
        public event EventHandler DataSetChanged;

        public virtual IEnumerable ItemsSource
        {
            get => itemsSource;
            set
            {
                if (itemsSource is INotifyCollectionChanged old) old.CollectionChanged -= OnCollectionChanged;
                itemsSource = value;
                if (itemsSource is INotifyCollectionChanged now) now.CollectionChanged += OnCollectionChanged;
                NotifyDataSetChanged();
            }
        }

        void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e) => NotifyDataSetChanged();
        public virtual int Count => itemsSource.Count();
        public virtual object GetRawItem(int position) => itemsSource.ElementAt(position);
        public void NotifyDataSetChanged() => DataSetChanged?.Invoke(this, EventArgs.Empty);

        public View GetView(int position, View convertView, ViewGroup parent) => GetBindableView(convertView, GetRawItem(position), parent, ItemTemplateId);

        protected virtual View GetBindableView(View convertView, object dataContext, ViewGroup parent, int templateId)
        {
            if (convertView is IMvxListItemView item && item.TemplateId == templateId)
            {
                BindBindableView(dataContext, item);
                return convertView;
            }
            return new MvxListItemView(Context, BindingContext.LayoutInflaterHolder, dataContext, templateId);
        }

        protected virtual void BindBindableView(object source, IMvxListItemView viewToUse)
        {
            if (viewToUse != null) viewToUse.DataContext = source;
        }
    }

    public class MvxAdapterWithChangedEvent : MvxAdapter
    {
        public MvxAdapterWithChangedEvent(Context context) : base(context) { }
        public MvxAdapterWithChangedEvent(Context context, IMvxAndroidBindingContext bindingContext) : base(context, bindingContext) { }
    }

    public class MvxLinearLayout : LinearLayout
    {
        public MvxLinearLayout(Context context, IAttributeSet attrs) : this(context, attrs, new MvxAdapterWithChangedEvent(context)) { }

        public MvxLinearLayout(Context context, IAttributeSet attrs, MvxAdapterWithChangedEvent adapter) : base(context, attrs)
        {
            Adapter = adapter;
            adapter.DataSetChanged += (s, e) => Refill();
        }

        public MvxAdapterWithChangedEvent Adapter { get; }
        public IEnumerable ItemsSource { get => Adapter.ItemsSource; set => Adapter.ItemsSource = value; }
        public int ItemTemplateId { get => Adapter.ItemTemplateId; set => Adapter.ItemTemplateId = value; }

        void Refill()
        {
            RemoveAllViews();
            if (Adapter.ItemsSource == null) return;
            for (int i = 0; i < Adapter.Count; i++) AddView(Adapter.GetView(i, null, this));
        }
    }

    /// <summary>
    /// In this stub the expandable list view adds nothing to the Android view: it has no
    /// ItemsSource, templates or adapter, unlike the MvvmCross class, which binds groups and
    /// children.
    /// </summary>
    public class MvxExpandableListView : ExpandableListView
    {
        public MvxExpandableListView(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }

    /// <summary>
    /// ItemsSource, SelectedItem and HandleItemSelected are plain properties in this stub. They
    /// fill no adapter, follow no selection and never run the command, unlike MvvmCross, where
    /// ItemsSource feeds the spinner's adapter.
    /// </summary>
    public class MvxSpinner : Spinner
    {
        public MvxSpinner(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public IEnumerable ItemsSource { get; set; }
        public object SelectedItem { get; set; }
        public ICommand HandleItemSelected { get; set; }
    }

    /// <summary>
    /// These three properties only store values in this stub. Unlike MvvmCross, no adapter filters
    /// ItemsSource, PartialText does not follow typing, and SelectedObject does not change when a
    /// suggestion is picked.
    /// </summary>
    public class MvxAutoCompleteTextView : AutoCompleteTextView
    {
        public MvxAutoCompleteTextView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public IEnumerable ItemsSource { get; set; }
        public object SelectedObject { get; set; }
        public string PartialText { get; set; }
    }
}

namespace MvvmCross.Platforms.Android.Binding.Target
{
    public abstract class MvxAndroidTargetBinding : MvvmCross.Binding.Bindings.Target.MvxConvertingTargetBinding
    {
        protected MvxAndroidTargetBinding(object target) : base(target) { }
    }
}

namespace MvvmCross.DroidX
{
    public class MvxSwipeRefreshLayout : AndroidX.SwipeRefreshLayout.Widget.SwipeRefreshLayout
    {
        public MvxSwipeRefreshLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Refresh += (s, e) =>
            {
                if (RefreshCommand != null && RefreshCommand.CanExecute(null)) RefreshCommand.Execute(null);
            };
        }
        public ICommand RefreshCommand { get; set; }
    }
}

namespace MvvmCross.DroidX.RecyclerView.ItemTemplates
{
    public interface IMvxTemplateSelector
    {
        int ItemTemplateId { get; set; }
        int GetItemViewType(object forItemObject);
        int GetItemLayoutId(int fromViewType);
    }

    public class MvxDefaultTemplateSelector : IMvxTemplateSelector
    {
        public MvxDefaultTemplateSelector(int itemTemplateId) { ItemTemplateId = itemTemplateId; }
        public MvxDefaultTemplateSelector() { }
        public int ItemTemplateId { get; set; }
        public int GetItemViewType(object forItemObject) => ItemTemplateId;
        public int GetItemLayoutId(int fromViewType) => fromViewType;
    }
}

namespace MvvmCross.DroidX.RecyclerView
{
    using MvvmCross.DroidX.RecyclerView.ItemTemplates;
    using MvvmCross.Platforms.Android.Binding.Views;

    public interface IMvxRecyclerAdapter
    {
        IEnumerable ItemsSource { get; set; }
        int ItemTemplateId { get; set; }
        ICommand ItemClick { get; set; }
        ICommand ItemLongClick { get; set; }
        object GetItem(int viewPosition);
    }

    public class MvxRecyclerViewHolder : AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder, IMvxBindingContextOwner, IMvxDataConsumer
    {
        public MvxRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView)
        {
            BindingContext = context;
        }
        public IMvxBindingContext BindingContext { get; set; }
        public object DataContext { get => BindingContext.DataContext; set => BindingContext.DataContext = value; }
        public ICommand Click { get; set; }
        public ICommand LongClick { get; set; }
        public int Id { get; set; }
    }

    public class MvxRecyclerAdapter : AndroidX.RecyclerView.Widget.RecyclerView.Adapter, IMvxRecyclerAdapter
    {
        IEnumerable itemsSource;
        IMvxTemplateSelector itemTemplateSelector = new MvxDefaultTemplateSelector();

        public MvxRecyclerAdapter() : this(null) { }

        public MvxRecyclerAdapter(IMvxAndroidBindingContext bindingContext)
        {
            BindingContext = bindingContext ?? MvxBindingContextStackRegistration<IMvxAndroidBindingContext>.Current
                ?? new MvxAndroidBindingContext(global::Android.App.Application.Context, null);
        }

        public IMvxAndroidBindingContext BindingContext { get; }
        public ICommand ItemClick { get; set; }
        public ICommand ItemLongClick { get; set; }

        public IMvxTemplateSelector ItemTemplateSelector
        {
            get => itemTemplateSelector;
            set { itemTemplateSelector = value; NotifyDataSetChanged(); }
        }

        public int ItemTemplateId
        {
            get => itemTemplateSelector.ItemTemplateId;
            set => itemTemplateSelector.ItemTemplateId = value;
        }

        public virtual IEnumerable ItemsSource
        {
            get => itemsSource;
            set
            {
                if (ReferenceEquals(itemsSource, value)) return;
                if (itemsSource is INotifyCollectionChanged old) old.CollectionChanged -= OnItemsSourceCollectionChanged;
                itemsSource = value;
                if (itemsSource is INotifyCollectionChanged now) now.CollectionChanged += OnItemsSourceCollectionChanged;
                NotifyDataSetChanged();
            }
        }

        /// <summary>
        /// Every kind of collection change, such as an add, remove, move or reset, triggers one
        /// full data set refresh in this stub. MvvmCross instead maps each change to the matching
        /// ranged item notification.
        /// </summary>
        protected virtual void OnItemsSourceCollectionChanged(object sender, NotifyCollectionChangedEventArgs e) => NotifyDataSetChanged();

        public override int ItemCount => itemsSource.Count();

        public virtual object GetItem(int viewPosition) => itemsSource.ElementAt(viewPosition);

        public override int GetItemViewType(int position) => itemTemplateSelector.GetItemViewType(GetItem(position));

        public override AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var itemBindingContext = new MvxAndroidBindingContext(parent.Context, BindingContext.LayoutInflaterHolder);
            var holder = new MvxRecyclerViewHolder(InflateViewForHolder(parent, viewType, itemBindingContext), itemBindingContext)
            {
                Click = ItemClick,
                LongClick = ItemLongClick,
            };
            holder.ItemView.Click += (s, e) => Execute(holder.Click, holder.DataContext);
            holder.ItemView.LongClick += (s, e) => Execute(holder.LongClick, holder.DataContext);
            return holder;
        }

        static void Execute(ICommand command, object parameter)
        {
            if (command != null && command.CanExecute(parameter)) command.Execute(parameter);
        }

        protected virtual View InflateViewForHolder(ViewGroup parent, int viewType, IMvxAndroidBindingContext bindingContext)
            => bindingContext.BindingInflate(itemTemplateSelector.GetItemLayoutId(viewType), parent, false);

        public override void OnBindViewHolder(AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder holder, int position)
        {
            if (holder is MvxRecyclerViewHolder viewHolder)
            {
                viewHolder.DataContext = GetItem(position);
                viewHolder.Click = ItemClick;
                viewHolder.LongClick = ItemLongClick;
            }
        }

        public override void OnAttachedToRecyclerView(AndroidX.RecyclerView.Widget.RecyclerView recyclerView) => base.OnAttachedToRecyclerView(recyclerView);
        public override long GetItemId(int position) => base.GetItemId(position);
    }

    public class MvxRecyclerView : AndroidX.RecyclerView.Widget.RecyclerView
    {
        public MvxRecyclerView(Context context, IAttributeSet attrs) : this(context, attrs, 0, new MvxRecyclerAdapter(context as IMvxBindingContextOwner != null ? (IMvxAndroidBindingContext)((IMvxBindingContextOwner)context).BindingContext : null)) { }

        public MvxRecyclerView(Context context, IAttributeSet attrs, int defStyle, IMvxRecyclerAdapter adapter) : base(context, attrs, defStyle)
        {
            SetLayoutManager(new AndroidX.RecyclerView.Widget.LinearLayoutManager(context));
            if (adapter != null) Adapter = adapter;
        }

        public IMvxRecyclerAdapter Adapter
        {
            get => GetAdapter() as IMvxRecyclerAdapter;
            set
            {
                var existing = Adapter;
                if (existing == value) return;
                if (value != null && existing != null)
                {
                    value.ItemsSource = existing.ItemsSource;
                    value.ItemTemplateId = existing.ItemTemplateId;
                    value.ItemClick = existing.ItemClick;
                    value.ItemLongClick = existing.ItemLongClick;
                }
                SetAdapter(value as AndroidX.RecyclerView.Widget.RecyclerView.Adapter);
            }
        }

        public IEnumerable ItemsSource
        {
            get => Adapter?.ItemsSource;
            set { if (Adapter != null) Adapter.ItemsSource = value; }
        }

        public int ItemTemplateId
        {
            get => Adapter?.ItemTemplateId ?? 0;
            set { if (Adapter != null) Adapter.ItemTemplateId = value; }
        }

        public ICommand ItemClick
        {
            get => Adapter?.ItemClick;
            set { if (Adapter != null) Adapter.ItemClick = value; }
        }

        public ICommand ItemLongClick
        {
            get => Adapter?.ItemLongClick;
            set { if (Adapter != null) Adapter.ItemLongClick = value; }
        }
    }
}
