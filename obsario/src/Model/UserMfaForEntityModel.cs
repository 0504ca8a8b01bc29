/*
 * One-time multi-factor code for a user and an entity, built only through Create since the
 * constructor is private. Activation must happen within five minutes of CreatedOn and then sets
 * ExpireOn thirty minutes on; ConsumeMfaAttempt counts failures and, at the fifth, expires the
 * code and raises a domain event.
 */
using Newtonsoft.Json;
using System;
using System.Text.Json.Serialization;
using obsario.Exceptions;
using obsario.Attributes;
using obsario.Model.DomainEvents.Mfas;

namespace obsario.Model
{
  [SkipTypeScriptGeneration]
  public class UserMfaForEntityModel : obsarioModel
  {
    private UserMfaForEntityModel() { }

    public static UserMfaForEntityModel Create(int entityId,
                                               int connectedUserId,
                                               string encrypt,
                                               string entityType,
                                               DateTime createdOn) =>
      new UserMfaForEntityModel
      {
        EntityId = entityId,
        UserID = connectedUserId,
        Code = encrypt,
        EntityType = entityType,
        CreatedOn = createdOn
      };

    private const int MaxAllowedAttempt = 5;
    public string Code { get; set; }
    public DateTime CreatedOn { get; set; }
    public int EntityId { get; set; }
    public string EntityType { get; set; }
    public DateTime? ExpireOn { get; set; }
    public int? FailedAttempts { get; set; }
    public int Id { get; set; }
    private const int MaxMinutesAllowedToValidate = 5;
    private const int AvailabilityInMinutes = 30;
    public string Token { get; set; }
    public int UserID { get; set; }
    public void Activate(DateTime now, string token)
    {
      // Example: CreatedOn 10:00 allows activation up to 10:05 inclusive; at 10:05:01 this throws
      // before ExpireOn or Token change.
      if (!IsStillActionable(now)) throw new obsarioException("MFA_ERROR_CODE_HAS_EXPIRED");
      ExpireOn = now.AddMinutes(AvailabilityInMinutes);
      Token = token;
    }
    public bool IsStillActionable(DateTime now) => CreatedOn.AddMinutes(MaxMinutesAllowedToValidate) >= now;
    public void ConsumeMfaAttempt(DateTime now)
    {
      // A null count starts at zero. At 4 the next call makes it 5, expires the code and raises
      // the event; later calls return here unchanged, so the event is raised once.
      if (isMfaAttemptLimitReached) return;
      FailedAttempts = FailedAttempts.GetValueOrDefault() + 1;
      if (!isMfaAttemptLimitReached) return ;
      ExpireOn = now;
      FailedAttempts = MaxAllowedAttempt;
      RaiseDomainEvent(new UserMfaMaxTryHaveBeenReachedDomainEvent(UserID, EntityId, EntityType));
    }

    /// <summary>
    /// A null FailedAttempts compares as false, so a fresh code is never at the limit.
    /// </summary>
    private bool isMfaAttemptLimitReached => (FailedAttempts >= MaxAllowedAttempt);
  }
}
