/*
 * Declares vehicle storage over VehiculeModel. Vehicles can be looked up by int ID, by unique
 * string ID, or by immatriculation with a nullable isPro flag, and lists come filtered by options
 * or by company. Reference lists cover types, classifications, Baremes and fuels. The interface
 * also handles saving and deletion, grantings, bulk status saving, and per-user copies and
 * granting cleanup.
 */
namespace obsario.Provider
{
	using System;
	using System.Collections.Generic;

	using obsario.Model;

	public interface IVehicleProvider
	{
		VehiculeModel GetVehicle(int vehicleID);
		VehiculeModel GetVehicle(string vehicleUniqueID);
		VehiculeModel GetVehicle(string immatriculation, bool? isPro);
		/// <summary>
		/// GetVehicleIdentity takes the same immatriculation and nullable isPro parameters as the
		/// GetVehicle overload above.
		/// </summary>
		VehiculeModel GetVehicleIdentity(string immatriculation, bool? isPro);
		List<VehiculeModel> GetByUniqueIdList(List<string> UniqueIDs);
		List<VehiculeModel> Get(VehicleQueryOptions options);

		/// <summary>
		/// userID defaults to 0 and options to null, so a caller may pass only companyID.
		/// </summary>
		List<VehicleLightModel> GetWithCompanyRestriction(int companyID, int userID = 0, VehicleQueryOptions options = null);

		List<VehiculeTypeModel> GetTypes();
		List<VehiculeClassificationModel> GetClassifications();
		List<VehiculeBaremKmModel> GetBaremes();
		List<VehiculeFuelModel> GetFuels();

		void Save(VehiculeModel vehicle);
		/// <summary>
		/// ensureNotDefault has no default value, so every caller must choose it.
		/// </summary>
		void Delete(int id, bool ensureNotDefault);

		List<GrantingsModel> GetGrantings(int iD, bool includeUsersCount);

		List<VehiculeStatusModel> GetVehicleStatusByUniqueIdList(List<string> vehiculeStatusUniqueIDs);
		void SaveGlobal(List<VehiculeStatusModel> vehiculeStatus);

		bool HasReplacedVehicle(int userID, DateTime expenseDate);
		void CopyPrivateVehicles(UserModel user, int destinationCompanyID);
		List<string> GetVehicleApprovalRequestMailRecipients(int userCompanyID);
		void DeleteVehiculesProGrantings(UserModel user);
}
}
