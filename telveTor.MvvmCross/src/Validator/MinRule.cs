/*
 * Rule that fails values below a fixed decimal or DateTime minimum. Validate passes null, turns
 * numeric strings into numbers and hands off to the overridable validate, which compares according
 * to runtime type. PositiveRule overrides that step and reuses minValue.
 */
using System;

namespace telveTor.MvvmCross.Validator
{
    public class MinRule : ValidationRule
    {
        public static string DefaultMessage { get; set; } = "La valeur ne peut être inferieure à {{min}}";

        public override string Message
        {
            get
            {
                // A date minimum other than DateTime.MinValue is shown; otherwise the decimal is,
                // so a decimal-built rule shows its number.
                return DefaultMessage.Replace("{{min}}", minDateValue != DateTime.MinValue ? minDateValue.ToString() : minValue.ToString());
            }
        }

        private DateTime minDateValue { get; set; }
        /// <summary>
        /// Protected so subclasses can compare against it.
        /// </summary>
        protected decimal minValue { get; set; }

        public MinRule(DateTime value)
        {
            minDateValue = value;
        }

        public MinRule(decimal value)
        {
            minValue = value;
        }

        public override bool Validate(object value)
        {
            if (value == null)
            {
                return true;
            }

            var underlyingType = Nullable.GetUnderlyingType(value.GetType());
            if (underlyingType != null)
            {
                return Validate(Convert.ChangeType(value, underlyingType));
            }

            if (value is string)
            {
                var svalue = value as string;
                // Dot and comma are both mapped to the culture's decimal separator, so "0.5" and
                // "0,5" parse as 0.5; strings without either must parse as int, and unparsable
                // text stays a string and passes.
                if (svalue.Contains(".") || svalue.Contains(","))
                {
                    var separator = System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
                    if (decimal.TryParse(svalue.Replace(".", separator).Replace(",", separator), out decimal outDecimal))
                    {
                        value = outDecimal;
                    }
                }
                else
                {
                    if (int.TryParse(svalue, out int outInt))
                    {
                        value = outInt;
                    }
                }
            }

            return validate(value);
        }

        protected virtual bool validate(object value)
        {
            // int and long widen to decimal, while double and float convert the minimum; e.g.
            // minimum 18 with "17" parses to 17 and fails. DateTime compares with the date
            // minimum, and other types pass.
            if (value is int)
            {
                return (int)value >= minValue;
            }
            else if (value is long)
            {
                return (long)value >= minValue;
            }
            else if (value is decimal)
            {
                return (decimal)value >= minValue;
            }
            else if (value is double)
            {
                return (double)value >= (double)minValue;
            }
            else if (value is float)
            {
                return (float)value >= (float)minValue;
            }
            else if (value is DateTime)
            {
                return (DateTime)value >= minDateValue;
            }

            return true;
        }
    }

    public static class MinRuleExtension
    {
        public static IValidationEntry Min(
            this IValidationEntry entry,
            decimal minValue)
        {
            entry.AddRule(new MinRule(minValue));

            return entry;
        }

        public static IValidationEntry Min(
            this IValidationEntry entry,
            DateTime minValue)
        {
            entry.AddRule(new MinRule(minValue));

            return entry;
        }
    }
}
