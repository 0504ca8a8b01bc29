/*
 * Resolves the external balance account and issued card ids to use for a card transaction,
 * creating local records when they are absent. The public method finds the first admin of the
 * account, then gets or creates the balance account for that admin's AccountID, then gets or
 * creates the card by external id inside that balance account, with the admin as holder. Each step
 * needs the previous step's result, so the order cannot change.
 */
using obsario.Exceptions;
using obsario.Model;
using obsario.Model.Exceptions.CardIssuing;
using obsario.Model.Manager;
using obsario.Model.Services;
using obsario.Provider;
using System;
using System.Threading.Tasks;

namespace obsario.Manager.CardIssuing.CardTransactions
{
    public class BredCardTransactionManager : IBredCardTransactionManager
    {
        private readonly IBalanceAccountProvider balanceAccountProvider;

        private readonly IClockService clockService;

        private readonly IAppManager appManager;

        private readonly IIssuedCardProvider issuedCardProvider;

        /// <summary>
        /// Passed through to IssuedCardModel.CreateGenericCard when a card has to be created.
        /// </summary>
        private obsario.Model.In2fContext obsaRioContext;

        public BredCardTransactionManager(
            IBalanceAccountProvider balanceAccountProvider,
            IClockService clockService,
            IAppManager appManager,
            IIssuedCardProvider issuedCardProvider,
            obsario.Model.In2fContext obsaRioContext)
        {
            this.balanceAccountProvider = balanceAccountProvider;
            this.clockService = clockService;
            this.appManager = appManager;
            this.issuedCardProvider = issuedCardProvider;
            this.obsaRioContext = obsaRioContext;
        }

        public async Task<DefaultTransactionAccountInfo> GetTransactionDefaultAccountInfoAsync(string accountUniqueId, string lastFour, string externalIssuedCardId)
        {
            var admin = await this.balanceAccountProvider.GetFirstAdminForAccountAsync(accountUniqueId);
            // Without an admin there is no account id for the balance account and no holder for a
            // new card, so the method fails right away.
            if (admin is null)
            {
                throw new obsarioException("Unable to find admin for account " + accountUniqueId);
            }
            var balanceAccount = await this.ensureBalanceAccountExistAsync(admin.AccountID);
            var card = await this.ensureBredCardExistAsync(externalIssuedCardId, balanceAccount.Id, lastFour, admin);
            
            return new DefaultTransactionAccountInfo
            {
                ExternalBalanceAccountId = balanceAccount.ExternalId,
                ExternalIssuedCardId = card.CardExternalId,
            };
        }

        /// <summary>
        /// Get-or-create. It returns the balance account stored for the account. Otherwise it
        /// builds one from the first company found for that id, using the company's name and
        /// country, the company's currency resolved through appManager, the current UTC time and
        /// the label "Bred". It persists the new account and returns that same instance.
        /// </summary>
        private async Task<BalanceAccountModel> ensureBalanceAccountExistAsync(int accountId)
        {
            var balanceAccount = await this.balanceAccountProvider.GetBalanceAccountsForAccountAsync(accountId);
            if (balanceAccount != null)
            {
                return balanceAccount;
            }
            var company = await this.balanceAccountProvider.GetFirstCompanyByIdAsync(accountId);
            var devise = this.appManager.GetDevise(company.DeviseID);
            var newBalanceAccount = BalanceAccountModel.Create(accountId, company.ID, company.Name,
                devise.ID, devise.CodeISO, company.CountryID, this.clockService.GetUtcNow(), "Bred");
            await this.balanceAccountProvider.CreateAsync(newBalanceAccount);
            return newBalanceAccount;
        }
        
        /// <summary>
        /// Get-or-create for the card. A match is looked up by balance account and external id
        /// together, so the same external id under another balance account does not count as
        /// existing. A new card gets the given last four digits and the admin as holder.
        /// </summary>
        private async Task<IssuedCardModel> ensureBredCardExistAsync(string externalCardId, int balanceAccountId,
            string lastFour,
            UserModel cardHolder)
        {
            var issuedCard = await this.issuedCardProvider
                .FindByDefaultCardByExternalIdAsync(balanceAccountId, externalCardId);
            if (issuedCard != null)
            {
                return issuedCard;
            }

            var newCard = IssuedCardModel.CreateGenericCard(new GenericCardCreationInfo
            {
                ExternalId = externalCardId,
                LastFour = lastFour,
                BalanceAccountId = balanceAccountId,
                Admin = cardHolder
            }, this.clockService.GetUtcNow(), obsaRioContext);

            await this.issuedCardProvider.CreateIssuedCardAsync(newCard);

            return newCard;
        }
    }
}
