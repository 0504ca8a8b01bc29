using System;
using System.Collections.Generic;
using System.Linq;
using Android.Views;
using Android.Widget;
using MvvmCross.Platforms.Android.Binding.Target;
using telveTor.MvvmCross.Validator;

namespace telveTor.MvvmCross.Droid.Bindings
{
    /// <summary>
    /// Shows a property's validation errors on a view: on a text field through OnSetErrorOnView,
    /// on any other view through OnSetErrorOnUnknownView. No errors (null or empty) is passed as
    /// null, to clear what was shown.
    /// </summary>
    public class ErrorMessageBinding : MvxAndroidTargetBinding
    {
        public static Action<IList<IValidationRule>, TextView> OnSetErrorOnView { get; set; } = (errors, view) =>
        {
            view.Error = errors == null ? null : string.Join("\r\n", errors.Select(e => e.Message));
        };

        public static Action<IList<IValidationRule>, View> OnSetErrorOnUnknownView { get; set; }

        public ErrorMessageBinding(View view) : base(view)
        {
        }

        public override Type TargetValueType => typeof(IList<IValidationRule>);

        protected override void SetValueImpl(object target, object value)
        {
            var errors = value as IList<IValidationRule>;
            if (errors != null && errors.Count == 0)
                errors = null;
            if (target is TextView textView)
                OnSetErrorOnView?.Invoke(errors, textView);
            else
                OnSetErrorOnUnknownView?.Invoke(errors, (View)target);
        }
    }
}
