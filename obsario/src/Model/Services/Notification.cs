/*
 * Enumerations for push message types, notification channels and opt-in storage, plus the list of
 * notification events. Each event carries one NotificationOptinStorage attribute per channel it
 * declares, pairing a NotificationChannel with an OptinStorage value. Reading those attributes by
 * reflection gives, for each event, its channels and where each opt-in is kept.
 */
using obsario.Model.Attribute;

namespace obsario.Model.Services;

public enum PushMessageType
{
    RequestAutoSync = 0,
    Notification = 1,
    /// <summary>
    /// AutoSync is an alias with the same value 0 as RequestAutoSync, so the two compare equal and
    /// one switch cannot list both as cases.
    /// </summary>
    AutoSync = RequestAutoSync
}

public enum NotificationChannel
{
    Email,
    Mobile
}

public enum OptinStorage
{
    Field,
    Parameter
}

/// <summary>
/// Members take implicit values from declaration order, so WhenManagerRejects is 0,
/// WhenManagerApproves is 12 and WhenRequestIsTreatedOnObsarioCard is 23. Inserting or reordering
/// members changes these numbers.
/// </summary>
public enum NotificationEvent
{
    /// <summary>
    /// The attribute appears twice on one member, which C# allows only when it is declared with
    /// AllowMultiple. Here Email uses Field and Mobile uses Parameter.
    /// </summary>
    [NotificationOptinStorage(NotificationChannel.Email, OptinStorage.Field)]
    [NotificationOptinStorage(NotificationChannel.Mobile, OptinStorage.Parameter)]
    WhenManagerRejects,

    [NotificationOptinStorage(NotificationChannel.Email, OptinStorage.Field)]
    [NotificationOptinStorage(NotificationChannel.Mobile, OptinStorage.Parameter)]
    WhenNDFPayed,

    [NotificationOptinStorage(NotificationChannel.Email, OptinStorage.Field)]
    [NotificationOptinStorage(NotificationChannel.Mobile, OptinStorage.Parameter)]
    WhenNeedToApproveNDF,

    /// <summary>
    /// Only Email is declared here, so this event has no Mobile entry.
    /// </summary>
    [NotificationOptinStorage(NotificationChannel.Email, OptinStorage.Field)]
    WhenNeedToVerifyNDF,

    [NotificationOptinStorage(NotificationChannel.Email, OptinStorage.Field)]
    WhenNeedToAccountNDF,

    [NotificationOptinStorage(NotificationChannel.Email, OptinStorage.Parameter)]
    [NotificationOptinStorage(NotificationChannel.Mobile, OptinStorage.Parameter)]
    WhenNeedToApproveODM,

    [NotificationOptinStorage(NotificationChannel.Email, OptinStorage.Parameter)]
    WhenNeedToVerifyODM,

    [NotificationOptinStorage(NotificationChannel.Email, OptinStorage.Parameter)]
    WhenNeedToAccountODM,

    [NotificationOptinStorage(NotificationChannel.Email, OptinStorage.Parameter)]
    [NotificationOptinStorage(NotificationChannel.Mobile, OptinStorage.Parameter)]
    WhenExpenseIsModified,

    [NotificationOptinStorage(NotificationChannel.Email, OptinStorage.Parameter)]
    WhenAdvancePaymentResquestIsCreated,

    [NotificationOptinStorage(NotificationChannel.Email, OptinStorage.Parameter)]
    WhenNeedToApproveVehicle,

    [NotificationOptinStorage(NotificationChannel.Email, OptinStorage.Parameter)]
    [NotificationOptinStorage(NotificationChannel.Mobile, OptinStorage.Parameter)]
    WhenExpenseOwnerAnswersConversation,

    [NotificationOptinStorage(NotificationChannel.Email, OptinStorage.Field)]
    WhenManagerApproves,

    [NotificationOptinStorage(NotificationChannel.Email, OptinStorage.Field)]
    WhenNDFSubmited,

    [NotificationOptinStorage(NotificationChannel.Email, OptinStorage.Parameter)]
    WhenNeedToApproveInvoice,

    [NotificationOptinStorage(NotificationChannel.Email, OptinStorage.Parameter)]
    WhenNeedToAccountInvoice,

    [NotificationOptinStorage(NotificationChannel.Email, OptinStorage.Parameter)]
    WhenToBeApprovedInvoiceModified,

    [NotificationOptinStorage(NotificationChannel.Email, OptinStorage.Parameter)]
    WhenInvoicePutInDispute,

    [NotificationOptinStorage(NotificationChannel.Email, OptinStorage.Parameter)]
    WhenInvoiceRefused,

    [NotificationOptinStorage(NotificationChannel.Email, OptinStorage.Parameter)]
    WhenInvoiceSoonDue,

    [NotificationOptinStorage(NotificationChannel.Email, OptinStorage.Parameter)]
    WhenActionOnObsarioCard,

    [NotificationOptinStorage(NotificationChannel.Email, OptinStorage.Parameter)]
    WhenUpdateOnBalanceAccount,

    [NotificationOptinStorage(NotificationChannel.Email, OptinStorage.Parameter)]
    WhenUpdateOnObsarioCard,

    [NotificationOptinStorage(NotificationChannel.Email, OptinStorage.Parameter)]
    WhenRequestIsTreatedOnObsarioCard
}
