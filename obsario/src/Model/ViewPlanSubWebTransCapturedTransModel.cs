/*
 * Holds one row pairing a transaction with a captured transaction: IDs, mails, payment amounts and
 * dates, and two counts. Every property is nullable, so any field may be absent.
 */
using obsario.Attributes;
using obsario.Model;
using System;

namespace obsario.Model
{
    [SkipTypeScriptGeneration]
    public class ViewPlanSubWebTransCapturedTransModel : obsarioModel
    {
        public int? AccountID { get; set; }
        public int? CapturedTransID { get; set; }
        public string CapturedTransMail { get; set; }
        public decimal? CapturedTransPaymentAmount { get; set; }
        public DateTime? CapturedTransPaymentDate { get; set; }
        public string CapturedTransUniqueID { get; set; }
        public string FactNumber { get; set; }
        /// <summary>
        /// nbXCapturedTrans and nbXTrans are nullable ints kept apart from the IDs.
        /// </summary>
        public int? nbXCapturedTrans { get; set; }
        public int? nbXTrans { get; set; }
        public DateTime? TransCreationDate { get; set; }
        public int? TransID { get; set; }
        /// <summary>
        /// TransIDCapturedTransID is a single string separate from the two int IDs; nothing here
        /// builds it from them.
        /// </summary>
        public string TransIDCapturedTransID { get; set; }
        public string TransMail { get; set; }
        public decimal? TransPaymentAmount { get; set; }
    }
}
