/*
 * Postal address row for table Addresses, keyed by Id; CountryID is a non-nullable int, so an
 * unset country reads as 0.
 */
using obsario.Model.Enum;
using SQLite;

namespace obsario.Mobile.Provider.DbEntities
{
    [Table("Addresses")]
    public class Address
    {
        [PrimaryKey]
        public int Id { get; set; }
        public string StreetAndNumber { get; set; }
        public string AdditionalInfo { get; set; }
        public string ZipCode { get; set; }
        public string City { get; set; }
        public int CountryID { get; set; }
    }
}
