/*
 * Automatic accounting settings for one CompanyID in table AutomaticAccountings: a nullable
 * EnabledFlag, ExtraParameters text, the last and next treatment dates and a ResourceType enum
 * value.
 */
using obsario.Model;
using obsario.Model.Enum;
using System;
using SQLite;

namespace obsario.Mobile.Provider.DbEntities
{
    [Table("AutomaticAccountings")]
    public class AutomaticAccounting
    {
        [PrimaryKey]
        public int Id { get; set; }

        public int CompanyID { get; set; }
        public bool? EnabledFlag { get; set; }
        public string ExtraParameters { get; set; }
        public DateTime? LastTreatmentDate { get; set; }
        public DateTime? NextTreatmentDate { get; set; }
        public AutomaticAccountingResourceType ResourceType { get; set; }
    }
}
