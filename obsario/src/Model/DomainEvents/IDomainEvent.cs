/*
 * Marks domain events as MediatR notifications, each carrying its own Guid.
 */
using MediatR;
using System;

namespace obsario.Model.DomainEvents
{
    public interface IDomainEvent : INotification
    {
        Guid DomainEventId { get; }
    }
}
