/*
 * Key/value setting row for one account in table AccountParams; no property is marked as primary
 * key.
 */
using obsario.Model.Enum;
using SQLite;

namespace obsario.Mobile.Provider.DbEntities
{
    [Table("AccountParams")]
    public class AccountParam
    {
        /// <summary>
        /// FK to Account.ID
        /// </summary>
        public int AccountID { get; set; }

        public string Key { get; set; }

        public string Value { get; set; }
    }
}
