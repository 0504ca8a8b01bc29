/*
 * Handles requests to raise an issued card's limits: submitting, validating or refusing a request,
 * all three taking the same request model, and reading current versus requested limits. Managers
 * and admins each get their own list and count, both driven by the same query options type.
 */
using obsario.Model.Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace obsario.Model.Manager
{
    public interface IIssuedCardLimitIncreaseRequestManager
    {
        /// <summary>
        /// Takes the increase request id, not a card id.
        /// </summary>
        Task<IssuedCardLimitCurrentAndRequested> GetIssuedCardLimitsAndRequestedAsync(int increaseRequestId);
        Task IncreaseLimitRequestAsync(IssuedCardLimitIncreaseRequestRequest increaseRequest);

        Task<List<IssuedCardLimitIncreaseRequestItem>> GetIssuedCardLimitIncreaseRequestForManagerAsync(IssuedCardLimitIncreaseRequestOptions queryOptions);

        /// <summary>
        /// Uses the same options as the manager list, so the count can match the listed items.
        /// </summary>
        Task<int> GetIssuedCardLimitIncreaseRequestForManagerCountAsync(IssuedCardLimitIncreaseRequestOptions queryOptions);
        Task ValidateIncreaseLimitRequestAsync(IssuedCardLimitIncreaseRequestRequest increaseRequest);
        Task RefuseIncreaseLimitRequestAsync(IssuedCardLimitIncreaseRequestRequest increaseRequest);

        Task<List<IssuedCardLimitIncreaseRequestItem>> GetIssuedCardLimitIncreaseRequestForAdminAsync(IssuedCardLimitIncreaseRequestOptions queryOptions);

        Task<int> GetIssuedCardLimitIncreaseRequestForAdminCountAsync(IssuedCardLimitIncreaseRequestOptions queryOptions);
    }
}
