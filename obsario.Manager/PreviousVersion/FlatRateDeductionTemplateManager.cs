/*
 * Serves flat-rate deduction templates by passing Get and GetAll straight to a provider, adding no
 * logic of its own.
 */
using System.Collections.Generic;
using obsario.Provider;
using obsario.Model;
using ZendaNoFramework;

namespace obsario.Manager
{
    internal class FlatRateDeductionTemplateManager : BaseManager, IFlatRateDeductionTemplateManager, In2fManager
    {
        /// <summary>
        /// Nothing in this class assigns this field, so it must be injected before Get or GetAll
        /// runs.
        /// </summary>
        [InjectField]
        private IFlatRateDeductionTemplateProvider flatRateDedutionTemplateProvider;

        public FlatRateDeductionTemplateModel Get(int id)
        {
            return this.flatRateDedutionTemplateProvider.Get(id);
        }
        public List<FlatRateDeductionTemplateModel> GetAll()
        {
            return this.flatRateDedutionTemplateProvider.GetAll();
        }
    }
}
