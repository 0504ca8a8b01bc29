/*
 * A bank account model extended with the bank connection it is linked through.
 */
using obsario.Attributes;

namespace obsario.Model
{
    [SkipTypeScriptResourceGeneration]
    public class DirectConnectionBankAccountModel : BankAccountModel
    {
        public BankConnectionModel BankConnection { get; set; }
    }
}
