/*
 * Expense category type codes covering travel, lodging, meals, vehicle costs, communications,
 * advances, per diem and purchase entries. Most values equal the constant name, but the last three
 * are shortened to AccAccount, PurchaseCateg and PurchaseHead. Code must therefore use the
 * constants.
 */
namespace obsario.Model
{
    [StringEnum]
    public static class ExpenseCategoryTypes
    {
        public const string CarRent = "CarRent";
        public const string Fuel = "Fuel";
        public const string Hotel = "Hotel";
        public const string Inter = "Inter";
        public const string Internet = "Internet";
        public const string Km = "Km";
        public const string Misc = "Misc";
        public const string Parking = "Parking";
        public const string Phone = "Phone";
        public const string Plane = "Plane";
        public const string Resto = "Resto";
        public const string Taxi = "Taxi";
        public const string Tc = "Tc";
        public const string Toll = "Toll";
        public const string Train = "Train";
        public const string Avance = "Avance";
        /// <summary>
        /// Its text matches ExpenseType.PerDiem, so the two compare equal as strings.
        /// </summary>
        public const string PerDiem = "PerDiem";
        public const string Detail = "Detail";
        public const string CarMaintenance = "CarMaintenance";
        public const string Diaria = "Diaria";
        public const string AccountingAccount = "AccAccount";
        public const string PurchaseCategory = "PurchaseCateg";
        public const string PurchaseHeader = "PurchaseHead";
    }
}
