/*
 * Maps rows of the BalanceAccounts table keyed by Id, with one property per column and no logic.
 */
using System;
using SQLite;

namespace obsario.Mobile.Provider.DbEntities
{
    [Table("BalanceAccounts")]
    public class BalanceAccount
    {
        [PrimaryKey]
        public int Id { get; set; }

        public int LegalEntityId { get; set; }

        public string Name { get; set; }

        public string ExternalId { get; set; }

        public string ExternalLegalEntityId { get; set; }

        public string ExternalAccountHolderId { get; set; }

        public string OnBoardingUrl { get; set; }

        public int AccountId { get; set; }

        /// <summary>
        /// Status and BalanceAccountType are free strings; no enum constrains their values in this
        /// type.
        /// </summary>
        public string Status { get; set; }

        /// <summary>
        /// The nullable DateTime columns store NULL until set, while the non-nullable ids default
        /// to 0 on a fresh instance.
        /// </summary>
        public DateTime? OnBoardingUrlCreatedOn { get; set; }

        public string CurrencyIsoCode { get; set; }

        /// <summary>
        /// DeviseID is a long, while CountryID, AccountId and LegalEntityId are int.
        /// </summary>
        public long DeviseID { get; set; }

        public int CountryID { get; set; }

        public string BalanceAccountType { get; set; }

        /// <summary>
        /// Iban and IbanLocal each sit beside their own external id column.
        /// </summary>
        public string Iban { get; set; }

        public string IbanExternalId { get; set; }

        public DateTime? ActivationMailSentOn { get; set; }

        public DateTime? FinalizationMailSentOn { get; set; }

        public string TermsOfServiceDocumentId { get; set; }

        public DateTime? TermsOfServiceSignedOn { get; set; }

        public DateTime? CreatedOn { get; set; }

        public string IbanLocal { get; set; }

        public string IbanLocalExternalId { get; set; }

        public DateTime? NextDeadline { get; set; }
    }
}
