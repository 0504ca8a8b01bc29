/*
 * Wraps a caller-supplied predicate and message as a ValidationRule. Validate returns whatever the
 * predicate returns for the value, and Message returns the stored text unchanged.
 */
using System;
using telveTor.MvvmCross.Validator;

namespace obsario.Mobile.Core.ValidationRules
{
    public class CustomValidationRule : ValidationRule
    {
        private readonly Func<object, bool> validationFunc;
        private readonly string message;

        public CustomValidationRule(Func<object, bool> validationFunc, string message)
        {
            this.validationFunc = validationFunc;
            this.message = message;
        }

        public override string Message => message;

        public override bool Validate(object value)
        {
            // The predicate is invoked on every call and is not null-checked.
            return validationFunc(value);
        }
    }
}
