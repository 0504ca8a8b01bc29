/*
 * Implements the external card issuer manager contract for the mobile app. Every member throws
 * NotImplementedException, including the balance account, transaction, card, IBAN and encrypted
 * card secret members. None of the methods is async, so the exception is raised at the call itself
 * and is not stored in a returned task. It therefore surfaces where the method is invoked, even if
 * the task would only be awaited later.
 */
#nullable enable
using obsario.Model;
using obsario.Model.Manager;
using obsario.Model.Models;
using obsario.Mobile.Core.WebServices;
using obsario.Provider;
using obsario.WebServices;

namespace obsario.Mobile.Core.Services
{
    public class ExternalCardIssuerService : IExternalCardIssuerManager
    {
        #region LegalEntity

        /// <summary>
        /// Each member of this region throws as soon as it is called, whatever its arguments, null
        /// included.
        /// </summary>
        public Task<BalanceAccountPartnerCreationResponse> PrepareBalanceAccountAsync(LegalEntityDataForExternalPartner legalEntityData)
        {
            throw new NotImplementedException();
        }

        public Task<BalanceAccountFinalizationResult> FinalizeCreationBalanceAccountAsync(string legalEntityId,
            BalanceAccountEntityAssociationsRequest balanceAccountEntityAssociationsRequest)
        {
            throw new NotImplementedException();
        }

        public Task<BalanceAccountEntityAssociations> GetBalanceEntityAssociationsAsync(string legalEntityId)
        {
            throw new NotImplementedException();
        }

        public Task<string?> GetBalanceAccountOnBoardingUrlAsync(BalanceAccountPartnerCreationResponse partnerResponse, ConnectedUser connectedUser)
        {
            throw new NotImplementedException();
        }

        public Task<BalanceAccountStatusResult> GetBalanceAccountStatusAsync(BalanceAccountModel balanceAccount)
        {
            throw new NotImplementedException();
        }

        #endregion

        #region Card

        /// <summary>
        /// The same holds for the card region: no argument is read before the throw.
        /// </summary>
        public Task<bool> HasAnyBalanceAccountTransactionsAsync(string externalId)
        {
            throw new NotImplementedException();
        }

        public Task<BalanceAccountBalance> GetBalanceAccountBalanceAsync(string externalId)
        {
            throw new NotImplementedException();
        }

        public Task<IList<BalanceAccountTransaction>> GetBalanceAccountTransactionsAsync(string externalId, string cursor)
        {
            throw new NotImplementedException();
        }

        public Task<IList<BalanceAccountTransaction>> GetBalanceAccountTransactionsAsync(string externalId, string cursor, int month, int year, int limit)
        {
            throw new NotImplementedException();
        }

        public Task<BalanceAccountBalanceResult> VerifyBalanceAccountStatusAsync(BalanceAccountModel balanceAccount)
        {
            throw new NotImplementedException();
        }

        public Task<CreatedIssuedCardExternal> CreateCardForUser(CardCreationInfo cardCreationInfo)
        {
            throw new NotImplementedException();
        }

        public Task CloseCardAsync(string externalCardId)
        {
            throw new NotImplementedException();
        }

        public Task UpdateCardConfigurationAsync(CardConfigurationInfo cardConfigurationInfo)
        {
            throw new NotImplementedException();
        }

        public Task SuspendCardAsync(string externalCardId)
        {
            throw new NotImplementedException();
        }

        public Task ActivateCardAsync(string externalCardId)
        {
            throw new NotImplementedException();
        }

        public Task<IbanCreationResult> CreateIbanAsync(string balanceAccountExternalId, string issuingCountryCode, bool isVirtual = false)
        {
            throw new NotImplementedException();
        }

        public Task<AuthMethodCardResponse> ConfigureAuthMethod(PartnerUpdateIssuedCardRequest request)
        {
            throw new NotImplementedException();
        }

        public Task<AdyenRevealCardPinResponse> GetCardPinEncrypted(AdyenRevealCardRequest adyenRevealCardRequest)
        {
            throw new NotImplementedException();
        }

        public Task<AdyenRevealCardResponse> GetCardPanEncrypted(AdyenRevealCardRequest adyenRevealCardRequest)
        {
            throw new NotImplementedException();
        }

        public Task<AdyenChangeCardPinResponse> ChangeCardPinEncrypted(AdyenChangeCardPinRequest adyenChangeCardPinRequest)
        {
            throw new NotImplementedException();
        }

        public Task<AdyenPublicKeyResponse> GetPublicKeyPin()
        {
            throw new NotImplementedException();
        }

        public Task<AdyenPublicKeyResponse> GetPublicKeyPinChange()
        {
            throw new NotImplementedException();
        }

        public Task<AdyenPublicKeyResponse> GetPublicKeyPan()
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
