using obsario.Attributes;
using System;

namespace obsario.Model
{
  /// <summary>
  /// Issued card itème displayed in index view
  /// </summary>
  [SkipTypeScriptResourceGeneration]
  public class IssuedCardList
  {
    /// <summary>
    /// Row of the card list, with limit usage for progress display.
    /// </summary>
    public int Id { get; set; }
    public string Type { get; set; }
    public string Status { get; set; }
    [SkipTypeScriptProperty] // This property is not used by the client.
    public string LastFour { get; set; }
    /// <summary>
    /// Same masking as IssuedCardDetail; a null LastFour throws unless the card is a physical card
    /// still Created or Ordered.
    /// </summary>
    public string NumberFormat => (Type == "Physical" && (Status == "Created" || Status == "Ordered")) ? "".PadLeft(8, '*') : LastFour.PadLeft(8, '*');
    public DateTime? ExpireOn { get; set; }
    public DateTime? LastTransactionOn { get; set; }
    [SkipTypeScriptProperty] // This property is not used by the client.
    public string CardHolderFirstName { get; set; }
    [SkipTypeScriptProperty] // This property is not used by the client.
    public string CardHolderLastName { get; set; }
    public string CardHolderName => new CardHolderName(CardHolderFirstName, CardHolderLastName).FormalName;
    public bool HasAlert { get; set; }
    public decimal MonthlyLimit { get; set; }
    public decimal MonthlyUsed { get; set; }
    /// <summary>
    /// Needed because a WeeklyLimit of 0 alone cannot tell "no limit" from "limit of zero".
    /// </summary>
    public bool HasWeeklyLimit { get; set; }
    public decimal WeeklyLimit { get; set; }
    public decimal WeeklyUsed { get; set; }
    public string Sigle { get; set; }
    public string CustomPaymentMethodName { get; set; }
  }
}
