/*
 * Plain log record, keyed by a Guid, for one probating phase of a document string ID. It holds a
 * UTC log time and an optional account, user and extraction time.
 */
using System;
using obsario;
using obsario.Attributes;

namespace obsario.Model
{
	[SkipTypeScriptGeneration]
	public class DocumentProbatingLogModel : obsarioModel
	{
		public int? AccountID { get; set; }
		public string DocumentID { get; set; }
		public Guid ID { get; set; }
		public string Information { get; set; }
		public DateTime LogUtcDate { get; set; }
		public string Phase { get; set; }
		public DateTime? QualifiedLogExtractedUtcDate { get; set; }
		public int? UserID { get; set; }
	}
}
