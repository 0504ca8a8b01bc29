/*
 * Represents a tracked issue with its summary, fields, tags and sprints, and can test whether
 * another issue matches it.
 */
using System.Collections.Generic;
using System.Linq;
using obsario.Attributes;

namespace obsario.Model.IssueTracker
{
    [SkipTypeScriptGeneration]
    public class IssueModel
    {
        public string Id { get; set; }

        public string Summary { get; set; }

        public List<FieldModel> Fields { get; set; }

        public List<string> Tags { get; set; }

        public List<string> Sprints { get; set; }
        
        /// <summary>
        /// Fields are matched position by position on name only, so a changed field value still
        /// gives true. Tags must match in order, using ordinal string comparison, and Sprints are
        /// never compared. Fields and Tags must be non-null on both issues, because Count is read
        /// from them directly.
        /// </summary>
        public bool HasSameValues(IssueModel other)
        {
            if (Id != other.Id)
                return false;
            if (!string.Equals(Summary, other.Summary))
                return false;
            if (Fields.Count != other.Fields.Count)
                return false;
            for (int i = 0; i < Fields.Count; i++)
            {
                var thisField = Fields[i];
                var otherField = other.Fields[i];
                if (!thisField.HasSameNames(otherField))
                    return false;
            }
            if (Tags.Count != other.Tags.Count)
                return false;
            for (var i = 0; i < Tags.Count; i++)
            {
                var thisTag =  Tags[i];
                var otherTag = other.Tags[i];
                if (!string.Equals(thisTag, otherTag))
                    return false;
            }
            return true;
        }
    }
}
