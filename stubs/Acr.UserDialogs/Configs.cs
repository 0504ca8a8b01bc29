// Stands in for Acr.UserDialogs' dialog configuration and result types: only the members the app sets or reads.
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Acr.UserDialogs
{
    public class AlertConfig
    {
        public static string DefaultOkText { get; set; } = "Ok";

        public string Title { get; set; }
        public string Message { get; set; }
        public string OkText { get; set; } = DefaultOkText;
        public Action OnAction { get; set; }
    }

    public class ConfirmConfig
    {
        public static string DefaultOkText { get; set; } = "Ok";
        public static string DefaultCancelText { get; set; } = "Cancel";

        public string Title { get; set; }
        public string Message { get; set; }
        public string OkText { get; set; } = DefaultOkText;
        public string CancelText { get; set; } = DefaultCancelText;
        public Action<bool> OnAction { get; set; }
    }

    public enum InputType
    {
        Default,
        Email,
        EmailAddress,
        Name,
        Number,
        DecimalNumber,
        Password,
        NumericPassword,
        Phone,
        Url
    }

    public class PromptConfig
    {
        public static string DefaultOkText { get; set; } = "Ok";
        public static string DefaultCancelText { get; set; } = "Cancel";
        /// <summary>
        /// No prompt takes DefaultAndroidStyleId, as this stub's PromptConfig has no
        /// AndroidStyleId; in Acr.UserDialogs each new config starts its AndroidStyleId from it.
        /// </summary>
        public static int? DefaultAndroidStyleId { get; set; }

        public string Title { get; set; }
        public string Message { get; set; }
        public string OkText { get; set; } = DefaultOkText;
        public string CancelText { get; set; } = DefaultCancelText;
        public bool IsCancellable { get; set; } = true;
        public string Text { get; set; }
        public string Placeholder { get; set; }
        public InputType InputType { get; set; } = InputType.Default;
        public Action<PromptResult> OnAction { get; set; }
    }

    public class PromptResult
    {
        public PromptResult(bool ok, string text)
        {
            Ok = ok;
            Text = text;
        }

        public bool Ok { get; }
        public string Text { get; }
        public string Value => Text;
    }

    public class ActionSheetOption
    {
        public ActionSheetOption(string text, Action callback = null, string value = null)
        {
            Text = text;
            Action = callback;
            ItemIcon = value;
        }

        public string Text { get; set; }
        public Action Action { get; set; }
        public string ItemIcon { get; set; }
    }

    public class ActionSheetConfig
    {
        public static int? DefaultAndroidStyleId { get; set; }

        public string Title { get; set; }
        public string Message { get; set; }
        public ActionSheetOption Cancel { get; set; }
        public ActionSheetOption Destructive { get; set; }
        public IList<ActionSheetOption> Options { get; set; } = new List<ActionSheetOption>();
    }

    public enum ToastPosition
    {
        Top,
        Bottom
    }

    public class ToastConfig
    {
        public static TimeSpan DefaultDuration { get; set; } = TimeSpan.FromSeconds(2.5);
        public static Color? DefaultBackgroundColor { get; set; }
        /// <summary>
        /// No toast takes DefaultMessageTextColor, as this stub's ToastConfig has no
        /// MessageTextColor; in Acr.UserDialogs each new ToastConfig starts its MessageTextColor
        /// from it.
        /// </summary>
        public static Color? DefaultMessageTextColor { get; set; }
        public static ToastPosition DefaultPosition { get; set; } = ToastPosition.Bottom;

        public ToastConfig(string message)
        {
            Message = message;
        }

        public string Message { get; set; }
        public TimeSpan Duration { get; set; } = DefaultDuration;
        public Color? BackgroundColor { get; set; } = DefaultBackgroundColor;
        public ToastPosition Position { get; set; } = DefaultPosition;
    }

    public class ProgressDialogConfig
    {
        public static string DefaultTitle { get; set; } = "Loading";
        public static string DefaultCancelText { get; set; } = "Cancel";

        public string Title { get; set; } = DefaultTitle;
        public string CancelText { get; set; } = DefaultCancelText;
        public bool IsDeterministic { get; set; }
        public bool AutoShow { get; set; } = true;
        public Action OnCancel { get; set; }
    }

    public interface IProgressDialog : IDisposable
    {
        string Title { get; set; }
        bool IsShowing { get; }
        void Show();
    }
}
