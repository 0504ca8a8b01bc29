/*
 * Holds one webhook type, the lower-case value configuration, with no StringEnum attribute.
 */
using obsario.Model;

namespace obsario.Model
{
	public static class AdyenWebhookType{
		public const string Configuration = "configuration";
	}
}
