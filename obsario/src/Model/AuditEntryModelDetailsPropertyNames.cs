/*
 * Holds one audit detail property name, SubmissionPeriod, as a string constant.
 */
using obsario.Model;

namespace obsario.Model
{
	[StringEnum]
	public static class AuditEntryModelDetailsPropertyNames{
		public const string SubmissionPeriod = "SubmissionPeriod";
	}
}
