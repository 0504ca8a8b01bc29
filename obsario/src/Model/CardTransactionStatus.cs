/*
 * States a card transaction can take: creation, authorisation and its adjustment, capture and its
 * reversal, receipt, refund, refusal, cancellation, expiry and error.
 */
namespace obsario.Model
{
    [StringEnum]
    public static class CardTransactionStatus
    {
        public const string Created = "Created";
        public const string Captured = "Captured";
        public const string Received = "Received";
        /// <summary>
        /// Authorised and AuthAdjustmentAuthorised use British spelling, so comparisons must match
        /// that spelling exactly.
        /// </summary>
        public const string Authorised = "Authorised";
        public const string AuthAdjustmentAuthorised = "AuthAdjustmentAuthorised";
        public const string Refused = "Refused";
        public const string Cancelled = "Cancelled";
        public const string Expired = "Expired";
        public const string Error = "Error";
        public const string Refunded = "Refunded";
        public const string CaptureReversed = "CaptureReversed";
    }
}
