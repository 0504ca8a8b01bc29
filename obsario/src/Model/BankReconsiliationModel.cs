/*
 * Bank reconciliation input: bank transactions, lightweight expenses and a list of payment method
 * ids, added to the members inherited from obsarioModel.
 */
using obsario.Attributes;
using System.Collections.Generic;

namespace obsario.Model
{
    [SkipTypeScriptResourceGeneration]
    public class BankReconsiliationModel : obsarioModel
    {
        public List<BankTransactionModel> Transactions { get; set; }
        public List<ExpenseLight> Expenses { get; set; }
        public List<int> PaymentMethodIds { get; set; }
    }
}
