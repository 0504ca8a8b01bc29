using obsario.Model.Models;
using obsario.Provider;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace obsario.Model.Manager
{
    /// <summary>
    /// Payment (balance) account operations: creation, configuration, balances, onboarding,
    /// transactions, IBAN and card issuing activation checks.
    /// </summary>
    public interface IBalanceAccountManager
    {
        /// <summary>
        /// Creation d'un nouveau compte de paiement
        /// </summary>
        Task<BalanceAccountCreationResult> CreateBalanceAccountAsync(BalanceAccountForCreation balanceAccountForCreation);

        /// <summary>
        /// Recuperation de tous les comptes de paiement pour un utilisateur
        /// </summary>
        Task<List<BalanceAccountItem>> GetBalanceAccountsAsync();

        /// <summary>
        /// Recuperation d'un compte de paiement specifique
        /// </summary>
        Task<BalanceAccountItem> GetBalanceAccountAsync(int id);

        /// <summary>
        /// Get the BalanceAccount configuration.
        /// </summary>
        Task<BalanceAccountConfigurationDetail> GetConfigurationByBalanceAccountIdAsync(int balanceAccountId);

        /// <summary>
        /// Two overloads take either a detail or a model; withPrivilege is passed through to the
        /// implementation.
        /// </summary>
        Task<BalanceAccountConfigurationResult> AddOrUpdateBalanceAccountConfigurationAsync(BalanceAccountConfigurationDetail configurationDetail, int balanceAccountId, bool withPrivilege);

        Task<BalanceAccountConfigurationResult> AddOrUpdateBalanceAccountConfigurationAsync(BalanceAccountConfigurationModel configurationModel, int balanceAccountId, bool withPrivilege);

        /// <summary>
        /// Recupère le solde d'un BalanceAccount spécifique
        /// </summary>
        Task<BalanceAccountBalanceResult> GetBalanceAccountBalanceAsync(int id);

        /// <summary>
        /// Recupère le solde des Balances Accounts de l'utilisateur connecté
        /// </summary>
        Task<List<BalanceAccountBalanceSummary>> GetBalanceAccountBalanceAsync();

        /// <summary>
        /// Get entity associations for the balance account in the provider
        /// </summary>
        Task<BalanceAccountEntityAssociations> GetBalanceAccountEntityAssociationsAsync(int id);

        /// <summary>
        /// Completes a creation started earlier using the entity associations sent in the request;
        /// the id is the local balance account id.
        /// </summary>
        Task<BalanceAccountFinalizationResult> FinalizeCreationBalanceAccountAsync(int id, BalanceAccountEntityAssociationsRequest balanceAccountEntityAssociationsRequest);

        /// <summary>
        /// Recuperation de la liste des transactions depuis l'api BalanceAccount en mode utilisateur
        /// </summary>
        Task<IList<BalanceAccountTransactionResult>> GetBalanceAccountTransactionsAsync(int id, BalanceAccountTransactionQueryOptions option);

        /// <summary>
        /// Cheaper check than fetching the transaction list when only their existence matters.
        /// </summary>
        Task<bool> HasAnyBalanceAccountTransactionsAsync(int id, BalanceAccountTransactionQueryOptions option);

        /// <summary>
        /// Recuperation du nombre total de balance account en administration
        /// </summary>
        Task<int> CountBalanceAccountsAsync();

        /// <summary>
        /// Recuperation de la liste des entreprises dispo pour un onboarding en administration
        /// </summary>
        Task<List<AvailableForOnBoardingCompany>> GetAvailableCompaniesAsync();

        /// <summary>
        /// Nombre total des entreprises dispo pour un onboarding en administration
        /// </summary>
        Task<int> CountAvailableCompaniesAsync();

        /// <summary>
        /// Mise a jour du statut d'un compte de paiment en administration
        /// </summary>
        Task UpdateBalanceAccountStatusAsync(UpdateBalanceAccountStatusRequest updateBalanceAccountStatusRequest);

        /// <summary>
        /// Lancement du processus d'onboarding BalanceAccount en admin
        /// </summary>
        Task<BalanceAccountOnBoardingResult> UpdateBalanceAccountOnBoardingAsync(int balanceAccountId);

        /// <summary>
        /// Recupére le balance Account à partir de l'external account holder id
        /// </summary>
        Task<BalanceAccountItem> GetByAccountHolderIdAsync(string externalAccountHolderId);

        /// <summary>
        /// Info Admins of an upcoming onboarding
        /// </summary>
        /// <param name="company"></param>
        /// <returns></returns>
        Task WarnAboutOnboarding(AvailableForOnBoardingCompany company);

        Task<IbanCreationResult> CreateIbanAsync(BalanceAccountModel balanceAccount);

        /// <summary>
        /// Asynchronous per-user check, alongside the synchronous IsCardIssuingActivated below that
        /// takes the same account id.
        /// </summary>
        Task<bool> IsCardIssuingActivatedForUserAsync(int accountId);

        bool IsCardIssuingActivated(int accountId);

        /// <summary>
        /// Lightweight list intended to fill filter choices.
        /// </summary>
        Task<List<BalanceAccountFilterModel>> GetBalanceAccountsForFilteringAsync();

        /// <summary>
        /// Status read for a local id, unlike the external manager overload that takes the whole
        /// account model.
        /// </summary>
        Task<BalanceAccountStatusResult> GetBalanceAccountStatusAsync(int id);
    }
}
