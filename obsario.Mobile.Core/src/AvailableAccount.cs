/*
 * Holds one stored account entry; IsDelegatedAccount returns true only when UserID is negative,
 * for example -5.
 */
using System;

namespace obsario.Mobile.Core
{
    public class AvailableAccount
    {
        public string Mail { get; set; }
        public int UserID { get; set; }
        public string Url { get; set; }
        public Guid? GalratixID { get; set; }

        public bool IsDelegatedAccount()
        {
            return UserID < 0;
        }
    }
}
