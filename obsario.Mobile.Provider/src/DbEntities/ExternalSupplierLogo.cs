/*
 * Ties a BrandID to a DocumentID; Updated is a non-nullable date, so it stores DateTime.MinValue
 * if never set.
 */
using System;
using SQLite;

namespace obsario.Mobile.Provider.DbEntities
{
    [Table("ExternalSupplierLogos")]
    public class ExternalSupplierLogo
    {
        [PrimaryKey]
        public int ID { get; set; }
        public string BrandID { get; set; }
        public string DocumentID { get; set; }
        public DateTime Updated { get; set; }
    }
}
