using System.Collections.Generic;
using obsario.Model;
using obsario.Provider;

namespace obsario.Manager
{
    /// <summary>
    /// Tax name, taxes of an expense report type and tax rates, as the tax provider holds them.
    /// </summary>
    public class TaxManager : BaseManager, ITaxManager, In2fManager
    {
        private readonly ITaxProvider taxProvider;

        public TaxManager(ITaxProvider taxProvider)
        {
            this.taxProvider = taxProvider;
        }

        public string GetTaxName()
        {
            return taxProvider.GetTaxName();
        }

        public TaxModel GetTaxe(int expenseReportTypeID)
        {
            return taxProvider.GetTaxe(expenseReportTypeID);
        }

        public List<decimal> GetTaxeRatesByAccount(int accountID)
        {
            return taxProvider.GetTaxeRatesByAccount(accountID);
        }

        public List<decimal> GetTaxeRates()
        {
            return taxProvider.GetTaxeRates();
        }
    }
}
