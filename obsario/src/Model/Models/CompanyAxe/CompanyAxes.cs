/*
 * Company axes and their values: each wrapper holds a company's axes, and each axe holds its
 * values. Both collections start as empty lists, so callers can add without null checks. The shape
 * matches the CompanyAccountingAccount axe models.
 */
namespace obsario.Model.Models.CompanyAxe
{
    using System.Collections.Generic;

    public sealed class CompanyAxeModel
    {
        public int AxeID { get; set; }
        public string SpecificCode { get; set; }
        public string AxeName { get; set; }
        public ICollection<CompanyAxeValeur> AxeValeurs { get; set; } = new List<CompanyAxeValeur>();
    }

    public sealed class CompanyAxesWrapperModel
    {
        public string CompanyName { get; set; }
        public int CompanyID { get; set; }
        public ICollection<CompanyAxeModel> Axes { get; set; } = new List<CompanyAxeModel>();
    }

    public sealed class CompanyAxeValeur
    {
        public int AxeValeurID { get; set; }
        public string AxeValeur { get; set; }
        public string AxeValeurCode { get; set; }
    }
}
