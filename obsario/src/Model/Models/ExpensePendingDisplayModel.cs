/*
 * Shapes a pending expense for display. It holds the creator, creation date and source, category
 * ID and type, amount with currency, optional expense date, taxes, the attached document and a few
 * category figures. It is declared partial.
 */
using System;
using System.Collections.Generic;
using obsario.Attributes;

namespace obsario.Model.Models
{
    [SkipTypeScriptResourceGeneration]
    public partial class ExpensePendingDisplayModel
    {
        public int ID { get; set; }
        public int UserID { get; set; }
        public DateTime CreationDate { get; set; }
        public string CreationSource { get; set; }
        public string Description { get; set; }
        public string CategID { get; set; }
        public string CategType { get; set; }
        /// <summary>
        /// AmountTTC and Date are nullable, so an expense may lack an amount or a date.
        /// CreationDate is always set.
        /// </summary>
        public decimal? AmountTTC { get; set; }
        public DeviseModel Devise { get; set; }
        
        public DateTime? Date { get; set; }

        public List<ExpenseTaxeModel> Taxes { get; set; }
        public DocumentModel Document { get; set; }
        /// <summary>
        /// These are decimals here, whereas CreateExpenseTemplate holds the same-named values as
        /// strings.
        /// </summary>
        public decimal? HotelTaxAmount { get; set; }
        public decimal? TipAmount { get; set; }
        public int? HotelNights { get; set; }
        public decimal? FuelVolume { get; set; }
    }
}
