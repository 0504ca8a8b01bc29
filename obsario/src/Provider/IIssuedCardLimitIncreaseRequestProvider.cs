using obsario.Model;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace obsario.Provider
{
    /// <summary>
    /// Requests to raise the limits of an issued card, read from both the manager side and the
    /// admin side.
    /// </summary>
    public interface IIssuedCardLimitIncreaseRequestProvider
    {
        /// <summary>
        /// Create a limit increase request
        /// </summary>
        /// <param name="issueCardLimit"></param>
        /// <returns></returns>
        Task SaveAsync(IssuedCardLimitIncreaseRequestModel issueCardLimit);
        /// <summary>
        /// Update a limit increase request
        /// </summary>
        /// <param name="issueCardLimitIncreaseRequest"></param>
        /// <returns></returns>
        Task UpdateAsync(IssuedCardLimitIncreaseRequestModel issueCardLimitIncreaseRequest);

        /// <summary>
        /// Get a card's current and requested limits
        /// </summary>
        /// <param name="limitIncreaseId"></param>
        /// <returns></returns>
        Task<IssuedCardLimitCurrentAndRequested> GetIssuedCardLimitsAndRequestedAsync(int limitIncreaseId);
        /// <summary>
        /// Get a limit increase request
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        Task<IssuedCardLimitIncreaseRequestModel> GetIssuedCardLimitIncreaseRequestAsync(int id);

        /// <summary>
        /// Get a list of limit increase requests for a card's manager
        /// </summary>
        /// <param name="queryOptions"></param>
        /// <returns></returns>
        Task<List<IssuedCardLimitIncreaseRequestItem>> GetIssuedCardLimitIncreaseRequestForManagerAsync(IssuedCardLimitIncreaseRequestOptions queryOptions);

        /// <summary>
        /// Count limit increase requests for a card's manager
        /// </summary>
        /// <param name="queryOptions"></param>
        /// <returns></returns>
        Task<int> GetIssuedCardLimitIncreaseRequestForManagerCountAsync(IssuedCardLimitIncreaseRequestOptions queryOptions);

        /// <summary>
        /// Get a list of limit increase requests for an admin
        /// </summary>
        /// <param name="queryOptions"></param>
        /// <returns></returns>
        Task<List<IssuedCardLimitIncreaseRequestItem>> GetIssuedCardLimitIncreaseRequestForAdminAsync(IssuedCardLimitIncreaseRequestOptions queryOptions);

        /// <summary>
        /// Count limit increase requests for an admin
        /// </summary>
        /// <param name="queryOptions"></param>
        /// <returns></returns>
        Task<int> GetIssuedCardLimitIncreaseRequestForAdminCountAsync(IssuedCardLimitIncreaseRequestOptions queryOptions);
    }
}
