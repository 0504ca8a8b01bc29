/*
 * Batch of accounting account edits. InitialCategoryToUpdate is optional, and both collections
 * default to empty lists.
 */
namespace obsario.Model.Models.AccountingAccountsByAxe
{
    using System.Collections.Generic;

    public sealed class AccountingAccountUpdateRequest
    {
        public int? InitialCategoryToUpdate { get; set; }
        public ICollection<AccountingAccountUpdateContent> Content { get; set; } = new List<AccountingAccountUpdateContent>();
        public ICollection<int> MustApplyOnCategories { get; set; } = new List<int>(); 
    }
}
