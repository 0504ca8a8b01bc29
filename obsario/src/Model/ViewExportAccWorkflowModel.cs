/*
 * Holds the workflow trail of one report, keyed by ReportID. For approval, verification and
 * accounting it stores first and/or last dates with the person's names and mail, and for
 * submission only first and last dates. Every date is nullable, so a step with no value reads
 * null.
 */
using obsario.Attributes;
using obsario.Model;
using System;

namespace obsario.Model
{
    [SkipTypeScriptGeneration]
    public class ViewExportAccWorkflowModel : obsarioModel
    {
        /// <summary>
        /// ActualStatusTradCode is a plain string, with no check against any set of statuses.
        /// </summary>
        public string ActualStatusTradCode { get; set; }
        public DateTime? FirstApprovDate { get; set; }
        public string FirstApprovFirstName { get; set; }
        public string FirstApprovLastName { get; set; }
        public string FirstApprovMail { get; set; }
        public DateTime? FirstSubmsDate { get; set; }
        public DateTime? FirstVerifDate { get; set; }
        public string FirstVerifFirstName { get; set; }
        public string FirstVerifLastName { get; set; }
        public string FirstVerifMail { get; set; }
        /// <summary>
        /// Accounting has only Last fields, while approval and verification each have First and
        /// Last sets.
        /// </summary>
        public DateTime? LastAcctgDate { get; set; }
        public string LastAcctgFirstName { get; set; }
        public string LastAcctgLastName { get; set; }
        public string LastAcctgMail { get; set; }
        public DateTime? LastApprovDate { get; set; }
        public string LastApprovFirstName { get; set; }
        public string LastApprovLastName { get; set; }
        public string LastApprovMail { get; set; }
        public DateTime? LastSubmsDate { get; set; }
        public DateTime? LastVerifDate { get; set; }
        public string LastVerifFirstName { get; set; }
        public string LastVerifLastName { get; set; }
        public string LastVerifMail { get; set; }
        /// <summary>
        /// ReportID is the only non-nullable property here and reads 0 when unset.
        /// </summary>
        public int ReportID { get; set; }
        public DateTime? RequestedExecutionDate { get; set; }
    }
}
