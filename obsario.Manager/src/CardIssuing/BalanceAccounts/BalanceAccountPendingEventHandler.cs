/*
 * Reacts to a pending balance account event by mailing a finalization notice to each user the
 * provider returns as a recipient for the "CanAccessIssuedCardsBalanceAccounts" permission. The
 * handler loads the account and skips it when a finalization mail date is already recorded.
 * Otherwise it sends one notification per recipient with the account name, then asks the provider
 * to update the mail finalization state.
 */
using MediatR;
using obsario.Model.DomainEvents;
using obsario.Model.DomainEvents.CardIssuing;
using obsario.Model.Services;
using obsario.Provider;
using System.Threading;
using System.Threading.Tasks;

namespace obsario.Manager.CardIssuing.BalanceAccounts
{
    public sealed class BalanceAccountPendingEventHandler : IDomainEventHandler<BalanceAccountPendingDomainEvent>, INotificationHandler<BalanceAccountPendingDomainEvent>
    {
        private readonly INotificationService notificationService;
        private readonly IBalanceAccountProvider balanceAccountProvider;

        public BalanceAccountPendingEventHandler(INotificationService notificationService, IBalanceAccountProvider balanceAccountProvider)
        {
            this.notificationService = notificationService;
            this.balanceAccountProvider = balanceAccountProvider;
        }

        public async Task Handle(BalanceAccountPendingDomainEvent notification, CancellationToken cancellationToken)
        {
            var balanceAccount = await this.balanceAccountProvider.GetByIdAsync(notification.BalanceAccountId);

            // A recorded send date turns a repeated event into a no-op, so recipients are not
            // mailed twice.
            if (balanceAccount.FinalizationMailSentOn.HasValue)
            {
                return;
            }

            var users = await this.balanceAccountProvider.RetrieveNotificationRecipientsAsync(balanceAccount, "CanAccessIssuedCardsBalanceAccounts");

            foreach (var user in users)
            {
                this.notificationService.SendBalanceAccountToFinalizeOnboarded(user.ID, user.Culture, user.Mail, balanceAccount.Name);
            }

            // This runs only after the loop finishes; if a send throws, the finalization update is
            // not reached.
            await this.balanceAccountProvider.UpdateMailFinalization(balanceAccount);
        }
    }
}
