using obsario.Model;

namespace obsario.Manager
{
    /// <summary>
    /// This interface works hand-by-hand with the ISpecificAxeValueProvider
    /// </summary>
    public interface IExpenseLimitManager : In2fManager
    {
        /// <summary>
        /// Check if an expense value meets the criteria provided by the limiting axe and data
        /// </summary>
        /// <param name="limit"></param>
        /// <param name="axe"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        bool IsMatch(ICategoryLimit limit, AxeModel axe, SpecificAxeValueData data);


        /// <summary>
        /// Get the ISpecificAxeValueProvider for a require axe, axe value context
        /// </summary>
        /// <param name="axe">The axe context</param>
        /// <returns>The respecitve provider for the given axe context</returns>
        ISpecificAxeValueProvider GetProvider(AxeModel axe);
    }
}
