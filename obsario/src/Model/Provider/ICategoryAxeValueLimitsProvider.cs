/*
 * Applies an update request to a category's axis value limits, given the category id.
 */
using obsario.Model.Models.CategoryAxeValueLimits;
using System.Threading.Tasks;

namespace obsario.Model.Provider
{
    public interface ICategoryAxeValueLimitsProvider
    {
        Task UpdateAxeValuesLimits(int category, CategoryAxeValueLimitsUpdateRequest categoryDbValue);
    }
}
