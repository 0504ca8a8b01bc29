// Stands in for MvvmCross.Platforms.Android (setup, start activity, activities and fragments with their view model,
// binding context, presenter, presentation attributes, intent-result tasks) and the Android parts of the Color and
// Visibility plugins. The setup runs once, from the start activity: Setup's constructor, InitializePrimary,
// InitializeSecondary (binding factories, plugins, App.Initialize); then the start activity runs the app start. The
// presenter maps each view model to the activity or fragment made for it (by the view's generic view model type, else
// the concrete type of its ViewModel property, as MvvmCross's view type finder does) and, when a view model is shown,
// starts that activity (ActivityThread runs its lifecycle) or adds the fragment to its host activity's container; a
// view model without an Android view is refused (KeyNotFoundException), as MvvmCross refuses it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.App;
using Microsoft.Extensions.Logging;
using MvvmCross.Base;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Bindings.Target.Construction;
using MvvmCross.IoC;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Presenters;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using MvvmCross.Presenters.Hints;
using MvvmCross.ViewModels;
using MvvmCross.Views;

namespace MvvmCross.Views
{
    public interface IMvxView : IMvxDataConsumer
    {
        IMvxViewModel ViewModel { get; set; }
    }

    public interface IMvxView<TViewModel> : IMvxView where TViewModel : class, IMvxViewModel
    {
        new TViewModel ViewModel { get; set; }
    }
}

namespace MvvmCross.UI
{
    public enum MvxVisibility { Visible, Hidden, Collapsed }

    public interface IMvxNativeVisibility
    {
        object ToNative(MvxVisibility visibility);
    }
}

namespace MvvmCross.Plugin.Color.Platforms.Android
{
    public class MvxAndroidColor : MvvmCross.UI.IMvxNativeColor
    {
        public object ToNative(System.Drawing.Color color) => new global::Android.Graphics.Color(color.R, color.G, color.B, color.A);
    }
}

namespace MvvmCross.Plugin.Visibility.Platforms.Android
{
    public class MvxDroidVisibility : MvvmCross.UI.IMvxNativeVisibility
    {
        public object ToNative(MvvmCross.UI.MvxVisibility visibility)
        {
            switch (visibility)
            {
                case MvvmCross.UI.MvxVisibility.Visible: return ViewStates.Visible;
                case MvvmCross.UI.MvxVisibility.Hidden: return ViewStates.Invisible;
                default: return ViewStates.Gone;
            }
        }
    }
}

namespace MvvmCross.Platforms.Android
{
    public interface IMvxAndroidCurrentTopActivity
    {
        Activity Activity { get; }
    }

    public interface IMvxAndroidGlobals
    {
        Context ApplicationContext { get; }
    }

    public class MvxAndroidCurrentTopActivity : IMvxAndroidCurrentTopActivity
    {
        public Activity Activity => ActivityThread.Current;
    }
}

namespace MvvmCross.Platforms.Android.Core
{
    using MvvmCross.Platforms.Android;

    public abstract class MvxAndroidSetup : MvvmCross.Core.MvxSetup, IMvxAndroidGlobals
    {
        public Context ApplicationContext => global::Android.App.Application.Context;

        /// <summary>The assemblies whose views the layouts may name.</summary>
        protected virtual IEnumerable<Assembly> AndroidViewAssemblies => new[] { typeof(View).Assembly, typeof(MvxAndroidSetup).Assembly };

        /// <summary>The assemblies holding the app's activities and fragments.</summary>
        protected virtual IEnumerable<Assembly> GetViewAssemblies() => new[] { GetType().Assembly };

        protected override IMvxViewDispatcher CreateViewDispatcher() => new MvxAndroidViewPresenter(GetViewAssemblies());

        protected override void RegisterDefaultSetupDependencies(IMvxIoCProvider iocProvider)
        {
            base.RegisterDefaultSetupDependencies(iocProvider);
            iocProvider.RegisterSingleton<IMvxAndroidCurrentTopActivity>(new MvxAndroidCurrentTopActivity());
            iocProvider.RegisterSingleton<IMvxAndroidGlobals>(this);
            iocProvider.RegisterSingleton<IMvxTargetBindingFactoryRegistry>(MvxTargetBindingFactoryRegistry.Instance);
        }

        public override void InitializeSecondary()
        {
            FillTargetFactories(MvxTargetBindingFactoryRegistry.Instance);
            base.InitializeSecondary();
        }

        protected virtual void FillTargetFactories(IMvxTargetBindingFactoryRegistry registry)
        {
        }
    }

    public abstract class MvxAndroidSetup<TApplication> : MvxAndroidSetup where TApplication : class, IMvxApplication
    {
        protected override IMvxApplication CreateApp(IMvxIoCProvider iocProvider) => (IMvxApplication)iocProvider.IoCConstruct(typeof(TApplication));

        protected override IEnumerable<Assembly> GetViewAssemblies() => new[] { GetType().Assembly };
    }

    /// <summary>Runs the app's setup once per process, as MvvmCross does from the first activity.</summary>
    public static class MvxAndroidSetupSingleton
    {
        static readonly object sync = new object();
        public static MvxAndroidSetup Instance { get; private set; }

        public static MvxAndroidSetup EnsureInitialized(Activity from)
        {
            lock (sync)
            {
                if (Instance != null) return Instance;
                var setupType = from.GetType().Assembly.GetTypes()
                    .FirstOrDefault(t => !t.IsAbstract && typeof(MvxAndroidSetup).IsAssignableFrom(t))
                    ?? throw new MvvmCross.Exceptions.MvxException("No setup class found in " + from.GetType().Assembly.GetName().Name);
                var setup = (MvxAndroidSetup)Activator.CreateInstance(setupType);
                setup.InitializePrimary();
                setup.InitializeSecondary();
                Instance = setup;
                return setup;
            }
        }

        /// <summary>Forgets the setup (a new process).</summary>
        public static void Reset() { lock (sync) Instance = null; }
    }
}

namespace MvvmCross.Platforms.Android.Binding.BindingContext
{
    public interface IMvxLayoutInflaterHolder
    {
        LayoutInflater LayoutInflater { get; }
    }

    public interface IMvxAndroidBindingContext : IMvxBindingContext
    {
        IMvxLayoutInflaterHolder LayoutInflaterHolder { get; set; }
        View BindingInflate(int resourceId, ViewGroup viewGroup, bool attachToRoot);
    }

    public class MvxAndroidBindingContext : MvxBindingContext, IMvxAndroidBindingContext
    {
        readonly Context context;
        public MvxAndroidBindingContext(Context context, IMvxLayoutInflaterHolder layoutInflaterHolder, object source = null) : base(source)
        {
            this.context = context;
            LayoutInflaterHolder = layoutInflaterHolder;
        }
        public IMvxLayoutInflaterHolder LayoutInflaterHolder { get; set; }
        // no layout files here: the inflated view is an empty view group that makes its children on demand
        public View BindingInflate(int resourceId, ViewGroup viewGroup, bool attachToRoot)
            => (LayoutInflaterHolder?.LayoutInflater ?? new LayoutInflater(context)).Inflate(resourceId, viewGroup, attachToRoot);
    }

    public static class MvxAndroidBindingContextHelpers
    {
        public static View BindingInflate(this IMvxBindingContextOwner owner, int resourceId, ViewGroup viewGroup)
            => owner.BindingInflate(resourceId, viewGroup, viewGroup != null);

        public static View BindingInflate(this IMvxBindingContextOwner owner, int resourceId, ViewGroup viewGroup, bool attachToRoot)
        {
            if (owner.BindingContext is IMvxAndroidBindingContext context) return context.BindingInflate(resourceId, viewGroup, attachToRoot);
            var ctx = (owner as Context) ?? (owner as AndroidX.Fragment.App.Fragment)?.Activity ?? (owner as View)?.Context ?? global::Android.App.Application.Context;
            return new LayoutInflater(ctx).Inflate(resourceId, viewGroup, attachToRoot);
        }
    }
}

namespace MvvmCross.Platforms.Android.Views
{
    using MvvmCross.Platforms.Android.Core;

    public interface IMvxAndroidView : IMvxView, IMvxBindingContextOwner
    {
    }

    public class MvxActivity : AppCompatActivity, IMvxAndroidView, IMvxLayoutInflaterHolder
    {
        public MvxActivity()
        {
            BindingContext = new MvxAndroidBindingContext(this, this);
        }

        public IMvxBindingContext BindingContext { get; set; }

        public object DataContext
        {
            get => BindingContext.DataContext;
            set => BindingContext.DataContext = value;
        }

        public IMvxViewModel ViewModel
        {
            get => DataContext as IMvxViewModel;
            set
            {
                DataContext = value;
                OnViewModelSet();
            }
        }

        protected virtual void OnViewModelSet()
        {
        }

        public static event EventHandler<MvvmCross.Platforms.Android.Views.Base.MvxIntentResultEventArgs> ActivityResultReceived;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            if (ViewModel == null && MvxAndroidSetupSingleton.Instance != null)
            {
                var viewModel = MvxAndroidViewPresenter.ViewModelFor(this);
                if (viewModel != null) ViewModel = viewModel;
            }
            ViewModel?.ViewCreated();
        }

        protected override void OnStart() { base.OnStart(); ViewModel?.ViewAppearing(); MvxAndroidViewPresenter.ActivityStarted(this); }
        protected override void OnResume() { base.OnResume(); ViewModel?.ViewAppeared(); }
        protected override void OnPause() { ViewModel?.ViewDisappearing(); base.OnPause(); }
        protected override void OnStop() { ViewModel?.ViewDisappeared(); base.OnStop(); }

        protected override void OnDestroy()
        {
            ViewModel?.ViewDestroy(IsFinishing);
            MvxAndroidViewPresenter.ViewGone(this);
            base.OnDestroy();
        }

        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);
            ActivityResultReceived?.Invoke(this, new MvvmCross.Platforms.Android.Views.Base.MvxIntentResultEventArgs(requestCode, resultCode, data));
        }
    }

    public class MvxActivity<TViewModel> : MvxActivity, IMvxView<TViewModel> where TViewModel : class, IMvxViewModel
    {
        public new TViewModel ViewModel
        {
            get => (TViewModel)base.ViewModel;
            set => base.ViewModel = value;
        }
    }

    /// <summary>The first activity: runs the setup once, then the app start.</summary>
    public abstract class MvxStartActivity : MvxActivity
    {
        readonly int resourceId;
        Bundle bundle;
        bool started;

        protected MvxStartActivity(int resourceId)
        {
            this.resourceId = resourceId;
        }

        protected override void OnCreate(Bundle bundle)
        {
            this.bundle = bundle;
            MvxAndroidSetupSingleton.EnsureInitialized(this);
            base.OnCreate(bundle);
            SetContentView(resourceId);
        }

        /// <summary>The app start run on the first resume (the host may wait for it); null before.</summary>
        public Task AppStartTask { get; private set; }

        protected override void OnResume()
        {
            base.OnResume();
            if (started || IsFinishing) return;
            started = true;
            AppStartTask = RunAppStartAsync(bundle);
        }

        protected virtual Task RunAppStartAsync(Bundle bundle)
        {
            var appStart = Mvx.IoCProvider.Resolve<IMvxAppStart>();
            return appStart.IsStarted ? Task.CompletedTask : appStart.StartAsync(bundle);
        }
    }
}

namespace MvvmCross.Platforms.Android.Views.Fragments
{
    using MvvmCross.Platforms.Android.Views;

    public class MvxFragment : AndroidX.Fragment.App.Fragment, IMvxAndroidView, IMvxLayoutInflaterHolder
    {
        public MvxFragment()
        {
            BindingContext = new MvxAndroidBindingContext(null, this);
        }

        public IMvxBindingContext BindingContext { get; set; }

        public object DataContext
        {
            get => BindingContext.DataContext;
            set => BindingContext.DataContext = value;
        }

        public virtual IMvxViewModel ViewModel
        {
            get => DataContext as IMvxViewModel;
            set
            {
                DataContext = value;
                OnViewModelSet();
            }
        }

        public string UniqueImmutableCacheTag => Tag;

        protected virtual void OnViewModelSet()
        {
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            ViewModel?.ViewCreated();
        }

        public override void OnStart() { base.OnStart(); ViewModel?.ViewAppearing(); }
        public override void OnResume() { base.OnResume(); ViewModel?.ViewAppeared(); }
        public override void OnPause() { ViewModel?.ViewDisappearing(); base.OnPause(); }
        public override void OnStop() { ViewModel?.ViewDisappeared(); base.OnStop(); }

        public override void OnDestroy()
        {
            ViewModel?.ViewDestroy(true);
            MvxAndroidViewPresenter.ViewGone(this);
            base.OnDestroy();
        }
    }

    public class MvxFragment<TViewModel> : MvxFragment, IMvxView<TViewModel> where TViewModel : class, IMvxViewModel
    {
        public new TViewModel ViewModel
        {
            get => (TViewModel)base.ViewModel;
            set => base.ViewModel = value;
        }
    }
}

namespace MvvmCross.Platforms.Android.Views.Base
{
    public class MvxIntentResultEventArgs : EventArgs
    {
        public MvxIntentResultEventArgs(int requestCode, Result resultCode, Intent data)
        {
            RequestCode = requestCode;
            ResultCode = resultCode;
            Data = data;
        }

        public int RequestCode { get; }
        public Result ResultCode { get; }
        public Intent Data { get; }
    }

    /// <summary>Starts an activity for a result from the top activity and gets the result back.</summary>
    public class MvxAndroidTask
    {
        protected void StartActivityForResult(int requestCode, Intent intent)
        {
            var activity = Mvx.IoCProvider.Resolve<MvvmCross.Platforms.Android.IMvxAndroidCurrentTopActivity>().Activity;
            if (activity == null) throw new MvvmCross.Exceptions.MvxException("No activity to start an activity for result from");
            MvvmCross.Platforms.Android.Views.MvxActivity.ActivityResultReceived -= OnResult;
            MvvmCross.Platforms.Android.Views.MvxActivity.ActivityResultReceived += OnResult;
            activity.StartActivityForResult(intent, requestCode);
        }

        void OnResult(object sender, MvxIntentResultEventArgs e)
        {
            MvvmCross.Platforms.Android.Views.MvxActivity.ActivityResultReceived -= OnResult;
            ProcessMvxIntentResult(e);
        }

        protected virtual void ProcessMvxIntentResult(MvxIntentResultEventArgs result)
        {
        }
    }
}

namespace MvvmCross.Presenters.Attributes
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public abstract class MvxBasePresentationAttribute : Attribute
    {
        /// <summary>The view model the view is shown for, when the view serves several.</summary>
        public Type ViewModelType { get; set; }
        public Type ViewType { get; set; }
    }
}

namespace MvvmCross.Platforms.Android.Presenters.Attributes
{
    using MvvmCross.Presenters.Attributes;

    public enum MvxPopBackStack { Inclusive = 1, Exclusive = 0 }

    public class MvxActivityPresentationAttribute : MvxBasePresentationAttribute
    {
    }

    public class MvxFragmentPresentationAttribute : MvxBasePresentationAttribute
    {
        public const int DefaultFragmentContentId = global::Android.Resource.Id.Content;

        /// <summary>
        /// Only the host view model type, container id, back stack flag, host view type, tag and
        /// add flag are kept here. The animation, transition style, cache and pop-back-stack
        /// arguments are dropped, while MvvmCross keeps each of them in a property of the attribute
        /// for its presenter.
        /// </summary>
        public MvxFragmentPresentationAttribute(Type activityHostViewModelType = null, int fragmentContentId = DefaultFragmentContentId, bool addToBackStack = false,
            int enterAnimation = int.MinValue, int exitAnimation = int.MinValue, int popEnterAnimation = int.MinValue, int popExitAnimation = int.MinValue,
            int transitionStyle = int.MinValue, Type fragmentHostViewType = null, bool isCacheableFragment = false, string tag = null,
            string popBackStackImmediateName = "", MvxPopBackStack popBackStackImmediateFlag = MvxPopBackStack.Inclusive, bool addFragment = false)
        {
            ActivityHostViewModelType = activityHostViewModelType;
            FragmentContentId = fragmentContentId;
            AddToBackStack = addToBackStack;
            FragmentHostViewType = fragmentHostViewType;
            Tag = tag;
            AddFragment = addFragment;
        }

        public Type ActivityHostViewModelType { get; set; }
        public int FragmentContentId { get; set; }
        public bool AddToBackStack { get; set; }
        public Type FragmentHostViewType { get; set; }
        public string Tag { get; set; }
        public bool AddFragment { get; set; }
    }
}

namespace MvvmCross.Platforms.Android.Presenters
{
    using MvvmCross.Platforms.Android.Views;
    using MvvmCross.Platforms.Android.Views.Fragments;

    /// <summary>
    /// The view dispatcher of the Android setup: shows each view model in the activity or fragment made for it.
    /// Stack lists the shown view models, the top one last.
    /// </summary>
    public class MvxAndroidViewPresenter : MvxMainThreadAsyncDispatcher, IMvxViewDispatcher
    {
        const string LaunchKey = "MvxLaunchData";
        static readonly Dictionary<string, IMvxViewModel> pending = new Dictionary<string, IMvxViewModel>();
        static MvxAndroidViewPresenter current;
        readonly IEnumerable<Assembly> viewAssemblies;
        Dictionary<Type, Type> views;
        readonly List<(IMvxViewModel ViewModel, object View)> stack = new List<(IMvxViewModel, object)>();
        readonly object sync = new object();

        public MvxAndroidViewPresenter(IEnumerable<Assembly> viewAssemblies)
        {
            this.viewAssemblies = viewAssemblies.ToList();
            current = this;
        }

        public event EventHandler StackChanged;

        public IReadOnlyList<IMvxViewModel> Stack { get { lock (sync) return stack.Select(e => e.ViewModel).ToList(); } }
        public IMvxViewModel Current => Stack.LastOrDefault();

        /// <summary>The view type made for the view model type, or null when the app has none.</summary>
        public Type ViewTypeFor(Type viewModelType)
        {
            if (views == null)
            {
                var map = new Dictionary<Type, Type>();
                foreach (var type in viewAssemblies.SelectMany(a => a.GetTypes()))
                {
                    if (type.IsAbstract || type.IsGenericTypeDefinition) continue;
                    if (!typeof(Activity).IsAssignableFrom(type) && !typeof(AndroidX.Fragment.App.Fragment).IsAssignableFrom(type)) continue;
                    var vm = type.GetInterfaces().Where(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IMvxView<>)).Select(i => i.GetGenericArguments()[0]).FirstOrDefault()
                        ?? type.GetProperties().Where(p => p.Name == "ViewModel" && !p.PropertyType.IsInterface && !p.PropertyType.IsAbstract).Select(p => p.PropertyType).FirstOrDefault();
                    if (vm == null) continue;
                    // an activity wins over a fragment for the same view model
                    if (!map.TryGetValue(vm, out var existing) || (!typeof(Activity).IsAssignableFrom(existing) && typeof(Activity).IsAssignableFrom(type)))
                        map[vm] = type;
                }
                views = map;
            }
            return views.TryGetValue(viewModelType, out var view) ? view : null;
        }

        public Task<bool> ShowViewModel(MvxViewModelRequest request)
        {
            return Run(() =>
            {
                var viewModel = (request as MvxViewModelInstanceRequest)?.ViewModelInstance
                    ?? Mvx.IoCProvider.Resolve<IMvxViewModelLoader>().LoadViewModel(request, null, null);
                var viewType = ViewTypeFor(viewModel.GetType());
                if (viewType == null)
                    throw new KeyNotFoundException("Could not find view for " + viewModel.GetType());
                if (typeof(Activity).IsAssignableFrom(viewType)) return ShowActivity(viewType, viewModel);
                return ShowFragment(viewType, viewModel);
            });
        }

        bool ShowActivity(Type viewType, IMvxViewModel viewModel)
        {
            var key = Guid.NewGuid().ToString("N");
            lock (pending) pending[key] = viewModel;
            var from = ActivityThread.Current;
            var intent = new Intent(from ?? global::Android.App.Application.Context, viewType);
            intent.PutExtra(LaunchKey, key);
            if (from == null) intent.AddFlags(ActivityFlags.NewTask);
            lock (sync) stack.Add((viewModel, null));
            var activity = ActivityThread.StartActivity(from ?? global::Android.App.Application.Context, intent, -1);
            lock (sync)
            {
                var index = stack.FindLastIndex(e => e.ViewModel == viewModel);
                if (index >= 0) stack[index] = (viewModel, activity);
            }
            return activity != null;
        }

        bool ShowFragment(Type viewType, IMvxViewModel viewModel)
        {
            var attribute = viewType.GetCustomAttributes<MvxFragmentPresentationAttribute>(true).FirstOrDefault();
            var hostType = attribute?.ActivityHostViewModelType;
            var host = Host(hostType);
            if (host == null && hostType != null && hostComing(hostType))
            {
                // the host activity is on its way (its view model is being shown): the page waits for it
                lock (sync) waiting.Add((hostType, () => ShowFragment(viewType, viewModel)));
                return true;
            }
            if (host == null && hostType != null)
            {
                var hostViewModel = Mvx.IoCProvider.Resolve<IMvxViewModelLoader>().LoadViewModel(new MvxViewModelRequest(hostType), null, null);
                ShowActivity(ViewTypeFor(hostType), hostViewModel);
                host = Host(hostType);
            }
            if (host == null) return false;
            var fragment = (AndroidX.Fragment.App.Fragment)Activator.CreateInstance(viewType);
            if (fragment is IMvxView view) view.ViewModel = viewModel;
            lock (sync) stack.Add((viewModel, fragment));
            var transaction = host.SupportFragmentManager.BeginTransaction();
            int container = attribute?.FragmentContentId ?? MvxFragmentPresentationAttribute.DefaultFragmentContentId;
            if (attribute?.AddFragment == true) transaction.Add(container, fragment, attribute?.Tag ?? viewType.Name);
            else
            {
                // the phone shows one page at a time: the activity's page in another container (content beside
                // content_frame) is replaced too, so it stops and is destroyed
                lock (sync) foreach (var shown in stack.Select(e => e.View).OfType<AndroidX.Fragment.App.Fragment>().Where(f => f.FragmentManager == host.SupportFragmentManager && f.IsAdded && f.Id != container).ToList()) transaction.Remove(shown);
                transaction.Replace(container, fragment, attribute?.Tag ?? viewType.Name);
            }
            if (attribute?.AddToBackStack == true) transaction.AddToBackStack(attribute?.Tag ?? viewType.Name);
            transaction.Commit();
            return true;
        }

        readonly List<(Type HostType, Action Show)> waiting = new List<(Type, Action)>();

        bool hostComing(Type hostViewModelType)
        {
            lock (sync) return stack.Any(e => e.View == null && e.ViewModel.GetType() == hostViewModelType);
        }

        /// <summary>An activity started: the pages waiting for it as their host are shown in it.</summary>
        public static void ActivityStarted(Activity activity)
        {
            var presenter = current;
            var vmType = (activity as IMvxView)?.ViewModel?.GetType();
            if (presenter == null || vmType == null) return;
            List<Action> ready;
            lock (presenter.sync)
            {
                ready = presenter.waiting.Where(w => w.HostType == vmType).Select(w => w.Show).ToList();
                presenter.waiting.RemoveAll(w => w.HostType == vmType);
            }
            foreach (var show in ready) show();
            if (ready.Count > 0) presenter.StackChanged?.Invoke(presenter, EventArgs.Empty);
        }

        static AndroidX.Fragment.App.FragmentActivity Host(Type hostViewModelType)
        {
            var top = ActivityThread.Current as AndroidX.Fragment.App.FragmentActivity;
            if (hostViewModelType == null) return top;
            return ActivityThread.Stack.Reverse().OfType<AndroidX.Fragment.App.FragmentActivity>()
                .FirstOrDefault(a => (a as IMvxView)?.ViewModel?.GetType() == hostViewModelType);
        }

        public Task<bool> ChangePresentation(MvxPresentationHint hint)
        {
            // Any hint other than a close hint gives false here. MvvmCross's presenter first
            // offers a hint to the hint handlers added to it.
            if (!(hint is MvxClosePresentationHint close)) return Task.FromResult(false);
            return Run(() =>
            {
                (IMvxViewModel ViewModel, object View) entry;
                lock (sync)
                {
                    var index = stack.FindLastIndex(e => e.ViewModel == close.ViewModelToClose);
                    if (index < 0) return false;
                    entry = stack[index];
                }
                switch (entry.View)
                {
                    case Activity activity:
                        activity.Finish();
                        break;
                    case AndroidX.Fragment.App.Fragment fragment:
                        if (fragment.FragmentManager != null && fragment.FragmentManager.BackStackEntryCount > 0 && fragment.FragmentManager.Fragments.LastOrDefault() == fragment)
                            fragment.FragmentManager.PopBackStackImmediate();
                        else
                            fragment.FragmentManager?.BeginTransaction().Remove(fragment).Commit();
                        break;
                    default:
                        bool wasOnTop = Current == entry.ViewModel;
                        lock (sync) stack.Remove(entry);
                        if (wasOnTop) { entry.ViewModel.ViewDisappearing(); entry.ViewModel.ViewDisappeared(); }
                        entry.ViewModel.ViewDestroy(true);
                        var uncovered = Current;
                        if (wasOnTop && uncovered != null) { uncovered.ViewAppearing(); uncovered.ViewAppeared(); }
                        break;
                }
                lock (sync) stack.RemoveAll(e => e.ViewModel == entry.ViewModel);
                return true;
            });
        }

        /// <summary>
        /// The back key: the top screen's activity handles it (the top view model's own activity, or the one
        /// its page is in); a view model whose activity has not started yet is closed.
        /// </summary>
        public Task<bool> Back()
        {
            (IMvxViewModel ViewModel, object View) top;
            lock (sync)
            {
                if (stack.Count == 0) return Task.FromResult(false);
                top = stack[stack.Count - 1];
            }
            var activity = top.View as Activity ?? (top.View as AndroidX.Fragment.App.Fragment)?.Activity;
            if (activity != null)
            {
                activity.PerformBackPressed();
                return Task.FromResult(true);
            }
            return ChangePresentation(new MvxClosePresentationHint(top.ViewModel));
        }

        /// <summary>The view model an activity started by the presenter is for.</summary>
        public static IMvxViewModel ViewModelFor(Activity activity)
        {
            var key = activity.Intent?.GetStringExtra(LaunchKey);
            if (key != null)
            {
                lock (pending)
                {
                    if (pending.TryGetValue(key, out var viewModel)) { pending.Remove(key); return viewModel; }
                }
            }
            // an activity the system started on its own: its view model is loaded for it
            var vmType = activity.GetType().GetInterfaces().Where(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IMvxView<>)).Select(i => i.GetGenericArguments()[0]).FirstOrDefault();
            if (vmType == null || vmType.IsAbstract) return null;
            var loaded = Mvx.IoCProvider.Resolve<IMvxViewModelLoader>().LoadViewModel(new MvxViewModelRequest(vmType), null, null);
            current?.Track(loaded, activity);
            return loaded;
        }

        void Track(IMvxViewModel viewModel, object view) { lock (sync) stack.Add((viewModel, view)); StackChanged?.Invoke(this, EventArgs.Empty); }

        /// <summary>A view is destroyed: its view model leaves the stack.</summary>
        public static void ViewGone(object view)
        {
            var presenter = current;
            if (presenter == null) return;
            bool removed;
            lock (presenter.sync) removed = presenter.stack.RemoveAll(e => e.View == view) > 0;
            if (removed) presenter.StackChanged?.Invoke(presenter, EventArgs.Empty);
        }

        async Task<bool> Run(Func<bool> change)
        {
            bool changed = false;
            await ExecuteOnMainThreadAsync(() => { changed = change(); }, false);
            if (changed) StackChanged?.Invoke(this, EventArgs.Empty);
            return changed;
        }
    }
}
