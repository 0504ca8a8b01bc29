/*
 * The calculation modes use short codes: Sum maps to SUM and Average to AVG, not to their constant
 * names.
 */
using obsario.Model;

namespace obsario.Model
{
	[StringEnum]
	public static class AlertCalculationMode{
		public const string Sum = "SUM";
		public const string Average = "AVG";
	}
}
