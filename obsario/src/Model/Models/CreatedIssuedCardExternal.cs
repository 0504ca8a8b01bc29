/*
 * Outcome of creating a card with an external provider. Success copies a CardCreatedInfo and
 * Failure carries only an error. The private constructor allows no other way to create one.
 */
using System;
using obsario.Attributes;

namespace obsario.Model.Models;

[SkipTypeScriptGeneration]
public sealed class CreatedIssuedCardExternal
{
    private CreatedIssuedCardExternal()
    {
    }

    /// <summary>
    /// Copies every field, including LastFourNumber as evaluated at this call. It is -1 when the
    /// number was flagged invalid, otherwise the parsed digits.
    /// </summary>
    public static CreatedIssuedCardExternal Success(CardCreatedInfo cardCreatedInfo)
    {
        return new()
        {
            IsSuccess = true,
            ExternalId = cardCreatedInfo.ExternalId,
            CardHolderExternalId = cardCreatedInfo.CardHolderExternalId,
            LastFour = cardCreatedInfo.LastFour,
            ExpirationDate = cardCreatedInfo.ExpirationDate,
            IsCardNumberValid = cardCreatedInfo.IsNumberValid,
            LastFourNumber = cardCreatedInfo.LastFourNumber
        };
    }

    /// <summary>
    /// Only the error is set. IsSuccess is false, ExpirationDate is the DateTime default, and
    /// LastFourNumber is 0 rather than -1.
    /// </summary>
    public static CreatedIssuedCardExternal Failure(string error)
    {
        return new CreatedIssuedCardExternal()
        {
            Error = error
        };
    }

    public bool IsSuccess { get; private set; }
    public string Error { get; private set; }
    public DateTime ExpirationDate { get; private set; }
    public string LastFour { get; private set; }
    public int LastFourNumber { get; private set; }
    public string CardHolderExternalId { get; private set; }
    public string ExternalId { get; private set; }
    public bool IsCardNumberValid { get; set; }
}
