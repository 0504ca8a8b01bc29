/*
 * StringEnum with members Bar, Pie and Line, each value equal to its own name.
 */
using System.Text.Json;

namespace obsario.Model
{
    [StringEnum]
    public static class WidgetCharType
    {
        #region Properties
        public const string Bar = nameof(Bar);

        public const string Pie = nameof(Pie);

        public const string Line = nameof(Line);

        #endregion
    }
}
