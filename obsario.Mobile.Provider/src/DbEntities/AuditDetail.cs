/*
 * One changed property in table AuditDetails: PropertyName with its OldValue and NewValue as
 * strings, a Guid primary key and an AuditEntryID Guid.
 */
using obsario.Model.Enum;
using System;
using SQLite;

namespace obsario.Mobile.Provider.DbEntities
{
    [Table("AuditDetails")]
    public class AuditDetail
    {
        [PrimaryKey]
        public Guid ID { get; set; }

        public string PropertyName { get; set; }

        public string OldValue { get; set; }

        public string NewValue { get; set; }

        public Guid AuditEntryID { get; set; }
    }
}
