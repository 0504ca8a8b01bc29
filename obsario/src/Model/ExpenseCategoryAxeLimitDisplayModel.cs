/*
 * Groups an axe with its category limits and its forfeits per axe value, together with a company.
 */
using System.Collections.Generic;

namespace obsario.Model
{
    public class ExpenseCategoryAxeLimitDisplayModel
    {
        public AxeModel Axe { get; set; } 
        public List<ExpenseCategoryLimitModel> ExpenseCategoryAxeValeurLimits { get; set; } 
        public List<AxeValeurForfeitModel> ExpenseCategoryAxeValeurForfeits { get; set; }  
        public CompanyModel Company { get; set; }
    }
}
