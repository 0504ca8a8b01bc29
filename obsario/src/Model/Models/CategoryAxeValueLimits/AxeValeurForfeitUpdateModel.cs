/*
 * Edit of one fixed forfeit amount for an axe value within an expense category, tagged with a
 * LimitUpdateType.
 */
namespace obsario.Model.Models.CategoryAxeValueLimits
{
    public class AxeValeurForfeitUpdateModel
    {
        public LimitUpdateType UpdateType { get; set; }
        public int AxeValeurID { get; set; }
        public int ExpenseCategoryID { get; set; }
        public decimal ForfeitAmount { get; set; }
        public int ID { get; set; }
        public string UniqueID { get; set; }
    }
}
