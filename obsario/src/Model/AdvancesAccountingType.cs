/*
 * Lists advance accounting types, repeating the three advance payment type values and adding
 * MixedPermanentPunctual.
 */
using obsario.Model;

namespace obsario.Model
{
	[StringEnum]
	public static class AdvancesAccountingType{
		public const string Punctual = "Punctual";
		public const string PunctualManual = "PunctualManual";
		public const string Permanent = "Permanent";
		public const string MixedPermanentPunctual = "MixedPermanentPunctual";
	}
}
