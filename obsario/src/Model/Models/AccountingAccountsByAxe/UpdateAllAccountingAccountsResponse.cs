/*
 * Lists the category IDs excluded by a bulk accounting account update.
 */
namespace obsario.Model.Models.AccountingAccountsByAxe
{
    using System.Collections.Generic;

    public sealed class UpdateAllAccountingAccountsResponse
    {
        public ICollection<int> ExcludedCategories { get; set; }
    }
}
