/*
 * Adds a weight and an OcrRect to an OcrTaxe.
 */
namespace obsario.Model
{
    public class OcrTaxeValues : OcrTaxe
    {
        public decimal Weight { get; set; } = 0;
        public OcrRect Box { get; set; }

        public OcrTaxeValues() : base()
        {

        }

        /// <summary>
        /// Copies rate, amount and the Calculated flag; Weight stays 0 and Box stays null.
        /// </summary>
        public OcrTaxeValues(OcrTaxe taxe) : base()
        {
            this.Rate = taxe.Rate;
            this.Amount = taxe.Amount;
            this.Calculated = taxe.Calculated;
        }

    }
}
