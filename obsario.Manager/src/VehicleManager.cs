/*
 * Manages vehicles for the connected user's company: it reads and caches lookup lists, lists and
 * sorts vehicles, saves and deletes them inside sync transactions, and exports them as CSV. Saving
 * a personal vehicle may reset its accounting validation, may set it as the user's default
 * vehicle, and may send an approval request mail. That mail carries translated field-by-field
 * differences built by comparing the stored vehicle, read before the save, with the incoming one.
 * The lookup properties share one cache through fixed keys, while the export and the comparison
 * query the provider directly.
 */
using MediatR;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using obsario.common;
using obsario.common.CsvHelper;
using obsario.Attributes;
using obsario.Model;
using obsario.Provider;
using obsario.Services;
using Newtonsoft.Json;

namespace obsario.Manager
{
    public class VehicleManager : BaseManager, IVehicleManager
    {
        private readonly IVehicleProvider vehicleProvider;
        /// <summary>
        /// Supplies the company, user ID, permissions, culture and user parameters that most
        /// methods here read.
        /// </summary>
        private readonly ConnectedUser connectedUser;
        private readonly ISyncManager syncManager;
        private readonly IAppManager appManager;
        private readonly ICacheProvider cacheProvider;
        private readonly In2fContext context;
        private readonly ITranslationProvider tradProvider;
        private readonly IUserProvider userProvider;
        private readonly ICompanyProvider companyProvider;
        private readonly IMailService mailService;

        public VehicleManager(IVehicleProvider vehicleProvider, ConnectedUser connectedUser, ISyncManager syncManager, IAppManager appManager, ICacheProvider cacheProvider, In2fContext context, ITranslationProvider tradProvider, IUserProvider userProvider, ICompanyProvider companyProvider, IMailService mailService)
        {
            this.vehicleProvider = vehicleProvider;
            this.connectedUser = connectedUser;
            this.syncManager = syncManager;
            this.appManager = appManager;
            this.cacheProvider = cacheProvider;
            this.context = context;
            this.tradProvider = tradProvider;
            this.userProvider = userProvider;
            this.companyProvider = companyProvider;
            this.mailService = mailService;
        }

        public List<VehiculeBaremKmModel> Baremes
        {
            get
            {
                // Cache-aside read: a null result from the cache triggers a provider load, and the
                // loaded list is stored under the same key. Later calls then reuse it, including
                // when the provider returned an empty list.
                var result = cacheProvider.Get<List<VehiculeBaremKmModel>>(CacheKeys.BAREME_KEY);
                if (result == null)
                {
                    result = vehicleProvider.GetBaremes();
                    cacheProvider.Set(CacheKeys.BAREME_KEY, result);
                }
                return result;
            }
        }

        public List<VehiculeClassificationModel> Classifications
        {
            get
            {
                // Same cache-aside pattern as Baremes, under its own key.
                var result = cacheProvider.Get<List<VehiculeClassificationModel>>(CacheKeys.CLASSIFICATIONS_KEY);
                if (result == null)
                {
                    result = vehicleProvider.GetClassifications();
                    cacheProvider.Set(CacheKeys.CLASSIFICATIONS_KEY, result);
                }
                return result;
            }
        }

        public List<VehiculeFuelModel> Fuels
        {
            get
            {
                // Same cache-aside pattern as Baremes, under its own key.
                var result = cacheProvider.Get<List<VehiculeFuelModel>>(CacheKeys.FUELS_KEY);
                if (result == null)
                {
                    result = vehicleProvider.GetFuels();
                    cacheProvider.Set(CacheKeys.FUELS_KEY, result);
                }
                return result;
            }
        }

        public List<VehiculeTypeModel> Types
        {
            get
            {
                // Same cache-aside pattern as Baremes, under its own key.
                var result = cacheProvider.Get<List<VehiculeTypeModel>>(CacheKeys.TYPES_KEY);
                if (result == null)
                {
                    result = vehicleProvider.GetTypes();
                    cacheProvider.Set(CacheKeys.TYPES_KEY, result);
                }
                return result;
            }
        }

        public VehiculeModel Get(int ID)
        {
            return vehicleProvider.GetVehicle(ID);
        }

        public VehiculeModel Get(string uniqueId)
            {
                return vehicleProvider.GetVehicle(uniqueId);
            }

        public List<VehiculeModel> GetPrivateVehicles()
        {
            // A null company ID becomes 0 through GetValueOrDefault, so the provider is then
            // queried with company 0.
            var vehicles = vehicleProvider.Get(new VehicleQueryOptions() { CompanyID = connectedUser.CompanyID.GetValueOrDefault(), OnlyPrivate = true });
            // Personal vehicles come first because descending order on a bool puts true before
            // false. The rest sort by brand, model and registration, upper-cased for a
            // case-insensitive order, and a null value sorts before any text.
            return vehicles.OrderByDescending(v => v.IsVehiculePerso).ThenBy(v => v.Marque?.ToUpper()).ThenBy(v => v.Modele?.ToUpper()).ThenBy(v => v.Immatriculation?.ToUpper()).ToList();
        }

        public List<VehiculeModel> GetGrantedVehicles(VehicleQueryOptions options)
        {
            var vehicles = vehicleProvider.Get(options);
            // Same ordering as GetPrivateVehicles, applied to whatever the caller's options
            // select.
            return vehicles.OrderByDescending(v => v.IsVehiculePerso).ThenBy(v => v.Marque?.ToUpper()).ThenBy(v => v.Modele?.ToUpper()).ThenBy(v => v.Immatriculation?.ToUpper()).ToList();
        }

        [ErrorContextResolver]
        public void Save(VehiculeModel vehicle)
        {
            // The stored state is read before the transaction so it can later be compared with the
            // incoming vehicle for the approval mail. It is null-tolerant downstream, which covers
            // a new vehicle.
            var oldVehicle = vehicleProvider.GetVehicle(vehicle.ID);
            var canModifyVehicle = connectedUser.Can("CanDefineSettings", "MANAGE_AXE__VEHICLE");
            using (var trans = syncManager.CreateTransaction(vehicle))
            {
                // For a personal vehicle, Grantings must hold at least one entry, because entry 0
                // is compared with the connected user as the owner. The && chain only indexes it
                // once IsVehiculePerso is true.
                if (vehicle.IsVehiculePerso && connectedUser.ID == vehicle.Grantings[0].EntityID && connectedUser.PersonnalCarHaveToBeapproved && !canModifyVehicle)
                {
                    // A user without settings rights who edits their own personal car loses
                    // accounting validation when the company requires approval. This happens
                    // before Save so that the unvalidated flag is persisted.
                    vehicle.IsValidatedAccounting = false;
                }

                vehicleProvider.Save(vehicle);
                // The vehicle's UniqueID becomes the default only when the owner has no default
                // yet. Both the in-memory user parameter and the stored user record are updated
                // inside the same transaction.
                if (vehicle.IsVehiculePerso && vehicle.Grantings[0].EntityID == connectedUser.ID && String.IsNullOrEmpty(connectedUser.GetParameter(UserParameters.DefaultVehicleID)))
                {
                    connectedUser.SetParameter(UserParameters.DefaultVehicleID, vehicle.UniqueID);
                    userProvider.SetDefaultVehicle(connectedUser.ID, vehicle.UniqueID);
                }
                trans.Commit();
            }

            bool personalRegistrationDocumentRequired = false;
            if (vehicle.IsVehiculePerso)
            {
                // The registration-document requirement is looked up only for personal vehicles. A
                // missing settings record counts as not required.
                personalRegistrationDocumentRequired = companyProvider.GetVehicleSettings(vehicle.CompanyID, "Personal")?.IsRegistrationDocumentRequired ?? false;
            }
            bool registrationDocumentPresent = vehicle.VehiculeDocuments?.Any(s => s.Type == "VehicleRegistrationDocument") ?? false;
            if (context.IsWeb && vehicle.IsVehiculePerso && connectedUser.ID == vehicle.Grantings[0].EntityID)
            {
                // A mail is considered only when approval is required and either no document is
                // required or a registration document is present. Example: approval required,
                // document required, none attached gives true && (false || (true & true & false)),
                // which is false, so no mail is sent. The single & operators evaluate all operands
                // but yield the same result as &&.
                if (connectedUser.PersonnalCarHaveToBeapproved && !personalRegistrationDocumentRequired || ((connectedUser.PersonnalCarHaveToBeapproved & personalRegistrationDocumentRequired) & registrationDocumentPresent))
                {
                    // Users who may modify vehicles, and vehicles that are already validated,
                    // never trigger the request.
                    if (!canModifyVehicle && !vehicle.IsValidatedAccounting)
                    {
                        // CompanyID.Value requires the connected user to have a company here.
                        SendVehicleApprovalRequestMail(vehicle.DisplayName(), connectedUser.DisplayName(), connectedUser.Culture, connectedUser.CompanyID.Value, oldVehicle, vehicle);
                    }
                }
            }

        }

        [ErrorContextResolver]
        public void Delete(VehicleIDModel vehicleIDModel)
        {
            using (var trans = syncManager.CreateTransaction(vehicleIDModel))
            {
                // Deletion and its sync tracking share one transaction, so a failure before Commit
                // leaves both undone.
                vehicleProvider.Delete(vehicleIDModel.ID, true);
                trans.Commit();
            }
        }

        /// <summary>
        /// Builds a semicolon-separated UTF-8 CSV in memory with a 13-column translated header,
        /// followed by one 13-cell row per company vehicle in the same column order. The caller
        /// receives and owns the stream.
        /// </summary>
        public Stream ExportVehicles(int companyId)
        {
            var stream = new MemoryStream();
            var export = new CsvFileWriter(stream, ';', Encoding.UTF8);
            // Uses the connected user's company and includes company vehicles as well as personal
            // ones.
            var vehicles = vehicleProvider.Get(new VehicleQueryOptions() { CompanyID = connectedUser.CompanyID.GetValueOrDefault(), OnlyPrivate = false });
            // The four lookups are read straight from the provider rather than through the cached
            // properties.
            var types = vehicleProvider.GetTypes();
            var baremes = vehicleProvider.GetBaremes();
            var fuels = vehicleProvider.GetFuels();
            var classifications = vehicleProvider.GetClassifications();
            var header = new CsvRow()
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
            export.WriteRow(header);
            foreach (var vehicle in vehicles)
            {
                // Grantings for restricted vehicles are reloaded before use, so the names listed
                // come from that fresh query.
                if (vehicle.RestreintGrantings)
                {
                    vehicle.Grantings = vehicleProvider.GetGrantings(vehicle.ID, false);
                }
                // Several grantee names are joined with newlines inside one cell. Example:
                // grantees "A" and "B" give "A\nB".
                string userName = vehicle.RestreintGrantings && vehicle.Grantings != null ? String.Join("\n", vehicle.Grantings.Select(g => g.Name)) : String.Empty;
                // A lookup with no matching ID yields a null TradCode, and the cell is then left
                // empty instead of translated.
                var type = types.FirstOrDefault(v => v.ID == vehicle.VehiculeTypeID)?.TradCode;
                var fuel = fuels.FirstOrDefault(v => v.ID == vehicle.VehiculeFuelID)?.TradCode;
                var classification = classifications.FirstOrDefault(v => v.ID == vehicle.VehiculeClassificationID)?.TradCode;
                CsvRow rowData = new CsvRow() {
                    vehicle.IsVehiculePerso ? appManager.Translate("VEHICLE_TYPE_PERSONAL") : appManager.Translate("VEHICLE_TYPE_COMPANY"),
                    vehicle.Marque,
                    vehicle.Modele,
                    !String.IsNullOrEmpty(type) ? appManager.Translate(type) : String.Empty,
                    !String.IsNullOrEmpty(fuel) ? appManager.Translate(fuel) : String.Empty,
                    vehicle.Immatriculation,
                    vehicle.NbChevaux.GetValueOrDefault().ToString(),
                    !String.IsNullOrEmpty(classification) ? appManager.Translate(classification) : String.Empty,
                    vehicle.IsVehiculePerso ? vehicle.Grantings?.FirstOrDefault()?.Name ?? String.Empty : String.Empty,
                    vehicle.IsValidatedAccounting ? appManager.Translate("YES") : appManager.Translate("NO"),
                    vehicle.TypeRemboursement == "FIXE" ? appManager.Translate("VEHICLE_BAREM_FIX") : vehicle.VehiculeBaremKmID.HasValue ? baremes.FirstOrDefault(v => v.ID == vehicle.VehiculeBaremKmID)?.Name : String.Empty,
                    vehicle.TypeRemboursement == "FIXE" ? vehicle.IndemniteKm.GetValueOrDefault().ToString() : String.Empty,
                    !vehicle.IsVehiculePerso ? (vehicle.RestreintGrantings ? userName : appManager.Translate("VEHICLE_USABLE_BY_MANY")) : String.Empty
                };
                export.WriteRow(rowData);
            }
            // Flushing pushes the buffered CSV text into the MemoryStream before it is handed
            // back.
            export.Flush();
            return stream;
        }

        [ErrorContextResolver]
        public void SaveVehicleStatusGlobal(List<VehiculeStatusModel> vehiculeStatus)
        {
            // The whole status list is saved under one transaction, so it commits or fails as a
            // unit.
            using(var trans = syncManager.CreateTransaction(vehiculeStatus)) {
                vehicleProvider.SaveGlobal(vehiculeStatus);
                trans.Commit();
            }
        }

        public void SendVehicleApprovalRequestMail(string vehicleDisplayName, string userDisplayName, string culture, int userCompanyID, VehiculeModel oldVehicle, VehiculeModel newVehicle)
        {
            // With no recipients configured for the company, nothing else is computed or sent.
            var recipients = vehicleProvider.GetVehicleApprovalRequestMailRecipients(userCompanyID);
            if (recipients.Any())
            {
                CompanyModel company = companyProvider.Get(userCompanyID, null);
                // ToArray runs the lazy comparison once, so the Any check and the mail use the
                // same differences and the provider lookups are not repeated.
                var diff = compareVehicles(oldVehicle, newVehicle, company.DeviseID, culture).ToArray();
                bool isVehicleNew = oldVehicle == null;
                bool diffExists = diff.Any();
                bool isValidatedAdmin = newVehicle.IsValidatedAccounting;
                // A new vehicle (null old state) always mails, even though its diff is empty. An
                // existing vehicle mails only when something changed and it is not validated.
                if (isVehicleNew || (diffExists && !isValidatedAdmin))
                {
                    mailService.SendNonApprovedVehicle(recipients, userDisplayName, vehicleDisplayName, company.Name, culture, userCompanyID, newVehicle.ID, diff);
                }
            }
        }

        /// <summary>
        /// Treats null lists as empty and compares the two lists as sets of document IDs, ignoring
        /// order. Example: {1,2} against {2,1} gives false, {1,2} against {1,3} gives true, and
        /// {1,1} against {1,2} gives true because ID 2 is missing from the old list.
        /// </summary>
        private bool documentHasChanged(List<VehiculeDocumentModel> old, List<VehiculeDocumentModel> @new)
        {
            if(old == null) {
                old = new List<VehiculeDocumentModel>();
            }
            if(@new == null) {
                @new = new List<VehiculeDocumentModel>();
            }
            // A count difference is reported at once. The two ID checks then catch same-sized
            // lists with different IDs.
            if(old.Count != @new.Count) {
                return true;
            }
            if(old.Any(doc => !@new.Any(d => d.ID == doc.ID))) {
                return true;
            }
            if (@new.Any(doc => !old.Any(d => d.ID == doc.ID))) {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Flags are checked in a fixed precedence of loan, then rental, then personal, then
        /// company. A null loan or rental flag counts as false.
        /// </summary>
        public string GetVehicleType(VehiculeModel vehicle)
        {
            if (vehicle.IsVehiculeLoan.GetValueOrDefault())
            {
                return "Loan";
            }
            if (vehicle.IsVehiculeRental.GetValueOrDefault())
            {
                return "Rental";
            }
            if (vehicle.IsVehiculePerso)
            {
                return "Personal";
            }
            return "Company";
        }

        /// <summary>
        /// Lazily yields one (translated label, old value, new value) tuple per changed attribute,
        /// in a fixed order, with texts translated into the given culture. It yields nothing when
        /// either vehicle is null.
        /// </summary>
        private IEnumerable<(string VehicleAttribute, string OldValue, string NewValue)> compareVehicles(VehiculeModel old, VehiculeModel @new, long companyDeviseID, string culture)
        {
            if (old == null || @new == null)
            {
                yield break;
            }
            // A change in any of the three flags is reported using the derived type from
            // GetVehicleType. Example: when the loan flag stays true and only the personal flag
            // changes, both sides resolve to "Loan" and the old and new texts are identical.
            if (old.IsVehiculeLoan != @new.IsVehiculeLoan ||
                old.IsVehiculeRental != @new.IsVehiculeRental ||
                old.IsVehiculePerso != @new.IsVehiculePerso)
            {
                string vehicleTypeTrad = tradProvider.GetAppTranslation("VEHICLE_TYPE_V2", culture);
                // The derived type is upper-cased to build the translation key, so "Personal"
                // becomes VEHICLE_TYPE_PERSONAL.
                string oldValueTrad = tradProvider.GetAppTranslation("VEHICLE_TYPE_" + GetVehicleType(old).ToUpper(), culture);
                string newValueTrad = tradProvider.GetAppTranslation("VEHICLE_TYPE_" + GetVehicleType(@new).ToUpper(), culture);
                yield return (vehicleTypeTrad, oldValueTrad, newValueTrad);
            }
            if(old.Marque != @new.Marque) {
                string marquetTrad = tradProvider.GetAppTranslation("VEHICLE_BRAND", culture);
                yield return (marquetTrad, old.Marque, @new.Marque);
            }
            if (old.Modele != @new.Modele) {
                string modelTrad = tradProvider.GetAppTranslation("VEHICLE_MODEL", culture);
                yield return (modelTrad, old.Modele, @new.Modele);
            }
            if (old.VehiculeTypeID != @new.VehiculeTypeID) {
                string categoryTrad = tradProvider.GetAppTranslation("VEHICLE_CATEGORY", culture);
                var types = vehicleProvider.GetTypes();
                // First throws InvalidOperationException when either type ID is not in the list,
                // which would abort the enumeration and the caller's mail.
                string oldValueTrad = tradProvider.GetAppTranslation(types.First(t => t.ID == old.VehiculeTypeID).TradCode, culture);
                string newValueTrad = tradProvider.GetAppTranslation(types.First(t => t.ID == @new.VehiculeTypeID).TradCode, culture);
                yield return (categoryTrad, oldValueTrad, newValueTrad);
            }
            if (old.VehiculeFuelID != @new.VehiculeFuelID)
            {
                var fuels = vehicleProvider.GetFuels();
                string fuelTrad = tradProvider.GetAppTranslation("VEHICLE_FUEL", culture);
                // As with types, both fuel IDs must exist in the fuel list, otherwise First
                // throws.
                string oldValueTrad = tradProvider.GetAppTranslation(fuels.First(f => f.ID == old.VehiculeFuelID).TradCode, culture);
                string newValueTrad = tradProvider.GetAppTranslation(fuels.First(f => f.ID == @new.VehiculeFuelID).TradCode, culture);
                yield return (fuelTrad, oldValueTrad, newValueTrad);
            }
            if (old.Immatriculation != @new.Immatriculation) {
                string immatTrad = tradProvider.GetAppTranslation("VEHICLE_IMMAT", culture); 
                yield return (immatTrad, old.Immatriculation, @new.Immatriculation);
            }
            if (old.NbChevaux != @new.NbChevaux) {
                string nbChevauxTrad = tradProvider.GetAppTranslation("VEHICLE_HP", culture);
                // A null horsepower value becomes an empty string through Nullable.ToString.
                yield return (nbChevauxTrad, old.NbChevaux.ToString(), @new.NbChevaux.ToString());
            }
            if (old.VehiculeClassificationID != @new.VehiculeClassificationID)
            {
                var classifications = vehicleProvider.GetClassifications();
                string classificationTrad = tradProvider.GetAppTranslation("VEHICLE_CLASSIFICATION", culture);
                // Both classification IDs must exist in the list, otherwise First throws.
                string oldValueTrad = tradProvider.GetAppTranslation(classifications.First(f => f.ID == old.VehiculeClassificationID).TradCode, culture);
                string newValueTrad = tradProvider.GetAppTranslation(classifications.First(f => f.ID == @new.VehiculeClassificationID).TradCode, culture);
                yield return (classificationTrad, oldValueTrad, newValueTrad);
            }
            // Reimbursement and document changes are compared only when the new vehicle is
            // personal.
            if (@new.IsVehiculePerso) {
                bool isVehicleRemboursementHasChanged = old.TypeRemboursement != @new.TypeRemboursement;
                if (isVehicleRemboursementHasChanged) {
                    string nbChevauxTrad = tradProvider.GetAppTranslation("VEHICLE_REIMBURSMENT_BAREM", culture);
                    string fixTrad = tradProvider.GetAppTranslation("VEHICLE_BAREM_FIX", culture);
                    string variableTrad = tradProvider.GetAppTranslation("VEHICLE_BAREM_VARIABLE", culture);
                    // Any value other than "FIXE", including null, is shown as the variable-scale
                    // label.
                    string oldValueTrad = old.TypeRemboursement == "FIXE" ? fixTrad : variableTrad;
                    string newValueTrad = @new.TypeRemboursement == "FIXE" ? fixTrad : variableTrad;
                    yield return (nbChevauxTrad, oldValueTrad, newValueTrad);
                }

                if (@new.TypeRemboursement == "FIXE")
                {
                    // The allowance line is emitted when the vehicle switches to fixed-rate or
                    // when the fixed amount itself changes.
                    if (isVehicleRemboursementHasChanged || old.IndemniteKm != @new.IndemniteKm)
                    {
                        long? deviseID = @new.IsVehiculePerso ? @new.IndemniteDeviseID : companyDeviseID;
                        // The currency must exist in appManager.Devises, otherwise First throws.
                        var devises = appManager.Devises.First(d => d.ID == deviseID);
                        var emp = @new.IsVehiculePerso ? @new.Grantings?.FirstOrDefault()?.EntityID : default(int?);
                        var user = emp.HasValue ? userProvider.GetUser(emp.Value, true) : null;
                        // The unit is kilometres unless an owner is found whose preference is not
                        // kilometres. A missing owner also falls back to kilometres.
                        var isKilometer = user == null || user.DistanceMeasureIsKm;
                        var indemniteKmLabel = tradProvider.GetAppTranslation("VEHICLE_ALLOWANCE", culture);
                        string distanceUnit = isKilometer ? "km" : "miles";
                        // The translated label holds a {{distance}} placeholder that is replaced
                        // with the chosen unit.
                        indemniteKmLabel = indemniteKmLabel.Replace("{{distance}}", distanceUnit);
                        string unitCurrency = devises != null? $"{devises.Sigle} / {distanceUnit}" : String.Empty;
                        // N6 prints six decimals using the current thread culture, not the culture
                        // argument. Example: an amount of 0.3 in kilometres gives "0.300000
                        // {Sigle} / km", and a null amount gives only the unit text after a
                        // leading space.
                        string oldValueTrad = $"{old.IndemniteKm:N6} {unitCurrency}";
                        string newValueTrad = $"{@new.IndemniteKm:N6} {unitCurrency}";
                        yield return (indemniteKmLabel, oldValueTrad, newValueTrad);
                    }
                }
                else
                {
                    // The scale line is emitted when the vehicle switches to a scale or when the
                    // scale ID changes.
                    if (isVehicleRemboursementHasChanged || old.VehiculeBaremKmID != @new.VehiculeBaremKmID)
                    {
                        var baremes = vehicleProvider.GetBaremes();
                        string baremeLabel = tradProvider.GetAppTranslation("VEHICLE_ALLOWANCE_BAREM", culture);
                        var oldValueTrad = baremes.FirstOrDefault(b => b.ID == old.VehiculeBaremKmID);
                        // An old scale missing from the list shows as empty, but the new scale ID
                        // must match a scale, otherwise First throws.
                        var newValueTrad = baremes.First(b => b.ID == @new.VehiculeBaremKmID);
                        yield return (baremeLabel, oldValueTrad?.Name ?? string.Empty, newValueTrad.Name);
                    }
                }

                // Document changes yield only generic translated texts, not the individual
                // documents that changed.
                if (documentHasChanged(old.VehiculeDocuments, @new.VehiculeDocuments))
                {
                    string documentLabel = tradProvider.GetAppTranslation("VEHICLE_DOCUMENTS", culture);
                    string oldValueTrad = tradProvider.GetAppTranslation("DOCUMENTS", culture);
                    string newValueTrad = tradProvider.GetAppTranslation("VEHICLE_AT_LEAST_ONE_DOCUMENT_HAS_BEEN_CHANGED", culture);
                    yield return (documentLabel, oldValueTrad, newValueTrad);
                }
            }
        }
    }
}
