/*
 * Builds an immutable list row for an issued card. The private constructor and private setters
 * mean instances only come from Build, which maps a card line response and optional usage totals
 * into display values. _BuildCardNumber produces the masked number.
 */
using obsario.Attributes;
using System;

namespace obsario.Model
{
  /// <summary>
  /// Issued card itème displayed in index view
  /// </summary>
  [SkipTypeScriptResourceGeneration]
  public sealed class IssuedCardItem
  {
    /// <summary>
    /// Private, so that Build is the only way to create an instance.
    /// </summary>
    private IssuedCardItem()
    { }

    /// <summary>
    /// card and card.CardHolder must be non-null. A null BalanceAccount gives a null
    /// BalanceAccountName and the "€" label. A null WeeklyLimit sets HasWeeklyLimit to false and
    /// WeeklyLimit to 0.
    /// </summary>
    public static IssuedCardItem Build(IssuedCardLineResponseModel card, IssuedCardItemLimitsModel cardLimit = null)
    {
      var cardHolderName = new CardHolderName(card.CardHolder.FirstName, card.CardHolder.LastName);

      var issuedCardItem = new IssuedCardItem
      {
        Id = card.Id,
        Status = card.Status,
        Type = card.CardType,
        ExpireOn = card.ExpirationDate,
        Number = _BuildCardNumber(card.LastFourNumber, card.Status, card.CardType),
        CardHolderName = cardHolderName.FormalName,
        CardHolderEmail = card.CardHolder.Mail,
        CardHolderAvatarId = card.CardHolder.AvatarId,
        BalanceAccountName = card.BalanceAccount?.Name,
        LastTransactionOn = card.LastTransactionOn,
        MonthlyLimit = card.MonthlyLimit,
        HasWeeklyLimit = card.WeeklyLimit.HasValue,
        WeeklyLimit = card.WeeklyLimit ?? 0,
        Sigle = card.BalanceAccount?.CurrencySymbol ?? "€"
      };

      // Without usage totals, MonthlyUsed and WeeklyUsed keep their default of 0.
      if (cardLimit == null)
        return issuedCardItem;

      issuedCardItem.MonthlyUsed = cardLimit.MonthlyUsed;
      issuedCardItem.WeeklyUsed = cardLimit.WeeklyUsed;
      return issuedCardItem;
    }


    public int Id { get; private set; }
    public string Type { get; private set; }
    public string Status { get; private set; }
    public string Number { get; private set; }
    public DateTime? ExpireOn { get; private set; }
    public DateTime? LastTransactionOn { get; private set; }
    public string CardHolderName { get; private set; }
    public string CardHolderEmail { get; private set; }
    public string CardHolderAvatarId { get; private set; }
    public string BalanceAccountName { get; private set; }
    public decimal MonthlyLimit { get; private set; }
    public decimal MonthlyUsed { get; private set; }
    public bool HasWeeklyLimit { get; private set; }
    public decimal WeeklyLimit { get; private set; }
    public decimal WeeklyUsed { get; private set; }
    public string Sigle { get; private set; }

    private static string _BuildCardNumber(int? number, string status, string cardType)
    {
      // A physical card that is Created or Ordered shows eight asterisks and no digits.
      if (cardType == "Physical" && (status == "Created" || status == "Ordered"))
        return "".PadLeft(8, '*');

      // The modulo on int? gives null for a null number, which then becomes 0. For example,
      // 12345678 gives 5678, and 42 gives "0042", padded to "****0042".
      var lastFour = number % 10000 ?? 0;
      return lastFour.ToString("D4").PadLeft(8, '*');
    }
  }
}
