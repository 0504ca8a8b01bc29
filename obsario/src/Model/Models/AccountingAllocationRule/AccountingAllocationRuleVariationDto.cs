/*
 * Models allocation rule variations per axe value: a read shape, an edit row, and a request that
 * wraps edit rows. Each edit row works out its own create, update, delete or ignore status. It
 * does this from its Id and from whichever fields its VariationType relies on.
 */
namespace obsario.Model.Models.AccountingAllocationRule
{
    using System.Collections.Generic;

    public sealed class AccountingAllocationRuleVariationDto
    {
        public int Id { get; set; }
        public int AccountingAllocationRuleId { get; set; }
        public int AxeID { get; set; }
        public string AxeName { get; set; }
        public string AxeValeurCode { get; set; }
        public string AxeValeur { get; set; }
        public int AxeValeurID { get; set; }
        public int CompanyID { get; set; }
        public bool IsExcluded { get; set; }
        public decimal? Percentage { get; set; }
        public decimal? AmountLimit { get; set; }
        public PeriodType? PeriodType { get; set; }
    }

    public sealed class AccountingAllocationRuleVariationUpdateContent
    {
        public int? Id { get; set; }

        public int AxeID { get; set; }

        public int AxeValeurID { get; set; }

        public int CompanyID { get; set; }

        public int AccountingAllocationRuleId { get; set; }

        public decimal? AmountLimit { get; set; }

        public PeriodType? PeriodType { get; set; }

        public decimal? Percentage { get; set; }

        public bool IsExcluded { get; set; }

        public VariationType VariationType { get; set; }

        public Status GetCurrentStatus()
        {
            switch (this.VariationType)
            {
                // A forfeit needs both AmountLimit and PeriodType. It is deleted only when both
                // are missing and created only when both are set. A new row missing either one is
                // ignored. An existing row with just one of the two still gives ToUpdate, because
                // ToDelete requires both to be missing.
                case VariationType.Forfeit:
                    if (this.Id.HasValue && !this.AmountLimit.HasValue && !this.PeriodType.HasValue) return Status.ToDelete;
                    if (!this.Id.HasValue && (!this.AmountLimit.HasValue || !this.PeriodType.HasValue)) return Status.ToIgnore;
                    if (!this.Id.HasValue && this.AmountLimit.HasValue && this.PeriodType.HasValue) return Status.ToCreate;

                    return Status.ToUpdate;

                // Only Percentage is read in this branch; AmountLimit and PeriodType play no part.
                case VariationType.PercentageVariation:

                    if (this.Id.HasValue && !this.Percentage.HasValue) return Status.ToDelete;
                    if (!this.Id.HasValue && !this.Percentage.HasValue) return Status.ToIgnore;
                    if (!this.Id.HasValue && this.Percentage.HasValue) return Status.ToCreate;

                    return Status.ToUpdate;

                // Every other VariationType depends on IsExcluded alone. An existing row that is
                // no longer excluded becomes ToDelete, and a new excluded row becomes ToCreate.
                default:
                    if (this.Id.HasValue && !this.IsExcluded) return Status.ToDelete;
                    if (!this.Id.HasValue && !this.IsExcluded) return Status.ToIgnore;
                    if (!this.Id.HasValue && this.IsExcluded) return Status.ToCreate;

                    return Status.ToUpdate;
            }
        }

        public enum Status
        {
            ToDelete,
            ToCreate,
            ToUpdate,
            ToIgnore
        }
    }

    public sealed class AccountingAllocationRuleVariationUpdateRequest
    {
        /// <summary>
        /// Starts as an empty list, so a request built without content yields zero rows instead of
        /// null.
        /// </summary>
        public ICollection<AccountingAllocationRuleVariationUpdateContent> Content { get; set; }
            = new List<AccountingAllocationRuleVariationUpdateContent>();
    }
}
