/*
 * Result of checking a VAT number: a validity flag, the checked value, a description and a
 * culture.
 */
namespace obsario.Model.Models
{
    public class VatNumberResultModel
    {
        public bool IsValid { get; set; }
        public string Description { get; set; }
        public string Value { get; set; }        
        public string Culture { get; set; }
    }
}
