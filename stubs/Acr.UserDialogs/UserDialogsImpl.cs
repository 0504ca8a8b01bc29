// Stands in for Acr.UserDialogs' platform implementation. Each dialog is kept open until it is answered
// (OpenDialog.Press), which runs the caller's action or completes its task; toasts and progress dialogs are recorded.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Acr.UserDialogs
{
    public class UserDialogsImpl : IUserDialogs
    {
        readonly object gate = new object();
        readonly List<OpenDialog> open = new List<OpenDialog>();
        readonly List<ToastConfig> toasts = new List<ToastConfig>();
        readonly List<ProgressDialog> progresses = new List<ProgressDialog>();

        /// <summary>Raised when a dialog opens, so a host can show it.</summary>
        public event Action<OpenDialog> DialogOpened;

        /// <summary>Raised when a toast is shown.</summary>
        public event Action<ToastConfig> ToastShown;

        /// <summary>The open dialogs, oldest first.</summary>
        public IReadOnlyList<OpenDialog> OpenDialogs
        {
            get { lock (gate) return open.ToList(); }
        }

        /// <summary>The dialog on top (the last one opened and still open), or null.</summary>
        public OpenDialog Current
        {
            get { lock (gate) return open.LastOrDefault(); }
        }

        /// <summary>Every toast shown, oldest first.</summary>
        public IReadOnlyList<ToastConfig> Toasts
        {
            get { lock (gate) return toasts.ToList(); }
        }

        /// <summary>The progress dialogs currently showing.</summary>
        public IReadOnlyList<IProgressDialog> ShowingProgress
        {
            get { lock (gate) return progresses.Where(p => p.IsShowing).ToList<IProgressDialog>(); }
        }

        internal bool Close(OpenDialog dialog)
        {
            lock (gate)
                return open.Remove(dialog);
        }

        OpenDialog show(DialogKind kind, string title, string message, IReadOnlyList<string> buttons, Action<int, string> onAnswer,
            Action onDismiss = null, string input = null, InputType inputType = InputType.Default, string placeholder = null)
        {
            var dialog = new OpenDialog(this, kind, title, message, buttons, input, inputType, placeholder, onAnswer, onDismiss);
            lock (gate)
                open.Add(dialog);
            DialogOpened?.Invoke(dialog);
            return dialog;
        }

        static IDisposable closer(OpenDialog dialog) => new Disposer(dialog.Dismiss);

        static void whenCancelled(CancellationToken? token, OpenDialog dialog)
        {
            token?.Register(dialog.Dismiss);
        }

        public IDisposable Alert(string message, string title = null, string okText = null)
        {
            return Alert(new AlertConfig { Message = message, Title = title, OkText = okText ?? AlertConfig.DefaultOkText });
        }

        public IDisposable Alert(AlertConfig config)
        {
            var dialog = show(DialogKind.Alert, config.Title, config.Message, new[] { config.OkText },
                (i, _) => config.OnAction?.Invoke());
            return closer(dialog);
        }

        public Task AlertAsync(string message, string title = null, string okText = null, CancellationToken? cancelToken = null)
        {
            return AlertAsync(new AlertConfig { Message = message, Title = title, OkText = okText ?? AlertConfig.DefaultOkText }, cancelToken);
        }

        public Task AlertAsync(AlertConfig config, CancellationToken? cancelToken = null)
        {
            var tcs = new TaskCompletionSource<object>(TaskCreationOptions.RunContinuationsAsynchronously);
            var dialog = show(DialogKind.Alert, config.Title, config.Message, new[] { config.OkText },
                (i, _) =>
                {
                    config.OnAction?.Invoke();
                    tcs.TrySetResult(null);
                },
                () => tcs.TrySetCanceled());
            whenCancelled(cancelToken, dialog);
            return tcs.Task;
        }

        public IDisposable Confirm(ConfirmConfig config)
        {
            var dialog = show(DialogKind.Confirm, config.Title, config.Message, new[] { config.OkText, config.CancelText },
                (i, _) => config.OnAction?.Invoke(i == 0));
            return closer(dialog);
        }

        public Task<bool> ConfirmAsync(ConfirmConfig config, CancellationToken? cancelToken = null)
        {
            var tcs = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
            var dialog = show(DialogKind.Confirm, config.Title, config.Message, new[] { config.OkText, config.CancelText },
                (i, _) =>
                {
                    config.OnAction?.Invoke(i == 0);
                    tcs.TrySetResult(i == 0);
                },
                () => tcs.TrySetCanceled());
            whenCancelled(cancelToken, dialog);
            return tcs.Task;
        }

        static List<ActionSheetOption> sheetButtons(ActionSheetConfig config)
        {
            var all = new List<ActionSheetOption>(config.Options ?? new List<ActionSheetOption>());
            if (config.Destructive != null)
                all.Add(config.Destructive);
            if (config.Cancel != null)
                all.Add(config.Cancel);
            return all;
        }

        public IDisposable ActionSheet(ActionSheetConfig config)
        {
            var all = sheetButtons(config);
            var dialog = show(DialogKind.ActionSheet, config.Title, config.Message, all.Select(o => o.Text).ToList(),
                (i, _) => all[i].Action?.Invoke());
            return closer(dialog);
        }

        public Task<string> ActionSheetAsync(string title, string cancel, string destructive, CancellationToken? cancelToken = null, params string[] buttons)
        {
            var tcs = new TaskCompletionSource<string>(TaskCreationOptions.RunContinuationsAsynchronously);
            var config = new ActionSheetConfig { Title = title };
            foreach (var button in buttons ?? new string[0])
                config.Options.Add(new ActionSheetOption(button, () => tcs.TrySetResult(button)));
            if (destructive != null)
                config.Destructive = new ActionSheetOption(destructive, () => tcs.TrySetResult(destructive));
            if (cancel != null)
                config.Cancel = new ActionSheetOption(cancel, () => tcs.TrySetResult(cancel));
            var all = sheetButtons(config);
            var dialog = show(DialogKind.ActionSheet, title, null, all.Select(o => o.Text).ToList(),
                (i, _) => all[i].Action(),
                () => tcs.TrySetCanceled());
            whenCancelled(cancelToken, dialog);
            return tcs.Task;
        }

        static IReadOnlyList<string> promptButtons(PromptConfig config)
        {
            return config.IsCancellable ? new[] { config.OkText, config.CancelText } : new[] { config.OkText };
        }

        public IDisposable Prompt(PromptConfig config)
        {
            var dialog = show(DialogKind.Prompt, config.Title, config.Message, promptButtons(config),
                (i, text) => config.OnAction?.Invoke(new PromptResult(i == 0, text)),
                null, config.Text, config.InputType, config.Placeholder);
            return closer(dialog);
        }

        public Task<PromptResult> PromptAsync(PromptConfig config, CancellationToken? cancelToken = null)
        {
            var tcs = new TaskCompletionSource<PromptResult>(TaskCreationOptions.RunContinuationsAsynchronously);
            var dialog = show(DialogKind.Prompt, config.Title, config.Message, promptButtons(config),
                (i, text) =>
                {
                    var result = new PromptResult(i == 0, text);
                    config.OnAction?.Invoke(result);
                    tcs.TrySetResult(result);
                },
                () => tcs.TrySetCanceled(), config.Text, config.InputType, config.Placeholder);
            whenCancelled(cancelToken, dialog);
            return tcs.Task;
        }

        public IDisposable Toast(string title, TimeSpan? dismissTimer = null)
        {
            return Toast(new ToastConfig(title) { Duration = dismissTimer ?? ToastConfig.DefaultDuration });
        }

        /// <summary>
        /// A toast is only added to Toasts and passed to ToastShown. Duration, Position and colours
        /// are never acted on, and the returned handle's Dispose does nothing. Acr.UserDialogs
        /// shows the toast, hides it after Duration, and hides it early on Dispose.
        /// </summary>
        public IDisposable Toast(ToastConfig cfg)
        {
            lock (gate)
                toasts.Add(cfg);
            ToastShown?.Invoke(cfg);
            return new Disposer(() => { });
        }

        public IProgressDialog Progress(ProgressDialogConfig config)
        {
            var dialog = new ProgressDialog(config);
            lock (gate)
                progresses.Add(dialog);
            if (config.AutoShow)
                dialog.Show();
            return dialog;
        }

        public IProgressDialog Progress(string title = null, Action onCancel = null, string cancelText = null, bool show = true)
        {
            return Progress(new ProgressDialogConfig
            {
                Title = title ?? ProgressDialogConfig.DefaultTitle,
                OnCancel = onCancel,
                CancelText = cancelText ?? ProgressDialogConfig.DefaultCancelText,
                AutoShow = show
            });
        }

        class ProgressDialog : IProgressDialog
        {
            /// <summary>
            /// Only the title is kept, so OnCancel and CancelText never reach the screen and no
            /// cancel can come back to the caller; Acr.UserDialogs shows a cancel button labelled
            /// CancelText that runs OnCancel. Show and Dispose here only flip IsShowing.
            /// </summary>
            public ProgressDialog(ProgressDialogConfig config)
            {
                Title = config.Title;
            }

            public string Title { get; set; }
            public bool IsShowing { get; private set; }

            public void Show() => IsShowing = true;
            public void Dispose() => IsShowing = false;

            public override string ToString() => Title;
        }

        class Disposer : IDisposable
        {
            Action action;

            public Disposer(Action action)
            {
                this.action = action;
            }

            public void Dispose()
            {
                Interlocked.Exchange(ref action, null)?.Invoke();
            }
        }
    }
}
