/*
 * Holds one report-level row as plain public properties on an obsarioModel subclass, with no
 * logic. It carries report totals, company bank and currency codes, supplier accounts,
 * reverse-charge settings and the submitting user's identity and structure. Nothing checks that
 * the fields agree with each other.
 */
using obsario.Attributes;
using obsario.Model;
using System;

namespace obsario.Model
{
    [SkipTypeScriptGeneration]
    public class ViewExportAccReportModel : obsarioModel
    {
        public DateTime? AccountingDate { get; set; }
        public string CompanyBankAccountingAccountForInvoice { get; set; }
        /// <summary>
        /// Bank account and bank name come in ForInvoice and ForReport pairs, both stored on every
        /// row.
        /// </summary>
        public string CompanyBankAccountingAccountForReport { get; set; }
        public string CompanyBankNameForInvoice { get; set; }
        public string CompanyBankNameForReport { get; set; }
        public string CompanyCode { get; set; }
        public string CompanyDeviseCode { get; set; }
        public string CompanyDeviseSigle { get; set; }
        public string ExpenseReportTypeTradCode { get; set; }
        public string InvitedBy { get; set; }
        /// <summary>
        /// Both report amounts are non-nullable decimals and read 0 when unset, so a missing amount
        /// looks like a zero total.
        /// </summary>
        public decimal ReportAmount { get; set; }
        public decimal ReportAmountReimbursable { get; set; }
        /// <summary>
        /// ReportCreationDate is non-nullable and reads DateTime.MinValue when unset, unlike the
        /// nullable supplier invoice dates.
        /// </summary>
        public DateTime ReportCreationDate { get; set; }
        public int ReportID { get; set; }
        public string ReportName { get; set; }
        public int? ReportNumber { get; set; }
        public string ReverseChargeCreditAccount { get; set; }
        public string ReverseChargeDebitAccount { get; set; }
        /// <summary>
        /// ReverseChargeRate is nullable, as is WithReverseCharge, so a rate can be present
        /// whatever the flag holds.
        /// </summary>
        public decimal? ReverseChargeRate { get; set; }
        public string SupplierAccountNumber { get; set; }
        public string SupplierCode { get; set; }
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
        public string UserAccountNumber { get; set; }
        /// <summary>
        /// The display name, first name and last name are stored separately; nothing derives one
        /// from the others.
        /// </summary>
        public string UserDisplayName { get; set; }
        public string UserEmployeeNumber { get; set; }
        public string UserEntity { get; set; }
        public string UserFirstName { get; set; }
        public string UserJobTitle { get; set; }
        public string UserLastName { get; set; }
        public string UserMail { get; set; }
        /// <summary>
        /// The user structure comes as five fixed Code/Lbl pairs numbered 1 to 5. A deeper
        /// hierarchy has no slot, and unused levels stay null.
        /// </summary>
        public string UserStructLvl1Code { get; set; }
        public string UserStructLvl1Lbl { get; set; }
        public string UserStructLvl2Code { get; set; }
        public string UserStructLvl2Lbl { get; set; }
        public string UserStructLvl3Code { get; set; }
        public string UserStructLvl3Lbl { get; set; }
        public string UserStructLvl4Code { get; set; }
        public string UserStructLvl4Lbl { get; set; }
        public string UserStructLvl5Code { get; set; }
        public string UserStructLvl5Lbl { get; set; }
        public string UserSwiftOrBic { get; set; }
        public string UserTaxPayerIdentificationNumber { get; set; }
        public bool? WithReverseCharge { get; set; }
    }
}
