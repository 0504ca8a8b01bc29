/*
 * Sends card-suspension notices for three triggers: the card holder, an admin, or a webhook.
 */
using System.Threading.Tasks;

namespace obsario.Model.Manager
{
    public interface IIssuedCardSuspendedManager
    {
        Task SendCardSuspendedByCardHolder(int cardId, int balanceAccountId);

        Task SendCardSuspendedByAdmin(int cardId);

        Task SendCardSuspendedByWebhook(int cardId, int balanceAccountId);
    }
}
