/*
 * Maps each expense field, such as the amounts, currencies, category, card number, date and
 * description, to a string value. ID identifies the mapping.
 */
namespace obsario.Model
{
    public class TemplateSettingMappingModel
    {
        public string ID { get; set; }

        public string AmountCompanyCurrency { get; set; }

        public string Amount { get; set; }

        public string Category { get; set; }

        public string CompanyCurrency { get; set; }

        public string CreditCardNumber { get; set; }

        public string Currency { get; set; }

        public string Date { get; set; }

        public string Description { get; set; }
    }
}
