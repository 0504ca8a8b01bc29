/*
 * Holds a static helper that adds a CustomValidationRule built from the given function and message
 * to a validation entry, then returns that entry.
 */
using System;
using telveTor.MvvmCross.Validator;

namespace obsario.Mobile.Core.ValidationRules
{
    public static class CustomValidationExtension
    {
        public static IValidationEntry CustomValidation(IValidationEntry entry, Func<object, bool> validationFunc, string message = "")
        {
            entry.AddRule(new CustomValidationRule(validationFunc, message));
            return entry;
        }
    }
}
