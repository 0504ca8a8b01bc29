/*
 * Maps an Expenses row: one expense with its dates, amounts and the Devise rates needed to convert
 * them, links to category and report, per-type detail fields for planes, trains, rental cars,
 * fuel, hotels, meals and mileage, OCR-read values kept beside the user's values, alert fields and
 * a nullable Deleted date. Other expenses are referenced through long IDs such as ParentExpenseID
 * and CreatedFromExpenseID.
 */
using SQLite;
using System;

namespace obsario.Mobile.Provider.DbEntities
{
  [Table("Expenses")]
  public class Expense
  {
    /// <summary>
    /// 64-bit key without AutoIncrement; ExpenseInternalGuest and ExpenseMetadata refer to it
    /// through long ExpenseID.
    /// </summary>
    [PrimaryKey]
    public long ID { get; set; }

    public DateTime CreationDate { get; set; }

    public DateTime? LastModificationDate { get; set; }

    public DateTime? Deleted { get; set; }

    public string UniqueID { get; set; }

    public DateTime? ExpenseDate { get; set; }

    public string ExpenseType { get; set; }

    public string Description { get; set; }

    public string Comment { get; set; }

    public string Reference { get; set; }

    /// <summary>
    /// Decimals such as AmountTTC go to REAL columns in sqlite-net.
    /// </summary>
    public decimal? AmountTTC { get; set; }

    /// <summary>
    /// Rates and Devises come in pairs: UserDeviseConvRate with UserDeviseID, and
    /// ImputCompanyDeviseConvRate with ImputCompanyDeviseID; the rates are nullable but the Devise
    /// IDs are not.
    /// </summary>
    public decimal? UserDeviseConvRate { get; set; }

    public long UserDeviseID { get; set; }

    public decimal? ImputCompanyDeviseConvRate { get; set; }

    public long ImputCompanyDeviseID { get; set; }

    /// <summary>
    /// Calculated and effective reimbursable amounts are stored side by side, so writing one does
    /// not change the other.
    /// </summary>
    public decimal? AmountReimbursableCalculated { get; set; }

    public decimal? AmountReimbursableEffective { get; set; }

    public bool? IsRebillable { get; set; }

    public bool? IsReimbursable { get; set; }

    public bool? IsForeignExpense { get; set; }

    /// <summary>
    /// Non-nullable, unlike ExpenseCategoryID and ExpenseReportID, so every row carries a report
    /// type.
    /// </summary>
    public int ExpenseReportTypeID { get; set; }

    public int? ExpenseCategoryID { get; set; }

    public int? ExpenseReportID { get; set; }

    /// <summary>
    /// A third Devise reference, separate from the user and company ones above.
    /// </summary>
    public long DeviseID { get; set; }

    public string AccountingAccount { get; set; }

    public string PlaneFlightNumber { get; set; }

    public string PlaneDeparture { get; set; }

    public string PlaneArrival { get; set; }

    public string PlaneCompany { get; set; }

    public int? FuelVehiculeID { get; set; }

    /// <summary>
    /// FuelVolume, HotelNights, HotelTaxAmount and TipAmount are strings here while OcrFuelVolume,
    /// OcrHotelNights, OcrHotelTaxAmount and OcrTipAmount are typed numbers, so comparing or
    /// copying between them needs parsing or formatting.
    /// </summary>
    public string FuelVolume { get; set; }

    public string FuelMileage { get; set; }

    public string HotelNights { get; set; }

    public string RentalCarBrand { get; set; }

    public string RentalCarModel { get; set; }

    public string RentalCarCompany { get; set; }

    public int? RentalCarVehiculeTypeID { get; set; }

    /// <summary>
    /// Guests are kept as text here; ExpenseInternalGuest rows separately link internal guests by
    /// ExpenseID.
    /// </summary>
    public string MealInternalGuests { get; set; }

    public string MealExternalGuests { get; set; }

    public string TrainNumber { get; set; }

    public string TrainDeparture { get; set; }

    public string TrainArrival { get; set; }

    /// <summary>
    /// Points to another Expense.ID; null when there is no parent.
    /// </summary>
    public long? ParentExpenseID { get; set; }

    public bool? IsIncomplete { get; set; }

    public int? MileageVehiculeID { get; set; }

    public decimal? MileageDistance { get; set; }

    public decimal? MileageRateImputed { get; set; }

    public bool? MileageIsStartedFromHome { get; set; }

    public bool? MileageIsReturnedToHome { get; set; }

    /// <summary>
    /// A plain bool, while the matching date and user below are nullable.
    /// </summary>
    public bool PlafondIsRaised { get; set; }

    public DateTime? PlafondRaisedDate { get; set; }

    public int? PlafondRaisingUserID { get; set; }

    public int AffectedUserID { get; set; }

    public int CreationUserID { get; set; }

    public decimal? TimeQuantity { get; set; }

    public string TimePeriod { get; set; }

    public decimal? TimeRate { get; set; }

    public byte? MealType { get; set; }

    public decimal? MileageDistanceDeducted { get; set; }

    public bool? AlertVat { get; set; }

    public string AlertDayOff { get; set; }

    /// <summary>
    /// Long, matching Expense.ID, as is AlertPerDiemMealExpenseID.
    /// </summary>
    public long? AlertCloneExpenseID { get; set; }

    /// <summary>
    /// Ocr-prefixed fields hold values read from the receipt, kept apart from the user-entered
    /// fields of the same name.
    /// </summary>
    public string OcrTaxes { get; set; }

    public string OcrCurrency { get; set; }

    public decimal? OcrAmountTTC { get; set; }

    public DateTime? OcrDate { get; set; }

    public decimal? OcrFuelVolume { get; set; }

    public int? ForfeitQty { get; set; }

    public string VisitedPlace { get; set; }

    public string ChosenPlace { get; set; }

    public string AppliedRate { get; set; }

    public decimal? CompanyConvRateCalculated { get; set; }

    public decimal? UserConvRateCalculated { get; set; }

    public string HotelTaxAmount { get; set; }

    public decimal? OcrHotelTaxAmount { get; set; }

    public int? OcrHotelNights { get; set; }

    public int? AxeVehiculeID { get; set; }

    public string OcrSiren { get; set; }

    public string OcrTvaIntra { get; set; }

    public string OcrCodeActivite { get; set; }

    public string OcrTypeCategSuggere { get; set; }

    public string OcrSiret { get; set; }

    public string OcrDescription { get; set; }

    public decimal? PredictiveVerificationConfidenceIndex { get; set; }

    public bool? OcrAmountRead { get; set; }

    public long? AlertPerDiemMealExpenseID { get; set; }

    public string TipAmount { get; set; }

    public decimal? OcrTipAmount { get; set; }

    public decimal? MileageGoogleMapsDistanceCalculated { get; set; }

    public bool? AlertDistance { get; set; }

    public decimal? FuelAverageConsumptionSinceLastRefill { get; set; }

    public decimal? MileageDistanceSinceLastRefill { get; set; }

    public bool? AutoCreated { get; set; }

    public long? ExpensePreApprovedByExpenseID { get; set; }

    public int? DetailExpenseReportID { get; set; }

    /// <summary>
    /// Plane, train and rental-car times are strings, separate from the DateTime ExpenseDate.
    /// </summary>
    public string PlaneDepartureTime { get; set; }

    public string PlaneArrivalTime { get; set; }

    public string TrainDepartureTime { get; set; }

    public string TrainArrivalTime { get; set; }

    public string RentalCarDeparture { get; set; }

    public string RentalCarArrival { get; set; }

    public string RentalCarDepartureTime { get; set; }

    public string RentalCarArrivalTime { get; set; }

    public decimal? DeductionAmountApplied { get; set; }

    public DateTime? CheckDate { get; set; }

    public int? CheckUserID { get; set; }

    public string AlertVehicleStatus { get; set; }

    public string AxeVehiculeMileage { get; set; }

    public bool? IsAbroadExpense { get; set; }

    public DateTime? OcrExpenseTime { get; set; }

    public string OcrFuelType { get; set; }

    public long? CreatedFromExpenseID { get; set; }

    public string InternalMailConversationStatus { get; set; }

    public string OcrExpenseCategories { get; set; }

    /// <summary>
    /// These OCR fields have counterparts with the same names in DocumentScan.
    /// </summary>
    public DateTime? OcrDueDate { get; set; }
    public string OcrIban { get; set; }
    public string OcrInvoiceNumber { get; set; }
    public string OcrPaymentMethodType { get; set; }
    public string OcrOrderNumber { get; set; }
    public string OcrQuotationNumber { get; set; }
    /// <summary>
    /// A string, not a DateTime.
    /// </summary>
    public string HotelCheckInDate { get; set; }
    public bool? IsExceedingOrToReimburse { get; set; }

    public decimal? AccountingAllocationMaxDeductibleAmount { get; set; }

    /// <summary>
    /// Uses Id casing, unlike the ID fields around it; sqlite-net takes column names from the
    /// property names as written.
    /// </summary>
    public int? AccountingAllocationRuleId { get; set; }

    public string OcrBic { get; set; }
    public string OcrPurchaseOrderNumber { get; set; }
  }
}
