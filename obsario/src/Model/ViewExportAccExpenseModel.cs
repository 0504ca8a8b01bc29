/*
 * Holds one expense row as a flat set of public read-write properties on an obsarioModel subclass,
 * with no logic of its own. Values are set and read directly by whatever code fills or consumes
 * the object. Properties fall into groups by prefix: expense amounts and taxes; company, report
 * and user details; and per-category details for hotel, meals, mileage, fuel, plane, train, rental
 * car and vehicle. Most numeric and flag properties are nullable, so an unset value reads as null.
 * The non-nullable ones read as zero when unset: CompanyID, ExpenseID, ReportID, ReportTypeId,
 * GuestCount, the three meal counts and three decimal amounts.
 */
using obsario.Attributes;
using obsario.Model;
using System;

namespace obsario.Model
{
    /// <summary>
    /// No property validates its value. Consistency between related amounts, such as a total and
    /// its company-currency variants, is not enforced by this type.
    /// </summary>
    [SkipTypeScriptGeneration]
    public class ViewExportAccExpenseModel : obsarioModel
    {
        public decimal? AmountByGuestInCompanyCurrency { get; set; }
        /// <summary>
        /// AppliedRate is a string, unlike the decimal ConversionToCompanyRate and
        /// ConversionToUserRate, so it must be parsed before any arithmetic.
        /// </summary>
        public string AppliedRate { get; set; }
        public string AxeVehiculeMileage { get; set; }
        public string ChosenPlace { get; set; }
        public bool? CompanyExportCreateAccountingFile { get; set; }
        public bool? CompanyExportCreateTransfertFile { get; set; }
        public int CompanyID { get; set; }
        public string CompanyName { get; set; }
        public string CompteAuxiliaire { get; set; }
        /// <summary>
        /// A null rate means no value was set, which differs from a rate of 0; code that multiplies
        /// by it has to handle null first.
        /// </summary>
        public decimal? ConversionToCompanyRate { get; set; }
        public decimal? ConversionToUserRate { get; set; }
        public string CounterPartAccount { get; set; }
        public string DeviseExpenseCompanyCode { get; set; }
        /// <summary>
        /// Each ...ForReporting amount here has a ...WithoutCurrency twin of the same type; the two
        /// are stored separately and nothing ties one to the other.
        /// </summary>
        public decimal? ExpenseAmountInCompanyCurForReporting { get; set; }
        public decimal? ExpenseAmountInCompanyCurForReportingWithoutCurrency { get; set; }
        /// <summary>
        /// Fields with the NotForExport suffix are ordinary properties here; the type treats them
        /// no differently from the rest.
        /// </summary>
        public decimal? ExpenseAmountReimbursableEffectiveNotForExport { get; set; }
        public decimal? ExpenseAmountTTCNotForExport { get; set; }
        public string ExpenseCategoryTradCode { get; set; }
        public string ExpenseCategoryTypeTradCode { get; set; }
        public string ExpenseChargeAccount { get; set; }
        public string ExpenseComment { get; set; }
        /// <summary>
        /// ExpenseDate is nullable, so sorting or filtering on it must decide where null values go.
        /// </summary>
        public DateTime? ExpenseDate { get; set; }
        public string ExpenseDescription { get; set; }
        public string ExpenseDeviseCode { get; set; }
        public string ExpenseDeviseSigle { get; set; }
        public decimal? ExpenseHTAmountIncludingUnreimbursable { get; set; }
        public decimal? ExpenseHTAmountInCompanyCurForReporting { get; set; }
        public decimal? ExpenseHTAmountInCompanyCurForReportingWithoutCurrency { get; set; }
        public decimal? ExpenseHTAmountInCompanyCurIncludingUnreimbursable { get; set; }
        /// <summary>
        /// This amount is a non-nullable decimal and reads 0 when unset, so an unset value cannot
        /// be told apart from a real zero.
        /// </summary>
        public decimal ExpenseHTAndTaxNotRecoverAmount { get; set; }
        public decimal ExpenseHTAndTaxNotRecoverAmountInImputDevise { get; set; }
        public long ExpenseID { get; set; }
        public string ExpenseImputDeviseCode { get; set; }
        public string ExpenseImputDeviseSigle { get; set; }
        public bool? ExpenseIsAbroadExpense { get; set; }
        public bool? ExpenseIsBillable { get; set; }
        public bool? ExpenseIsExceedingOrToReimburse { get; set; }
        public bool? ExpenseIsReimbursable { get; set; }
        public bool? ExpenseIsWritableNotForExport { get; set; }
        public string ExpenseRef { get; set; }
        public decimal? ExpenseReimbursableAmountInCompanyCurForReporting { get; set; }
        public decimal? ExpenseReimbursableAmountInCompanyCurForReportingWithoutCurrency { get; set; }
        public decimal? ExpenseTaxTotalInCompanyCurForReporting { get; set; }
        public decimal? ExpenseTaxTotalInCompanyCurForReportingWithoutCurrency { get; set; }
        /// <summary>
        /// ExpenseTotalAmount is non-nullable while its InImputDevise variant is nullable, so when
        /// unset one reads 0 and the other null.
        /// </summary>
        public decimal ExpenseTotalAmount { get; set; }
        public decimal? ExpenseTotalAmountInImputDevise { get; set; }
        public decimal? ExpenseTotalAmountSplitAdvances { get; set; }
        public string ExternalGuest { get; set; }
        /// <summary>
        /// No member computes a total from ForfeitQty and ForfeitAmountInCompanyCurrency; the total
        /// is set separately and may disagree with them.
        /// </summary>
        public decimal? ForfeitAmountInCompanyCurrency { get; set; }
        public int? ForfeitQty { get; set; }
        public decimal? ForfeitTotalAmountInCompanyCurrency { get; set; }
        public decimal? FuelAverageConsumptionSinceLastRefill { get; set; }
        /// <summary>
        /// FuelMileage and FuelVolume are strings, whereas the mileage distances are decimals, so
        /// they need parsing before they can be compared.
        /// </summary>
        public string FuelMileage { get; set; }
        public int? FuelVehiculeID { get; set; }
        public string FuelVolume { get; set; }
        /// <summary>
        /// GuestCount is a non-nullable int, separate from the guest name strings; nothing keeps
        /// the count in line with those lists.
        /// </summary>
        public int GuestCount { get; set; }
        /// <summary>
        /// HotelCheckInDate and HotelNights are strings, not DateTime or int, so date or count
        /// logic must parse them first.
        /// </summary>
        public string HotelCheckInDate { get; set; }
        public string HotelNights { get; set; }
        /// <summary>
        /// HotelTaxAmount is a string; the numeric value sits in HotelTaxAmountValue and the
        /// company-currency fields beside it.
        /// </summary>
        public string HotelTaxAmount { get; set; }
        public decimal? HotelTaxAmountInCompanyCurForReporting { get; set; }
        public decimal? HotelTaxAmountInCompanyCurForReportingWithoutCurrency { get; set; }
        public decimal? HotelTaxAmountValue { get; set; }
        public string InternalGuest { get; set; }
        public bool? IsAssetAccount { get; set; }
        public bool? isCategoMultiVAT { get; set; }
        public bool? IsIncomplete { get; set; }
        /// <summary>
        /// The meal counts are non-nullable ints and read 0 when unset.
        /// </summary>
        public int MealBreakfastCount { get; set; }
        public int MealEveningCount { get; set; }
        public string MealExternalGuests { get; set; }
        public string MealInternalGuests { get; set; }
        public int MealLunchCount { get; set; }
        public string MealTimeTradCode { get; set; }
        /// <summary>
        /// Distances are decimals, so fractional values such as 12.5 are kept exactly.
        /// </summary>
        public decimal? MileageDistance { get; set; }
        public decimal? MileageDistanceSinceLastRefill { get; set; }
        public bool? MileageIsReturnedToHome { get; set; }
        public bool? MileageIsStartedFromHome { get; set; }
        public decimal? MileageRateImputed { get; set; }
        public int? MileageVehiculeID { get; set; }
        public int? MissionOrderNumber { get; set; }
        public bool? MoyenProDebitProNotForExport { get; set; }
        /// <summary>
        /// ParentExpenseID has the same long type as ExpenseID but is nullable, so it reads null
        /// when no value is set.
        /// </summary>
        public long? ParentExpenseID { get; set; }
        public string PaymentMethodTradCodeNotForExport { get; set; }
        public string PerDiemDetails { get; set; }
        public string PlaneArrival { get; set; }
        public string PlaneArrivalTime { get; set; }
        public string PlaneCompany { get; set; }
        public string PlaneDeparture { get; set; }
        public string PlaneDepartureTime { get; set; }
        public string PlaneFlightNumber { get; set; }
        public bool? RecoverableVAT { get; set; }
        public string RentalCarArrival { get; set; }
        public string RentalCarArrivalTime { get; set; }
        public string RentalCarBrand { get; set; }
        public string RentalCarCompany { get; set; }
        public string RentalCarDeparture { get; set; }
        public string RentalCarDepartureTime { get; set; }
        public string RentalCarModel { get; set; }
        public string RentalCarVehiculeTypeTradCode { get; set; }
        public int ReportID { get; set; }
        public string ReportName { get; set; }
        public int? ReportNumber { get; set; }
        public int ReportTypeId { get; set; }
        /// <summary>
        /// Taxes use three fixed numbered slots, each an amount with its rate. At most three pairs
        /// fit, and an unused slot stays null.
        /// </summary>
        public decimal? TaxeAmount1 { get; set; }
        public decimal? TaxeAmount2 { get; set; }
        public decimal? TaxeAmount3 { get; set; }
        public decimal? TaxeRate1 { get; set; }
        public decimal? TaxeRate2 { get; set; }
        public decimal? TaxeRate3 { get; set; }
        public decimal? TaxRecoverReimbursableAmount { get; set; }
        public string TimePeriodTradCode { get; set; }
        public decimal? TimeQuantity { get; set; }
        public decimal? TimeRate { get; set; }
        /// <summary>
        /// TipAmount is a string; TipAmountValue holds the decimal form and the company-currency
        /// fields hold converted variants.
        /// </summary>
        public string TipAmount { get; set; }
        public decimal? TipAmountInCompanyCurForReporting { get; set; }
        public decimal? TipAmountInCompanyCurForReportingWithoutCurrency { get; set; }
        public decimal? TipAmountValue { get; set; }
        /// <summary>
        /// Train, plane and rental car times and places are all plain strings, with no date or time
        /// type.
        /// </summary>
        public string TrainArrival { get; set; }
        public string TrainArrivalTime { get; set; }
        public string TrainDeparture { get; set; }
        public string TrainDepartureTime { get; set; }
        public string TrainNumber { get; set; }
        public string UserAccountNumber { get; set; }
        /// <summary>
        /// UserID is nullable while CompanyID is not, so a row can carry a company without a user.
        /// </summary>
        public int? UserID { get; set; }
        public string UserMail { get; set; }
        public string UserSwiftOrBic { get; set; }
        public string VehiculeBrand { get; set; }
        public string VehiculeClassTradCode { get; set; }
        public string VehiculeFuelTradCode { get; set; }
        public int? VehiculeHP { get; set; }
        public string VehiculeModel { get; set; }
        public string VehiculeNumber { get; set; }
        public string VehiculeTypeTradCode { get; set; }
        public string VisitedPlace { get; set; }
    }
}
