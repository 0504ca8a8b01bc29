/*
 * Builds a read-only view of a balance account from a BalanceAccountModel. Build copies the
 * identifiers, name, status, IBAN fields and country. It then derives three values: a
 * personalized-IBAN flag from the account type, a deadline kept for only one status, and whether
 * the terms of service were signed. Every setter is private, so Build is the only member that
 * fills an instance.
 */
using System;
using obsario.Attributes;

namespace obsario.Model.Models
{
    [SkipTypeScriptResourceGeneration]
    public sealed class BalanceAccountItem
    {
        public int Id { get; private set; }
        public string Name { get; private set; }
        public int AccountId { get; private set; }
        public string ExternalAccountHolderId { get; private set; }
        public string ExternalId { get; private set; }
        public string ExternalLegalEntityId { get; private set; }
        public int LegalEntityId { get; private set; }
        public string Status { get; private set; }
        public string Iban { get; private set; }
        public bool IsPersonalizedIban { get; private set; }

        public int CountryId { get;private set; }

        public string IbanLocal { get; private set; }

        public DateTime? NextDeadLine { get; private set; }

        public bool HasTosSigned { get; private set; }

        /// <summary>
        /// Expects a non-null model, since every property is read from it directly.
        /// </summary>
        public static BalanceAccountItem Build(BalanceAccountModel balanceAccountModel)
        {
            
            // IsPersonalizedIban is true only when BalanceAccountType equals the checked literal
            // exactly (case-sensitive). Any other type, including null, gives false.
            var balanceAccountItem =  new BalanceAccountItem
            {
                Id = balanceAccountModel.Id,
                Name = balanceAccountModel.Name,
                AccountId = balanceAccountModel.AccountId,
                ExternalAccountHolderId = balanceAccountModel.ExternalAccountHolderId,
                ExternalId = balanceAccountModel.ExternalId,
                ExternalLegalEntityId = balanceAccountModel.ExternalLegalEntityId,
                LegalEntityId = balanceAccountModel.LegalEntityId,
                Status = balanceAccountModel.Status,
                Iban = balanceAccountModel.Iban,
                IbanLocal = balanceAccountModel.IbanLocal,
                IsPersonalizedIban = balanceAccountModel.BalanceAccountType == "AdyenBank",
                CountryId  = balanceAccountModel.CountryID,
            };

            // The deadline is exposed only while Status is exactly "TosDeadLine". For any other
            // status NextDeadLine is null, even when the model has a date.
            balanceAccountItem.NextDeadLine = balanceAccountModel.Status == "TosDeadLine" ? balanceAccountModel.NextDeadline : null;
            // Any non-null signing timestamp counts as signed. The timestamp itself is not carried
            // over.
            balanceAccountItem.HasTosSigned = balanceAccountModel.TermsOfServiceSignedOn != null;
            return balanceAccountItem;
        }
    }
}
