/*
 * Declares the user data contract: reading users as a full UserModel or a lighter UserLightModel
 * by ID, mail, login, unique ID or employee number, then saving, deleting and restoring them. It
 * also covers per-user settings such as avatar, addresses, favorite trips, devices, default
 * vehicle and payment method. Further members handle manager and admin checks, days off and public
 * holidays, and scheduled company and profile changes. Exports and list queries go through
 * UserQueryOptions. Most members are synchronous; only Save(UserModel), UnpairDeviceAsync and
 * UpdateUser return a Task.
 */
using obsario.Model;

namespace obsario.Provider
{
	using System;
	using System.Collections.Generic;
	using System.Threading.Tasks;

	public interface IUserProvider
	{
		/// <summary>
		/// Both GetUser overloads take allowDeleted, which defaults to false.
		/// </summary>
		UserModel GetUser(int userID, bool allowDeleted = false);
		UserModel GetUser(string mail, bool allowDeleted = false);
		UserLightModel GetUserLight(int id);
		List<UserLightModel> GetUserLights(List<int> ids);
		UserModel GetUserByMail(string mail);
		List<AxePreFillModel> GetUserAxePrefill(int userID);
		UserModel GetUserForValidation(string mail);
		UserModel GetUserByUniqueID(string uniqueID);
		bool IsMailUnique(int accountID, int id, string mail);
		Task Save(UserModel value);
		UserModel Delete(int id);

		void SetUserAvatar(int userID, string documentID);
		/// <summary>
		/// SetHomeAddress and SetWorkAddress take no user ID, so no parameter here chooses the
		/// target user.
		/// </summary>
		void SetHomeAddress(string address, decimal lat, decimal lng, string placeId);
		void SetWorkAddress(string address, decimal lat, decimal lng, string placeId);

		/// <summary>
		/// Like the address setters, the favorite trip and device members take no user ID.
		/// </summary>
		List<FavTripModel> GetFavoritesTrips();
		FavTripModel GetFavoriteTrip(int id);
		void Save(FavTripModel value);
		void DeleteFavTrip(int id);

		List<MobileDeviceModel> GetDevices();
		void ActivateDevice(int id);
		void DeactivateDevice(int id);
		Task UnpairDeviceAsync(int id);

		bool IsSubscriptionActive(int accountID, DateTime date);
		void SetDefaultVehicle(int userID, string vehicleUniqueID);

		UserModel GetMainAccountantOfAccount(int accountID);
		void SetDefaultPaymentMethod(int userID, string pmUid);
		/// <summary>
		/// maxStatus defaults to StatusCode.InProgress when omitted.
		/// </summary>
		bool GotUnsubmitteddReport(int userID, List<int> reportTypeIDs, StatusCode maxStatus = StatusCode.InProgress);
		/// <summary>
		/// includeReportsToBeApproved and oldManagerID are nullable with no defaults, so callers
		/// must pass null explicitly when they have no value.
		/// </summary>
		void ChangeManager(List<int> usersID, int managerID, bool? includeReportsToBeApproved, int? oldManagerID);
		int CountReportsToBeApproved(int managerID);
		bool IsLastAdmin(int userID);

		List<UserDayOffModel> GetDaysOff(int userId, DateTime? startDate, DateTime? endDate);
		List<UserDayOffModel> GetPublicHolidays(int countryID, DateTime? startDate = null, DateTime? endDate = null);
		bool IsDayOff(int userId, DateTime date);
		UserModel GetUserByLogin(string loginOrMail, string idp = "");
		bool IsDirectManager(int id);
		bool CanManageAllCompanies(RoleModel role, int accountID);
		List<UserExportImportModel> GetExportUsersImportModel();
		ExportDataModel GetExportUsers();
		void UpdateUserAuxiliaryAccounting(int reportID);
		void UpdateUserAuxiliaryAccounting(UserModel user);

		void Save(UserCompanyChangeModel userCompanyChange);
		UserCompanyChangeModel GetScheduledCompanyChange(int userID);
		List<UserCompanyChangeModel> GetScheduledCompanyChanges(List<int> usersID);
		void Save(UserProfileChangeModel profileChange);
		UserProfileChangeModel GetScheduledProfileChange(int userID);
		List<int> GetMemberships(int userId);

		/// <summary>
		/// These two take no user filter, unlike GetScheduledCompanyChange and
		/// GetScheduledCompanyChanges, which take user IDs.
		/// </summary>
		List<UserCompanyChangeModel> GetScheduledCompanyChangesToProcess();
		List<UserProfileChangeModel> GetScheduledProfileChangesToProcess();

		AdvancePaymentInfoModel UpdateAdvanceInfo();
		Task UpdateUser(string user, string messageCulture);
		List<UserLightModel> GetAffectedUsers(int connectedManagerID, string screen);

		List<UserModel> GetUsers(List<int> usersIds);
		List<RoleModel> GetAdminsRoles(int accountID);
		void DeletePairingToken(int userID);
		void AddPairingToken(int userID, string pairingCode);
		/// <summary>
		/// GetManagerID takes an int named uniqueID, while GetUserByUniqueID takes a string.
		/// </summary>
		int? GetManagerID(int uniqueID);
		/// <summary>
		/// GetUsersList and GetUsersCount take the same accountID and UserQueryOptions parameters.
		/// </summary>
		List<UserModel> GetUsersList(int accountID, UserQueryOptions options);
		int GetUsersCount(int accountID, UserQueryOptions options);

		UserModel GetUserByEmployeeNumber(string employeeNumber);
		List<int> GetDisputeResolverIDs(int accountID);

		List<UserLightModel> GetUsersForList(int accountId, UserQueryOptions options);
		/// <summary>
		/// Restore takes a long userID, unlike the int user IDs used everywhere else in this
		/// interface.
		/// </summary>
		void Restore(long userID, string newMail);
		List<string> GetExistingDomains(int accountID);

		/// <summary>
		/// GetKnownUsers is overloaded on either UserQueryOptions or a list of recipient strings.
		/// </summary>
		List<UserModel> GetKnownUsers(int accountID, UserQueryOptions options);
		List<UserModel> GetKnownUsers(int accountID, List<string> recipients);

		List<UserModel> GetManagers(string reportMasterType, int accountID, string predicate);

		UserDisplayerModel GetDisplayerModel(int userId);
		UserProfileModel GetUserProfile(int userId);
	}
}
