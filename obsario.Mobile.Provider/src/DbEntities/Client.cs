/*
 * Client row in table Clients, extending AxeValeur with an address, the distance and travel
 * package cost, a currency ID, a DistanceIsKm flag and a rebillable mileage price.
 */
using obsario.Model;
using SQLite;

namespace obsario.Mobile.Provider.DbEntities
{
    [Table("Clients")]
    public class Client : AxeValeur
    {
        public string Address { get; set; }

        public decimal? DistanceFirmToClient { get; set; }

        public decimal? TravelPackageCost { get; set; }

        public long? DeviseID { get; set; }

        public bool DistanceIsKm { get; set; }

        public decimal? MileageRebillablePrice { get; set; }
    }
}
