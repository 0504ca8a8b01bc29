/*
 * Collects a six-character code through six single-character EditText fields and exposes their
 * joined text as the bindable Code property. When the view is attached, bindingView looks up the
 * six fields and gives each a watcher that reports either ordinary typing and deletion or a
 * multi-character paste. Typing trims a field to one character, moves focus forward and rebuilds
 * Code. A paste spreads its characters across the fields from the first one, rebuilds Code and
 * runs ValidateCommand. The field array is filled only on attach, so the handlers depend on that
 * having happened first.
 */
using System;
using System.Linq;
using Android.Content;
using Android.Text;
using Android.Util;
using Android.Widget;
using MvvmCross.Commands;
using System.ComponentModel;
using MvvmCross.Platforms.Android.Binding.Views;
using Android.Runtime;

namespace obsario.Mobile.Droid.Views.Authentication
{
    public class MfaCodeView : MvxFrameControl, INotifyPropertyChanged
    {
        /// <summary>
        /// Ordered mfa_digit_1 to mfa_digit_6, so an array position matches the index each watcher
        /// reports.
        /// </summary>
        private EditText[] mfaDigits = default!;
        private const int TemplateId = Resource.Layout.view_mfa_code;

        public event PropertyChangedEventHandler? PropertyChanged;

        public MfaCodeView(Context context, IAttributeSet? attrs) : base(TemplateId, context, attrs) 
        {
            Inflate(context, TemplateId, this);
        }

        protected override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();
            bindingView();
        }

        public IMvxCommand? ValidateCommand { get; set; }

        string? code = null;

        public string? Code
        {
            get { return code; }
            set 
            { 
                // Returning early on equal values means PropertyChanged is raised only when the
                // joined code actually differs.
                if(code == value)
                {
                    return;
                }
                code = value;
                OnPropertyChanged("Code");
            }
        }

        private void bindingView()
        {
            var mfaDigit1 = FindViewById<EditText>(Resource.Id.mfa_digit_1);
            mfaDigit1?.RequestFocus();
            var mfaDigit2 = FindViewById<EditText>(Resource.Id.mfa_digit_2);
            var mfaDigit3 = FindViewById<EditText>(Resource.Id.mfa_digit_3);
            var mfaDigit4 = FindViewById<EditText>(Resource.Id.mfa_digit_4);
            var mfaDigit5 = FindViewById<EditText>(Resource.Id.mfa_digit_5);
            var mfaDigit6 = FindViewById<EditText>(Resource.Id.mfa_digit_6);
            mfaDigits = new EditText[] { mfaDigit1, mfaDigit2, mfaDigit3, mfaDigit4, mfaDigit5, mfaDigit6 };

            for (int i = 0; i < mfaDigits.Length; i++) 
            {
                // Each watcher is given its field's position so OnTextChanged can find the field
                // and the one after it.
                mfaDigits[i].AddTextChangedListener(new PasteDetectingTextWatcher(index: i, onPasteDetected: OnPasteDetected, onTextChanged: OnTextChanged));
            }          
        }

        private void OnPasteDetected(string pastedText)
        {
            // Filling always starts at the first field, whichever field received the paste:
            // "12345678" fills all six with "123456" and drops the rest, while "123" fills only
            // the first three and leaves the others as they were.
            for (int i = 0; i < pastedText.Length && i < mfaDigits.Length; i++)
            {
                mfaDigits[i]?.RequestFocus();
                // Writing one character over another is not seen as a paste, so this also reaches
                // OnTextChanged for field i, which moves focus to the next field.
                mfaDigits[i].Text = pastedText[i].ToString();
                mfaDigits[i]?.ClearFocus();
            }
            Code = string.Join("", mfaDigits.Select(e => e.Text));
            if (ValidateCommand != null) 
            {
                ValidateCommand.Execute();
            }
        }

        private void OnTextChanged(object? sender, int index)
        {
            var sentEdit = mfaDigits[index];
            var editInput = sentEdit?.Text;
            // Handle multiple character input (e.g. copy with right click)
            if (!string.IsNullOrEmpty(editInput) && editInput.Length > 1)
            {
                sentEdit.Text = editInput.Substring(0, 1);
                if (sentEdit.Text != null) 
                {
                    sentEdit.SetSelection(sentEdit.Text.Length);
                }                
            }
            // editInput is the untrimmed text, so an emptied field does not move focus, and the
            // last field never passes focus on.
            if (!string.IsNullOrEmpty(editInput) && index < mfaDigits.Length - 1)
            {
                mfaDigits[index + 1]?.RequestFocus();
            }

            Code = string.Join("", mfaDigits.Select(e => e.Text));
        }

        protected virtual void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        private sealed class PasteDetectingTextWatcher(int index, Action<string> onPasteDetected, Action<object?, int> onTextChanged) : Java.Lang.Object, ITextWatcher
        {
            private readonly int index = index;
            private readonly Action<string>? onPasteDetected = onPasteDetected;
            private readonly Action<object?, int>? onTextChanged = onTextChanged;
            private string beforeText = string.Empty;

            public void BeforeTextChanged(Java.Lang.ICharSequence? s, int start, int count, int after)
            {
                if (s != null) 
                {
                    beforeText = s.ToString() ?? string.Empty;
                }
            }

            public void OnTextChanged(Java.Lang.ICharSequence? s, int start, int before, int count)
            {
                if (s == null) 
                {
                    return;
                }
                var currentText = s.ToString();
                // Detect paste by checking if more than one character was added at once
                if ((currentText?.Length - beforeText.Length) > 1)
                {
                    // Only the text is passed, not the index, which is why the fields are filled
                    // from the first one.
                    onPasteDetected?.Invoke(currentText!);
                }
                else if (count == 1 || before > 0) // Normal typing or deletion
                {
                    onTextChanged?.Invoke(currentText, index);
                }
            }

            public void AfterTextChanged(IEditable? s)
            {
                // No handling needed here
            }
        }
    }
}
