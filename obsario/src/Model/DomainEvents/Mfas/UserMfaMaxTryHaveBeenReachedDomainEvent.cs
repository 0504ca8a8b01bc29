/*
 * Reports that a user reached the maximum number of MFA tries on an entity, carrying the user ID,
 * entity ID and entity type as values set at construction.
 */
namespace obsario.Model.DomainEvents.Mfas
{
    public class UserMfaMaxTryHaveBeenReachedDomainEvent: BaseDomainEvent
    {
        public UserMfaMaxTryHaveBeenReachedDomainEvent(int userId, int entityId, string entityType)
        {
            UserId = userId;
            EntityId = entityId;
            EntityType = entityType;
        }

        public int UserId { get; }
        public int EntityId { get; }
        public string EntityType { get; }
    }
}
