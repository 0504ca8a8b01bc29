/*
 * Extends AxeValeurModel with a State string and an optional new validity range, whose two bounds
 * are each nullable.
 */
using System;

namespace obsario.Model 
{
    public class AxeValeurWithNewValidityRangeModel:AxeValeurModel
    {
        public string State { get; set; }
        public DateTime? NewValidityDateFrom { get; set; }
        public DateTime? NewValidityDateTo { get; set; }
    }
}
