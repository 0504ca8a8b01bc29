/*
 * Holds the single credentials type Report, with no StringEnum attribute.
 */
using obsario.Model;

namespace obsario.Model
{
	public static class AdyenCredentialsType{
		public const string Report = "Report";
	}
}
