/*
 * Rule that fails strings shorter than a given length, with a fluent extension that adds it to an
 * entry.
 */
using System;

namespace telveTor.MvvmCross.Validator
{
    public class MinLengthRule : ValidationRule
    {
        public static string DefaultMessage { get; set; } = "{{min}} caractères minimum";

        private int minLength { get; set; }

        public override string Message
        {
            get
            {
                // The {{min}} placeholder in the message is replaced with the required length.
                return DefaultMessage.Replace("{{min}}", minLength.ToString());
            }
        }

        public MinLengthRule(int minLength)
        {
            this.minLength = minLength;
        }

        public override bool Validate(object value)
        {
            // Null and non-string values pass; an empty string fails whenever minLength is above
            // zero.
            if (!(value is string))
            {
                return true;
            }

            return value == null || (value as string).Length >= minLength;
        }
    }

    public static class MinLengthRuleExtension
    {
        public static IValidationEntry MinLength(this IValidationEntry entry, int minLength)
        {
            entry.AddRule(new MinLengthRule(minLength));

            return entry;
        }
    }
}
