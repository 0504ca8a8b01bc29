/*
 * When a payment method is associated with an issued card, marks the card holder as having a
 * professional payment and makes that method the holder's DefaultPaymentMethod user parameter. The
 * handler resolves the card, then the holder through IUserManager, and saves the user once. A
 * missing card or user is traced and ends the handler.
 */
using MediatR;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using obsario.Model;
using obsario.Model.DomainEvents;
using obsario.Model.DomainEvents.CardIssuing.IssuedCard;
using obsario.Provider;
using obsario.Services;

namespace obsario.Manager.CardIssuing.IssuedCards
{
    public class PaymentMethodAssociatedToIssuedCardDomainEventHandler : IDomainEventHandler<PaymentMethodAssociatedToIssuedCardDomainEvent>
    {
        private readonly IIssuedCardProvider issuedCardProvider;
        private readonly ICardIssuingTraceService traceService;
        private readonly IUserManager userManager;

        public PaymentMethodAssociatedToIssuedCardDomainEventHandler(IIssuedCardProvider issuedCardProvider,
            ICardIssuingTraceService traceService, IUserManager userManager)
        {
            this.issuedCardProvider = issuedCardProvider;
            this.traceService = traceService;
            this.userManager = userManager;
        }

        public async Task Handle(PaymentMethodAssociatedToIssuedCardDomainEvent notification,
            CancellationToken cancellationToken)
        {
            var issuedCard = await this.issuedCardProvider.GetByIdAsync(notification.CardId);

            if (issuedCard == null)
            {
                this.traceService.Error(
                    $"IssuedCardCreatedEventHandler: IssuedCard with id {notification.CardId} not found");
                return;
            }

            await this.updateProfessionalPaymentMethodForUser(issuedCard.CardHolderId,
                notification.PaymentMethodUniqueId);
        }

        private async Task updateProfessionalPaymentMethodForUser(int cardHolderId,
            string paymentMethodUniqueId)
        {
            var user = this.userManager.GetUser(cardHolderId, false);
            
            if (user == null)
            {
                this.traceService.Error(
                    $"Error while handling UpdatePaymentProOnIssuedCardCreatedEventHandler : update GotProPayment can't find user with id ${cardHolderId}");
                return;
            }

            // The flag is only ever set to true; a user already flagged keeps the value.
            if (!user.GotProPayment)
            {
                user.GotProPayment = true;
            }
            
            // The new method always replaces an existing default. A parameter is created only when
            // none with that key exists, so repeated events do not add a second entry.
            var defaultPaymentMethodForUser = user.UserParameters.FirstOrDefault(userParameter =>
                userParameter.Key == "DefaultPaymentMethod");
            
            if (defaultPaymentMethodForUser == null)
            {
                user.UserParameters.Add(new UserParameterModel
                {
                    Key = "DefaultPaymentMethod",
                    UserID = user.ID,
                    Value = paymentMethodUniqueId
                });
            }
            else
            {
                defaultPaymentMethodForUser.Value = paymentMethodUniqueId;
            }
            // One save covers both the flag and the parameter change.
            await this.userManager.Save(user);
        }
    }
}
