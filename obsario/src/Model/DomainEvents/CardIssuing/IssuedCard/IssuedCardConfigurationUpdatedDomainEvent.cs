/*
 * Records an issued card configuration change as the prior configuration, a currency string and
 * the card ID, all fixed at construction.
 */
using obsario.Attributes;

namespace obsario.Model.DomainEvents.CardIssuing.IssuedCard
{
    [SkipTypeScriptGeneration]
    public class IssuedCardConfigurationUpdatedDomainEvent : BaseDomainEvent
    {
        /// <summary>
        /// Holds the configuration passed in as the old one; the event keeps no reference to the
        /// card model itself.
        /// </summary>
        public IssuedCardConfigurationModel OldConfiguration { get; }
        public string Currency { get; }
        public int IssuedCardId { get; }

        public IssuedCardConfigurationUpdatedDomainEvent(IssuedCardConfigurationModel oldConfiguration, string currency, int issuedCardId)
        {
            OldConfiguration = oldConfiguration;
            Currency = currency;
            IssuedCardId = issuedCardId;
        }
    }
}
