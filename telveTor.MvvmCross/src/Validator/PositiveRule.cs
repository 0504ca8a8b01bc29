/*
 * Rule that passes only numbers strictly greater than zero, reusing MinRule's string parsing and
 * message with a minimum of 0.
 */
namespace telveTor.MvvmCross.Validator
{
    public class PositiveRule : MinRule
    {
        public PositiveRule() : base(0)
        {

        }

        /// <summary>
        /// Same as MinRule but with &gt; instead of &gt;=, so 0 fails and 0.01 passes; DateTime and
        /// all other types pass.
        /// </summary>
        protected override bool validate(object value)
        {
            if (value is int)
            {
                return (int)value > minValue;
            }
            else if (value is long)
            {
                return (long)value > minValue;
            }
            else if (value is decimal)
            {
                return (decimal)value > minValue;
            }
            else if (value is double)
            {
                return (double)value > (double)minValue;
            }
            else if (value is float)
            {
                return (float)value > (float)minValue;
            }

            return true;
        }
    }

    public static class PositiveRuleExtension
    {
        public static IValidationEntry Positive(this IValidationEntry entry)
        {
            entry.AddRule(new PositiveRule());

            return entry;
        }
    }
}
