/*
 * Models a balance account and moves it between the string statuses Inactive, Pending, Active,
 * WaitingFinalization, TosDeadLine and Closed. Each transition method reports its outcome as an
 * IssuedCardBalanceAccountUpdateResult rather than throwing, and none of them changes a Closed
 * account. Activate and Pending also raise domain events through the inherited RaiseDomainEvent.
 * Instances come from Create or Empty, because the constructor is private. The attached
 * configuration drives the threshold checks, and each of the two IBAN setters accepts a value only
 * once.
 */
using System;
using obsario.Attributes;
using obsario.Framework.Model;
using obsario.Model.DomainEvents.CardIssuing;

namespace obsario.Model
{
    [SkipTypeScriptGeneration]
    public class BalanceAccountModel : obsarioModel
    {
        public int AccountId { get; set; }
        public DateTime? ActivationMailSentOn { get; set; }
        public string BalanceAccountType { get; set; }
        public int CountryID { get; set; }
        public DateTime? CreatedOn { get; set; }
        public string CurrencyIsoCode { get; set; }
        public long DeviseID { get; set; }
        public string ExternalAccountHolderId { get; set; }
        public string ExternalId { get; set; }
        public string ExternalLegalEntityId { get; set; }
        public DateTime? FinalizationMailSentOn { get; set; }
        public string Iban { get; set; }
        public string IbanExternalId { get; set; }
        public string IbanLocal { get; set; }
        public string IbanLocalExternalId { get; set; }
        public int Id { get; set; }
        public DateTime? LastInvalidKycReceivedDate { get; set; }
        public int LegalEntityId { get; set; }
        public string Name { get; set; }
        public DateTime? NextDeadline { get; set; }
        public string OnBoardingUrl { get; set; }
        public DateTime? OnBoardingUrlCreatedOn { get; set; }
        public string Status { get; set; }
        public string TermsOfServiceDocumentId { get; set; }
        public DateTime? TermsOfServiceSignedOn { get; set; }

        [SkipComparison]
        public BalanceAccountConfigurationModel BalanceAccountConfiguration { get; set; }

        private BalanceAccountModel()
        {
        }

        public bool HasConfiguredThreshold
        {
            get
            {
                // True only when a configuration is attached, its threshold is switched on and the
                // amount is above zero. A configured amount of 0 or null counts as no threshold.
                if (BalanceAccountConfiguration != null 
                    && BalanceAccountConfiguration.HasThreshold && BalanceAccountConfiguration.AmountThreshold.HasValue && BalanceAccountConfiguration.AmountThreshold > 0)
                    return true;
                return false;
            }
            
        }
        public static BalanceAccountModel Empty()
        {
            return new BalanceAccountModel();
        }

        public static BalanceAccountModel Create(
            int accountId,
            int legalEntityId,
            string name,
            long currencyId,
            string currencyIsoCode,
            int countryId,
            DateTime? createdOnUtc = null,
            string balanceAccountType = "AdyenVostro")
        {
            // One new Guid serves as UniqueId and, as text, as ExternalId, so the two match right
            // after creation. A new account starts as Inactive.
            var exernalUniqueId = Guid.NewGuid();
            return new BalanceAccountModel()
            {
               UniqueId = exernalUniqueId,
               ExternalId = exernalUniqueId.ToString(),
               AccountId = accountId,
               LegalEntityId = legalEntityId,
               Name = name,
               DeviseID = currencyId,
               CurrencyIsoCode = currencyIsoCode,
               CountryID = countryId,
               Status = "Inactive",
               BalanceAccountType = balanceAccountType,
               CreatedOn = createdOnUtc
            };
        }
        public Guid UniqueId { get; set; }

        /// <summary>
        /// Indicate if notification has already been already send (no matter if barriere hit)
        /// </summary>
        /// <param name="today"></param>
        /// <returns></returns>
        public bool HasAlreadySentNotificationToday(DateTime today)
        {
            // The configuration must be attached before this is called, because its fields are
            // read directly. Only the date part of the last sending is compared with today, so
            // today should be a midnight value: a today of 10:30 never matches. A send on the same
            // day counts only for the OneDayNotification type, and any other type returns false.
            if (BalanceAccountConfiguration.LastSentNotificationThreshold != null)
            {
                if (BalanceAccountConfiguration.LastSentNotificationThreshold.Value.Date == today)
                {
                    return BalanceAccountConfiguration.TypeNotificationThreshold == "OneDayNotification";
                }
            }
            return false;
        }

        public IssuedCardBalanceAccountUpdateResult Activate()
        {
            // A closed account is left as it is. Any other account, even one that is already
            // active, has its invalid-KYC date cleared before the status check.
            if (Status == "Closed")
                return IssuedCardBalanceAccountUpdateResult.AlreadyClosed;

            LastInvalidKycReceivedDate = null;

            if (Status == "Active")
                return IssuedCardBalanceAccountUpdateResult.AlreadyActive;

            // Only a real transition gets this far. The status becomes Active and any deadline is
            // cleared. The activation event is raised only while Iban is empty.
            Status = "Active";
            NextDeadline = null;

            // If iban haven't been attributed yet
            if (string.IsNullOrEmpty(Iban))
                RaiseDomainEvent(new BalanceAccountActivatedDomainEvent(this));

            return IssuedCardBalanceAccountUpdateResult.HasBeenUpdated;
        }

        public IssuedCardBalanceAccountUpdateResult Inactivate(DateTime? lastInvalidKycReceivedDate)
        {
            if (Status == "Closed")
                return IssuedCardBalanceAccountUpdateResult.AlreadyClosed;

            // As in Activate, the KYC date is stored even when the account is already inactive, so
            // a repeated call still updates it.
            LastInvalidKycReceivedDate = lastInvalidKycReceivedDate;

            if (Status == "Inactive")
                return IssuedCardBalanceAccountUpdateResult.AlreadyInactive;

            Status = "Inactive";
            return IssuedCardBalanceAccountUpdateResult.HasBeenUpdated;
        }

        public IssuedCardBalanceAccountUpdateResult Pending(DateTime? lastInvalidKycReceivedDate)
        {
            if (Status == "Closed")
                return IssuedCardBalanceAccountUpdateResult.AlreadyClosed;

            LastInvalidKycReceivedDate = lastInvalidKycReceivedDate;

            if (Status == "Pending")
                return IssuedCardBalanceAccountUpdateResult.AlreadyPending;

            Status = "Pending";

            // The pending event is raised only on a real change into Pending, and never on the
            // AlreadyPending path.
            RaiseDomainEvent(new BalanceAccountPendingDomainEvent(this));
            return IssuedCardBalanceAccountUpdateResult.HasBeenUpdated;
        }
        public IssuedCardBalanceAccountUpdateResult WaitingFinalization(DateTime now, string termsOfServiceDocumentId)
        {
            // A Closed account and an account already waiting both return
            // AlreadyWaitingFinalization, and neither gets its terms-of-service fields changed.
            // From any other status, including Active, the signing date and the document id are
            // stored.
            if (Status == "Closed" ||
                Status == "WaitingFinalization")
                return IssuedCardBalanceAccountUpdateResult.AlreadyWaitingFinalization;

            TermsOfServiceSignedOn = now;
            TermsOfServiceDocumentId = termsOfServiceDocumentId;

            Status = "WaitingFinalization";

             return IssuedCardBalanceAccountUpdateResult.HasBeenUpdated;
        }

        /// <summary>
        /// If this is the first time AdyenCard hasn't been verified (Pending) management can put the status on TOSDeadLine
        /// Otherwise management can only change the deadLine setting it further in time
        /// </summary>
        /// <param name="deadline"></param>
        /// <param name="lastInvalidKycReceivedDate"></param>
        /// <returns></returns>
        public IssuedCardBalanceAccountUpdateResult ChangeDeadLine(DateTime? deadline, DateTime? lastInvalidKycReceivedDate)
        {
            if (Status == "Closed")
                return IssuedCardBalanceAccountUpdateResult.AlreadyClosed;

            LastInvalidKycReceivedDate = lastInvalidKycReceivedDate;

            // If either NextDeadline or deadline is null this lifted comparison is false, so a
            // first deadline or a null one is accepted. Only a strictly earlier new date is
            // refused, and the status then stays as it was, although the KYC date above has
            // already been written. Example: with a current deadline of 10 March, a new date of 5
            // March gives NewDeadLineBeforeLastOne, while 10 March is accepted. Any status but
            // Closed, including Active, can reach TosDeadLine here.
            if (NextDeadline > deadline)
                return IssuedCardBalanceAccountUpdateResult.NewDeadLineBeforeLastOne;

            Status = "TosDeadLine";
            NextDeadline = deadline;
            return IssuedCardBalanceAccountUpdateResult.HasBeenUpdated;
        }

        public void SetIban(string iban, string ibanIbanExternalExternalId = "")
        {
            // An IBAN can be set only once, and a value that is only whitespace counts as unset.
            // The iban argument must not be null, because its Length is read.
            if (!string.IsNullOrWhiteSpace(Iban))
                throw new ArgumentException("Iban is already set.");

            if (iban.Length > 255)
                throw new ArgumentException("Iban length cannot exceed 255 characters.");

            Iban = iban;
            IbanExternalId = ibanIbanExternalExternalId;
        }

        /// <summary>
        /// Follows the same rules as SetIban, for the local IBAN. Here the external id has no
        /// default value.
        /// </summary>
        public void SetLocalIban(string ibanLocal, string ibanLocalExternalId)
        {
            if (!string.IsNullOrWhiteSpace(IbanLocal))
                throw new ArgumentException("IbanLocal is already set.");

            if (ibanLocal.Length > 255)
                throw new ArgumentException("IbanLocal length cannot exceed 255 characters.");

            IbanLocal = ibanLocal;
            IbanLocalExternalId = ibanLocalExternalId;
        }
    }
}
