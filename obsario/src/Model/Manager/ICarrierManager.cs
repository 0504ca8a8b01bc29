/*
 * Retrieves a shipment's tracking result from its tracking number and shipping method.
 */
using obsario.Model.Models.AccountingAllocationRule;
using obsario.Model.Models.Carriers;
using obsario.Model.Models.CategoryAxeValueLimits;
using System.Threading.Tasks;

namespace obsario.Model.Manager
{
    public interface ICarrierManager
    {
        Task<TrackingResult> GetTrackingAsync(string trackingNumber, string shippingMethod);
    }
}
