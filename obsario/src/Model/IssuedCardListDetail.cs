/*
 * Internal card detail with limits, permission flags and name parts. It is excluded from
 * TypeScript generation, and NumberFormat and StatusModifiedByName derive display strings from it.
 */
using System;
using obsario.Attributes;

namespace obsario.Model
{
  /// <summary>
  /// Issued card itème displayed in index view
  /// </summary>
  [SkipTypeScriptResourceGeneration]
  [SkipTypeScriptGeneration]
  public class IssuedCardListDetail
  {
    public int Id { get; set; }
    public string PaymentInstrumentId { get; set; }
    public int BalanceAccountId { get; set; }
    public string Type { get; set; }
    public string Status { get; set; }
    public int? NumberRaw { get; set; }
    /// <summary>
    /// A physical card that is Created or Ordered shows eight asterisks. Otherwise a null NumberRaw
    /// counts as 0, and the last four digits are zero-padded and asterisk-padded, so 98761234 gives
    /// "****1234" and null gives "****0000".
    /// </summary>
    public string NumberFormat => (Type == "Physical" && (Status == "Created" || Status == "Ordered")) ? "".PadLeft(8, '*') : ((NumberRaw ?? 0) % 10000).ToString("D4").PadLeft(8, '*');
    public DateTime? ExpireOn { get; set; }
    public DateTime? LastTransactionOn { get; set; }
    public string CardHolderFirstName { get; set; }
    public string CardHolderLastName { get; set; }
    public string StatusModifiedByFirstName { get; set; }
    public string StatusModifiedByLastName { get; set; }
    /// <summary>
    /// Empty only when both name parts are null or empty; otherwise the result is the last name, a
    /// space and the first name.
    /// </summary>
    public string StatusModifiedByName => string.IsNullOrEmpty(StatusModifiedByLastName) && string.IsNullOrEmpty(StatusModifiedByFirstName) ? string.Empty : StatusModifiedByLastName + " " + StatusModifiedByFirstName;
    public bool CanSuspend { get; set; }
    public bool CanReactivate { get; set; }
    public bool CanRevealPan { get; set; }
    public bool CanRevealPin { get; set; }
    public bool CanFirstActivate { get; set; }
    public string CurrencySymbol { get; set; }
    public bool AllowInternet { get; set; }
    public bool Has3DSecureAlert { get; set; }
    public bool IsLocked { get; set; }
    /// <summary>
    /// Nullable, so an unknown authentication state stays distinct from false.
    /// </summary>
    public bool? AuthenticationConfigured { get; set; }
    public bool AllowChangeLimit { get; set; }
    /// <summary>
    /// Nested limits and usage, which are null unless the caller assigns them.
    /// </summary>
    public IssuedCardLimitsModel Limits { get; set; }
    public int? PaymentMethodID { get; set; }
  }
}
