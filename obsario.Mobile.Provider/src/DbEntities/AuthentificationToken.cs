/*
 * Token row in table AuthentificationTokens: a long ID as primary key, the Token string and its
 * ExpirationDate.
 */
using obsario.Model.Enum;
using System;
using SQLite;

namespace obsario.Mobile.Provider.DbEntities
{
    [Table("AuthentificationTokens")]
    public class AuthentificationToken
    {
        [PrimaryKey]
        public long ID { get; set; }

        public string Token { get; set; }

        public DateTime ExpirationDate { get; set; }
    }
}
