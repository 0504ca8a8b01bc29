namespace obsario.Model
{
    /// <summary>
    /// Gives the rule that decides whether a card transaction event received for a status may
    /// change a stored transaction, and which status the transaction then takes.
    /// </summary>
    internal static class TransactionBehaviorFactory
    {
        internal static ITransactionBehavior GetBehavior(string status)
        {
            switch (status)
            {
                case CardTransactionStatus.Cancelled:
                case CardTransactionStatus.Expired:
                    return new ReleaseTransactionBehavior();

                case CardTransactionStatus.Received:
                case CardTransactionStatus.Authorised:
                case CardTransactionStatus.AuthAdjustmentAuthorised:
                    return new AuthorisationTransactionBehavior();

                default:
                    return new AcceptTransactionBehavior();
            }
        }
    }

    /// <summary>
    /// Captured, refunded, reversed, refused and error events always apply, with their own status.
    /// </summary>
    internal class AcceptTransactionBehavior : ITransactionBehavior
    {
        public CardTransactionMutationResult Process(TransactionEventReceived received)
        {
            return new CardTransactionMutationResult { IsSuccess = true, Status = received.Status };
        }
    }

    /// <summary>
    /// An authorisation arriving after the capture is late and is ignored: a captured transaction
    /// never goes back to authorised.
    /// </summary>
    internal class AuthorisationTransactionBehavior : ITransactionBehavior
    {
        public CardTransactionMutationResult Process(TransactionEventReceived received)
        {
            return new CardTransactionMutationResult { IsSuccess = !received.IsCaptured, Status = received.Status };
        }
    }

    /// <summary>
    /// A cancellation or expiry releases the reserved amount. A captured transaction cannot be
    /// released; when part of the amount is still reserved (partial cancel), the transaction stays
    /// authorised for the rest.
    /// </summary>
    internal class ReleaseTransactionBehavior : ITransactionBehavior
    {
        public CardTransactionMutationResult Process(TransactionEventReceived received)
        {
            if (received.IsCaptured)
            {
                return new CardTransactionMutationResult { IsSuccess = false, Status = received.OldStatus };
            }

            return new CardTransactionMutationResult
            {
                IsSuccess = true,
                Status = received.IsPartialCancel ? CardTransactionStatus.Authorised : received.Status
            };
        }
    }
}
