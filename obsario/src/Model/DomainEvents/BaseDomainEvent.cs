/*
 * Serves as the base for domain events: it implements MediatR's INotification so events can be
 * published, and each constructor call stamps a new Guid as DomainEventId.
 */
using MediatR;
using obsario.Attributes;
using System;

namespace obsario.Model.DomainEvents
{
    [SkipTypeScriptGeneration]
    public abstract class BaseDomainEvent : IDomainEvent, INotification
    {
        public Guid DomainEventId { get; private set; }

        protected BaseDomainEvent()
        {
            DomainEventId = Guid.NewGuid();
        }
    }
}
