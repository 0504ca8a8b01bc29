/*
 * Maps a reduced User to the SQLite table Entities_User. Inherited properties are hidden with new
 * and marked Ignore so the ORM skips them, and ID becomes the primary key.
 */
using SQLite;
using System;

namespace obsario.Mobile.Provider.DbEntities
{
    [Table("Entities_User")]
    public class UserSave : User
    {
        [Ignore]
        public new int AccountID { get; set; }
        [Ignore]
        public new string UniqueID { get; set; }

        [Ignore]
        public new string Code { get; set; }
        [Ignore]
        public new string Name { get; set; }
        [Ignore]
        public new DateTime? Deleted { get; set; }
        /// <summary>
        /// These members hide the base ones, so code holding a User reference reads User's
        /// properties, not these.
        /// </summary>
        [PrimaryKey]
        public new int ID { get; set; }
        [Ignore]
        public new int ManagerID { get; set; }
        [Ignore]
        public new int CompanyID { get; set; }
        [Ignore]
        public new string Password { get; set; }
        [Ignore]
        public new string SecuritySalt { get; set; }
        [Ignore]
        public new int RoleID { get; set; }
        [Ignore]
        public new int UserProfileID { get; set; }
        [Ignore]
        public new int DefaultExpenseReportTypeID { get; set; }
    }
}
