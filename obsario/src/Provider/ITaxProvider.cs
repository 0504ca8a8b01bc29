/*
 * Contract for tax data: the tax name, a tax per expense report type, taxes and rates per account
 * or without one, and fuel VAT rules.
 */
using System.Collections.Generic;
using obsario.Model;

namespace obsario.Provider
{
    public interface ITaxProvider
    {
        string GetTaxName();
        TaxModel GetTaxe(int expenseReportTypeID);

        List<TaxModel> GetTaxes(int accountID);
        List<decimal> GetTaxeRatesByAccount(int accountID);
        List<decimal> GetTaxeRates();
        
        List<VatFuelSpecificRuleModel> GetVatFuelSpecificRules();
    }
}
