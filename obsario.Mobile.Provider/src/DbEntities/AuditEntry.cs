/*
 * Audit event row in table AuditEntries, keyed by a Guid. It records when the event happened, its
 * type and info, the IP and Host it came from, and the entity name with a long EntityID. The user,
 * real user, admin user, account and group references are nullable, so an entry can leave out any
 * of them.
 */
using obsario.Model.Enum;
using System;
using SQLite;

namespace obsario.Mobile.Provider.DbEntities
{
    [Table("AuditEntries")]
    public class AuditEntry
    {
        [PrimaryKey]
        public Guid ID { get; set; }

        public DateTime EventDate { get; set; }

        public string EventType { get; set; }

        public string EventIP { get; set; }

        public string EventInfo { get; set; }

        public string EntityName { get; set; }

        public long? EntityID { get; set; }

        public int? UserID { get; set; }

        public int? AccountID { get; set; }

        public string Host { get; set; }

        public int? RealUserID { get; set; }

        public int? AdminUserID { get; set; }

        public Guid? GroupID { get; set; }
    }
}
