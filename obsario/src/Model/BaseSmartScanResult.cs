/*
 * Holds the result of a scan: two decimal amounts, a currency, a description and OcrTaxes, plus
 * one OcrRect box per field such as amount, date, due date, tax and invoice number.
 */
namespace obsario.Model
{
    public class BaseSmartScanResult
    {
        public decimal AmountHT { get; set; }

        public decimal AmountTTC { get; set; }

        public string Currency { get; set; }

        public string Description { get; set; }

        public OcrTaxes Taxes { get; set; }

        public OcrRect BoxAmount { get; set; }

        public OcrRect BoxDate { get; set; }

        public OcrRect BoxDueDate { get; set; }

        public OcrRect BoxTaxe { get; set; }

        public OcrRect BoxSiret { get; set; }

        public OcrRect BoxIban { get; set; }

        public OcrRect BoxInvoiceNumber { get; set; }
    }
}
