/*
 * Batch of payment method setting edits plus a list of category IDs. Both default to empty lists
 * rather than null.
 */
namespace obsario.Model.Models.CategoryPaymentMethodSettings
{
    using System.Collections.Generic;

    public class CategoryPaymentMethodSettingUpdateRequest
    {
        public ICollection<CategoryPaymentMethodSettingUpdateContent> Content { get; set; } = new List<CategoryPaymentMethodSettingUpdateContent>();
        public ICollection<int> MustApplyOnCategories { get; set; } = new List<int>();
    }
}
