/*
 * Fixed bundle of an issued card's identity and its rule configuration; every property has a
 * private setter, so values are set only through the constructor. FromConfigurationRequest and
 * FromIssueCard copy the same six card fields. The first builds the rules from a request through
 * IssuedCardConfigurationModel.FromConfigurationRequest, passing the card type. The second takes
 * the configuration already stored on the card.
 */
using obsario.Attributes;

namespace obsario.Model
{
    [SkipTypeScriptGeneration]
    public sealed class CardConfigurationInfo
    {
        public string CardExternalId { get; private set; }
        public int CardHolderId { get; private set; }
        public string CardType { get; private set; }
        public string CurrencyIsoCode { get; private set; }
        public int AccountId { get; private set; }
        public int CardId { get; private set; }
        public IssuedCardConfigurationModel Rules { get; private set; }

        /// <summary>
        /// A null issuedCard throws NullReferenceException on the first property read; the card
        /// type is passed so the rules can be built for that type.
        /// </summary>
        public static CardConfigurationInfo FromConfigurationRequest(IssuedCardModel issuedCard, IssuedCardConfigurationRequest IssuedCardConfiguration)
        {
            return new CardConfigurationInfo(
                issuedCard.CardExternalId,
                issuedCard.CardHolderId,
                issuedCard.CardType,
                issuedCard.CurrencyIsoCode,
                issuedCard.AccountId,
                issuedCard.Id,
                IssuedCardConfigurationModel.FromConfigurationRequest(issuedCard.CardType, IssuedCardConfiguration));
        }

        /// <summary>
        /// Nothing is built from a request here: Rules is taken straight from the card's
        /// IssuedCardConfiguration.
        /// </summary>
        public static CardConfigurationInfo FromIssueCard(IssuedCardModel issuedCard)
        {
            return new CardConfigurationInfo(
                issuedCard.CardExternalId,
                issuedCard.CardHolderId,
                issuedCard.CardType,
                issuedCard.CurrencyIsoCode,
                issuedCard.AccountId,
                issuedCard.Id,
                issuedCard.IssuedCardConfiguration);
        }

        /// <summary>
        /// Assigns each argument to its property as given, with no checks.
        /// </summary>
        public CardConfigurationInfo(string cardExternalId, int cardHolderId, string cardType, string currencyIsoCode, int accountId, int cardId, IssuedCardConfigurationModel issuedCardConfigurationModel)
        {
            CardExternalId = cardExternalId;
            CardHolderId = cardHolderId;
            CardType = cardType;
            CurrencyIsoCode = currencyIsoCode;
            AccountId = accountId;
            CardId = cardId;
            Rules = issuedCardConfigurationModel;
        }
    }
}
