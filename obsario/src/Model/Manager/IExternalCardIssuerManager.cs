using obsario.Model.Models;
using obsario.Provider;
using System.Threading.Tasks;

namespace obsario.Model.Manager
{
    /// <summary>
    /// Calls to the external card issuer: balance account creation and onboarding, balances,
    /// transactions, card lifecycle, IBAN creation and encrypted PAN and PIN handling. Its
    /// arguments are external identifiers, not local ids.
    /// </summary>
    public interface IExternalCardIssuerManager
    {
        /// <summary>
        /// Sending notice to the external partner to register a balance account based on the legal entity we sent (person or company)
        /// </summary>
        /// <param name="legalEntityData">Legal Entity data used to create the external balance account</param>
        /// <returns>External balance account data created</returns>
        Task<BalanceAccountPartnerCreationResponse> PrepareBalanceAccountAsync(LegalEntityDataForExternalPartner legalEntityData);

        /// <summary>
        /// Get the on boarding url for the external user
        /// </summary>
        /// <param name="partnerResponse">External balance account partner created, returned by the external provider (Bred) </param>
        /// <param name="connectedUser">User Connected</param>
        /// <returns>On boarding url used to redirect the new user to the external host in order to finish the registration</returns>
        Task<string> GetBalanceAccountOnBoardingUrlAsync(BalanceAccountPartnerCreationResponse partnerResponse, ConnectedUser connectedUser);

        /// <summary>
        /// Recupère le solde d'un BalanceAccount spécifique
        /// </summary>
        Task<BalanceAccountBalance> GetBalanceAccountBalanceAsync(string externalId);

        /// <summary>
        /// Get entity associations for the balance account in the provider
        /// </summary>
        Task<BalanceAccountEntityAssociations> GetBalanceEntityAssociationsAsync(string legalEntityId);

        /// <summary>
        /// Works on the provider's legal entity id, not the local balance account id.
        /// </summary>
        Task<BalanceAccountFinalizationResult> FinalizeCreationBalanceAccountAsync(string legalEntityId, BalanceAccountEntityAssociationsRequest balanceAccountEntityAssociationsRequest);

        /// <summary>
        /// Recuperation de la liste des transactions depuis l'api BalanceAccount
        /// </summary>
        Task<System.Collections.Generic.IList<BalanceAccountTransaction>> GetBalanceAccountTransactionsAsync(string externalId, string cursor, int month, int year, int limit);

        /// <summary>
        /// Existence check by external id alone, with no period filter.
        /// </summary>
        Task<bool> HasAnyBalanceAccountTransactionsAsync(string externalId);

        /// <summary>
        /// Creates the card at the issuer and returns its external identifiers.
        /// </summary>
        Task<CreatedIssuedCardExternal> CreateCardForUser(CardCreationInfo cardCreationInfo);

        /// <summary>
        /// Suspend, activate and close act on the issuer's card id.
        /// </summary>
        Task SuspendCardAsync(string externalCardId);

        Task ActivateCardAsync(string externalCardId);

        Task CloseCardAsync(string externalCardId);

        /// <summary>
        /// isVirtual defaults to false, so a physical IBAN is requested unless told otherwise.
        /// </summary>
        Task<IbanCreationResult> CreateIbanAsync(string balanceAccountExternalId, string issuingCountryCode, bool isVirtual = false);

        #region Card Encrypted
        /// <summary>
        /// Retrieve a public key for encrypting a card PAN
        /// </summary>
        Task<AdyenPublicKeyResponse> GetPublicKeyPan();

        /// <summary>
        /// Retrieve a public key for encrypting a card Pin
        /// </summary>
        Task<AdyenPublicKeyResponse> GetPublicKeyPin();

        /// <summary>
        /// Retrieve a public key for encrypting a card Pin change
        /// </summary>
        Task<AdyenPublicKeyResponse> GetPublicKeyPinChange();

        /// <summary>
        /// Retrieve a Card's PAN encrypted for user
        /// </summary>
        Task<AdyenRevealCardResponse> GetCardPanEncrypted(AdyenRevealCardRequest adyenRevealCardRequest);

        /// <summary>
        /// Retrieve a Card's Pin encrypted for user
        /// </summary>
        Task<AdyenRevealCardPinResponse> GetCardPinEncrypted(AdyenRevealCardRequest adyenRevealCardRequest);

        /// <summary>
        /// Change a Card's Pin encrypted for user
        /// </summary>
        Task<AdyenChangeCardPinResponse> ChangeCardPinEncrypted(AdyenChangeCardPinRequest adyenChangeCardPinRequest);
        #endregion

        /// <summary>
        /// Pushes limits and settings for a card to the issuer.
        /// </summary>
        Task UpdateCardConfigurationAsync(CardConfigurationInfo cardConfigurationInfo);

        /// <summary>
        /// Sets the authentication method for a card at the issuer.
        /// </summary>
        Task<AuthMethodCardResponse> ConfigureAuthMethod(PartnerUpdateIssuedCardRequest request);

        /// <summary>
        /// Check if the balance account status in provider
        /// </summary>
        Task<BalanceAccountBalanceResult> VerifyBalanceAccountStatusAsync(BalanceAccountModel balanceAccount);

        /// <summary>
        /// Returns the provider-side status for a whole account model.
        /// </summary>
        Task<BalanceAccountStatusResult> GetBalanceAccountStatusAsync(BalanceAccountModel balanceAccount);
    }
}
