/*
 * Holds the values used to prefill a new expense. It covers common fields (amount, date, currency,
 * description, accounting account), category-specific groups for plane, fuel, hotel, rental car,
 * train, mileage, time, meal and forfeit, and taxes, axis values and receipts. Properties are
 * nullable or reference types, so a template can leave any field unset.
 */
using System;
using System.Collections.Generic;

namespace obsario.Model.Models
{
    public class CreateExpenseTemplate
    {
        /// <summary>
        /// AmountTTC and CompanyAmountTtc are separate nullable amounts. Leaving either one null is
        /// allowed.
        /// </summary>
        public decimal? AmountTTC { get; set; }
        public DateTime? ExpenseDate { get; set; }
        public long? DeviseID { get; set; }
        public string Description { get; set; }
        public string Comment { get; set; }
        public bool? IsRebillable { get; set; }
        public bool? IsReimbursable { get; set; }
        public string AccountingAccount { get; set; }
        /// <summary>
        /// The plane fields, together with their departure and arrival times below, are all
        /// strings. Nothing here checks their format.
        /// </summary>
        public string PlaneFlightNumber { get; set; }
        public string PlaneDeparture { get; set; }
        public string PlaneArrival { get; set; }
        public string PlaneCompany { get; set; }
        /// <summary>
        /// Fuel uses its own vehicle ID. Mileage and axe vehicle each have their own ID field too,
        /// so the three are not shared.
        /// </summary>
        public decimal? FuelVolume { get; set; }
        public decimal? FuelMileage { get; set; }
        public int? FuelVehiculeID { get; set; }
        public int? MileageVehiculeID { get; set; }
        public int? AxeVehiculeID { get; set; }
        public decimal? AxeVehiculeMileage { get; set; }
        public int? HotelNights { get; set; }
        public string RentalCarBrand { get; set; }
        public string RentalCarModel { get; set; }
        public string RentalCarCompany { get; set; }
        public string TrainNumber { get; set; }
        public string TrainDeparture { get; set; }
        public string TrainArrival { get; set; }
        /// <summary>
        /// Mileage keeps a user distance, an imputed rate, home start and return flags, and a
        /// separately calculated map distance.
        /// </summary>
        public decimal? MileageDistance { get; set; }
        public decimal? MileageRateImputed { get; set; }
        public bool? MileageIsStartedFromHome { get; set; }
        public bool? MileageIsReturnedToHome { get; set; }
        /// <summary>
        /// TimeQuantity and TimeRate are decimals, while TimePeriod is a free string.
        /// </summary>
        public decimal? TimeQuantity { get; set; }
        public string TimePeriod { get; set; }
        public decimal? TimeRate { get; set; }
        public byte? MealType { get; set; }
        public int? ForfeitQty { get; set; }
        /// <summary>
        /// These two amounts are strings here, unlike the decimal fields of the same names in
        /// ExpensePendingDisplayModel.
        /// </summary>
        public string HotelTaxAmount { get; set; }
        public string TipAmount { get; set; }
        /// <summary>
        /// Departure and arrival times for plane, train and rental car are strings, not DateTime
        /// values.
        /// </summary>
        public string PlaneDepartureTime { get; set; }
        public string PlaneArrivalTime { get; set; }
        public string TrainDepartureTime { get; set; }
        public string TrainArrivalTime { get; set; }
        public string RentalCarDeparture { get; set; }
        public string RentalCarArrival { get; set; }
        public string RentalCarDepartureTime { get; set; }
        public string RentalCarArrivalTime { get; set; }
        public decimal? CompanyAmountTtc { get; set; }
        public List<ExpenseTaxeModel> ExpenseTaxes { get; set; }
        public List<ExpensesAxesValeurModel> ExpensesAxesValeurs { get; set; }
        public bool? IsAbroadExpense { get; set; }
        public long? ExpensePreApprovedByExpenseID { get; set; }
        public bool? IsForeignExpense { get; set; }
        public List<ReceiptModel> Receipts { get; set; }
        public string ExpenseType { get; set; }
        /// <summary>
        /// The only non-nullable value-type property, so it reads false when a template does not
        /// set it.
        /// </summary>
        public bool ForceComputeForeignExpense { get; set; }
        public string MealExternalGuests { get; set; }
        public string MealInternalGuests { get; set; }
        public decimal? MileageGoogleMapsDistanceCalculated { get; set; }
        /// <summary>
        /// A string, unlike the nullable DateTime ExpenseDate.
        /// </summary>
        public string HotelCheckInDate { get; set; }
    }
}
