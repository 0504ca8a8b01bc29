/*
 * Holds the configuration of an accounting export file. This includes the output format (field and
 * decimal separators, encoding, file name), cumulation flags for charge, tax and third-party
 * accounts, splitting options, connector settings and the users or extra emails to notify. It
 * carries no sync or generation attributes.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace obsario.Model
{
    public class ExportAccFileModel : obsarioModel
    {
        public int AccountID { get; set; }
        public string AccountingConnector { get; set; }
        public string AccountingConnectorSettings { get; set; }
        public string AdditionalEmailsToNotify { get; set; }
        public bool CumulCptCharge { get; set; }
        public bool CumulCptTaxe { get; set; }
        public bool CumulCptTiers { get; set; }
        /// <summary>
        /// DecimalSplit and FieldSplit are strings, so a separator is not limited to one character
        /// by this model.
        /// </summary>
        public string DecimalSplit { get; set; }
        public DateTime? Deleted { get; set; }
        public string Encoding { get; set; }
        public string ExpenseChargeAccountForExternalGuest { get; set; }
        public string ExportName { get; set; }
        public string ExportType { get; set; }
        public string FieldSplit { get; set; }
        public string FileName { get; set; }
        public int ID { get; set; }
        public bool? IsAnalyticsSplitedByGuest { get; set; }
        public bool? IsExpenseChargeAccountSpecificForExternalGuest { get; set; }
        public bool IsExpenseSplitOnLimitExceeded { get; set; }
        public bool? IsModel { get; set; }
        public bool IsPerDiemSplited { get; set; }
        public bool IsTipHotelTaxAmountSplitted { get; set; }
        public int? LanguageID { get; set; }
        public string MasterType { get; set; }
        public string PostProcessingModules { get; set; }
        public decimal? RecoverRateForSpecRuleFuel { get; set; }
        public bool TaxIsProportional { get; set; }
        /// <summary>
        /// ConnectorSettings and ConnectorSettingsDescription are typed as object, so their shape
        /// is left to whatever code fills them.
        /// </summary>
        public object ConnectorSettings { get; set; }
        public object ConnectorSettingsDescription { get; set; }
        public string ConnectorCompanyIdentifierCaption { get; set; }
        public string ConnectorCompanyIdentifierHint { get; set; }
        /// <summary>
        /// Notification targets come from two fields: this list of users, and the
        /// AdditionalEmailsToNotify string.
        /// </summary>
        public List<UserModel> UsersToNotify { get; set; }
        public LanguageModel Language { get; set; }
        public string DbName { get; set; }
    }
}
