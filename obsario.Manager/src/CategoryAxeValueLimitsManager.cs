/*
 * Forwards an update of a category's axe-value limits, keyed by category ID, to the injected
 * provider and keeps no other state.
 */
using System.Threading.Tasks;
using obsario.Model.Manager;
using obsario.Model.Models.CategoryAxeValueLimits;
using obsario.Model.Provider;

namespace obsario.Manager
{
    public class CategoryAxeValueLimitsManager : BaseManager, ICategoryAxeValueLimitsManager
    {
        private readonly ICategoryAxeValueLimitsProvider categoryAxeValueLimitsProvider;
        public CategoryAxeValueLimitsManager(ICategoryAxeValueLimitsProvider categoryAxeValueLimitsProvider) : base()
        {
            this.categoryAxeValueLimitsProvider = categoryAxeValueLimitsProvider;
        }

        public async Task UpdateAxeValueLimitsAsync(int categoryId, CategoryAxeValueLimitsUpdateRequest request)
        {
            // Awaited rather than returned directly, so the task completes only after the provider
            // finishes and any provider exception propagates from here.
            await categoryAxeValueLimitsProvider.UpdateAxeValuesLimits(categoryId, request);
        }
    }
}
