/*
 * Rule that fails strings longer than a given length, with a fluent extension that adds it to an
 * entry.
 */
namespace telveTor.MvvmCross.Validator
{
    public class MaxLengthRule : ValidationRule
    {
        public static string DefaultMessage { get; set; } = "{0} caractères maximum";

        private int maxLength { get; set; }

        public override string Message
        {
            get
            {
                // The {0} placeholder receives the limit, so a limit of 20 shows 20 in the
                // message.
                return string.Format(DefaultMessage, maxLength);
            }
        }

        public MaxLengthRule(int maxLength)
        {
            this.maxLength = maxLength;
        }

        public override bool Validate(object value)
        {
            // Null and non-string values pass; a string of exactly maxLength characters passes
            // too.
            if (!(value is string))
            {
                return true;
            }

            return (value as string).Length <= maxLength;
        }
    }

    public static class MaxLengthRuleExtension
    {
        public static IValidationEntry MaxLength(this IValidationEntry entry, int maxLength)
        {
            entry.AddRule(new MaxLengthRule(maxLength));

            return entry;
        }
    }
}
