// Stands in for what the phone's screen shows: the view model on top of the view dispatcher's stack, read by
// reflection (its properties with their values, lists with their items, commands and whether each can run),
// and what lies over it: the open dialog, the toasts shown since the last look, a progress dialog, an open picker.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Input;
using Acr.UserDialogs;
using Microsoft.Maui.Storage;
using Plugin.Fingerprint;
using MvvmCross;
using MvvmCross.ViewModels;
using MvvmCross.Views;
using ZXing.Mobile;

namespace Device
{
    public static class Screen
    {
        const int ListShown = 25;
        const int TextShown = 140;
        static int toastsSeen;

        /// <summary>Extra lines a platform part adds (the activity on top, an intent waiting for another app).</summary>
        public static Func<IEnumerable<string>> Extra { get; set; }

        /// <summary>The view models shown, the top one last, as the setup's view dispatcher (core or Android) keeps them.</summary>
        public static IReadOnlyList<IMvxViewModel> Stack
        {
            get
            {
                IMvxViewDispatcher dispatcher = null;
                if (Mvx.IoCProvider?.TryResolve(out dispatcher) != true)
                    return new IMvxViewModel[0];
                return dispatcher.GetType().GetProperty("Stack")?.GetValue(dispatcher) as IReadOnlyList<IMvxViewModel> ?? new IMvxViewModel[0];
            }
        }

        public static IMvxViewModel Current => Stack.LastOrDefault();

        /// <summary>The view model of the activity hosting the top screen (as a fragment), whose menu stays on screen; else null.</summary>
        public static Func<IMvxViewModel> HostOfCurrent { get; set; }

        public static IMvxViewModel Host
        {
            get
            {
                var host = HostOfCurrent?.Invoke();
                return host == null || host == Current ? null : host;
            }
        }

        /// <summary>The screen's public properties; MvvmCross' own plumbing is left out.</summary>
        public static IEnumerable<PropertyInfo> Properties(object target)
        {
            var mvx = typeof(MvxViewModel).Assembly;
            return target.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => p.CanRead && p.GetIndexParameters().Length == 0 && p.GetMethod.IsPublic && p.DeclaringType.Assembly != mvx)
                .GroupBy(p => p.Name).Select(g => g.First());
        }

        static readonly string[] SpinnerNames = { "Loading", "IsLoading", "IsBusy", "IsRefreshing" };

        /// <summary>True while the screen shows its spinner (a Loading/IsBusy/IsRefreshing property is true).</summary>
        public static bool IsSpinning()
        {
            var viewModel = Current;
            return viewModel != null && Properties(viewModel).Any(p => p.PropertyType == typeof(bool) && SpinnerNames.Contains(p.Name) && Read(p, viewModel, out _) is true);
        }

        public static bool IsList(object value) => value is IEnumerable && !(value is string) && !(value is byte[]);

        public static object Read(PropertyInfo property, object target, out string error)
        {
            error = null;
            try
            {
                return property.GetValue(target);
            }
            catch (TargetInvocationException ex)
            {
                error = "(" + ex.InnerException?.GetType().Name + ": " + ex.InnerException?.Message + ")";
                return null;
            }
        }

        public static string Render()
        {
            var text = new StringBuilder();
            var stack = Stack;
            var viewModel = stack.LastOrDefault();
            if (viewModel == null)
            {
                text.AppendLine("== no screen yet");
            }
            else
            {
                text.AppendLine($"== {viewModel.GetType().Name}   (stack: {string.Join(" > ", stack.Select(vm => vm.GetType().Name))})");
                var commands = new List<string>();
                foreach (var property in Properties(viewModel))
                {
                    var value = Read(property, viewModel, out var error);
                    if (error != null)
                    {
                        text.AppendLine($"  {property.Name} {error}");
                    }
                    else if (value is ICommand command || typeof(ICommand).IsAssignableFrom(property.PropertyType))
                    {
                        commands.Add(property.Name + (value == null ? " (none)" : CanRun(value as ICommand) ? "" : " (can't run)"));
                    }
                    else if (IsList(value))
                    {
                        RenderList(text, property.Name, (IEnumerable)value, ListShown);
                    }
                    else
                    {
                        var shown = Format(value, 1);
                        // a service or plumbing object (the container, a task source) has nothing to show
                        if (shown.EndsWith(" {}"))
                            continue;
                        var settable = property.SetMethod?.IsPublic == true ? "  (set)" : "";
                        text.AppendLine($"  {property.Name} = {shown}{settable}");
                    }
                }
                if (commands.Count > 0)
                    text.AppendLine("  commands: " + string.Join(", ", commands));
                var host = Host;
                if (host != null)
                {
                    text.AppendLine($"  -- around it, {host.GetType().Name}:");
                    var hostCommands = new List<string>();
                    foreach (var property in Properties(host))
                    {
                        var value = Read(property, host, out var error);
                        if (value is ICommand command)
                            hostCommands.Add(property.Name + (CanRun(command) ? "" : " (can't run)"));
                        else if (error == null && IsList(value))
                            RenderList(text, property.Name, (IEnumerable)value, ListShown);
                    }
                    text.AppendLine("  commands: " + string.Join(", ", hostCommands));
                }
            }
            RenderOverlays(text);
            return text.ToString().TrimEnd();
        }

        /// <summary>One property in full: every item of a list, every simple member of an object.</summary>
        public static string RenderProperty(object value, string name)
        {
            var text = new StringBuilder();
            if (IsList(value))
            {
                RenderList(text, name, (IEnumerable)value, int.MaxValue);
            }
            else if (value == null || IsSimple(value.GetType()))
            {
                text.AppendLine($"  {name} = {Format(value, 0)}");
            }
            else
            {
                text.AppendLine($"  {name}: {value.GetType().Name}");
                foreach (var property in Properties(value))
                {
                    var member = Read(property, value, out var error);
                    text.AppendLine($"    {property.Name} = {error ?? Format(member, 1)}");
                }
            }
            return text.ToString().TrimEnd();
        }

        static void RenderList(StringBuilder text, string name, IEnumerable list, int shown)
        {
            var items = list.Cast<object>().ToList();
            text.AppendLine($"  {name}: {items.Count} item(s)");
            for (var i = 0; i < items.Count && i < shown; i++)
                text.AppendLine($"    [{i}] {Format(items[i], 1)}");
            if (items.Count > shown)
                text.AppendLine($"    ... {items.Count - shown} more (show {name})");
        }

        static void RenderOverlays(StringBuilder text)
        {
            var dialogs = UserDialogs.Host;
            if (dialogs != null)
            {
                foreach (var progress in dialogs.ShowingProgress)
                    text.AppendLine($"-- progress: {progress.Title}");
                var toasts = dialogs.Toasts;
                for (var i = toastsSeen; i < toasts.Count; i++)
                    text.AppendLine($"-- toast: {toasts[i].Message}");
                toastsSeen = toasts.Count;
                foreach (var dialog in dialogs.OpenDialogs)
                {
                    text.AppendLine($"-- {dialog.Kind.ToString().ToLowerInvariant()}: {Join(dialog.Title, dialog.Message)}");
                    if (dialog.Kind == DialogKind.Prompt)
                        text.AppendLine($"   input ({dialog.InputType}): {Quote(dialog.Input ?? "")}{(dialog.Placeholder != null ? "  placeholder " + Quote(dialog.Placeholder) : "")}");
                    text.AppendLine($"   buttons: {string.Join(" | ", dialog.Buttons.Select((b, i) => $"{i}:{b}"))}   (answer ...)");
                }
            }
            var pick = FilePicker.Pending;
            if (pick != null)
            {
                var types = pick.Options.FileTypes?.Value;
                text.AppendLine($"-- file picker open{(types != null ? " (" + string.Join(", ", types) + ")" : "")}: {pick.Options.PickerTitle}   (file <path> | back)");
            }
            if (MobileBarcodeScanner.Pending != null)
                text.AppendLine("-- camera scanning for a code   (file <image path> | back)");
            if (CrossFingerprint.Pending is FingerprintRequest finger)
                text.AppendLine($"-- fingerprint: {Join(finger.Configuration.Title, finger.Configuration.Reason)}   (answer finger | cancel)");
            foreach (var line in Extra?.Invoke() ?? Enumerable.Empty<string>())
                text.AppendLine("-- " + line);
        }

        static string Join(string title, string message)
            => string.Join(" / ", new[] { title, message }.Where(s => !string.IsNullOrEmpty(s)).Select(Quote));

        public static bool CanRun(ICommand command)
        {
            try
            {
                return command.CanExecute(null);
            }
            catch (Exception)
            {
                // a command whose CanExecute needs its argument: a row's command, runs when a row is picked
                return true;
            }
        }

        public static bool IsSimple(Type type)
        {
            type = Nullable.GetUnderlyingType(type) ?? type;
            return type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal) || type == typeof(DateTime)
                || type == typeof(DateTimeOffset) || type == typeof(TimeSpan) || type == typeof(Guid);
        }

        static string Quote(string s)
        {
            s = s.Replace("\r", "").Replace("\n", "\\n");
            return "\"" + (s.Length > TextShown ? s.Substring(0, TextShown) + "..." : s) + "\"";
        }

        /// <summary>A value on one line: simple values as typed, objects with their simple members (depth levels deep).</summary>
        public static string Format(object value, int depth)
        {
            switch (value)
            {
                case null:
                    return "null";
                case string s:
                    return Quote(s);
                case byte[] bytes:
                    return $"[{bytes.Length} bytes]";
                case IFormattable formattable when IsSimple(value.GetType()):
                    return formattable.ToString(null, CultureInfo.InvariantCulture);
                case ICommand _:
                    return "command";
                case Delegate _:
                case Type _:
                    return value.GetType().Name;
            }
            if (IsSimple(value.GetType()))
                return value.ToString();
            var count = IsList(value) ? $" [{((IEnumerable)value).Cast<object>().Count()} item(s)]" : "";
            if (IsList(value) && (depth <= 0 || value.GetType().Namespace?.StartsWith("System") == true))
                return count.Trim();
            var toString = value.GetType().GetMethod("ToString", Type.EmptyTypes);
            if (toString?.DeclaringType != typeof(object) && toString?.DeclaringType.Assembly != typeof(MvxViewModel).Assembly)
                return Quote(value.ToString());
            if (depth <= 0)
                return "{" + value.GetType().Name + "}" + count;
            var members = new List<string>();
            // the members a row shows first: its id, name or label, amount, date, status
            string[] first = { "ID", "Name", "Label", "Title", "Amount", "Date", "Status" };
            foreach (var property in Properties(value).OrderBy(p => first.Any(f => p.Name == f || p.Name.EndsWith(f)) ? 0 : 1))
            {
                if (!IsSimple(property.PropertyType) || members.Count >= 8)
                    continue;
                var member = Read(property, value, out var error);
                if (error == null && member != null && !(member is string empty && empty.Length == 0))
                    members.Add(property.Name + "=" + Format(member, depth - 1));
            }
            return value.GetType().Name + " {" + string.Join(", ", members) + "}" + count;
        }
    }
}
