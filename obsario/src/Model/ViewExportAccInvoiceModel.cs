/*
 * Holds one invoice-level row as plain public properties on an obsarioModel subclass, with no
 * logic. The properties cover accounting and payment dates, company bank and currency codes,
 * supplier accounts and reverse-charge settings. The dates are nullable except ReportCreationDate,
 * which reads as DateTime.MinValue when unset.
 */
using obsario.Attributes;
using obsario.Model;
using System;

namespace obsario.Model
{
    [SkipTypeScriptGeneration]
    public class ViewExportAccInvoiceModel : obsarioModel
    {
        public DateTime? AccountingDate { get; set; }
        public DateTime? BankTransferDate { get; set; }
        public string CompanyBankAccountingAccountForInvoice { get; set; }
        public string CompanyBankNameForInvoice { get; set; }
        public string CompanyCode { get; set; }
        public string CompanyDeviseCode { get; set; }
        /// <summary>
        /// CompanyDeviseID is a nullable long stored alongside the code and sigle strings; nothing
        /// checks that the three agree.
        /// </summary>
        public long? CompanyDeviseID { get; set; }
        public string CompanyDeviseSigle { get; set; }
        public string ExpenseReportTypeTradCode { get; set; }
        public DateTime ReportCreationDate { get; set; }
        public int ReportID { get; set; }
        public string ReportName { get; set; }
        public int? ReportNumber { get; set; }
        /// <summary>
        /// WithReverseCharge is a nullable flag, so null, false and true are three distinct states.
        /// The two reverse-charge accounts and the rate are set independently of it.
        /// </summary>
        public string ReverseChargeCreditAccount { get; set; }
        public string ReverseChargeDebitAccount { get; set; }
        public decimal? ReverseChargeRate { get; set; }
        public string SupplierAccountNumber { get; set; }
        public string SupplierCode { get; set; }
        /// <summary>
        /// Supplier accounts come in Assets and Overheads variants; the class stores both without
        /// choosing between them.
        /// </summary>
        public string SupplierCompteAuxiliaireAssets { get; set; }
        public string SupplierCompteAuxiliaireOverheads { get; set; }
        public string SupplierCounterPartAccountAssets { get; set; }
        public string SupplierCounterPartAccountOverheads { get; set; }
        public DateTime? SupplierInvoiceDate { get; set; }
        public DateTime? SupplierInvoiceDueDate { get; set; }
        public DateTime? SupplierInvoicePaymentDate { get; set; }
        public string SupplierInvoicePaymentMethodType { get; set; }
        public string SupplierName { get; set; }
        public string SupplierSwiftOrBic { get; set; }
        public string Type { get; set; }
        public string UserEntity { get; set; }
        public bool? WithReverseCharge { get; set; }
    }
}
