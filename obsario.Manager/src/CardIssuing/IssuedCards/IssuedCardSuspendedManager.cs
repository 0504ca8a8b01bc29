/*
 * Sends card-suspended notifications in three variants, depending on whether the card holder, an
 * admin or a webhook caused the suspension. Each public method loads the card by id, resolves its
 * holder and passes the holder and the card's last four digits to the notification service. The
 * holder and webhook variants send one notification to each recipient that getAdmins returns for
 * the balance account. The admin variant notifies the holder, naming the user recorded as having
 * changed the card's status.
 */
using obsario.Model.Manager;
using obsario.Model;
using obsario.Provider;
using obsario.Model.Services;
using System.Threading.Tasks;
using System.Collections.Generic;

namespace obsario.Manager.CardIssuing.IssuedCards
{
    public class IssuedCardSuspendedManager : IIssuedCardSuspendedManager
    {
        private readonly IIssuedCardProvider issuedCardProvider;
        private readonly IUserProvider userProvider;
        private readonly IBalanceAccountProvider balanceAccountProvider;
        private readonly INotificationService notificationService;

        public IssuedCardSuspendedManager(IIssuedCardProvider issuedCardProvider,
            IUserProvider userProvider,
            IBalanceAccountProvider balanceAccountProvider,
            INotificationService notificationService)
        {
            this.issuedCardProvider = issuedCardProvider;
            this.userProvider = userProvider;
            this.balanceAccountProvider = balanceAccountProvider;
            this.notificationService = notificationService;
        }

        /// <summary>
        /// Each admin gets a separate notification naming the holder. If the balance account is not
        /// found, getAdmins returns an empty list and nothing is sent.
        /// </summary>
        public async Task SendCardSuspendedByCardHolder(int cardId, int balanceAccountId)
        {
            var issuedCardModel = await issuedCardProvider.GetByIdAsync(cardId);
            var cardHolder = userProvider.GetUser(issuedCardModel.CardHolderId, false);

            var admins = await getAdmins(balanceAccountId);

			foreach (var admin in admins)
            {
                notificationService.SendCardSuspendedByUser(admin, cardHolder, issuedCardModel.LastFour);
            }
        }

        public async Task SendCardSuspendedByAdmin(int cardId)
        {
            var issuedCardModel = await issuedCardProvider.GetByIdAsync(cardId);
            var cardHolder = userProvider.GetUser(issuedCardModel.CardHolderId, false);

            // Stays null when the card records no status modifier, and is then passed to the
            // notification service as null.
            UserModel admin = null;

            if (issuedCardModel.StatusModifiedById.HasValue)
            {
                admin = userProvider.GetUser(issuedCardModel.StatusModifiedById.Value, false);
            }
         
            notificationService.SendCardSuspendedByAdmin(cardHolder, admin, issuedCardModel.LastFour);
        }

        public async Task SendCardSuspendedByWebhook(int cardId, int balanceAccountId)
        {
            var issuedCardModel = await issuedCardProvider.GetByIdAsync(cardId);
            var cardHolder = userProvider.GetUser(issuedCardModel.CardHolderId, false);
            var admins = await getAdmins(balanceAccountId);

            foreach (var admin in admins)
            {
                notificationService.SendCardSuspendedByWebhook(admin, cardHolder, issuedCardModel.LastFour);
            }

            // Sent once after the admin loop, even when no admins were found, and carries the
            // card's external id as well as its last four digits.
            notificationService.SendCardSuspendedByWebhookForSupport(issuedCardModel.LastFour, issuedCardModel.CardExternalId);
        }

        private async Task<List<UserModel>> getAdmins(int balanceAccountId)
        {
            var balanceAccount = await balanceAccountProvider.GetByIdAsync(balanceAccountId);

            if (balanceAccount == null) return new List<UserModel>();

            // Recipients are looked up for the loaded account using the CanManageIssuedCards name.
            return await balanceAccountProvider.RetrieveNotificationRecipientsAsync(balanceAccount, "CanManageIssuedCards");
        }
    }
}
