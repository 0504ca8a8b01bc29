/*
 * Maps UserParameters rows, each a key and value string stored per user; no primary key is
 * declared.
 */
using SQLite;

namespace obsario.Mobile.Provider.DbEntities
{
    [Table("UserParameters")]
    public partial class UserParameter
    {
        public string Key { get; set; }
        public string Value { get; set; }
        public int UserID { get; set; }
    }
}
