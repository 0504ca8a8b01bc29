/*
 * Saves invalid-KYC mail attempts and picks, from the given admin IDs, the users to notify. The
 * first selector also takes the last invalid-KYC date and a maxNotification cap; the daily one
 * takes only the current date.
 */
using obsario.Model;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace obsario.Provider
{
    public interface IBalanceAccountInvalidKycMailAttemptProvider
    {
        Task SaveAsync(BalanceAccountInvalidKycMailAttemptModel balanceAccountInvalidKycMailAttemptModel);
        Task<List<int>> GetUsersToNotifyAsync(List<int> adminIds, int balanceAccountId, DateTime lastInvalidKycReceivedDate, DateTime nowDate, int maxNotification);
        Task<List<int>> GetUsersToDailyNotifyAsync(List<int> adminIds, int balanceAccountId, DateTime nowDate);
    }
}
