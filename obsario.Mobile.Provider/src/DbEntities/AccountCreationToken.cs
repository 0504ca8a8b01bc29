/*
 * Row of the AccountCreationTokens table: a Key string with its Data payload and an
 * ExpirationDate, keyed by the integer Id.
 */
using obsario.Model.Enum;
using System;
using SQLite;

namespace obsario.Mobile.Provider.DbEntities
{
    [Table("AccountCreationTokens")]
    public class AccountCreationToken
    {
        [PrimaryKey]
        public int Id { get; set; }

        public string Key { get; set; }

        public string Data { get; set; }
        public DateTime ExpirationDate { get; set; }
    }
}
