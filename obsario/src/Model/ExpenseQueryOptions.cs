/*
 * Gathers the filters and load switches for an expense query in one object. Most members are
 * nullable, so a caller sets only what it needs and the rest stay null; the plain bools
 * IncludeDeleted and IncludeChilds default to false instead. Paging uses Start and Limit, and the
 * class does not implement IPaginationOptions.
 */
using obsario.Attributes;
using System;
using System.Collections.Generic;
using System.Net.Http;
using Newtonsoft.Json;

namespace obsario.Model
{
    [obsario.Attributes.SkipTypeScriptResourceGeneration]
    public class ExpenseQueryOptions
    {
        public int? UserID { get; set; }
        public int? CategoryID { get; set; }
        public string CategoryType { get; set; }
        /// <summary>
        /// DateMin and DateMax are a nullable pair, so either bound can be set without the other.
        /// </summary>
        public DateTime? DateMin { get; set; }
        public DateTime? DateMax { get; set; }
        public int? ReportID { get; set; }
        /// <summary>
        /// IncludeDeleted is a plain bool and is false unless set, while OnlyDeleted and
        /// OnlyDeletedDuringWorkflow are nullable and can stay unset.
        /// </summary>
        public bool IncludeDeleted { get; set; }
        public bool? OnlyDeleted { get; set; }
        public bool? OnlyDeletedDuringWorkflow { get; set; }
        public bool IncludeChilds { get; set; }
        public string Text { get; set; }
        public decimal? AmountMin { get; set; }
        public decimal? AmountMax { get; set; }
        public bool? Reimbursable { get; set; }
        public bool? Rebillable { get; set; }
        public bool? NotSubmitted { get; set; }
        public bool? Reported { get; set; }
        public bool? ProPayment { get; set; }
        public bool? PersoPayment { get; set; }
        /// <summary>
        /// IDs has no initializer, so unlike the list filters in the card and budget options it is
        /// null until a caller assigns it.
        /// </summary>
        public List<long> IDs { get; set; }
        public bool? HasErrors { get; set; }
        public bool? LoadAxeValues { get; set; }
        public bool? IsRebillableExport { get; set; }
        public bool? IsAllowedToManageAxeVehicles { get; set; }
        public int? VehicleID { get; set; }
        public int? CompanyId { get; set; }
        public bool? IsVehicleExpense { get; set; }
        public bool? IncludeReceipts { get; set; }
        public bool? IncludePerDiem { get; set; }
        public bool? LimitRaised { get; set; }
        public bool? LoadValidationMessage { get; set; }
        public string ReportMasterType { get; set; }
        public bool? IncludeExpensePreApprovedByExpense { get; set; }
        public bool? Details { get; set; }
        public bool? AutomaticallyCreated { get; set; }
        public int? Limit { get; set; }
        public int? Start { get; set; }
        public bool? IncludeInternalMail { get; set; }
        public bool? IncludeInternalGuests { get; set; }
        public bool? IncludeExternalGuests { get; set; }
        public bool? IncludeMetadatas { get; set; }

        public bool? ExcludeMobileAxeValueHidden { get; set; }

        public string DateType { get; set; }

        public bool? IncludeReport { get; set; }
        public bool? UseIncludes { get; set; }
        public string ExpenseUuid { get; set; }
        [SkipTypeScriptProperty]
        public AppModules? Module { get; set; }
    }
}
