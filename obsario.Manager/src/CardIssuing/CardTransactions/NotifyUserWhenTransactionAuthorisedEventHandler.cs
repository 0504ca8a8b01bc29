/*
 * Two domain event handlers send card payment notifications. The authorised handler uses the same
 * skip rules as the Bred one: ShouldSend, a missing transaction or a zero amount. It then compares
 * the balance account's available balance with its configured threshold, notifying admin
 * recipients when it is at or below it, before sending the payment-received notice. The refused
 * handler acts only on Adyen events. It clears the card's unjustified-rule alerts when the refusal
 * came from that rule, then sends the payment-refused notice. Failures in the threshold check are
 * caught and logged, so they never block the payment notification.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MediatR;
using obsario.Model;
using obsario.Model.DomainEvents;
using obsario.Model.DomainEvents.CardIssuing.Transactions;
using obsario.Model.Manager;
using obsario.Model.Services;
using obsario.Provider;
using obsario.Services;

namespace obsario.Manager.CardIssuing.CardTransactions
{
    /*
    Responsable de l'envoi des notifications suite à l'autorisation d'une transaction.   
    */
    public class NotifyUserWhenTransactionAuthorisedEventHandler :
        IDomainEventHandler<AdyenCardTransactionAuthorisedDomainEvent>
    {
        private readonly ICardTransactionProvider cardTransactionProvider;
        private readonly INotificationService notificationService;
        private readonly ICardIssuingTraceService traceService;
        private readonly IBalanceAccountProvider balanceAccountProvider;
        /// <summary>
        /// Supplies the live balance of a balance account, looked up by its external id.
        /// </summary>
        private readonly IExternalCardIssuerManager externalCardIssuerManager;
        /// <summary>
        /// Gives the current UTC time; only its date part is used for the once-a-day check.
        /// </summary>
        private readonly IClockService clockService;
        private readonly IAppManager appManager;

        public NotifyUserWhenTransactionAuthorisedEventHandler(ICardTransactionProvider cardTransactionProvider,
            INotificationService notificationService,
            ICardIssuingTraceService traceService,
            IBalanceAccountProvider balanceAccountProvider,
            IExternalCardIssuerManager externalCardIssuerManager,
            IClockService clockService,
            IAppManager appManager)
        {
            this.cardTransactionProvider = cardTransactionProvider;
            this.notificationService = notificationService;
            this.traceService = traceService;
            this.balanceAccountProvider = balanceAccountProvider;
            this.externalCardIssuerManager = externalCardIssuerManager;
            this.clockService = clockService;
            this.appManager = appManager;
        }

        public async Task Handle(AdyenCardTransactionAuthorisedDomainEvent domainEvent,
            CancellationToken cancellationToken = default)
        {
            if(!domainEvent.ShouldSend)
            {
                return;
            }

            var transaction = 
                await cardTransactionProvider.GetCardTransactionForNotificationAsync(domainEvent.TransactionId);

            if (transaction is null)
            {
                traceService.Warning(
                    $"Transaction with id {domainEvent.TransactionId} not found for issued card with id {domainEvent.IssuedCardId}");
                return;
            }

            if (transaction.Amount == 0)
            {
                traceService.Warning($"transaction {domainEvent.TransactionId} must have an amount greater than 0");
                return;
            }

            // Awaited before the payment notice, but any exception inside is caught by the method
            // itself, so the notice is still sent.
            await warnAdminAboutBalanceAccountAmountThresholdAsync(domainEvent.BalanceAccountId);

            notificationService.SendPaymentReceived(transaction);
        }

        /// <summary>
        /// Notifies when the available balance is at or below AmountThreshold. For example,
        /// threshold 500 with available 500 notifies, and available 500.01 does not.
        /// </summary>
        private async Task warnAdminAboutBalanceAccountAmountThresholdAsync(int balanceAccountId)
        {
            // Every failure below, including provider and balance calls, is logged as an error
            // with its exception rather than rethrown.
            try
            {
                var balanceAccount = await balanceAccountProvider.GetByIdAsync(balanceAccountId);
                if (balanceAccount == null)
                {
                    traceService.Error($"BalanceAccount not found with balanceAccountId : {balanceAccountId}.");
                    return;
                }
                if (!balanceAccount.HasConfiguredThreshold)
                {
                    return;
                }

                var balanceAccountModel = balanceAccount;
                // Date drops the time of day, so the check compares calendar days only.
                var today = clockService.GetUtcNow().Date;
                if (balanceAccountModel.HasAlreadySentNotificationToday(today))
                {
                    return;
                }
                var balanceAccountBalance =
                    await externalCardIssuerManager.GetBalanceAccountBalanceAsync(balanceAccount.ExternalId);
                if (balanceAccountBalance == null)
                {
                    traceService.Error(
                        "balanceAccountBalance not found with balanceAccountExternalId : $" +
                        balanceAccount.ExternalId +
                        ". Check Service Adyen (external)");
                    return;
                }
                var availableAmount = balanceAccountBalance.Available;
                var currentBalanceAccountBalance = availableAmount;
                if (currentBalanceAccountBalance <= balanceAccount.BalanceAccountConfiguration.AmountThreshold)
                {
                    // An unknown currency code gives a null symbol, which interpolates as empty:
                    // available 120.5 with no matching devise gives "120.5 ".
                    var sigle = appManager.Devises
                        .FirstOrDefault(devise => devise.Code == balanceAccountBalance.CurrencyCode)
                        ?.Sigle;
                    var amountMail = $"{availableAmount} {sigle}";
                    // The provider picks recipients using the named access-right string, and each
                    // recipient gets their own notification.
                    var users = await balanceAccountProvider.RetrieveNotificationRecipientsAsync(balanceAccount,
                        "CanAccessIssuedCardsBalanceAccounts");
                    foreach (var userModel in users)
                    {
                        notificationService.SendBalanceAccountThresholdAmount(userModel, balanceAccount.Name, amountMail);
                    }
                    // Stored only after every recipient was notified. If a send throws, no date is
                    // saved, so the next authorised transaction tries again.
                    await balanceAccountProvider.SaveLastDateNotificationThresholdAsync(balanceAccount.BalanceAccountConfiguration.Id);
                }
            }
            catch (Exception e)
            {
                traceService.Error(
                    $"Cannot send mail on balance thresold to admin on {nameof(warnAdminAboutBalanceAccountAmountThresholdAsync)}  for balanceAccount:{balanceAccountId}.", e);
            }
        }
    }


    /// <summary>
    /// Handles refusal events for Adyen only; non-Adyen refusals get no notification from this
    /// handler.
    /// </summary>
    public class NotifyUserWhenTransactionRefusedEventHandler :
        IDomainEventHandler<CardTransactionRefusedDomainEvent>
    {
        readonly ICardTransactionProvider cardTransactionProvider;
        readonly INotificationService notificationService;
        readonly ICardIssuingTraceService traceService;
        private readonly IIssuedCardUnjustifiedTransactionRuleAlertProvider issuedCardUnjustifiedTransactionRuleAlertProvider;

        public NotifyUserWhenTransactionRefusedEventHandler(ICardTransactionProvider cardTransactionProvider,
            INotificationService notificationService, ICardIssuingTraceService traceService,
            IIssuedCardUnjustifiedTransactionRuleAlertProvider issuedCardUnjustifiedTransactionRuleAlertProvider)
        {
            this.cardTransactionProvider = cardTransactionProvider;
            this.notificationService = notificationService;
            this.traceService = traceService;
            this.issuedCardUnjustifiedTransactionRuleAlertProvider = issuedCardUnjustifiedTransactionRuleAlertProvider;
        }

        public async Task Handle(CardTransactionRefusedDomainEvent domainEvent,
            CancellationToken cancellationToken = default)
        {
            if(!domainEvent.IsAdyen)
            {
                return;
            }

            var transaction =
                await cardTransactionProvider.GetCardTransactionForNotificationAsync(domainEvent.TransactionId);
            if (transaction is null)
            {
                traceService.Warning(
                    $"Transaction with id {domainEvent.TransactionId} not found for issued card with id {domainEvent.IssuedCardId}");
                return;
            }

            // Exact string match on the refusal reason. A refusal from the unjustified-transaction
            // rule clears the card's rule alerts before the user is told.
            if (transaction.RefusalReason == "UnJustifiedTransactionRuleFailed")
            {
                await issuedCardUnjustifiedTransactionRuleAlertProvider.DeleteAllAsync(domainEvent.IssuedCardId);
            }
            // Sent for every transaction found, with no zero-amount check like the authorised
            // handlers have.
            notificationService.SendPaymentRefused(transaction);
        }
    }
}
