/*
 * The header of an accounting run over expense reports for one account and user, numbered by
 * AccountingNumber. It carries creation, requested execution and accounting dates, with a nullable
 * auto-accounting flag.
 */
using System;

namespace obsario.Model
{
    public class ExpenseReportAccountingModel : obsarioModel
    {
        public int AccountID { get; set; }

        public DateTime? AccountingDate { get; set; }

        public int AccountingNumber { get; set; }

        public DateTime CreationDate { get; set; }

        public DateTime? Deleted { get; set; }

        public int ID { get; set; }

        public Nullable<bool> IsAutoAccounting { get; set; }

        public DateTime? RequestedExecutionDate { get; set; }

        public int UserID { get; set; }
    }
}
