/*
 * Manages card-issuing balance accounts for the connected user's account by keeping local records,
 * held through a balance account provider, in step with an external card issuer. Creation follows
 * a fixed order: input validation, subscription limit, company eligibility, a one-per-legal-entity
 * check, a local insert, then issuer preparation and write-back of the issuer's ids, with the
 * local row deleted if the issuer step throws. Most later operations load the local record first
 * and call the issuer with its stored external ids, so they depend on creation having saved those
 * ids. Balances and transactions merge issuer data with local card transactions and currency
 * symbols from the app manager. Status changes arrive as strings, go through methods on the model,
 * and are saved only when the model reports a change.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using obsario.Model;
using obsario.Model.Exceptions.CardIssuing;
using obsario.Model.Manager;
using obsario.Model.Models;
using obsario.Model.Services;
using obsario.Provider;
using obsario.common.Helpers.CardIssuing;
using obsario.Services;
using obsario.SharedConfiguration;

namespace obsario.Manager.CardIssuing.BalanceAccounts
{
    public class BalanceAccountManager : BaseManager, IBalanceAccountManager
    {
        /// <summary>
        /// The connected user supplies the account id for subscription, creation and mail lookups,
        /// the tenant id, and the identity passed when requesting onboarding URLs.
        /// </summary>
        private readonly ConnectedUser connectedUser;
        private readonly IBalanceAccountProvider balanceAccountProvider;
        private readonly IExternalCardIssuerManager externalCardIssuerManager;
        private readonly IAppManager appManager;
        private readonly IClockService clockService;
        private readonly ICardIssuingTraceService traceService;
        private readonly ICardCountryConfigurationProvider cardCountryConfigurationProvider;
        private readonly ICompanyProvider companyProvider;
        private readonly IMailService mailService;
        private readonly IGlobalSettingsService globalSettings;
        private readonly ICardIssuingSubscriptionProvider subscriptionProvider;
        private readonly ICardTransactionProvider transactionProvider;
        private readonly IAccountProvider accountProvider;

        /// <summary>
        /// Only stores the dependencies and checks none of them, so a missing one shows up at its
        /// first use.
        /// </summary>
        public BalanceAccountManager(
            ConnectedUser connectedUser,
            IBalanceAccountProvider balanceAccountProvider,
            IExternalCardIssuerManager externalCardIssuerManager,
            IAppManager appManager,
            IClockService clockService,
            ICardIssuingTraceService traceService,
            ICardCountryConfigurationProvider cardCountryConfigurationProvider,
            IMailService mailService,
            IGlobalSettingsService globalSettings,
            ICardIssuingSubscriptionProvider subscriptionProvider,
            ICardTransactionProvider transactionProvider,
            ICompanyProvider companyProvider,
            IAccountProvider accountProvider)
        {
            this.connectedUser = connectedUser;
            this.balanceAccountProvider = balanceAccountProvider;
            this.externalCardIssuerManager = externalCardIssuerManager;
            this.appManager = appManager;
            this.clockService = clockService;
            this.traceService = traceService;
            this.cardCountryConfigurationProvider = cardCountryConfigurationProvider;
            this.mailService = mailService;
            this.globalSettings = globalSettings;
            this.subscriptionProvider = subscriptionProvider;
            this.transactionProvider = transactionProvider;
            this.companyProvider = companyProvider;
            this.accountProvider = accountProvider;
        }

        /// <summary>
        /// Null or invalid input throws, while business refusals return a failure result carrying a
        /// message key. The checks run before any write, so a refused request leaves nothing
        /// behind.
        /// </summary>
        public async Task<BalanceAccountCreationResult> CreateBalanceAccountAsync(
            BalanceAccountForCreation balanceAccountForCreation)
        {
            if (balanceAccountForCreation == null)
            {
                throw new BalanceAccountForCreationIsNullException();
            }

            // For example, Name "Main" with LegalEntityId 0 fails here and throws rather than
            // returning a failure.
            if (!_IsValid(balanceAccountForCreation))
            {
                throw new BalanceAccountForCreationIsInvalidException();
            }

            // The subscription is read for the connected user's account, not for the legal entity
            // in the request.
            var subscription = await subscriptionProvider.GetBalanceAccountSubscription(connectedUser.AccountID);
            if (!subscription.CanCreateNew)
            {
                return BalanceAccountCreationResult.MakeFailure("CARD_ISSUING_LIMIT_REACHED_HINT");
            }

            if (!await isOnboardableCompany(balanceAccountForCreation.LegalEntityId))
            {
                return BalanceAccountCreationResult.MakeFailure("BALANCE_ACCOUNT_COMPANY_NOT_ONBOARDABLE");
            }

            // Any existing record for the same legal entity blocks creation, which allows at most
            // one balance account per legal entity.
            if (await isExistingBalanceAccountAsync(balanceAccountForCreation))
            {
                return BalanceAccountCreationResult.MakeFailure("BALANCE_ACCOUNT_ALREADY_DEFINED");
            }

            // The local row is inserted before the issuer call because
            // createBalanceAccountForPartnerAsync sends the new record's Id and account data to
            // the issuer.
            var balanceAccount = await createBalanceAccountAsync(balanceAccountForCreation);

            // Preparing the issuer account, fetching the onboarding URL and saving the external
            // ids all run inside this try block. An exception from any of them leads to the catch
            // below.
            try
            {
                var partnerResponse = await createBalanceAccountForPartnerAsync(balanceAccount);
                await updateBalanceAccountWithPartnerExternalIdsAsync(balanceAccount, partnerResponse);
                return BalanceAccountCreationResult.MakeSuccess(balanceAccount.Id, partnerResponse.OnBoardingUrl);
            }
            catch (Exception)
            {
                // Removing the local row means a failed attempt does not leave a record that the
                // duplicate check would later report as already defined. The exception is then
                // rethrown to the caller.
                await balanceAccountProvider.DeleteAsync(balanceAccount.Id);
                throw;
            }
        }

        private async Task<bool> isOnboardableCompany(int legalEntityId)
        {
            return await balanceAccountProvider.IsOnboardableCompanyAsync(legalEntityId);
        }

        public async Task<List<AvailableForOnBoardingCompany>> GetAvailableCompaniesAsync()
        {
            return await balanceAccountProvider.GetAvailableCompaniesForAccountAsync();
        }

        public async Task<int> CountAvailableCompaniesAsync()
        {
            return await balanceAccountProvider.CountAvailableCompaniesForAccountAsync();
        }

        /// <summary>
        /// A null list from the provider becomes an empty list. Each model is mapped through
        /// BalanceAccountItem.Build.
        /// </summary>
        public async Task<List<BalanceAccountItem>> GetBalanceAccountsAsync()
        {
            var balanceAccounts = await balanceAccountProvider.GetBalanceAccountsAsync();
            if (balanceAccounts == null)
            {
                return new List<BalanceAccountItem>();
            }

            return balanceAccounts.Select(ba => BalanceAccountItem.Build(ba)).ToList();
        }

        public Task<List<BalanceAccountFilterModel>> GetBalanceAccountsForFilteringAsync()
        {
            return balanceAccountProvider.GetBalanceAccountsForFilteringAsync();
        }

        /// <summary>
        /// A missing or inaccessible account yields an empty item instead of null or an exception.
        /// </summary>
        public async Task<BalanceAccountItem> GetBalanceAccountAsync(int id)
        {
            var balanceAccount = await balanceAccountProvider.GetByIdWithPrivilegeAsync(id);
            if (balanceAccount == null)
            {
                return new BalanceAccountItem();
            }

            return BalanceAccountItem.Build(balanceAccount);
        }

        /// <summary>
        /// Reads through GetByIdAsync rather than the privilege-checked lookup. The symbol stays
        /// null when the app manager has no currency for DeviseID.
        /// </summary>
        public async Task<BalanceAccountConfigurationDetail> GetConfigurationByBalanceAccountIdAsync(int balanceAccountId)
        {
            var balanceAccount = await balanceAccountProvider.GetByIdAsync(balanceAccountId);
            var configuration = BalanceAccountConfigurationDetail.CreateInstance(balanceAccount);
            configuration.CurrencySymbol = appManager.GetDevise(balanceAccount.DeviseID)?.Sigle;
            return configuration;
        }

        /// <summary>
        /// Converts the detail into a configuration model and delegates to the overload below, so
        /// both entry points share its validation and error handling.
        /// </summary>
        public async Task<BalanceAccountConfigurationResult> AddOrUpdateBalanceAccountConfigurationAsync(BalanceAccountConfigurationDetail configurationDetail, int balanceAccountId, bool withPrivilege)
        {
            return await AddOrUpdateBalanceAccountConfigurationAsync(BalanceAccountConfigurationModel.FromBalanceAccountConfigurationDetail(configurationDetail), balanceAccountId, withPrivilege);
        }

        public async Task<BalanceAccountConfigurationResult> AddOrUpdateBalanceAccountConfigurationAsync(BalanceAccountConfigurationModel configurationModel, int balanceAccountId, bool withPrivilege)
        {
            // The comparison with true also catches a null model: null?.IsValidModel() is null,
            // which is not true, so the method fails without touching storage.
            if (configurationModel?.IsValidModel() != true)
            {
                return BalanceAccountConfigurationResult.MakeFailure("BALANCE_ACCOUNT_CONFIGURATION_NOT_VALID");
            }

            try
            {
                // The configuration is saved first, then the record is reloaded so the success
                // result carries current data.
                await balanceAccountProvider.AddOrUpdateBalanceAccountConfigurationAsync(configurationModel, balanceAccountId, withPrivilege);

                var balanceAccount = await balanceAccountProvider.GetByIdAsync(balanceAccountId);
                // A blank or whitespace name such as "  " keeps the existing name and skips the
                // second write.
                if (!string.IsNullOrWhiteSpace(configurationModel.BalanceAccountName))
                {
                    balanceAccount.Name = configurationModel.BalanceAccountName;
                    await balanceAccountProvider.UpdateAsync(balanceAccount);
                }

                return BalanceAccountConfigurationResult.MakeSuccess(balanceAccount);
            }
            catch (Exception ex)
            {
                traceService.Error($"Error updating BalanceAccount Configuration, balanceAccountId: {balanceAccountId}", ex);
                return BalanceAccountConfigurationResult.MakeFailure("BALANCE_ACCOUNT_CONFIGURATION_ERROR_UPDATE");
            }
        }

        /// <summary>
        /// Unlike GetBalanceAccountAsync, a missing account throws here.
        /// </summary>
        public async Task<BalanceAccountBalanceResult> GetBalanceAccountBalanceAsync(int id)
        {
            var balanceAccount = await balanceAccountProvider.GetByIdWithPrivilegeAsync(id);
            if (balanceAccount == null) { throw new BalanceAccountNotFoundException(id); }

            // The status check builds the result object, and the next lines overwrite its amount
            // fields with the issuer's current figures.
            var balanceAccountBalance = await externalCardIssuerManager.VerifyBalanceAccountStatusAsync(balanceAccount);

            var balance = await externalCardIssuerManager.GetBalanceAccountBalanceAsync(balanceAccount.ExternalId);
            balanceAccountBalance.Available = balance.Available;
            balanceAccountBalance.Balance = balance.Balance;
            balanceAccountBalance.Reserved = balance.Reserved;
            balanceAccountBalance.Sigle = getSigleFromCurrencyCode(balance.CurrencyCode);

            return balanceAccountBalance;
        }

        /// <summary>
        /// Searches the app manager's currencies one by one for a matching Code. An unknown or null
        /// code gives a null symbol.
        /// </summary>
        private string getSigleFromCurrencyCode(string currencyCode)
        {
            return appManager.Devises.FirstOrDefault(devise => devise.Code == currencyCode)?.Sigle;
        }

        /// <summary>
        /// Calls the issuer once per account, one after another, so the time taken grows with the
        /// number of accounts. The summary keeps the provider's order.
        /// </summary>
        public async Task<List<BalanceAccountBalanceSummary>> GetBalanceAccountBalanceAsync()
        {
            var balanceAccounts = await balanceAccountProvider.GetBalanceAccountsAsync();
            var balanceSummary = new List<BalanceAccountBalanceSummary>();

            foreach (var balanceAccount in balanceAccounts)
            {
                var balanceAccountBalance = await externalCardIssuerManager.GetBalanceAccountBalanceAsync(balanceAccount.ExternalId);
                balanceSummary.Add(new BalanceAccountBalanceSummary
                {
                    Id = balanceAccount.Id,
                    Balance = balanceAccountBalance.Balance
                });
            }

            return balanceSummary;
        }

        /// <summary>
        /// Fetches one page of issuer transfers selected by cursor, month and year, then loads the
        /// local card transactions for those transfer ids in a single query and joins them in
        /// memory.
        /// </summary>
        public async Task<IList<BalanceAccountTransactionResult>> GetBalanceAccountTransactionsAsync(int id, BalanceAccountTransactionQueryOptions option)
        {
            var balanceAccount = await balanceAccountProvider.GetByIdWithPrivilegeAsync(id);
            var result = await externalCardIssuerManager.GetBalanceAccountTransactionsAsync(
                balanceAccount.ExternalId,
                option.Cursor,
                option.Month,
                option.Year);

            var cardTransactions = new List<CardTransactionDetail>();
            // An empty page skips the local query and returns an empty list.
            if (result.Any())
            {
                var cardtransactions = await transactionProvider.GetBalanceAccountTransactionsByExternalIdsAsync(
                    balanceAccount.ExternalId,
                    result.Select(x => x.TransferExternalId));
                cardTransactions = cardtransactions;
            }

            return result.Select(d =>
            {
                // This is a linear search for each transfer. If several local rows share an
                // ExternalId, the first one wins.
                var cardTransaction = cardTransactions.FirstOrDefault(t => t.ExternalId == d.TransferExternalId);
                var balanceAccountTransactionResult = new BalanceAccountTransactionResult
                {
                    BookingDate = d.BookingDate,
                    ValueDate = d.ValueDate,
                    Sigle = getSigleFromCurrencyCode(d.CurrencyCode),
                    Amount = AmountConversionHelper.ToDecimal(d.Amount.Value, d.CurrencyCode),
                    CursorNext = d.CursorNext,
                    CursorPrev = d.CursorPrev,
                };

                // A transfer with no matching local card transaction keeps the issuer's label and
                // gets no transaction type or card details.
                if (cardTransaction == null)
                {
                    balanceAccountTransactionResult.Label = d.TransferLabel;
                    return balanceAccountTransactionResult;
                }

                // Matched transfers are tagged "CARD" and get the merchant label, card last four
                // digits, cardholder names and the local creation date as PaidOn.
                balanceAccountTransactionResult.Label = _GetPaymentTransactionLabel(cardTransaction);
                balanceAccountTransactionResult.TransactionType = "CARD";
                balanceAccountTransactionResult.LastFour = cardTransaction.LastFour;
                balanceAccountTransactionResult.CardHolderFirstName = cardTransaction.CardHolderFirstName;
                balanceAccountTransactionResult.CardHolderLastName = cardTransaction.CardHolderLastName;
                balanceAccountTransactionResult.PaidOn = cardTransaction.CreationDate;
                return balanceAccountTransactionResult;
            }).ToList();
        }

        /// <summary>
        /// MerchantName "Cafe" with MerchantCity "Lyon" gives "Cafe - Lyon". An empty or null city
        /// gives just "Cafe".
        /// </summary>
        private static string _GetPaymentTransactionLabel(CardTransactionDetail cardTransaction)
        {
            if (!string.IsNullOrEmpty(cardTransaction.MerchantCity))
            {
                return cardTransaction.MerchantName + " - " + cardTransaction.MerchantCity;
            }
            return cardTransaction.MerchantName;
        }

        /// <summary>
        /// Only the stored ExternalId is sent to the issuer. The query options are not passed on.
        /// </summary>
        public async Task<bool> HasAnyBalanceAccountTransactionsAsync(int id, BalanceAccountTransactionQueryOptions option)
        {
            var balanceAccount = await balanceAccountProvider.GetByIdWithPrivilegeAsync(id);
            return await externalCardIssuerManager.HasAnyBalanceAccountTransactionsAsync(balanceAccount.ExternalId);
        }

        /// <summary>
        /// Rebuilds the issuer response from the stored external ids and status, so a fresh
        /// onboarding URL can be requested without creating anything again.
        /// </summary>
        public async Task<BalanceAccountOnBoardingResult> UpdateBalanceAccountOnBoardingAsync(int balanceAccountId)
        {
            var balanceAccount = await balanceAccountProvider.GetByIdWithPrivilegeAsync(balanceAccountId);
            if (balanceAccount == null)
            {
                // Unlike the other failure keys in this class, this one is not upper snake case.
                return BalanceAccountOnBoardingResult.MakeFailure("BalanceAccountNotFound");
            }

            var partnerResponse = new BalanceAccountPartnerCreationResponse
            {
                AccountHolderId = balanceAccount.ExternalAccountHolderId,
                LegalEntityId = balanceAccount.ExternalLegalEntityId,
                BalanceAccountId = balanceAccount.ExternalId,
                Status = balanceAccount.Status
            };
            partnerResponse.OnBoardingUrl = await externalCardIssuerManager.GetBalanceAccountOnBoardingUrlAsync(partnerResponse, connectedUser);

            return BalanceAccountOnBoardingResult.MakeSuccess(partnerResponse.OnBoardingUrl);
        }

        public async Task<int> CountBalanceAccountsAsync()
        {
            return await balanceAccountProvider.BalanceAccountLinkedToUserCountAsync();
        }

        /// <summary>
        /// Returns null when no account matches, unlike GetBalanceAccountAsync, which returns an
        /// empty item.
        /// </summary>
        public async Task<BalanceAccountItem> GetByAccountHolderIdAsync(string externalAccountHolderId)
        {
            var balanceAccount = await balanceAccountProvider.GetByAccountHolderIdAsync(externalAccountHolderId);
            return balanceAccount != null ? BalanceAccountItem.Build(balanceAccount) : null;
        }

        /// <summary>
        /// Mails the configured watcher addresses about a company that is not onboarded. The work
        /// is synchronous, and the method returns an already completed task.
        /// </summary>
        public Task WarnAboutOnboarding(AvailableForOnBoardingCompany company)
        {
            var emails = globalSettings.Value.CardIssuing.WatcherMails;
            // With no watcher addresses configured, only a warning is traced and nothing is sent.
            if (emails == null || !emails.Any())
            {
                traceService.Warning("BalanceAccountManager.WarnAboutOnboarding: No target email found");
                return Task.CompletedTask;
            }

            // The country and account may be null. Their names then go into the mail as null
            // instead of failing.
            var country = companyProvider.GetCompanyCountry(company.LegalEntityId);
            var account = accountProvider.Get(connectedUser.AccountID);

            var mailParameters = new NotOnboardedBalanceAccountMailParameters
            {
                AccountID = connectedUser.AccountID,
                AccountName = account?.FacturationName,
                LegalEntityId = company.LegalEntityId,
                CompanyName = company.Name,
                CountryId = company.CountryId,
                CountryName = country?.Name,
                OnboardingType = company.OnboardingType,
                FirstName = connectedUser.FirstName,
                LastName = connectedUser.LastName,
                MailAddress = connectedUser.Mail,
            };

            // The mail language is fixed to "fr" whatever the user or company is.
            mailService.SendNotOnboardedBalanceAccount(emails, "fr", mailParameters);
            return Task.CompletedTask;
        }

        /// <summary>
        /// Country configuration picks one of three paths. Without IBAN creation, the configured
        /// IBAN is stored with an empty external id. A non-NL country first gets an NL IBAN stored
        /// as the main one, then a local IBAN. An NL country makes only the local call. The record
        /// is saved in all three cases.
        /// </summary>
        public async Task<IbanCreationResult> CreateIbanAsync(BalanceAccountModel balanceAccount)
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
                    // For non-NL Ibans, first create an intermediate NL Iban from external card issuer solution.
                    var intermediateIbanResult = await externalCardIssuerManager.CreateIbanAsync(balanceAccount.ExternalId, "NL", false);
                    // A null result from the issuer leaves the main IBAN fields as they were.
                    if (intermediateIbanResult != null)
                    {
                        balanceAccount.SetIban(intermediateIbanResult.Iban, intermediateIbanResult.IbanExternalExternalId);
                    }
                }

                // Then create the local Iban from external card issuer solution.
                var ibanResult = await externalCardIssuerManager.CreateIbanAsync(balanceAccount.ExternalId, config.IbanCountryIsoCode, !config.IsNlIban);
                if (ibanResult != null)
                {
                    balanceAccount.SetLocalIban(ibanResult.Iban, ibanResult.IbanExternalExternalId);
                }
            }

            await balanceAccountProvider.UpdateAsync(balanceAccount);

            // The result reports the main IBAN fields, not the local IBAN set just above.
            return new IbanCreationResult(balanceAccount.IbanExternalId, balanceAccount.Iban);
        }

        /// <summary>
        /// Builds the payload for the issuer from the local record, the legal entity's name and
        /// intra-community VAT, and the country configuration. The onboarding URL request comes
        /// second because it needs the ids in the preparation response.
        /// </summary>
        private async Task<BalanceAccountPartnerCreationResponse> createBalanceAccountForPartnerAsync(BalanceAccountModel balanceAccount)
        {
            var legalEntityInfo = await balanceAccountProvider.GetLegalEntityBaseInfoAsync(balanceAccount.LegalEntityId);
            var config = await cardCountryConfigurationProvider.GetForCountryAsync(balanceAccount.CountryID);

            var legalEntityDataForExternalPartner = new LegalEntityDataForExternalPartner()
            {
                Id = balanceAccount.Id,
                TenantId = getAccountTenantId(),
                Name = balanceAccount.Name,
                CountryCode = config.CountryIsoCode,
                LegalEntityId = balanceAccount.LegalEntityId,
                AccountId = balanceAccount.AccountId,
                TaxNumber = legalEntityInfo.IntraCommunityVat,
                LegalEntityName = legalEntityInfo.Name,
                CanCreateIban = config.CanCreateIban
            };

            var partnerResponse = await externalCardIssuerManager.PrepareBalanceAccountAsync(legalEntityDataForExternalPartner);

            partnerResponse.OnBoardingUrl = await externalCardIssuerManager.GetBalanceAccountOnBoardingUrlAsync(partnerResponse, connectedUser);

            return partnerResponse;
        }

        /// <summary>
        /// The null-conditional lets a null argument return false instead of throwing, though
        /// CreateBalanceAccountAsync already rejects null before calling this.
        /// </summary>
        private static bool _IsValid(BalanceAccountForCreation balanceAccountForCreation)
        {
            return !string.IsNullOrEmpty(balanceAccountForCreation?.Name)
                   && balanceAccountForCreation.LegalEntityId != 0;
        }

        /// <summary>
        /// Any record for the legal entity counts, whatever its status.
        /// </summary>
        private async Task<bool> isExistingBalanceAccountAsync(BalanceAccountForCreation balanceAccount)
        {
            return await balanceAccountProvider.GetBalanceAccountByLegalEntityIdAsync(balanceAccount.LegalEntityId) != null;
        }

        /// <summary>
        /// Currency and country come from the legal entity, not the request. The creation time
        /// comes from the clock service in UTC. The last argument is chosen by whether the country
        /// can create IBANs.
        /// </summary>
        private async Task<BalanceAccountModel> createBalanceAccountAsync(BalanceAccountForCreation balanceAccount)
        {
            var legalEntityInfo = await balanceAccountProvider.GetLegalEntityBaseInfoAsync(balanceAccount.LegalEntityId);
            var currency = appManager.GetDevise(legalEntityInfo.DeviseId);
            var config = await cardCountryConfigurationProvider.GetForCountryAsync(legalEntityInfo.CountryId);

            var balanceAccountEntity = BalanceAccountModel.Create(connectedUser.AccountID, balanceAccount.LegalEntityId, balanceAccount.Name,
                currency.ID, currency.Code, legalEntityInfo.CountryId, clockService.GetUtcNow(),
                config.CanCreateIban ? "AdyenBank" : "AdyenVostro");

            // After this call the entity's Id is used for the issuer payload and for the cleanup
            // delete.
            await balanceAccountProvider.CreateAsync(balanceAccountEntity);
            return balanceAccountEntity;
        }

        /// <summary>
        /// These four values are what later methods depend on: ExternalId for balances and
        /// transactions, ExternalLegalEntityId for associations and finalization, and all of them
        /// for rebuilding onboarding requests.
        /// </summary>
        private async Task updateBalanceAccountWithPartnerExternalIdsAsync(BalanceAccountModel balanceAccount, BalanceAccountPartnerCreationResponse partnerResponse)
        {
            balanceAccount.ExternalId = partnerResponse.BalanceAccountId;
            balanceAccount.ExternalAccountHolderId = partnerResponse.AccountHolderId;
            balanceAccount.ExternalLegalEntityId = partnerResponse.LegalEntityId;
            balanceAccount.Status = partnerResponse.Status;
            await balanceAccountProvider.UpdateAsync(balanceAccount);
        }

        private Guid? getAccountTenantId()
        {
            // The null-conditional only guards a null app manager. The tenant id is read from the
            // connected user's account.
            return appManager?.GetAccount(connectedUser.AccountID).GalratixID;
        }
        
        /// <summary>
        /// Records with unknown ids are traced and ignored rather than reported to the caller.
        /// </summary>
        public async Task UpdateBalanceAccountStatusAsync(UpdateBalanceAccountStatusRequest updateBalanceAccountStatusRequest)
        {
            var balanceAccount = await balanceAccountProvider.GetByIdAsync(updateBalanceAccountStatusRequest.BalanceAccountId);
            if (balanceAccount == null)
            {
                traceService.Warning($"BalanceAccountManager.UpdateBalanceAccountAsync: BalanceAccountModel with id {updateBalanceAccountStatusRequest.BalanceAccountId} not found");
                return;
            }
            // Starting from NotFound means a status string matching no case, including one with
            // different casing, is traced below and nothing is saved.
            var result = IssuedCardBalanceAccountUpdateResult.NotFound;
            switch (updateBalanceAccountStatusRequest.Status)
            {
                case "Inactive":
                    result = balanceAccount.Inactivate(updateBalanceAccountStatusRequest.LastInvalidKycReceivedDate);
                    break;
                case "Active":
                    result = balanceAccount.Activate();
                    break;
                case "Pending":
                    result = balanceAccount.Pending(updateBalanceAccountStatusRequest.LastInvalidKycReceivedDate);
                    break;
                case "TosDeadLine":
                    result = balanceAccount.ChangeDeadLine(updateBalanceAccountStatusRequest.StatusDeadLine, updateBalanceAccountStatusRequest.LastInvalidKycReceivedDate);
                    break;
            }

            // The model methods can also return NotFound, for example when the transition does not
            // apply. Such a result is traced the same way as an unknown status, and no save
            // happens.
            if (result == IssuedCardBalanceAccountUpdateResult.NotFound)
            {
                traceService.Warning($"BalanceAccountManager.UpdateBalanceAccountAsync: BalanceAccountModel with id {updateBalanceAccountStatusRequest.BalanceAccountId} not {updateBalanceAccountStatusRequest.Status}");
                return;
            }

            await balanceAccountProvider.UpdateAsync(balanceAccount);
        }

        public async Task<bool> IsCardIssuingActivatedForUserAsync(int accountId)
        {
            return await balanceAccountProvider.IsCardIssuingActivatedForUserAsync(accountId);
        }

        /// <summary>
        /// A synchronous counterpart of IsCardIssuingActivatedForUserAsync, delegating to the
        /// provider's synchronous check.
        /// </summary>
        public bool IsCardIssuingActivated(int accountId)
        {
            return balanceAccountProvider.IsCardIssuingActivated(accountId);
        }

        /// <summary>
        /// Looks up associations at the issuer by the stored external legal entity id.
        /// </summary>
        public async Task<BalanceAccountEntityAssociations> GetBalanceAccountEntityAssociationsAsync(int id)
        {
            var balanceAccount = await balanceAccountProvider.GetByIdWithPrivilegeAsync(id);
            return await externalCardIssuerManager.GetBalanceEntityAssociationsAsync(balanceAccount.ExternalLegalEntityId);
        }

        /// <summary>
        /// Validation happens before any issuer call. The issuer is asked to finalize first, and
        /// the local record is marked as waiting for finalization only after the issuer succeeds.
        /// </summary>
        public async Task<BalanceAccountFinalizationResult> FinalizeCreationBalanceAccountAsync(int id, BalanceAccountEntityAssociationsRequest balanceAccountEntityAssociationsRequest)
        {
            var balanceAccount = await balanceAccountProvider.GetByIdWithPrivilegeAsync(id);
            if (!_EnsureRequestIsValid(balanceAccountEntityAssociationsRequest))
            {
                traceService.Error($"Not valid data with balanceAccount ${id}");
                return BalanceAccountFinalizationResult.MakeFailure("BALANCE_ACCOUNT_FINALIZATION_DATA_ERROR");
            }

            var result = await externalCardIssuerManager.FinalizeCreationBalanceAccountAsync(balanceAccount.ExternalLegalEntityId, balanceAccountEntityAssociationsRequest);
            // An issuer failure is passed straight back, and the local record is left untouched.
            if (!result.Success)
            {
                return result;
            }

            try
            {
                // Records the current UTC time and the terms-of-service document id from the
                // request. The record is saved only when the model reports HasBeenUpdated.
                var updateResult = balanceAccount.WaitingFinalization(
                    clockService.GetUtcNow(),
                    balanceAccountEntityAssociationsRequest.BalanceAccountToSAdyenAccountRequest.TermsOfServiceDocumentId
                );

                if (updateResult == IssuedCardBalanceAccountUpdateResult.HasBeenUpdated)
                {
                    await balanceAccountProvider.UpdateAsync(balanceAccount);
                }
            }
            catch (BalanceAccountNotFoundException ex)
            {
                traceService.Error($"An internal error occurred during BalanceAccount update, balanceAccountId : ${id}.", ex);
                return BalanceAccountFinalizationResult.MakeFailure("BALANCE_ACCOUNT_NOT_FOUND");
            }
            catch (Exception ex)
            {
                traceService.Error($"An internal error occurred during the finalization of the account ${id}.", ex);
                return BalanceAccountFinalizationResult.MakeFailure("BALANCE_ACCOUNT_INTERNAL_ERROR");
            }

            return result;
        }

        /// <summary>
        /// Requires every section to be present, at least one individual, and a non-empty industry
        /// code in the business line.
        /// </summary>
        private static bool _EnsureRequestIsValid(BalanceAccountEntityAssociationsRequest balanceAccountEntityAssociationsRequest)
        {
            return balanceAccountEntityAssociationsRequest != null
                && balanceAccountEntityAssociationsRequest.BalanceAccountEntityAssociationIndividualsRequest != null
                && balanceAccountEntityAssociationsRequest.BalanceAccountEntityAssociationIndividualsRequest.Any()
                && balanceAccountEntityAssociationsRequest.BalanceAccountOrganizationRequest != null
                && balanceAccountEntityAssociationsRequest.BalanceAccountBusinessLineRequest != null
                && balanceAccountEntityAssociationsRequest.BalanceAccountToSAdyenAccountRequest != null
                && !string.IsNullOrEmpty(balanceAccountEntityAssociationsRequest.BalanceAccountBusinessLineRequest.IndustryCode);
        }

        /// <summary>
        /// A missing account throws. Otherwise the issuer reports the status for the stored record.
        /// </summary>
        public async Task<BalanceAccountStatusResult> GetBalanceAccountStatusAsync(int id)
        {
            var balanceAccount = await balanceAccountProvider.GetByIdWithPrivilegeAsync(id);
            if (balanceAccount == null)
            {
                throw new BalanceAccountNotFoundException(id);
            }

            return await externalCardIssuerManager.GetBalanceAccountStatusAsync(balanceAccount);
        }
    }
}
