/*
 * Pairs an array of audit entries with an array of audit details. Both arrays stay null until
 * assigned.
 */
using obsario.Attributes;

namespace obsario.Model.Models
{
    [SkipTypeScriptGeneration]
    public class AuditEntriesPackage
    {
        public AuditEntryModel[] AuditEntries { get; set; }

        public AuditDetailModel[] AuditDetails { get; set; }
    }
}
