/*
 * Handles the card-activated domain event by turning the activated issued card into a saved
 * payment method, linking it back to the card, and notifying the balance account's recipients. The
 * card creator's identity is first copied into the injected ConnectedUser. The payment method is
 * then built under the company's "Specific"/"PaymentMethod" axe and saved. Its ids are stored on
 * the card and the card is updated. Finally the balance account's external transaction state is
 * looked up and passed to each notification. Every exception is caught and traced, so the
 * publisher never sees a failure.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using MediatR;
using obsario.Exceptions;
using obsario.Model;
using obsario.Model.DomainEvents;
using obsario.Model.DomainEvents.CardIssuing.IssuedCard;
using obsario.Model.Manager;
using obsario.Model.Services;
using obsario.Provider;
using obsario.Services;

namespace obsario.Manager.CardIssuing.IssuedCards;

public sealed class IssuedCardActivatedEventHandler : IDomainEventHandler<IssuedCardActivatedDomainEvent>
{
    private readonly IIssuedCardProvider issuedCardProvider;
    private readonly IPaymentMethodManager paymentMethodManager;
    /// <summary>
    /// Used here only to generate the unique id of the new payment method.
    /// </summary>
    private readonly In2fContext obsaRioContext;
    private readonly IUserProvider userProvider;
    /// <summary>
    /// Shared scoped user object that MapConnectedUser overwrites with the card creator's identity.
    /// </summary>
    private readonly ConnectedUser connectedUser;
    private readonly IAxeProvider axeProvider;
    private readonly ICardIssuingTraceService traceService;
    private readonly IBalanceAccountProvider balanceAccountProvider;
    private readonly INotificationService notificationService;
    private readonly IExternalCardIssuerManager externalCardIssuerManager;

    public IssuedCardActivatedEventHandler(IIssuedCardProvider issuedCardProvider,
        IPaymentMethodManager paymentMethodManager,
        In2fContext obsaRioContext,
        IUserProvider userProvider, ConnectedUser connectedUser,
        IAxeProvider axeProvider,
        ICardIssuingTraceService traceService,
        IBalanceAccountProvider balanceAccountProvider,
        IBalanceAccountManager balanceAccountManager,
        INotificationService notificationService,
        IIssuedCardManager issuedCardManager,
        IExternalCardIssuerManager externalCardIssuerManager)
    {
        this.issuedCardProvider = issuedCardProvider;
        this.paymentMethodManager = paymentMethodManager;
        this.obsaRioContext = obsaRioContext;
        this.userProvider = userProvider;
        this.connectedUser = connectedUser;
        this.axeProvider = axeProvider;
        this.traceService = traceService;
        this.balanceAccountProvider = balanceAccountProvider;
        this.notificationService = notificationService;
        this.externalCardIssuerManager = externalCardIssuerManager;
    }


    public async Task Handle(IssuedCardActivatedDomainEvent notification, CancellationToken cancellationToken)
    {
        try
        {

            // The card is not null-checked. If it is missing, the dereference on the next line
            // throws, and the general catch traces it.
            var issuedCardModel = await issuedCardProvider.GetByIdAsync(notification.CardId);

            // Runs before any save, so the payment method and card updates below happen after
            // ConnectedUser holds the creator's account, company and role. A null CardCreatorId
            // makes .Value throw, which ends in the general catch.
            MapConnectedUser(issuedCardModel.CardCreatorId!.Value);

            var cardHolder = userProvider.GetUser(issuedCardModel.CardHolderId);
            PaymentMethodModel paymentMethodModel = PopulatePaymentMethodModel(issuedCardModel, cardHolder);
            // Null means the company has no PaymentMethod axe. The warning has already been
            // traced, and nothing is saved or notified.
            if (paymentMethodModel == null)
            {
                return; //trace is set in method
            }

            // Save returns the persisted method. Its ID and UniqueID are written onto the card, so
            // the card update must come after the save.
            var paymentMethod = paymentMethodManager.Save(paymentMethodModel);
            issuedCardModel.SetPaymentMethod(paymentMethod.ID, paymentMethod.UniqueID);

            await issuedCardProvider.UpdateIssuedCardAsync(issuedCardModel);

            var balanceAccount = await balanceAccountProvider.GetByIdAsync(notification.BalanceAccountId);
            // Uses the balance account's external id, not the internal one from the event. The
            // flag is passed unchanged to each recipient's notification.
            bool hasTransactions = await externalCardIssuerManager.HasAnyBalanceAccountTransactionsAsync(balanceAccount.ExternalId);

            // Recipients are selected by the "CanManageIssuedCards" key. Each one gets a separate
            // card-activated notification.
            var recipients = await balanceAccountProvider.RetrieveNotificationRecipientsAsync(balanceAccount, "CanManageIssuedCards");
            foreach (var recipient in recipients)
            {
                notificationService.SendCardActivatedByUser(recipient, cardHolder, paymentMethod, hasTransactions);
            }
        }
        catch (obsarioException e)
        {
            // Custom exceptions are traced with the card and balance account ids only. The general
            // catch below also appends the exception message.
            traceService.Error(string.Format("Error while handling IssuedCardActivatedDomainEvent with custom exception : cardId={0}, balanceAccountId={1}", notification?.CardId, notification?.BalanceAccountId), e);
        }
        catch (Exception e)
        {
            traceService.Error(string.Format("Error while handling IssuedCardActivatedDomainEvent : cardId={0}, balanceAccountId={1}, {2}", notification?.CardId, notification?.BalanceAccountId, e.Message), e);
        }
    }

    /// <summary>
    /// Builds the unsaved payment method for the card. It returns null when the legal entity has no
    /// axe whose Type is "Specific" and whose SpecificCode is "PaymentMethod". Otherwise it
    /// attaches that axe, grants access to the card holder alone, and makes the code distinct from
    /// earlier methods with the same card number.
    /// </summary>
    private PaymentMethodModel PopulatePaymentMethodModel(IssuedCardModel issuedCardModel, UserModel cardHolder)
    {
        var paymentMethodModel = PaymentMethodModel.CreateObsarioCardPaymentMethod(issuedCardModel.LastFour,
            issuedCardModel.CardHolderName, issuedCardModel.CardType, obsaRioContext.NewGuid(),
            issuedCardModel.CardExternalId);

        // List.Find returns the first matching axe, or null when none matches. The string
        // comparisons are case-sensitive.
        var axePaymentMethod = axeProvider.GetAxes(issuedCardModel.LegalEntityId, false).Find(a =>
            a.Type == "Specific" && a.SpecificCode == "PaymentMethod");

        if (axePaymentMethod == null)
        {
            traceService.Warning($"No Axe PaymentMethod found for Company {issuedCardModel.LegalEntityId}");
            return null;
        }

        paymentMethodModel.AxeID = axePaymentMethod.ID;

        // The only granting is a "User" granting for the card holder. A null card holder would
        // throw here.
        paymentMethodModel.Grantings = new List<GrantingsModel>()
            { new() { Type = "User", EntityID = cardHolder.ID, Name = cardHolder.Name } };

        var nbrOfPaymentMethodWithCardNumber =
            axeProvider.PaymentMethodWithCardNumberCount(paymentMethodModel.AxeID, paymentMethodModel.CardNumber);

        // Example: if 2 payment methods under this axe already have the same card number, a code X
        // becomes X_2.
        if (nbrOfPaymentMethodWithCardNumber > 0)
        {
            //we need to dissociate the different code created
            paymentMethodModel.Code += $"_{nbrOfPaymentMethodWithCardNumber}";
        }

        return paymentMethodModel;
    }

    /// <summary>
    /// Loads the user with the extra true flag and copies five identity fields onto the shared
    /// ConnectedUser. Any other ConnectedUser fields keep their previous values.
    /// </summary>
    private void MapConnectedUser(int userId)
    {
        var creator = userProvider.GetUser(userId, true);
        connectedUser.AccountID = creator.AccountID;
        connectedUser.ID = creator.ID;
        connectedUser.Culture = creator.Culture;
        connectedUser.CompanyID = creator.CompanyID;
        connectedUser.UserRole = creator.UserRole;
    }
}
