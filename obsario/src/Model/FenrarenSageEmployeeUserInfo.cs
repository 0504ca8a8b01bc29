/*
 * Holds an employee's mail, names, company, employee number and auxiliary accounting account as
 * nullable strings, plus a non-nullable integer State.
 */
using obsario.Attributes;

namespace obsario.Model {
	[SkipTypeScriptGeneration]
	public class FenrarenSageEmployeeUserInfo {
		public string? Mail { get; set; }
		public string? Firstname { get; set; }
		public string? Lastname { get; set; }
		public int State { get; set; }
		public string? Company { get; set; }
		public string? EmployeeNumber { get; set; }
		public string? AccountingAuxiliaryAccount { get; set; }
	}
}
