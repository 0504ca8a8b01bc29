/*
 * Handles a balance account's activation event. It reloads the account and, only when no
 * activation mail date is recorded, does four things in order: assigns IBANs, applies a default
 * configuration, notifies recipients and records the mail activation. If IBAN assignment throws,
 * the account is moved to pending, a report mail goes to support, the error is traced and the
 * handler returns early, so the later steps and UpdateMailActivation are not reached. The IBAN
 * step uses the country's card configuration to choose between a configured IBAN and one or two
 * IBANs requested from the external issuer, then saves the account.
 */
using obsario.Model;
using obsario.Model.DomainEvents;
using obsario.Model.DomainEvents.CardIssuing;
using obsario.Model.Manager;
using obsario.Model.Services;
using obsario.Provider;
using obsario.Services;
using obsario.SharedConfiguration;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace obsario.Manager.CardIssuing.BalanceAccounts
{
    public sealed class BalanceAccountActivatedEventHandler : IDomainEventHandler<BalanceAccountActivatedDomainEvent>
    {
        private readonly INotificationService notificationService;
        private readonly IBalanceAccountProvider balanceAccountProvider;
        private readonly IBalanceAccountManager balanceAccountManager;
        private readonly IMailService mailService;
        private readonly IGlobalSettings globalSettings;
        private readonly ITraceService traceService;
        private readonly ICardCountryConfigurationProvider cardCountryConfigurationProvider;
        private readonly IExternalCardIssuerManager externalCardIssuerManager;

        /// <summary>
        /// The settings service is not kept as a field; only the Value it returns during
        /// construction is stored, and the report mail reads its addresses from that.
        /// </summary>
        public BalanceAccountActivatedEventHandler(
            INotificationService notificationService,
            IBalanceAccountProvider balanceAccountProvider,
            IBalanceAccountManager balanceAccountManager,
            IMailService mailService,
            IGlobalSettingsService globalSettingsService,
            ITraceService traceService,
            ICardCountryConfigurationProvider cardCountryConfigurationProvider,
            IExternalCardIssuerManager externalCardIssuerManager)
        {
            this.notificationService = notificationService;
            this.balanceAccountProvider = balanceAccountProvider;
            this.balanceAccountManager = balanceAccountManager;
            this.mailService = mailService;
            this.traceService = traceService;
            this.cardCountryConfigurationProvider = cardCountryConfigurationProvider;
            this.externalCardIssuerManager = externalCardIssuerManager;

            // Take a snapshot of the configuration
            globalSettings = globalSettingsService.Value;
        }

        public async Task Handle(BalanceAccountActivatedDomainEvent notification, CancellationToken cancellationToken)
        {
            var balanceAccount = await balanceAccountProvider.GetByIdAsync(notification.BalanceAccountId);
            // When ActivationMailSentOn has a value, the handler does nothing at all, so none of
            // the steps below run for that account.
            if (!balanceAccount.ActivationMailSentOn.HasValue)
            {
                try
                {
                    await CreateIbanAsync(balanceAccount);
                }
                catch (Exception ex)
                {
                    // The account is set to pending and possibly saved before the report mail and
                    // the trace are sent. The return then skips configuration, notifications and
                    // the mail-activation update.
                    await SetBalanceAccountToPendingAsync(balanceAccount);
                    sendIbanCreationErrorReport(balanceAccount.Name);
                    traceService.Error($"Error while creating Iban for balanceAccount with id {balanceAccount.Id}",ex);
                    return;
                }
                // A failed default configuration is only traced and does not stop the flow:
                // recipients are still notified and mail activation is still updated.
                var result = await balanceAccountManager.AddOrUpdateBalanceAccountConfigurationAsync(BalanceAccountConfigurationModel.CreateDefault(), balanceAccount.Id, false);
                if(!result.Success)
                {
                    traceService.Error($"Error while creating default configuration Iban for balanceAccount with id {balanceAccount.Id} - {result.Error}");
                }
                var recipients = await balanceAccountProvider.RetrieveNotificationRecipientsAsync(balanceAccount,
                                                                            "CanAccessIssuedCardsBalanceAccounts");
                // Each recipient returned for the "CanAccessIssuedCardsBalanceAccounts" lookup
                // gets one onboarding notification. With an empty list nobody is notified, but
                // UpdateMailActivation below still runs.
                foreach (var recipient in recipients)
                {
                    notificationService.SendBalanceAccountSuccessfullyOnboarded(recipient.ID, recipient.Culture, recipient.Mail, balanceAccount.Name);
                }
                await balanceAccountProvider.UpdateMailActivation(balanceAccount);   
            }
        }
        /// <summary>
        /// Pending(null) changes the model in memory and reports an outcome. Only Success, or any
        /// value not listed here, leads to the account being saved. NoChange skips the save, and
        /// InvalidStatusForProcess logs a warning with the current status and also skips it.
        /// </summary>
        private async Task SetBalanceAccountToPendingAsync(BalanceAccountModel balanceAccountModel)
        {
            var result = balanceAccountModel.Pending(null);
            switch (result)
            {
                case IssuedCardBalanceAccountUpdateResult.NoChange:
                    break;
                case IssuedCardBalanceAccountUpdateResult.InvalidStatusForProcess:
                    traceService.Warning(string.Format("BalanceAccountManager.UpdateBalanceAccountAsync: BalanceAccountModel with id {0} not {1}", balanceAccountModel.Id, balanceAccountModel.Status),
                        null, "");
                    break;
                case IssuedCardBalanceAccountUpdateResult.Success:
                default:
                    await balanceAccountProvider.UpdateAsync(balanceAccountModel);
                    break;
            }
        }
        /// <summary>
        /// If the country cannot create IBANs, the configured IBAN is set with an empty external
        /// id. Otherwise, a country whose IBAN is not NL first gets an NL IBAN from the issuer as
        /// the main IBAN. Then every country that can create IBANs requests one in its own
        /// IbanCountryIsoCode, stored as the local IBAN. For example, with IsNlIban false and code
        /// BE, the calls are (NL, false) and then (BE, true). With IsNlIban true, only (code,
        /// false) runs and its result goes through SetLocalIban only. A null result leaves that
        /// field unchanged.
        /// </summary>
        private async Task<IbanCreationResult> CreateIbanAsync(BalanceAccountModel balanceAccount)
        {
            var config = await cardCountryConfigurationProvider.GetForCountryAsync(balanceAccount.CountryID);
            if (!config.CanCreateIban)
            {
                balanceAccount.SetIban(config.Iban, "");
            }
            else
            {
                if (!config.IsNlIban)
                {
                    var result = await externalCardIssuerManager.CreateIbanAsync(balanceAccount.ExternalId, "NL", false);

                    if (result != null)
                    {
                        balanceAccount.SetIban(result.Iban, result.IbanExternalExternalId);
                    }
                }
                var localResult = await externalCardIssuerManager.CreateIbanAsync(balanceAccount.ExternalId, config.IbanCountryIsoCode, !config.IsNlIban);
                if (localResult != null)
                {
                    balanceAccount.SetLocalIban(localResult.Iban, localResult.IbanExternalExternalId);
                }
            }
            // The account is saved on every path that does not throw. The returned result is read
            // back from the model after the setters have run, and Handle ignores it.
            await balanceAccountProvider.UpdateAsync(balanceAccount);
            return new IbanCreationResult(balanceAccount.IbanExternalId, balanceAccount.Iban);
        }

        /// <summary>
        /// Sends a fixed French report naming the account to the support address, using the dev
        /// sender. It is synchronous and returns nothing, so Handle does not await it.
        /// </summary>
        private void sendIbanCreationErrorReport(string balanceAccountName)
        {
            var options = new MailOptions()
            {
                From = new MailOptionsAddress(globalSettings.ExpeditorDev, "Service des cartes OBSARIO"),
                To = new MailOptionsAddress(globalSettings.ExpeditorSupport),
                Subject = "Erreur d'activation du balance account " + balanceAccountName,
                Body = "Erreur lors de la création de l'iban. (" + balanceAccountName + ")"
            };
            mailService.Send(options, "fr", nameof(BalanceAccountActivatedEventHandler));
        }
    }
}
