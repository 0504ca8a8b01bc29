/*
 * Turns a newly created issued card into a payment method record linked back to that card. Handle
 * loads the card and copies the card creator's identity into the shared ConnectedUser. It then
 * builds a payment method granted to the card holder under the company's payment-method axe, saves
 * it, and stores the returned ID and UniqueID on the card. If the company has no such axe, nothing
 * is saved. Every exception is caught and traced, so a failure never reaches the event publisher.
 */
using MediatR;
using obsario.Exceptions;
using obsario.Model;
using obsario.Model.DomainEvents;
using obsario.Model.DomainEvents.CardIssuing.IssuedCard;
using obsario.Model.Enum;
using obsario.Provider;
using obsario.Services;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace obsario.Manager.CardIssuing.IssuedCards
{
    public sealed class IssuedCardGenericCreatedEventHandler : IDomainEventHandler<IssuedCardGenericCreatedDomainEvent>
    {
        private readonly IIssuedCardProvider issuedCardProvider;
        private readonly IPaymentMethodManager paymentMethodManager;
        private readonly In2fContext obsaRioContext;
        private readonly IUserProvider userProvider;
        private readonly ConnectedUser connectedUser;
        private readonly IAxeProvider axeProvider;
        private readonly ICardIssuingTraceService traceService;

        public IssuedCardGenericCreatedEventHandler(IIssuedCardProvider issuedCardProvider,
            IPaymentMethodManager paymentMethodManager,
            In2fContext obsaRioContext,
            IUserProvider userProvider,
            ConnectedUser connectedUser,
            IAxeProvider axeProvider,
            ICardIssuingTraceService traceService)
        {
            this.issuedCardProvider = issuedCardProvider;
            this.paymentMethodManager = paymentMethodManager;
            this.obsaRioContext = obsaRioContext;
            this.userProvider = userProvider;
            this.connectedUser = connectedUser;
            this.axeProvider = axeProvider;
            this.traceService = traceService;
        }

        public async Task Handle(IssuedCardGenericCreatedDomainEvent notification, CancellationToken cancellationToken)
        {
            try
            {
                var cardModel = await issuedCardProvider.GetByIdAsync(notification.CardId);
                // CardCreatorId must be set; if it is null, .Value throws and the general catch
                // below traces the error. The creator's identity is placed in connectedUser before
                // the build and Save calls run.
                mapConnectedUser(cardModel.CardCreatorId!.Value);
                PaymentMethodModel paymentMethodModel = populatePaymentMethodModel(cardModel);

                // A null model means the company has no payment-method axe, so the card is left
                // without a payment method and is not updated.
                if (paymentMethodModel == null) return;

                PaymentMethodModel savedPaymentMethodModel = paymentMethodManager.Save(paymentMethodModel);

                // The IDs written onto the card come from the model returned by Save, not from the
                // one built here.
                cardModel.SetPaymentMethod(savedPaymentMethodModel.ID, savedPaymentMethodModel.UniqueID);
                await issuedCardProvider.UpdateIssuedCardAsync(cardModel);
            }
            catch (obsarioException ex)
            {
                // An obsarioException is traced with the event's card and balance account IDs. The
                // null-conditional operators keep the message from throwing if the notification is
                // null.
                traceService.Error($"Error while handling IssuedCardGenericCreatedDomainEvent with custom exception: cardId={notification?.CardId}, balanceAccountId={notification?.BalanceAccountId}", ex);
            }
            catch (Exception ex)
            {
                traceService.Error("Error while handling IssuedCardGenericCreatedDomainEvent : " + ex.Message, ex);
            }

        }

        private PaymentMethodModel populatePaymentMethodModel(IssuedCardModel issuedCardModel)
        {
            (string Code, string Name, string Type) defCodeType = _GetCardInfo(issuedCardModel.CardType);
            PaymentMethodModel paymentMethod = new(){
                Code = defCodeType.Code + "_" + issuedCardModel.CardExternalId,
                IsPro = true,
                IsDebitingCompany = true,
                CardNumber = issuedCardModel.LastFour ?? "",
                MakeCommentMandatory = false,
                RestreintGrantings = true,
                Type = defCodeType.Type,
                Name = defCodeType.Name,
                TradCode = obsaRioContext.NewGuid(),
                AdditionalMatchingInfo = issuedCardModel.CardExternalId,
            };
            UserModel user = userProvider.GetUser(issuedCardModel.CardHolderId, false);
            // Find takes the first axe whose Type is "Specific" and whose SpecificCode is
            // "PaymentMethod"; its ID becomes the payment method's AxeID.
            AxeModel paymenthMethodAxeSpec = axeProvider.GetAxes(issuedCardModel.LegalEntityId, false).Find(a => a.Type == "Specific" && a.SpecificCode == "PaymentMethod");
            if (paymenthMethodAxeSpec == null)
            {
                traceService.Warning($"No Axe PaymentMethod found for Company {issuedCardModel.LegalEntityId}");
                return null;
            }
            paymentMethod.AxeID = paymenthMethodAxeSpec.ID;
            // The card holder, not the creator, is the only user in the grant list.
            paymentMethod.Grantings = new List<GrantingsModel>
            {
                new GrantingsModel()
                {
                    Type = "User",
                    EntityID = user.ID,
                    Name = user.Name,
                }
            };
            return paymentMethod;
        }

        /// <summary>
        /// Supplies the code prefix, name and type used by populatePaymentMethodModel.
        /// </summary>
        private static (string Code, string Name, string Type) _GetCardInfo(string cardType)
        {
            return (Code: "BREDCARD", Name: "NAME_CARD_BRED", Type: "BredCard");
        }

        /// <summary>
        /// Copies the given user's account, ID, culture, company and role onto the injected
        /// ConnectedUser instance, overwriting whatever identity it held before.
        /// </summary>
        private void mapConnectedUser(int userId)
        {
            UserModel actingUser = userProvider.GetUser(userId, false);
            connectedUser.AccountID = actingUser.AccountID;
            connectedUser.ID = actingUser.ID;
            connectedUser.Culture = actingUser.Culture;
            connectedUser.CompanyID = actingUser.CompanyID;
            connectedUser.UserRole = actingUser.UserRole;
        }
    }
}
