/*
 * Read-only access to flat-rate deduction templates: both lookups pass straight through to the
 * injected provider with no validation, caching or reshaping, so whatever the provider returns,
 * including null or an empty list, reaches the caller unchanged.
 */
using System.Collections.Generic;
using obsario.Model;
using obsario.Provider;
using System.Transactions;

namespace obsario.Manager
{
    class FlatRateDeductionTemplateManager : BaseManager, IFlatRateDeductionTemplateManager
    {
        private readonly IFlatRateDeductionTemplateProvider _flatRateDedutionTemplateProvider;

        public FlatRateDeductionTemplateManager(IFlatRateDeductionTemplateProvider flatRateDedutionTemplateProvider)
        {
            _flatRateDedutionTemplateProvider = flatRateDedutionTemplateProvider;
        }

        public FlatRateDeductionTemplateModel Get(int id)
        {
            return _flatRateDedutionTemplateProvider.Get(id);
        }

        public List<FlatRateDeductionTemplateModel> GetAll()
        {
            return _flatRateDedutionTemplateProvider.GetAll();
        }
    }
}
