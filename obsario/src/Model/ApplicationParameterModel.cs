/*
 * A string key and value pair, excluded from TypeScript generation.
 */
using obsario.Attributes;

namespace obsario.Model
{
	[SkipTypeScriptGeneration]
	public class ApplicationParameterModel : obsarioModel
	{
		#region Public Properties

		public string Key { get; set; }

		public string Value { get; set; }

		#endregion
	}
}
