/*
 * Flat query row holding a card transaction's merchant, description, date and amount with its
 * sigle, plus one method that builds a display label.
 */
using obsario.Attributes;
using System;

namespace obsario.Model
{
    [SkipTypeScriptGeneration]
    public sealed class CardTransactionLimitQueryResult
    {
        public string MerchantName { get; set; }
        public string Description { get; set; }
        public DateTime? ReceivedDate { get; set; }
        public string MerchantCity { get; set; }
        public string Sigle { get; set; }
        public decimal Amount { get; set; }
        /// <summary>
        /// Description comes first; else "name - city" when a city exists, where a null name gives
        /// " - city"; else the name, or "" when it is null.
        /// </summary>
        public string GetTransactionLabel()
        {
            if (!string.IsNullOrEmpty(Description)) return Description;
            else if (!string.IsNullOrEmpty(MerchantCity)) return MerchantName + " - " + MerchantCity;
            else return MerchantName ?? "";
        }
    }
}
