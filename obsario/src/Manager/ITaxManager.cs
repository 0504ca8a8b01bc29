/*
 * Declares tax lookups: the tax name, the tax for one report type, and decimal tax rates for an
 * account or overall.
 */
using obsario.Model;
using System.Collections.Generic;

namespace obsario.Manager
{
    public interface ITaxManager : In2fManager
    {
        string GetTaxName();
        TaxModel GetTaxe(int expenseReportTypeID);
        List<decimal> GetTaxeRatesByAccount(int accountID);
        List<decimal> GetTaxeRates();
    }
}
