/*
 * Carries one expense as it is shown to a user, flattened into a single object: report and
 * category details, alerts, receipts, travel-specific fields, and nested models for taxes, axes,
 * vehicle, pre-approval and conversations. Amounts come in three parallel sets, unprefixed, User*
 * and Company*, each with its own currency strings, and the User* and Company* sets each have a
 * conversion-rate field. The only logic is IsRejected, which is derived from RejectDate. Childs
 * nests this same type, so one expense can carry a tree of sub-expenses. No list or nested-model
 * property has an initializer, so each one is null until assigned and readers must check before
 * iterating.
 */
namespace obsario.Model
{
    using System;
    using System.Collections.Generic;
    using obsario.Attributes;

    [SkipTypeScriptResourceGeneration]
    public class ExpenseDisplayModel
    {
        /// <summary>
        /// ID is a long, while CreationUserID, AffectedUserID, ReportID and CategoryID are ints, so
        /// code that copies IDs between these must not narrow ID.
        /// </summary>
        public long ID { get; set; }
        public string UniqueID { get; set; }
        /// <summary>
        /// Date is nullable but CreationDate is not, so an unset CreationDate reads as
        /// DateTime.MinValue rather than null.
        /// </summary>
        public DateTime? Date { get; set; }
        public DateTime CreationDate { get; set; }
        public Nullable<int> CreationUserID { get; set; }
        public string Line1 { get; set; }
        public string Line2 { get; set; }
        /// <summary>
        /// The unprefixed amounts are nullable, unlike the User* and Company* amounts below, which
        /// default to 0 when unset; only in this first set can a missing value be told apart from a
        /// zero.
        /// </summary>
        public decimal? AmountTTC { get; set; }
        public decimal? AmountHT { get; set; }
        public decimal? AmountTaxe { get; set; }
        public string Currency { get; set; }
        public string CurrencyCode { get; set; }
        /// <summary>
        /// Both conversion rates are non-nullable decimals that default to 0, so any code dividing
        /// by one of them must handle 0.
        /// </summary>
        public decimal UserConvertionRate { get; set; }
        public decimal CompanyConvertionRate { get; set; }
        public int AffectedUserID { get; set; }
        public decimal UserAmount { get; set; }
        public decimal UserAmountHT { get; set; }
        public decimal UserAmountTaxe { get; set; }
        public string UserCurrency { get; set; }
        public decimal UserTipAmount { get; set; }
        public decimal UserHotelTaxAmount { get; set; }
        public bool IsReimbursable { get; set; }
        public bool IsRebillable { get; set; }
        public decimal? AmountReimbursed { get; set; }
        public decimal? AmountReimbursedCalculated { get; set; }
        public string ReportName { get; set; }
        public int ReportID { get; set; }
        public int ReportTypeID { get; set; }
        /// <summary>
        /// Alerts, Limits and BlockingOccurences are plain string lists with no initializer, so
        /// each is null until assigned.
        /// </summary>
        public List<string> Alerts { get; set; }
        public List<string> Limits { get; set; }
        public List<string> BlockingOccurences { get; set; }
        public string Comment { get; set; }
        public string Reference { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// ReceiptCount is stored apart from the FirstReceipt* fields, which describe a single
        /// receipt; nothing here keeps the count and those fields in agreement.
        /// </summary>
        public int ReceiptCount { get; set; }
        public string FirstReceiptID { get; set; }
        public string FirstReceiptType { get; set; }
        public string FirstReceiptFileName { get; set; }
        public bool IsProPayment { get; set; }
        public bool IsOBSARIOCardPayment { get; set; }
        public bool IsIncomplete { get; set; }
        /// <summary>
        /// Childs holds instances of this same type, so an expense can carry a tree of
        /// sub-expenses, and a recursive walk over it has no depth limit of its own.
        /// </summary>
        public List<ExpenseDisplayModel> Childs { get; set; }
        public List<ExpenseTaxeModel> Taxes { get; set; }
        public int CategoryID { get; set; }
        public string PlafondRaisingUser { get; set; }
        /// <summary>
        /// PlafondRaisedDate is a non-nullable DateTime next to a string PlafondRaisingUser, so
        /// when it is unset it reads as DateTime.MinValue.
        /// </summary>
        public System.DateTime PlafondRaisedDate { get; set; }
        public string IconGlyph { get; set; }
        public string IconBgColor { get; set; }
        public string IconTextColor { get; set; }
        public string Type { get; set; }
        /// <summary>
        /// MileageVehiculeID, AxeVehiculeID and FuelVehiculeID are three separate nullable IDs, and
        /// nothing ties them to the Vehicle model further down.
        /// </summary>
        public int? MileageVehiculeID { get; set; }
        public int? AxeVehiculeID { get; set; }
        public int? FuelVehiculeID { get; set; }
        public decimal? MileageDistance { get; set; }
        public decimal? MileageDistanceDeducted { get; set; }
        public bool? MileageIsReturnedToHome { get; set; }
        public bool? MileageIsStartedFromHome { get; set; }
        public decimal? MileageRateImputed { get; set; }
        public string AccountingAccount { get; set; }
        public bool IsDebitingCompany { get; set; }
        public string CategoryName { get; set; }
        public string CategoryType { get; set; }
        public decimal? UnknownTaxeRate { get; set; }
        public decimal? InvalidTaxeAmountDelta { get; set; }
        public decimal? CalculatedAmountFromTaxes { get; set; }
        /// <summary>
        /// HotelCheckInDate is kept as a string rather than a DateTime, so any date parsing happens
        /// outside this class; HotelNights is a plain int that defaults to 0.
        /// </summary>
        public string HotelCheckInDate { get; set; }
        public int HotelNights { get; set; }
        public decimal? HotelTaxAmount { get; set; }
        public decimal? TipAmount { get; set; }
        public bool ReceiptProbatingDone { get; set; }
        public bool ReceiptProbatingNotAvailable { get; set; }
        public long? AlertCloneExpenseID { get; set; }
        public long? AlertPerDiemMealExpenseID { get; set; }
        public string AlertDayOff { get; set; }
        public decimal CompanyAmount { get; set; }
        public decimal CompanyAmountHT { get; set; }
        public decimal CompanyAmountTaxe { get; set; }
        public string CompanyCurrency { get; set; }
        public string CompanyCurrencyCode { get; set; }
        public string CompanyMileageRebillablePriceMethod { get; set; }
        public decimal? CompanyMileageRebillableDefaultPrice { get; set; }
        public decimal? MileageRebillablePrice { get; set; }
        public bool MileageIsVehiculePro { get; set; }
        public int? ExpensePerDiemID { get; set; }
        public int? ExpensePerDiemExpenseID { get; set; }
        public string PerDiemLabel { get; set; }
        public bool? IsExpensePerDiemManyDays { get; set; }
        public List<AxeValeurAxeModel> AxeValues { get; set; }
        public decimal? ConfidenceIndex { get; set; }
        public VehiculeModel Vehicle { get; set; }
        public decimal? MileageGoogleMapsDistanceCalculated { get; set; }
        public decimal? MileageGoogleMapsDistanceDiff { get; set; }
        public string DistanceUnit { get; set; }
        /// <summary>
        /// FuelMileage and FuelVolume below are strings, while the nearby consumption and distance
        /// values are nullable decimals, so the strings cannot be used in arithmetic as they stand.
        /// </summary>
        public decimal? FuelAverageConsumptionSinceLastRefill { get; set; }
        public decimal? MileageDistanceSinceLastRefill { get; set; }
        public string FuelMileage { get; set; }
        public string FuelVolume { get; set; }
        public bool? AutoCreated { get; set; }
        public bool? CategAutoCreatedExpenseAllowDelete { get; set; }
        /// <summary>
        /// ExpensePreApprovedByExpenseID and ExpensePreApprovedByExpense hold the same link, once
        /// as an ID and once as a nested ExpenseMissionOrderModel whose ID is also a long; nothing
        /// here keeps the two in sync.
        /// </summary>
        public Nullable<long> ExpensePreApprovedByExpenseID { get; set; }
        public ExpenseMissionOrderModel ExpensePreApprovedByExpense { get; set; }
        public int CompanyID { get; set; }
        public decimal? DeductionAmountApplied { get; set; }
        public int? ReportNumber { get; set; }
        /// <summary>
        /// CheckFlag, CheckUserID and CheckDate are each nullable and are set independently of one
        /// another.
        /// </summary>
        public Nullable<System.Boolean> CheckFlag { get; set; }
        public Nullable<System.Int32> CheckUserID { get; set; }
        public Nullable<System.DateTime> CheckDate { get; set; }
        public InternalMailConversationsSummaryModel ConversationsSummary { get; set; }
        public string AlertVehicleStatus { get; set; }
        /// <summary>
        /// Guests are plain string lists, with internal and external guests kept in separate lists.
        /// </summary>
        public List<string> InternalGuests { get; set; }
        public List<string> ExternalGuests { get; set; }
        /// <summary>
        /// MealType is a nullable byte, so when it is set its value lies between 0 and 255.
        /// </summary>
        public byte? MealType { get; set; }
        public string PlaneArrival { get; set; }
        public string PlaneArrivalTime { get; set; }
        public string PlaneCompany { get; set; }
        public string PlaneDeparture { get; set; }
        public string PlaneDepartureTime { get; set; }
        public string PlaneFlightNumber { get; set; }
        public string RentalCarArrival { get; set; }
        public string RentalCarArrivalTime { get; set; }
        public string RentalCarBrand { get; set; }
        public string RentalCarCompany { get; set; }
        public string RentalCarDeparture { get; set; }
        public string RentalCarDepartureTime { get; set; }
        public string RentalCarModel { get; set; }
        public string TrainArrival { get; set; }
        public string TrainArrivalTime { get; set; }
        public string TrainDeparture { get; set; }
        public string TrainDepartureTime { get; set; }
        public string TrainNumber { get; set; }
        public decimal? TimeQuantity { get; set; }
        public string TimePeriod { get; set; }
        public decimal? TimeRate { get; set; }
        public ExpenseModel ExpenseModel { get; set; }
        public BudgetTransactionModel BudgetTransaction { get; set; }
        public string RejectComment { get; set; }
        public DateTime? RejectDate { get; set; }
        /// <summary>
        /// Computed from RejectDate alone on every read: any non-null RejectDate yields true, even
        /// when RejectComment is null or empty, and setting RejectDate back to null makes it false
        /// again. There is no setter, so it cannot be assigned directly.
        /// </summary>
        public bool IsRejected => RejectDate != null;
        /// <summary>
        /// HasAssociatedTransaction and IsSplittedExpense are nullable bools, so null is a third,
        /// unset state beside true and false.
        /// </summary>
        public bool? HasAssociatedTransaction { get; set; }
        public bool? IsSplittedExpense { get; set; }
    }
}
