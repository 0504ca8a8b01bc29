/*
 * Sends the card holder a card-created email, but only for Virtual, VirtualUnique and Physical
 * cards. It returns early when the card is missing (traced as an error), when the type is anything
 * else, or when the holder has no mail address. The creator named in the email defaults to the
 * balance account name. It is replaced by the creator's display name when the creator id resolves
 * to a user.
 */
using System.Threading;
using System.Threading.Tasks;
using MediatR;
using obsario.Model;
using obsario.Model.DomainEvents;
using obsario.Model.DomainEvents.CardIssuing.IssuedCard;
using obsario.Provider;
using obsario.Services;
using obsario.Model.Services;

namespace obsario.Manager.CardIssuing.IssuedCards;

public sealed class IssuedCardCreatedEventHandler : IDomainEventHandler<IssuedCardCreatedDomainEvent>
{
    private readonly IIssuedCardProvider issuedCardProvider;
    private readonly IUserProvider userProvider;
    private readonly ICardIssuingTraceService traceService;
    private readonly INotificationService notificationService;

    public IssuedCardCreatedEventHandler(IIssuedCardProvider issuedCardProvider,
        IUserProvider userProvider,
        ICardIssuingTraceService traceService, INotificationService notificationService)
    {
        this.issuedCardProvider = issuedCardProvider;
        this.userProvider = userProvider;
        this.traceService = traceService;
        this.notificationService = notificationService;
    }

    public async Task Handle(IssuedCardCreatedDomainEvent notification, CancellationToken cancellationToken)
    {
        var issuedCard = await issuedCardProvider.GetByIdAsync(notification.CardId);
        if (issuedCard == null)
        {
            traceService.Error($"IssuedCardCreatedEventHandler: IssuedCard with id {notification.CardId} not found");
            return;
        }

        // Exact, case-sensitive comparison. Any other card type, including different casing, gets
        // no email.
        if (issuedCard.CardType != "Virtual"
            && issuedCard.CardType != "VirtualUnique"
            && issuedCard.CardType != "Physical")
        {
            return;
        }

        var cardHolder = userProvider.GetUser(issuedCard.CardHolderId);
        // Covers both a card holder that was not found and one whose Mail is null or empty.
        if (string.IsNullOrEmpty(cardHolder?.Mail))
        {
            return;
        }
        
        // Example: a card with no CardCreatorId, or whose creator lookup returns null, names the
        // balance account as the creator in the email.
        string cardCreationUser = issuedCard.BalanceAccountName;
        if (issuedCard.CardCreatorId.HasValue)
        {
            var creator = userProvider.GetUser(issuedCard.CardCreatorId.Value, true);
            if (creator != null)
            {
                cardCreationUser = creator.DisplayName();
            }
        }

        notificationService.SendCardCreatedEmail(cardHolder, cardCreationUser, issuedCard);
    }
}
