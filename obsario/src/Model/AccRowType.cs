/*
 * Lists the accounting row kinds as string constants, each value equal to its name, covering
 * charge, counterpart, header, tax, reverse-charge, supplier-debit and bank-credit rows.
 */
using obsario.Model;

namespace obsario.Model
{
	[StringEnum]
	public static class AccRowType{
		public const string Charge = "Charge";
		public const string CounterPart = "CounterPart";
		public const string CsvData = "CsvData";
		public const string AdvancesData = "AdvancesData";
		public const string Header = "Header";
		public const string Tax = "Tax";
		public const string CreditReverseCharge = "CreditReverseCharge";
		public const string DebitReverseCharge = "DebitReverseCharge";
		public const string DebitSupplierAccount = "DebitSupplierAccount";
		public const string CreditBankAccount = "CreditBankAccount";
	}
}
