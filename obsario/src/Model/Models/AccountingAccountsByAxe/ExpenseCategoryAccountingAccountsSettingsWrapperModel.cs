/*
 * Accounting accounts for one company and one axe, with one entry per axe value. The list starts
 * empty rather than null.
 */
namespace obsario.Model.Models.AccountingAccountsByAxe
{
    using System.Collections.Generic;

    public sealed class ExpenseCategoryAccountingAccountsSettingsWrapperModel
    {
        public string CompanyName { get; set; }
        public int CompanyID { get; set; }
        public string AxeName { get; set; }
        public int AxeID { get; set; }
        public ICollection<AccountingAccountByAxeValeurModel> ValueByAxeValeur { get; set; } = new List<AccountingAccountByAxeValeurModel>();
    }
}
