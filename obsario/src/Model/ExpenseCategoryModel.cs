/*
 * Describes an expense category as a synced entity. Most of its scalar properties are sync fields,
 * while the related lists, Name, Comment, the text values and the template object carry no sync
 * marker. This declaration registers five dependant entity types. Its initial condition admits
 * only categories whose report type has master type Reports or MissionOrders and has a workflow
 * profile for {CompanyID}. FixIK is computed from FixIKAmount rather than stored.
 */
using System;
using System.Collections.Generic;
using obsario.Attributes;
using System.Linq;

namespace obsario.Model
{
    [SyncEntity]
    [RegisterDependantEntity(typeof(AxeValeurForfeitModel))]
    [RegisterDependantEntity(typeof(ExpenseCategoryLimitModel))]
    [RegisterDependantEntity(typeof(ExpenseCategTaxTypeModel))]
    [RegisterDependantEntity(typeof(ExpenseCategoryAccountingAccountModel))]
    [RegisterDependantEntity(typeof(ExpenseCategoryPaymentMethodSettingModel))]
    [SyncInitialCondition("exists (select * from [ExpenseReportTypes] where [ID] = [ExpenseCategories].[ExpenseReportTypeID] and [ExpenseReportTypes].MasterType IN ('Reports', 'MissionOrders') and exists (select * from ExpenseReportTypeWfProfiles wfp where wfp.ExpenseReportTypeID = [ExpenseReportTypes].[ID] and wfp.CompanyID = {CompanyID}))")]
    public partial class ExpenseCategoryModel : obsarioModel
    {
        /// <summary>
        /// This single string sits beside the AccountingAccounts list further down, and nothing
        /// here keeps the two consistent.
        /// </summary>
        [SyncEntityField]
        public string AccountingAccount { get; set; }

        [SyncEntityField]
        public bool Activated { get; set; }

        [SyncEntityField]
        public bool? AutoCreateExpenseAllowDelete { get; set; }

        [SyncEntityField]
        public int? AutoCreateExpenseCount { get; set; }

        [SyncEntityField]
        public string BusinessTripNameRequiredType { get; set; }

        [SyncEntityField]
        public bool? CanBeSplitted { get; set; }

        [SyncEntityField]
        public string CopyAxeValuesFromMissionOrder { get; set; }

        [SyncEntityField]
        public bool CreatedByUser { get; set; }

        [SyncEntityField]
        public DateTime CreationDate { get; set; }

        [SyncEntityField]
        public int CreationUserID { get; set; }

        /// <summary>
        /// The initial condition does not test this column, so a category with a Deleted value
        /// still qualifies if its report type matches.
        /// </summary>
        [SyncEntityField]
        public DateTime? Deleted { get; set; }

        /// <summary>
        /// The MasterType and workflow profiles of the referenced report type decide whether this
        /// category passes the initial condition.
        /// </summary>
        [SyncEntityField]
        [SyncEntityReference(typeof(ExpenseReportTypeModel))]
        public int ExpenseReportTypeID { get; set; }

        [SyncEntityField]
        public string ExpensesLinkedToMissionOrder { get; set; }

        /// <summary>
        /// Any non-null value makes FixIK true, including 0.
        /// </summary>
        [SyncEntityField]
        public decimal? FixIKAmount { get; set; }

        /// <summary>
        /// Only this id is a sync field; the FlatRateDeduction object further down is not.
        /// </summary>
        [SyncEntityField]
        [SyncEntityReference(typeof(FlatRateDeductionTemplateModel))]
        public int? FlatRateDeductionTemplateId { get; set; }

        [SyncEntityField]
        public decimal? ForfeitAmount { get; set; }

        [SyncEntityField]
        public bool? ForfeitWithQuantity { get; set; }

        [SyncEntityField]
        public string IconBgColor { get; set; }

        [SyncEntityField]
        public string IconGlyph { get; set; }

        [SyncEntityField]
        public string IconTextColor { get; set; }

        /// <summary>
        /// The dependant rows, such as tax type links and payment method settings, point back to
        /// this value through their ExpenseCategoryID.
        /// </summary>
        [SyncEntityField]
        [SyncEntityIdentifier]
        public int ID { get; set; }

        [SyncEntityField]
        public bool? IsAssetAccount { get; set; }
        /// <summary>
        /// This list and the four lists after it have no sync marker, and nothing in this class
        /// fills them.
        /// </summary>
        public List<ExpenseCategoryLimitModel> Limits { get; set; }
        public List<ExpenseCategoryAxeLimitDisplayModel> AxeLimits { get; set; }
        /// <summary>
        /// This list holds TaxTypeModel objects directly, whereas the registered
        /// ExpenseCategTaxTypeModel rows hold only ids.
        /// </summary>
        public List<TaxTypeModel> TaxTypes { get; set; }
        public List<AxeStatusInCategModel> AxeStatus { get; set; }
        public List<ExportAccSpeMultiAccountVATModel> ExportAccSpeMultiAccountVATs { get; set; }

        [SyncEntityField]
        public DateTime? LastModificationDate { get; set; }

        [SyncEntityField]
        public string LimitAlertText { get; set; }

        [SyncEntityField]
        public string LimitBlocText { get; set; }

        [SyncEntityField]
        public string LimitOrForfeitOrNone { get; set; }

        [SyncEntityField]
        public int? MaxOccurence { get; set; }

        /// <summary>
        /// This flag is a separate field from the nullable MaxOccurence count, and the class does
        /// not tie one to the other.
        /// </summary>
        [SyncEntityField]
        public bool MaxOccurenceActivated { get; set; }

        [SyncEntityField]
        public string MaxOccurenceAlertText { get; set; }

        [SyncEntityField]
        public string MaxOccurenceBlocText { get; set; }

        [SyncEntityField]
        public bool MaxOccurenceIsAlert { get; set; }

        [SyncEntityField]
        public string MaxOccurencePeriod { get; set; }

        /// <summary>
        /// Unlike TradCode and TradCodeHint, Name is not a sync field.
        /// </summary>
        public string Name { get; set; }

        [SyncEntityField]
        public bool? PerDiemFillAnalyticsInCreation { get; set; }

        [SyncEntityField]
        public bool? PreventExpenseLinkingToOutOfRangeMissionOrder { get; set; }

        /// <summary>
        /// This points at the same TaxTypeModel type that fills the TaxTypes list, but as a single
        /// nullable id.
        /// </summary>
        [SyncEntityField]
        [SyncEntityReference(typeof(TaxTypeModel))]
        public int? TaxAutoCalculationID { get; set; }

        [SyncEntityField]
        public decimal? TaxRecoverRate { get; set; }

        [SyncEntityField]
        public bool TaxRecoverRateIsSpecFuel { get; set; }

        [SyncEntityField]
        public string TradCode { get; set; }

        [SyncEntityField]
        public string TradCodeHint { get; set; }

        [SyncEntityField]
        public string Type { get; set; }

        [SyncEntityField]
        public string UniqueID { get; set; }
        /// <summary>
        /// This property and the unmarked ones below it are not part of the synced columns.
        /// </summary>
        public string Comment { get; set; }
        public string BlocText { get; set; }
        public string AlertText { get; set; }
        public string LimitBlocTextValue { get; set; }
        public string LimitAlertTextValue { get; set; }
        /// <summary>
        /// This is a long, while the class's other ids are int.
        /// </summary>
        public long DefaultDeviseID { get; set; }
        public FlatRateDeductionTemplateModel FlatRateDeduction { get; set; }
        public List<ExpenseCategorieDefaultSplitModel> DefaultSplits { get; set; }

        /// <summary>
        /// This property is read-only with no backing field. For example, a FixIKAmount of 12.5 or
        /// 0 gives true, and null gives false.
        /// </summary>
        public bool FixIK
        {
            get
            {
                return FixIKAmount.HasValue;
            }
        }

        /// <summary>
        /// This is the list form of the registered ExpenseCategoryAccountingAccountModel dependant,
        /// and it is not a sync field.
        /// </summary>
        public List<ExpenseCategoryAccountingAccountModel> AccountingAccounts { get; set; }
    }
}
