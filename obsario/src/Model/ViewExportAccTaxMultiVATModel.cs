/*
 * Holds one tax line of a multi-VAT expense, together with its report and company context, as
 * plain properties on an obsarioModel subclass. The recovered and not-recovered tax amounts are
 * non-nullable and read 0 when unset. Rates and IDs are nullable.
 */
using obsario.Attributes;
using obsario.Model;
using System;

namespace obsario.Model
{
    [SkipTypeScriptGeneration]
    public class ViewExportAccTaxMultiVATModel : obsarioModel
    {
        public bool? CompanyExportCreateAccountingFile { get; set; }
        public string CompanyName { get; set; }
        public string ExpenseChargeAccount { get; set; }
        public DateTime? ExpenseDate { get; set; }
        public string ExpenseDescription { get; set; }
        public long ExpenseID { get; set; }
        public string ExpenseRef { get; set; }
        public decimal? HTLigneTaxeNotForExport { get; set; }
        /// <summary>
        /// MultiVatID is a nullable int while TaxID is a nullable long, so the two IDs have
        /// different ranges.
        /// </summary>
        public int? MultiVatID { get; set; }
        public int ReportID { get; set; }
        public string ReportName { get; set; }
        public int? ReportNumber { get; set; }
        public int ReportTypeId { get; set; }
        public string TaxAccount { get; set; }
        public string TaxCode { get; set; }
        public string TaxCodeTradCode { get; set; }
        public long? TaxID { get; set; }
        public string TaxMode { get; set; }
        /// <summary>
        /// Each recover and not-recover amount has an ImputDevise twin (named
        /// TaxNotRecoverAmountImputDevise and TaxRecoverAmountInImputDevise), stored independently.
        /// </summary>
        public decimal TaxNotRecoverAmount { get; set; }
        public decimal TaxNotRecoverAmountImputDevise { get; set; }
        public decimal? TaxRate { get; set; }
        public decimal TaxRecoverAmount { get; set; }
        public decimal TaxRecoverAmountInImputDevise { get; set; }
        public decimal? TaxRecoverRate { get; set; }
        public decimal? TaxTotalAmountNotForExport { get; set; }
        public int? TaxTypesID { get; set; }
        /// <summary>
        /// ViewID is a string, while every other ID here is numeric.
        /// </summary>
        public string ViewID { get; set; }
    }
}
