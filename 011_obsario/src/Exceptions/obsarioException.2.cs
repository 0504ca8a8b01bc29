using obsario.Attributes;
using obsario.Exceptions.Response;
using System.Dynamic;

namespace obsario.Exceptions
{
    public delegate string TradFunc(string culture);

    /// <summary>
    /// Numeric values are serialized, so existing numbers must never be reused or reordered; add
    /// new codes at the end.
    /// </summary>
    public enum obsarioErrorCode
    {
        // Needed robustness... when deserializing, the default enum value is 0, so as to tell the client we have an unknown error
        // Without this line, our client would silently see another error. (ex: MailAlreadyRegistered)
        Unknown = 0,

        InternalError = 1,
        BadLogin = 2,
        MailAlreadyRegistered = 3,
        InvalidValidationToken = 4,
        OutdatedDeviceVersion = 5,
        DeviceRegisteredToAnotherUser = 6,
        UnknownDevice = 7,
        BadPassword = 8,
        AccountNotActivated = 9,
        AccountCanceled = 10,
        UserCanceled = 11,
        InvalidPasswordFormat = 12,
        InvalidMailFormat = 13,
        InvalidResetPasswordToken = 14,
        PasswordsDontMatch = 15,
        NetworkUnreachable = 16,
        DeviceDisabled = 17,
        AccessForbidden = 18,
        InvalidAuthentifiationToken = 19,
        InitialSyncIsRequired = 20,
        ValidationError = 21,
        MoveToSyncErrorReport = 22,
        SubscriptionExpired = 23,
        Timeout = 24,
        SubscriptionExpiredUser = 25,
        AccountNeedWizard = 26,
        MissingDatabase = 27,
        CommunicationFailure = 28,
        DatabaseUpdateNeeded = 29,
        SsoLoginNeeded = 30,
        NeedPasswordReset = 31,
        TermsAndConditionsNotAccepted = 32,
        ExcludedDomainName = 33,
        ConflictingWorkflowTranslation = 34,
        InvalidFileFormat = 35,
        UserAccountLocked = 36,
        MissingCustomWorkflowAxeValue = 37,
        MissingCredentials = 38,
        OidcAuthSessionExpired = 39,
    }
}
