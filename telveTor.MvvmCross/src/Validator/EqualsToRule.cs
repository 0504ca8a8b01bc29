/*
 * Validation rule that passes when a value equals another property's current value, plus a fluent
 * extension that reads that property by reflection and links it so its changes revalidate this
 * entry.
 */
using System;

namespace telveTor.MvvmCross.Validator
{
    public class EqualsToRule : ValidationRule
    {
        public static string DefaultMessage { get; set; } = "La valeur ne correspond pas";
        private Func<object> selector;

        public override string Message
        {
            get
            {
                return DefaultMessage;
            }
        }

        public EqualsToRule(Func<object> selector)
        {
            this.selector = selector;
        }

        /// <summary>
        /// A null value passes; otherwise the other value is read at validation time and compared
        /// with value.Equals.
        /// </summary>
        public override bool Validate(object value)
        {
            if (value == null)
            {
                return true;
            }

            return value.Equals(selector());
        }
    }

    public static class EqualsToRuleExtension
    {
        public static IValidationEntry EqualsTo(
            this IValidationEntry entry,
            System.Linq.Expressions.Expression<Func<object>> property
            )
        { 
            var prop =
                ((property.Body as System.Linq.Expressions.MemberExpression).Member as System.Reflection.PropertyInfo);

            // Reads the property from entry.ViewModel on each check, e.g.
            // ConfirmPassword.EqualsTo(() => Password) compares against Password's latest value.
            Func<object> func = () =>
            {
                return prop.GetValue(entry.ViewModel);
            };

            entry.AddRule(new EqualsToRule(func));

            entry.LinkTo(property);

            return entry;
        }
    }
}
