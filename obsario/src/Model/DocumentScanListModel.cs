/*
 * Plain ID and name pair whose ToString returns Name, so it displays by name and yields null when
 * Name is null.
 */
using obsario;
using obsario.Attributes;

namespace obsario.Model
{
	[SkipTypeScriptGeneration]
	public class DocumentScanListModel : obsarioModel
	{
		public int ID { get; set; }
		public string Name { get; set; }

		public override string ToString() => Name;
	}
}
