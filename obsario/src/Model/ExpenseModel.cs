/*
 * Holds one expense record as a synchronisable entity. Properties marked [SyncEntityField] mirror
 * stored columns, those with [SyncEntityReference] point at related entities, and unmarked
 * properties carry loaded related data such as taxes, receipts and axis values. The initial
 * condition keeps only the current user's expenses that have a null Deleted column and an
 * ExpenseType other than 'InvoiceHeader' or 'InvoiceLine'. The expense must also belong to a
 * non-deleted expense report through either ExpenseReportID or DetailExpenseReportID. The methods
 * are small checks and adjusters: split and receipt tests, reference parsing, attaching a
 * payment-method axis value for a card transaction, and consuming the transaction-link marker.
 */
using System.Collections.Generic;
using System.Linq;
using obsario.Attributes;

namespace obsario.Model
{
    [SyncEntity]
    [SyncInitialCondition("AffectedUserID = {UserID} and " +
                          "ExpenseType NOT IN ('InvoiceHeader', 'InvoiceLine') and " +
                          "Deleted is null and " +
                          "exists (select * from ExpenseReports where " +
                          "(Expenses.ExpenseReportID = ExpenseReports.ID or Expenses.DetailExpenseReportID = ExpenseReports.ID" +
                          ") and ExpenseReports.Deleted is null)")]
    [RegisterDependantEntity(typeof(ExpenseValidationMessageModel))]
    [RegisterDependantEntity(typeof(ExpensesAxesValeurModel))]
    [RegisterDependantEntity(typeof(ExpenseTaxeModel))]
    [RegisterDependantEntity(typeof(ReceiptModel))]
    [RegisterDependantEntity(typeof(ExpensePerDiemExpenseModel))]
    [RegisterDependantEntity(typeof(ExpenseMetadataModel))]
    public partial class ExpenseModel : obsarioModel
    {
        /// <summary>
        /// Every property from here down to VisitedPlace carries [SyncEntityField]; the properties
        /// after that block do not carry the marker.
        /// </summary>
        [SyncEntityField] public string AccountingAccount { get; set; }
        [SyncEntityField] public decimal? AccountingAllocationMaxDeductibleAmount { get; set; }
        [SyncEntityField] [SyncEntityReference(typeof(AccountingAllocationRuleModel))] public int? AccountingAllocationRuleId { get; set; }
        /// <summary>
        /// This is the column compared with the {UserID} placeholder in the initial condition, so
        /// an expense is selected only for the user it is assigned to.
        /// </summary>
        [SyncEntityField] [SyncEntityReference(typeof(UserModel))] public int AffectedUserID { get; set; }
        [SyncEntityField] public long? AlertCloneExpenseID { get; set; }
        [SyncEntityField] public string AlertDayOff { get; set; }
        [SyncEntityField] public bool? AlertDistance { get; set; }
        [SyncEntityField] public long? AlertPerDiemMealExpenseID { get; set; }
        [SyncEntityField] public bool? AlertVat { get; set; }
        [SyncEntityField] public string AlertVehicleStatus { get; set; }
        [SyncEntityField] public decimal? AmountReimbursableCalculated { get; set; }
        [SyncEntityField] public decimal? AmountReimbursableEffective { get; set; }
        [SyncEntityField] public decimal? AmountTTC { get; set; }
        [SyncEntityField] public string AppliedRate { get; set; }
        [SyncEntityField] public bool? AutoCreated { get; set; }
        [SyncEntityField] [SyncEntityReference(typeof(VehiculeModel))] public int? AxeVehiculeID { get; set; }
        [SyncEntityField] public string AxeVehiculeMileage { get; set; }
        [SyncEntityField] public System.DateTime? CheckDate { get; set; }
        [SyncEntityField] public int? CheckUserID { get; set; }
        [SyncEntityField] public string ChosenPlace { get; set; }
        [SyncEntityField] public string Comment { get; set; }
        [SyncEntityField] public decimal? CompanyConvRateCalculated { get; set; }
        /// <summary>
        /// CreatedFromExpenseID, ExpensePreApprovedByExpenseID and ParentExpenseID all refer back
        /// to ExpenseModel. IsChildSplitExpense compares CreatedFromExpenseID against this record's
        /// own ID.
        /// </summary>
        [SyncEntityField] [SyncEntityReference(typeof(ExpenseModel))] public long? CreatedFromExpenseID { get; set; }
        [SyncEntityField] public System.DateTime CreationDate { get; set; }
        [SyncEntityField] public int CreationUserID { get; set; }
        [SyncEntityField] public decimal? DeductionAmountApplied { get; set; }
        /// <summary>
        /// The initial condition requires a null Deleted value, so setting a date drops the expense
        /// from that selection.
        /// </summary>
        [SyncEntityField] public System.DateTime? Deleted { get; set; }
        [SyncEntityField] public string Description { get; set; }
        [SyncEntityField] [SyncEntityReference(typeof(ExpenseReportModel))] public int? DetailExpenseReportID { get; set; }
        [SyncEntityField] [SyncEntityReference(typeof(DeviseModel))] public long DeviseID { get; set; }
        [SyncEntityField] [SyncEntityReference(typeof(ExpenseCategoryModel))] public int? ExpenseCategoryID { get; set; }
        [SyncEntityField] public System.DateTime? ExpenseDate { get; set; }
        [SyncEntityField] [SyncEntityReference(typeof(ExpenseModel))] public long? ExpensePreApprovedByExpenseID { get; set; }
        [SyncEntityField] [SyncEntityReference(typeof(ExpenseReportModel))] public int? ExpenseReportID { get; set; }
        [SyncEntityField] [SyncEntityReference(typeof(ExpenseReportTypeModel))] public int ExpenseReportTypeID { get; set; }
        /// <summary>
        /// The initial condition excludes the values 'InvoiceHeader' and 'InvoiceLine'.
        /// </summary>
        [SyncEntityField] public string ExpenseType { get; set; }
        [SyncEntityField] public int? ForfeitQty { get; set; }
        [SyncEntityField] public decimal? FuelAverageConsumptionSinceLastRefill { get; set; }
        [SyncEntityField] public string FuelMileage { get; set; }
        [SyncEntityField] [SyncEntityReference(typeof(VehiculeModel))] public int? FuelVehiculeID { get; set; }
        [SyncEntityField] public string FuelVolume { get; set; }
        [SyncEntityField] public string HotelCheckInDate { get; set; }
        [SyncEntityField] public string HotelNights { get; set; }
        [SyncEntityField] public string HotelTaxAmount { get; set; }
        /// <summary>
        /// ID is a long here, while the pending and per-diem models use int identifiers.
        /// AdjustAssociatedPaymentMethodForCardTransaction copies this ID into each axis value it
        /// adds.
        /// </summary>
        [SyncEntityField] [SyncEntityIdentifier] public long ID { get; set; }
        [SyncEntityField] public decimal? ImputCompanyDeviseConvRate { get; set; }
        [SyncEntityField] [SyncEntityReference(typeof(DeviseModel))] public long ImputCompanyDeviseID { get; set; }
        [SyncEntityField] public string InternalMailConversationStatus { get; set; }
        [SyncEntityField] public bool? IsAbroadExpense { get; set; }
        [SyncEntityField] public bool? IsExceedingOrToReimburse { get; set; }
        [SyncEntityField] public bool? IsForeignExpense { get; set; }
        [SyncEntityField] public bool? IsIncomplete { get; set; }
        [SyncEntityField] public bool? IsRebillable { get; set; }
        [SyncEntityField] public bool? IsReimbursable { get; set; }
        [SyncEntityField] public System.DateTime? LastModificationDate { get; set; }
        [SyncEntityField] public string MealExternalGuests { get; set; }
        [SyncEntityField] public string MealInternalGuests { get; set; }
        [SyncEntityField] public byte? MealType { get; set; }
        [SyncEntityField] public decimal? MileageDistance { get; set; }
        [SyncEntityField] public decimal? MileageDistanceDeducted { get; set; }
        [SyncEntityField] public decimal? MileageDistanceSinceLastRefill { get; set; }
        [SyncEntityField] public decimal? MileageGoogleMapsDistanceCalculated { get; set; }
        [SyncEntityField] public bool? MileageIsReturnedToHome { get; set; }
        [SyncEntityField] public bool? MileageIsStartedFromHome { get; set; }
        [SyncEntityField] public decimal? MileageRateImputed { get; set; }
        [SyncEntityField] [SyncEntityReference(typeof(VehiculeModel))] public int? MileageVehiculeID { get; set; }
        [SyncEntityField] public bool? OcrAmountRead { get; set; }
        [SyncEntityField] public decimal? OcrAmountTTC { get; set; }
        [SyncEntityField] public string OcrBic { get; set; }
        [SyncEntityField] public string OcrCodeActivite { get; set; }
        [SyncEntityField] public string OcrCurrency { get; set; }
        [SyncEntityField] public System.DateTime? OcrDate { get; set; }
        [SyncEntityField] public string OcrDescription { get; set; }
        [SyncEntityField] public System.DateTime? OcrDueDate { get; set; }
        [SyncEntityField] public string OcrExpenseCategories { get; set; }
        [SyncEntityField] public System.DateTime? OcrExpenseTime { get; set; }
        [SyncEntityField] public string OcrFuelType { get; set; }
        [SyncEntityField] public decimal? OcrFuelVolume { get; set; }
        [SyncEntityField] public int? OcrHotelNights { get; set; }
        [SyncEntityField] public decimal? OcrHotelTaxAmount { get; set; }
        [SyncEntityField] public string OcrIban { get; set; }
        [SyncEntityField] public string OcrInvoiceNumber { get; set; }
        [SyncEntityField] public string OcrOrderNumber { get; set; }
        [SyncEntityField] public string OcrPaymentMethodType { get; set; }
        [SyncEntityField] public string OcrPurchaseOrderNumber { get; set; }
        [SyncEntityField] public string OcrQuotationNumber { get; set; }
        [SyncEntityField] public string OcrSiren { get; set; }
        [SyncEntityField] public string OcrSiret { get; set; }
        [SyncEntityField] public string OcrTaxes { get; set; }
        [SyncEntityField] public decimal? OcrTipAmount { get; set; }
        [SyncEntityField] public string OcrTvaIntra { get; set; }
        [SyncEntityField] public string OcrTypeCategSuggere { get; set; }
        [SyncEntityField] [SyncEntityReference(typeof(ExpenseModel))] public long? ParentExpenseID { get; set; }
        [SyncEntityField] public bool PlafondIsRaised { get; set; }
        [SyncEntityField] public System.DateTime? PlafondRaisedDate { get; set; }
        [SyncEntityField] public int? PlafondRaisingUserID { get; set; }
        [SyncEntityField] public string PlaneArrival { get; set; }
        [SyncEntityField] public string PlaneArrivalTime { get; set; }
        [SyncEntityField] public string PlaneCompany { get; set; }
        [SyncEntityField] public string PlaneDeparture { get; set; }
        [SyncEntityField] public string PlaneDepartureTime { get; set; }
        [SyncEntityField] public string PlaneFlightNumber { get; set; }
        [SyncEntityField] public decimal? PredictiveVerificationConfidenceIndex { get; set; }
        /// <summary>
        /// ReferenceToInt parses this value after ignoring its first character.
        /// </summary>
        [SyncEntityField] public string Reference { get; set; }
        [SyncEntityField] public string RentalCarArrival { get; set; }
        [SyncEntityField] public string RentalCarArrivalTime { get; set; }
        [SyncEntityField] public string RentalCarBrand { get; set; }
        [SyncEntityField] public string RentalCarCompany { get; set; }
        [SyncEntityField] public string RentalCarDeparture { get; set; }
        [SyncEntityField] public string RentalCarDepartureTime { get; set; }
        [SyncEntityField] public string RentalCarModel { get; set; }
        [SyncEntityField] [SyncEntityReference(typeof(VehiculeTypeModel))] public int? RentalCarVehiculeTypeID { get; set; }
        [SyncEntityField] public string TimePeriod { get; set; }
        [SyncEntityField] public decimal? TimeQuantity { get; set; }
        [SyncEntityField] public decimal? TimeRate { get; set; }
        [SyncEntityField] public string TipAmount { get; set; }
        [SyncEntityField] public string TrainArrival { get; set; }
        [SyncEntityField] public string TrainArrivalTime { get; set; }
        [SyncEntityField] public string TrainDeparture { get; set; }
        [SyncEntityField] public string TrainDepartureTime { get; set; }
        [SyncEntityField] public string TrainNumber { get; set; }
        [SyncEntityField] public string UniqueID { get; set; }
        [SyncEntityField] public decimal? UserConvRateCalculated { get; set; }
        [SyncEntityField] public decimal? UserDeviseConvRate { get; set; }
        [SyncEntityField] [SyncEntityReference(typeof(DeviseModel))] public long UserDeviseID { get; set; }
        [SyncEntityField] public string VisitedPlace { get; set; }

        /// <summary>
        /// From here on, no property carries [SyncEntityField]; these hold related objects and
        /// extra values kept alongside the record.
        /// </summary>
        public List<ExpenseTaxeModel> ExpenseTaxes { get; set; }
        public ExpenseReportModel Report { get; set; }
        public List<ExpenseModel> Childs { get; set; }
        public List<ExpensesAxesValeurModel> ExpensesAxesValeurs { get; set; }
        public List<ExpenseMetadataModel> ExpenseMetadatas { get; set; }
        public List<ExpenseValidationMessageModel> Messages { get; set; }
        public List<ReceiptModel> Receipts { get; set; }
        public List<ExpensePerDiemVariableAmountModel> ExpensePerDiemVariableAmounts { get; set; }
        public ExpensePerDiemExpenseModel ExpensePerDiemExpense { get; set; }
        public string ExpensePerDiemType { get; set; }
        /// <summary>
        /// These two IDs have a [SyncEntityReference] but no [SyncEntityField], unlike the
        /// reference columns above.
        /// </summary>
        [SyncEntityReference(typeof(ExpensePendingModel))] public int? ExpensePendingID { get; set; }
        [SyncEntityReference(typeof(ExpensePerDiemExpenseModel))] public int? ExpensePerDiemExpenseID { get; set; }
        public bool? IsExpensePerDiemManyDays { get; set; }
        public VehiculeModel Vehicle { get; set; }
        public ExpenseMissionOrderModel ExpensePreApprovedByExpense { get; set; }
        public string CheckUserName { get; set; }
        public InternalMailConversationsSummaryModel ConversationsSummary { get; set; }
        public List<ExpenseSplitSliceModel> ExpenseSplitSlices { get; set; }
        public BudgetTransactionModel BudgetTransaction { get; set; }
        public ExpenseCategoryModel ExpenseCategoryModel { get; set; }
        /// <summary>
        /// NeedToUpdateLinkToTransaction reads this value: null means nothing to update, and the
        /// literal "remove" is cleared back to null there.
        /// </summary>
        public string LinkedCardTransactionUniqueId { get; set; }
        public CardTransactionPaymentDetail LinkedCardTransactionPaymentDetail { get; set; }
        public AccountingAllocationRuleModel AccountingAllocationRule { get; set; }

        /// <summary>
        /// Returns true only when ExpenseSplitSlices is non-null and holds at least one slice; a
        /// null list and an empty list both give false.
        /// </summary>
        public bool HasToBeSplitted()
        {
            return ExpenseSplitSlices is not null && ExpenseSplitSlices.Any();
        }

        /// <summary>
        /// Applies the same null-or-empty test as HasToBeSplitted, here to Receipts.
        /// </summary>
        public bool HasReceipts()
        {
            return Receipts != null && Receipts.Any();
        }
        public bool ForceConfidenceIndex { get; set; }

        /// <summary>
        /// True only when CreatedFromExpenseID is set and differs from this expense's own ID. With
        /// ID 42, a value of 41 gives true, while null or 42 gives false, so an expense pointing at
        /// itself is not treated as a child.
        /// </summary>
        [SkipTypeScriptProperty]
        public bool IsChildSplitExpense
        {
            get
            {
                if (CreatedFromExpenseID != null && CreatedFromExpenseID != ID)
                    return true;

                return false;
            }
        }

        /// <summary>
        /// Parses the reference after dropping its first character and returns 0 whenever that
        /// fails. For example, "R123" gives 123, and "R" leaves an empty string and gives 0. A
        /// null, empty or whitespace reference returns 0 before Substring runs, which would
        /// otherwise throw on null. A number too large for int also fails TryParse and yields 0.
        /// </summary>
        public int ReferenceToInt()
        {
            if (string.IsNullOrWhiteSpace(Reference))
                return 0;

            if (int.TryParse(Reference.Substring(1), out var referenceAsInt))
                return referenceAsInt;

            return 0;
        }

        /// <summary>
        /// Replaces the expense's value for the axis named by basePaymentMethodLink and marks the
        /// expense as not reimbursable. A null link returns at once, leaving the axis values and
        /// IsReimbursable untouched.
        /// </summary>
        public void AdjustAssociatedPaymentMethodForCardTransaction(ExpensesAxesValeurModel basePaymentMethodLink)
        {
            if (basePaymentMethodLink == null)
                return;

            // Every existing entry for the same AxeID is removed first, so a single value remains
            // for that axis; removing after the Add would delete the new entry too. The
            // null-conditional call skips this step when the list is null.
            ExpensesAxesValeurs?.RemoveAll(axe => axe.AxeID == basePaymentMethodLink.AxeID);
            
            // A list that is still null here is created so the Add below has a target.
            if (ExpensesAxesValeurs is null)
                ExpensesAxesValeurs = new();
                
            // The added entry is a new object holding only the axis, the axis value and this
            // expense's ID, not the passed-in instance.
            ExpensesAxesValeurs.Add(new ExpensesAxesValeurModel
            {
                AxeID = basePaymentMethodLink.AxeID,
                AxeValeurID = basePaymentMethodLink.AxeValeurID,
                ExpenseID = ID
            });
            
            IsReimbursable = false;
        }

        /// <summary>
        /// Reports whether the card-transaction link needs updating and consumes the "remove"
        /// marker on the way. Null returns false. "remove" is cleared to null and returns true, so
        /// a second call then returns false. Any other value returns true and is left unchanged.
        /// </summary>
        public bool NeedToUpdateLinkToTransaction()
        {
            switch (LinkedCardTransactionUniqueId)
            {
                case null: return false;
                case "remove":
                    LinkedCardTransactionUniqueId = null;
                    break;
            }
            // Reached after the break for "remove" and for every other non-null value.
            return true;
        }
    }
}
