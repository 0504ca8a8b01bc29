/*
 * A flat export row for one card transaction. It holds the amount in two currencies,
 * authorisation, capture and receive dates, balance account details, card holder, legal entity and
 * merchant data, and optional links to an expense and a report. It has no logic and no attributes
 * on its members.
 */
using System;

namespace obsario.Model
{
    [Attributes.SkipTypeScriptGeneration]
    public class ViewExportAccCardTransactionModel : obsarioModel
    {

        /// <summary>
        /// These fields end in Id, not ID as in the other models, so any code that matches names
        /// must use this casing.
        /// </summary>
        public int AccountId { get; set; }
        /// <summary>
        /// Amount and OriginalAmount each come with their own currency ID and sigle, so the two
        /// amounts can be in different currencies.
        /// </summary>
        public decimal Amount { get; set; }
        public long AmountDeviseId { get; set; }
        public string AmountSigle { get; set; }
        public DateTime? AuthorisationDate { get; set; }
        public string BalanceAccountCountryName { get; set; }
        public string BalanceAccountCurrencyIsoCode { get; set; }
        public string BalanceAccountIban { get; set; }
        public string BalanceAccountLocalIban { get; set; }
        public string BalanceAccountName { get; set; }
        public string BalanceAccountType { get; set; }
        public DateTime? CaptureDate { get; set; }
        public string CardHolderFirstName { get; set; }
        public int CardHolderId { get; set; }
        public string CardHolderLastName { get; set; }
        public string CardHolderMail { get; set; }
        public string CardHolderName { get; set; }
        public string ExpenseCategoryName { get; set; }
        /// <summary>
        /// Nullable, so a transaction need not be linked to an expense; ReportId and ReportName
        /// follow the same pattern.
        /// </summary>
        public long? ExpenseId { get; set; }
        public string ExpenseReference { get; set; }
        public string IssuedCardStatus { get; set; }
        public string JustificationStatus { get; set; }
        public int LegalEntityId { get; set; }
        public string LegalEntityName { get; set; }
        public string Mcc { get; set; }
        public string MerchantCity { get; set; }
        public string MerchantCountry { get; set; }
        public string MerchantName { get; set; }
        public string MerchantPostalCode { get; set; }
        public decimal OriginalAmount { get; set; }
        public long OriginalAmountDeviseId { get; set; }
        public string OriginalAmountSigle { get; set; }
        public DateTime? ReceivedDate { get; set; }
        public int? ReportId { get; set; }
        public string ReportName { get; set; }
        /// <summary>
        /// Nullable, and its sigle is stored separately from the other two amounts.
        /// </summary>
        public decimal? ReservedAmount { get; set; }
        public string ReservedAmountSigle { get; set; }
        public int TransactionId { get; set; }
        public string TransactionStatus { get; set; }


        /* END OF GENERATED SQl FIELDS */
    }
}
