/*
 * Plain record, keyed by a Guid, that pairs a file name with a document type; it skips TypeScript
 * generation.
 */
using System;
using obsario;
using obsario.Attributes;

namespace obsario.Model
{
	[SkipTypeScriptGeneration]
	public class DocumentDirectDownloadModel : obsarioModel
	{
		public string DocumentType { get; set; }
		public string FileName { get; set; }
		public Guid ID { get; set; }
	}
}
