/*
 * Row of table ApiLockedAccounts giving an AccountID with its CreationDate and ExpirationDate,
 * keyed by the integer Id.
 */
using obsario.Model.Enum;
using System;
using SQLite;

namespace obsario.Mobile.Provider.DbEntities
{
    [Table("ApiLockedAccounts")]
    public class ApiLockedAccounts
    {
        [PrimaryKey]
        public int Id { get; set; }

        public DateTime CreationDate { get; set; }

        public DateTime ExpirationDate { get; set; }

        public int AccountID { get; set; }
    }
}
