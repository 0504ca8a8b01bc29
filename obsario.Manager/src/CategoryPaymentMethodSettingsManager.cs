/*
 * Manages payment-method settings per expense category by delegating every call, sync or async, to
 * the injected provider without changing arguments or results. Unlike the other managers here, it
 * does not derive from BaseManager.
 */
using obsario.Model.Manager;
using obsario.Model.Models.CategoryPaymentMethodSettings;
using obsario.Model.Provider;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace obsario.Manager
{
    public class CategoryPaymentMethodSettingsManager : ICategoryPaymentMethodSettingsManager
    {
        private readonly ICategoryPaymentMethodSettingsProvider provider;

        public CategoryPaymentMethodSettingsManager(ICategoryPaymentMethodSettingsProvider provider)
        {
            this.provider = provider;
        }

        /// <summary>
        /// Synchronous lookup for one category and company that returns a List; the async overload
        /// below returns an IEnumerable.
        /// </summary>
        public List<CategoryPaymentMethodSettingModel> GetPaymentMethodSettingsByCategoryAndCompany(int categoryId, int companyId)
        {
            return provider.GetPaymentMethodSettingsByCategoryAndCompany(categoryId, companyId);
        }

        public async Task<IEnumerable<CategoryPaymentMethodSettingModel>> GetPaymentMethodSettingsByCategoryAsync(int categoryId)
        {
            return await provider.GetPaymentMethodSettingsByCategoryAsync(categoryId);
        }

        public async Task<IEnumerable<CategoryPaymentMethodSettingModel>> GetPaymentMethodSettingsByCategoryAndCompanyAsync(int categoryId, int companyId)
        {
            return await provider.GetPaymentMethodSettingsByCategoryAndCompanyAsync(categoryId, companyId);
        }

        /// <summary>
        /// The update request covers one category as a whole and is forwarded as is; the returned
        /// task completes when the provider's update has finished.
        /// </summary>
        public async Task UpdatePaymentMethodSettingsByCategoryAsync(int categoryId, CategoryPaymentMethodSettingUpdateRequest request)
        {
            await provider.UpdatePaymentMethodSettingsByCategoryAsync(categoryId, request);
        }
    }
}
