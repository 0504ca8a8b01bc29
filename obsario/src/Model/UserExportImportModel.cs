/*
 * A flat user row for export and import, with every field kept as a string, even flags, distances
 * and currency codes. Any typed value must therefore be parsed from text by the code that uses the
 * row. Axe prefills are the only nested data.
 */
using Newtonsoft.Json;
using obsario.Attributes;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace obsario.Model
{
    [SkipTypeScriptGeneration]
    public class UserExportImportModel
    {
        public string Email { get; set; }
        public string Firstname { get; set; }
        public string Name { get; set; }
        public string Company { get; set; }
        public string Profile { get; set; }
        public string Role { get; set; }
        public string DirectManager { get; set; }
        /// <summary>
        /// Flags such as this one are strings, not bools, so the text they accept is decided by the
        /// code that reads them.
        /// </summary>
        public string HaveProfessionalPayment { get; set; }
        public string CostCenter { get; set; }
        public string CanCreateVehicles { get; set; }
        public string AccountingServiceApproveVehicule { get; set; }
        public string DeduceHomeWorkDistance { get; set; }
        public string HomeWorkDistance { get; set; }
        public string Function { get; set; }
        public string AuxiliaryAccountReimbursable { get; set; }
        public string AuxiliaryAccountNoReimbursable { get; set; }
        public string SepaBankName { get; set; }
        public string SepaBic { get; set; }
        public string SepaIban { get; set; }
        /// <summary>
        /// Newtonsoft skips this property when serializing and deserializing, so the task is never
        /// written to or read from JSON; only the SepaIban string is.
        /// </summary>
        [JsonIgnore]
        public Task<string> SepaIbanTask { get; set; }
        public string EmployeeNumber { get; set; }
        public string Culture { get; set; }
        public string CurrencyIsoCode { get; set; }
        public string Structure { get; set; }
        public string SsoLogin { get; set; }
        public string CanRaiseLimits { get; set; }
        public string CanDefineHisAnalytics { get; set; }
        public string NewEmail { get; set; }
        public string Action { get; set; }
        public string AuthMode { get; set; }
        public string DefaultCustomer { get; set; }
        public string DefaultProject { get; set; }
        public string FavoriteVehicle { get; set; }
        public string FavoritePaymentMethod { get; set; }
        public string DefaultReceiptSize { get; set; }
        public string ShowReceiptsOption { get; set; }
        public string TaxpayerIdentificationNumber { get; set; }

        /// <summary>
        /// The only property that is neither a string nor a task.
        /// </summary>
        public List<AxePreFillModel> AxePreFills { get; set; }
    }
}
