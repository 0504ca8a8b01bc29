/*
 * Kinds of expense entry: ordinary expenses, road, time, per diem, invoice line and header
 * entries, and advances.
 */
namespace obsario.Model
{
    [StringEnum]
    public static class ExpenseType
    {
        public const string Expense = "Expense";
        public const string Road = "Road";
        public const string Time = "Time";
        public const string PerDiem = "PerDiem";
        public const string InvoiceLine = "InvoiceLine";
        public const string InvoiceHeader = "InvoiceHeader";
        public const string ExpenseAvance = "ExpenseAvance";
    }
}
