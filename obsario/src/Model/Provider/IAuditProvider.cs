/*
 * Stores and queries audit entries, grouped by a Guid audit group id; a group can be checked for
 * being saved, and the group id can be reset.
 */
using System;
using System.Collections.Generic;

namespace obsario.Model.Provider
{
    public interface IAuditProvider
    {
        void Add(AuditEntryModel entry, bool saveChanges);

        AuditEntryModel GetLastDeletionInfo(AuditEntryQueryOptions options);

        bool IsSaved(Guid auditGroupId);

        List<AuditEntryModel> Query(AuditEntryQueryOptions options);

        void ResetAuditEntriesGroupID();
    }
}
