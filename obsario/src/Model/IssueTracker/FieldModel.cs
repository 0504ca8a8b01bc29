/*
 * Describes one issue field as a name, a value and a value id. HasSameNames compares names only
 * and needs a non-null other.
 */
using obsario.Attributes;

namespace obsario.Model.IssueTracker
{
    [SkipTypeScriptGeneration]
	public class FieldModel
	{
		public string Name { get; set; }

		public object Value { get; set; }

        public object ValueId { get; set; }

        public bool HasSameNames(FieldModel other)
        {
            return Name == other.Name;
        }
		
    }
}
