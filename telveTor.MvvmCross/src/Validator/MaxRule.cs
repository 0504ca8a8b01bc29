/*
 * Rule that fails values above a maximum, which is a fixed decimal, a fixed DateTime or a decimal
 * read from a delegate at each check. Validate passes null and turns numeric strings into numbers,
 * then the overridable validate compares according to the value's runtime type. The three Max
 * extensions add a rule built with the matching constructor to an entry.
 */
using System;

namespace telveTor.MvvmCross.Validator
{
    public class MaxRule : ValidationRule
    {
        public static string DefaultMessage { get; set; } = "La valeur ne peut être supérieure à {{max}}";

        public override string Message
        {
            get
            {
                // The placeholder {{max}} takes the delegate's current result first, then the
                // date, then the fixed decimal.
                return DefaultMessage.Replace(
                    "{{max}}",
                    maxFunc != null ? maxFunc().ToString() : isDateRule ? maxDateValue.ToString() : maxValue.ToString()
                    );
            }
        }

        private DateTime maxDateValue { get; set; }
        private bool isDateRule;
        private decimal maxValue { get; set; }
        private Func<decimal> maxFunc { get; set; }

        public MaxRule(decimal value)
        {
            maxValue = value;
        }

        public MaxRule(DateTime value)
        {
            maxDateValue = value;
            isDateRule = true;
        }

        public MaxRule(Func<decimal> func)
        {
            maxFunc = func;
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

            // Strings containing a dot or comma have both replaced with the current culture's
            // decimal separator before decimal parsing, so "9.5" and "9,5" both become 9.5; other
            // strings must parse as int, e.g. "12" becomes 12. A string that fails to parse stays
            // a string and passes in validate.
            if (value is string)
            {
                var svalue = value as string;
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
            // The delegate, when set, overrides the fixed limit and is read on every check, so the
            // maximum can follow other state.
            decimal _value = maxValue;
            if (maxFunc != null)
            {
                _value = maxFunc();
            }

            // int and long widen to decimal, while double and float convert the limit instead,
            // e.g. limit 10 with 10.5 gives false. Types not listed here pass.
            if (value is int)
            {
                return (int)value <= _value;
            }
            else if (value is long)
            {
                return (long)value <= _value;
            }
            else if (value is decimal)
            {
                return (decimal)value <= _value;
            }
            else if (value is double)
            {
                return (double)value <= (double)_value;
            }
            else if (value is float)
            {
                return (float)value <= (float)_value;
            }
            else if (value is DateTime)
            {
                return (DateTime)value <= maxDateValue;
            }

            return true;
        }
    }

    public static class MaxRuleExtension
    {
        public static IValidationEntry Max(
            this IValidationEntry entry,
            decimal maxValue)
        {
            entry.AddRule(new MaxRule(maxValue));

            return entry;
        }

        public static IValidationEntry Max(
            this IValidationEntry entry,
            DateTime maxValue)
        {
            entry.AddRule(new MaxRule(maxValue));

            return entry;
        }

        public static IValidationEntry Max(
            this IValidationEntry entry,
            Func<decimal> maxFuncValue)
        {
            entry.AddRule(new MaxRule(maxFuncValue));

            return entry;
        }
    }
}
