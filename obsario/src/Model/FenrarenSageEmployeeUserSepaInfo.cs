/*
 * Holds bank details as nullable strings, with IsSepa stored as an integer rather than a bool.
 */
using obsario.Attributes;

namespace obsario.Model {
	[SkipTypeScriptGeneration]
	public class FenrarenSageEmployeeUserSepaInfo {
		public int IsSepa { get; set; }
		public string? BankName { get; set; }
		public string? SwiftOrBic { get; set; }
		public string? RoutingNumber { get; set; }
		public string? AccountNumber { get; set; }
	}
}
