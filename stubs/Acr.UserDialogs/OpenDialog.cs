// Stands in for the on-screen dialog of Acr.UserDialogs: what the dialog shows and the buttons that answer it.
using System;
using System.Collections.Generic;

namespace Acr.UserDialogs
{
    public enum DialogKind
    {
        Alert,
        Confirm,
        ActionSheet,
        Prompt
    }

    public class OpenDialog
    {
        readonly UserDialogsImpl owner;
        readonly Action<int, string> onAnswer;
        readonly Action onDismiss;

        internal OpenDialog(UserDialogsImpl owner, DialogKind kind, string title, string message, IReadOnlyList<string> buttons,
            string input, InputType inputType, string placeholder, Action<int, string> onAnswer, Action onDismiss)
        {
            this.owner = owner;
            Kind = kind;
            Title = title;
            Message = message;
            Buttons = buttons;
            Input = input;
            InputType = inputType;
            Placeholder = placeholder;
            this.onAnswer = onAnswer;
            this.onDismiss = onDismiss;
        }

        public DialogKind Kind { get; }
        public string Title { get; }
        public string Message { get; }

        /// <summary>Button labels in screen order; for an action sheet, the options, then destructive, then cancel.</summary>
        public IReadOnlyList<string> Buttons { get; }

        /// <summary>The text typed in a prompt (starts with the prompt's text).</summary>
        public string Input { get; set; }
        public InputType InputType { get; }
        public string Placeholder { get; }
        public bool IsOpen { get; private set; } = true;

        /// <summary>Taps the button at <paramref name="index"/>; a prompt takes <paramref name="input"/> (or Input) as its text.</summary>
        public void Press(int index, string input = null)
        {
            if (index < 0 || index >= Buttons.Count)
                throw new ArgumentOutOfRangeException(nameof(index), $"the dialog has {Buttons.Count} button(s)");
            if (input != null)
                Input = input;
            if (!owner.Close(this))
                return;
            IsOpen = false;
            onAnswer(index, Input);
        }

        /// <summary>Taps the button whose label is <paramref name="label"/> (case-insensitive).</summary>
        public void Press(string label, string input = null)
        {
            for (var i = 0; i < Buttons.Count; i++)
            {
                if (string.Equals(Buttons[i], label, StringComparison.OrdinalIgnoreCase))
                {
                    Press(i, input);
                    return;
                }
            }
            throw new ArgumentException($"no button '{label}'", nameof(label));
        }

        /// <summary>Closes the dialog without an answer, as when the app disposes it or its token is cancelled.</summary>
        internal void Dismiss()
        {
            if (!owner.Close(this))
                return;
            IsOpen = false;
            onDismiss?.Invoke();
        }

        public override string ToString()
        {
            return $"{Kind}: {Title} {Message} [{string.Join(" | ", Buttons)}]";
        }
    }
}
