/*
 * Combines a card transaction's amounts with its matched expense: the original and settled
 * transaction amounts, the expense amount and its company-currency amount, each paired with a
 * sigle string and a devise ID. Devise IDs and the user's raw names are kept out of the JSON, so
 * clients get sigles and the composed UserName instead.
 */
using obsario.Attributes;
using Newtonsoft.Json;

namespace obsario.Model
{
    public class CardIssuingAccountingAmount
    {
        public long TransactionId { get; set; }
        public decimal TransactionOriginalAmount { get; set; }
        public string TransactionOriginalAmountSigle { get; set; }
        /// <summary>
        /// Devise IDs are excluded by JsonIgnore, while each matching amount and sigle field is
        /// still serialized.
        /// </summary>
        [JsonIgnore]
        [SkipTypeScriptProperty]
        public long? TransactionOriginalDeviseId { get; set; }
        public decimal? TransactionAmount { get; set; }
        public string TransactionAmountSigle { get; set; }

        [JsonIgnore]
        [SkipTypeScriptProperty]
        public long? TransactionDeviseId { get; set; }
        public long ExpenseId { get; set; }
        public decimal? ExpenseAmountTtc { get; set; }
        public string ExpenseAmountSigle { get; set; }
        /// <summary>
        /// Unlike the other devise IDs this one is non-nullable, so an unset value reads as 0
        /// rather than null.
        /// </summary>
        [JsonIgnore]
        [SkipTypeScriptProperty]
        public long ExpenseDeviseId { get; set; }
        public decimal? ExpenseCompanyCurrencyAmountTtc { get; set; }
        public string ExpenseCompanyCurrencyAmountSigle { get; set; }
        [JsonIgnore]
        [SkipTypeScriptProperty]
        public long? ExpenseCompanyCurrencyAmountDeviseID { get; set; }        
        public string ExpenseReportName { get; set; }
        public string ExpenseReportLink { get; set; }
        public string ExpenseReference { get; set; }
        public int ExpensesSplittedCount { get; set; }
        public string ExpenseCategoryIconGlyph { get; set; }
        public string ExpenseCategoryIconBgColor { get; set; }
        public string ExpenseCategoryIconTextColor { get; set; }        
        public int UserId { get; set; }
        [JsonIgnore]
        [SkipTypeScriptProperty]
        public string UserFirstName { get; set; }
        [JsonIgnore]
        [SkipTypeScriptProperty]
        public string UserLastName { get; set; }
        /// <summary>
        /// Same composition as in CardIssuingAccounting: upper-cased last name, a space, then first
        /// name; a null UserLastName makes the getter throw.
        /// </summary>
        public string UserName { get => (UserLastName.ToUpper() + " " + UserFirstName); }        
        public string UserMail { get; set; }
        public string UserAvatarId { get; set; }
        public int ExpenseReportId { get; set; }
    }
}
