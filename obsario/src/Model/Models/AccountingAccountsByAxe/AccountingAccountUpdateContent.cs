/*
 * Carries one row of an accounting account edit and classifies it by whether ID is set and whether
 * Account holds text.
 */
namespace obsario.Model.Models.AccountingAccountsByAxe
{
    public sealed class AccountingAccountUpdateContent
    {
        public int? ID { get; set; }
        public string UniqueID{ get; set; }
        public int AxeID { get; set; }
        public int AxeValeurID { get; set; }
        public int CompanyID { get; set; }
        public int ExpenseCategoryID { get; set; }
        public string Account { get; set; }

        /// <summary>
        /// A whitespace-only Account counts as empty. ID set with empty Account gives ToDelete. No
        /// ID with empty Account gives ToIgnore. No ID with text gives ToCreate. ID with text falls
        /// through to ToUpdate.
        /// </summary>
        public Status GetCurrentStatus()
        {
            if (this.ID.HasValue && string.IsNullOrWhiteSpace(this.Account)) return Status.ToDelete;
            if (!this.ID.HasValue && string.IsNullOrWhiteSpace(this.Account)) return Status.ToIgnore;
            if (!this.ID.HasValue && !string.IsNullOrWhiteSpace(this.Account)) return Status.ToCreate;

            return Status.ToUpdate;
        }

        public enum Status
        {
            ToDelete,
            ToCreate,
            ToUpdate,
            ToIgnore
        }
    }
}
