/*
 * Represents tax lines as rate and amount pairs, plus a list type for them. Line equality compares
 * only Rate and Amount, and IsEquals builds on it through Contains, so two lists match regardless
 * of line order.
 */
using System; 
using System.Collections.Generic; 
using System.Linq;
using System.Net.Http; 

namespace obsario.Model
{
    public class OcrTaxe
    {
        public decimal Rate { get; set; } = 0;
        public decimal Amount { get; set; } = 0;
        public System.Boolean? Calculated { get; set; }


        public override bool Equals(object obj)
        {
            if (!(obj is OcrTaxe)) return false;
            var taxe = (OcrTaxe)obj;
            return taxe?.Rate == this.Rate && taxe?.Amount == Amount;
        }

        public override string ToString()
        {
            return this.Amount.ToString() + " - " + this.Rate.ToString() + " %";
        }

        public override int GetHashCode()
        {
            return (this.Rate.ToString() + this.Amount.ToString() + (this.Calculated?.ToString())).GetHashCode();
        }
    }
   
    public class OcrTaxes : List<OcrTaxe>
    {
        /// <summary>
        /// A null argument gives false because its null count never equals Count; an argument of
        /// another type makes the cast throw.
        /// </summary>
        public bool IsEquals(Object obj)
        {
            var taxes = (OcrTaxes)obj;
            if (taxes?.Count != this.Count) return false;

            foreach (var t in taxes)
            {
                if (this.Contains(t) == false) return false;
            }
            return true;
        }

        /// <summary>
        /// Hides List.Add with a rate and amount overload; Calculated stays null.
        /// </summary>
        public new void Add(decimal rate, decimal amount)
        {
            base.Add(new OcrTaxe() { Rate = rate, Amount = amount });
        }

        /// <summary>
        /// Replaces the target's content with new OcrTaxe objects, so later edits to a line in one
        /// list do not reach the other; a null target is ignored.
        /// </summary>
        public void CopyTo(OcrTaxes taxes)
        {
            if (taxes != null)
            {
                taxes.Clear();
                foreach (OcrTaxe t in this)
                    taxes.Add(new OcrTaxe() { Amount = t.Amount, Calculated = t.Calculated, Rate = t.Rate });
            }
        }
    }
}
