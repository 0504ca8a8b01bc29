/*
 * Describes a tax: its name, whether it is activated, and accounting and tax codes for
 * unrecoverable, other-rate and no-tax cases. It also holds its TaxTypeModel list and the expense
 * report type it is tied to.
 */
using System.Collections.Generic;

namespace obsario.Model
{
    public class TaxModel 
    {
		public string TaxName { get; set; }
		public bool Activated { get; set; }
		public string UnrecoverableAccounting { get; set; }
		public string OtherRatesAccounting { get; set; }
		public string ExpenseReportTypeTradCode { get; set; }
		public int ExpenseReportTypeID { get; set; }
		public string ExpenseReportTypeName{ get; set; }
		public string ExpenseReportTypeMasterType { get; set; }
		public List<TaxTypeModel> TaxTypes { get; set; }

		public string OtherRatesTaxCode { get; set; }
		public string NoTaxTaxCode { get; set; }
    }
}
