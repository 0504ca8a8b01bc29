/*
 * Records audit entries and reads them back. The Write overloads grow from an event type alone to
 * entity name and id, extra information, user id and remote IP, or a complete AuditEntryModel.
 */
using System;
using System.Collections.Generic;

namespace obsario.Model.Services;

public interface IAuditService
{
    void Write(string auditEventType, string complementaryInfo = null);

    void Write(string auditEventType, string entityName, long entityId);

    void Write(string auditEventType, string entityName, long? entityId, string complementaryInfo);

    void Write(string auditEventType, string entityName, long? entityId, string complementaryInfo, int userId, string remoteIp);

    void Write(AuditEntryModel entry);

    List<AuditEntryModel> Query(AuditEntryQueryOptions options);

    AuditEntryModel GetLastDeletionInfo(AuditEntryQueryOptions options);

    bool IsSaved(Guid auditGroupId);
}
