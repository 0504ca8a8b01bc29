/*
 * One axe value with its accounting account, identified both by an int ID and a string UniqueID.
 */
namespace obsario.Model.Models.AccountingAccountsByAxe
{
    public sealed class AccountingAccountByAxeValeurModel
    {
        public int ID { get; set; }
        public string UniqueID { get; set; }
        public int AxeValeurID { get; set; }
        public string AxeValeur { get; set; }
        public string AccountingAccount { get; set; }
        public string AxeValeurCode { get; set; }
    }
}
