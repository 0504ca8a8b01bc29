/*
 * Holds the issued-card entity, whose factories and status methods move a card through Created,
 * Ordered, Activated, Suspended, Closed and Expired. Alongside it are plain property models for
 * transaction-rule alerts, languages, mobile devices and their notifications, reimbursement limits
 * and partners. Each transition checks the current Status and the acting ActorUpdateStatus, then
 * writes Status and StatusModifiedById. Suspend, Activate, Close and Cancel also raise a domain
 * event. Activate reads back the StatusModifiedById written by Suspend, and the PaymentMethodId
 * stored by SetPaymentMethod decides which activation event it raises.
 */
using obsario.Attributes;
using obsario.ClearingHouse;
using obsario.ClearingHouse.BalanceAccounts;
using obsario.ClearingHouse.CardHolders.Shared.Requests;
using obsario.ClearingHouse.Invoices.Request;
using obsario.ClearingHouse.Invoices.UpdateInvoice;
using obsario.Extensions;
using obsario.Helpers;
using obsario.Model.DomainEvents.CardIssuing.IssuedCard;
using obsario.Model.Models;
using System;

#nullable disable
namespace obsario.Model;

/// <summary>
/// Card entity. Suspend, Activate, Close, Ordered and Cancel each begin by setting IsLocked to true
/// for a non-webhook actor and to false for a webhook, and that write stands even when the method
/// then refuses the change.
/// </summary>
[SkipTypeScriptGeneration]
[SyncEntity]
[SyncInitialCondition("CardHolderId = {UserID}")]
public class IssuedCardModel : obsarioModel
{
    [SyncEntityField]
    public bool? AuthenticationConfigured { get; set; }

    [SyncEntityField]
    public string AuthenticationMethod { get; set; }

    [SyncEntityField]
    [SyncEntityReference(typeof(BalanceAccountModel))]
    public int BalanceAccountId { get; set; }

    [SyncEntityField]
    public int? CardCreatorId { get; set; }

    [SyncEntityField]
    public string CardExternalId { get; set; }

    [SyncEntityField]
    public string CardHolderExternalId { get; set; }

    /// <summary>
    /// Compared with actor.Id in Suspend and Activate so the cardholder can act on their own card,
    /// and with StatusModifiedById in IsModifiedByCardHolder.
    /// </summary>
    [SyncEntityField]
    public int CardHolderId { get; set; }

    [SyncEntityField]
    public string CardHolderName { get; set; }

    [SyncEntityField]
    public string CardOrderStatus { get; set; }

    [SyncEntityField]
    public string CardType { get; set; }

    [SyncEntityField]
    public DateTime CreatedOn { get; set; }

    [SyncEntityField]
    public DateTime? ExpirationDate { get; set; }

    [SyncEntityField]
    [SyncEntityIdentifier]
    public int Id { get; set; }

    [SyncEntityField]
    public bool IsLocked { get; set; }

    [SyncEntityField]
    public string LastFour { get; set; }

    [SyncEntityField]
    public int? LastFourNumber { get; set; }

    [SyncEntityField]
    public DateTime? LastTransaction { get; set; }

    /// <summary>
    /// While this is null, Activate raises the first-activation event even for a card coming back
    /// from Suspended.
    /// </summary>
    [SyncEntityField]
    [SyncEntityReference(typeof(PaymentMethodModel))]
    public int? PaymentMethodId { get; set; }

    [SyncEntityField]
    public DateTime? ShippingDate { get; set; }

    [SyncEntityField]
    public string ShippingMethod { get; set; }

    [SyncEntityField]
    public string Status { get; set; }

    /// <summary>
    /// Id of the last actor to change Status. Activate lets a plain cardholder lift a suspension
    /// only when this still equals their own id, so a suspension placed by an admin or webhook
    /// stays in place for them.
    /// </summary>
    [SyncEntityField]
    public int? StatusModifiedById { get; set; }

    [SyncEntityField]
    public string StatusReason { get; set; }

    [SyncEntityField]
    public string TrackingNumber { get; set; }

    [SyncEntityField]
    public string UniqueID { get; set; }

    //IMPORTANT:
    //Ces informations ne sont pas destinées à être synchronisées avec SQLite.

    public int AccountId { get; set; }

    public string BalanceAccountName { get; set; }

    public int LegalEntityId { get; set; }

    public int DeviseID { get; set; }

    public string CurrencyIsoCode { get; set; }

    /// <summary>
    /// Create takes it from the creation rule and CreateGenericCard starts it empty.
    /// UpdateIssuedCardConfiguration and IncreaseConfigurationLimit change it in place and throw
    /// NullReferenceException if it is null.
    /// </summary>
    [SkipComparison]
    public IssuedCardConfigurationModel IssuedCardConfiguration { get; set; }

    /// <summary>
    /// Builds a card in Created status, unlocked, with Otp as its method but authentication not yet
    /// configured. externalCardInfos may be null, in which case the external ids, last four digits
    /// and expiration date stay null.
    /// </summary>
    public static IssuedCardModel Create(CardCreationInfo cardCreationInfo, CreatedIssuedCardExternal externalCardInfos, DateTime utcNow, string uniqueId)
    {
        var model = new IssuedCardModel
        {
            UniqueID = uniqueId,
            CardCreatorId = cardCreationInfo.CardCreatorId,
            CardHolderId = cardCreationInfo.CardHolderId,
            CardHolderName = new CardHolderName(cardCreationInfo.FirstName, cardCreationInfo.LastName).Value,
            Status = "Created",
            CardType = cardCreationInfo.CardType,
            BalanceAccountId = cardCreationInfo.BalanceAccountId,
            CreatedOn = utcNow,
            CardHolderExternalId = externalCardInfos?.CardHolderExternalId,
            CardExternalId = externalCardInfos?.ExternalId,
            LastFour = externalCardInfos?.LastFour,
            LastFourNumber = externalCardInfos?.LastFourNumber,
            ExpirationDate = externalCardInfos?.ExpirationDate,
            IsLocked = false,
            AuthenticationConfigured = false,
            AuthenticationMethod = "Otp",
            IssuedCardConfiguration = cardCreationInfo.Rule      
        };

        // Raised after the initializer so the event sees a fully populated model.
        model.RaiseDomainEvent(new IssuedCardCreatedDomainEvent(model));
        return model;
    }

    /// <summary>
    /// Builds a physical card that is already Activated and locked, with the admin as both holder
    /// and creator, no authentication method and an empty configuration. context.NewGuid is called
    /// separately for the card's UniqueID and for the configuration.
    /// </summary>
    public static IssuedCardModel CreateGenericCard(GenericCardCreationInfo cardCreationInfo, DateTime utcNow, In2fContext context)
    {
        var model = new IssuedCardModel
        {
            UniqueID = context.NewGuid(),
            Status = "Activated",
            CardType = "Physical",
            BalanceAccountId = cardCreationInfo.BalanceAccountId,
            CardHolderId = cardCreationInfo.Admin.ID,
            CardCreatorId = cardCreationInfo.Admin.ID,
            CardHolderName = new CardHolderName(cardCreationInfo.Admin.FirstName, cardCreationInfo.Admin.LastName).Value,
            CreatedOn = utcNow,
            CardExternalId = cardCreationInfo?.ExternalId,
            LastFour = cardCreationInfo?.LastFour,
            IsLocked = true,
            AuthenticationConfigured = false,
            AuthenticationMethod = "None",
            IssuedCardConfiguration = IssuedCardConfigurationModel.Empty(context.NewGuid()),
        };

        model.RaiseDomainEvent(new IssuedCardGenericCreatedDomainEvent(model));
        return model;
    }

    /// <summary>
    /// Allows cancellation only of an Ordered card, and only before midnight UTC at the end of its
    /// creation day, since both sides go through the same zone conversion. Example: created at
    /// 22:30 UTC, the limit is the next 00:00 UTC, which is 01:00 local in winter. A call at 23:50
    /// UTC passes and one at 00:10 UTC fails. Neither value may be of Local kind, or
    /// ConvertTimeFromUtc throws.
    /// </summary>
    public static bool CanCancel(DateTime utcNow, DateTime createdOn, string cardStatus)
    {
        var frenchTimeZone = TimeZoneInfo.FindSystemTimeZoneById("Central Europe Standard Time");
        var frenchCurrentTime = TimeZoneInfo.ConvertTimeFromUtc(utcNow, frenchTimeZone);
        //On crée prend la date de création avec l'heure à 0, on met à jour pour le lendemain et on convertit en heure française
        var nextDayFrenchTime = TimeZoneInfo.ConvertTimeFromUtc(createdOn.Date.AddDays(1), frenchTimeZone);
        return frenchCurrentTime < nextDayFrenchTime && cardStatus == "Ordered";
    }

    /// <summary>
    /// Suspends a card that is not already Closed, Expired or Suspended, when the actor is an
    /// admin, a webhook or the cardholder. Otherwise it returns false with only IsLocked changed.
    /// </summary>
    public bool Suspend(ActorUpdateStatus actor)
    {
        IsLocked = actor.IsWebhook is false;
        if (Status is not("Closed" or "Expired" or "Suspended")
            && ((actor.IsAdmin || actor.IsWebhook) || CardHolderId == actor.Id)
            )
        {
            // The history origin defaults to the actor's own origin. A cardholder acting on their
            // own card is recorded as client area, or as admin client area when that cardholder is
            // also an admin.
            var historyEvent = actor.Origin;

            if (CardHolderId == actor.Id)
            {
                historyEvent = actor.IsAdmin ?  IssuedCardEventOriginType.ADMIN_CLIENT_AREA : IssuedCardEventOriginType.CLIENT_AREA;
            }

            StatusModifiedById = actor.Id;
            Status = "Suspended";
            RaiseDomainEvent(new IssuedCardSuspendedDomainEvent(this, historyEvent));
            return true;
        }

        return false;
    }

    /// <summary>
    /// Activates a Suspended, Created or Ordered card and returns false from any other status.
    /// Admins and webhooks may always do so. Any other actor must be the cardholder and, for a
    /// suspended card, must also be the one who suspended it.
    /// </summary>
    public bool Activate(ActorUpdateStatus actor)
    {
        IsLocked = actor.IsWebhook is false;


        if (Status != "Suspended" && Status != "Created" && Status != "Ordered")
            return false;

        if (!actor.IsAdmin && !actor.IsWebhook)
        {
            if (Status == "Suspended" && (CardHolderId != actor.Id || StatusModifiedById != actor.Id))
                return false;
            if (Status == "Created" || Status == "Ordered")
            {
                if (CardHolderId != actor.Id)
                    return false;
            }
        }

        // The previous status is kept because the event chosen below depends on it after Status is
        // overwritten.
        var status = Status;
        Status = "Activated";
        StatusModifiedById = actor.Id;

        // A first activation, or any activation while no payment method is linked, raises the
        // activated event. A suspended card with a payment method raises the reactivated event,
        // flagged true when a plain cardholder lifted the suspension. Example: Suspended,
        // PaymentMethodId 42, cardholder acting gives the reactivated event with true.
        if (status is "Created" or "Ordered" || PaymentMethodId == null)
        {
            RaiseDomainEvent(new IssuedCardActivatedDomainEvent(this));
        }
        else if (status is "Suspended")
        {
            RaiseDomainEvent(new IssuedCardReActivatedDomainEvent(this, !actor.IsAdmin && !actor.IsWebhook));
        }

        return true;
    }

    /// <summary>
    /// Closes any card not already Expired or Closed, for admins and webhooks only.
    /// </summary>
    public bool Close(ActorUpdateStatus actor, string reason = "")
    {
        IsLocked = actor.IsWebhook is false;
        if (Status is "Expired" or "Closed")
            return false;
        //Actuellement le close n'est autorisé que par le teneur de compte ou admin
        if (!actor.IsAdmin && !actor.IsWebhook)
            return false;

        StatusModifiedById = actor.Id;
        Status = "Closed";
        // A webhook close leaves StatusReason untouched. Any other close overwrites it, with an
        // empty string when no reason is passed.
        if (!actor.IsWebhook)
        {
            StatusReason = reason;
        }
        RaiseDomainEvent(new IssuedCardClosedDomainEvent(this));

        return true;
    }

    /// <summary>
    /// Moves a physical card from Created to Ordered and silently does nothing for any other
    /// CardType or status. It raises no event and returns nothing, so callers cannot tell whether
    /// the change happened.
    /// </summary>
    public void Ordered(ActorUpdateStatus actor)
    {
        IsLocked = actor.IsWebhook is false;
        if (CardType != "Physical")
            return;

        if (Status != "Created")
            return;
        StatusModifiedById = actor.Id;
        Status = "Ordered";
    }

    /// <summary>
    /// Closes a card through the cancellation window. CanCancel must pass for this card's CreatedOn
    /// and Status, and only admins and webhooks may proceed. It raises the same closed event as
    /// Close.
    /// </summary>
    public bool Cancel(DateTime utcNow, ActorUpdateStatus actor)
    {
        IsLocked = actor.IsWebhook is false;
        if (!CanCancel(utcNow, CreatedOn, Status)) return false;
        //Actuellement le cancel n'est autorisé que par le teneur de compte ou admin
        if (!actor.IsAdmin && !actor.IsWebhook)
            return false;

        StatusModifiedById = actor.Id;
        Status = "Closed";
        // An existing reason is kept. Otherwise a webhook leaves it null and anyone else records
        // NotManufactured.
        if (string.IsNullOrEmpty(StatusReason))
        {
            StatusReason = actor.IsWebhook ? null : "NotManufactured";
        }
        RaiseDomainEvent(new IssuedCardClosedDomainEvent(this));

        return true;
    }

    /// <summary>
    /// Once AuthenticationConfigured is true, a call changes nothing. A null or false value counts
    /// as not configured and switches the method to Otp.
    /// </summary>
    public void ConfigureAuthentication()
    {
        if (AuthenticationConfigured == true)
            return;

        AuthenticationMethod = "Otp"; // forcé ici
        AuthenticationConfigured = true;
    }

    /// <summary>
    /// Marks the card Expired from any status except Closed or Expired, with no actor check, no
    /// IsLocked change and no domain event.
    /// </summary>
    public bool Expired(ActorUpdateStatus actor)
    {
        if (Status is "Closed" or "Expired")
            return false;

        StatusModifiedById = actor.Id;
        Status = "Expired";
        return true;
    }

    /// <summary>
    /// False whenever StatusModifiedById is null.
    /// </summary>
    public bool IsModifiedByCardHolder() => StatusModifiedById == CardHolderId;

    public void UpdateIssuedCardConfiguration(string cardType,string currency,int issueCardID,IssuedCardConfigurationRequest configuration)
    {
        // The event receives a clone taken before Update runs, so it carries the old
        // configuration. Swapping these two lines would make it carry the new values. issueCardID
        // is passed as given, not taken from Id.
        RaiseDomainEvent(new IssuedCardConfigurationUpdatedDomainEvent(IssuedCardConfiguration.Clone(),currency,issueCardID));
        IssuedCardConfiguration.Update(cardType, configuration);
    }

    /// <summary>
    /// Copies only the validated limits that have a value and leaves the others unchanged. Example:
    /// DailyLimitValidated 500 with the rest null changes only the daily limit, to 500.
    /// </summary>
    public void IncreaseConfigurationLimit(IssuedCardLimitIncreaseRequestModel limitIncreaseRequest)
    {
        if(limitIncreaseRequest.DailyLimitValidated.HasValue)
            IssuedCardConfiguration.DailyLimit = limitIncreaseRequest.DailyLimitValidated;
        if (limitIncreaseRequest.WeeklyLimitValidated.HasValue)
            IssuedCardConfiguration.WeeklyLimit = limitIncreaseRequest.WeeklyLimitValidated;
        if (limitIncreaseRequest.MonthlyLimitValidated.HasValue)
            IssuedCardConfiguration.MonthlyLimit = limitIncreaseRequest.MonthlyLimitValidated.Value;
        if (limitIncreaseRequest.PerTransactionLimitValidated.HasValue)
            IssuedCardConfiguration.PerTransactionLimit = limitIncreaseRequest.PerTransactionLimitValidated;
    }

    /// <summary>
    /// Always stores the id, but raises the association event only for physical cards.
    /// </summary>
    public void SetPaymentMethod(int paymentMethodId, string paymentMethodUniqueId)
    {
        PaymentMethodId = paymentMethodId;
        if (CardType == "Physical")
        {
            RaiseDomainEvent(new PaymentMethodAssociatedToIssuedCardDomainEvent(Id, paymentMethodId, paymentMethodUniqueId));
        }
    }

    /// <summary>
    /// Applies a card order event. A blank tracking number keeps the stored one, and the shipping
    /// date is written only once, so the first non-null date wins.
    /// </summary>
    public void UpdateTracking(CardOrderEventReceived cardOrderEventReceived)
    {
        if (!string.IsNullOrWhiteSpace(cardOrderEventReceived.TrackingNumber))
        {
            TrackingNumber = cardOrderEventReceived.TrackingNumber;
        }

        // ShippingMethod and CardOrderStatus are overwritten on every event, even with null.
        ShippingMethod = cardOrderEventReceived.ShippingMethod;

        if (!ShippingDate.HasValue && cardOrderEventReceived.ShippingDate.HasValue)
        {
            ShippingDate = cardOrderEventReceived.ShippingDate;
        }

        CardOrderStatus = cardOrderEventReceived.Status;
    }
}

[SkipTypeScriptGeneration]
public class IssuedCardUnjustifiedTransactionRuleAlertModel : obsarioModel
{
    public string AlertType { get; set; }

    public DateTime CreationDate { get; set; }

    public int Id { get; set; }

    public int IssuedCardId { get; set; }
}

public class IssuedCardUnjustifiedTransactionRuleModel : obsarioModel
{
    public int Id { get; set; }

    public int IssuedCardConfigurationId { get; set; }

    public int? NbrDaysSeniority { get; set; }

    public int NbrTransactions { get; set; }

    public string RuleType { get; set; }

    /// <summary>
    /// Field-by-field copy that keeps the same Id and IssuedCardConfigurationId.
    /// </summary>
    public IssuedCardUnjustifiedTransactionRuleModel Clone()
    {
        return new IssuedCardUnjustifiedTransactionRuleModel
        {
            Id = Id,
            NbrDaysSeniority = NbrDaysSeniority,
            NbrTransactions = NbrTransactions,
            IssuedCardConfigurationId = IssuedCardConfigurationId,
            RuleType = RuleType
        };
    }
}

[SyncEntity]
public class LanguageModel : obsarioModel
{
    [SyncEntityField]
    public string Code { get; set; }

    [SyncEntityField]
    [SyncEntityReference(typeof(CountryModel))]
    public int EstimatedCountryID { get; set; }

    [SyncEntityField]
    public string Flag { get; set; }

    [SyncEntityField]
    [SyncEntityIdentifier]
    public int ID { get; set; }

    [SyncEntityField]
    public string Name { get; set; }

    [SyncEntityField]
    public string UniqueID { get; set; }
}

[SyncEntity] // Le contenu de l'enitté sera syncrhoniser par web services
[SyncInitialCondition("AccountID = {AccountID}")] // la table sera synchroniser entre le SQL du bo et SQL du client en fonction du compte
public class LanguagesUsedModel : obsarioModel
{
    [SyncEntityField]
    [SyncEntityReference(typeof(AccountModel))] // ce champ référence l'Id de la table AccountModel
    public int AccountID { get; set; }

    [SyncEntityField]
    public DateTime? ActivationDate { get; set; }

    [SyncEntityField]
    [SyncEntityIdentifier] // ce champ est utilisé comme valeur d'identification
    public int ID { get; set; }

    [SyncEntityField]
    [SyncEntityReference(typeof(LanguageModel))]
    public int LanguageID { get; set; }
}

[SkipTypeScriptGeneration]
public class LockTriggerModel : obsarioModel
{
    public int AccountID { get; set; }

    public DateTime CreationDate { get; set; }

    public string TableName { get; set; }
}

[SyncEntity] // Le contenu de l'enitté sera syncrhoniser par web services
[SyncInitialCondition("UserID = {UserID}")] // la table sera synchroniser entre le SQL du bo et SQL du client en fonction de l'utilisateur
public class MobileDeviceModel : obsarioModel
{
    [SyncEntityField]
    [SyncEntityReference(typeof(AccountModel))] // ce champ référence l'Id de la table AccountModel
    public int AccountID { get; set; }

    [SyncEntityField]
    public bool Activated { get; set; }

    [SyncEntityField]
    public string AppVersion { get; set; }

    [SyncEntityField]
    public string Brand { get; set; }

    [SyncEntityField]
    public DateTime CreationDate { get; set; }

    [SyncEntityField]
    public string GcmOrAppleId { get; set; }

    [SyncEntityField]
    [SyncEntityIdentifier] // ce champ est utilisé comme valeur d'identification
    public int ID { get; set; }

    [SyncEntityField]
    public bool InitialRequired { get; set; }

    [SyncEntityField]
    public DateTime? LastSyncDate { get; set; }

    [SyncEntityField]
    public string Model { get; set; }

    [SyncEntityField]
    public string OSVersion { get; set; }

    [SyncEntityField]
    public bool? PushDisabled { get; set; }

    [SyncEntityField]
    public string ReadableName { get; set; }

    [SyncEntityField]
    public string UniqueID { get; set; }

    [SyncEntityField]
    [SyncEntityReference(typeof(UserModel))] // ce champ référence l'Id de la table UserModel
    public int UserID { get; set; }

    public DateTime? LastSync { get; set; }

    [SyncEntityField]
    public obsarioPlatform Platform { get; set; }

    public DateTime? VerificationDate { get; set; }
}

[SkipTypeScriptGeneration]
public class MobileDeviceParameterModel : obsarioModel
{
    public string Key { get; set; }

    public string Value { get; set; }
}

[SkipTypeScriptGeneration]
public class MobileDevicePushNotificationModel : obsarioModel
{
    public DateTime? AcknowledgeDate { get; set; }

    public DateTime CreationDate { get; set; }

    public string Data { get; set; }

    public long ID { get; set; }

    public DateTime? LastFailDate { get; set; }

    public int MobileDeviceID { get; set; }

    public DateTime? NotificationDate { get; set; }

    public byte? Priority { get; set; }

    public DateTime? RetryDate { get; set; }
}

[SkipTypeScriptGeneration]
public class MobileDeviceSwitchUserModel : obsarioModel
{
    public DateTime CreationDate { get; set; }

    public int Id { get; set; }

    public DateTime LastSwitchingDate { get; set; }

    public int MobileDeviceID { get; set; }

    public int UserID { get; set; }
}

[SkipTypeScriptGeneration]
public class MobileDeviceVerificationEventModel : obsarioModel
{
    public string Event { get; set; }

    public DateTime EventDate { get; set; }

    public int Id { get; set; }

    public int MobileDeviceID { get; set; }

    public int UserID { get; set; }
}

[SkipTypeScriptGeneration]
public class ValmevexAutoReimbursementLimitModel : obsarioModel
{
    public DateTime CreationDate { get; set; }

    public int ID { get; set; }

    public DateTime? ProcessingDate { get; set; }

    public decimal ReimbursementLimitAmount { get; set; }

    public int UserID { get; set; }
}

[SkipTypeScriptResourceGeneration]
public class PartnerBusinessProviderComLevelModel : obsarioModel
{
    public decimal CommissionLevel { get; set; }

    public int ID { get; set; }

    public int MinQtyIncluded { get; set; }
}

[SkipTypeScriptResourceGeneration]
public class PartnerCertifLevelModel : obsarioModel
{
    public decimal? DiscountLevel { get; set; }

    public int ID { get; set; }

    public string Name { get; set; }
}

[SkipTypeScriptResourceGeneration]
public class PartnerEmployeeModel : obsarioModel
{
    public DateTime? DesactivationDate { get; set; }

    public string FirstName { get; set; }

    public int ID { get; set; }

    public bool IsMainContact { get; set; }

    public string LastName { get; set; }

    public string Mail { get; set; }

    public string OfficeFunction { get; set; }

    public string OfficeFunctionDetails { get; set; }

    public int PartnerID { get; set; }
}

[SkipTypeScriptResourceGeneration]
public class PartnerModel : obsarioModel
{
    public string Address { get; set; }

    public string ApiPassword { get; set; }

    public string BillingMethod { get; set; }

    public string BillingPeriod { get; set; }

    public string City { get; set; }

    public string Code { get; set; }

    public int CountryID { get; set; }

    public DateTime CreationDate { get; set; }

    public DateTime? DesactivationDate { get; set; }

    public long DeviseID { get; set; }

    public decimal? DiscountBonus { get; set; }

    public decimal? DiscountBonusServices { get; set; }

    public string DiscountBonusServicesLevels { get; set; }

    public string GenericMail { get; set; }

    public int ID { get; set; }

    public bool IsTelveTor { get; set; }

    public short? KeepLicenceMinByYear { get; set; }

    public short? KeepSaleMinByYear { get; set; }

    public int LanguageID { get; set; }

    public string MailCommercialGARLAVO { get; set; }

    public string GARLAVOComment { get; set; }

    public string Name { get; set; }

    public int PartnerCertifLevelID { get; set; }

    public int? PermanentBusinessProviderID { get; set; }

    public string PostalCode { get; set; }

    public string StandardPhone { get; set; }

    public string SupportMail { get; set; }

    public string Type { get; set; }
}
