/*
 * Lists four choices for which files automatic advances accounting creates: accounting only,
 * accounting and transfer, transfer only, or nothing. Each value equals its name.
 */
using obsario.Model;

namespace obsario.Model
{
	[StringEnum]
	public static class AdvancesAutoAccountingFiles{
		public const string ExportAdvancesCreateOnlyAccountingFile = "ExportAdvancesCreateOnlyAccountingFile";
		public const string ExportAdvancesCreateAccountingAndTransferFile = "ExportAdvancesCreateAccountingAndTransferFile";
		public const string ExportAdvancesCreateOnlyTransferFile = "ExportAdvancesCreateOnlyTransferFile";
		public const string ExportAdvancesDoNothing = "ExportAdvancesDoNothing";
	}
}
