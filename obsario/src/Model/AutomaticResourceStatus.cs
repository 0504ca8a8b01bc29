/*
 * Lists processing statuses for automatic resources as strings equal to their names: success,
 * partial, retry, failed, ignored, canceled, checked and sent.
 */
using obsario.Model;

namespace obsario.Model
{
	[StringEnum]
	public static class AutomaticResourceStatus{
		public const string Success = "Success";
		public const string Partial = "Partial";
		public const string Retry = "Retry";
		public const string Failed = "Failed";
		public const string Ignored = "Ignored";
		public const string Canceled = "Canceled";
		public const string Checked = "Checked";
		public const string Sent = "Sent";
	}
}
