/*
 * Edit of one spending limit for an expense category, tagged with a LimitUpdateType. Unlike the
 * forfeit edit, AxeValeurID is nullable. The edit also carries optional SpecificAxeID and
 * SpecificValue, an alert flag, a period and a calculation mode.
 */
namespace obsario.Model.Models.CategoryAxeValueLimits
{
    public class AxeValeurLimitUpdateModel
    {
        public LimitUpdateType UpdateType { get; set; }
        public decimal Amount { get; set; }
        public int? AxeValeurID { get; set; }
        public string CalculationMode { get; set; }
        public int ExpenseCategoryID { get; set; }
        public int ID { get; set; }
        public bool IsAlert { get; set; }
        public decimal? MaxProportionalAmount { get; set; }
        public string Period { get; set; }
        public int? SpecificAxeID { get; set; }
        public string SpecificValue { get; set; }
        public string UniqueID { get; set; }

    }
}
