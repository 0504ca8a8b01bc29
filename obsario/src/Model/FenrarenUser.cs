/*
 * Groups the employee-info and bank-detail objects under one integer ID; neither nested object is
 * created here, so both start null.
 */
using obsario.Attributes;

namespace obsario.Model {
	[SkipTypeScriptGeneration]
	public class FenrarenUser {
		public FenrarenSageEmployeeUserInfo FenrarenSageEmployeeUserInfo { get; set; }
		public FenrarenSageEmployeeUserSepaInfo FenrarenSageEmployeeUserSepaInfo { get; set; }
		public int ID { get; set; }
	}
}
