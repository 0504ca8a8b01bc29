/*
 * Maps rows of the BalanceAccountReports table keyed by Id.
 */
using System;
using SQLite;

namespace obsario.Mobile.Provider.DbEntities
{
    [Table("BalanceAccountReports")]
    public class BalanceAccountReport
    {
		[PrimaryKey]
		public int Id { get; set; }

		public int BalanceAccountId { get; set; }

        /// <summary>
        /// Date is required, while the period bounds and EndPeriodAmount may be NULL.
        /// </summary>
        public DateTime Date { get; set; }

        public string DocumentID { get; set; }

        public string Frequency { get; set; }

        public DateTime? PeriodStartDate { get; set; }

        public DateTime? PeriodEndDate { get; set; }

        /// <summary>
        /// sqlite-net maps decimal to a floating-point column.
        /// </summary>
        public decimal? EndPeriodAmount { get; set; }
    }
}
