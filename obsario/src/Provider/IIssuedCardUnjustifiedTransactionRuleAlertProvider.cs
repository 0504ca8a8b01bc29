using obsario.Model;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace obsario.Provider
{
    /// <summary>
    /// Alert rules for card transactions that have no supporting document.
    /// </summary>
    public interface IIssuedCardUnjustifiedTransactionRuleAlertProvider
    {
        /// <summary>
        /// Delete all alert rules for a card
        /// </summary>
        /// <param name="issuedCardId"></param>
        /// <returns></returns>
        Task DeleteAllAsync(int issuedCardId);
        /// <summary>
        /// Save alert rules
        /// </summary>
        /// <param name="rules"></param>
        /// <returns></returns>
        Task SaveAsync(List<IssuedCardUnjustifiedTransactionRuleAlertModel> rules);
    }
}
