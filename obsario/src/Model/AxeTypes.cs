/*
 * Input kinds an axe can take: checkbox, decimal, integer or text input, dropdown, date, time,
 * predefined values, and specific.
 */
namespace obsario.Model
{
    [StringEnum]
    public static class AxeTypes
    {
        public const string Checkbox = "Checkbox";
        public const string DecimalInput = "DecimalInput";
        public const string Dropdown = "Dropdown";
        public const string IntegerInput = "IntegerInput";
        public const string Specific = "Specific";
        public const string StringInput = "StringInput";
        public const string DateInput = "DateInput";
        public const string TimeInput = "TimeInput";
        public const string DefinedValues = "DefinedValues";
        /// <summary>
        /// This is bound to AxeSpecificCode.Rebillable instead of a literal, so it equals
        /// Rebillable. Because C# copies const values into the code that uses them, callers in
        /// other assemblies see a change only after they are recompiled.
        /// </summary>
        public const string RebillableCode = AxeSpecificCode.Rebillable;
    }
}
