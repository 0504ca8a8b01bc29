/*
 * Flattens a CardHolderModel into a read-only cardholder candidate. It covers identity, avatar,
 * email, balance account, company name, country, and currency details. Country data and the
 * currency symbol come from the nested CardholderRegionInfo. Build is the only way to create one.
 */
using obsario.Attributes;

namespace obsario.Model.Models;

[SkipTypeScriptResourceGeneration]
public class CardholderCandidate
{
    /// <summary>
    /// Fallback used when the region info has no currency symbol.
    /// </summary>
    private const string DefaultSymbol = "€";

    private CardholderCandidate()
    {
    }

    /// <summary>
    /// CardholderRegionInfo is dereferenced three times, so it must be non-null. The fallback
    /// applies only to a null symbol, not an empty one. CurrencyIsoCode is read from the model
    /// itself, not from the region info.
    /// </summary>
    public static CardholderCandidate Build(CardHolderModel cardHolderModel)
    {
        return new CardholderCandidate()
        {
            BalanceAccountId = cardHolderModel.BalanceAccountId,
            CardHolderId = cardHolderModel.CardHolderId,
            FirstName = cardHolderModel.FirstName,
            LastName = cardHolderModel.LastName,
            AvatarId = cardHolderModel.AvatarId,
            Email = cardHolderModel.Email,
            CountryId = cardHolderModel.CardholderRegionInfo.CountryId,
            CurrencySymbol = cardHolderModel.CardholderRegionInfo.CurrencySymbol ?? DefaultSymbol,
            CountryName = cardHolderModel.CardholderRegionInfo.CountryName,
            CurrencyIsoCode = cardHolderModel.CurrencyIsoCode,
            CompanyName = cardHolderModel.CompanyName
        };
    }

    public string CompanyName { get; private set; }
    public string CurrencySymbol { get; private set; }
    public string CurrencyIsoCode { get; private set; }
    public int BalanceAccountId { get; private set; }
    public string Email { get; private set; }
    public string AvatarId { get; private set; }
    public string CountryName { get; private set; }
    public int CountryId { get; private set; }
    public string LastName { get; private set; }
    public string FirstName { get; private set; }
    public int CardHolderId { get; private set; }
}
