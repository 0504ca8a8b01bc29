/*
 * Implements IAuditService with members that each throw NotImplementedException as soon as they
 * are called. No audit entry is queried, checked or written through this class, so any caller that
 * reaches it fails at that call.
 */
using System;
using System.Collections.Generic;

using obsario.Model.Services;
using obsario.Model;

namespace obsario.Mobile.Core.Services
{
    /// <inheritdoc cref="obsario.Model.Services.IAuditService" />
    public class DummyAuditService : IAuditService
    {
        public AuditEntryModel GetLastDeletionInfo(AuditEntryQueryOptions options)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Throws instead of answering, so callers get neither true nor false for any group id.
        /// </summary>
        public bool IsSaved(Guid auditGroupId)
        {
            throw new NotImplementedException();
        }

        public List<AuditEntryModel> Query(AuditEntryQueryOptions options)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// The optional complementaryInfo defaults to null, but leaving it out or passing a value
        /// changes nothing, because the call throws first.
        /// </summary>
        public void Write(string auditEventType, string complementaryInfo = null)
        {
            throw new NotImplementedException();
        }

        public void Write(string auditEventType, string entityName, long entityId)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// entityId is nullable here; whether it is null or holds a value, this overload throws
        /// like the rest.
        /// </summary>
        public void Write(string auditEventType, string entityName, long? entityId, string complementaryInfo)
        {
            throw new NotImplementedException();
        }

        public void Write(string auditEventType, string entityName, long? entityId, string complementaryInfo, int userId, string remoteIp)
        {
            throw new NotImplementedException();
        }

        public void Write(AuditEntryModel entry)
        {
            throw new NotImplementedException();
        }
    }
}
