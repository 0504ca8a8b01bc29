/*
 * Gathers the data for a time receipt: a Client and an Intervenant, each a UserTimeInfo with name,
 * address and signature. Rate, amount, tax and time are all held as strings.
 */
using obsario.Attributes;
using System;

namespace obsario.Model
{
    [SkipTypeScriptResourceGeneration]
    public class UserTimeInfo
    {
        public string Name { get; set; }

        public string Address { get; set; }
        public string Signature { get; set; }
    }

    [SkipTypeScriptResourceGeneration]
    public class TimeReceiptInfoModel
    {
        public UserTimeInfo Client { get; set; }
        public UserTimeInfo Intervenant { get; set; }

        public string Rate { get; set; }
        public string Amount { get; set; }
        public string Taxe { get; set; }

        public string Time { get; set; }

        public DateTime Date { get; set; }
        public string Description { get; set; }
        public int CompanyID { get; set; }

        /// <summary>
        /// Nullable, unlike CompanyID, so a receipt may carry no owner.
        /// </summary>
        public int? OwnerID { get; set; }
    }
}
