// Stands in for the user's fingers on the phone: each typed command does what a touch would do on the
// current screen (a bound field typed into, a button tapped, a row picked, a dialog or picker answered, back).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Input;
using Acr.UserDialogs;
using Microsoft.Maui.Storage;
using Plugin.Fingerprint;
using MvvmCross;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using ZXing.Mobile;

namespace Device
{
    public class TouchException : Exception
    {
        public TouchException(string message) : base(message)
        {
        }
    }

    public static class Touch
    {
        static readonly string[] RowCommandWords = { "Select", "Item", "Click", "Tap", "Open", "Show", "Edit" };

        /// <summary>What back does before the view model is closed (the platform's activity back press); true when it handled it.</summary>
        public static Func<Task<bool>> PlatformBack { get; set; }

        /// <summary>What file does when no picker or scanner of the stand-ins is open (a camera intent); true when it answered one.</summary>
        public static Func<string, bool> PlatformFile { get; set; }

        /// <summary>What tap does first (a button of an Android screen without a view model, as the camera's shutter); true when it tapped one.</summary>
        public static Func<string, bool> PlatformTap { get; set; }

        /// <summary>What answer does when no dialog of the dialogs stand-in is open (a platform dialog); true when it answered one.</summary>
        public static Func<string, bool> PlatformAnswer { get; set; }

        /// <summary>A command of the phone's own (share, notification): true when the phone took it.</summary>
        public static Func<string, string, bool> PlatformCommand { get; set; }

        public const string Help =
            "set <Property> <value> | tap <Command> [argument] | pick [<List>] <index> [<Command>] | answer <button or text> (finger | cancel for the fingerprint dialog) | file <path> | share <path>... | notification <n> | back | show [<Property>] | quit\n" +
            "a value or argument may name a row: <List>[<index>] or <List>[<index>][<index>]; a property may be a path: Expense.Amount, Preferences[3][0].Value; a plain Action is tapped as a command";

        /// <summary>Runs one command line on the UI thread; the text returned is shown instead of the screen (show), else null.</summary>
        public static async Task<string> Run(string line)
        {
            var (verb, rest) = Split(line);
            if (Browser.Current != null && (verb == "set" || verb == "tap"))
            {
                // the browser is on top: its form's fields are typed into, its button tapped
                var (field, value) = Split(rest);
                if (verb == "set")
                    Browser.Set(field, value.Trim('"'));
                else
                    await Browser.Submit(field);
                return null;
            }
            switch (verb.ToLowerInvariant())
            {
                case "set":
                    {
                        var (path, value) = Split(rest);
                        var (owner, property) = Resolve(null, path);
                        if (property.SetMethod?.IsPublic != true)
                            throw new TouchException($"{path} can't be typed into");
                        property.SetValue(owner, Value(value, property.PropertyType));
                        return null;
                    }
                case "tap":
                    {
                        var (path, argument) = Split(rest);
                        if (argument.Length == 0 && PlatformTap?.Invoke(path) == true)
                            return null;
                        var (owner, property) = ResolveCommand(null, path);
                        var command = AsCommand(property.GetValue(owner)) ?? throw new TouchException($"{path} has no command");
                        var parameterType = ParameterType(command);
                        await Execute(property.Name, command, argument.Length == 0 ? null : Value(argument, parameterType ?? typeof(string)));
                        return null;
                    }
                case "pick":
                    await Pick(rest);
                    return null;
                case "answer":
                    Answer(rest);
                    return null;
                case "file":
                    File(rest.Trim('"'));
                    return null;
                case "back":
                    await Back();
                    return null;
                case "show":
                    if (rest.Length == 0)
                        return Screen.Render();
                    {
                        var value = Find(null, rest);
                        return Screen.RenderProperty(value, rest);
                    }
                case "help":
                    return Help;
                default:
                    if (PlatformCommand?.Invoke(verb.ToLowerInvariant(), rest) == true)
                        return null;
                    throw new TouchException("unknown command; " + Help);
            }
        }

        static (string, string) Split(string text)
        {
            text = text.Trim();
            var space = text.IndexOf(' ');
            return space < 0 ? (text, "") : (text.Substring(0, space), text.Substring(space + 1).Trim());
        }

        static object CurrentScreen => Screen.Current ?? throw new TouchException("no screen yet");

        /// <summary>The screen on top, or the one hosting it (its menu stays on screen) when only that one has the name.</summary>
        static object ScreenWith(string name)
        {
            var screen = CurrentScreen;
            bool has(object target) => Screen.Properties(target).Any(p => p.Name.Equals(name, StringComparison.OrdinalIgnoreCase) || p.Name.Equals(name + "Command", StringComparison.OrdinalIgnoreCase));
            var host = Screen.Host;
            return !has(screen) && host != null && has(host) ? host : screen;
        }

        /// <summary>The property a path names and the object it belongs to: Name, Name.Member, List[2].Member, List[2][0].Member.</summary>
        static (object, PropertyInfo) Resolve(object root, string path)
        {
            var parts = path.Split('.');
            object owner = root ?? ScreenWith(Regex.Replace(parts[0], @"(\[\d+\])+$", ""));
            for (var i = 0; ; i++)
            {
                var match = Regex.Match(parts[i], @"^(\w+)(?:\[(\d+)\])*$");
                if (!match.Success)
                    throw new TouchException($"can't read '{parts[i]}'");
                var property = Screen.Properties(owner).FirstOrDefault(p => p.Name.Equals(match.Groups[1].Value, StringComparison.OrdinalIgnoreCase))
                    ?? throw new TouchException($"{owner.GetType().Name} has no property {match.Groups[1].Value}");
                var indexes = match.Groups[2].Captures;
                if (i == parts.Length - 1 && indexes.Count == 0)
                    return (owner, property);
                var value = property.GetValue(owner) ?? throw new TouchException($"{property.Name} is null");
                var name = property.Name;
                foreach (Capture index in indexes)
                {
                    value = Item(value, name, int.Parse(index.Value));
                    name += "[" + index.Value + "]";
                }
                if (i == parts.Length - 1)
                    throw new TouchException($"{path} is a row, not a property");
                owner = value;
            }
        }

        static object Find(object root, string path)
        {
            var index = Regex.Match(path, @"^(.*)\[(\d+)\]$");
            if (index.Success)
                return Item(Find(root, index.Groups[1].Value), index.Groups[1].Value, int.Parse(index.Groups[2].Value));
            var (owner, property) = Resolve(root, path);
            return property.GetValue(owner);
        }

        static object Item(object list, string name, int index)
        {
            if (list == null)
                throw new TouchException($"{name} has no rows (null)");
            if (!Screen.IsList(list))
                throw new TouchException($"{name} is not a list");
            var items = ((IEnumerable)list).Cast<object>().ToList();
            if (index < 0 || index >= items.Count)
                throw new TouchException($"{name} has {items.Count} item(s)");
            return items[index];
        }

        /// <summary>A command named as its property is or without its "Command" ending.</summary>
        static (object, PropertyInfo) ResolveCommand(object root, string path)
        {
            var dot = path.LastIndexOf('.');
            var owner = dot < 0 ? root ?? ScreenWith(path) : Find(root, path.Substring(0, dot)) ?? throw new TouchException($"{path.Substring(0, dot)} is null");
            var name = path.Substring(dot + 1);
            var property = Commands(owner).FirstOrDefault(p => p.Name.Equals(name, StringComparison.OrdinalIgnoreCase))
                ?? Commands(owner).FirstOrDefault(p => p.Name.Equals(name + "Command", StringComparison.OrdinalIgnoreCase))
                ?? throw new TouchException($"{owner.GetType().Name} has no command {name}; it has: {string.Join(", ", Commands(owner).Select(p => p.Name))}");
            return (owner, property);
        }

        static IEnumerable<PropertyInfo> Commands(object owner)
            => Screen.Properties(owner).Where(p => typeof(ICommand).IsAssignableFrom(p.PropertyType) || p.PropertyType == typeof(Action) || (p.PropertyType == typeof(object) && Screen.Read(p, owner, out _) is ICommand));

        /// <summary>A command, or a plain Action a tap runs (a preference's Action) as one.</summary>
        static ICommand AsCommand(object value) => value as ICommand ?? (value is Action action ? new MvxCommand(action) : null);

        /// <summary>The T of MvxCommand&lt;T&gt; or MvxAsyncCommand&lt;T&gt;, null for a command without argument.</summary>
        static Type ParameterType(ICommand command)
        {
            for (var type = command.GetType(); type != null; type = type.BaseType)
            {
                if (type.IsGenericType && (type.GetGenericTypeDefinition() == typeof(MvxCommand<>) || type.GetGenericTypeDefinition() == typeof(MvxAsyncCommand<>)))
                    return type.GetGenericArguments()[0];
            }
            return null;
        }

        /// <summary>As a bound button: a command that can't run is a disabled button; an async one is awaited.</summary>
        static async Task Execute(string name, ICommand command, object parameter)
        {
            if (!command.CanExecute(parameter))
                throw new TouchException($"{name} can't run now (disabled)");
            if (command is IMvxAsyncCommand asyncCommand)
                await asyncCommand.ExecuteAsync(parameter);
            else
                command.Execute(parameter);
        }

        /// <summary>Typed text made into the property's type; "List[n]" is the n-th row of a list of the screen.</summary>
        static object Value(string text, Type type)
        {
            var row = Regex.Match(text, @"^[\w.\[\]]+\[\d+\]$");
            if (row.Success && !(type == typeof(string)))
            {
                var item = Find(null, text);
                if (item != null && !type.IsInstanceOfType(item))
                    throw new TouchException($"{text} is a {item.GetType().Name}, not a {type.Name}");
                return item;
            }
            var underlying = Nullable.GetUnderlyingType(type);
            if (text == "null" && (!type.IsValueType || underlying != null))
                return null;
            type = underlying ?? type;
            text = text.Length >= 2 && text.StartsWith("\"") && text.EndsWith("\"") ? text.Substring(1, text.Length - 2) : text;
            try
            {
                if (type == typeof(string) || type == typeof(object))
                    return text;
                if (type.IsEnum)
                    return Enum.Parse(type, text, true);
                if (type == typeof(DateTime))
                    return DateTime.Parse(text, CultureInfo.InvariantCulture);
                if (type == typeof(DateTimeOffset))
                    return DateTimeOffset.Parse(text, CultureInfo.InvariantCulture);
                if (type == typeof(TimeSpan))
                    return TimeSpan.Parse(text, CultureInfo.InvariantCulture);
                if (type == typeof(Guid))
                    return Guid.Parse(text);
                if (typeof(IConvertible).IsAssignableFrom(type))
                    return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
            }
            catch (Exception ex) when (ex is FormatException || ex is ArgumentException || ex is OverflowException)
            {
                throw new TouchException($"'{text}' is not a {type.Name}");
            }
            throw new TouchException($"a {type.Name} can't be typed; name a row: <List>[<index>]");
        }

        /// <summary>
        /// A tap on a row: the screen's command taking the row (as a list's ItemClick binding runs it), else the row's
        /// own command, else the screen's Selected... property of that list.
        /// </summary>
        static async Task Pick(string text)
        {
            var screen = CurrentScreen;
            var words = text.Split(' ', StringSplitOptions.RemoveEmptyEntries).ToList();
            if (words.Count > 1 && !int.TryParse(words[0], out _) && !words[0].Contains('['))
                screen = ScreenWith(words[0]);
            else if (words.Count > 0 && words[0].Contains('['))
                screen = ScreenWith(words[0].Substring(0, words[0].IndexOf('[')));
            var indexed = words.Count > 0 ? Regex.Match(words[0], @"^(\w+(?:\[\d+\])*)\[(\d+)\]$") : Match.Empty;
            if (indexed.Success)
            {
                words.RemoveAt(0);
                words.InsertRange(0, new[] { indexed.Groups[1].Value, indexed.Groups[2].Value });
            }
            string listName;
            int index;
            if (words.Count > 0 && int.TryParse(words[0], out index))
            {
                var lists = Screen.Properties(screen).Where(p => Screen.IsList(Screen.Read(p, screen, out _)) && ((IEnumerable)p.GetValue(screen)).Cast<object>().Any()).ToList();
                if (lists.Count != 1)
                    throw new TouchException(lists.Count == 0 ? "no list with rows on this screen" : $"which list? {string.Join(", ", lists.Select(p => p.Name))}");
                listName = lists[0].Name;
                words.RemoveAt(0);
            }
            else if (words.Count > 1 && int.TryParse(words[1], out index))
            {
                listName = words[0];
                words.RemoveRange(0, 2);
            }
            else
            {
                throw new TouchException("pick [<List>] <index> [<Command>]");
            }
            var item = Item(Find(screen, listName), listName, index);
            if (words.Count > 0)
            {
                var (owner, property) = ResolveCommand(screen, words[0]);
                await Execute(property.Name, AsCommand(property.GetValue(owner)), item);
                return;
            }
            var taking = Commands(screen)
                .Select(p => (p.Name, Command: AsCommand(Screen.Read(p, screen, out _))))
                .Where(c => c.Command != null && ParameterType(c.Command)?.IsInstanceOfType(item) == true).ToList();
            if (taking.Count > 1)
                taking = taking.Where(c => RowCommandWords.Any(w => c.Name.Contains(w))).ToList();
            if (taking.Count == 1)
            {
                await Execute(taking[0].Name, taking[0].Command, item);
                return;
            }
            if (taking.Count > 1)
                throw new TouchException($"which command? {string.Join(", ", taking.Select(c => c.Name))}");
            var own = Commands(item).Where(p => RowCommandWords.Any(w => p.Name.Contains(w))).ToList();
            if (own.Count == 1)
            {
                await Execute(own[0].Name, AsCommand(own[0].GetValue(item)), null);
                return;
            }
            // the selection that list belongs to: of the Selected... properties taking the row, the one named most like the list (Currencies, SelectedCurrency)
            var list = Regex.Replace(listName, @"(\[\d+\])+$", "").Split('.').Last();
            int like(PropertyInfo p) => p.Name.Substring(p.Name.IndexOf("Selected") + 8).Zip(list).TakeWhile(c => char.ToLowerInvariant(c.First) == char.ToLowerInvariant(c.Second)).Count();
            var selected = Screen.Properties(screen).Where(p => p.Name.Contains("Selected") && p.SetMethod?.IsPublic == true && p.PropertyType.IsInstanceOfType(item)).OrderByDescending(like).FirstOrDefault();
            if (selected == null)
                throw new TouchException($"nothing on {screen.GetType().Name} takes a {item.GetType().Name}; name the command: pick {listName} {index} <Command>");
            selected.SetValue(screen, item);
        }

        /// <summary>The fingerprint dialog: the user's finger or cancel. Else a button by its label or number; a prompt takes the text typed (with its first word naming a button, or OK).</summary>
        static void Answer(string text)
        {
            if (CrossFingerprint.Pending is FingerprintRequest finger)
            {
                if (text.Equals("finger", StringComparison.OrdinalIgnoreCase))
                    finger.Touch();
                else if (text.Equals("cancel", StringComparison.OrdinalIgnoreCase))
                    finger.Cancel();
                else
                    throw new TouchException("the fingerprint dialog takes: finger | cancel");
                return;
            }
            var dialog = UserDialogs.Host?.Current;
            if (dialog == null && PlatformAnswer?.Invoke(text) == true)
                return;
            if (dialog == null)
                throw new TouchException("no dialog is open");
            int label(string s) => dialog.Buttons.ToList().FindIndex(b => string.Equals(b, s, StringComparison.OrdinalIgnoreCase));
            if (label(text) >= 0)
            {
                dialog.Press(label(text));
                return;
            }
            if (dialog.Kind == DialogKind.Prompt)
            {
                var (first, rest) = Split(text);
                if (label(first) >= 0)
                    dialog.Press(label(first), rest);
                else
                    dialog.Press(0, text);
                return;
            }
            if (int.TryParse(text, out var number) && number >= 0 && number < dialog.Buttons.Count)
            {
                dialog.Press(number);
                return;
            }
            throw new TouchException($"the dialog's buttons are: {string.Join(" | ", dialog.Buttons)}");
        }

        /// <summary>The file the open picker, scanner or camera returns.</summary>
        static void File(string path)
        {
            if (!System.IO.File.Exists(path))
                throw new TouchException($"no file {path}");
            path = System.IO.Path.GetFullPath(path);
            if (FilePicker.Pending is PickRequest pick)
            {
                pick.Choose(path);
                return;
            }
            if (MobileBarcodeScanner.Pending is ScanRequest scan)
            {
                if (scan.ShowImage(path) == null)
                    throw new TouchException("no code found in that image; the scanner stays open");
                return;
            }
            if (PlatformFile?.Invoke(path) == true)
                return;
            throw new TouchException("nothing is waiting for a file");
        }

        /// <summary>The back button: the browser is left, an open fingerprint dialog, picker or scanner is cancelled, else the screen on top goes back.</summary>
        static async Task Back()
        {
            if (Browser.Back())
                return;
            if (CrossFingerprint.Pending is FingerprintRequest finger)
            {
                finger.Cancel();
                return;
            }
            if (FilePicker.Pending is PickRequest pick)
            {
                pick.Cancel();
                return;
            }
            if (MobileBarcodeScanner.Pending is ScanRequest scan)
            {
                scan.Cancel();
                return;
            }
            if (PlatformBack != null && await PlatformBack())
                return;
            var current = CurrentScreen as MvvmCross.ViewModels.IMvxViewModel;
            await Mvx.IoCProvider.Resolve<IMvxNavigationService>().Close(current);
        }
    }
}
