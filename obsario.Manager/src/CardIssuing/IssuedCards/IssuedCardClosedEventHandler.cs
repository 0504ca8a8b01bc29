/*
 * Emails the card holder when an issued card is closed, including who changed the status when that
 * user is known. A missing card is traced as an error. A missing card holder ends the handler
 * silently, with no email.
 */
using System.Threading;
using System.Threading.Tasks;
using MediatR;
using obsario.Model;
using obsario.Model.DomainEvents;
using obsario.Model.DomainEvents.CardIssuing.IssuedCard;
using obsario.Provider;
using obsario.Services;

namespace obsario.Manager.CardIssuing.IssuedCards;

public sealed class IssuedCardClosedEventHandler : IDomainEventHandler<IssuedCardClosedDomainEvent>
{
    private readonly IIssuedCardProvider issuedCardProvider;
    private readonly IMailService mailService;
    private readonly IUserProvider userProvider;
    private readonly ICardIssuingTraceService traceService;

    public IssuedCardClosedEventHandler(IIssuedCardProvider issuedCardProvider,
        IMailService mailService,
        IUserProvider userProvider, ICardIssuingTraceService traceService)
    {
        this.issuedCardProvider = issuedCardProvider;
        this.mailService = mailService;
        this.userProvider = userProvider;
        this.traceService = traceService;
    }

    public async Task Handle(IssuedCardClosedDomainEvent notification, CancellationToken cancellationToken)
    {
        var issuedCard = await issuedCardProvider.GetByIdAsync(notification.CardId);
        if (issuedCard == null)
        {
            traceService.Error($"IssuedCardCreatedEventHandler: IssuedCard with id {notification.CardId} not found");
            return;
        }

        var cardHolder = userProvider.GetUser(issuedCard.CardHolderId);
        if (cardHolder == null)
        {
            return;
        }

        // Stays empty when the card records no status modifier. If the modifier lookup returns
        // null, the ?. leaves it null instead, so the mail service can receive either an empty
        // string or null.
        string statusModifiedBy = string.Empty;
        if (issuedCard.StatusModifiedById.HasValue)
        {
            var statusModifiedByUser = userProvider.GetUser(issuedCard.StatusModifiedById.Value, true);
            statusModifiedBy = statusModifiedByUser?.DisplayName();
        }

        mailService.SendCardClosedEmail(cardHolder, statusModifiedBy, issuedCard);
    }
}
