/*
 * Key/value pair row for table ApplicationParameters; no property is marked as primary key.
 */
using obsario.Model.Enum;
using SQLite;

namespace obsario.Mobile.Provider.DbEntities
{
    [Table("ApplicationParameters")]
    public class ApplicationParameter
    {
        public string Key { get; set; }

        public string Value { get; set; }
    }
}
