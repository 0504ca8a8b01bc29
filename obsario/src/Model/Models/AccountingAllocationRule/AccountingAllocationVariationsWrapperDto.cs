/*
 * Groups allocation rule variations for one axe of one company, with one entry per axe value. The
 * list starts empty.
 */
namespace obsario.Model.Models.AccountingAllocationRule
{
    using System.Collections.Generic;

    public sealed class AccountingAllocationVariationsWrapperDto
    {
        public string CompanyName { get; set; }
        public int CompanyID { get; set; }
        public string AxeName { get; set; }
        public int AxeID { get; set; }
        public ICollection<AccountingAllocationRuleVariationDto> VariationsByAxeValeur { get; set; } = new List<AccountingAllocationRuleVariationDto>();
    }
}
