/*
 * Gives three authorisation type strings in lower camel case, and unlike most constant classes
 * here it has no StringEnum attribute.
 */
using obsario.Model;

namespace obsario.Model
{
	public static class AdyenAuthorisationType{
		public const string PreAuthorisation = "preAuthorisation";
		public const string DefaultAuthorisation = "defaultAuthorisation";
		public const string FinalAuthorisation = "finalAuthorisation";
	}
}
