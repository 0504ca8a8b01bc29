/*
 * Models a received card transaction event, and a request to update a balance account's status.
 * The event's IsCaptured and IsPartialCancel flags are derived on each read from OldStatus and
 * ReservedAmount. The request copies its values once from an AccountHolderStatusResult and exposes
 * them read-only.
 */
using obsario.Attributes;
using System;

namespace obsario.Model
{
    [SkipTypeScriptGeneration]
    public class TransactionEventReceived
    {
        /// <summary>
        /// Tests OldStatus, not Status, with case-sensitive ordinal equality, so "captured" would
        /// not match.
        /// </summary>
        public bool IsCaptured => OldStatus == "Captured";

        /// <summary>
        /// True only when the earlier status was "Authorised" and ReservedAmount is not zero; a
        /// zero ReservedAmount gives false.
        /// </summary>
        public bool IsPartialCancel => OldStatus == "Authorised" 
            && ReservedAmount != decimal.Zero;

        public string Reference { get; set; }
        public string ExternalId { get; set; }
        public string ExternalBalanceAccountId { get; set; }
        public string ExternalIssuedCardId { get; set; }
        public string Source { get; set; }
        public string Type { get; set; }
        public string Status { get; set; }
        public string OldStatus { get; set; }
        /// <summary>
        /// Starts at 0 rather than null, so an unset sequence number reads as 0.
        /// </summary>
        public int? SequenceNumber { get; set; } = 0;
        public DateTime? AuthorizationDate    { get; set; }
        public DateTime CreationDate          { get; set; }
        public DateTime? ReceivedDate         { get; set; }
        public DateTime? ValueDate            { get; set; }
        public string Category                { get; set; }
        public string Description             { get; set; }
        public string Direction               { get; set; }
        public decimal? Amount                { get; set; }
        public string Currency                { get; set; }
        public decimal? OriginalAmount        { get; set; }
        public string OriginalCurrency        { get; set; }
        public string MerchantId              { get; set; }
        public string MerchantName            { get; set; }
        public string MerchantCity            { get; set; }
        public string MerchantCountry         { get; set; }
        public string MerchantPostalCode      { get; set; }
        public string MerchantCategoryCode    { get; set; }
        public decimal ReservedAmount         { get; set; }
        public string RefusalReason           { get; set; }

        public string AuthorisationType       { get; set; }
    }

    public class UpdateBalanceAccountStatusRequest
    {
        /// <summary>
        /// Copies the status value, its deadline and the last invalid Kyc date from statusResult,
        /// which must not be null. The private setters mean only this class can change them after
        /// construction.
        /// </summary>
        public UpdateBalanceAccountStatusRequest(
            int balanceAccountId,
            AccountHolderStatusResult statusResult)
        {
            BalanceAccountId = balanceAccountId;
            Status = statusResult.Value;
            StatusDeadLine = statusResult.DeadLine;
            LastInvalidKycReceivedDate = statusResult.LastInvalidKycReceivedDate;
        }

        public int BalanceAccountId { get; private set; }
        public string Status { get; private set; }
        public DateTime? StatusDeadLine { get; private set; }
        public DateTime? LastInvalidKycReceivedDate { get; private set; }
    }

}
