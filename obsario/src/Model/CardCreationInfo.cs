/*
 * Gathers everything needed to create a card. Instances come only from Empty or Create, because
 * the constructor is private. Create combines the balance account, the holder's form input, the
 * country card configuration and caller-supplied ids: the creator id, the external holder id, the
 * address country ISO code and a unique id. Every setter is public, so fields can still be changed
 * after creation.
 */
using obsario.Attributes;
using System;

namespace obsario.Model
{
    [SkipTypeScriptGeneration]
    public class CardCreationInfo
    {
        public string CurrencyIsoCode { get; set; }
        public int AccountId { get; set; }
        public string BalanceAccountExternalId { get; set; }
        public int CardCreatorId { get; set; }
        public int CardHolderId { get; set; }
        public string CardType { get; set; }
        public int BalanceAccountId { get; set; }
        public string CardHolderIdExternalId { get; set; }
        public CardAddressModel DeliveryAddress { get; set; }
        public string AddressCountryIsoCode { get; set; }
        public string CountryIsoCode { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public CardHolderName CardHolderName { get; set; }
        public DateTime BirthDate { get; set; }
        public IssuedCardConfigurationModel Rule { get; set; }
        public Guid? TenantId { get; set; }
        public string Brand { get; set; }
        public string BrandVariant { get; set; }
        public string ConfigurationProfileId { get; set; }

        /// <summary>
        /// Private, so instances come only from Empty or Create.
        /// </summary>
        private CardCreationInfo()
        {
        }

        /// <summary>
        /// Every property keeps its default: null strings and references, zero ids, a null TenantId
        /// and the default DateTime for BirthDate.
        /// </summary>
        public static CardCreationInfo Empty()
        {
            return new CardCreationInfo();
        }

        /// <summary>
        /// balanceAccount, issuedCardForCreation and cardConfiguration are used without null
        /// checks, so a null one throws NullReferenceException. A first or last name that is null
        /// or whitespace makes the CardHolderName constructor throw ArgumentNullException, so
        /// Create fails for a blank name.
        /// </summary>
        public static CardCreationInfo Create(BalanceAccountModel balanceAccount, Guid? tenantId,
            IssuedCardForCreation issuedCardForCreation, CardCountryConfigurationModel cardConfiguration,
            string cardHolderIdExternalId, int connectedUserId, string addressCountryIsoCode, string uniqueId)
        {
            return new CardCreationInfo
            {
                AccountId = balanceAccount.AccountId,
                BalanceAccountId = balanceAccount.Id,
                BalanceAccountExternalId = balanceAccount.ExternalId,
                TenantId = tenantId,
                CardHolderId = issuedCardForCreation.CardHolderId,
                CardCreatorId = connectedUserId,
                CardHolderIdExternalId = cardHolderIdExternalId,
                FirstName = issuedCardForCreation.FirstName,
                LastName = issuedCardForCreation.LastName,
                CardHolderName = new CardHolderName(issuedCardForCreation.FirstName, issuedCardForCreation.LastName),
                BirthDate = issuedCardForCreation.BirthDate,
                CardType = issuedCardForCreation.CardType,
                DeliveryAddress = new CardAddressModel
                {
                    FirstName = issuedCardForCreation.AddressFirstName,
                    LastName = issuedCardForCreation.AddressLastName,
                    Street = issuedCardForCreation.AddressStreetName,
                    City = issuedCardForCreation.AddressCity,
                    ZipCode = issuedCardForCreation.AddressZipCode,
                    CountryID = issuedCardForCreation.AddressCountryId,
                    StateOrProvince = issuedCardForCreation.AddressState
                },
                AddressCountryIsoCode = addressCountryIsoCode,
                Rule = IssuedCardConfigurationModel.Create(issuedCardForCreation, uniqueId),
                CountryIsoCode = cardConfiguration.IssuingCountryIsoCode,
                CurrencyIsoCode = cardConfiguration.Currency,
                Brand = cardConfiguration.Brand,
                BrandVariant = cardConfiguration.BrandVariant,
                ConfigurationProfileId = issuedCardForCreation.CardType == "Physical"
                    ? cardConfiguration.PhysicalConfigurationProfilId
                    : cardConfiguration.VirtualConfigurationProfilId
            };
        }
    }

    /// <summary>
    /// Delivery address for a card, with the country as an integer id rather than an ISO code.
    /// </summary>
    [SkipTypeScriptGeneration]
    public class CardAddressModel
    {
        public string City { get; set; }
        public int CountryID { get; set; }
        public string Street { get; set; }
        public string ZipCode { get; set; }
        public string LastName { get; set; }
        public string FirstName { get; set; }
        public string StateOrProvince { get; set; }
    }
}
