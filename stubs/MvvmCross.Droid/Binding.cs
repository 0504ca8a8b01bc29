// Stands in for MvvmCross data binding (MvvmCross.Binding, .BindingContext, .Bindings.Target(.Construction),
// MvvmCross.WeakSubscription, MvvmCross.Base.IMvxDataConsumer). A binding follows a property path on the binding
// context's DataContext (re-evaluated on PropertyChanged along the path), converts the value (a named converter) and
// sets it on the target: through a target binding registered by name, an event ("Click" runs a command) or the target
// property. Two-way targets (text, checked state, target bindings raising ValueChanged) write back to the source.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Windows.Input;
using MvvmCross.Binding.Bindings.Target;
using MvvmCross.Binding.Bindings.Target.Construction;
using MvvmCross.Converters;

namespace MvvmCross.Base
{
    public interface IMvxDataConsumer
    {
        object DataContext { get; set; }
    }
}

namespace MvvmCross.Binding
{
    public enum MvxBindingMode { Default, TwoWay, OneWay, OneTime, OneWayToSource }

    /// <summary>Value converters by name: the classes named *ValueConverter / *Converter of the loaded assemblies,
    /// and Visibility / InvertedVisibility of the Visibility plugin.</summary>
    public static class MvxValueConverterRegistry
    {
        static Dictionary<string, IMvxValueConverter> converters;
        public static void Register(string name, IMvxValueConverter converter) { Load(); lock (converters) converters[name] = converter; }
        public static IMvxValueConverter Find(string name)
        {
            Load();
            // Looking up a name that has no registered converter throws KeyNotFoundException in
            // this stub, whereas MvvmCross's named converter lookup returns null and the binding
            // goes ahead without a converter. Both the fluent WithConversion(string) and the text
            // form therefore fail at once on an unknown name here.
            lock (converters) return converters.TryGetValue(name, out var c) ? c : throw new KeyNotFoundException("Value converter not found: " + name);
        }

        static void Load()
        {
            if (converters != null) return;
            var found = new Dictionary<string, IMvxValueConverter>();
            foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies().Where(a => !a.IsDynamic))
            {
                Type[] types;
                try { types = assembly.GetTypes(); } catch (ReflectionTypeLoadException e) { types = e.Types.Where(t => t != null).ToArray(); }
                foreach (var type in types)
                {
                    if (type.IsAbstract || type.IsGenericTypeDefinition || !typeof(IMvxValueConverter).IsAssignableFrom(type) || type.GetConstructor(Type.EmptyTypes) == null) continue;
                    var name = type.Name;
                    foreach (var suffix in new[] { "ValueConverter", "Converter" })
                        if (name.EndsWith(suffix) && name.Length > suffix.Length) { name = name.Substring(0, name.Length - suffix.Length); break; }
                    if (!found.ContainsKey(name)) found[name] = (IMvxValueConverter)Activator.CreateInstance(type);
                }
            }
            if (!found.ContainsKey("Visibility")) found["Visibility"] = new VisibilityConverter(false);
            if (!found.ContainsKey("InvertedVisibility")) found["InvertedVisibility"] = new VisibilityConverter(true);
            converters = found;
        }

        class VisibilityConverter : IMvxValueConverter
        {
            readonly bool inverted;
            public VisibilityConverter(bool inverted) { this.inverted = inverted; }
            public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            {
                bool visible = value is bool b ? b : value is string s ? !string.IsNullOrEmpty(s) : value is int i ? i != 0 : value != null;
                if (inverted) visible = !visible;
                return visible ? Android.Views.ViewStates.Visible : Android.Views.ViewStates.Gone;
            }
            public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
                => value is Android.Views.ViewStates v ? (v == Android.Views.ViewStates.Visible) != inverted : MvxBindingConstant.UnsetValue;
        }
    }

    /// <summary>One view-to-view-model binding.</summary>
    public class MvxBinding : IDisposable
    {
        readonly object target;
        readonly string targetName;
        readonly string sourcePath;
        readonly IMvxValueConverter converter;
        readonly object converterParameter;
        readonly MvxBindingMode mode;
        object dataContext;
        readonly List<(INotifyPropertyChanged Source, PropertyChangedEventHandler Handler)> subscriptions = new List<(INotifyPropertyChanged, PropertyChangedEventHandler)>();
        IMvxTargetBinding targetBinding;
        Action detachTarget;
        bool updatingSource;

        public MvxBinding(object target, string targetName, string sourcePath, IMvxValueConverter converter, object converterParameter, MvxBindingMode mode)
        {
            this.target = target;
            this.targetName = targetName;
            this.sourcePath = sourcePath ?? "";
            this.converter = converter;
            this.converterParameter = converterParameter;
            this.mode = mode;
            AttachTarget();
        }

        public object Target => target;

        void AttachTarget()
        {
            targetBinding = MvxTargetBindingFactoryRegistry.Instance.CreateBinding(target, targetName);
            if (targetBinding != null)
            {
                targetBinding.SubscribeToEvents();
                EventHandler<MvxTargetChangedEventArgs> changed = (s, e) => UpdateSource(e.Value);
                targetBinding.ValueChanged += changed;
                detachTarget = () => { targetBinding.ValueChanged -= changed; targetBinding.Dispose(); };
                return;
            }
            var evt = target.GetType().GetEvent(targetName);
            if (evt != null)
            {
                // an event target runs the bound command (Click, LongClick, ...)
                var handler = CreateEventHandler(evt.EventHandlerType);
                evt.AddEventHandler(target, handler);
                detachTarget = () => evt.RemoveEventHandler(target, handler);
                return;
            }
            if (mode == MvxBindingMode.TwoWay || mode == MvxBindingMode.Default)
            {
                if (target is Android.Widget.TextView text && targetName == "Text")
                {
                    EventHandler<Android.Widget.TextView.AfterTextChangedEventArgs> h = (s, e) => UpdateSource(text.Text);
                    text.AfterTextChanged += h;
                    detachTarget = () => text.AfterTextChanged -= h;
                }
                else if (target is Android.Widget.CompoundButton button && targetName == "Checked")
                {
                    EventHandler<Android.Widget.CompoundButton.CheckedChangeEventArgs> h = (s, e) => UpdateSource(e.IsChecked);
                    button.CheckedChange += h;
                    detachTarget = () => button.CheckedChange -= h;
                }
            }
        }

        Delegate CreateEventHandler(Type handlerType)
        {
            var invoke = handlerType.GetMethod("Invoke");
            var parameters = invoke.GetParameters().Select(p => Expression.Parameter(p.ParameterType, p.Name)).ToArray();
            var body = Expression.Call(Expression.Constant(this), typeof(MvxBinding).GetMethod(nameof(RunCommand), BindingFlags.NonPublic | BindingFlags.Instance));
            return Expression.Lambda(handlerType, body, parameters).Compile();
        }

        /// <summary>
        /// The command is read from the source path again on each event and run only when
        /// CanExecute allows it. The stub never touches the view's Enabled state and does not
        /// listen to CanExecuteChanged. MvvmCross's Android click binding does both: it subscribes
        /// to CanExecuteChanged and enables or disables the view to match CanExecute.
        /// </summary>
        void RunCommand()
        {
            if (ReadSource(out var value) && value is ICommand command && command.CanExecute(converterParameter))
                command.Execute(converterParameter);
        }

        public object DataContext
        {
            get => dataContext;
            set { dataContext = value; Resubscribe(); UpdateTarget(); }
        }

        void Resubscribe()
        {
            foreach (var s in subscriptions) s.Source.PropertyChanged -= s.Handler;
            subscriptions.Clear();
            object current = dataContext;
            foreach (var part in Parts())
            {
                if (current is INotifyPropertyChanged npc)
                {
                    var name = part;
                    PropertyChangedEventHandler h = (s, e) =>
                    {
                        if (string.IsNullOrEmpty(e.PropertyName) || e.PropertyName == name) { Resubscribe(); UpdateTarget(); }
                    };
                    npc.PropertyChanged += h;
                    subscriptions.Add((npc, h));
                }
                if (current == null) break;
                current = Get(current, part);
            }
        }

        string[] Parts() => sourcePath.Length == 0 ? new string[0] : sourcePath.Split('.');

        static object Get(object obj, string name)
        {
            if (obj == null) return null;
            int bracket = name.IndexOf('[');
            if (bracket >= 0)
            {
                var inner = Get(obj, name.Substring(0, bracket));
                var index = name.Substring(bracket + 1).TrimEnd(']');
                if (inner is IList list && int.TryParse(index, out var i)) return i < list.Count ? list[i] : null;
                if (inner is IDictionary dict) return dict.Contains(index) ? dict[index] : null;
                return null;
            }
            var prop = obj.GetType().GetProperty(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.FlattenHierarchy);
            return prop?.GetValue(obj);
        }

        bool ReadSource(out object value)
        {
            value = dataContext;
            if (dataContext == null) return false;
            foreach (var part in Parts())
            {
                if (value == null) return false;
                value = Get(value, part);
            }
            return true;
        }

        void UpdateTarget()
        {
            if (detachTarget != null && targetBinding == null && target.GetType().GetEvent(targetName) != null) return;
            if (mode == MvxBindingMode.OneWayToSource || updatingSource) return;
            if (!ReadSource(out var value)) value = null;
            var targetType = targetBinding?.TargetValueType ?? TargetProperty()?.PropertyType ?? typeof(object);
            if (converter != null)
            {
                value = converter.Convert(value, targetType, converterParameter, CultureInfo.CurrentUICulture);
                if (value == MvxBindingConstant.DoNothing) return;
                if (value == MvxBindingConstant.UnsetValue) value = null;
            }
            if (targetBinding != null) { targetBinding.SetValue(value); return; }
            SetTargetProperty(value);
        }

        PropertyInfo TargetProperty()
        {
            var props = target.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public).Where(p => p.Name == targetName && p.CanWrite).ToList();
            return props.FirstOrDefault(p => p.DeclaringType == target.GetType()) ?? props.FirstOrDefault();
        }

        void SetTargetProperty(object value)
        {
            var prop = TargetProperty();
            if (prop == null)
            {
                // the Visible / Hidden custom bindings of MvvmCross
                if (target is Android.Views.View view && (targetName == "Visible" || targetName == "Hidden"))
                {
                    bool visible = value is bool b ? b : value != null;
                    if (targetName == "Hidden") visible = !visible;
                    view.Visibility = visible ? Android.Views.ViewStates.Visible : Android.Views.ViewStates.Gone;
                }
                return;
            }
            prop.SetValue(target, ChangeType(value, prop.PropertyType));
        }

        static object ChangeType(object value, Type type)
        {
            if (value == null) return type.IsValueType ? Activator.CreateInstance(type) : (type == typeof(string) ? "" : null);
            if (type.IsInstanceOfType(value)) return value;
            if (type == typeof(string)) return System.Convert.ToString(value, CultureInfo.CurrentCulture);
            if (type == typeof(Java.Lang.Object)) return (Java.Lang.Object)value.ToString();
            if (type == typeof(Android.Views.ViewStates) && value is bool visible) return visible ? Android.Views.ViewStates.Visible : Android.Views.ViewStates.Gone;
            var underlying = Nullable.GetUnderlyingType(type) ?? type;
            if (underlying.IsEnum) return Enum.ToObject(underlying, value);
            try { return System.Convert.ChangeType(value, underlying, CultureInfo.CurrentCulture); }
            catch (Exception e) when (e is FormatException || e is InvalidCastException) { return underlying.IsValueType ? Activator.CreateInstance(underlying) : null; }
        }

        void UpdateSource(object value)
        {
            if (mode == MvxBindingMode.OneWay || mode == MvxBindingMode.OneTime || dataContext == null) return;
            var parts = Parts();
            if (parts.Length == 0) return;
            object owner = dataContext;
            foreach (var part in parts.Take(parts.Length - 1)) { owner = Get(owner, part); if (owner == null) return; }
            var prop = owner.GetType().GetProperty(parts.Last(), BindingFlags.Instance | BindingFlags.Public);
            if (prop == null || !prop.CanWrite) return;
            if (converter != null)
            {
                value = converter.ConvertBack(value, prop.PropertyType, converterParameter, CultureInfo.CurrentUICulture);
                if (value == MvxBindingConstant.DoNothing || value == MvxBindingConstant.UnsetValue) return;
            }
            updatingSource = true;
            try { prop.SetValue(owner, ChangeType(value, prop.PropertyType)); }
            finally { updatingSource = false; }
        }

        public void Dispose()
        {
            foreach (var s in subscriptions) s.Source.PropertyChanged -= s.Handler;
            subscriptions.Clear();
            detachTarget?.Invoke();
            detachTarget = null;
        }
    }
}

namespace MvvmCross.Binding.BindingContext
{
    using MvvmCross.Binding;

    public interface IMvxBindingContext : MvvmCross.Base.IMvxDataConsumer
    {
        event EventHandler DataContextChanged;
        void DelayBind(Action action);
        void RegisterBinding(object target, MvxBinding binding);
        void ClearAllBindings();
    }

    public interface IMvxBindingContextOwner
    {
        IMvxBindingContext BindingContext { get; set; }
    }

    public class MvxBindingContext : IMvxBindingContext
    {
        readonly List<MvxBinding> bindings = new List<MvxBinding>();
        readonly List<Action> delayed = new List<Action>();
        object dataContext;
        public MvxBindingContext() { }
        public MvxBindingContext(object dataContext) { this.dataContext = dataContext; }
        public event EventHandler DataContextChanged;
        public IReadOnlyList<MvxBinding> Bindings => bindings;

        public object DataContext
        {
            get => dataContext;
            set
            {
                dataContext = value;
                if (value != null && delayed.Count > 0)
                {
                    var actions = delayed.ToList();
                    delayed.Clear();
                    foreach (var a in actions) a();
                }
                foreach (var b in bindings.ToList()) b.DataContext = value;
                DataContextChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public void DelayBind(Action action)
        {
            if (dataContext != null) action();
            else delayed.Add(action);
        }

        public void RegisterBinding(object target, MvxBinding binding)
        {
            bindings.Add(binding);
            binding.DataContext = dataContext;
        }

        /// <summary>
        /// Only the registered bindings are disposed and dropped here; actions queued by DelayBind
        /// stay in the delayed list and still run on the next non-null DataContext. MvvmCross's
        /// ClearAllBindings also clears the delayed binding actions.
        /// </summary>
        public void ClearAllBindings()
        {
            foreach (var b in bindings) b.Dispose();
            bindings.Clear();
        }
    }

    public static class MvxBindingContextOwnerExtensions
    {
        public static IMvxBindingContext CreateBindingContext(this IMvxBindingContextOwner owner)
        {
            owner.BindingContext = new MvxBindingContext();
            return owner.BindingContext;
        }

        public static void DelayBind(this IMvxBindingContextOwner owner, Action action) => owner.BindingContext.DelayBind(action);

        public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> CreateBindingSet<TOwningTarget, TSource>(this TOwningTarget target)
            where TOwningTarget : class, IMvxBindingContextOwner
            => new MvxFluentBindingDescriptionSet<TOwningTarget, TSource>(target);

        /// <summary>Bindings written in the MvxBind text form: "Target Source[, Converter=Name][, Mode=TwoWay]; ..."</summary>
        public static void AddBindings(this IMvxBindingContextOwner owner, IDictionary<object, string> bindings)
        {
            foreach (var kv in bindings)
                foreach (var description in kv.Value.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
                    AddBinding(owner, kv.Key, description.Trim());
        }

        public static void AddBinding(this IMvxBindingContextOwner owner, object target, string description)
        {
            // The description is split on every comma, with no handling of quotes or nested
            // parentheses, so a ConverterParameter such as 'a,b' is cut in two. MvvmCross's Swiss
            // binding parser keeps quoted text whole. Only Converter, ConverterParameter and Mode
            // are read below. Any other option, such as FallbackValue, is skipped without error,
            // although MvvmCross accepts and applies FallbackValue.
            var parts = description.Split(',').Select(p => p.Trim()).ToArray();
            var head = parts[0].Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
            string targetName = head[0], source = head.Length > 1 ? head[1].Trim() : "";
            IMvxValueConverter converter = null;
            object parameter = null;
            var mode = MvxBindingMode.Default;
            foreach (var option in parts.Skip(1))
            {
                var kv = option.Split(new[] { '=' }, 2);
                if (kv.Length != 2) continue;
                var value = kv[1].Trim().Trim('\'', '"');
                switch (kv[0].Trim())
                {
                    case "Converter": converter = MvxValueConverterRegistry.Find(value); break;
                    case "ConverterParameter": parameter = value; break;
                    case "Mode": mode = (MvxBindingMode)Enum.Parse(typeof(MvxBindingMode), value); break;
                }
            }
            // "Text Converter(Path)" form
            int paren = source.IndexOf('(');
            if (paren > 0 && source.EndsWith(")"))
            {
                converter = MvxValueConverterRegistry.Find(source.Substring(0, paren));
                source = source.Substring(paren + 1, source.Length - paren - 2);
            }
            owner.BindingContext.RegisterBinding(target, new MvxBinding(target, targetName, source, converter, parameter, mode));
        }
    }

    public class MvxFluentBindingDescriptionSet<TOwningTarget, TSource> : IDisposable where TOwningTarget : class, IMvxBindingContextOwner
    {
        readonly TOwningTarget owner;
        readonly List<IApplicable> descriptions = new List<IApplicable>();
        public MvxFluentBindingDescriptionSet(TOwningTarget owner) { this.owner = owner; }

        public MvxFluentBindingDescription<TTarget, TSource> Bind<TTarget>(TTarget target) where TTarget : class
        {
            var d = new MvxFluentBindingDescription<TTarget, TSource>(owner, target);
            descriptions.Add(d);
            return d;
        }

        public MvxFluentBindingDescription<TOwningTarget, TSource> Bind() => Bind(owner);

        public void Apply()
        {
            foreach (var d in descriptions) d.Apply();
            descriptions.Clear();
        }

        public void Dispose() => Apply();
    }

    public interface IApplicable { void Apply(); }

    public class MvxFluentBindingDescription<TTarget, TSource> : IApplicable where TTarget : class
    {
        readonly IMvxBindingContextOwner owner;
        readonly TTarget target;
        string targetName;
        string sourcePath = "";
        IMvxValueConverter converter;
        object converterParameter;
        MvxBindingMode mode = MvxBindingMode.Default;

        public MvxFluentBindingDescription(IMvxBindingContextOwner owner, TTarget target) { this.owner = owner; this.target = target; }

        public MvxFluentBindingDescription<TTarget, TSource> For(string targetPropertyName) { targetName = targetPropertyName; return this; }
        public MvxFluentBindingDescription<TTarget, TSource> For(Expression<Func<TTarget, object>> targetProperty) { targetName = PathOf(targetProperty.Body); return this; }
        public MvxFluentBindingDescription<TTarget, TSource> To(string sourcePropertyPath) { sourcePath = sourcePropertyPath; return this; }
        public MvxFluentBindingDescription<TTarget, TSource> To(Expression<Func<TSource, object>> sourceProperty) { sourcePath = PathOf(sourceProperty.Body); return this; }
        public MvxFluentBindingDescription<TTarget, TSource> WithConversion(string converterName, object converterParameter = null) { converter = MvxValueConverterRegistry.Find(converterName); this.converterParameter = converterParameter; return this; }
        public MvxFluentBindingDescription<TTarget, TSource> WithConversion(IMvxValueConverter valueConverter, object converterParameter = null) { converter = valueConverter; this.converterParameter = converterParameter; return this; }
        public MvxFluentBindingDescription<TTarget, TSource> WithConversion<TConverter>(object converterParameter = null) where TConverter : IMvxValueConverter, new() { converter = new TConverter(); this.converterParameter = converterParameter; return this; }
        public MvxFluentBindingDescription<TTarget, TSource> CommandParameter(object parameter) { converterParameter = parameter; return this; }
        public MvxFluentBindingDescription<TTarget, TSource> OneWay() { mode = MvxBindingMode.OneWay; return this; }
        public MvxFluentBindingDescription<TTarget, TSource> TwoWay() { mode = MvxBindingMode.TwoWay; return this; }
        public MvxFluentBindingDescription<TTarget, TSource> OneTime() { mode = MvxBindingMode.OneTime; return this; }

        public void Apply()
        {
            var name = targetName ?? DefaultTargetName(target);
            owner.BindingContext.RegisterBinding(target, new MvxBinding(target, name, sourcePath, converter, converterParameter, mode));
        }

        static string DefaultTargetName(object target)
        {
            switch (target)
            {
                case Android.Widget.CompoundButton _: return "Checked";
                case Android.Widget.Button _: return "Click";
                case Android.Widget.TextView _: return "Text";
                case Android.Views.View _: return "Click";
                default: return "DataContext";
            }
        }

        internal static string PathOf(Expression e)
        {
            var parts = new List<string>();
            while (true)
            {
                if (e is UnaryExpression u && (u.NodeType == ExpressionType.Convert || u.NodeType == ExpressionType.ConvertChecked)) { e = u.Operand; continue; }
                if (e is MemberExpression m) { parts.Insert(0, m.Member.Name); if (m.Expression == null || m.Expression is ParameterExpression) break; e = m.Expression; continue; }
                if (e is MethodCallExpression c && c.Method.Name == "get_Item" && c.Arguments.Count == 1)
                {
                    var index = Expression.Lambda(c.Arguments[0]).Compile().DynamicInvoke();
                    parts.Insert(0, "[" + index + "]");
                    e = c.Object;
                    if (e is MemberExpression im) { parts[0] = im.Member.Name + parts[0]; if (im.Expression == null || im.Expression is ParameterExpression) break; e = im.Expression; continue; }
                    break;
                }
                break;
            }
            return string.Join(".", parts);
        }
    }

    public class MvxBindingContextStackRegistration<TBindingContext> : IDisposable
    {
        static readonly Stack<TBindingContext> stack = new Stack<TBindingContext>();
        public static TBindingContext Current => stack.Count > 0 ? stack.Peek() : default;
        public MvxBindingContextStackRegistration(TBindingContext toRegister) { stack.Push(toRegister); }
        public void Dispose() { if (stack.Count > 0) stack.Pop(); }
    }
}

namespace MvvmCross.Binding.Bindings.Target
{
    using MvvmCross.Binding;

    public class MvxTargetChangedEventArgs : EventArgs
    {
        public MvxTargetChangedEventArgs(object value) { Value = value; }
        public object Value { get; }
    }

    public interface IMvxTargetBinding : IDisposable
    {
        Type TargetValueType { get; }
        MvxBindingMode DefaultMode { get; }
        void SetValue(object value);
        void SubscribeToEvents();
        event EventHandler<MvxTargetChangedEventArgs> ValueChanged;
    }

    public abstract class MvxTargetBinding : IMvxTargetBinding
    {
        protected MvxTargetBinding(object target) { Target = target; }
        public object Target { get; }
        public abstract Type TargetValueType { get; }
        public virtual MvxBindingMode DefaultMode => MvxBindingMode.OneWay;
        public abstract void SetValue(object value);
        public virtual void SubscribeToEvents() { }
        public event EventHandler<MvxTargetChangedEventArgs> ValueChanged;
        protected virtual void FireValueChanged(object newValue) => ValueChanged?.Invoke(this, new MvxTargetChangedEventArgs(newValue));
        public void Dispose() { Dispose(true); }
        protected virtual void Dispose(bool isDisposing) { }
    }

    public abstract class MvxTargetBinding<TTarget, TValue> : MvxTargetBinding where TTarget : class
    {
        protected MvxTargetBinding(TTarget target) : base(target) { }
        protected new TTarget Target => (TTarget)base.Target;
        public override Type TargetValueType => typeof(TValue);
        public override void SetValue(object value) => SetValue((TValue)value);
        protected abstract void SetValue(TValue value);
    }

    public abstract class MvxConvertingTargetBinding : MvxTargetBinding
    {
        protected MvxConvertingTargetBinding(object target) : base(target) { }
        /// <summary>
        /// The value goes to SetValueImpl just as the binding passes it, after the null-target
        /// check only. MvvmCross's converting target binding first runs it through MakeSafeValue,
        /// converting it toward TargetValueType, and marks itself as updating the target while
        /// SetValueImpl runs. Here a value of another type reaches SetValueImpl unchanged.
        /// </summary>
        public override void SetValue(object value)
        {
            var target = Target;
            if (target == null) return;
            SetValueImpl(target, value);
        }
        protected abstract void SetValueImpl(object target, object value);
    }
}

namespace MvvmCross.Binding.Bindings.Target.Construction
{
    public interface IMvxPluginTargetBindingFactory
    {
        IMvxTargetBinding CreateBinding(object target, string targetName);
    }

    public interface IMvxTargetBindingFactoryRegistry
    {
        void RegisterFactory(IMvxPluginTargetBindingFactory factory);
    }

    public class MvxTargetBindingFactoryRegistry : IMvxTargetBindingFactoryRegistry
    {
        public static MvxTargetBindingFactoryRegistry Instance { get; } = new MvxTargetBindingFactoryRegistry();
        readonly List<IMvxPluginTargetBindingFactory> factories = new List<IMvxPluginTargetBindingFactory>();
        public void RegisterFactory(IMvxPluginTargetBindingFactory factory) { lock (factories) factories.Add(factory); }
        public IMvxTargetBinding CreateBinding(object target, string targetName)
        {
            List<IMvxPluginTargetBindingFactory> list;
            lock (factories) list = factories.ToList();
            // the latest registration wins, as an app's own binding overrides a default one
            for (int i = list.Count - 1; i >= 0; i--)
            {
                var binding = list[i].CreateBinding(target, targetName);
                if (binding != null) return binding;
            }
            return null;
        }
    }

    public class MvxCustomBindingFactory<TTarget> : IMvxPluginTargetBindingFactory where TTarget : class
    {
        readonly string targetFakePropertyName;
        readonly Func<TTarget, IMvxTargetBinding> targetBindingCreator;
        public MvxCustomBindingFactory(string targetFakePropertyName, Func<TTarget, IMvxTargetBinding> targetBindingCreator)
        {
            this.targetFakePropertyName = targetFakePropertyName;
            this.targetBindingCreator = targetBindingCreator;
        }
        public IMvxTargetBinding CreateBinding(object target, string targetName)
            => targetName == targetFakePropertyName && target is TTarget t ? targetBindingCreator(t) : null;
    }
}

namespace MvvmCross.WeakSubscription
{
    public abstract class MvxWeakEventSubscription : IDisposable
    {
        readonly WeakReference<INotifyPropertyChanged> source;
        /// <summary>
        /// The source's PropertyChanged event holds OnChanged, and so this subscription and the
        /// handler it keeps, strongly until Dispose is called. Only the subscription's own
        /// reference back to the source is weak. MvvmCross's weak subscription instead holds the
        /// handler's target weakly, so a view that drops its subscription can still be collected
        /// while the source lives on. Here the view stays reachable from the source until Dispose.
        /// </summary>
        protected MvxWeakEventSubscription(INotifyPropertyChanged source) { this.source = new WeakReference<INotifyPropertyChanged>(source); source.PropertyChanged += OnChanged; }
        protected abstract void OnChanged(object sender, PropertyChangedEventArgs e);
        public void Dispose() { if (source.TryGetTarget(out var s)) s.PropertyChanged -= OnChanged; }
    }

    public class MvxNotifyPropertyChangedEventSubscription : MvxWeakEventSubscription
    {
        // the handler is held by the subscription (the view keeps the subscription), the source only weakly
        readonly EventHandler<PropertyChangedEventArgs> handler;
        public MvxNotifyPropertyChangedEventSubscription(INotifyPropertyChanged source, EventHandler<PropertyChangedEventArgs> handler) : base(source)
        { this.handler = handler; }
        protected override void OnChanged(object sender, PropertyChangedEventArgs e) => handler(sender, e);
    }

    public class MvxNamedNotifyPropertyChangedEventSubscription<T> : MvxWeakEventSubscription
    {
        readonly string propertyName;
        readonly EventHandler<PropertyChangedEventArgs> handler;
        public MvxNamedNotifyPropertyChangedEventSubscription(INotifyPropertyChanged source, Expression<Func<T>> property, EventHandler<PropertyChangedEventArgs> handler)
            : this(source, ((MemberExpression)property.Body).Member.Name, handler) { }
        public MvxNamedNotifyPropertyChangedEventSubscription(INotifyPropertyChanged source, string propertyName, EventHandler<PropertyChangedEventArgs> handler) : base(source)
        {
            this.propertyName = propertyName;
            this.handler = handler;
        }
        protected override void OnChanged(object sender, PropertyChangedEventArgs e)
        {
            if (string.IsNullOrEmpty(e.PropertyName) || e.PropertyName == propertyName) handler(sender, e);
        }
    }

    public static class MvxWeakSubscriptionExtensions
    {
        public static MvxNotifyPropertyChangedEventSubscription WeakSubscribe(this INotifyPropertyChanged source, EventHandler<PropertyChangedEventArgs> eventHandler)
            => new MvxNotifyPropertyChangedEventSubscription(source, eventHandler);
        public static MvxNamedNotifyPropertyChangedEventSubscription<T> WeakSubscribe<T>(this INotifyPropertyChanged source, Expression<Func<T>> property, EventHandler<PropertyChangedEventArgs> eventHandler)
            => new MvxNamedNotifyPropertyChangedEventSubscription<T>(source, property, eventHandler);
    }
}
