/*
 * Holds previous bank details and company name alongside a new company name; only NewCompanyName
 * is declared nullable.
 */
using obsario.Attributes;

namespace obsario.Model {
	[SkipTypeScriptGeneration]
	public class FenrarenUserInfo {
		public string OldSwiftOrBic { get; set; }
		public string OldRoutingNumber { get; set; }
		public string OldBankName { get; set; }
		public string OldAccountNumber { get; set; }
		public string OldCompanyName { get; set; }
		public string? NewCompanyName { get; set; }
	}
}
