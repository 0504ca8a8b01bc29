/*
 * Two integer settings, NbrDays and NbrTransactions, both zero until set;
 * PaymentInstrumentRulesRequest carries a list of them.
 */
namespace OBSARIO.RelayedAuthorization.Contracts
{
    public class Rules
    {
        private int _nbrDays = 0;
        public int NbrDays { get => _nbrDays; set => _nbrDays = value; }

        private int _nbrTransactions = 0;
        public int NbrTransactions { get => _nbrTransactions; set => _nbrTransactions = value; }
    }
}
