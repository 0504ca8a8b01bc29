/*
 * An immutable pair of an IBAN and its external ID, which can be set only through the constructor
 * or the Empty factory.
 */
namespace obsario.Model {
	[obsario.Attributes.SkipTypeScriptGeneration]
	public class IbanCreationResult {
		public string Iban { get; private set; }
		public string IbanExternalExternalId { get; private set; }

		/// <summary>
		/// The argument order is external ID first, then IBAN.
		/// </summary>
		public IbanCreationResult(string ibanExternalId, string iban) {
			Iban = iban;
			IbanExternalExternalId = ibanExternalId;
		}
		private IbanCreationResult() {
			Iban = string.Empty;
			IbanExternalExternalId = string.Empty;
		}

		/// <summary>
		/// Gives a result with both strings empty rather than null.
		/// </summary>
		public static IbanCreationResult Empty() => new IbanCreationResult();
	}
}
