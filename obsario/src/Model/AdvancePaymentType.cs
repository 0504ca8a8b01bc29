/*
 * Names three advance payment types as string constants whose values equal their names.
 */
using obsario.Model;

namespace obsario.Model
{
	[StringEnum]
	public static class AdvancePaymentType{
		public const string Permanent = "Permanent";
		public const string Punctual = "Punctual";
		public const string PunctualManual = "PunctualManual";
	}
}
