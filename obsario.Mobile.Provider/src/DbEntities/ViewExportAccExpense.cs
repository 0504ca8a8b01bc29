/*
 * Maps a flat expense export row to the SQLite table named in the Table attribute. sqlite-net
 * fills each public read/write property from the column of the same name, because no Column
 * attribute renames any of them. Company, report, user, vehicle, travel, meal, mileage and tax
 * values all sit as columns of one object, with no link to other entity classes. No property is
 * marked PrimaryKey, so sqlite-net can insert and query these rows, but its Update and object
 * Delete calls need a key and cannot be used with this type.
 */
using System;
using SQLite;

namespace obsario.Mobile.Provider.DbEntities;

/// <summary>
/// sqlite-net reads and creates the table named by this string, not by the class name. Renaming the
/// class leaves the table unchanged, while editing the string points the type at a different table.
/// </summary>
[Table("ViewExportAccExpenses")]
public class ViewExportAccExpense
{
    public int CompanyID { get; set; }
    public string CompanyName { get; set; }
    /// <summary>
    /// These flags are bool? rather than bool, so a missing value stays apart from false even
    /// though sqlite-net stores booleans as integers. Callers must handle null before testing them.
    /// </summary>
    public bool? CompanyExportCreateAccountingFile { get; set; }
    public bool? CompanyExportCreateTransfertFile { get; set; }
    public int ReportID { get; set; }
    public int ReportTypeId { get; set; }
    public int? ReportNumber { get; set; }
    public string ReportName { get; set; }
    public string UserMail { get; set; }
    public string UserAccountNumber { get; set; }
    public string UserSwiftOrBic { get; set; }
    /// <summary>
    /// ExpenseID is long here and in the tax, multi-VAT and tax multi-VAT row classes, so rows of
    /// those types can be matched to an expense on this value without conversion.
    /// </summary>
    public long ExpenseID { get; set; }
    public DateTime? ExpenseDate { get; set; }
    public string ExpenseDescription { get; set; }
    public string ExpenseRef { get; set; }
    public string ExpenseComment { get; set; }
    public string ExpenseCategoryTradCode { get; set; }
    public string ExpenseCategoryTypeTradCode { get; set; }
    /// <summary>
    /// sqlite-net maps decimal properties to SQLite's floating-point column type, so stored amounts
    /// and rates come back through a double conversion rather than exact decimal storage.
    /// </summary>
    public decimal? FuelAverageConsumptionSinceLastRefill { get; set; }
    public decimal? MileageDistanceSinceLastRefill { get; set; }
    public string ExpenseChargeAccount { get; set; }
    public bool? MoyenProDebitProNotForExport { get; set; }
    public bool? ExpenseIsWritableNotForExport { get; set; }
    public string CounterPartAccount { get; set; }
    public string PaymentMethodTradCodeNotForExport { get; set; }
    public string CompteAuxiliaire { get; set; }
    public decimal? ExpenseAmountTTCNotForExport { get; set; }
    public decimal? ExpenseAmountReimbursableEffectiveNotForExport { get; set; }
    public string ExpenseDeviseCode { get; set; }
    public string ExpenseDeviseSigle { get; set; }
    public string ExpenseImputDeviseCode { get; set; }
    public string ExpenseImputDeviseSigle { get; set; }
    /// <summary>
    /// ConversionToCompanyRate here and ConversionToUserRate further down are both nullable, so any
    /// calculation using either must decide what to do when the rate is absent.
    /// </summary>
    public decimal? ConversionToCompanyRate { get; set; }
    public string DeviseExpenseCompanyCode { get; set; }
    public decimal? ExpenseTotalAmountInImputDevise { get; set; }
    public bool? ExpenseIsReimbursable { get; set; }
    public bool? ExpenseIsBillable { get; set; }
    public bool? ExpenseIsAbroadExpense { get; set; }
    public string VehiculeBrand { get; set; }
    public string VehiculeModel { get; set; }
    public string VehiculeNumber { get; set; }
    public int? VehiculeHP { get; set; }
    public string VehiculeClassTradCode { get; set; }
    public string VehiculeTypeTradCode { get; set; }
    public string VehiculeFuelTradCode { get; set; }
    public string PlaneFlightNumber { get; set; }
    public string PlaneDeparture { get; set; }
    public string PlaneArrival { get; set; }
    public string PlaneCompany { get; set; }
    /// <summary>
    /// These departure and arrival times are strings, not DateTime. No date parsing happens on
    /// read, and sorting them in SQL compares text.
    /// </summary>
    public string PlaneDepartureTime { get; set; }
    public string PlaneArrivalTime { get; set; }
    public int? FuelVehiculeID { get; set; }
    /// <summary>
    /// FuelVolume, FuelMileage and HotelNights are typed string, so they must be parsed before they
    /// can be summed or compared as numbers.
    /// </summary>
    public string FuelVolume { get; set; }
    public string FuelMileage { get; set; }
    public string HotelNights { get; set; }
    /// <summary>
    /// HotelTaxAmount and TipAmount are strings, while separate decimal? columns
    /// HotelTaxAmountValue and TipAmountValue appear below. Setting one of these properties does
    /// not touch the other.
    /// </summary>
    public string HotelTaxAmount { get; set; }
    public string TipAmount { get; set; }
    public string RentalCarBrand { get; set; }
    public string RentalCarModel { get; set; }
    public string RentalCarCompany { get; set; }
    public string RentalCarVehiculeTypeTradCode { get; set; }
    public string RentalCarDeparture { get; set; }
    public string RentalCarArrival { get; set; }
    public string RentalCarDepartureTime { get; set; }
    public string RentalCarArrivalTime { get; set; }
    public string MealTimeTradCode { get; set; }
    public string MealInternalGuests { get; set; }
    public string MealExternalGuests { get; set; }
    public string TrainNumber { get; set; }
    public string TrainDeparture { get; set; }
    public string TrainArrival { get; set; }
    public string TrainDepartureTime { get; set; }
    public string TrainArrivalTime { get; set; }
    public long? ParentExpenseID { get; set; }
    public bool? IsIncomplete { get; set; }
    public int? MileageVehiculeID { get; set; }
    public decimal? MileageDistance { get; set; }
    public decimal? MileageRateImputed { get; set; }
    public bool? MileageIsStartedFromHome { get; set; }
    public bool? MileageIsReturnedToHome { get; set; }
    public string TimePeriodTradCode { get; set; }
    public decimal? TimeQuantity { get; set; }
    public decimal? TimeRate { get; set; }
    public bool? RecoverableVAT { get; set; }
    public int? ForfeitQty { get; set; }
    public string PerDiemDetails { get; set; }
    /// <summary>
    /// The property name is also the column name, so changing the case or spelling here changes
    /// which column sqlite-net creates and looks for.
    /// </summary>
    public bool? isCategoMultiVAT { get; set; }
    public string VisitedPlace { get; set; }
    public string ChosenPlace { get; set; }
    public string AppliedRate { get; set; }
    public decimal? ForfeitAmountInCompanyCurrency { get; set; }
    public decimal? ForfeitTotalAmountInCompanyCurrency { get; set; }
    public int? MissionOrderNumber { get; set; }
    public string AxeVehiculeMileage { get; set; }
    public bool? IsAssetAccount { get; set; }
    public int? UserID { get; set; }
    public decimal? ConversionToUserRate { get; set; }
    public string HotelCheckInDate { get; set; }
    /// <summary>
    /// ExpenseTotalAmount and the two amounts after it are plain decimal, unlike most amounts in
    /// this class, so code reading them cannot tell an absent value from zero.
    /// </summary>
    public decimal ExpenseTotalAmount { get; set; }
    public decimal ExpenseHTAndTaxNotRecoverAmount { get; set; }
    public decimal ExpenseHTAndTaxNotRecoverAmountInImputDevise { get; set; }
    /// <summary>
    /// Each ForReporting amount sits beside a WithoutCurrency column of the same type. These are
    /// independent auto-properties, so setting one never updates its partner.
    /// </summary>
    public decimal? ExpenseTaxTotalInCompanyCurForReporting { get; set; }
    public decimal? ExpenseTaxTotalInCompanyCurForReportingWithoutCurrency { get; set; }
    public decimal? TaxRecoverReimbursableAmount { get; set; }
    public decimal? ExpenseTotalAmountSplitAdvances { get; set; }
    public decimal? HotelTaxAmountValue { get; set; }
    public decimal? HotelTaxAmountInCompanyCurForReporting { get; set; }
    public decimal? HotelTaxAmountInCompanyCurForReportingWithoutCurrency { get; set; }
    public decimal? TipAmountValue { get; set; }
    public decimal? TipAmountInCompanyCurForReporting { get; set; }
    public decimal? TipAmountInCompanyCurForReportingWithoutCurrency { get; set; }
    public decimal? ExpenseAmountInCompanyCurForReporting { get; set; }
    public decimal? ExpenseAmountInCompanyCurForReportingWithoutCurrency { get; set; }
    public decimal? ExpenseReimbursableAmountInCompanyCurForReporting { get; set; }
    public decimal? ExpenseReimbursableAmountInCompanyCurForReportingWithoutCurrency { get; set; }
    public decimal? ExpenseHTAmountInCompanyCurForReporting { get; set; }
    public decimal? ExpenseHTAmountInCompanyCurForReportingWithoutCurrency { get; set; }
    public decimal? ExpenseHTAmountInCompanyCurIncludingUnreimbursable { get; set; }
    public decimal? ExpenseHTAmountIncludingUnreimbursable { get; set; }
    /// <summary>
    /// GuestCount and the three meal counts are plain int with no null case, so a missing count and
    /// a count of 0 look the same to callers.
    /// </summary>
    public int GuestCount { get; set; }
    public decimal? AmountByGuestInCompanyCurrency { get; set; }
    public string InternalGuest { get; set; }
    public string ExternalGuest { get; set; }
    public int MealLunchCount { get; set; }
    public int MealBreakfastCount { get; set; }
    public int MealEveningCount { get; set; }
    /// <summary>
    /// There are three fixed rate and amount slots, so a row holds at most three tax pairs and a
    /// fourth has no column. Every slot is nullable, so unused slots may read as null.
    /// </summary>
    public decimal? TaxeRate1 { get; set; }
    public decimal? TaxeRate2 { get; set; }
    public decimal? TaxeRate3 { get; set; }
    public decimal? TaxeAmount1 { get; set; }
    public decimal? TaxeAmount2 { get; set; }
    public decimal? TaxeAmount3 { get; set; }
}
