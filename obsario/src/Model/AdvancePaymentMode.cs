/*
 * Names the advance payment modes Auto, Manual and ManualHybrid as string constants equal to their
 * names.
 */
using obsario.Model;

namespace obsario.Model
{
	[StringEnum]
	public static class AdvancePaymentMode{
		public const string Auto = "Auto";
		public const string Manual = "Manual";
		public const string ManualHybrid = "ManualHybrid";
	}
}
