/*
 * Holds the string codes for expense axes. The first group covers common fields such as receipt,
 * tax and project. The second covers category-specific fields for flights, trains, hotels, fuel,
 * car rental, meals and vehicles. The values follow no single pattern: some carry an Axe or
 * AxeCatSpe prefix and others are bare words such as StartDate. Code must therefore use the
 * constants and never build a value from a constant's name.
 */
namespace obsario.Model
{
    [StringEnum]
    public static class AxeGenericTradCodes
    {
        public const string Receipt = "AxeReceipt";
        public const string PaymentMethod = "AxePaymentMethod";
        public const string Tax = "AxeTax";
        public const string Client = "AxeClient";
        public const string Comment = "AxeComment";
        public const string CostCenter = "AxeCostCenter";
        /// <summary>
        /// Unlike its neighbours, this value puts Gen1 between the Axe prefix and the field word.
        /// </summary>
        public const string Project = "AxeGen1Project";
        public const string Description = "AxeDescription";
        public const string Reimbursable = "AxeReimbursable";
        public const string Rebillable = "AxeRebillable";

        /// <summary>
        /// From here on the constant names share the AxeCatSpe prefix, but the values do not: this
        /// one is AxeAccountingDate and the next is the bare AppliedRate.
        /// </summary>
        public const string AxeCatSpeAccountingDate = "AxeAccountingDate";
        public const string AxeCatSpeAppliedRate = "AppliedRate";
        public const string AxeCatSpeCarRentCompany = "AxeCatSpeCarRentCompany";
        public const string AxeCatSpeCarRentEnd = "CarRentEnd";
        public const string AxeCatSpeCarRentEndTime = "CarRentEndTime";
        public const string AxeCatSpeCarRentMarque = "AxeCatSpeCarRentMarque";
        public const string AxeCatSpeCarRentModel = "AxeCatSpeCarRentModel";
        public const string AxeCatSpeCarRentStart = "CarRentStart";
        public const string AxeCatSpeCarRentStartTime = "CarRentStartTime";
        public const string AxeCatSpeChosenPlace = "ChosenPlace";
        /// <summary>
        /// The name and the value differ here: the name ends in Compteur, while the value is
        /// AxeCompteurCarMaintenance.
        /// </summary>
        public const string AxeCatSpeCompteur = "AxeCompteurCarMaintenance";
        public const string AxeCatSpeFlightCompany = "AxeCatSpeFlightCompany";
        public const string AxeCatSpeFlightEnd = "AxeCatSpeFlightEnd";
        public const string AxeCatSpeFlightEndTime = "FlightEndTime";
        public const string AxeCatSpeFlightNumber = "AxeCatSpeFlightNumber";
        public const string AxeCatSpeFlightStart = "AxeCatSpeFlightStart";
        public const string AxeCatSpeFlightStartTime = "FlightStartTime";
        public const string AxeCatSpeFuelCompteur = "AxeCatSpeFuelCompteur";
        public const string AxeCatSpeFuelVehicule = "AxeCatSpeFuelVehicule";
        public const string AxeCatSpeFuelVolume = "AxeCatSpeFuelVolume";
        public const string AxeCatSpeHotelCheckInDate = "AxeCatSpeHotelCheckInDate";
        public const string AxeCatSpeHotelNbNights = "AxeCatSpeHotelNbNights";
        public const string AxeCatSpeHotelTaxAmount = "HotelTaxAmount";
        public const string AxeCatSpePlace = "AxePlace";
        public const string AxeCatSpeRestoExternalGuests = "AxeCatSpeRestoExternalGuests";
        public const string AxeCatSpeRestoInternalGuests = "AxeCatSpeRestoInternalGuests";
        public const string AxeCatSpeRestoMealType = "AxeCatSpeRestoMealType";
        public const string AxeCatSpeReturnDate = "ReturnDate";
        public const string AxeCatSpeReturnTime = "ReturnTime";
        /// <summary>
        /// This has the same value as AxeCatSpeFuelVehicule, so the two constants cannot be told
        /// apart at run time. A switch also cannot use both as case labels, because C# rejects
        /// duplicate case constants.
        /// </summary>
        public const string AxeCatSpeRoadVehicule = "AxeCatSpeFuelVehicule";
        public const string AxeCatSpeStartDate = "StartDate";
        public const string AxeCatSpeStartTime = "StartTime";
        public const string AxeCatSpeSupplier = "AxeSupplier";
        public const string AxeCatSpeTipAmount = "TipAmount";
        public const string AxeCatSpeTrainEnd = "AxeCatSpeTrainEnd";
        public const string AxeCatSpeTrainEndTime = "TrainEndTime";
        public const string AxeCatSpeTrainNumTrain = "AxeCatSpeTrainNumTrain";
        public const string AxeCatSpeTrainStart = "AxeCatSpeTrainStart";
        public const string AxeCatSpeTrainStartTime = "TrainStartTime";
        public const string AxeCatSpeVehiculeToll = "AxeVehicleToll";
        public const string AxeCatSpeVehiculeParking = "AxeVehicleParking";
        public const string AxeCatSpeVehiculeCarMaintenance = "AxeVehicleCarMaintenance";
        public const string AxeCatSpeVisitedPlace = "VisitedPlace";
        /// <summary>
        /// Date and AmountTTC come after the category-specific block, but like the first group they
        /// use the plain Axe prefix.
        /// </summary>
        public const string Date = "AxeDate";
        public const string AmountTTC = "AxeAmountTTC";
    }
}
