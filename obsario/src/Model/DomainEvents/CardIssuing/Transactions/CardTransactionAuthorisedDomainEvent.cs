using obsario.Attributes;

namespace obsario.Model.DomainEvents.CardIssuing.Transactions
{
    /// <summary>
    /// Authorised transaction event whose sending rule depends on the card provider; create it
    /// through CreateInstance.
    /// </summary>
    [SkipTypeScriptGeneration]
    public abstract class CardTransactionAuthorisedDomainEvent : BaseDomainEvent
    {
        protected readonly CardTransactionModel CardTransaction;

        protected CardTransactionAuthorisedDomainEvent(CardTransactionModel model)
        {
            CardTransaction = model;
            
        }

        /// <summary>
        /// Only Source "bred" (exact, case-sensitive) gets the Bred rule; any other or null source
        /// uses the Adyen rule.
        /// </summary>
        public static CardTransactionAuthorisedDomainEvent CreateInstance(CardTransactionModel model)
        {
            if (model.Source == "bred")
            {
                return new BredCardTransactionAuthorisedDomainEvent(model);
            }

            // then we fallback to all other cases as adyen case.
            return new AdyenCardTransactionAuthorisedDomainEvent(model);
        }

        public int TransactionId => CardTransaction.Id;
        public int IssuedCardId => CardTransaction.IssuedCardId;
        public int BalanceAccountId => CardTransaction.BalanceAccountId;
        /// <summary>
        /// Comparisons here are exact and case-sensitive on the provider's status strings.
        /// </summary>
        public bool IsPreAuthorisation => CardTransaction.AuthorisationType == "preAuthorisation";
        public bool IsAuthorisation => CardTransaction.Status == "Authorised";
    }

    /// <summary>
    /// For pre-authorisations, sends on adjustment or cancellation; otherwise sends on a plain
    /// authorisation. Example: preAuthorisation with status Authorised is not sent.
    /// </summary>
    [SkipTypeScriptGeneration]
    public class AdyenCardTransactionAuthorisedDomainEvent : CardTransactionAuthorisedDomainEvent
    {

        public AdyenCardTransactionAuthorisedDomainEvent(CardTransactionModel model)
            : base(model){}

        /// <remarks>
        /// cancel (Cancelled event with the original preAuth code)
        /// OR
        /// adjustment (AuthAdjustmentAuthorised event without any "payment method didn't match any configured stores")
        /// </remarks>>
        public bool IsAdjustmentOrCancelled => 
            CardTransaction.Status == "AuthAdjustmentAuthorised" ||
            CardTransaction.Status == "Cancelled";

        /// <summary>
        /// IsPreAuth + isAdjustment event AuthAdjustmentAuthorised
        ///  OR 
        /// is not preauth + isAuthorised event
        /// </summary>
        public bool ShouldSend =>
            (IsPreAuthorisation && IsAdjustmentOrCancelled) ||
            (!IsPreAuthorisation && IsAuthorisation);
    }

    /// <summary>
    /// For MCC 5541 or 5542, sends only the authorisation with sequence number 1; other MCCs send
    /// every authorisation.
    /// </summary>
    [SkipTypeScriptGeneration]
    public class BredCardTransactionAuthorisedDomainEvent : CardTransactionAuthorisedDomainEvent
    {
        private const int AuthSequenceNumber = 1;

        public BredCardTransactionAuthorisedDomainEvent(CardTransactionModel model)
            : base(model) { }

        private bool isAuthSequenceNumber => CardTransaction.SequenceNumber == AuthSequenceNumber;
        private bool isSpecialMcc => CardTransaction.MCC == "5542" ||
            CardTransaction.MCC == "5541";

        /// <summary>
        /// is special mcc  and isAuth and authSquenceNumber == 1
        ///  OR 
        /// if is not special mcc and Is Auth
        /// </summary>
        public bool ShouldSend =>
            (isSpecialMcc && IsAuthorisation && isAuthSequenceNumber) ||
            (!isSpecialMcc && IsAuthorisation);
    }
}
