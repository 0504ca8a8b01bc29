/*
 * Declares vehicle operations: lookup by int ID or unique ID string, granted and private vehicle
 * lists, and saving, deleting and exporting by company. Type, classification, bareme and fuel
 * reference lists are exposed as read-only properties.
 */
using obsario.Model;
using System.Collections.Generic;

namespace obsario.Manager
{
    public interface IVehicleManager : In2fManager
    {
        VehiculeModel Get(int ID);
        VehiculeModel Get(string uniqueId);
        List<VehiculeModel> GetGrantedVehicles(VehicleQueryOptions options);
        List<VehiculeModel> GetPrivateVehicles();

        List<VehiculeTypeModel> Types { get; }
        List<VehiculeClassificationModel> Classifications { get; }
        List<VehiculeBaremKmModel> Baremes { get; }
        List<VehiculeFuelModel> Fuels { get; }

        void Save(VehiculeModel vehicle);
        void Delete(VehicleIDModel vehicleIDModel);
        System.IO.Stream ExportVehicles(int companyId);
        void SaveVehicleStatusGlobal(List<VehiculeStatusModel> models);
        string GetVehicleType(VehiculeModel vehicle);
        /// <summary>
        /// Takes both the old and new vehicle models, along with display names, culture and company
        /// ID.
        /// </summary>
        void SendVehicleApprovalRequestMail(string vehicleDisplayName, string userDisplayName, string culture, int userCompanyID, VehiculeModel oldVehicle, VehiculeModel newVehicle);
    }
}
