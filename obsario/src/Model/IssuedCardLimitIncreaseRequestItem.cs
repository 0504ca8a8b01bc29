/*
 * List row for a limit-increase request: the holder's name and contact fields, the request date
 * and status, and a masked card number built from LastFour.
 */
using obsario.Attributes;
using Newtonsoft.Json;
using System;

namespace obsario.Model
{
  [SkipTypeScriptResourceGeneration]
  public sealed class IssuedCardLimitIncreaseRequestItem
  {
    public int Id { get; set; }
    [SkipTypeScriptProperty]
    public string CardHolderFirstName { get; set; }
    [SkipTypeScriptProperty]
    public string CardHolderLastName { get; set; }
    public string CardHolderName => new CardHolderName(CardHolderFirstName, CardHolderLastName).FormalName;
    public string CardHolderEmail { get; set; }
    public string CardHolderAvatarId { get; set; }
    public DateTime RequestDate { get; set; }
    public string Status { get; set; }
    public string LastFour { get; set; }
    /// <summary>
    /// Unlike the card models, this always pads LastFour with no type or status check, so "1234"
    /// gives "****1234". LastFour must be non-null.
    /// </summary>
    public string NumberFormat => LastFour.PadLeft(8, '*');
  }
}
