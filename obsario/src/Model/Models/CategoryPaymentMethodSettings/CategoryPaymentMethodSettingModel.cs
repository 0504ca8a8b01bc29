/*
 * Payment method setting for an expense category. It holds alert display and its text code, an
 * AdditionalReceipt flag, and the company IDs it covers.
 */
namespace obsario.Model.Models.CategoryPaymentMethodSettings
{
    using System.Collections.Generic;

    public class CategoryPaymentMethodSettingModel
    {
        public int Id { get; set; }
        public bool AdditionalReceipt { get; set; }
        public string AlertTradCode { get; set; }
        public int ExpenseCategoryID { get; set; }
        public string PaymentMethodType { get; set; }
        public bool ShowAlert { get; set; }
        public ICollection<int> CompanyIds { get; set; }
    }
}
