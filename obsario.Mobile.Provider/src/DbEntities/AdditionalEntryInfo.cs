/*
 * Row shape for table AdditionalEntryInfos: a Label, a Reference and an IsDetail flag, with no
 * declared primary key.
 */
using obsario.Model.Enum;
using SQLite;

namespace obsario.Mobile.Provider.DbEntities
{
    [Table("AdditionalEntryInfos")]
    public class AdditionalEntryInfo
    {
        public string Label { get; set; }

        public string Reference { get; set; }

        public bool IsDetail { get; set; }
    }
}
