/*
 * Holds the analytic-axis values and the travel details (plane, hotel, rental car, train) for a
 * mission order, with every travel field kept as a string.
 */
namespace obsario.Model
{
    using System.Collections.Generic;
      
    public class ExpenseMissionOrderAnalyticsModel
    {
        public List<ExpensesAxesValeurModel> ExpensesAxesValeurs { get; set; }
        public string PlaneArrival { get; set; }
        public string PlaneArrivalTime { get; set; }
        public string PlaneCompany { get; set; }
        public string PlaneDeparture { get; set; }
        public string PlaneDepartureTime { get; set; }
        public string PlaneFlightNumber { get; set; }
        /// <summary>
        /// HotelNights is a string here but an int in ExpenseDisplayModel, so copying between the
        /// two needs parsing or formatting.
        /// </summary>
        public string HotelNights { get; set; }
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

        /// <summary>
        /// Nullable, so null means no report ID is set.
        /// </summary>
        public int? ExpenseReportID { get; set; }
    }
}
