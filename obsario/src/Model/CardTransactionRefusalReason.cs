/*
 * Holds card transaction refusal reason codes as string constants, so code that checks a refusal
 * compares against one shared literal. It also groups six of these codes into a shared list.
 */
using System.Collections.Generic;

namespace obsario.Model;

public static class CardTransactionRefusalReason
{
    /// <summary>
    /// The codes from here to the blank line mostly name a failed card rule, such as a spending
    /// limit, a channel or a time window.
    /// </summary>
    public const string Refused = "Refused";
    public const string OneTimeCardAlreadyUsed = "OneTimeCardAlreadyUsed";
    public const string InactiveCard = "InactiveCard";
    public const string InsufficientAvailableBalance = "InsufficientAvailableBalance";
    public const string ForeignTransactionRuleFailed = "ForeignTransactionRuleFailed";
    public const string ContactlessTransactionRuleFailed = "ContactlessTransactionRuleFailed";
    public const string InternetTransactionRuleFailed = "InternetTransactionRuleFailed";
    public const string WithdrawTransactionRuleFailed = "WithdrawTransactionRuleFailed";
    public const string TodayTransactionRuleFailed = "TodayTransactionRuleFailed";
    public const string HoursTransactionRuleFailed = "HoursTransactionRuleFailed";
    public const string PerTransactionLimitTransactionRuleFailed = "PerTransactionLimitTransactionRuleFailed";
    public const string DailyLimitTransactionRuleFailed = "DailyLimitTransactionRuleFailed";
    public const string WeeklyLimitTransactionRuleFailed = "WeeklyLimitTransactionRuleFailed";
    public const string MonthlyLimitTransactionRuleFailed = "MonthlyLimitTransactionRuleFailed";

    /// <summary>
    /// For several codes in this second group the constant name and the string value differ in case
    /// or wording. Stored or received values must be matched against the value, not the name.
    /// </summary>
    public const string NoExemption = "NoExemption";
    /// <summary>
    /// The value is "ByPassPIN", which differs in case from the name. A case-sensitive comparison
    /// with "ByPassPin" would not match.
    /// </summary>
    public const string ByPassPin = "ByPassPIN";
    public const string MagStripe = "MAGSTRIPE";
    public const string ContactlessSinceLastPin = "ContactlessSinceLastPIN";
    public const string UnJustifiedTransactionRuleFailed = "UnJustifiedTransactionRuleFailed";
    public const string ErrorCVC2 = "ErrorCVC2";
    public const string CAVVDecline = "CAVVDecline";
    public const string ErrorInputExpiryDateCheck = "ErrorInputExpiryDateCheck";
    public const string ContactlessPerTransaction = "ContactlessPerTransaction";
    public const string NoCvcSent = "NoCvcSent";
    public const string ErrorCVC1 = "ErrorCVC1";
    public const string ErrorARQC = "ErrorARQC";
    public const string ErrorPartyScreening = "ErrorPartyScreening";
    /// <summary>
    /// The name ErrorPin maps to the value "ErrorPINInvalid", so searching by the shorter text
    /// finds nothing.
    /// </summary>
    public const string ErrorPin = "ErrorPINInvalid";
    public const string MaxPinOffline = "MaxPinOffline";
    public const string MaxPinOnline = "MaxPinOnline";
    public const string MCCTransactionRuleFailed = "MCCTransactionRuleFailed";
    public const string ATCTransactionRuleFailed = "ATCTransactionRuleFailed";
    public const string HighRiskScoreMCTransactionRuleFailed = "HighRiskScoreMCTransactionRuleFailed";
    public const string DistanceBetweenTransaction = "DistanceBetweenTransaction";
    public const string HighFrequency = "HighFrequency";

    /// <summary>
    /// Only the field reference is readonly. The List itself can still be changed, and any Add or
    /// Remove affects every caller in the process. Checking membership with Contains scans the six
    /// entries in order.
    /// </summary>
    public static readonly List<string> UnknownRefusalReasons = new List<string>
        {
            CAVVDecline, ErrorARQC,
            ErrorCVC1, ATCTransactionRuleFailed,
            HighRiskScoreMCTransactionRuleFailed, ErrorPartyScreening
        };
}
