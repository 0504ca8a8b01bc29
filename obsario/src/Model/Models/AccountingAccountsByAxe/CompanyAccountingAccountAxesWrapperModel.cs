/*
 * Company axes and their values: each wrapper holds a company's axes, and each axe holds its
 * values. Every collection starts as an empty list, so adding needs no null check. The shape
 * matches the CompanyAxe models.
 */
namespace obsario.Model.Models.AccountingAccountsByAxe
{
    using System.Collections.Generic;

    public sealed class CompanyAccountingAccountAxeModel
    {
        public int AxeID { get; set; }
        public string SpecificCode { get; set; }
        public string AxeName { get; set; }
        public ICollection<CompanyAccountingAccountAxeValeur> AxeValeurs { get; set; } = new List<CompanyAccountingAccountAxeValeur>();
    }

    public sealed class CompanyAccountingAccountAxesWrapperModel
    {
        public string CompanyName { get; set; }
        public int CompanyID { get; set; }
        public ICollection<CompanyAccountingAccountAxeModel> Axes { get; set; } = new List<CompanyAccountingAccountAxeModel>();
    }

    public sealed class CompanyAccountingAccountAxeValeur
    {
        public int AxeValeurID { get; set; }
        public string AxeValeur { get; set; }
        public string AxeValeurCode { get; set; }
    }
}
