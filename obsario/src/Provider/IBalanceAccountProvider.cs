using obsario.Model;
using obsario.Model.Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace obsario.Provider
{
    /// <summary>
    /// Contract for balance accounts, their configuration, onboarding and notification recipients.
    /// </summary>
    public interface IBalanceAccountProvider
    {
        Task CreateAsync(BalanceAccountModel balanceAccountModel);
        Task<BalanceAccountModel> GetBalanceAccountByLegalEntityIdAsync(int legalEntityId);
        Task<BalanceAccountModel> GetByIdAsync(int balanceAccountId);
        /// <summary>
        /// The WithPrivilege variants read past the usual user rights checks, so keep them to
        /// system flows.
        /// </summary>
        Task<BalanceAccountModel> GetByIdWithPrivilegeAsync(int balanceAccountId);
        Task<BalanceAccountModel> GetByExternalIdAsync(string balanceAccountExternalId);
        Task<BalanceAccountConfigurationModel> GetConfigurationByBalanceAccountIdAsync(int balanceAccountId);
        /// <summary>
        /// withPrivilege chooses whether the write skips the user rights checks, in the same way as
        /// the WithPrivilege reads.
        /// </summary>
        Task<BalanceAccountConfigurationModel> AddOrUpdateBalanceAccountConfigurationAsync(BalanceAccountConfigurationModel balanceAccountConfigurationModel, int balanceAccountId, bool withPrivilege);
        /// <summary>
        /// Stores when the threshold notification was last sent, so that it is not sent again
        /// straight away.
        /// </summary>
        Task SaveLastDateNotificationThresholdAsync(int balanceAccountConfigurationId);
        /// <summary>
        /// Activation and finalization mail flags are saved apart from a full update.
        /// </summary>
        Task UpdateMailActivation(BalanceAccountModel balanceAccount);
        Task UpdateMailFinalization(BalanceAccountModel balanceAccount);
        Task<IList<BalanceAccountModel>> GetBalanceAccountsAsync();
        Task<List<BalanceAccountFilterModel>> GetBalanceAccountsForFilteringAsync();
        Task<BalanceAccountModel> GetBalanceAccountForUserIdAsync(int cardHolderId);
        Task UpdateAsync(BalanceAccountModel balanceAccount);
        /// <summary>
        /// Takes no account ID, so the scope comes from the current context.
        /// </summary>
        Task<int> BalanceAccountLinkedToUserCountAsync();
        Task<List<AvailableForOnBoardingCompany>> GetAvailableCompaniesForAccountAsync();
        Task<int> CountAvailableCompaniesForAccountAsync();
        Task<LegalEntityBaseInfo> GetLegalEntityBaseInfoAsync(int legalEntityId);
        /// <summary>
        /// Looks the account up by the external holder ID, not the internal ID.
        /// </summary>
        Task<BalanceAccountModel> GetByAccountHolderIdAsync(string externalAccountHolderId);

        /// <summary>
        /// Only users holding the given permission are returned.
        /// </summary>
        Task<List<UserModel>> RetrieveNotificationRecipientsAsync(BalanceAccountModel balanceAccount, string permission);
        Task<bool> IsOnboardableCompanyAsync(int legalEntityId);
        Task<BalanceAccountModel> GetBalanceAccountsForAccountAsync(int accountId);
        Task<CompanyModel> GetFirstCompanyByIdAsync(int accountId);
        Task<UserModel> GetFirstAdminForAccountAsync(string uniqueId);
        Task<bool> IsCardIssuingActivatedForUserAsync(int accountId);
        /// <summary>
        /// The only synchronous member here, for callers that cannot await.
        /// </summary>
        bool IsCardIssuingActivated(int accountId);
        Task DeleteAsync(int balanceAccountId);

        /// <summary>
        /// Retrieves the list of balance account that have been moved to invalid KYC
        /// </summary>
        /// <param name="hoursAgo">The hours delta to determine what are movements we're checking</param>
        /// <param name="nowDate">The datetime used as current date, necessary to be able to test this function</param>
        /// <returns>The list of balance account matching the condition</returns>
        Task<List<BalanceAccountModel>> GetInvalidKycBalanceAccountAsync(System.DateTime hoursAgo, System.DateTime nowDate);

        /// <summary>
        /// Retrieves the list of balance account that have been moved to invalid KYC since n days
        /// </summary>
        /// <param name="nowDate">The now date</param>
        /// <param name="daysToRemind">The days to check</param>
        /// <returns>The list of balance account matching the condition</returns>
        Task<List<BalanceAccountModel>> GetInvalidKycBalanceAccountToDailyRemindAsync(System.DateTime nowDate, List<int> daysToRemind);

    }
}
