/*
 * Reads and updates a category's payment-method settings, optionally narrowed to one company; the
 * category-and-company read is offered in both async and synchronous forms.
 */
using obsario.Model.Models.CategoryPaymentMethodSettings;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace obsario.Model.Manager
{
    public interface ICategoryPaymentMethodSettingsManager
    {
        Task<IEnumerable<CategoryPaymentMethodSettingModel>> GetPaymentMethodSettingsByCategoryAndCompanyAsync(int categoryId, int companyId);
        Task<IEnumerable<CategoryPaymentMethodSettingModel>> GetPaymentMethodSettingsByCategoryAsync(int categoryId);
        /// <summary>
        /// Synchronous form of the category-and-company read, returning a List rather than an
        /// IEnumerable.
        /// </summary>
        List<CategoryPaymentMethodSettingModel> GetPaymentMethodSettingsByCategoryAndCompany(int categoryId, int companyId);
        Task UpdatePaymentMethodSettingsByCategoryAsync(int categoryId, CategoryPaymentMethodSettingUpdateRequest request);
    }
}
