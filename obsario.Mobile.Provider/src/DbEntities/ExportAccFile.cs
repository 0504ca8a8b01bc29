/*
 * Row shape for the ExportAccFiles table, one export setup per row, keyed by ID and tied to an
 * AccountID; ExportAccRow rows carry its ID in ExportAccFileID. DecimalSplit, FieldSplit and
 * Encoding are plain strings, and the Cumul... and TaxIsProportional columns are non-nullable
 * bools that store false when unset.
 */
using SQLite;
using System;

namespace obsario.Mobile.Provider.DbEntities
{
    [Table("ExportAccFiles")]
    public class ExportAccFile
    {
        [PrimaryKey]
        public int ID { get; set; }
        public bool? IsModel { get; set; }
        public int AccountID { get; set; }
        public string ExportName { get; set; }
        public string FileName { get; set; }
        public string DecimalSplit { get; set; }
        public string FieldSplit { get; set; }
        public bool CumulCptCharge { get; set; }
        public bool CumulCptTaxe { get; set; }
        public bool CumulCptTiers { get; set; }
        public decimal? RecoverRateForSpecRuleFuel { get; set; }
        public string ExportType { get; set; }
        public bool TaxIsProportional { get; set; }
        public string Encoding { get; set; }
        public string PostProcessingModules { get; set; }
        public string AccountingConnector { get; set; }
        /// <summary>
        /// All connector settings sit in this one string column; its format is set by whatever code
        /// reads it.
        /// </summary>
        public string AccountingConnectorSettings { get; set; }
        public bool? IsAnalyticsSplitedByGuest { get; set; }
        public bool? IsExpenseChargeAccountSpecificForExternalGuest { get; set; }
        public string ExpenseChargeAccountForExternalGuest { get; set; }
        public bool IsPerDiemSplited { get; set; }
        public string AdditionalEmailsToNotify { get; set; }
        public int? LanguageID { get; set; }
        public DateTime? Deleted { get; set; }
        public string MasterType { get; set; }
        public bool IsTipHotelTaxAmountSplitted { get; set; }
    }
}
