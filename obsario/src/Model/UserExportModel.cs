/*
 * A typed user record for export, with booleans, decimals, dates, and nested models for vehicle,
 * payment method, parameters and axe prefills. ExportDataModel gathers these records in its Users
 * list. The string-only UserExportImportModel is a separate shape, so moving data between the two
 * needs explicit conversion.
 */
using obsario.Attributes;
using System;
using System.Collections.Generic;

namespace obsario.Model
{
    [SkipTypeScriptResourceGeneration]
    public class UserExportModel
    {
        public List<UserAxePreFillExportModel> AxePrefillsLoaded { get; set; }
        public string ProfileTradCode { get; set; }
        public string CompanyName { get; set; }
        public string ManagerLastname { get; set; }
        public string ManagerFirstname { get; set; }
        public string RoleTradCode { get; set; }
        public string StructureName { get; set; }
        public string Currency { get; set; }
        public string DefaultCostCenterCode { get; set; }
        public string Mail { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string JobTitle { get; set; }
        public bool CanRaiseLimits { get; set; }
        public string DefaultReceiptSize { get; set; }
        public string ShowReceiptsOption { get; set; }
        public string TaxpayerIdentificationNumber { get; set; }
        public bool ApprovalExempted { get; set; }
        public string EmployeeNumber { get; set; }
        public bool CanCreatePersonnalCar { get; set; }
        public bool PersonnalCarHaveToBeapproved { get; set; }
        public bool RemoveHomeWorkDistance { get; set; }
        /// <summary>
        /// Nullable, so a missing distance stays distinct from zero, while RemoveHomeWorkDistance
        /// is a plain bool that defaults to false.
        /// </summary>
        public decimal? HomeWorkDistance { get; set; }
        public string AccountingAuxiliaryAccount { get; set; }
        public bool GotProPayment { get; set; }
        public string CPAccountForProNonReimbursable { get; set; }
        public string State { get; set; }
        public string VolumeMeasureUnit { get; set; }
        public bool DistanceMeasureIsKm { get; set; }
        public string Culture { get; set; }
        public string RoutingNumber { get; set; }
        public string SwiftOrBic { get; set; }
        public string BankName { get; set; }
        public string AccountNumber { get; set; }

        public int? CompanyID { get; set; }

        public DateTime CreationDate { get; set; }

        /// <summary>
        /// Nullable, unlike CreationDate, which always holds a value.
        /// </summary>
        public DateTime? Deleted { get; set; }

        /// <summary>
        /// ManagerID, ManagerMail and the manager name fields are set independently, so nothing
        /// here keeps them in step.
        /// </summary>
        public int? ManagerID { get; set; }

        public string ManagerMail { get; set; }

        public string Login { get; set; }

        public VehiculeModel Vehicle { get; set; }

        /// <summary>
        /// Kept as a raw string next to the typed PaymentMethod.
        /// </summary>
        public string PaymentMethodParameters { get; set; }

        public PaymentMethodModel PaymentMethod { get; set; }

        public List<UserParameterModel> UserParameters { get; set; }
    }
}
