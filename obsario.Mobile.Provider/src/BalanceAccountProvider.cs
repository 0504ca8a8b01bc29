/*
 * Implements IBalanceAccountProvider for the mobile provider layer, and every member throws
 * NotImplementedException as soon as it is called. The class holds no state and reaches no
 * database or service, so the order of calls makes no difference. None of the Task-returning
 * members is marked async, so the exception leaves at the call itself instead of being stored in a
 * returned task. A caller's await is never reached, and a try block must wrap the call, not only
 * the await.
 */
using obsario.Model;
using obsario.Model.Models;
using obsario.Provider;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace obsario.Mobile.Provider
{
    /// <summary>
    /// Declares no fields and no constructor, so it has only the implicit parameterless constructor
    /// and can be created with no dependencies.
    /// </summary>
    public class BalanceAccountProvider : IBalanceAccountProvider
    {
        /// <summary>
        /// Creation, update and delete return a plain Task, as do the mail and
        /// notification-threshold updates. None of them changes a stored balance account: each
        /// throws before using its argument, including when that argument is null.
        /// </summary>
        public Task CreateAsync(BalanceAccountModel balanceAccountModel)
        {
            throw new NotImplementedException();
        }

        public Task<BalanceAccountModel> GetBalanceAccountByLegalEntityIdAsync(int legalEntityId)
        {
            throw new NotImplementedException();
        }

        public Task<BalanceAccountModel> GetByIdWithPrivilegeAsync(int balanceAccountId)
        {
            throw new NotImplementedException();
        }

        public Task<BalanceAccountModel> GetByExternalIdAsync(string balanceAccountExternalId)
        {
            throw new NotImplementedException();
        }

        public Task<BalanceAccountConfigurationModel> GetConfigurationByBalanceAccountIdAsync(int balanceAccountId)
        {
            throw new NotImplementedException();
        }

        public Task<BalanceAccountConfigurationModel> AddOrUpdateBalanceAccountConfigurationAsync(BalanceAccountConfigurationModel balanceAccountConfigurationModel, int balanceAccountId, bool withPrivilege)
        {
            throw new NotImplementedException();
        }

        public Task SaveLastDateNotificationThresholdAsync(int balanceAccountConfigurationId)
        {
            throw new NotImplementedException();
        }

        public Task UpdateMailActivation(BalanceAccountModel balanceAccount)
        {
            throw new NotImplementedException();
        }

        public Task UpdateMailFinalization(BalanceAccountModel balanceAccount)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// List-returning queries such as this one never yield an empty list when there is no data.
        /// A caller that expects an empty result gets the exception instead.
        /// </summary>
        public Task<IList<BalanceAccountModel>> GetBalanceAccountsAsync()
        {
            throw new NotImplementedException();
        }

        public Task<List<BalanceAccountFilterModel>> GetBalanceAccountsForFilteringAsync()
        {
            throw new NotImplementedException();
        }

        public Task<BalanceAccountModel> GetBalanceAccountForUserIdAsync(int cardHolderId)
        {
            throw new NotImplementedException();
        }

        public Task UpdateAsync(BalanceAccountModel balanceAccount)
        {
            throw new NotImplementedException();
        }

        public Task<int> BalanceAccountLinkedToUserCountAsync()
        {
            throw new NotImplementedException();
        }

        public Task<List<AvailableForOnBoardingCompany>> GetAvailableCompaniesForAccountAsync()
        {
            throw new NotImplementedException();
        }

        public Task<int> CountAvailableCompaniesForAccountAsync()
        {
            throw new NotImplementedException();
        }

        public Task<LegalEntityBaseInfo> GetLegalEntityBaseInfoAsync(int legalEntityId)
        {
            throw new NotImplementedException();
        }

        public Task<BalanceAccountModel> GetByAccountHolderIdAsync(string externalAccountHolderId)
        {
            throw new NotImplementedException();
        }

        public Task<bool> IsOnboardableCompanyAsync(int legalEntityId)
        {
            throw new NotImplementedException();
        }

        public Task<BalanceAccountModel> GetBalanceAccountsForAccountAsync(int accountId)
        {
            throw new NotImplementedException();
        }

        public Task<CompanyModel> GetFirstCompanyByIdAsync(int accountId)
        {
            throw new NotImplementedException();
        }

        public Task<UserModel> GetFirstAdminForAccountAsync(string uniqueId)
        {
            throw new NotImplementedException();
        }

        public Task<bool> IsCardIssuingActivatedForUserAsync(int accountId)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// This is the only synchronous member. It throws directly, as its Task-returning
        /// counterpart IsCardIssuingActivatedForUserAsync does at its call.
        /// </summary>
        public bool IsCardIssuingActivated(int accountId)
        {
            throw new NotImplementedException();
        }

        public Task DeleteAsync(int balanceAccountId)
        {
            throw new NotImplementedException();
        }

        public Task<BalanceAccountModel> GetByIdAsync(int balanceAccountId)
        {
            throw new NotImplementedException();
        }

        public Task<List<UserModel>> RetrieveNotificationRecipientsAsync(BalanceAccountModel balanceAccount, string permission)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// The date arguments are neither checked nor compared. The same exception follows whatever
        /// range is passed, even one whose start lies after its end.
        /// </summary>
        public Task<List<BalanceAccountModel>> GetInvalidKycBalanceAccountAsync(DateTime hoursAgo, DateTime nowDate)
        {
            throw new NotImplementedException();
        }

        public Task<List<BalanceAccountModel>> GetInvalidKycBalanceAccountToDailyRemindAsync(DateTime nowDate, List<int> daysToRemind)
        {
            throw new NotImplementedException();
        }
    }
}
