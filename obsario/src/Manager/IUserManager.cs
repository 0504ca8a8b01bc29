/*
 * Declares user operations: lookups by ID, mail, unique ID and login, plus the connected user's
 * addresses, favourite trips and mobile devices. It also covers saving and exporting users, and
 * company or profile changes applied at once or on a planned date. Each scheduled change has
 * matching Get and Cancel calls keyed by user ID.
 */
using obsario.Model;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace obsario.Manager
{
    public interface IUserManager : In2fManager
    {
        void SetUserAvatar(string documentID);
        MeModel WhoAmI();
        /// <summary>
        /// GetUser is overloaded by int ID or mail string; allowDeleted stays false unless the
        /// caller passes true.
        /// </summary>
        UserModel GetUser(int ID, bool allowDeleted = false);
        UserModel GetUser(string mail, bool allowDeleted = false);
        UserLightModel GetUserLight(int ID);
        UserModel GetUserByMail(string mail);
        UserModel GetUserByUniqueID(string uniqueID);
        UserModel GetUserByLogin(string loginOrMail, string idp = "");
        void ValidateUser(string mail, string password, bool doNotCheckPassword = false);
        /// <summary>
        /// maxStatus defaults to StatusCode.Validated when the caller gives no bound.
        /// </summary>
        bool GotUnsubmitteddReport(int userID, List<int> reportTypeIDs, StatusCode maxStatus = StatusCode.Validated);
        bool IsLastAdmin(int userID);
        void SetHomeAddress(string address, decimal lat, decimal lng, string placeId);
        void SetWorkAddress(string address, decimal lat, decimal lng, string placeId);
        List<FavTripModel> GetFavoritesTrips();
        FavTripModel GetFavoriteTrip(int id);
        void SaveTrip(FavTripModel value);
        void DeleteFavTrip(FavTripIDModel id);
        List<MobileDeviceModel> GetDevices();
        void DeactivateDevice(int id);
        void ActivateDevice(int id);
        Task UnpairDeviceAsync(int id);


        Task Save(UserModel user);
        /// <summary>
        /// Both exports return a Stream: one for a given user list, the other as CSV with no
        /// arguments.
        /// </summary>
        System.IO.Stream ExportUsers(List<UserModel> users);
        System.IO.Stream ExportUsersCsv();
        bool IsMailUnique(int accountID, int id, string mail);
        Task ChangeCompany(int userID, int newCompanyID, int newParentEntityID);
        void ApplyCompanyChangedOnUserSettings(UserModel user, int newCompanyID);
        /// <summary>
        /// Besides the planned date and the new report-blocking date, userData and usersToNotify
        /// are optional strings that default to null.
        /// </summary>
        void ScheduleCompanyChange(int userID, int newCompanyID, int newParentEntityID, System.DateTime plannedDate, System.DateTime newReportBlockingDate, string userData = null, string usersToNotify = null);
        UserCompanyChangeModel GetScheduledCompanyChange(int userID);
        void CancelCompanyChange(int userID);
        Task ChangeProfile(int userID, int newProfileID);
        /// <summary>
        /// Profile changes mirror company changes: an immediate ChangeProfile, a
        /// ScheduleProfileChange with planned and blocking dates, and Get and Cancel by user ID.
        /// </summary>
        void ScheduleProfileChange(int userID, int newProfileID, System.DateTime plannedDate, System.DateTime newReportBlockingDate);
        UserProfileChangeModel GetScheduledProfileChange(int userID);
        void CancelProfileChange(int userID);
        List<int> GetMemberships(int userID);
        AdvancePaymentInfoModel UpdateAdvanceInfo();
        List<RoleModel> GetAdminsRoles(int accountID);
        string GeneratePairingToken(int iD);
        bool CanManageAllCompanies(RoleModel role, int accountID);
        void UpdateUsersWingmen(List<int> usersIDs, int? oldManagerId, int? newManagerId);
        void CheckAutoWingmen(int userID, int? previousManagerID, int? newManagerId);
        int? GetAxePrefillValeurID(UserModel user, AxeModel axe);
        List<int> GetDisputeResolverIDs(int accountID);
        bool ValidateTaxPayerIdentificationNumber(string value);
        bool CanChangeUserName(UserModel user);
        List<string> GetExistingDomains(int accountID);
        List<UserModel> GetManagers(string reportMasterType, int accountID, string predicate);
        List<UserLightModel> GetOnlyAccountants(int companyId);
        UserDisplayerModel GetDisplayerModel(int userId);
        UserProfileModel GetUserProfile(int userId);
    }
}
