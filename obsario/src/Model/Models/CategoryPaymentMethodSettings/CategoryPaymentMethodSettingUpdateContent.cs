/*
 * One payment method setting as sent for update. It matches CategoryPaymentMethodSettingModel
 * field for field, plus an AlertMessage next to AlertTradCode.
 */
namespace obsario.Model.Models.CategoryPaymentMethodSettings
{
    using System.Collections.Generic;

    public class CategoryPaymentMethodSettingUpdateContent
    {
        public int Id { get; set; }
        public bool AdditionalReceipt { get; set; }
        public string AlertTradCode { get; set; }
        public string AlertMessage { get; set; }
        public int ExpenseCategoryID { get; set; }
        public string PaymentMethodType { get; set; }
        public bool ShowAlert { get; set; }
        public ICollection<int> CompanyIds { get; set; }
    }
}
