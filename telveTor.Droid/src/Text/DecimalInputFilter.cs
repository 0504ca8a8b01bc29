using System.Linq;
using Android.Text;
using Android.Widget;

namespace telveTor.Droid.Text
{
    /// <summary>
    /// Accepts a number with at most a given count of decimals (either '.' or ',' as separator).
    /// </summary>
    public class DecimalInputFilter : Java.Lang.Object, IInputFilter
    {
        public DecimalInputFilter(int decimals)
        {
            Decimals = decimals;
        }

        public int Decimals { get; }

        public bool Accepts(string text)
        {
            return System.Text.RegularExpressions.Regex.IsMatch(text ?? "", @"^-?\d*([.,]\d{0," + Decimals + "})?$");
        }
    }

    public static class EditTextExtentions
    {
        /// <summary>
        /// Limits the field to numbers with at most the given count of decimals, keeping its other
        /// filters.
        /// </summary>
        public static void SetDecimal(this EditText editText, int decimals)
        {
            editText.InputType = InputTypes.ClassNumber | InputTypes.NumberFlagDecimal | InputTypes.NumberFlagSigned;
            var filters = editText.Filters.Where(f => !(f is DecimalInputFilter)).ToList();
            filters.Add(new DecimalInputFilter(decimals));
            editText.SetFilters(filters.ToArray());
        }
    }
}
