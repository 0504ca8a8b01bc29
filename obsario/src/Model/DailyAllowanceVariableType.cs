/*
 * Kinds of daily allowance variable: rate, deduction, overnight, and additional reimbursement,
 * spelled Reimbursment in both name and value.
 */
namespace obsario.Model
{
    [StringEnum]
    public static class DailyAllowanceVariableType
    {
        public const string Rate = "Rate";
        public const string Deduction = "Deduction";
        public const string Overnight = "Overnight";
        public const string AdditionalReimbursment = "AdditionalReimbursment";
    }
}
