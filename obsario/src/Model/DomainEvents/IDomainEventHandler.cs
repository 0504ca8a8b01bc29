using MediatR;

namespace obsario.Model.DomainEvents
{
    /// <summary>
    /// Handles one kind of domain event when the mediator publishes it.
    /// </summary>
    public interface IDomainEventHandler<in TDomainEvent> : INotificationHandler<TDomainEvent>
        where TDomainEvent : IDomainEvent
    {
    }
}
