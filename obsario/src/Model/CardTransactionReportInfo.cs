/*
 * Holds a card's identity and holder for report display: IDs, creation date, last digits and
 * holder account, with a masked number and a formal holder name computed on read.
 */
using obsario.Attributes;
using System;

namespace obsario.Model
{
    [SkipTypeScriptGeneration]
    public class CardTransactionReportInfo
    {
        public int Id { get; set; }
        public string ExternalId { get; set; }
        public DateTime CreationDate { get; set; }
        public string LastFour { get; set; }
        /// <summary>
        /// Same masking as CardTransactionDetail: "1234" becomes "****1234", and an empty or null
        /// LastFour gives twelve stars.
        /// </summary>
        public string NumberFormat
        {
            get
            {
                return string.IsNullOrEmpty(LastFour) ? "************" : LastFour.PadLeft(8, '*');
            }
        }
        public string CardHolderFirstName { get; set; }
        public string CardHolderLastName { get; set; }
        public string CardHolderName { get => new CardHolderName(CardHolderFirstName, CardHolderLastName).FormalName; }
        public string CardExternalID { get; set; }
        public int CardHolderAccountId { get; set; }
        public string CustomPaymentMethodName { get; set; }
    }
}
