/*
 * Maps the AccountCountryArchivingModules table: one row ties an account and a country to an
 * archiving module name, keyed by the integer ID.
 */
using obsario.Model.Enum;
using System;
using SQLite;

namespace obsario.Mobile.Provider.DbEntities
{
    [Table("AccountCountryArchivingModules")]
    public class AccountCountryArchivingModule
    {
        [PrimaryKey]
        public int ID { get; set; }

        public int AccountID { get; set; }

        public int CountryID { get; set; }

        public string ArchivingModule { get; set; }

        public DateTime? CreationDate { get; set; }
    }
}
