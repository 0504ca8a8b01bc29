/*
 * Holds one company bank account: codes, account number, accounting account, file type and
 * encoding, a default flag and a nullable Deleted date.
 */
using System;

namespace obsario.Model
{
    public class CompanyAccountNumberModel : obsarioModel
    {
        public string AbiCode { get; set; }

        public string AccountingAccount { get; set; }

        public string AccountNumber { get; set; }

        public int CompanyID { get; set; }

        public DateTime? Deleted { get; set; }

        public string Encoding { get; set; }

        public string FileType { get; set; }

        public int ID { get; set; }

        public bool? IsDefault { get; set; }

        public string Name { get; set; }

        public string SwiftOrBic { get; set; }

        /// <summary>
        /// Masks SwiftOrBic and AccountNumber with one asterisk per character, keeping the length,
        /// so ABCD1234 becomes eight asterisks. Null, empty or whitespace-only values stay as they
        /// are.
        /// </summary>
        public void ObfuscateBankInfo()
        {
            this.SwiftOrBic = !string.IsNullOrWhiteSpace(this.SwiftOrBic) ? new string('*', this.SwiftOrBic.Length) : this.SwiftOrBic;
            this.AccountNumber = !string.IsNullOrWhiteSpace(this.AccountNumber) ? new string('*', this.AccountNumber.Length) : this.AccountNumber;
        }
    }
}
