/*
 * Contract for flat-rate deduction templates: lookup by id, full listing, batch save returning
 * models, and removal reported as a bool.
 */
using Galratix.Auth.Public;
using System.Collections.Generic;
using System.Text.Json;
using obsario.Model;

namespace obsario.Provider
{
    public interface IFlatRateDeductionTemplateProvider
    {
        FlatRateDeductionTemplateModel Get(int id);
        List<FlatRateDeductionTemplateModel> GetAll();
        List<FlatRateDeductionTemplateModel> Save(List<FlatRateDeductionTemplateModel> templates); 
        bool Remove(int id);
    }
}
