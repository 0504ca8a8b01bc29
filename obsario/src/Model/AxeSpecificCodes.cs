/*
 * Names the category-specific axe codes by purpose (flight, train, hotel, fuel, rental car, meal
 * and vehicle fields), and every value carries the AxeCatSpe prefix. Several values differ from
 * AxeGenericTradCodes for fields with matching names. For example, the flight start time is
 * AxeCatSpeFlightStartTime here but FlightStartTime there, so codes from the two classes cannot be
 * compared directly.
 */
namespace obsario.Model
{
    [StringEnum]
    public static class AxeSpecificCodes
    {
        public const string PlaneFlightNumber = "AxeCatSpeFlightNumber";
        public const string PlaneCompany = "AxeCatSpeFlightCompany";
        public const string PlaneDeparture = "AxeCatSpeFlightStart";
        public const string PlaneArrival = "AxeCatSpeFlightEnd";
        public const string PlaneDepartureTime = "AxeCatSpeFlightStartTime";
        public const string PlaneArrivalTime = "AxeCatSpeFlightEndTime";

        public const string TrainNumber = "AxeCatSpeTrainNumTrain";
        public const string TrainDeparture = "AxeCatSpeTrainStart";
        public const string TrainArrival = "AxeCatSpeTrainEnd";
        public const string TrainDepartureTime = "AxeCatSpeTrainStartTime";
        public const string TrainArrivalTime = "AxeCatSpeTrainEndTime";

        public const string HotelNights = "AxeCatSpeHotelNbNights";
        public const string HotelCheckInDate = "AxeCatSpeHotelCheckInDate";
        /// <summary>
        /// The value here is AxeCatSpeHotelTaxAmount, whereas AxeGenericTradCodes uses the bare
        /// HotelTaxAmount.
        /// </summary>
        public const string HotelTaxAmount = "AxeCatSpeHotelTaxAmount";

        public const string FuelVehiculeID = "AxeCatSpeFuelVehicule";
        public const string FuelVolume = "AxeCatSpeFuelVolume";
        public const string FuelMileage = "AxeCatSpeFuelCompteur";

        public const string RentalCarBrand = "AxeCatSpeCarRentMarque";
        public const string RentalCarModel = "AxeCatSpeCarRentModel";
        public const string RentalCarCompany = "AxeCatSpeCarRentCompany";
        public const string RentalCarDeparture = "AxeCatSpeCarRentStart";
        public const string RentalCarArrival = "AxeCatSpeCarRentEnd";
        public const string RentalCarDepartureTime = "AxeCatSpeCarRentStartTime";
        public const string RentalCarArrivalTime = "AxeCatSpeCarRentEndTime";

        public const string MealInternalGuests = "AxeCatSpeRestoInternalGuests";
        public const string MealExternalGuests = "AxeCatSpeRestoExternalGuests";
        public const string MealType = "AxeCatSpeRestoMealType";
        public const string VisitedPlace = "AxeCatSpeVisitedPlace";
        public const string ChosenPlace = "AxeCatSpeChosenPlace";
        public const string AppliedRate = "AxeCatSpeAppliedRate";
        public const string TipAmount = "AxeCatSpeTipAmount";

        /// <summary>
        /// The value AxeCatSpeVehicule does not appear among the values of AxeGenericTradCodes.
        /// </summary>
        public const string AxeVehiculeID = "AxeCatSpeVehicule";

        /// <summary>
        /// The value AxeCatSpeRoadVehicule matches the constant name used in AxeGenericTradCodes,
        /// not that constant's value, which is AxeCatSpeFuelVehicule.
        /// </summary>
        public const string MileageVehiculeID = "AxeCatSpeRoadVehicule";
        public const string AxeVehiculeMileage = "AxeCatSpeCompteur";
    }
}
