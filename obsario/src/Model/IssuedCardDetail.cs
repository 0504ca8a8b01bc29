/*
 * Detail view of one issued card: its identity, status, cardholder and status-modifier names,
 * shipping data and the permission flags that the client reads. Three computed properties turn raw
 * fields into display strings. LastFour is left out of JSON and reaches the client only through
 * the masked NumberFormat.
 */
using obsario.Attributes;
using Newtonsoft.Json;
using System;

namespace obsario.Model
{
  /// <summary>
  /// Issued card itème displayed in index view
  /// </summary>
  [SkipTypeScriptResourceGeneration]
  public class IssuedCardDetail
  {
    public int Id { get; set; }
    public string ExternalId { get; set; }
    public int? PaymentMethodId { get; set; }
    public string Type { get; set; }
    public string Status { get; set; }
    [SkipTypeScriptProperty] // This property is not used by the client.
    [JsonIgnore]
    public string LastFour { get; set; }
    /// <summary>
    /// A physical card whose status is Created or Ordered shows eight asterisks. Any other card
    /// shows LastFour left-padded with asterisks to eight characters, so "1234" becomes "****1234".
    /// LastFour must be non-null in that second branch.
    /// </summary>
    public string NumberFormat => (Type == "Physical" && (Status == "Created" || Status == "Ordered")) ? "".PadLeft(8, '*') : LastFour.PadLeft(8, '*');
    public DateTime CreatedOn { get; set; }
    public DateTime? ExpireOn { get; set; }
    public DateTime? LastTransactionOn { get; set; }
    [SkipTypeScriptProperty] // This property is not used by the client.
    public string CardHolderFirstName { get; set; }
    [SkipTypeScriptProperty] // This property is not used by the client.
    public string CardHolderLastName { get; set; }
    /// <summary>
    /// The formatting of the holder's name is handed to CardHolderName's FormalName.
    /// </summary>
    public string CardHolderName => new CardHolderName(CardHolderFirstName, CardHolderLastName).FormalName;
    [SkipTypeScriptProperty] // This property is not used by the client.
    public string StatusModifiedByFirstName { get; set; }
    [SkipTypeScriptProperty] // This property is not used by the client.
    public string StatusModifiedByLastName { get; set; }
    /// <summary>
    /// Joins the last name, a space and the first name, and gives an empty string only when both
    /// are null or empty. With only last name "Doe" set, the result is "Doe " with a trailing
    /// space.
    /// </summary>
    public string StatusModifiedByName => string.IsNullOrEmpty(StatusModifiedByLastName) && string.IsNullOrEmpty(StatusModifiedByFirstName) ? string.Empty : StatusModifiedByLastName + " " + StatusModifiedByFirstName;
    public string CardHolderLegalEntity { get; set; }
    public string CardHolderEmail { get; set; }
    public string CardHolderAvatarId { get; set; }
    public bool AllowInternet { get; set; }
    public bool AllowForeignCurrency { get; set; }
    public bool AllowWithdrawal { get; set; }
    public bool AllowChangeLimit { get; set; }
    public bool CanClose { get; set; }
    public bool CanCancel { get; set; }
    public bool CanSuspend { get; set; }
    public bool CanReactivate { get; set; }
    public bool CanRevealPan { get; set; }
    public bool CanRevealPin { get; set; }
    public bool CanFirstActivate { get; set; }
    public bool CanBeConfiguredWithActivation { get; set; }
    public bool Has3DSecureAlert { get; set; }
    public bool IsLocked { get; set; }
    public bool IsConfigured { get; set; }
    public string StatusReason { get; set; }
    public string PaymentMethodName { get; set; }
    public string CustomPaymentMethodName { get; set; }
    public string TrackingNumber { get; set; }
    public string ShippingMethod { get; set; }
    public DateTime? ShippingDate { get; set; }
  }
}
