/*
 * Reads, sorts, saves, deletes and exports vehicles for the connected user and company through a
 * vehicle provider. Reference lists (barems, classifications, fuels, types) are cached in static
 * fields shared by all instances after their first load. Each write runs inside a sync transaction
 * that is committed only after the provider call returns. Saving a personal vehicle owned by the
 * connected user can clear its accounting validation and can make it the user's default vehicle.
 * ExportVehicles builds a semicolon-separated UTF-8 CSV in memory from the vehicles and reference
 * lists.
 */
using ZendaNoFramework;
using obsario.Attributes;
using obsario.common.CsvHelper;
using obsario.Model;
using obsario.Provider;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace obsario.Manager
{
    public class VehicleManager : BaseManager, IVehicleManager
    {
        [InjectField]
        private IVehicleProvider vehicleProvider;

        [InjectField]
        private ConnectedUser connectedUser;

        [InjectField]
        private ISyncManager syncManager;

        [InjectField]
        private IAppManager appManager;

        /// <summary>
        /// This field is static, so the first instance to read Baremes loads the list, and every
        /// instance after that gets the same list for the life of the process. Classifications,
        /// Fuels and Types below follow the same pattern. Once a list is loaded, later changes in
        /// the provider's data are not seen.
        /// </summary>
        private static List<VehiculeBaremKmModel> _Baremes;
        public List<VehiculeBaremKmModel> Baremes
        {
            get
            {
                if (null == _Baremes)
                {
                    _Baremes = this.vehicleProvider.GetBaremes();
                }

                return _Baremes;
            }
        }

        private static List<VehiculeClassificationModel> _Classifications;
        public List<VehiculeClassificationModel> Classifications
        {
            get
            {
                if (null == _Classifications)
                {
                    _Classifications = this.vehicleProvider.GetClassifications();
                }

                return _Classifications;
            }
        }

        private static List<VehiculeFuelModel> _Fuels;
        public List<VehiculeFuelModel> Fuels
        {
            get
            {
                if (null == _Fuels)
                {
                    _Fuels = this.vehicleProvider.GetFuels();
                }

                return _Fuels;
            }
        }

        private static List<VehiculeTypeModel> _Types;
        public List<VehiculeTypeModel> Types
        {
            get
            {
                if (null == _Types)
                {
                    _Types = this.vehicleProvider.GetTypes();
                }

                return _Types;
            }
        }

        /// <summary>
        ///     <see cref="IVehicleManager.Get(int)"/>
        /// </summary>
        public VehiculeModel Get(int ID)
        {
            return this.vehicleProvider.GetVehicle(ID);
        }

        /// <summary>
        ///     <see cref="IVehicleManager.GetPrivateVehicles"/>
        /// </summary>
        public List<VehiculeModel> GetPrivateVehicles()
        {
            // Passes the user's company, or 0 when CompanyID is null, with true and 0 as the other
            // provider arguments. GetGrantedVehicles passes false and the user ID instead.
            List<VehiculeModel> vehicles = this.vehicleProvider.Get(connectedUser.CompanyID.GetValueOrDefault(), true, 0);

            // Personal vehicles come first, then ascending by brand, model and plate, ignoring
            // case. Marque and Modele are null-guarded here, as in GetGrantedVehicles.
            return (from v in vehicles
                    orderby v.IsVehiculePerso descending, v.Marque?.ToUpper(),
                    v.Modele?.ToUpper(),
                    v.Immatriculation?.ToUpper()
                    select v).ToList();
        }

        /// <summary>
        ///     <see cref="IVehicleManager.GetGrantedVehicles(int)"/>
        /// </summary>
        public List<VehiculeModel> GetGrantedVehicles(int companyID)
        {
            // Uses the same ordering as GetPrivateVehicles, applied to what the provider returns
            // for the given company and the connected user's ID.
            List<VehiculeModel> vehicles = this.vehicleProvider.Get(companyID, false, connectedUser.ID);

            return (from v in vehicles
                    orderby v.IsVehiculePerso descending, v.Marque?.ToUpper(),
                    v.Modele?.ToUpper(),
                    v.Immatriculation?.ToUpper()
                    select v).ToList();
        }

        /// <summary>
        ///     <see cref="IVehicleManager.Save(VehiculeModel)"/>
        /// </summary>
        [ErrorContextResolver]
        public void Save(VehiculeModel vehicle)
        {
            using (ISyncTransaction transaction = this.syncManager.CreateTransaction(vehicle))
            {
                // Accounting validation is cleared only when all of these hold: the vehicle is
                // personal, its first granting names the connected user, the user's personal cars
                // must be approved, and the user cannot define settings. Grantings[0] requires a
                // personal vehicle to have at least one granting.
                if (vehicle.IsVehiculePerso)
                {
                    if (connectedUser.ID == vehicle.Grantings[0].EntityID && connectedUser.PersonnalCarHaveToBeapproved == true
                        && !connectedUser.UserRole.CanDefineSettings)
                    {
                        vehicle.IsValidatedAccounting = false;
                    }
                }

                this.vehicleProvider.Save(vehicle);

                // Runs after the provider save, so it uses the vehicle's UniqueID as it stands
                // after saving. A user with no default vehicle gets this one, stored both in the
                // session parameters and through the user provider, before the commit.
                if (vehicle.IsVehiculePerso && vehicle.Grantings[0].EntityID == connectedUser.ID && string.IsNullOrEmpty(connectedUser.GetParameter(UserParameters.DefaultVehicleID)))
                {
                    connectedUser.SetParameter(UserParameters.DefaultVehicleID, vehicle.UniqueID);
                    this.DC.Resolve<IUserProvider>().SetDefaultVehicle(connectedUser.ID, vehicle.UniqueID);
                }

                transaction.Commit();
            }
        }

        /// <summary>
        ///     <see cref="IVehicleManager.Delete(VehicleIDModel)"/>
        /// </summary>
        [ErrorContextResolver]
        public void Delete(VehicleIDModel vehicleIDModel)
        {
            using (ISyncTransaction transaction = this.syncManager.CreateTransaction(vehicleIDModel))
            {
                // Deletes by ID only, while the whole ID model is passed to the transaction.
                this.vehicleProvider.Delete(vehicleIDModel.ID);
                transaction.Commit();
            }
        }

        /// <summary>
        ///     <see cref="IVehicleManager.ExportVehicles(int)"/>
        /// </summary>
        public Stream ExportVehicles(int companyId)
        {
            // The filled stream is returned to the caller, who owns it. Reference lists are read
            // fresh from the provider here rather than through the cached properties.
            MemoryStream csvStream = new MemoryStream();
            CsvFileWriter writer = new CsvFileWriter(csvStream, ';', Encoding.UTF8);

            List<VehiculeModel> vehicles = this.vehicleProvider.Get(companyId, false, 0);
            List<VehiculeTypeModel> types = this.vehicleProvider.GetTypes();
            List<VehiculeBaremKmModel> baremes = this.vehicleProvider.GetBaremes();
            List<VehiculeFuelModel> fuels = this.vehicleProvider.GetFuels();
            List<VehiculeClassificationModel> classifications = this.vehicleProvider.GetClassifications();

            // The header has 13 columns in the same order as each data row below. The personal and
            // company columns are prefixed with their vehicle kind.
            CsvRow row = new CsvRow
            {
                appManager.Translate("VEHICLE_TYPE_V2"),
                appManager.Translate("VEHICLE_BRAND"),
                appManager.Translate("VEHICLE_MODEL"),
                appManager.Translate("VEHICLE_CATEGORY"),
                appManager.Translate("VEHICLE_FUEL"),
                appManager.Translate("VEHICLE_IMMAT"),
                appManager.Translate("VEHICLE_HP"),
                appManager.Translate("VEHICLE_CLASSIFICATION"),
                appManager.Translate("VEHICLE_TYPE_PERSONAL") + " / " + appManager.Translate("VEHICLE_OWNER"),
                appManager.Translate("VEHICLE_TYPE_PERSONAL") + " / " + appManager.Translate("VEHICLE_VALIDATED_FOR_ADMIN"),
                appManager.Translate("VEHICLE_TYPE_PERSONAL") + " / " + appManager.Translate("VEHICLE_REIMBURSMENT_BAREM"),
                appManager.Translate("VEHICLE_TYPE_PERSONAL") + " / " + appManager.Translate("AMOUNT"),
                appManager.Translate("VEHICLE_TYPE_COMPANY") + " / " + appManager.Translate("VEHICLE_USABLE_BY")
            };

            writer.WriteRow(row);

            foreach (VehiculeModel vehicle in vehicles)
            {
                // Restricted vehicles have their grantings loaded, and the granting names, joined
                // by newlines, fill the last column for company vehicles. Unrestricted company
                // vehicles show the translated usable-by-many label instead.
                if (vehicle.RestreintGrantings == true)
                {
                    vehicle.Grantings = this.vehicleProvider.GetGrantings(vehicle.ID);
                }

                string grantings = vehicle.RestreintGrantings == true && vehicle.Grantings != null ? string.Join("\n", vehicle.Grantings.Select(g => g.Name)) : string.Empty;
                // A lookup that finds no matching ID gives a null translation code, and that
                // column is then written empty instead of translated.
                string typeTradCode = types.FirstOrDefault(v => v.ID == vehicle.VehiculeTypeID)?.TradCode;
                string fuelTradCode = fuels.FirstOrDefault(v => v.ID == vehicle.VehiculeFuelID)?.TradCode;
                string classificationTradCode = classifications.FirstOrDefault(v => v.ID == vehicle.VehiculeClassificationID)?.TradCode;

                // With TypeRemboursement "FIXE", the barem column shows the fixed label and the
                // amount column shows IndemniteKm (0 when null). Otherwise the barem column shows
                // the barem name when VehiculeBaremKmID is set, and the amount stays empty. A null
                // NbChevaux is written as 0.
                row = new CsvRow
                {
                    vehicle.IsVehiculePerso ? appManager.Translate("VEHICLE_TYPE_PERSONAL") : appManager.Translate("VEHICLE_TYPE_COMPANY"),
                    vehicle.Marque,
                    vehicle.Modele,
                    !string.IsNullOrEmpty(typeTradCode) ? appManager.Translate(typeTradCode) : string.Empty,
                    !string.IsNullOrEmpty(fuelTradCode) ? appManager.Translate(fuelTradCode) : string.Empty,
                    vehicle.Immatriculation,
                    vehicle.NbChevaux.GetValueOrDefault().ToString(),
                    !string.IsNullOrEmpty(classificationTradCode) ? appManager.Translate(classificationTradCode) : string.Empty,
                    vehicle.IsVehiculePerso ? vehicle.Grantings?.FirstOrDefault()?.Name ?? string.Empty : string.Empty,
                    vehicle.IsValidatedAccounting ? appManager.Translate("YES") : appManager.Translate("NO"),
                    vehicle.TypeRemboursement == "FIXE" ? appManager.Translate("VEHICLE_BAREM_FIX") : vehicle.VehiculeBaremKmID.HasValue ? baremes.FirstOrDefault(v => v.ID == vehicle.VehiculeBaremKmID)?.Name : string.Empty,
                    vehicle.TypeRemboursement == "FIXE" ? vehicle.IndemniteKm.GetValueOrDefault().ToString() : string.Empty,
                    !vehicle.IsVehiculePerso ? ((vehicle.RestreintGrantings == true) ? grantings : appManager.Translate("VEHICLE_USABLE_BY_MANY")) : string.Empty
                };

                writer.WriteRow(row);
            }

            // Flush pushes the buffered rows into the memory stream before it is handed back.
            writer.Flush();

            return csvStream;
        }

        [ErrorContextResolver]
        public void SaveGlobal(List<VehiculeModel> vehicles)
        {
            using (ISyncTransaction transaction = this.syncManager.CreateTransaction(vehicles))
            {
                // Applies the same approval rule as Save to each vehicle before the batch save.
                // Because of the && order, Grantings[0] is read only for personal vehicles.
                foreach (VehiculeModel vehicle in vehicles.Where(v => v.IsVehiculePerso &&
                                                            connectedUser.ID == v.Grantings[0].EntityID &&
                                                            connectedUser.PersonnalCarHaveToBeapproved == true &&
                                                            !connectedUser.UserRole.CanDefineSettings))
                {
                    vehicle.IsValidatedAccounting = false;
                }

                this.vehicleProvider.SaveGlobal(vehicles);

                // The filter is lazy and re-reads the default-vehicle parameter for each vehicle.
                // Once one vehicle has been set as default, later ones no longer match, provided
                // GetParameter returns the stored value.
                foreach (VehiculeModel vehicle in vehicles.Where(v => v.IsVehiculePerso && v.Grantings[0].EntityID == connectedUser.ID && string.IsNullOrEmpty(connectedUser.GetParameter(UserParameters.DefaultVehicleID))))
                {
                    connectedUser.SetParameter(UserParameters.DefaultVehicleID, vehicle.UniqueID);
                    this.DC.Resolve<IUserProvider>().SetDefaultVehicle(connectedUser.ID, vehicle.UniqueID);
                }

                transaction.Commit();
            }
        }

        [ErrorContextResolver]
        public void SaveVehicleStatusGlobal(List<VehiculeStatusModel> vehiculeStatus)
        {
            using (ISyncTransaction transaction = this.syncManager.CreateTransaction(vehiculeStatus))
            {
                // Statuses are saved in one provider call inside the transaction, with no rule
                // applied first.
                this.vehicleProvider.SaveGlobal(vehiculeStatus);

                transaction.Commit();
            }
        }
    }
}
