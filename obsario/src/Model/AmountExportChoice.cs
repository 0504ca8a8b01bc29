/*
 * Two amount export choices, amount or text, as strings equal to their names.
 */
using obsario.Model;

namespace obsario.Model
{
	[StringEnum]
	public static class AmountExportChoice{
		public const string ExportAmount = "ExportAmount";
		public const string ExportText = "ExportText";
	}
}
