/*
 * Maps rows of the AxeStatusInCategs table keyed by ID, one property per column.
 */
using SQLite;

namespace obsario.Mobile.Provider.DbEntities
{
    [Table("AxeStatusInCategs")]
    public class AxeStatusInCateg
    {
        [PrimaryKey]
        public int ID { get; set; }

        public string Status { get; set; }

        /// <summary>
        /// sqlite-net maps decimal to a floating-point column, so Amount is read back through a
        /// double.
        /// </summary>
        public decimal? Amount { get; set; }

        public int AxeID { get; set; }

        public int ExpenseCategoryID { get; set; }

        /// <summary>
        /// DeviseID is a nullable long, unlike the int ids beside it.
        /// </summary>
        public long? DeviseID { get; set; }

        public bool? ForcedReimbursableValue { get; set; }

        public bool? DefaultRebillableValue { get; set; }

        public bool? ShowGMapsAlert { get; set; }

        public string PrefillType { get; set; }

        public int? PrefillAxeValeurID { get; set; }

        public string DefaultValue { get; set; }

        public string VisibleWithRights { get; set; }
    }
}
