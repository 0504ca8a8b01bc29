/*
 * Marks required-field rules as warnings and lets callers tell warnings apart from real errors.
 * RequiredWarning is a RequiredRule that also carries IWarningRule. WarnRequired and
 * WarnRequiredIf add one to an entry and return that same entry, so calls can be chained.
 * HasAnyRealError and the HasWarning overloads sort the rules listed in each entry's Errors by
 * whether they implement IWarningRule.
 */
using telveTor.MvvmCross.Validator;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace obsario.Mobile.Core.ValidationRules
{
    public class RequiredWarning : RequiredRule, IWarningRule
    {
        public RequiredWarning(object emptyValue) : base(emptyValue)
        {
        }

        public RequiredWarning(Func<bool> ifPredicate, object emptyValue) : base(ifPredicate, emptyValue)
        {
        }
    }

    public static class WarnExtension
    {
        public static IValidationEntry WarnRequired(this IValidationEntry entry, object emptyValue = null)
        {
            entry.AddRule(new RequiredWarning(emptyValue));
            return entry;
        }

        public static IValidationEntry WarnRequiredIf(this IValidationEntry entry, Func<bool> ifPredicate, object emptyValue = null)
        {
            entry.AddRule(new RequiredWarning(ifPredicate, emptyValue));
            return entry;
        }

        public static bool HasAnyRealError(this List<IValidationEntry> allErrors)
        {
            // True when any entry lists a rule in Errors that is not an IWarningRule. An entry
            // whose Errors hold only RequiredWarning rules adds nothing, and an empty list gives
            // false.
            return allErrors.Any(e => e.Errors.Any(r => !(r is IWarningRule)));
        }

        public static bool HasWarning(this IViewModelValidator validator)
        {
            return validator.AllErrors.Any(e => e.Errors.Any(r => r is IWarningRule));
        }

        public static bool HasWarning(this IValidationEntry entry)
        {
            return entry.Errors.Any(r => r is IWarningRule);
        }

        /// <summary>
        /// Applies the single-entry test to each entry in order and stops at the first warning; an
        /// empty list gives false.
        /// </summary>
        public static bool HasWarning(this List<IValidationEntry> entries)
        {
            foreach (var entry in entries)
            {
                if (HasWarning(entry))
                {
                    return true;
                }
            }

            return false;
        }
    }
}
