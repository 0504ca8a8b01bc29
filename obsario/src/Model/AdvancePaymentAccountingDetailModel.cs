/*
 * Records one advance payment accounting entry for an account: its date, number, prefixed number,
 * type and creating user, and whether it came from automatic accounting. The creating user is
 * nullable.
 */
namespace obsario.Model
{
    using System;

    [obsario.Attributes.SkipTypeScriptGeneration]
    public class AdvancePaymentAccountingDetailModel : obsarioModel
    {
        public int AccountID { get; set; }

        public DateTime AccountingDate { get; set; }

        public int AccountingNumber { get; set; }

        public string AccountingNumberWithPrefix { get; set; }

        public string AccountingType { get; set; }

        public int? CreationUserID { get; set; }

        public DateTime? Deleted { get; set; }

        public int Id { get; set; }

        public bool IsFromAutoAccounting { get; set; }
    }
}
