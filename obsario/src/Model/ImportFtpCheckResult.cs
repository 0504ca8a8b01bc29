/*
 * Reports the outcome of a file check: a success flag, the expected and actual cell counts, the
 * names of failing columns, the server address and an FtpConnectorErrorCode.
 */
using System.Collections.Generic;

namespace obsario.Model {
	[obsario.Attributes.SkipTypeScriptGeneration]
	public class ImportFtpCheckResult {
		public bool Success { get; set; }
		public int ExpectedCellsCount { get; set; }
		public int FileCellsCount { get; set; }
		public List<string> ErroneousColumns { get; set; }
		public string ServerAddress { get; set; }
		public FtpConnectorErrorCode ErrorCode { get; set; }
	}
}
