namespace obsario.Model
{
    // Members the mobile screens read on these models.

    public partial class AxeModel
    {
        /// <summary>
        /// Text typed in the field is upper-cased.
        /// </summary>
        public bool UpperCase { get; set; }

        /// <summary>
        /// Spaces around text typed in the field are removed.
        /// </summary>
        public bool TrimSpaces { get; set; }
    }

    public partial class PaymentMethodModel
    {
        /// <summary>
        /// Hidden from the user's choice list.
        /// </summary>
        public bool? Hidden { get; set; }
    }

    public partial class ExpenseModel
    {
        /// <summary>
        /// Payment method (card) the expense was paid with.
        /// </summary>
        public int? UsedCreditCardID { get; set; }

        /// <summary>
        /// Per diem scale the expense was calculated with.
        /// </summary>
        public int? PerDiemID { get; set; }
    }

    public partial class ExpenseCategoryModel
    {
        /// <summary>
        /// Only forfeits kept by a counter (reset periodically, or granted) apply to the category.
        /// </summary>
        public bool IncludesCountersItemsOnly { get; set; }
    }

    public partial class AxeValeurForfeitModel
    {
        /// <summary>
        /// Period after which the forfeit counter starts again; null for none.
        /// </summary>
        public string CounterResetPeriodicity { get; set; }
    }

    public partial class FavTripItem : obsarioModel
    {
        /// <summary>
        /// Unit the distance is shown in ("km", "miles"), set by the screen.
        /// </summary>
        public string DistanceUnit { get; set; }

        /// <summary>
        /// A trip measured by the map service (source 1) cannot be edited by hand.
        /// </summary>
        public bool IsGoogleCertified => Source == 1;
    }
}

namespace obsario.Model.Models
{
    public partial class ExpensePendingDisplayModel
    {
        /// <summary>
        /// Code of the currency of the pending expense.
        /// </summary>
        public string Currency => Devise?.Code;
    }
}

namespace obsario.Provider
{
    public partial class ConnectedUser
    {
        /// <summary>
        /// The user's own currency.
        /// </summary>
        public long DeviseIDMain => DeviseID;

        /// <summary>
        /// Currency the company's accounts are kept in; set when the user is loaded.
        /// </summary>
        public long ConfidentialAccountCurrencyID { get; set; }
    }
}
