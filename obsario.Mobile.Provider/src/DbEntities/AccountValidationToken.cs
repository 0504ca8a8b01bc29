/*
 * Row of the AccountValidationTokens table: a Token string with its Validity date, keyed by the
 * integer ID.
 */
using obsario.Model.Enum;
using System;
using SQLite;

namespace obsario.Mobile.Provider.DbEntities
{
    [Table("AccountValidationTokens")]
    public class AccountValidationToken
    {
        [PrimaryKey]
        public int ID { get; set; }

        public string Token { get; set; }
        public DateTime Validity { get; set; }
    }
}
