/*
 * Holds one tax row of an expense, with its report and company context, as plain properties.
 * TaxID, TaxRate and the recover amounts are non-nullable here and read 0 when unset. This differs
 * from the multi-VAT tax models, where TaxID and TaxRate are nullable.
 */
using obsario.Attributes;
using obsario.Model;
using System;

namespace obsario.Model
{
    [SkipTypeScriptGeneration]
    public class ViewExportAccTaxeModel : obsarioModel
    {
        public bool? CompanyExportCreateAccountingFile { get; set; }
        public string CompanyName { get; set; }
        public DateTime? ExpenseDate { get; set; }
        public string ExpenseDescription { get; set; }
        public long ExpenseID { get; set; }
        public string ExpenseRef { get; set; }
        public int ReportID { get; set; }
        public string ReportName { get; set; }
        public int? ReportNumber { get; set; }
        public int ReportTypeId { get; set; }
        public string TaxAccount { get; set; }
        public long TaxID { get; set; }
        public decimal TaxNotRecoverAmount { get; set; }
        public decimal TaxRate { get; set; }
        public decimal TaxRecoverAmount { get; set; }
        /// <summary>
        /// TaxRecoverRate and TaxTypesID stay nullable, so they are the only tax values here that
        /// can read null.
        /// </summary>
        public decimal? TaxRecoverRate { get; set; }
        public decimal TaxTotalAmountNotForExport { get; set; }
        public int? TaxTypesID { get; set; }
    }
}
