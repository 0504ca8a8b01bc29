/*
 * Refines an allocation rule for one Axe, AxeValeur and company, with its own optional amount
 * limit and percentage and an IsExcluded flag. Each integer key sits beside an object reference to
 * the same entity, and code must set both consistently.
 */
namespace obsario.Model
{
    using System;

    public class AccountingAllocationVariationRuleModel : obsarioModel
    {
        public int AccountingAllocationRuleId { get; set; }

        public decimal? AmountLimit { get; set; }

        public int AxeID { get; set; }

        public int AxeValeurID { get; set; }

        public int CompanyID { get; set; }

        public DateTime? Deleted { get; set; }

        public int Id { get; set; }

        public bool IsExcluded { get; set; }

        public decimal? Percentage { get; set; }

        public AxeModel Axe { get; set; }

        public AxeValeurModel AxeValeur { get; set; }

        public CompanyModel Company { get; set; }

        public AccountingAllocationRuleModel AccountingAllocationRule { get; set; }
    }
}
