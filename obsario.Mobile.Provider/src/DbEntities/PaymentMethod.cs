/*
 * Payment method row in table PaymentMethods, extending AxeValeur with pro and company-debiting
 * flags, a Type, a counterpart account, a card number, extra matching info and an account for
 * unauthorized expenses.
 */
using obsario.Model;
using SQLite;

namespace obsario.Mobile.Provider.DbEntities
{
    [Table("PaymentMethods")]
    public class PaymentMethod : AxeValeur
    {
        public bool IsPro { get; set; }

        public bool IsDebitingCompany { get; set; }

        public string Type { get; set; }

        public string CounterPartAccountCorp { get; set; }

        public string CardNumber { get; set; }

        public string AdditionalMatchingInfo { get; set; }

        public string AccountToChargedWhenUnauthorizedExpense { get; set; }
    }
}
