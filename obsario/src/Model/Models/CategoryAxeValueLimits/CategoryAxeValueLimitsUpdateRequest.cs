/*
 * Forfeit and limit edits sent together. Neither sequence has a default, so either one can be
 * null.
 */
namespace obsario.Model.Models.CategoryAxeValueLimits
{
    using System.Collections.Generic;

    public class CategoryAxeValueLimitsUpdateRequest
    {
        public IEnumerable<AxeValeurForfeitUpdateModel> Forfeits { get; set; }
        public IEnumerable<AxeValeurLimitUpdateModel> Limits { get; set; }
    }
}
