/*
 * Turns raw card-creation strings into card data. Create builds the expiration date, cuts the card
 * number text to its last four characters and records whether those characters parse as an
 * integer. The private constructor leaves Create as the only way to get an instance. Bad input
 * throws before any object exists.
 */
using System;
using obsario.Attributes;

namespace obsario.Model.Models;

[SkipTypeScriptGeneration]
public class CardCreatedInfo
{
    private const int StartDayOfMonth = 1;
    public string ExternalId { get; private set; }
    public string CardHolderExternalId { get; private set; }
    public string LastFour { get; private set; }
    public DateTime ExpirationDate { get; private set; }
    public bool IsNumberValid { get; set; }
    /// <summary>
    /// Returns -1 when the digits did not parse. "0042" gives 42.
    /// </summary>
    public int LastFourNumber => IsNumberValid ? int.Parse(LastFour) : -1;

    private CardCreatedInfo()
    {
    }

    public static CardCreatedInfo Create(string issuedCardId, string cardLastFour,
        string expirationMonth, string expirationYear, string cardHolderId)
    {
        // The date is built first, so an invalid date throws before the card number is checked.
        var expirationDate = buildExpirationDate(expirationMonth, expirationYear);
        var lastFour = getLastFour(cardLastFour);
        // "12ab" keeps LastFour "12ab" but marks the number invalid.
        var isValid = int.TryParse(lastFour, out _);

        return new()
        {
            ExternalId = issuedCardId,
            CardHolderExternalId = cardHolderId,
            LastFour = lastFour,
            ExpirationDate = expirationDate,
            IsNumberValid = isValid
        };
    }

    private static string getLastFour(string cardLastFour)
    {
        if (string.IsNullOrWhiteSpace(cardLastFour))
        {
            throw new ArgumentException("Invalid cardLastFour");
        }

        // Shorter text is kept whole: "12" stays "12". "123456" becomes "3456".
        if (cardLastFour.Length <= 4)
        {
            return cardLastFour;
        }

        return cardLastFour.Substring(cardLastFour.Length - 4);
    }

    private static DateTime buildExpirationDate(string expirationMonth, string expirationYear)
    {
        int.TryParse(expirationMonth, out var month);
        int.TryParse(expirationYear, out var year);

        // A failed parse yields 0 and is rejected here. A month outside 1 to 12 instead makes the
        // DateTime constructor throw ArgumentOutOfRangeException.
        if (month == 0 || year == 0)
        {
            throw new ArgumentException("Invalid expiration date");
        }

        // Returns the last day of the expiry month. For month "4", the first of April moves to the
        // first of May and then back one day to April 30. February ends on the 28th or 29th
        // automatically.
        var expirationDate = new DateTime(year, month, StartDayOfMonth);
        expirationDate = expirationDate.AddMonths(1);
        return expirationDate.AddDays(-1);
    }
}
