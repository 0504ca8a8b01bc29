/*
 * Rule that fails empty values, optionally only while a condition holds, with Required and
 * RequiredIf extensions.
 */
using System;

namespace telveTor.MvvmCross.Validator
{
    public class RequiredRule : ValidationRule
    {
        public static string DefaultMessage { get; set; } = "Ce champs est requis";

        /// <summary>
        /// Extra value to treat as empty, e.g. 0 for a number or a placeholder text.
        /// </summary>
        private object emptyValue;
        private Func<bool> ifPredicate;

        public override string Message
        {
            get
            {
                return DefaultMessage;
            }
        }

        public RequiredRule(object emptyValue = null)
        {
            this.emptyValue = emptyValue;
        }

        public RequiredRule(Func<bool> ifPredicate, object emptyValue = null)
        {
            this.ifPredicate = ifPredicate;
            this.emptyValue = emptyValue;
        }

        /// <summary>
        /// When ifPredicate returns false the rule passes without looking at value; the predicate
        /// is evaluated again at each check.
        /// </summary>
        public override bool Validate(object value)
        {
            if (ifPredicate != null)
            {
                if (!ifPredicate())
                {
                    return true;
                }
            }

            // Strings fail when empty or whitespace, or when their text equals emptyValue's text.
            // Everything else, null included, fails only when equal to emptyValue, which is null
            // by default, so Required() rejects null and Required(0) rejects 0.
            if (value is string)
            {
                var valid = !string.IsNullOrWhiteSpace(value as string);
                if (valid && emptyValue != null)
                {
                    valid = emptyValue.ToString() != value.ToString();
                }

                return valid;
            }
            else
            {
                return !Equals(value, emptyValue);
            }
        }
    }

    public static class RequiredRuleExtension
    {
        public static IValidationEntry Required(
            this IValidationEntry entry,
            object emptyValue = null
            )
        {
            entry.AddRule(new RequiredRule(emptyValue));

            return entry;
        }

        /// <summary>
        /// No emptyValue can be given here, so only null and blank strings count as empty.
        /// </summary>
        public static IValidationEntry RequiredIf(
            this IValidationEntry entry,
            Func<bool> ifPredicate)
        {
            entry.AddRule(new RequiredRule(ifPredicate));

            return entry;
        }
    }
}
