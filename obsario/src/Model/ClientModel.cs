/*
 * Extends AxeValeurModel with client data (address, currency, distance and its unit flag, mileage
 * and travel pricing) as a sync entity. Its SQL predicate requires matching AxeValeurs and Axes
 * rows with CompanyID equal to the {CompanyID} placeholder.
 */
using System.Linq;
using obsario.Attributes;

namespace obsario.Model
{
    [SyncEntity]
    [DeepComparable]
    [SyncInitialCondition("exists (select * from [Axes] inner join [AxeValeurs] on [AxeValeurs].[AxeID] = [Axes].[ID] where [AxeValeurs].[ID] = [AxeValeurs_Client].[ID] and CompanyID = {CompanyID})")]
    public class ClientModel : AxeValeurModel
    {
        [SyncEntityField]
        public string Address { get; set; }

        [SyncEntityField]
        [SyncEntityReference(typeof(DeviseModel))]
        public long? DeviseID { get; set; }

        [SyncEntityField]
        public decimal? DistanceFirmToClient { get; set; }

        [SyncEntityField]
        public bool DistanceIsKm { get; set; }

        [SyncEntityField]
        public decimal? MileageRebillablePrice { get; set; }

        [SyncEntityField]
        public decimal? TravelPackageCost { get; set; }

        /// <summary>
        /// Redeclared with new only to carry attributes; both accessors forward to base.ID, so
        /// reads through either type agree.
        /// </summary>
        [SyncEntityField]
        [SyncEntityIdentifier]
        [SkipComparison]
        public new int ID
        {
            get => base.ID;
            set => base.ID = value;
        }
    }
}
