/*
 * Models an issued-card transaction as a sync entity. Create builds it from a
 * TransactionEventReceived, and UpdateTransaction refreshes it from later events. Both end in
 * SetStatus, which first adjusts the justification state through setJustification, then records
 * the status and raises the domain events that match it. JustificationStatus moves between
 * NoExpense, NotJustified, Justified and NoReceiptNeeded. The Set* methods change it directly, and
 * IsJustificationNeeded reads it to decide when SetStatus raises the justification-done event.
 */
using obsario.Attributes;
using obsario.Exceptions;
using obsario.Model.Domain;
using obsario.Model.DomainEvents.CardIssuing.Transactions;
using System;

namespace obsario.Model
{
    /// <summary>
    /// The sync condition is a SQL predicate that is true only when an IssuedCards row with this
    /// row's IssuedCardId has a CardHolderId equal to the {UserID} placeholder.
    /// </summary>
    [SkipTypeScriptGeneration]
    [SyncEntity]
    [SyncInitialCondition("exists (select 1 from [IssuedCards] where [IssuedCards].CardHolderId = {UserID} and [IssuedCards].Id = IssuedCardId)")]
    public class CardTransactionModel : obsarioModel
    {
        [SyncEntityField]
        public decimal Amount { get; set; }

        [SyncEntityField]
        public string AuthorisationType { get; set; }

        [SyncEntityField]
        public DateTime? AuthorizationDate { get; set; }

        [SyncEntityField]
        public int BalanceAccountId { get; set; }

        [SyncEntityField]
        public string Category { get; set; }

        [SyncEntityField]
        public DateTime CreationDate { get; set; }

        [SyncEntityField]
        public string Description { get; set; }

        [SyncEntityField]
        [SyncEntityReference(typeof(DeviseModel))]
        public long DeviseID { get; set; }

        [SyncEntityField]
        public string Direction { get; set; }

        [SyncEntityField]
        [SyncEntityReference(typeof(ExpenseModel))]
        public long? ExpenseID { get; set; }

        [SyncEntityField]
        public string ExternalID { get; set; }

        [SyncEntityField]
        [SyncEntityIdentifier]
        public int Id { get; set; }

        [SyncEntityField]
        [SyncEntityReference(typeof(IssuedCardModel))]
        public int IssuedCardId { get; set; }

        [SyncEntityField]
        public string JustificationStatus { get; set; }

        [SyncEntityField]
        public string MCC { get; set; }

        [SyncEntityField]
        public string MerchantCity { get; set; }

        [SyncEntityField]
        public string MerchantCountry { get; set; }

        [SyncEntityField]
        public string MerchantID { get; set; }

        [SyncEntityField]
        public string MerchantName { get; set; }

        [SyncEntityField]
        public string MerchantPostalCode { get; set; }

        [SyncEntityField]
        public decimal OriginalAmount { get; set; }

        [SyncEntityField]
        [SyncEntityReference(typeof(DeviseModel))]
        public long? OriginalDeviseID { get; set; }

        [SyncEntityField]
        public DateTime? ReceivedDate { get; set; }

        [SyncEntityField]
        public string Reference { get; set; }

        [SyncEntityField]
        public string RefusalReason { get; set; }

        [SyncEntityField]
        public decimal ReservedAmount { get; set; }

        [SyncEntityField]
        public long SequenceNumber { get; set; }

        [SyncEntityField]
        public string Source { get; set; }

        [SyncEntityField]
        public string Status { get; set; }

        [SyncEntityField]
        public string Type { get; set; }

        [SyncEntityField]
        public string UniqueID { get; set; }

        [SyncEntityField]
        public DateTime? ValueDate { get; set; }

        /// <summary>
        /// Copies the event onto a new model with JustificationStatus NoExpense and a fresh
        /// UniqueID from the context. The event must carry Amount and OriginalAmount, because
        /// .Value on an empty nullable throws; a missing SequenceNumber becomes 0.
        /// </summary>
        public static CardTransactionModel Create(
            TransactionEventReceived transactionEventReceived,
            IssuedCardModel issuedCard, 
            In2fContext obsaRioContext,
            long deviseId,
            long originalDeviseId)
        {
            var result = new CardTransactionModel
            {
                UniqueID = obsaRioContext.NewGuid(),
                ExternalID = transactionEventReceived.ExternalId,
                BalanceAccountId = issuedCard.BalanceAccountId,
                IssuedCardId = issuedCard.Id,
                Reference = transactionEventReceived.Reference,
                SequenceNumber = transactionEventReceived.SequenceNumber.GetValueOrDefault(),
                JustificationStatus = "NoExpense",
                Direction = transactionEventReceived.Direction,
                Amount = transactionEventReceived.Amount.Value,
                DeviseID = deviseId,
                OriginalAmount = transactionEventReceived.OriginalAmount.Value,
                OriginalDeviseID = originalDeviseId,
                ReservedAmount = transactionEventReceived.ReservedAmount,
                CreationDate = transactionEventReceived.CreationDate,
                ReceivedDate = transactionEventReceived.ReceivedDate,
                AuthorizationDate = transactionEventReceived.AuthorizationDate,
                ValueDate = transactionEventReceived.ValueDate,
                Category = transactionEventReceived.Category,
                Description = transactionEventReceived.Description,
                MerchantID = transactionEventReceived.MerchantId,
                MerchantCity = transactionEventReceived.MerchantCity,
                MerchantCountry = transactionEventReceived.MerchantCountry,
                MerchantName = transactionEventReceived.MerchantName,
                MerchantPostalCode = transactionEventReceived.MerchantPostalCode,
                MCC = transactionEventReceived.MerchantCategoryCode,
                Source = transactionEventReceived.Source,
                Type = transactionEventReceived.Type,
                RefusalReason = transactionEventReceived.RefusalReason,
                AuthorisationType = transactionEventReceived.AuthorisationType
            };
            // The created event is raised before SetStatus, so it comes before any status or
            // justification event. Status is still null here, so SetStatus always stores the
            // event's status.
            result.RaiseDomainEvent(new CardTransactionCreatedDomainEvent(result));
            result.SetStatus(transactionEventReceived.Status);
            return result;
        }

        /// <summary>
        /// True for NoExpense, NotJustified and a null status; only Justified and NoReceiptNeeded
        /// count as done.
        /// </summary>
        public bool IsJustificationNeeded => this.JustificationStatus != "Justified" && this.JustificationStatus != "NoReceiptNeeded";

        /// <summary>
        /// Links the expense and marks it unjustified; unlike SetNoReceiptNeeded, no event is
        /// raised.
        /// </summary>
        public void SetNotJustified(long expenseId)
        {
            this.ExpenseID = expenseId;
            this.JustificationStatus = "NotJustified";
        }

        public void SetJustified(long expenseId)
        {
            this.ExpenseID = expenseId;
            this.JustificationStatus = "Justified";
        }

        public void SetNoReceiptNeeded()
        {
            // A null ExpenseID does not compare as greater than zero, so an unlinked transaction
            // passes; any positive link makes the call throw and leaves the status unchanged.
            if (this.ExpenseID > 0)
            {
                throw new obsarioException($"cardTransaction {this.Id} is linked to an expense {this.ExpenseID}");
            }

            this.JustificationStatus = "NoReceiptNeeded";
            this.RaiseDomainEvent(new CardTransactionNoReceiptNeededDomainEvent(this));
        }

        public void SetNoExpense()
        {
            // Clears the expense link without checks or events.
            this.ExpenseID = null;
            this.JustificationStatus = "NoExpense";
        }

        public void UpdateTransaction(TransactionEventReceived transactionEventReceived, long deviseId, long originalDeviseId)
        {
            // Basic information is written before the behavior check, so it changes even when the
            // mutation below fails and the method returns early.
            this.updateBasicInformation(deviseId, originalDeviseId, transactionEventReceived);

            // The behavior is chosen by the incoming status, and the status passed to SetStatus
            // comes from its result, not directly from the event.
            var transactionMutationResult = TransactionBehaviorFactory
                .GetBehavior(transactionEventReceived.Status)
                .Process(transactionEventReceived);

            if (!transactionMutationResult.IsSuccess)
            {
                return;
            }

            // Missing amounts keep their current values, while ReservedAmount and RefusalReason
            // are overwritten as sent, so a null reason clears the old one. RefusalReason is set
            // before SetStatus, so the Refused default only fills in an empty reason.
            this.Amount = transactionEventReceived.Amount ?? this.Amount;
            this.ReservedAmount = transactionEventReceived.ReservedAmount;
            this.OriginalAmount = transactionEventReceived.OriginalAmount ?? this.OriginalAmount;
            this.RefusalReason = transactionEventReceived.RefusalReason;
            this.SetStatus(transactionMutationResult.Status);
        }

        private void updateBasicInformation(long deviseId, long originalDeviseId, TransactionEventReceived transactionEventReceived)
        {
            this.DeviseID = deviseId;
            this.OriginalDeviseID = originalDeviseId;
            this.AuthorisationType = transactionEventReceived.AuthorisationType;
            // Dates and merchant fields are first-write-wins: each is taken from the event only
            // while it is still null. Devise IDs, AuthorisationType and SequenceNumber are always
            // overwritten, and a missing sequence number becomes 0.
            this.ReceivedDate = this.ReceivedDate.HasValue ? this.ReceivedDate : transactionEventReceived.ReceivedDate;
            this.AuthorizationDate = this.AuthorizationDate.HasValue ? this.AuthorizationDate : transactionEventReceived.AuthorizationDate;
            this.ValueDate = this.ValueDate.HasValue ? this.ValueDate : transactionEventReceived.ValueDate;
            this.MerchantID = this.MerchantID ?? transactionEventReceived.MerchantId;
            this.MerchantCity = this.MerchantCity ?? transactionEventReceived.MerchantCity;
            this.MerchantCountry = this.MerchantCountry ?? transactionEventReceived.MerchantCountry;
            this.MerchantName = this.MerchantName ?? transactionEventReceived.MerchantName;
            this.MerchantPostalCode = this.MerchantPostalCode ?? transactionEventReceived.MerchantPostalCode;
            this.MCC = this.MCC ?? transactionEventReceived.MerchantCategoryCode;
            this.SequenceNumber = transactionEventReceived.SequenceNumber.GetValueOrDefault();
        }

        public void SetStatus(string newStatus)
        {
            // setJustification runs before Status is updated because its Expired-to-Captured check
            // reads the previous status.
            this.setJustification(newStatus);

            // A refused transaction always ends with a reason: a reason from the event is kept,
            // and an empty one becomes Refused.
            if (newStatus == "Refused" && string.IsNullOrEmpty(this.RefusalReason))
            {
                this.RefusalReason = "Refused";
            }

            // Once Authorised, a later Received or Authorised keeps the status at Authorised.
            // Example: Status is Authorised and newStatus is Received, so the flag is true, Status
            // stays Authorised and the switch takes the Authorised case.
            var newStatusIsPreviouslyAuthorised = (newStatus == "Received" || newStatus == "Authorised") && this.Status == "Authorised";

            if (!newStatusIsPreviouslyAuthorised)
            {
                Status = newStatus;
            }

            // The switch reads the stored Status, not newStatus. Cancelled and
            // AuthAdjustmentAuthorised also raise the authorised event, and statuses not listed
            // raise nothing here.
            switch (Status)
            {
                case "Cancelled":
                case "AuthAdjustmentAuthorised":
                    RaiseDomainEvent(CardTransactionAuthorisedDomainEvent.CreateInstance(this));
                    break;

                case "Authorised":
                    // A repeat authorisation raises the authorised event again only when
                    // AuthorisationType is preAuthorisation; a first authorisation always raises
                    // it.
                    if (newStatusIsPreviouslyAuthorised && AuthorisationType != "preAuthorisation")
                    {
                        break;
                    }

                    RaiseDomainEvent(CardTransactionAuthorisedDomainEvent.CreateInstance(this));
                    break;

                case "Refused":
                    RaiseDomainEvent(new CardTransactionRefusedDomainEvent(this));
                    break;
            }

            // Raised on every SetStatus call while the status is Justified or NoReceiptNeeded,
            // including repeats from later updates.
            if (!this.IsJustificationNeeded)
            {
                this.RaiseDomainEvent(new CardTransactionJustificationDoneDomainEvent(this));
            }
        }

        private void setJustification(string newCardTransactionStatus)
        {
            // Cancelled, Refused, Expired and Error, or a zero Amount, drop any expense link and
            // mark no receipt needed. In Create, Amount is assigned before SetStatus, so a
            // zero-amount transaction starts as NoReceiptNeeded.
            if (newCardTransactionStatus == "Cancelled" ||
                newCardTransactionStatus == "Refused" ||
                newCardTransactionStatus == "Expired" ||
                newCardTransactionStatus == "Error" ||
                this.Amount == 0)
            {
                this.ExpenseID = null;
                this.JustificationStatus = "NoReceiptNeeded";
            }

            // Example: with Status Expired and newStatus Captured, JustificationStatus resets to
            // NoExpense, overriding the zero-amount branch above; ExpenseID is left as it was.
            if(Status == "Expired" && newCardTransactionStatus == "Captured")
            {
                this.JustificationStatus = "NoExpense";
            }
        }
    }
}
