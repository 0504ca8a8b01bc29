/*
 * Returns default account info for a card transaction from the account id, the card's last four
 * digits and the external card id.
 */
using System.Threading.Tasks;

namespace obsario.Model.Manager
{
    public interface IBredCardTransactionManager
    {
        Task<DefaultTransactionAccountInfo> GetTransactionDefaultAccountInfoAsync(string accountUniqueId, string lastFour, string externalIssuedCardId);
    }
}
